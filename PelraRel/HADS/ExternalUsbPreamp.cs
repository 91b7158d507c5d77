/*
 * Reads an external USB preamp's calibration from its EEPROM and keeps its overload detector and
 * status reporting up to date. Bind attaches the hardware latches and creates the overload
 * monitor; Init reads the EEPROM header, then the XML calibration block, parses it into parallel
 * frequency and correction arrays, copies those tables into four BasicCalFile objects, and starts
 * the monitor. The parsed arrays and temperature coefficients feed the public correction methods,
 * which interpolate across frequency and refresh the temperature reading at a limited rate. Bind
 * must run before Init and Dismiss, because they use the monitor and latches that Bind sets up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using PelraRel.Physics.Logging;
using HwMgr.Addresses.Eeprom;
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System.Xml.Linq;
using System.IO;
using System.Linq;

namespace HADS
{
    public partial class ExternalUsbPreamp : LogicalMeasHW, IDisposable
    {
        #region Protected Class Members

        /// <summary>
        /// Created in Bind and started at the end of Init; Dismiss detaches it and Dispose stops
        /// it.
        /// </summary>
        protected ExternalUsbPreampOLMonitor m_PreampOverloadMonitor;
        /// <summary>
        /// Holds the same delegate instance that Bind subscribes, so Dismiss can unsubscribe it and
        /// then null it.
        /// </summary>
        protected ExternalUsbPreampOLMonitor.OverloadEventHandler m_OverloadEvent;
        /// <summary>
        /// These four tables are fetched by name in Init and filled by PreampDataUpdate; they stay
        /// null until Init runs.
        /// </summary>
        protected BasicCalFile m_ExtUsbFrequenciesFile = null;
        protected BasicCalFile m_ExtUsbGainFile = null;
        protected BasicCalFile m_ExtUsbMatchFile = null;
        protected BasicCalFile m_ExtUsbNoiseFigureFile = null;

        #endregion

        #region Public Class Members

        /// <summary>
        /// Each latch must already hold an object before Bind, which calls Bind on every one of
        /// them; m_ErrLatch is read after thermometer and overload reads to decide whether those
        /// reads are valid.
        /// </summary>
        public Latch m_ErrLatch;
        public Latch m_BusyLedLatch;
        public Latch m_ErrLedLatch;
        public Latch m_DetVoltageLatch;
        public Latch m_FwRevLatch;
        public Latch m_MaxEntryLatch;
        public Latch m_OverloadLatch;
        public Latch m_OverloadEventLatch;
        public Latch m_OverloadThresholdVoltageLatch;
        /// <summary>
        /// Looked up by name in Bind with an "as" cast, so it is null if the hardware manager
        /// returns something else; PreampTempUpdate dereferences it.
        /// </summary>
        public RemoteThermometer m_UsbPreampThermometer;
        /// <summary>
        /// The card-info latch supplies the 64-byte header and names the device in Init; the
        /// cal-data latch supplies the XML calibration block.
        /// </summary>
        public EepromLatch m_CalDataEepromLatch;
        public EepromLatch m_CardInfoEepromLatch;

        #endregion

        #region IDisposable Support

        /// <summary>
        /// Set once, so later Dispose calls do nothing.
        /// </summary>
        private bool m_disposed = false; // To detect redundant calls

        // Public implementation of Dispose pattern callable by consumers.
        public void Dispose()
        {
            Dispose(true);
        }

        // Protected implementation of Dispose pattern.
        protected virtual void Dispose(bool disposing)
        {
            // Only the monitor is stopped here; latches and cal files are left alone.
            if ( !m_disposed )
            {
                if ( disposing )
                {
                    if ( m_PreampOverloadMonitor != null )
                    {
                        m_PreampOverloadMonitor.Stop();
                    }
                }

                m_disposed = true;
            }
        }

        #endregion

        #region Private Class Members

        private string m_SerialNumber;
        private string m_Model;
        private string m_EERev;
        private string m_XmlCalFile;
        private DelayTimer m_PreampTempDelayTimer;
        private DelayTimer m_PreampOverloadDelayTimer;

        /// <summary>
        /// EEPROM calibration data is sized in whole 64-byte entries; header byte counts are
        /// rounded up to this size.
        /// </summary>
        private const UInt64 m_EntrySize = 64; //bytes
        private const UInt64 m_EEHeaderSize = 64; //bytes
        /// <summary>
        /// Length of m_Freqs after parsing; CorrectionAtFreq and PreampDataUpdate use it as the
        /// bound for all four arrays.
        /// </summary>
        private int m_TotalCorPoints;
        /// <summary>
        /// These four arrays run in parallel: index i of each belongs to the frequency m_Freqs[i],
        /// taken from the same Row of the XML FrequencyTable.
        /// </summary>
        private double[] m_Freqs;
        private double[] m_FlatnessCor;
        private double[] m_NFCor;
        private double[] m_Match;

        /// <summary>
        /// Last good thermometer reading; PreampTempUpdate keeps the previous value when the error
        /// latch reports a fault.
        /// </summary>
        private double m_LatestPreampTemperature;
        private double m_CalibrationTemperature;
        private double m_PreampTc0;
        private double m_PreampTc1;
        private double m_PreampTc2;
        private double m_PreampTc3;
        private double m_PreampNfN0;
        private double m_PreampNfN1;
        private double m_PreampNfN2;
        private double m_OverloadLimit;
        private double m_OverLoadThreshold;
        /// <summary>
        /// Both intervals default to 0.0 until set, which lets each timed update run again on every
        /// call once its timer allows.
        /// </summary>
        private double m_TempUpdateIntervalSec;
        private double m_OverLoadUpdateIntervalSec;
        /// <summary>
        /// Cal time packed into a double by ParsePreampCalFileData, or 0.0 when the CalTime element
        /// cannot be read; stored as entry 0 of each cal table.
        /// </summary>
        private double m_CalTime;


        /// <summary>
        /// Last value requested of SetPaOverloadThresholdVoltage; it starts at 1.0, so the first
        /// request of any other value reaches the latch.
        /// </summary>
        private double m_OverloadThresholdShadow = 1.0;
        /// <summary>
        /// Bytes read from the cal-data EEPROM: the cal length rounded up to whole 64-byte entries,
        /// or 0 after an unknown header revision.
        /// </summary>
        private UInt32 m_TotalBytes = 0;
        private UInt32 m_CalFileOffset = 1;
        /// <summary>
        /// Byte count of the XML itself; GetPreampXmlCalFile stops scanning here even when no zero
        /// byte appears.
        /// </summary>
        private UInt32  m_CalFileLength;

        /// <summary>
        /// Replaced with a new GUID on every AddUSBInfo call; RemoveUSBInfo removes only the entry
        /// under the latest one.
        /// </summary>
        private Guid m_ExtUsbPreampGUID = new Guid();

        /// <summary>
        /// Keys are input levels in dBm at 5 dB steps; values are detector currents, which
        /// SetOverloadDetector treats as microamps.
        /// </summary>
        private Dictionary<int, double> m_TC672TransferMap;


    #endregion

    /// <summary>
    /// Builds only the timers and the transfer table; hardware access waits for Bind and Init.
    /// </summary>
    public ExternalUsbPreamp():base()
    {
             m_TotalBytes = 0;
             m_SerialNumber = "";
             m_Model        = "";

            m_PreampTempDelayTimer            = new DelayTimer();
            m_PreampOverloadDelayTimer        = new DelayTimer();

            // Create the transfer function of the Overload detector.  
            // It relates the "threshold" voltage to dBm in from -20 dBm to +30 dBm.
            m_TC672TransferMap = new Dictionary<int, double>();
            // Keys run from -20 to 20 in steps of 5, and TC672TransferFunction returns 0.0 for any
            // level whose neighbouring keys fall outside that span.
            m_TC672TransferMap.Add(-20, 0.13);
            m_TC672TransferMap.Add(-15, 0.45);
            m_TC672TransferMap.Add(-10, 2.0);
            m_TC672TransferMap.Add(-5, 6.5);
            m_TC672TransferMap.Add(0, 20.0);
            m_TC672TransferMap.Add(5, 45.0);
            m_TC672TransferMap.Add(10, 120.0);
            m_TC672TransferMap.Add(15, 230.0);
            m_TC672TransferMap.Add(20, 425.0);
        }

        #region Properties

        public string SerialNumber
        {
            get { return m_SerialNumber; }
        }

        public string Model
        {
            get { return m_Model; }
        }

        public double TempUpdateIntervalSec
        {
            get {return m_TempUpdateIntervalSec; }
            // Stores only; the new interval takes effect the next time PreampTempUpdate rearms its
            // timer.
            set {if (m_TempUpdateIntervalSec != value )
                 {m_TempUpdateIntervalSec = value;}}
        }

        public double OverLoadUpdateIntervalSec
        {
            get { return m_OverLoadUpdateIntervalSec; }
            set
            {
                if ( m_OverLoadUpdateIntervalSec != value )
                {
                    m_OverLoadUpdateIntervalSec = value;
                }
            }
        }

        /// <summary>
        /// Reads back the value the threshold latch returned after the last write, not necessarily
        /// the value that was requested.
        /// </summary>
        public double OverLoadThreshold
        {
            get {return m_OverLoadThreshold; }
            set {
                    if (m_OverLoadThreshold != value)
                    {
                       // SetPaOverloadThresholdVoltage compares again against its own shadow, so a
                       // request equal to the last one is dropped there even if this check passes.
                       SetPaOverloadThresholdVoltage(value);
                    }
                }
        }

        public double OverloadLimit
        {
            get{return m_OverloadLimit;}
        }

        /// <summary>
        /// Reinterprets the 64 bits held by the detector-voltage latch as a double through
        /// DoubleToUInt64, rather than converting an integer value.
        /// </summary>
        public double DetectorVoltage
        {
            get
            {   DoubleToUInt64 data;
                data = new DoubleToUInt64();
                data.UInt64Field = m_DetVoltageLatch.Value;
                return data.DoubleField;
            }
        }

        /// <summary>
        /// The four gain coefficients are the polynomial terms used by GetFlatnessTempCorrection;
        /// they are 0.0 until Init parses the calibration.
        /// </summary>
        public double GainTempCompOffset
        {
            get
            {
                return m_PreampTc0;
            }
        }

       public double GainTempCompFirst
       {
           get
           {
               return m_PreampTc1;
           }
       }

       public double GainTempCompSecond
       {
           get
           {
               return m_PreampTc2;
           }
       }

       public double GainTempCompThird
       {
           get
           {
               return m_PreampTc3;
           }
       }

        /// <summary>
        /// Noise-figure coefficients for GetNFTempCorrection; ParsePreampCalFileData sets all three
        /// to 0.0 if any one is missing, which turns that correction off.
        /// </summary>
        public double NFTempCompN0
        {
            get
            {
                return m_PreampNfN0;
            }
        }

        public double NFTempCompN1
        {
            get
            {
                return m_PreampNfN1;
            }
        }

        public double NFTempCompN2
        {
            get
            {
                return m_PreampNfN2;
            }
        }

        /// <summary>
        /// Returns the cached value without refreshing it; only the temperature-correction methods
        /// and Init trigger a new reading.
        /// </summary>
        public double Temperature
        {
            get
            {
                return m_LatestPreampTemperature;
            }
        }

        #endregion

        #region Bind/Init/Dismiss

        /// <summary>
        /// Needs Bind to have run, since m_PreampOverloadMonitor is dereferenced without a null
        /// check.
        /// </summary>
        public override void Dismiss()
        {
            StatusChanged(false);
            // Unsubscribes the exact delegate that Bind added, then clears the field so a second
            // Dismiss skips this step.
            if (m_OverloadEvent != null) { m_PreampOverloadMonitor.OverloadEvent -= m_OverloadEvent; m_OverloadEvent = null; }
            m_PreampOverloadMonitor.OLEventLatch = null;
            // Only asks the monitor to abort; the monitor object is kept, and Dispose can still
            // call Stop on it.
            m_PreampOverloadMonitor.AbortRequest = true;
            m_StatusReporter.ClearExternalUsbPreampOverload();
        }

        /// <summary>
        /// Each latch is bound before the monitor receives the overload latches, so the monitor
        /// never sees an unbound latch.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            m_ErrLatch.Bind(hwMgr);
            m_BusyLedLatch.Bind(hwMgr);
            m_ErrLedLatch.Bind(hwMgr);
            m_DetVoltageLatch.Bind(hwMgr);
            m_FwRevLatch.Bind(hwMgr);
            m_MaxEntryLatch.Bind(hwMgr);
            m_OverloadLatch.Bind(hwMgr);
            m_OverloadEventLatch.Bind(hwMgr);
            m_OverloadThresholdVoltageLatch.Bind(hwMgr);
            m_StatusReporter = StatusReporter.Instance;
            m_UsbPreampThermometer = hwMgr.GetHardware("UsbPreampThermometer") as RemoteThermometer;
            m_CalDataEepromLatch.Bind(hwMgr);
            m_CardInfoEepromLatch.Bind(hwMgr);
            m_PreampOverloadMonitor = new ExternalUsbPreampOLMonitor();
            // Assigns and subscribes the handler in one expression so the stored field and the
            // subscribed delegate are the same instance.
            m_PreampOverloadMonitor.OverloadEvent += m_OverloadEvent = new ExternalUsbPreampOLMonitor.OverloadEventHandler(PreampOverload);
            m_PreampOverloadMonitor.OLEventLatch = m_OverloadEventLatch;
            m_PreampOverloadMonitor.OverloadLatch = m_OverloadLatch;
        }

        /// <summary>
        /// Runs the sequence header, XML, parse, temperature, threshold, overload, tables; each
        /// step depends on fields filled by the one before it.
        /// </summary>
        public override void Init()
        {
            // Each lookup is cast to BasicCalFile, so the factory must return that type for these
            // names or the cast throws.
            m_ExtUsbFrequenciesFile = (BasicCalFile) AlignDataFactory.Instance.GetCalFile("ExternalUsbPreampFrequencies");
            m_ExtUsbGainFile = (BasicCalFile) AlignDataFactory.Instance.GetCalFile("ExternalUsbPreampGain");
            m_ExtUsbMatchFile = (BasicCalFile) AlignDataFactory.Instance.GetCalFile("ExternalUsbPreampMatch");
            m_ExtUsbNoiseFigureFile = (BasicCalFile) AlignDataFactory.Instance.GetCalFile("ExternalUsbPreampNoiseFigure");

            // The busy LED stays on for the whole sequence and is cleared just before the monitor
            // starts.
            m_BusyLedLatch.Set(1);
            // Fixed here and exposed only through OverloadLimit; nothing else in this class reads
            // it.
            m_OverloadLimit = 7.0;
            // Prepare to initialize

            if (GetPreampEEHeader())
            {
                // Return values of the XML read and the parse are not checked; a failed parse
                // leaves m_Freqs null and m_TotalCorPoints 0, which the correction methods treat
                // as no correction.
                GetPreampXmlCalFile();
                ParsePreampCalFileData();
                // Takes a first reading so Temperature holds a value before any correction is
                // requested.
                PreampTempUpdate();
                // m_OverLoadThreshold starts at 0.0, so on the first Init the else branch sends
                // the priming voltage and m_OverLoadThreshold becomes the latch read-back.
                if ( m_OverLoadThreshold < 0.0 )
                {
                    SetPaOverloadThresholdVoltage(m_OverLoadThreshold);
                }
                else
                {
                    SetPaOverloadThresholdVoltage(-0.1234); // An un-used voltage simply to prime the update of the shadow value
                }
                // Polls the overload latch once; later changes reach this class through the
                // PreampOverload event handler.
                PreampOverloadUpdate();
                // Copies the parsed arrays into the four cal tables; with an empty table only the
                // cal-time and count entries are written.
                PreampDataUpdate();
            }
            else
            {
                // Reached only for an unknown header revision: the error LED is lit and the error
                // latch value is written to debug output.
                m_ErrLedLatch.Set(1);
                UInt64 error = 0;
                m_ErrLatch.Get(ref error);
                Debug.WriteLine("Usb Preamp: Init() EEHeader read, Error: " + error );
            }

            // The device header is published even after a failed read, in which case model and
            // serial are still the empty strings set in the constructor.
            EepromHeader.EeHeader newEeHeader = new EepromHeader.EeHeader();
            newEeHeader.Hardware_Id  = 0;
            newEeHeader.Description  = "Usb Preamp";
            newEeHeader.PartNumber   = m_Model;
            newEeHeader.SerialNumber = m_SerialNumber;
            // A failure here only adds a construction warning; initialization continues.
            if (!HwMgr.HardwareManager.Instance.SetDeviceHeaderLocally(m_CardInfoEepromLatch.Name, newEeHeader))
            {
                m_HadsErrorBuilder.insertConstructionWarning(InformationType.Warning,
                                                              Name,
                                                              "Unable to set serial number for VersionInformation",
                                                              "");
            }

            m_BusyLedLatch.Set(0);
            // The monitor starts only after the threshold and initial overload state are set, so
            // its first events follow that state.
            m_PreampOverloadMonitor.Start();
            StatusChanged(true);
        }

        #endregion

        #region Public Member Functions

        /// <summary>
        /// The stored flatness value is negated, so a table entry of 2.0 at a frequency gives -2.0.
        /// </summary>
        public double GetFlatnessCorAtFreq(double argRF)
        {
            return -CorrectionAtFreq(argRF, m_FlatnessCor);
        }

        /// <summary>
        /// Unlike flatness, the noise-figure value is returned with its sign as stored.
        /// </summary>
        public double GetNFCorAtFreq(double argRF)
        {
            return CorrectionAtFreq(argRF, m_NFCor);
        }

        /// <summary>
        /// The result grows linearly with the temperature difference; for example, a difference of
        /// 5 with only m_PreampTc0 = 0.01 non-zero gives 0.05 at any frequency.
        /// </summary>
        public double GetFlatnessTempCorrection(double argRF)
        {
            // Update the latest temperature
            PreampTempUpdate();

            // How far are we from the calibration temperature
            // Make sure that the temperature was entered in degrees Celcius

            double tempDelta = m_LatestPreampTemperature - m_CalibrationTemperature;

            // Gain = Tempcomp0 + Tempcomp1*f + Tempcomp2*f^2 + Tempcomp3*f^3
            double Tempcomp0 = tempDelta * m_PreampTc0;
            // argRF enters in the same units as the calibration coefficients were fitted for; this
            // method does not scale it.
            double Tempcomp1 = tempDelta * m_PreampTc1 * argRF;
            double Tempcomp2 = tempDelta * m_PreampTc2 * argRF * argRF;
            double Tempcomp3 = tempDelta * m_PreampTc3 * argRF * argRF * argRF;

            // Apply temperature correction to Cal Offset & Gain

            return Tempcomp0 + Tempcomp1 + Tempcomp2 + Tempcomp3;
        }

        /// <summary>
        /// Example: N0 = 0.02, N1 = N2 = 0 and a temperature 3 degrees above calibration give 0.06
        /// regardless of argRF.
        /// </summary>
        public double GetNFTempCorrection(double argRF)
        {
            // Update the latest temperature
            PreampTempUpdate();

            // How far are we from the calibration temperature
            // Make sure that the temperature was entered in degrees Celcius

            double tempDelta = m_LatestPreampTemperature - m_CalibrationTemperature;

            // Gain = NoiseFigureTempcomp0 +  NoiseFigureTempcomp1*f +  NoiseFigureTempcomp2*f^2 
            return (m_PreampNfN0 + m_PreampNfN1 * argRF + m_PreampNfN2 * argRF * argRF ) * tempDelta;
        }

        // This function takes the level at the analyzer's input and converts it to a current needed in the 
        // TC672 voltage to frequency converter.  That conversion uses the TC672 transfer function.

        public void SetOverloadDetector(double levelAtAnalyzerInput)
        {
            // The input to the external USB Preamp will be much less since the cable has 12.2 dB of loss
            // and the Preamp has 22 dB of Gain.  Going to +9dB is near the max.

            double maxLevelAtExtUsbPreampInput = levelAtAnalyzerInput + 9.0;
            // The cast truncates toward zero, so a level of -3.5 becomes 5.5 and then 5, which
            // looks up 45.0 and sends a threshold of -0.045.
            double currentOut = TC672TransferFunction((int)maxLevelAtExtUsbPreampInput);  // returns value in uA
            double threshVoltageBasedOnCurrent = currentOut / 1000.0;  // the voltage is on a scale of mV so divide by 1000

            // The negated value is also what SetPaOverloadThresholdVoltage compares with its
            // shadow, so repeating the same level writes nothing.
            SetPaOverloadThresholdVoltage(-threshVoltageBasedOnCurrent);  // Current source needs ground level
        }

        // Data from 'TC672 Current Output Versus Input Power' chart

        protected virtual double TC672TransferFunction(int dBmIn)
        {

           // Integer division truncates toward zero, so for negative input this gives the multiple
           // of 5 above it; for -7 it gives -5, and the block below shifts the bracket to -10 and
           // -5.
           int lower = (dBmIn / 5) * 5;
           int upper = lower + 5;
           // For negative levels that are exact multiples of 5, such as -25, this yields a bracket
           // of -30 and -25; neither key exists, so the result is 0.0.
           if ( dBmIn < 0)
           {
               upper = lower;
               lower = upper - 5;
           }

           // Table points at -20, -15, …, 20 are returned directly without interpolation.
           if (m_TC672TransferMap.ContainsKey(dBmIn))
           {
                return m_TC672TransferMap[dBmIn];
           }
           else // Perform the table interpolation
           {
               if ( m_TC672TransferMap.ContainsKey(lower) && m_TC672TransferMap.ContainsKey(upper))
               {
                   // Position within the 5 dB step; for 7 dBm the bracket is 5 and 10, giving 0.4.
                   double dbmFraction = (dBmIn - lower) / 5.0;
                   double loga = Math.Log10(m_TC672TransferMap[lower]);
                   double logb = Math.Log10(m_TC672TransferMap[upper]);

                   // Interpolates the logarithm linearly, which makes the result geometric: for 7
                   // dBm it is 45 × (120/45)^0.4, about 66.6.
                   double logTrfcn = loga + dbmFraction * (logb - loga);

                   return Math.Pow(10, logTrfcn);
               }
               else
               {
                   // Levels above 20 dBm or below -20 dBm have no bracket in the table and return
                   // 0.0.
                   return 0.0;
               }
           }
        }

          #endregion

        #region Private Member Functions

       /// <summary>
       /// Registers the preamp under a fresh GUID string key with its ID, type, model and serial
       /// number.
       /// </summary>
       private void AddUSBInfo()
        {

            Hashtable tempHashtable = new Hashtable();

            // Generate device ID
            m_ExtUsbPreampGUID = Guid.NewGuid();

            // Set individual parameters
            tempHashtable.Add("ID", m_ExtUsbPreampGUID);
            tempHashtable.Add("Type", USBDeviceType.ExternalUsbPreamp);
            tempHashtable.Add("Model", m_Model);
            tempHashtable.Add("Serial", m_SerialNumber);

            // add the whole thing to the list
            UsbDevicesContainer.Instance.AddUsbDevicesInfo(m_ExtUsbPreampGUID.ToString(), tempHashtable);
        }

        /// <summary>
        /// Removes only the entry under the current GUID; an earlier entry stays registered if
        /// AddUSBInfo ran twice without a removal in between.
        /// </summary>
        private void RemoveUSBInfo()
        {
            UsbDevicesContainer.Instance.RemoveUsbDevicesInfo(m_ExtUsbPreampGUID.ToString());
        }

        /// <summary>
        /// true registers the device and sets the connected flag; false removes it and clears the
        /// flag.
        /// </summary>
        private void StatusChanged(bool arg)
        {
            if (arg)
            {
                AddUSBInfo();
                m_StatusReporter.SetUSBDeviceConnected();
            }

            else
            {
                RemoveUSBInfo();
                m_StatusReporter.ClearUSBDeviceConnected();
            }
        }

        /// <summary>
        /// The first four ASCII bytes name the header revision, and each revision keeps the
        /// cal-data length at different offsets as 8 hexadecimal characters.
        /// </summary>
        private bool GetPreampEEHeader()
        {
            bool success = true;
            Byte[] eeData = new Byte[m_EEHeaderSize];
            ASCIIEncoding asciiDecoder = new ASCIIEncoding();
            UTF8Encoding utf8Decoder = new UTF8Encoding();
            try
            {
                // Reads the whole 64-byte header in one call; Convert.ToUInt32 with base 16 throws
                // on non-hex text, and that lands in the catch below.
                m_CardInfoEepromLatch.Get((int)m_EEHeaderSize, eeData, 0);
                // The revision string must match one of the three values below exactly, case
                // included, or the header is rejected.
                m_EERev = asciiDecoder.GetString(eeData, 0, 4);

                if (String.Compare(m_EERev, "A.P1") == 0)       // Pussycat - Dev1
                {
                    string sSN    = asciiDecoder.GetString(eeData,  5, 8);
                    string entryCt = asciiDecoder.GetString(eeData, 14, 8);
                    // This revision stores an entry count, so 0x10 entries give 16 × 64 = 1024
                    // bytes, and the XML length is taken to be the whole area.
                    m_TotalBytes = (Convert.ToUInt32(entryCt, 16)) * (UInt32)m_EntrySize;
                    m_CalFileLength = m_TotalBytes;
                }

                else if (String.Compare(m_EERev, "A.P2") == 0)  // Second gen misnamed as p2
                {
                    string sSN          = asciiDecoder.GetString(eeData,  5, 8);
                    string calFileSize = asciiDecoder.GetString(eeData, 14, 8);
                    m_CalFileLength     = Convert.ToUInt32(calFileSize, 16);
                    // This revision stores a byte count, rounded up to whole entries: 500 bytes
                    // give ceil(500 / 64) = 8 entries, or 512 bytes read.
                    m_TotalBytes = (UInt32) ( Math.Ceiling(m_CalFileLength / (double)m_EntrySize) * m_EntrySize);
                }

                else if (String.Compare(m_EERev, "A.01") == 0)  // Released production
                {

                    string calFileStart = asciiDecoder.GetString(eeData,  4, 8);
                    string calFileSize  = asciiDecoder.GetString(eeData, 12, 8);
                    // The start address is stored in bytes and kept here as an entry index, so
                    // 0x40 becomes 1.
                    m_CalFileOffset     = Convert.ToUInt32(calFileStart, 16) / (UInt32)m_EntrySize;
                    m_CalFileLength     = Convert.ToUInt32(calFileSize, 16);
                    m_TotalBytes        = (UInt32) (Math.Ceiling(m_CalFileLength / (double)m_EntrySize) * m_EntrySize);
                }

                else
                {
                    // Clearing m_TotalBytes means a later XML read would request zero bytes.
                    m_TotalBytes = 0;
                    success = false;
                }

            }
            catch (Exception e)
            {
                // Exceptions are traced and not rethrown; success keeps the value it had when the
                // exception occurred.
                PhysicsTrace.TraceException("ExternalUsbPreamp:GetPreampEEHeader", e);
            }

            return success;
        }

        /// <summary>
        /// Needs GetPreampEEHeader to have set m_TotalBytes, m_CalFileLength and m_EERev; the
        /// decoded text is left in m_XmlCalFile for ParsePreampCalFileData.
        /// </summary>
        private bool GetPreampXmlCalFile()
        {
            // One byte beyond m_TotalBytes is allocated, so the buffer always ends with a zero
            // byte.
            Byte[] eeData = new Byte[m_TotalBytes+1];
            ASCIIEncoding asciiDecoder = new ASCIIEncoding();
            UTF8Encoding utf8Decoder = new UTF8Encoding();
            try
            {
                // Reads from the start of the cal-data EEPROM for m_TotalBytes bytes.
                m_CalDataEepromLatch.Get((int)m_TotalBytes, eeData, 0);

                int lengthToCopy;
                // The XML ends at the first zero byte or after m_CalFileLength bytes,
                // whichever comes first. Padding bytes up to the entry boundary are always
                // excluded.
                for( lengthToCopy=0; lengthToCopy < m_CalFileLength; lengthToCopy++ )
                {
                    // On decoding, stop when reach a null - kludge
                    if (eeData[lengthToCopy] == 0)
                    {
                        break;  // end of the xml
                    }
                } 

                // Copies only the XML bytes, so the decoded string carries no trailing zero or
                // padding.
                Byte[] xmlCopy = new Byte[lengthToCopy];
                Array.Copy( eeData, xmlCopy, lengthToCopy );

                // Only the released revision is decoded as UTF-8; older revisions are decoded as
                // ASCII.
                if (String.Compare(m_EERev, "A.01") == 0)
                {
                    m_XmlCalFile = utf8Decoder.GetString(xmlCopy);  
                }
                else
                {
                   m_XmlCalFile = asciiDecoder.GetString(xmlCopy);
                }
            }
            catch (Exception e)
            {
                PhysicsTrace.TraceException("ExternalUsbPreamp:GetPreampXmlCalFile", e);
            }

            return true;
        }

         // Called from Init()

        private bool ParsePreampCalFileData()
        {
            bool success = true;
            try
            {
                // Drops a leading Unicode byte-order mark character that UTF-8 decoding can leave
                // at the start of the text.
                using (TextReader reader = new StringReader(m_XmlCalFile.TrimStart('\uFEFF')))
                {
                    // Any missing required element (Model, SN, CalTemp, the frequency table or its
                    // columns) throws and ends the parse in the outer catch, which returns false.
                    XElement root = XDocument.Load(reader).Root;

                    // Get Model number and Serial Number

                    m_Model = (string)root.Elements("Model").Select(el => el).First();
                    // First() throws InvalidOperationException when the element is absent, so
                    // model and serial must both be present for parsing to continue.
                    m_SerialNumber = (string)root.Elements("SN").Select(el => el).First();

                    try
                    {
                        // Get the Cal date and time
                        DateTime dateTime = ((DateTime)root.Elements("CalTime").Select(el => el).First());
                        // Components are joined without zero padding, so month 3 and day 5 give
                        // "35" and hour 14 and minute 7 give "147"; the result is only a packed
                        // number, not a reversible date.
                        string caltime1 = dateTime.Year.ToString() + dateTime.Month.ToString() + dateTime.Day.ToString() + "." + dateTime.Hour.ToString() + dateTime.Minute.ToString();
                        m_CalTime = Convert.ToDouble(caltime1);
                     }
                    catch
                    {
                        // Any failure reading or converting CalTime sets the cal time to 0.0
                        // without stopping the parse.
                        m_CalTime = 0.0;                     
                    }

                        // Get the calibration temperature

                    m_CalibrationTemperature = (double)root.Elements("CalTemp").Select(el => el).First();

                    // Temperature dependance of gain. Calculate adjustment to add to Gain and Cal Offset.
                    // Gain = Tempcomp0 + Tempcomp1*f + Tempcomp2*f^2 + Tempcomp3*f^3
                    
                    // The older naming convention for first and second order coefficients is Tc and Tcf

                    try
                    {
                        // If any of Tc0 to Tc3 is missing, First() throws and the catch below
                        // replaces Tc0 and Tc1, so values assigned before the throw are
                        // overwritten.
                        m_PreampTc0 = root.Element("GainTemperatureCoefficients").Descendants("Tc0").Select(el => (double)el).First();
                        m_PreampTc1 = root.Element("GainTemperatureCoefficients").Descendants("Tc1").Select(el => (double)el).First();
                        m_PreampTc2 = root.Element("GainTemperatureCoefficients").Descendants("Tc2").Select(el => (double)el).First();
                        m_PreampTc3 = root.Element("GainTemperatureCoefficients").Descendants("Tc3").Select(el => (double)el).First();
                    }
                    catch(InvalidOperationException)
                    {
                        // The fallback reads the older two-term names Tc and Tcf and zeroes the
                        // higher-order terms, leaving a first-order polynomial in frequency.
                        m_PreampTc0 = root.Element("GainTemperatureCoefficients").Descendants("Tc").Select(el => (double)el).First();
                        m_PreampTc1 = root.Element("GainTemperatureCoefficients").Descendants("Tcf").Select(el => (double)el).First();
                        m_PreampTc2 = 0.0;
                        m_PreampTc3 = 0.0;
                    }

                    // Temperature dependance of noise figure

                    bool parseProblem = false;

                    // Count() is checked before First() so a missing node sets a flag instead of
                    // throwing.
                    IEnumerable<double> coefficients = root.Element("NoiseFigureTemperatureCoefficients").Descendants("N0").Select(el => (double)el);
                    
                    // The checks are nested, so N1 is looked at only when N0 exists and N2 only
                    // when N1 exists.
                    if(coefficients.Count() < 1)  //N0 node doesn't exist
                        parseProblem = true;
                    else
                    {    
                        m_PreampNfN0 = coefficients.First();

                        coefficients = root.Element("NoiseFigureTemperatureCoefficients").Descendants("N1").Select(el => (double)el);

                        if(coefficients.Count() < 1)  //N1 node doesn't exist
                            parseProblem = true;
                        else
                        {
                            m_PreampNfN1 = coefficients.First();

                            coefficients = root.Element("NoiseFigureTemperatureCoefficients").Descendants("N2").Select(el => (double)el);

                            if(coefficients.Count() < 1) //N2 node doesn't exist.
                                parseProblem = true;
                            else
                                m_PreampNfN2 = coefficients.First();
                        }
                    }

                    // A partial set is discarded: even coefficients already read are reset, which
                    // makes GetNFTempCorrection return 0.0.
                    if(parseProblem)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, "USB Preamp: Noise figure temperature coefficients not in expected N0, N1, N2 format.  NF Temp comp disabled");
                        m_PreampNfN0 = m_PreampNfN1 = m_PreampNfN2 = 0.0;
                    }

                    // Get the Frequency table.

                    IEnumerable<XElement> readTable = root.Element("FrequencyTable").Descendants("Row");

                    // readTable is a deferred query, so each Select walks the Row elements again,
                    // in the same document order, keeping the arrays aligned.
                    m_Freqs = readTable.Select(el => (double)el.Element("Freq")).ToArray();
                    // The released revision stores flatness under S21Mag; older revisions use a
                    // Flatness element.
                    if (String.Compare(m_EERev, "A.01") == 0)
                    {
                        m_FlatnessCor = readTable.Select(el => (double)el.Element("S21Mag")).ToArray();
                    }
                    else
                    {
                        m_FlatnessCor = readTable.Select(el => (double)el.Element("Flatness")).ToArray();
                    }
                    m_Match = readTable.Select(el => (double)el.Element("S11Mag")).ToArray();
                    m_NFCor = readTable.Select(el => (double)el.Element("NF")).ToArray();

                    // The frequency array sets the point count; the other arrays come from the
                    // same rows and have the same length.
                    m_TotalCorPoints = m_Freqs.Length;
               }
            }
            catch (Exception e)
            {
                // Fields assigned before the failing element keep their new values; later fields
                // keep their previous ones.
                PhysicsTrace.TraceException("ExternalUsbPreamp:ParsePreampCalFileData", e);
                success = false;
            }

            return success;
        }

        // Called from Init()

        private void PreampDataUpdate()
        {
            // Each dictionary uses the same layout: key 0 holds the cal time, key 1 the point
            // count, and keys 2 and up the table values in frequency order.
            var dictExtUsbFrequenciesForFile = new Dictionary<int, double>();
            var dictExtUsbgGainForFile       = new Dictionary<int, double>();
            var dictExtUsbMatchForFile       = new Dictionary<int, double>();
            var dictExtUsbNoiseFigureForFile = new Dictionary<int, double>();

            // Store CalTime and Number of Entries

            dictExtUsbFrequenciesForFile[0]  = m_CalTime;
            // The same cal time is written into every table.
            dictExtUsbgGainForFile[0]        = m_CalTime;
            dictExtUsbMatchForFile[0]        = m_CalTime;
            dictExtUsbNoiseFigureForFile[0]  = m_CalTime;

            // The count is stored as a double in the same dictionary as the data.
            dictExtUsbFrequenciesForFile[1]  = m_TotalCorPoints;
            dictExtUsbgGainForFile[1]        = m_TotalCorPoints;
            dictExtUsbMatchForFile[1]        = m_TotalCorPoints;
            dictExtUsbNoiseFigureForFile[1]  = m_TotalCorPoints;

            // j runs two ahead of i, so three points fill keys 2, 3 and 4.
            for (int i = 0, j = 2; i < m_TotalCorPoints; i++, j++)
            {
                dictExtUsbFrequenciesForFile[j] = m_Freqs[i];
                dictExtUsbgGainForFile[j]       = m_FlatnessCor[i];
                dictExtUsbMatchForFile[j]       = m_Match[i];
                dictExtUsbNoiseFigureForFile[j] = m_NFCor[i];
            }

            // All four tables are rewritten on every call, replacing whatever the factory held
            // before.
            m_ExtUsbFrequenciesFile.CopyFrom(dictExtUsbFrequenciesForFile);
            m_ExtUsbGainFile.CopyFrom(dictExtUsbgGainForFile);
            m_ExtUsbMatchFile.CopyFrom(dictExtUsbMatchForFile);
            m_ExtUsbNoiseFigureFile.CopyFrom(dictExtUsbNoiseFigureForFile);
        }

        /// <summary>
        /// Expects m_Freqs in ascending order; requests below the first frequency or above the last
        /// are clamped to the end values rather than extrapolated.
        /// </summary>
        private double CorrectionAtFreq(double argTargetRF, double[] corArray)
        {
           double correction = 0.0;
           // Before a successful parse the arrays are null or empty, and every correction is 0.0.
           if (m_Freqs == null || m_TotalCorPoints == 0)
           {
               return correction;
           }
           double leastFrequencyOfMeas = m_Freqs[0];
           double highestFrequencyOfMeas = m_Freqs[m_TotalCorPoints - 1];

           // For example, with frequencies 1e9 and 2e9 and corrections 1.0 and 3.0, a request at
           // 0.5e9 returns 1.0 and one at 3e9 returns 3.0.
           if (argTargetRF <= leastFrequencyOfMeas)
           {
               correction = corArray[0];
           }

           else if (argTargetRF >= highestFrequencyOfMeas)
           {
               correction = corArray[m_TotalCorPoints - 1];
           }

           else if ((argTargetRF > leastFrequencyOfMeas) && (argTargetRF < highestFrequencyOfMeas))
           {
               // Finds the first point above the target and interpolates from the point before it;
               // with the example above, 1.5e9 gives 3.0 + (-2.0)(-0.5e9)/(-1e9) = 2.0.
               for (int i = 0; i < m_TotalCorPoints; i++)
               {
                   if (m_Freqs[i] == argTargetRF)
                   {
                       correction = corArray[i];
                       break;
                   }
                   else if (m_Freqs[i] > argTargetRF)
                   {
                       // straight line approximation  (dA/dB) * C + D => ( Y[i] - Y[i-1] / X[i] - X[i-1] ) * ( Xt - X[i] ) + Y[i]
                       correction = corArray[i] + ((corArray[i - 1] - corArray[i]) * (argTargetRF - m_Freqs[i]) / (m_Freqs[i - 1] - m_Freqs[i]));
                       break;
                   }
               }
           }
           else
           {
               // Reached when no comparison above holds, as for a NaN frequency; the correction
               // stays 0.0.
               Debug.WriteLine("Usb Preamp: Correction request, error: ");
           }
           return correction;
        }

        /// <summary>
        /// Rate-limited: the thermometer is read only after the previous delay has run out, and the
        /// timer is rearmed after each read.
        /// </summary>
        private void PreampTempUpdate()
        {
            if (m_PreampTempDelayTimer.DelayDone())
            {
                double oldTemperature = m_LatestPreampTemperature;

                // The reading is taken first and then validated against the error latch, so the
                // previous value is kept aside to restore.
                m_LatestPreampTemperature = m_UsbPreampThermometer.TemperatureReading;

                UInt64 error = 0;
                m_ErrLatch.Get(ref error);
                // A non-zero error means the new reading is discarded and the older temperature
                // stays in use.
                if (error != 0)
                {
                    double temperatureDiff = m_LatestPreampTemperature - oldTemperature;
                    Debug.WriteLine("Usb Preamp: PreampTempUpdate(), Error: " + error +  ", Temperature Delta: " +  temperatureDiff);
                    m_LatestPreampTemperature = oldTemperature;  // Restore the previous reading
                }

                // The timer is rearmed even when the reading was rejected, so the next attempt
                // waits a full interval.
                m_PreampTempDelayTimer.SetDelay(m_TempUpdateIntervalSec);
            }
        }

        /// <summary>
        /// Writes a threshold only when it differs from the last request, so repeated calls with
        /// the same value make no latch access.
        /// </summary>
        private void SetPaOverloadThresholdVoltage(double value)
        {
            // The shadow stores the requested value, while m_OverLoadThreshold stores the
            // read-back, so these two can differ.
            if (m_OverloadThresholdShadow != value)
            {
                m_OverloadThresholdShadow = value;
                DoubleToUInt64 data;
                data = new DoubleToUInt64();
                // if m_PaOverloadThreshold_voltageLatch has double, there is no need to shadow the value double
                data.DoubleField = value;
                // The double's 64 bits are passed to the latch through DoubleToUInt64, not
                // converted to an integer.
                m_OverloadThresholdVoltageLatch.Set(data.UInt64Field);
                // Reads the latch back into the same structure so the public property shows the
                // value the latch holds.
                m_OverloadThresholdVoltageLatch.Get(ref data.UInt64Field);
                m_OverLoadThreshold = data.DoubleField;
            }
        }

        /// <summary>
        /// Polled form of the overload check; PreampOverload applies the same LED and status rules
        /// when the monitor raises an event.
        /// </summary>
        private void PreampOverloadUpdate()
        {
            if (m_PreampOverloadDelayTimer.DelayDone())
            {
                int overload = 0;

                // Exactly 1 counts as an overload; any other value clears the indication.
                m_OverloadLatch.Get(ref overload);

                ulong error = 0;
                m_ErrLatch.Get(ref error);

                // If there's an overload and no error, the data are valid to indicate an overload.

                if ((overload == 1) && (error == 0))  
                {
                    // The error LED is shared with the init-failure indication in Init, so
                    // clearing an overload also turns off an LED that Init set.
                    m_ErrLedLatch.Set(1);
                    m_StatusReporter.SetExternalUsbPreampOverload();
                }
                else
                {
                    m_StatusReporter.ClearExternalUsbPreampOverload();
                    m_ErrLedLatch.Set(0);
                }

                // Uses the overload interval, which defaults to 0.0 until
                // OverLoadUpdateIntervalSec is set.
                m_PreampOverloadDelayTimer.SetDelay(m_OverLoadUpdateIntervalSec);
            }
        }

        /// <summary>
        /// Runs on whatever thread the monitor raises its event on, and does not check the error
        /// latch as PreampOverloadUpdate does.
        /// </summary>
        private void PreampOverload(object sender, int arg)
        {

            // Only 1 sets the overload; any other value from the monitor clears the LED and the
            // status flag.
            if (arg == 1)
            {
                m_ErrLedLatch.Set(1);
                m_StatusReporter.SetExternalUsbPreampOverload();
            }
            else
            {
                m_StatusReporter.ClearExternalUsbPreampOverload();
                m_ErrLedLatch.Set(0);
            }
         }

        // Written to help determine what routines to found the BasicCalFile class
        private void interpolTest()
        {
            double[] freqs = new double[m_TotalCorPoints];
            double[] flatness = new double[m_TotalCorPoints];
            double[] nf = new double[m_TotalCorPoints];

            double offset = 5000000;

            for (int i = 0; i < m_TotalCorPoints; i++)
            {
               freqs[i] = m_Freqs[i] + offset;
               
               flatness[i] = GetFlatnessCorAtFreq(freqs[i]);
               nf[i] = GetNFCorAtFreq(freqs[i]);
            }
             
        }
        #endregion
    }
}
