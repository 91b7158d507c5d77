/*
 * Extends the lighter calibration-signal class for hardware where the 50 MHz source may be a
 * CALSource object and the 22.5 MHz comb is routed through the microwave front end instead of a
 * switch latch. Bind looks up these hardware objects and picks which 50 MHz cal file to follow by
 * whether a CALSource exists. Both files feed one row handler that stores the drive-level target
 * and pushes it to the source or the latch. For cal file 601, a 16-byte EEPROM block is written
 * and read, packing date, frequency DAC, amplitude and temperature in big-endian order with a
 * checksum that is verified on read.
 */
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System;
using System.Net;

namespace HADS
{
    public class CalSignalsLiteP2 : CalSignalsLite
    {
        #region Member Variables
        /// <summary>
        /// Separate from the base class's private field of the same name. CalibratorLevelRowChange
        /// sets it, and the overridden Cal50ALCDriveLevelTarget returns it, so the base Init reads
        /// this value.
        /// </summary>
        private int m_Cal50ALCDriveLevelTarget;
        /// <summary>
        /// Null when the hardware manager has no CALSource. That null decides which 50 MHz cal file
        /// Bind subscribes to and whether the drive level goes to the source or to the latch.
        /// </summary>
        public CALSource m_CALSource;

        public EepromLatch Ref50MHzFreqDACAdjustLatch;
        private EconomyRFPreampGainRev1 m_RFPreampGain1;
        private EconomyUWaveSAFrontEndRev3 m_UWFrontEnd3;
        private SAFecDiagnosticsEconUWRev1 m_SAFecDiagnosticsEconUWRev1;
        private SAFec22Pt5MHZReading m_SAFec22Pt5MHZReading;

        #region Internal Use Only
        /// <summary>
        /// Ref50MHzFreqFileNum is the file number that WriteCalFile and ReadCalFile accept.
        /// </summary>
        private enum EepromCalDataEnum
        {
            FreqDACIndex = 1,
            AmpLevelIndex = 2,
            TempretureAtTimeOfCalIndex = 3,
            Ref50MHzFreqFileNum = 601
        }
        #endregion

        /// Reference50MHzCRevID contanes structure (16 bytes)
        /// [0] int8  rev
        /// [1] int8  HADSModel
        /// [2] int64 CAL DateTime
        /// [10] int16 FREQDAC
        /// [12] int16 AmpLevel 
        /// [14] int16 Temperature
        /// [16] (int16 CRC) 
        private class Cal50MHzData : EepromCalData
        {
            /// <summary>
            /// The fields hold values already in network byte order; callers convert before setting
            /// them and after reading them.
            /// </summary>
            public ulong DateTime;
            public ushort FreqDac;
            public short Amplitude;
            public short Temperature;

            /// <summary>
            /// Passes a 16-byte buffer size to the base, matching the layout listed above.
            /// </summary>
            public Cal50MHzData(EepromLatch eepromLatch)
                : base(eepromLatch, 16)
            {
            }

