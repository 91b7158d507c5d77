/*
 * Drives a USB-attached noise source through hardware latches: it reads an ASCII calibration file
 * from EEPROM, writes it back, switches the drive on and off, and reports firmware, current and
 * temperature readings. Init clears the cached fields and reads a 64-byte header whose second
 * comma field gives the file length in hex. It then reads and parses the file into CalRow points
 * and header strings, builds a formatted and a raw Hashtable, registers the device and forces
 * power off. SetSnsCalData goes the other way: it parses a binary index and data block, rebuilds
 * the text file, writes it to EEPROM and stores the DAC level. The binary layout uses big-endian
 * shorts, and each 44-byte CalRow record is built so that LoadToRawTable's output passes
 * ParseRawTable's checks.
 */
using System;
using System.Net;
using System.Text;
using System.Diagnostics;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.NoiseSource;

namespace HADS
{
    /// <summary>
    /// Calibration strings, points and EEPROM sizes are cached in fields by Init or SetSnsCalData,
    /// and later calls read those fields rather than the hardware.
    /// </summary>
    public class ExternalUsbNoiseSource : LogicalMeasHW, INoiseSource
    {
        #region Private members
        /// <summary>
        /// Model strings, compared after ToUpper, that get TURN_OFF_SLOW_SETTLE_TIME_US as their
        /// turn-off settle time instead of the default.
        /// </summary>
        private readonly string[] MODELS_WITH_SLOW_SETTLING = {"U1830B", "U1831B", "U1831C"};
        /// <summary>
        /// Guid.Empty means the device is not registered in UsbDevicesContainer; SetConnection uses
        /// this to register only once.
        /// </summary>
        private Guid m_DeviceGuid = Guid.Empty;
        #endregion Private members

        #region Inner classes

        /// <summary>
        /// One calibration point as a 44-byte record of eleven 4-byte big-endian fields: Freq_kHz
        /// as an int at offset 0, then ten floats at offsets 4 through 40 in declaration order.
        /// </summary>
        public struct CalRow
        {
            public int Freq_kHz;
            public float Enr;
            public float EnrUncertainty;
            public float OnRefMagnitude;
            public float OnRefPhase;
            public float OffRefMagnitude;
            public float OffRefPhase;
            public float OnRefMagnitudeUncertainty;
            public float OnRefPhaseUncertainty;
            public float OffRefMagnitudeUncertainty;
            public float OffRefPhaseUncertainty;
            /// <summary>
            /// Static, so it is shared by every CalRow; the constructor and ConvertToBytes refresh
            /// it before HandleEndianness reads it.
            /// </summary>
            private static bool m_IsLittleEndian;

            /// <summary>
            /// arr must hold at least 44 bytes. Each field is sliced out at its offset and passed
            /// through HandleEndianness, so big-endian bytes become host order before BitConverter
            /// reads them.
            /// </summary>
            public CalRow(byte[] arr)
            {
                m_IsLittleEndian = BitConverter.IsLittleEndian;
                Freq_kHz = BitConverter.ToInt32(HandleEndianness(arr, 0, 4), 0);
                Enr = BitConverter.ToSingle(HandleEndianness(arr, 4, 4), 0);
                EnrUncertainty = BitConverter.ToSingle(HandleEndianness(arr, 8, 4), 0);
                OnRefMagnitude = BitConverter.ToSingle(HandleEndianness(arr, 12, 4), 0);
                OnRefPhase = BitConverter.ToSingle(HandleEndianness(arr, 16, 4), 0);
                OffRefMagnitude = BitConverter.ToSingle(HandleEndianness(arr, 20, 4), 0);
                OffRefPhase = BitConverter.ToSingle(HandleEndianness(arr, 24, 4), 0);
                OnRefMagnitudeUncertainty = BitConverter.ToSingle(HandleEndianness(arr, 28, 4), 0);
                OnRefPhaseUncertainty = BitConverter.ToSingle(HandleEndianness(arr, 32, 4), 0);
                OffRefMagnitudeUncertainty = BitConverter.ToSingle(HandleEndianness(arr, 36, 4), 0);
                OffRefPhaseUncertainty = BitConverter.ToSingle(HandleEndianness(arr, 40, 4), 0);
            }

            /// <summary>
            /// On a little-endian host this returns a reversed copy, and otherwise the same array
            /// instance. For example, the int 1000 gives E8 03 00 00 from GetBytes, and the copy
            /// becomes 00 00 03 E8.
            /// </summary>
            public static byte[] HandleEndianness(byte[] input)
            {
                if (!m_IsLittleEndian)
                    return input;

                var tmpArr = (byte[])input.Clone();
                Array.Reverse(tmpArr);
                return tmpArr;
            }

            /// <summary>
            /// Copies input[offset..offset+length) into a new array before the byte swap, so the
            /// caller's buffer is never reordered; an index past the end of input throws.
            /// </summary>
            public static byte[] HandleEndianness(byte[] input, int offset, int length)
            {
                var tmpArr = new byte[length];
                for (var i = 0; i < length; i++)
                {
                    tmpArr[i] = input[i + offset];
                }
                return HandleEndianness(tmpArr);
            }