            /// <summary>
            /// Synchronize the fields with the underlying m_EepromData byte array.
            /// </summary>
            /// <param name="direction">specifies whether to copy from fields to byte array or viceversa</param>
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                // FromByteArrayToFields decodes offsets 2, 10, 12 and 14, and any other direction
                // encodes the fields into the same offsets; bytes 0 and 1 are not touched here.
                // BitConverter uses host order, so on a little-endian host the network-ordered
                // values land most significant byte first.
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    this.DateTime = BitConverter.ToUInt64(this.m_EepromData, 2);
                    this.FreqDac = BitConverter.ToUInt16(this.m_EepromData, FREQDACINDEX);
                    this.Amplitude = BitConverter.ToInt16(this.m_EepromData, AMPLITUDEINDEX);
                    this.Temperature = BitConverter.ToInt16(this.m_EepromData, TEMPRETUREINDEX);
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, this.m_EepromData, 2, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(FreqDac), 0, this.m_EepromData, FREQDACINDEX, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(Amplitude), 0, this.m_EepromData, AMPLITUDEINDEX, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(Temperature), 0, this.m_EepromData, TEMPRETUREINDEX, 2);

                }
            }
        }

        /// <summary>
        /// The EepromCalData square IDs the datablock used to store the Reference50MHzFreq DACAdjust.
        /// </summary>
        private const int CAL50MHzBYTELEN = 16;// the length of the databytebuffer

        /// <summary>
        /// Offsets into the 16-byte buffer. DateTime's offset 2 is written as a literal in
        /// Synchronize.
        /// </summary>
        private const int FREQDACINDEX = 10;//Relative Index into byte array
        private const int AMPLITUDEINDEX = 12;//Relative Index into byte array
        private const int TEMPRETUREINDEX = 14;//Relative Index into byte array
        #endregion

        public CalSignalsLiteP2()
        {
        }

        #region CalSignalsLite Overrides
        /// <summary>
        /// Returns this class's own target field, so base logic that reads
        /// Cal50ALCDriveLevelTarget, such as Init, sees the value set by CalibratorLevelRowChange.
        /// </summary>
        public override int Cal50ALCDriveLevelTarget
        {
            get
            {
                return m_Cal50ALCDriveLevelTarget;
            }
        }

        /// <summary>
        /// sets the drive setting of the 50 MHz ALC controller
        /// </summary>
        public override int Cal50ALCDriveLevel
        {
            get
            {
                int value = 0;
                // Prefers the CALSource DAC when a source exists. Otherwise it falls back to the
                // latch, returning 0 or dropping the write if that is missing or unbound.
                if (m_CALSource != null)
                {
                    value = m_CALSource.DACValue;
                }
                else
                {
                    if (this.Cal50ALCDriveLevelLatch != null && this.Cal50ALCDriveLevelLatch.Bound)
                    {
                        this.Cal50ALCDriveLevelLatch.Get(ref value);
                    }
                }
                return value;
            }
            set
            {
                if (m_CALSource != null)
                {
                    m_CALSource.DACValue = value;
                }
                else
                {
                    if (this.Cal50ALCDriveLevelLatch != null && this.Cal50ALCDriveLevelLatch.Bound)
                    {
                        this.Cal50ALCDriveLevelLatch.Set(value, false);
                    }
                }
            }
        }

        /// <summary>
        /// Backed by PSControl on the diagnostics object with no null check. The setter casts to
        /// short, so values above 32767 wrap in an unchecked context, e.g. 40000 becomes -25536.
        /// </summary>
        public override int Cal22pt5CombDriveLevel
        {
            get
            {
                return m_SAFecDiagnosticsEconUWRev1.PSControl;
            }
            set
            {
                m_SAFecDiagnosticsEconUWRev1.PSControl = (short)value;
            }
        }

        /// <summary>
        /// Replaces the base Bind without calling it. The switch, 22.5 MHz drive and diag mux
        /// latches are not bound here, and only the handlers subscribed here receive cal-file
        /// changes.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            //Bind Latches
            this.Cal50OutputLatch.Bind(hwMgr);
            this.DiagADCChan0Latch.Bind(hwMgr);
            this.DiagADCChan3Latch.Bind(hwMgr);
            this.Cal50ALCDriveLevelLatch.Bind(hwMgr);
            this.Ref50MHzFreqDACAdjustLatch.Bind(hwMgr);

            //Bind Objects
            m_CALSource = hwMgr.GetHardware("CALSource") as CALSource;
            m_UWFrontEnd3 = hwMgr.GetHardware("FrontEnd") as EconomyUWaveSAFrontEndRev3;
            m_RFPreampGain1 = hwMgr.GetHardware("RFPreampGain") as EconomyRFPreampGainRev1;
            m_SAFecDiagnosticsEconUWRev1 = hwMgr.GetHardware("SAFecDiagnostics") as SAFecDiagnosticsEconUWRev1;
            m_alignmentSequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
            m_SAFec22Pt5MHZReading = hwMgr.GetHardware("SAFec22Pt5MHZReading") as SAFec22Pt5MHZReading;

            // The 22.5 MHz handler is subscribed whenever that cal file exists, regardless of
            // CALSource.
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calfile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("CalibratorLevel22Pt5MHz") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (calfile != null)
            {
                calfile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(CalibratorLevel22Pt5MHzRowChanged);
            }

            // With no CALSource the plain 50 MHz calibrator file drives the target; with one, the
            // CALSource-specific file does. Both handlers share CalibratorLevelRowChange.
            if (m_CALSource == null)
            {
                calfile = AlignDataFactory.Instance.GetCalFile("CalibratorLevel50MHz") as BasicCalFile;
                if (calfile != null)
                {
                    calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CalibratorLevel50MHzRowChanged);
                }
            }
            else
            {
                calfile = AlignDataFactory.Instance.GetCalFile("CALSourceCalibratorLevel50MHz") as BasicCalFile;
                if (calfile != null)
                {
                    calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CALSourceCalibratorLevel50MHzRowChanged);
                }
            }
        }

        /// <summary>
        /// 50 MHz signal selection method
        /// </summary>
        /// <param name="state"></param>
        protected override void cal50MHzControl(bool state)
        {
            #region Command the signal path
            // On enable, the CALSource gets the current target DAC, is set to 50e6 Hz and is
            // switched on before the output latch is set. No settling time is assigned here, so
            // the CalSignalState setter queues whatever value was set last.
            if (state)
            {
                if (m_CALSource != null)
                {
                    m_CALSource.DACValue = this.Cal50ALCDriveLevelTarget;
                    m_CALSource.OutputFrequency = 50e6;
                    m_CALSource.CALSourceRFOn = true;
                }
                this.Cal50OutputLatch.Set(1, false);
            }
            else
            {
                if (m_CALSource != null)
                {
                    m_CALSource.CALSourceRFOn = false;
                }
                this.Cal50OutputLatch.Set(0, false);
            }
            #endregion Command the signal path
        }


        /// <summary>
        /// 22.5 MHz windowed calibration signal selection method
        /// </summary>
        /// <param name="state"></param>
        protected override void cal22pt5MHzCombForAlignControl(bool state)
        {
            #region Command the signal path
            if (state)
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    //AlignmentTOH
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = true;
                }

                // m_UWFrontEnd3 is used without a null check, so Bind must have found a front end
                // of that type before a comb signal is switched.
                m_UWFrontEnd3.EnableCalibratorForAifFlatnessPhase();
            }
            else
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    //Restore AlignmentTOH value to FactoryDefault value
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = false;
                }

                m_UWFrontEnd3.DisableCalibratorForAifFlatnessPhase();
            }
            #endregion Command the signal path

            // always turn off 50MHz
            this.Cal50OutputLatch.Set(0, false);

            CalSwitchSettlingTimeInMilliSecs = 8;
        }

        /// <summary>
        /// Comb reference signal selection method
        /// </summary>
        /// <param name="state"></param>
        protected override void cal22pt5MHzCombControl(bool state)
        {
            #region Command the signal path
            // Same as the align variant, except that DefaultAlignmentSeq is selected before the
            // generator is enabled.
            if (state)
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    //Calibrator_for_Alignment_NOXData_TOH
                    m_alignmentSequenceGenerator.AlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.DefaultAlignmentSeq;
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = true;
                }

                m_UWFrontEnd3.EnableCalibratorForAifFlatnessPhase();
            }
            else
            {
                if (m_alignmentSequenceGenerator != null)
                {
                    //Restore AlignmentTOH value to FactoryDefault value
                    m_alignmentSequenceGenerator.EnableAlignmentSequence = false;
                }
                m_UWFrontEnd3.DisableCalibratorForAifFlatnessPhase();
            }
            #endregion Command the signal path

            // always turn off 50MHz
            this.Cal50OutputLatch.Set(0, false);

            // set the appropriate time
            CalSwitchSettlingTimeInMilliSecs = 8;
        }



        /// <summary>
        /// Reads ADC channel 3 directly without writing a mux, so diagMuxSelection has no effect
        /// and both 50 MHz readbacks come from the same channel; only scalingValue differs.
        /// </summary>
        protected override double ReadDiagADC(int diagMuxSelection, double scalingValue)
        {
            double diagADCValue = 0.0;
            uint rawADCValue = 0;
            DiagADCChan3Latch.Get(ref rawADCValue);
            diagADCValue = rawADCValue * scalingValue;
            return diagADCValue;
        }

        /// <summary>
        /// Hides the base handler of the same name, which this class never subscribes. Row 1 uses
        /// the file value only when the reading hardware is SAFec22Pt5MHZReading1, and row 2 sets
        /// the amplitude target truncated to int.
        /// </summary>
        private void CalibratorLevel22Pt5MHzRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            int eIndex = e.Index;
            int result = (int)e.Value;
            if (eIndex == (int)CalibratorLevel22pt5MHzCalFileIndex.eFreqDACIndex)
            {
                if (m_SAFec22Pt5MHZReading is SAFec22Pt5MHZReading1)
                {
                    Cal22pt5CombDriveLevel = result;
                }
                else // M9362A does NOT have FEC PS - this is NULL hardware so nothing should be used
                {
                    Cal22pt5CombDriveLevel = 150;
                }
            }
            else if (eIndex == (int)CalibratorLevel22pt5MHzCalFileIndex.eAmpDACIndex)
            {
                Cal22Pt5MHzAmplitudeTarget = result;
            }
            else
            {
                // do nothing
            }
        }

        /// <summary>
        /// Both 50 MHz file handlers forward to CalibratorLevelRowChange, so the two files share
        /// the same row numbering.
        /// </summary>
        private void CalibratorLevel50MHzRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            CalibratorLevelRowChange(sender, e);
        }

        private void CALSourceCalibratorLevel50MHzRowChanged(Object sender, CalFileChangedEventArgs e)
        {
            CalibratorLevelRowChange(sender, e);
        }


        /// <summary>
        /// Row 1 sets the target truncated to int (e.g. 812.7 → 812), then pushes it to the
        /// CALSource or latch through Cal50ALCDriveLevel. Row 2 sets the amplitude target, and
        /// other rows are ignored.
        /// </summary>
        private void CalibratorLevelRowChange(Object sender, CalFileChangedEventArgs e)
        {
            int eIndex = e.Index;
            double result = e.Value;
            if (eIndex == (int)CalibratorLevel50MHzCalFileIndex.eFreqDACIndex)
            {
                m_Cal50ALCDriveLevelTarget = (int)result;
                this.Cal50ALCDriveLevel = m_Cal50ALCDriveLevelTarget;
            }
            else if (eIndex == (int)CalibratorLevel50MHzCalFileIndex.eAmpLevelIndex)
            {
                Cal50MHzAmplitudeTarget = result;
            }
        }

        /// <summary>
        /// Only file number 601 is handled; any other number is traced at Information level and
        /// nothing is written.
        /// </summary>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)EepromCalDataEnum.Ref50MHzFreqFileNum:
                    WriteRef50MHzFreqDACAdjust(file);
                    break;
                default:
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, string.Format("GenovaFrequencyReference::WriteCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)EepromCalDataEnum.Ref50MHzFreqFileNum:
                    ReadRef50MHzFreqDACAdjust(file);
                    break;

                default:
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, string.Format("GenovaFrequencyReference::ReadCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        /// <summary>
        /// Write the freqDAC Adjust to the Reference50MHzFreqDACAdjustLatch.
        /// </summary>
        protected virtual void WriteRef50MHzFreqDACAdjust(BasicCalFile file)
        {
            // Requires exactly four indices, and each must be 0 to 3. The loop throws on the first
            // one out of range before anything is written to EEPROM.
            if (file.Indices == null || file.Indices.Count != 4)
            {
                string msg = string.Format("GenovaFrequencyReference::WriteRefl50MHzFreqDACAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(msg);
            }

            // have an object to write 
            Cal50MHzData cal50MHzData = new Cal50MHzData(this.Ref50MHzFreqDACAdjustLatch);

            foreach (int index in file.Indices)
            {
                double calDataVal = file.GetValue(index);
                switch (index)
                {
                    //calibration DateTime
                    case 0:
                        cal50MHzData.DateTime = (ulong)EepromConverter.ConvertCalDataToEepromData(calDataVal, EepromConverter.EepromDataType.UInt64);
                        break;
                    //calibration Frequency dac Adjust
                    case 1:
                        // The double is truncated to ushort, reinterpreted as short and converted
                        // to network order. On a little-endian host 0x1234 becomes 0x3412, which
                        // Synchronize then stores as bytes 0x12, 0x34.
                        cal50MHzData.FreqDac = (ushort)IPAddress.HostToNetworkOrder((short)((ushort)calDataVal));
                        break;
                    //Amplitude
                    case 2:
                        // Amplitude is stored in milli-units: the value is scaled ×1000 and
                        // rounded to the nearest milli-unit. For example, 4.5 becomes 4500.
                        cal50MHzData.Amplitude = (IPAddress.HostToNetworkOrder((short)Math.Round(calDataVal * 1000.0, MidpointRounding.AwayFromZero)));
                        break;
                    //temperature
                    case 3:
                        // Stored in hundredths, and the cast truncates toward zero. Adding 0.5
                        // first rounds positive values half up, e.g. 23.456 → 2346.1 → 2346.
                        cal50MHzData.Temperature = (IPAddress.HostToNetworkOrder((short)(calDataVal * 100.0 + 0.5)));
                        break;
                    default:
                        string msg = string.Format("GenovaFrequencyReference::WriteRefl50MHzFreqDACAdjust: {0}; DataTable overflow", file.FileName);
                        throw new Exception(msg);
                }
            }
            // ComputeCheckSum runs only after all four fields are set, and its result is stored in
            // network order. ReadRef50MHzFreqDACAdjust converts it back before comparing.
            cal50MHzData.CheckSum = IPAddress.HostToNetworkOrder(cal50MHzData.ComputeCheckSum());
            cal50MHzData.Write();
        }

        /// <summary>
        /// Read the freqDAC adjust from the EEPROM.
        /// </summary>
        protected virtual void ReadRef50MHzFreqDACAdjust(BasicCalFile file)
        {
            // Same four-index rule as the write path; it throws before the EEPROM is read.
            if (file.Indices == null || file.Indices.Count != 4)
            {

                string msg = string.Format("GenovaFrequencyReference::Read10MHzFreqDACAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(msg);

            }
            Cal50MHzData cal50MHzData = new Cal50MHzData(this.Ref50MHzFreqDACAdjustLatch);

            // The checksum is verified before any cal-file value is assigned, so a mismatch leaves
            // the file unchanged.
            cal50MHzData.Read(); //updates cal50MHzData

            if (IPAddress.NetworkToHostOrder(cal50MHzData.CheckSum) != cal50MHzData.ComputeCheckSum())
            {
                string msg = string.Format("GenovaFrequencyReference::ReadRef50MHzFreqDACAdjust: {0} Checksum failure", this.Ref50MHzFreqDACAdjustLatch.Name);
                throw new Exception(msg);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    //calibration DateTime
                    case 0:
                        file[index] = EepromConverter.ConvertEepromDataToCalData(cal50MHzData.DateTime);
                        break;

                    //calibration Frequency dac Adjust
                    case 1:
                        // The stored value goes in as UInt16Field, has its byte order converted as
                        // Int16Field, and is read back as UInt16Field, so values above 32767 keep
                        // their unsigned meaning.
                        LogicalMeasHW.Int16ToUInt16 int16ToUInt16 = new LogicalMeasHW.Int16ToUInt16();
                        int16ToUInt16.UInt16Field = cal50MHzData.FreqDac;
                        int16ToUInt16.Int16Field = IPAddress.NetworkToHostOrder(int16ToUInt16.Int16Field);
                        file[index] = int16ToUInt16.UInt16Field;
                        break;

                    //amplitude
                    case 2:
                        // Amplitude is restored from milli-units and temperature from hundredths,
                        // e.g. a stored 4500 reads as 4.5 and 2346 as 23.46.
                        file[index] = (IPAddress.NetworkToHostOrder(cal50MHzData.Amplitude)) / 1000.0;
                        break;

                    //temperature
                    case 3:
                        file[index] = (IPAddress.NetworkToHostOrder(cal50MHzData.Temperature)) / 100.0;
                        break;
                    default:
                        string msg = string.Format("GenovaFrequencyReference::Read50MHzFreqDACAdjust: {0}; DataTable overflow", file.FileName);
                        throw new Exception(msg);
                }
            }
        }

        #endregion
    }
}