            /// <summary>
            /// Inverse of the byte-array constructor: each field is converted to bytes, put into
            /// big-endian order and placed at the same offset the constructor reads.
            /// </summary>
            public byte[] ConvertToBytes()
            {
                // Always update this instead of accessing BitConverter's member directly in case system byte-order changes
                m_IsLittleEndian = BitConverter.IsLittleEndian;

                var data = new byte[RAW_BYTES_PER_FREQ_POINT];
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(Freq_kHz)), 0, data, 0, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(Enr)), 0, data, 4, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(EnrUncertainty)), 0, data, 8, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(OnRefMagnitude)), 0, data, 12, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(OnRefPhase)), 0, data, 16, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(OffRefMagnitude)), 0, data, 20, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(OffRefPhase)), 0, data, 24, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(OnRefMagnitudeUncertainty)), 0, data, 28, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(OnRefPhaseUncertainty)), 0, data, 32, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(OffRefMagnitudeUncertainty)), 0, data, 36, 4);
                Buffer.BlockCopy(HandleEndianness(BitConverter.GetBytes(OffRefPhaseUncertainty)), 0, data, 40, 4);

                return data;
            }

            /// <summary>
            /// Produces the 11 comma-separated values that ParseCalFile expects on a data line. The
            /// frequency is written back in Hz, so Freq_kHz 10000 becomes 10000000.
            /// </summary>
            public override string ToString()
            {
                return string.Join(",",
                    Freq_kHz * 1e3,
                    Enr,
                    EnrUncertainty,
                    OnRefMagnitude,
                    OnRefPhase,
                    OffRefMagnitude,
                    OffRefPhase,
                    OnRefMagnitudeUncertainty,
                    OnRefPhaseUncertainty,
                    OffRefMagnitudeUncertainty,
                    OffRefPhaseUncertainty);
            }
        }
        #endregion Inner classes

        #region Protected Members
        /// <summary>
        /// Holds the text calibration file, read by ReadCalFileData and written in 64-byte
        /// multiples by WriteCalFileData.
        /// </summary>
        protected EepromLatch m_CalDataEepromLatch;
        /// <summary>
        /// Its first 64 bytes hold the header text parsed by ReadEepromHeader.
        /// </summary>
        protected EepromLatch m_CardInfoEepromLatch;
        /// <summary>
        /// Written with 1 or 0 by the PowerOn setter, then read back to confirm the state.
        /// </summary>
        protected Latch m_DriveStatusLatch;
        protected Latch m_FwDateLatch;
        protected Latch m_FwRevisionLatch;
        protected Latch m_LedGreenLatch;
        protected Latch m_LedBlueLatch;
        protected Latch m_LedRedLatch;
        protected Latch m_MaxDacLatch;
        protected Latch m_CurrentUsageLatch;
        protected Latch m_VoltageDacLatch;
        protected Latch m_SaveVoltageDacLatch;
        /// <summary>
        /// Looked up by name in Bind; the as-cast leaves it null if that hardware is not a
        /// RemoteThermometer.
        /// </summary>
        protected RemoteThermometer m_Thermometer;
        #endregion Protected Members

        #region Private members
        private string m_EepromData;
        private string m_SN;
        private string m_Model;
        private int m_DacLevel;
        private string m_CalDate;
        private string m_TrackingNum;
        private string m_CalTemp;
        private string m_CalHumidity;
        private string m_OptionNumber;
        private string m_CalDueDate;
        private string m_CalPlace;

        private string m_FwDate;
        private string m_FwRevision;

        /// <summary>
        /// Filled by ParseCalFile from text or by ParseRawTable from binary; CreateCalFile,
        /// LoadToFormattedTable and LoadToRawTable all iterate it.
        /// </summary>
        private CalRow[] m_CalPoints;
        /// <summary>
        /// Both tables are created empty in ClearMixerData and filled with Hashtable.Add, which
        /// throws on a key that already exists, so they are loaded only once per Init.
        /// </summary>
        private Hashtable m_FormattedCalDataTable;
        private Hashtable m_RawCalDataTable;

        /// <summary>
        /// Text length of the calibration file in characters, from the EEPROM header (hex) or from
        /// the last WriteCalFileData.
        /// </summary>
        private int m_CalFileLength;
        /// <summary>
        /// m_CalFileLength rounded up to a multiple of m_EntrySize; this is the byte count read
        /// from and written to the calibration EEPROM.
        /// </summary>
        private int m_CalFileByteCount;

        /// <summary>
        /// EEPROM transfer granularity: 1000 characters round up to 16 entries, which is 1024
        /// bytes.
        /// </summary>
        private const ulong m_EntrySize = 64;
        private const ulong m_EEHeaderSize = 64;

        /// <summary>
        /// Byte offsets and lengths of the fixed ASCII fields at the start of the raw data block.
        /// Text is copied in truncated to the length and zero-padded, and it ends at 132, where the
        /// frequency count begins. RAW_OPTION_INDEX (26) also serves as the index-block offset of
        /// the DAC calibration count, in both LoadToRawTable and ParseRawTable.
        /// </summary>
        private const int RAW_MODEL_INDEX = 0;
        private const int RAW_MODEL_LENGTH = 16;
        private const int RAW_SN_INDEX = 16;
        private const int RAW_SN_LENGTH = 10;
        private const int RAW_OPTION_INDEX = 26;
        private const int RAW_OPTION_LENGTH = 10;
        private const int RAW_CAL_DATE_INDEX = 36;
        private const int RAW_CAL_DATE_LENGTH = 8;
        private const int RAW_CAL_DUE_LENGTH = 8;
        private const int RAW_CAL_DUE_INDEX = 44;
        private const int RAW_CAL_PLACE_INDEX = 52;
        private const int RAW_CAL_PLACE_LENGTH = 32;
        private const int RAW_TRACKING_NUMBER_INDEX = 84;
        private const int RAW_TRACKING_NUMBER_LENGTH = 16;
        private const int RAW_CAL_TEMP_INDEX = 100;
        private const int RAW_CAL_TEMP_LENGTH = 16;
        private const int RAW_CAL_HUMIDITY_INDEX = 116;
        private const int RAW_CAL_HUMIDITY_LENGTH = 16;
        /// <summary>
        /// Data-block offset of the big-endian point count. The same value is stored at index
        /// offset 9, and ParseRawTable adds 4 to it to find the first CalRow at 136.
        /// </summary>
        private const int RAW_FREQ_COUNT_OFFSET = 132;
        private const int RAW_FREQ_HZ_PER_BIT_OFFSET = 134;
        private const int RAW_BYTES_PER_FREQ_POINT = 44;
        /// <summary>
        /// Size of the index block. The index values at offsets 19 and 26 include it, so
        /// ParseRawTable subtracts it to get positions inside the data block.
        /// </summary>
        private const int RAW_INDEX_LENGTH = 33;

        /// <summary>
        /// Settle periods in microseconds, queued after each drive change; turn-off uses
        /// m_TurnOffSettleTime_us, which ReadCalData picks by model.
        /// </summary>
        private const uint TURN_ON_SETTLE_TIME_US = 15;
        private const uint TURN_OFF_SETTLE_TIME_US = 500;
        private const uint TURN_OFF_SLOW_SETTLE_TIME_US = 15000;

        private uint m_TurnOffSettleTime_us;

        private NoiseSourceType m_CurrentMode;
        /// <summary>
        /// The current power state of the Noise Source.
        /// This is actively maintained to avoid the slow query to the Noise Source each time this is polled.
        /// </summary>
        private bool m_CurrentPowerState;
        #endregion Private members

        #region Public Properties

        public string SerialNumber { get { return m_SN; ; } }
        public string Model { get { return m_Model; } }
        public string FirmwareDate
        {
            get
            {
                if (string.IsNullOrWhiteSpace(m_FwDate))
                {
                    // Read lazily and cached. Text ends at the first 0 or 0xFF byte, and a blank
                    // result is not cached, so the next get reads the latch again.
                    var bytes = new byte[m_FwDateLatch.NumberOfBytes];
                    m_FwDateLatch.Get(bytes.Length, bytes, 0);

                    var strLen = bytes.Length;
                    for (var i = 0; i < bytes.Length; i++)
                    {
                        if (bytes[i] == 0 || bytes[i] == 0xFF)
                        {
                            strLen = i;
                            break;
                        }
                    }
                    m_FwDate = Encoding.ASCII.GetString(bytes, 0, strLen);
                }
                return m_FwDate;
            }
        }
        public string FirmwareRevision
        {
            get
            {
                if (string.IsNullOrWhiteSpace(m_FwRevision))
                {
                    // Same lazy read, terminator scan and blank-result retry as FirmwareDate, on
                    // the revision latch.
                    var bytes = new byte[m_FwRevisionLatch.NumberOfBytes];
                    m_FwRevisionLatch.Get(bytes.Length, bytes, 0);

                    var strLen = bytes.Length;
                    for (var i = 0; i < bytes.Length; i++)
                    {
                        if (bytes[i] == 0 || bytes[i] == 0xFF)
                        {
                            strLen = i;
                            break;
                        }
                    }
                    m_FwRevision = Encoding.ASCII.GetString(bytes, 0, strLen);
                }
                return m_FwRevision;
            }
        }
        public float CurrentUsage
        {
            get
            {
                var r = 0.0f;
                // Read from the latch on every get; nothing is cached.
                m_CurrentUsageLatch.GetReal(ref r);
                return r;
            }
        }
        public double SnsTemperature
        {
            get
            {
                return m_Thermometer.TemperatureReading;
            }
        }
        public bool ValidHardware { get { return true; } }
        /// <summary>
        /// Writes go to the hardware only when the value differs from the cached state, and the
        /// cache is then set from a read-back, not from the requested value.
        /// </summary>
        public bool PowerOn
        {
            get
            {
                return m_CurrentPowerState;
            }
            set
            {
                if (m_CurrentPowerState == value)
                    return;

                var v = (byte) ((value) ? 1 : 0);
                m_DriveStatusLatch.Set(v, false);
                // The settle period is queued between the write and the read-back, using the on
                // time or the model-dependent off time.
                QueueSettlingForPowerSwitch(value);
                m_DriveStatusLatch.Get(ref v);
                m_CurrentPowerState = v == 1;
            }
        }
        public NoiseSourceType NoiseSourceMode
        {
            get
            {
                return m_CurrentMode;
            }
            set
            {
                m_CurrentMode = value;
            }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Attaches every latch and looks up the thermometer; Init and the properties then read and
        /// write through these objects.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            m_DriveStatusLatch.Bind(hwMgr);
            m_DriveStatusLatch.Bind(hwMgr);
            m_FwDateLatch.Bind(hwMgr);
            m_FwRevisionLatch.Bind(hwMgr);
            m_LedGreenLatch.Bind(hwMgr);
            m_LedBlueLatch.Bind(hwMgr);
            m_LedRedLatch.Bind(hwMgr);
            m_MaxDacLatch.Bind(hwMgr);
            m_CurrentUsageLatch.Bind(hwMgr);
            m_VoltageDacLatch.Bind(hwMgr);
            m_SaveVoltageDacLatch.Bind(hwMgr);

            m_CalDataEepromLatch.Bind(hwMgr);
            m_CardInfoEepromLatch.Bind(hwMgr);

            m_Thermometer = hwMgr.GetHardware("UsbNoiseSourceThermometer") as RemoteThermometer;
        }

        /// <summary>
        /// Order matters here. ReadCalData needs the freshly emptied fields and tables, and
        /// SetConnection registers Model and SerialNumber, so the calibration file must be read
        /// first.
        /// </summary>
        public override void Init()
        {
            ClearMixerData();
            ReadCalData();
            SetConnection(true);
            // Because the setter returns early when the cache already matches, this writes the
            // latch only if m_CurrentPowerState currently holds true.
            PowerOn = false;
        }

        /// <summary>
        /// Clears the USB connected status and removes this device's entry from
        /// UsbDevicesContainer.
        /// </summary>
        public override void Dismiss()
        {
            SetConnection(false);
        }

        /// <summary>
        /// Returns the live tables built during Init, not copies. Serialized yields a new empty
        /// table, and unknown values fall back to the formatted table.
        /// </summary>
        public Hashtable GetSnsCalData(EepromFormatType format)
        {
            switch (format)
            {
                case EepromFormatType.Formatted:
                    return m_FormattedCalDataTable;
                case EepromFormatType.Raw:
                    return m_RawCalDataTable;
                case EepromFormatType.Serialized:
                    return new Hashtable();
                default:
                    return m_FormattedCalDataTable;
            }
        }

        /// <summary>
        /// Round-trips binary calibration into the text EEPROM format. The parse throws before
        /// anything is written if the blocks are inconsistent. The formatted and raw tables are not
        /// rebuilt here, so they keep what ReadCalData loaded.
        /// </summary>
        public void SetSnsCalData(byte[] indexBlock, byte[] dataBlock)
        {
            ParseRawTable(indexBlock, dataBlock);
            var calData = CreateCalFile();
            WriteCalFileData(calData);

            // Stores the parsed default DAC level and then writes the save latch, after the new
            // calibration text is in EEPROM.
            m_VoltageDacLatch.Set(m_DacLevel, false);
            m_SaveVoltageDacLatch.Set((byte)0, false);
        }

        public void SettleAdditionalBasedOnFreq(double lowFreq)
        {
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Resets every cached calibration string and both tables, and restores the default
        /// turn-off settle time so a previous model's slow setting does not carry over.
        /// </summary>
        private void ClearMixerData()
        {
            m_EepromData = string.Empty;
            m_SN = string.Empty;
            m_Model = string.Empty;
            m_CalDate = string.Empty;
            m_TrackingNum = string.Empty;
            m_CalTemp = string.Empty;
            m_CalHumidity = string.Empty;
            m_OptionNumber = string.Empty;
            m_CalDueDate = string.Empty;
            m_CalPlace = string.Empty;
            m_FormattedCalDataTable = new Hashtable();
            m_RawCalDataTable = new Hashtable();

            m_TurnOffSettleTime_us = TURN_OFF_SETTLE_TIME_US;
        }

        private void QueueSettlingForPowerSwitch(bool powerOn)
        {
            uint period_us;
            if (powerOn)
            {
                period_us = TURN_ON_SETTLE_TIME_US;
            }
            else
            {
                period_us = m_TurnOffSettleTime_us;
            }
            // The settling is handed to the shared HadsHardwareSettling queue rather than slept
            // here.
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(period_us);
        }

        /// <summary>
        /// A fresh Guid keys the registry entry, and Model and SerialNumber are taken from the
        /// already parsed calibration data.
        /// </summary>
        private void RegisterDevice()
        {
            m_DeviceGuid = Guid.NewGuid();

            var hashInfo = new Hashtable();
            hashInfo.Add("ID", m_DeviceGuid);
            hashInfo.Add("Type", USBDeviceType.ExternalNoiseSource);
            hashInfo.Add("Model", Model);
            hashInfo.Add("Serial", SerialNumber);
            UsbDevicesContainer.Instance.AddUsbDevicesInfo(m_DeviceGuid.ToString(), hashInfo);
        }

        /// <summary>
        /// Removes by the stored Guid and then resets it to Guid.Empty, which lets SetConnection
        /// register again later.
        /// </summary>
        private void DeregisterDevice()
        {
            UsbDevicesContainer.Instance.RemoveUsbDevicesInfo(m_DeviceGuid.ToString());
            m_DeviceGuid = Guid.Empty;
        }

        private void SetConnection(bool isConnected)
        {
            // Connecting registers only when no Guid is held, so repeated connects do not add
            // duplicate entries; disconnecting always clears status and deregisters.
            if (isConnected && m_DeviceGuid == Guid.Empty)
            {
                StatusReporter.Instance.SetUSBDeviceConnected();

                // UsbDevicesContainer register and status update
                RegisterDevice();
            }
            else if (!isConnected)
            {
                StatusReporter.Instance.ClearUSBDeviceConnected();

                // UsbDevicesContainer deregister and status update
                DeregisterDevice();
            }
        }

        /// <summary>
        /// Nothing is read if the header is missing or malformed. Parsing is skipped when the file
        /// text is blank, which leaves m_Model empty and the default turn-off settle time in place.
        /// </summary>
        private void ReadCalData()
        {
            if (ReadEepromHeader())
            {
                ReadCalFileData();
                if (!string.IsNullOrWhiteSpace(m_EepromData))
                {
                    ParseCalFile();
                    LoadToFormattedTable();
                    LoadToRawTable();
                }

                // m_Model comes from the "[Model ...]" line of the parsed file, so the slow
                // turn-off applies only when that line names one of the listed models.
                if (MODELS_WITH_SLOW_SETTLING.Contains(m_Model.ToUpper()))
                {
                    m_TurnOffSettleTime_us = TURN_OFF_SLOW_SETTLE_TIME_US;
                }
                else
                {
                    m_TurnOffSettleTime_us = TURN_OFF_SETTLE_TIME_US;
                }
            }
        }

        /// <summary>
        /// Lines are split on "\r\n" with empties removed, so blank lines vanish. Lines starting
        /// with "#" or "!" are skipped, "[" lines set header fields, and lines with commas become
        /// CalRows. Parse failures from int.Parse or float.Parse are not caught here.
        /// </summary>
        private void ParseCalFile()
        {
            var dataRows = new List<CalRow>();

            // CreateCalFile joins lines with Environment.NewLine, so its output splits cleanly
            // here where that is "\r\n".
            var lines = m_EepromData.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var line in lines)
            {
                if (line.StartsWith("#") || line.StartsWith("!"))
                    continue;

                if (line.StartsWith("["))
                {
                    // A header such as "[Serialnumber ABC123]" splits into "[Serialnumber" and
                    // "ABC123]", and the value is trimmed of spaces and "]". Lines whose value
                    // contains a space give more than two items and are ignored.
                    var items = line.Split(' ');
                    if (items.Length != 2)
                        continue;

                    // Keys are matched by lower-case substring in this order, and the first match
                    // wins. Lines like "[Filetype ENR]" match none and fall through.
                    var lc = items[0].ToLower();
                    if (lc.Contains("serialnumber"))
                    {
                        m_SN = items[1].Trim(' ', ']');
                        continue;
                    }
                    if (lc.Contains("model"))
                    {
                        m_Model = items[1].Trim(' ', ']');
                        continue;
                    }
                    if (lc.Contains("current"))
                    {
                        // The Current value is the default DAC level, written back to the hardware
                        // by SetSnsCalData.
                        m_DacLevel = int.Parse(items[1].Trim(' ', ']'));
                        continue;
                    }
                    if (lc.Contains("caldate"))
                    {
                        m_CalDate = items[1].Trim(' ', ']');
                        continue;
                    }
                    if (lc.Contains("trackingnum"))
                    {
                        m_TrackingNum = items[1].Trim(' ', ']');
                        continue;
                    }
                    if (lc.Contains("temperature"))
                    {
                        m_CalTemp = items[1].Trim(' ', ']');
                        continue;
                    }
                    if (lc.Contains("humidity"))
                    {
                        m_CalHumidity = items[1].Trim(' ', ']');
                        continue;
                    }
                    continue;
                }

                if (line.Contains(","))
                {
                    var splitLine = line.Split(',');
                    // A line with the wrong field count is traced and skipped rather than stopping
                    // the parse.
                    if (splitLine.Length != 11)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, $"ExternalUsbNoiseSource.ParseCalFile(): Expected 11 entries on line, only found {splitLine.Length}.  Line: {line}");
                        continue;
                    }

                    // The frequency arrives in Hz and is truncated to whole kHz, so 10000500 Hz
                    // becomes 10000 kHz.
                    var calRow = new CalRow
                    {
                        Freq_kHz = (int) (double.Parse(splitLine[0]) / 1e3),
                        Enr = float.Parse(splitLine[1]),
                        EnrUncertainty = float.Parse(splitLine[2]),
                        OnRefMagnitude = float.Parse(splitLine[3]),
                        OnRefPhase = float.Parse(splitLine[4]),
                        OffRefMagnitude = float.Parse(splitLine[5]),
                        OffRefPhase = float.Parse(splitLine[6]),
                        OnRefMagnitudeUncertainty = float.Parse(splitLine[7]),
                        OnRefPhaseUncertainty = float.Parse(splitLine[8]),
                        OffRefMagnitudeUncertainty = float.Parse(splitLine[9]),
                        OffRefPhaseUncertainty = float.Parse(splitLine[10])
                    };
                    dataRows.Add(calRow);
                }
            }
            // Replaces any earlier points; a file with no data lines gives an empty array.
            m_CalPoints = dataRows.ToArray();
        }

        /// <summary>
        /// Builds the text form that ParseCalFile reads. Each header line gets an extra blank line,
        /// which the parser drops. The option number, due date and place are not included.
        /// </summary>
        private string CreateCalFile()
        {
            var calDataStr = new StringBuilder();
            calDataStr.AppendLine("[Filetype ENR]");
            calDataStr.AppendLine("[Version 1.1]");
            calDataStr.AppendLine($"[Serialnumber {m_SN}]{Environment.NewLine}");
            calDataStr.AppendLine($"[Model {m_Model}]{Environment.NewLine}");
            calDataStr.AppendLine($"[Caldate {m_CalDate}]{Environment.NewLine}");
            calDataStr.AppendLine($"[Trackingnum {m_TrackingNum}]{Environment.NewLine}");
            calDataStr.AppendLine($"[Temperature {m_CalTemp}]{Environment.NewLine}");
            calDataStr.AppendLine($"[Humidity {m_CalHumidity}]{Environment.NewLine}");
            calDataStr.AppendLine($"[Current {m_DacLevel}]{Environment.NewLine}");

            // Each point is written as its 11-field CSV, in m_CalPoints order.
            foreach (var cal in m_CalPoints)
            {
                calDataStr.AppendLine(cal.ToString());
            }
            
            return calDataStr.ToString();
        }

        /// <summary>
        /// Frequency keys are Freq_kHz converted to double, so two points with the same kHz value
        /// make Add throw.
        /// </summary>
        private void LoadToFormattedTable()
        {
            m_FormattedCalDataTable.Add("ModelNumber", m_Model);
            m_FormattedCalDataTable.Add("SerialNumber", m_SN);
            m_FormattedCalDataTable.Add("CalDate", m_CalDate);
            m_FormattedCalDataTable.Add("FreqPointsNumber", m_CalPoints.Length);

            var freqPoints = new Hashtable();
            foreach (var cal in m_CalPoints)
            {
                freqPoints.Add((double)cal.Freq_kHz, (double)cal.Enr);
            }
            m_FormattedCalDataTable.Add("FreqPointsTable", freqPoints);
        }

        /// <summary>
        /// Builds a 33-byte index and a data block from the cached fields. Worked example for 10
        /// points: index offset 16 holds 444, offset 19 holds 609, offset 26 holds 613 and offset
        /// 30 holds 2. The data block is 582 bytes, with rows at 136 to 575 and the DAC level at
        /// 580.
        /// </summary>
        private void LoadToRawTable()
        {
            // All index values are big-endian shorts. For the largest sum, offset 26 holding 44 *
            // points + 173, this fits a short for up to 740 points.
            var data = new byte[RAW_INDEX_LENGTH];
            // For SCPI: Data buffer length, uInt16, max 32767, nowhere near that limit here
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)RAW_INDEX_LENGTH)), 0, data, 5, 2);
            // For SCPI: Frequency count offset, uInt16
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)RAW_FREQ_COUNT_OFFSET)), 0, data, 9, 2);
            // For SCPI: ENR calibration table array offset, uInt16
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)165)), 0, data, 12, 2);
            // For SCPI: Frequency and calibration data size, uInt16 (each record is 44 bytes, steady 4 byte preface for each group)
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(RAW_BYTES_PER_FREQ_POINT * m_CalPoints.Length + 4))), 0, data, 16, 2);
            // For SCPI: DAC level array offset, uInt16
            var freqCalSize = (short)(RAW_BYTES_PER_FREQ_POINT * m_CalPoints.Length + 4 + RAW_FREQ_COUNT_OFFSET + RAW_INDEX_LENGTH);
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(freqCalSize)), 0, data, 19, 2);
            // For SCPI: Size of DAC value array, uInt16
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)4)), 0, data, 23, 2);
            // For SCPI: DAC calibration count, uInt16
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)(freqCalSize + 4))), 0, data, RAW_OPTION_INDEX, 2);
            // For SCPI: DAC calibration size
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)2)), 0, data, 30, 2);
            m_RawCalDataTable.Add("EepromIndex", data);
            m_RawCalDataTable.Add("EepromIndexLength", data.Length);

            // For 10 points this is 132 + 440 + 4 = 576, which already covers the 4 bytes of count
            // and Hz-per-bit fields at 132 to 135.
            var freqCalPointsSize = RAW_FREQ_COUNT_OFFSET + RAW_BYTES_PER_FREQ_POINT * m_CalPoints.Length + 4;
            const int dacCalBlockSize = 4;
            const int dacDefaultSize = 2;
            // for sending to device, the calfile data is structured in these segments:
            // header fields (132) + num cal pts (2) + freq per bit (2)
            // + cal data block (44 * numCalPts) + DAC cal block (4) + default DAC level (2)
            var length = freqCalPointsSize + dacCalBlockSize + dacDefaultSize;
            // Starts zero-filled, so short text fields stay zero-padded and the 4-byte DAC
            // calibration block at length - 6 stays zero.
            var calData = new byte[length];

            // Fill index 0-15, 16-25 with Model / SN
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(Model), 0, calData, RAW_MODEL_INDEX, Math.Min(Model.Length, RAW_MODEL_LENGTH));
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(SerialNumber), 0, calData, RAW_SN_INDEX, Math.Min(SerialNumber.Length, RAW_SN_LENGTH));
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(m_OptionNumber), 0, calData, RAW_OPTION_INDEX, Math.Min(m_OptionNumber.Length, RAW_OPTION_LENGTH));
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(m_CalDate), 0, calData, RAW_CAL_DATE_INDEX, Math.Min(m_CalDate.Length, RAW_CAL_DATE_LENGTH));
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(m_CalDueDate), 0, calData, RAW_CAL_DUE_INDEX, Math.Min(m_CalDueDate.Length, RAW_CAL_DUE_LENGTH));
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(m_CalPlace), 0, calData, RAW_CAL_PLACE_INDEX, Math.Min(m_CalPlace.Length, RAW_CAL_PLACE_LENGTH));
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(m_TrackingNum), 0, calData, RAW_TRACKING_NUMBER_INDEX, Math.Min(m_TrackingNum.Length, RAW_TRACKING_NUMBER_LENGTH));
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(m_CalTemp), 0, calData, RAW_CAL_TEMP_INDEX, Math.Min(m_CalTemp.Length, RAW_CAL_TEMP_LENGTH));
            Buffer.BlockCopy(Encoding.ASCII.GetBytes(m_CalHumidity), 0, calData, RAW_CAL_HUMIDITY_INDEX, Math.Min(m_CalHumidity.Length, RAW_CAL_HUMIDITY_LENGTH));
            // Put Num Cal Points / Freq Per Bit
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_CalPoints.Length)), 0, calData, RAW_FREQ_COUNT_OFFSET, 2);
            // Fixed at 1000 Hz per frequency unit, matching CalRow's kHz frequencies.
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)1000)), 0, calData, RAW_FREQ_HZ_PER_BIT_OFFSET, 2);

            // Fill calibration points right after the frequency header
            var calDataPrefaceIndex = RAW_FREQ_HZ_PER_BIT_OFFSET + 2;
            for (var i = 0; i < m_CalPoints.Length; i++)
            {
                // Rows are laid out back to back from offset 136 in ConvertToBytes's big-endian
                // layout, which is where ParseRawTable reads them.
                Buffer.BlockCopy(m_CalPoints[i].ConvertToBytes(), 0, calData, calDataPrefaceIndex + i * RAW_BYTES_PER_FREQ_POINT, RAW_BYTES_PER_FREQ_POINT);
            }
            // Default current dac at the end of the block
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((short)m_DacLevel)), 0, calData, length - dacDefaultSize, 2);

            m_RawCalDataTable.Add("EepromData", calData);
            m_RawCalDataTable.Add("EepromDataLength", calData.Length);
        }

        /// <summary>
        /// Reverses LoadToRawTable: the lengths and offsets come from the index block and are
        /// checked before any field changes. On any inconsistency it throws, leaving the cached
        /// calibration untouched.
        /// </summary>
        private void ParseRawTable(byte[] indexBlock, byte[] dataBlock)
        {
            // Offset 30 is the last short read from the index, so 32 bytes is the minimum.
            if (indexBlock == null || indexBlock.Length < 30 + sizeof(short))
            {
                throw new Exception("ExternalUsbNoiseSource.ParseRawTable: Index block length incorrect");
            }
            // Offset 26 minus 33 gives the DAC slot position and offset 30 its size; for 10 points
            // this is 613 + 2 - 33 = 582.
            var dataBlockExpectedLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(indexBlock, RAW_OPTION_INDEX)) + IPAddress.NetworkToHostOrder(BitConverter.ToInt16(indexBlock, 30)) - RAW_INDEX_LENGTH;
            if (dataBlockExpectedLength != dataBlock.Length)
            {
                throw new Exception("ExternalUsbNoiseSource.ParseRawTable: Data block length incorrect");
            }
            var calOffset = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(indexBlock, 9));

            var freqCalSize = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(indexBlock, 16));

            var calSaveLocation = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(indexBlock, RAW_OPTION_INDEX)) - RAW_INDEX_LENGTH;

            // The point count comes from the index's size field, not from the count at data offset
            // 132; for 10 points (444 - 4) / 44 = 10.
            var calPtCount = (freqCalSize - 4) / RAW_BYTES_PER_FREQ_POINT;
            var calIndex = calOffset + 4;
            // A length of at least 132 covers every fixed text field, which ends at 116 + 16. The
            // other checks keep all rows and the 2-byte DAC slot inside dataBlock.
            if (dataBlock.Length < RAW_FREQ_COUNT_OFFSET
                || calPtCount < 0
                || (calPtCount > 0 && (calIndex < 0 || calIndex + calPtCount * RAW_BYTES_PER_FREQ_POINT > dataBlock.Length))
                || calSaveLocation < 0
                || calSaveLocation + sizeof(short) > dataBlock.Length)
            {
                throw new Exception("ExternalUsbNoiseSource.ParseRawTable: Index block offsets incorrect");
            }

            // Text fields are trimmed of trailing zero padding from LoadToRawTable and of
            // surrounding white space.
            m_Model = Encoding.ASCII.GetString(dataBlock, 0, RAW_MODEL_LENGTH).TrimEnd('\0').Trim(); ;
            m_SN = Encoding.ASCII.GetString(dataBlock, RAW_SN_INDEX, RAW_SN_LENGTH).TrimEnd('\0').Trim();
            m_OptionNumber = Encoding.ASCII.GetString(dataBlock, RAW_OPTION_INDEX, RAW_OPTION_LENGTH).TrimEnd('\0').Trim();
            m_CalDate = Encoding.ASCII.GetString(dataBlock, RAW_CAL_DATE_INDEX, RAW_CAL_DATE_LENGTH).TrimEnd('\0').Trim();
            m_CalDueDate = Encoding.ASCII.GetString(dataBlock, RAW_CAL_DUE_INDEX, RAW_CAL_DUE_LENGTH).TrimEnd('\0').Trim();
            m_CalPlace = Encoding.ASCII.GetString(dataBlock, RAW_CAL_PLACE_INDEX, RAW_CAL_PLACE_LENGTH).TrimEnd('\0').Trim();
            m_TrackingNum = Encoding.ASCII.GetString(dataBlock, RAW_TRACKING_NUMBER_INDEX, RAW_TRACKING_NUMBER_LENGTH).TrimEnd('\0').Trim();
            m_CalTemp = Encoding.ASCII.GetString(dataBlock, RAW_CAL_TEMP_INDEX, RAW_CAL_TEMP_LENGTH).TrimEnd('\0').Trim();
            m_CalHumidity = Encoding.ASCII.GetString(dataBlock, RAW_CAL_HUMIDITY_INDEX, RAW_CAL_HUMIDITY_LENGTH).TrimEnd('\0').Trim();

            // A zero count gives an empty array. Each 44-byte slice is copied into one reused
            // buffer, which is safe because the CalRow constructor reads its values out
            // immediately.
            m_CalPoints = new CalRow[calPtCount];
            var buffer = new byte[RAW_BYTES_PER_FREQ_POINT];
            for (var i = 0; i < calPtCount; i++)
            {
                Buffer.BlockCopy(dataBlock, calIndex + i * RAW_BYTES_PER_FREQ_POINT, buffer, 0, RAW_BYTES_PER_FREQ_POINT);
                m_CalPoints[i] = new CalRow(buffer);
            }

            // The default DAC level sits at calSaveLocation, which is 580 for 10 points.
            m_DacLevel = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(dataBlock, calSaveLocation));
        }

        /// <summary>
        /// Relies on ReadEepromHeader having set m_CalFileByteCount and m_CalFileLength. Latch or
        /// decode exceptions are traced, leaving m_EepromData as it was, which is empty after
        /// ClearMixerData.
        /// </summary>
        private void ReadCalFileData()
        {
            // The extra byte keeps the scan below in range, because it may index m_CalFileLength,
            // and that is never above m_CalFileByteCount.
            var bytes = new byte[m_CalFileByteCount + 1];
            try
            {
                m_CalDataEepromLatch.Get(m_CalFileByteCount, bytes, 0);
                var i = 0;
                for (; i <= m_CalFileLength; i++)
                {
                    if (bytes[i] == 0)
                        break;
                }
                m_EepromData = Encoding.ASCII.GetString(bytes, 0, i - 1);
            }
            catch (Exception exc)
            {
                PhysicsTrace.Trace(TraceEventType.Critical,
                    $"ReadCalFileData() exception: {exc.Message}");
            }
        }

        /// <summary>
        /// Sets the cached lengths from the new text, then writes it zero-padded to a multiple of
        /// 64 bytes; 1000 characters become 1024 bytes. Latch exceptions are traced, not thrown.
        /// </summary>
        private void WriteCalFileData(string calData)
        {
            m_CalFileLength = calData.Length;
            m_CalFileByteCount = (int)(Math.Ceiling(m_CalFileLength / (double)m_EntrySize) * m_EntrySize);

            var bytes = new byte[m_CalFileByteCount];
            // ASCII encoding puts one byte per character, so the text fills exactly calData.Length
            // bytes.
            Encoding.ASCII.GetBytes(calData, 0, calData.Length, bytes, 0);
            for (var i = calData.Length; i < m_CalFileByteCount; i++)
                bytes[i] = 0;

            try
            {
                m_CalDataEepromLatch.Set(m_CalFileByteCount, bytes, 0);
            }
            catch (Exception exc)
            {
                PhysicsTrace.Trace(TraceEventType.Critical,
                    $"WriteCalFileData(string) exception: {exc.Message}");
            }
        }

        /// <summary>
        /// Returns false for an empty header, which starts with a 0 or 0xFF byte, and for one with
        /// fewer than two comma fields. Exceptions from the read or the hex parse are traced rather
        /// than thrown.
        /// </summary>
        private bool ReadEepromHeader()
        {
            var success = true;
            var bytes = new byte[m_EEHeaderSize];

            try
            {
                m_CardInfoEepromLatch.Get((int)m_EEHeaderSize, bytes, 0);

                var strLen = bytes.Length;
                for (var i = 0; i < bytes.Length; i++)
                {
                    if (bytes[i] == 0 || bytes[i] == 0xFF)
                    {
                        strLen = i;
                        break;
                    }
                }
                if (strLen < 1)
                    return false;

                var s = Encoding.UTF8.GetString(bytes, 0, strLen);
                var segs = s.Split(',');
                if (segs.Length < 2)
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "ReadEepromHeader: Poorly formed header");
                    return false;
                }

                // The second field is hex, so "3E8" means 1000 characters, which gives a byte
                // count of 1024.
                m_CalFileLength = Convert.ToInt32(segs[1], 16);
                m_CalFileByteCount = (int)(Math.Ceiling(m_CalFileLength / (double)m_EntrySize) * m_EntrySize);
            }
            catch (Exception e)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "ReadEepromHeader exception: " + e.Message);
            }

            return success;
        }

        #endregion Private Methods
    }
}
