/*
 * Keeps a frequency reference's tuning-curve calibration in step between an EEPROM record and the
 * cal file numbered 626. The record is 51 bytes: a timestamp, a validity byte and five 64-bit
 * coefficients. Bind binds the EEPROM latch and subscribes to the RefPlusTuningCurveCoefficients
 * cal file, so it must run before the tuning-curve file methods touch the latch. Edits to that
 * file reach RefPlusTuningCurveChanged, which sets the validity flag that Init checks and fills
 * the inherited coefficient array. ReadCalFile and WriteCalFile route by file number; file 626
 * goes through TuningCurveData, which maps fields to fixed byte offsets, checks the checksum on
 * read and sets it on write.
 */
namespace HADS
{
    using System;
    using System.Diagnostics;
    using System.Net;

    using PelraRel.Physics;
    using PelraRel.Physics.Logging;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;

    



    /// <summary>
    /// Adds tuning-curve EEPROM handling to the inherited reference: the fault-detective, pots and
    /// 10 MHz DAC files are still served by base methods.
    /// </summary>
    public class GenovaFrequencyReferencePerfP3 : GenovaFrequencyReferencePerfP2
    {
        #region Public Members 

        /// <summary>
        /// Must be assigned before Bind, which dereferences it; every TuningCurveData built here
        /// reads or writes through this latch.
        /// </summary>
        public EepromLatch RefTuningCurveEepromLatch;

        #endregion Public Members 

        #region Constructor

        public GenovaFrequencyReferencePerfP3()
        {
        }

        #endregion Constructor

        #region HardwareInterface Interface

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // Bound after the base so the latch is usable by ReadTuningCurveEeprom and
            // WriteTuningCurveEeprom.
            RefTuningCurveEepromLatch.Bind(hwMgr);
            
            BasicCalFile file = AlignDataFactory.Instance.GetCalFile("RefPlusTuningCurveCoefficients") as BasicCalFile;

            // The as cast yields null for a missing or differently typed file; then nothing is
            // subscribed and the validity flag keeps its initial false.
            if (file != null)
            {
                file.ItemChanged += RefPlusTuningCurveChanged;
            }

        }   

        public override void Init()
        {
            base.Init();

            // Simulated hardware skips the check; on real hardware a false flag raises an
            // informational abort telling the operator to run the alignment and store file 626.
            if (!TuningCurveCoefficientsValid && !SimulatedHardware)
            {
                this.insertError(ReportEnumType.InfoNonFaultAbort, "Tuning curve coefficients are not valid.  Run VCXOTuningCurvePretest alignment then SERV:CAL:STOR 626");
            }
        }

       #endregion HardwareInterface Interface

        #region Event Handlers

        /// <summary>
        /// Overridden with an empty body, so row changes routed here have no effect; tuning-curve
        /// state is set only by RefPlusTuningCurveChanged.
        /// </summary>
        protected override void VCXOTuningCurveRowChanged(object sender, CalFileChangedEventArgs e)
        {
        }
        #endregion Event Handlers

        #region ReferenceInterface Properties and Methods

        /// <summary>
        /// Starts false and changes only when cal file index 1 changes, so it reflects the last
        /// value seen for that row.
        /// </summary>
        public override bool TuningCurveCoefficientsValid
        {
            get
            {
                return m_TuningCurveCoefficientsValid;
            }
        }

        public override BasicCalFile TuningCurveEepromCalFile
        {
            get
            {
                // A hard cast, so a cal file of another type throws InvalidCastException here,
                // whereas Bind's as cast would skip it.
                return (BasicCalFile)AlignDataFactory.Instance.GetCalFile("RefPlusTuningCurveCoefficients");
            }
        }

        #endregion ReferenceInterface Properties and Methods

        #region Implementation

        
        #region Methods

        /// <summary>
        /// handles a change within the cal file
        /// </summary>
        /// <param name="sender">The calfile</param>
        /// <param name="e">A description of what cal file has changed</param>
        protected virtual void RefPlusTuningCurveChanged(object sender, CalFileChangedEventArgs e)
        {
            // Index 0 (the timestamp) and indices outside 1 to 9 fall through without any state
            // change.
            switch (e.Index)
            {
                case EepromCalFileIndex.ValidCoeffsIndex:
                    // Only a value of exactly 1 marks the coefficients valid; 0, 2 or 0.5 all give
                    // false.
                    m_TuningCurveCoefficientsValid = e.Value == 1 ? true : false;
                    break;
                default:
                    // Cal indices 2 to 9 map to coefficient slots 0 to 7 by subtracting 2, e.g.
                    // CoefficientA at index 2 goes to slot 0 and CoefficientE at index 6 to slot
                    // 4; any such change also flags the PLL gain for recalculation.
                    if ((e.Index > EepromCalFileIndex.ValidCoeffsIndex) && (e.Index < 10))
                    {
                        m_NeedPllGainCalc = true;
                        m_TuningCurveCoefficients[e.Index - 2] = e.Value;
                    }
                    break;
            }
        }

        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            // Dispatches on the EEPROM file number: 625 timebase DAC, 624 pots, 610 fault
            // detective, 626 tuning curve.
            switch (fileN)
            {
                case EepromCalDataEnum.TimebaseFreqFileNum:
                    Read10MHzFreqDACAdjust(file);
                    break;
                case EepromCalDataEnum.PotsAdjustFileNum:
                    ReadPotsAdjust(file);
                    break;
                case EepromCalDataEnum.FaultDetectiveFileNum:
                    ReadFaultDetectiveData(file, RefFaultDetLatch);
                    break;
                case EepromCalDataEnum.TuningCurveFileNum:
                    ReadTuningCurveEeprom(file);
                    break;
                default:
                    // Unsupported file numbers are only traced at information level, so callers
                    // get no exception and the file is left untouched.
                    PhysicsTrace.Trace(TraceEventType.Information, string.Format("GenovaFrequencyReference::ReadCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case EepromCalDataEnum.TimebaseFreqFileNum:
                    Write10MHzFreqDACAdjust(file);
                    break;
                case EepromCalDataEnum.PotsAdjustFileNum:
                    WritePotsAdjust(file);
                    break;
                case EepromCalDataEnum.FaultDetectiveFileNum:
                    WriteFaultDetectiveData(file, RefFaultDetLatch);
                    break;
                case EepromCalDataEnum.TuningCurveFileNum:
                    WriteTuningCurveEeprom(file);
                    break;
                default:
                    PhysicsTrace.Trace(TraceEventType.Information, string.Format("GenovaFrequencyReference::WriteCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        protected void ReadTuningCurveEeprom(BasicCalFile file)
        {
            // The file must carry exactly seven indices, one per TuningCurveData field; a null or
            // other-sized index list throws before the EEPROM is read.
            if (file.Indices == null || (file.Indices.Count != 7))
            {
                string ErrorStr = string.Format("GenovaFrequencyReference::Read10MHzFreqDACAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(ErrorStr);
            }

            TuningCurveData comparand = new TuningCurveData(RefTuningCurveEepromLatch);

            // Loads the raw 51-byte record from the latch into the comparand's fields.
            comparand.Read();

            // The stored checksum is kept in network byte order, so it is converted to host order
            // before being compared with one computed over the data just read; a mismatch throws,
            // leaving the cal file unchanged.
            if (IPAddress.NetworkToHostOrder(comparand.CheckSum) != comparand.ComputeCheckSum())
            {
                string ErrorString = string.Format("GenovaFrequencyReference::ReadTuningCurveEeprom: {0} Checksum failure - 626", RefTuningCurveEepromLatch.Name);
                throw new Exception(ErrorString);
            }

            // Each index selects which EEPROM field fills that cal entry; the order of indices in
            // the file does not matter.
            foreach (int ii in file.Indices)
            {
                switch (ii)
                {
                    case EepromCalFileIndex.DateTimeIndex:
                        file[ii] = EepromConverter.ConvertEepromDataToCalData(comparand.DateTime);
                        break;
                    case EepromCalFileIndex.ValidCoeffsIndex:
                        // The validity byte is stored as is, while the 64-bit fields go through
                        // EepromConverter.
                        file[ii] = comparand.ValidCoefficients;
                        break;
                    case EepromCalFileIndex.CoefficientAIndex:
                        file[ii] = EepromConverter.ConvertEepromDataToCalData(comparand.CoefficientA);
                        break;
                    case EepromCalFileIndex.CoefficientBIndex:
                        file[ii] = EepromConverter.ConvertEepromDataToCalData(comparand.CoefficientB);
                        break;
                    case EepromCalFileIndex.CoefficientCIndex:
                        file[ii] = EepromConverter.ConvertEepromDataToCalData(comparand.CoefficientC);
                        break;
                    case EepromCalFileIndex.CoefficientDIndex:
                        file[ii] = EepromConverter.ConvertEepromDataToCalData(comparand.CoefficientD);
                        break;
                    case EepromCalFileIndex.CoefficientEIndex:
                        file[ii] = EepromConverter.ConvertEepromDataToCalData(comparand.CoefficientE);
                        break;
                    // Any index outside 0 to 6 throws, so a seven-entry list with an unknown index
                    // fails partway, after earlier entries have been written.
                    default:
                        string ErrorString = string.Format("GenovaFrequencyReferencePlus::TuningCurveCoefficients: {0}; DataTable overflow", file.FileName);
                        throw new Exception(ErrorString);
                }   // switch(ii)
            }   // foreach (int ii in file.Indices) 
        }

        protected void WriteTuningCurveEeprom(BasicCalFile file)
        {
            // Same seven-index precondition as the read path, checked before any field is set.
            if (file.Indices == null || (file.Indices.Count != 7))
            {
                string ErrorStr = string.Format("GenovaFrequencyReferencePlus::WriteTuningCurveEeprom: {0}; DataTable count error", file.FileName);
                throw new Exception(ErrorStr);
            }

            TuningCurveData writeData = new TuningCurveData(RefTuningCurveEepromLatch);

            double calData;
            foreach (int ii in file.Indices)
            {
                // Values come from the cal file as doubles and are converted per field below.
                calData = file.GetValue(ii);
                switch (ii)
                {
                    case EepromCalFileIndex.DateTimeIndex:
                        writeData.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(calData, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.ValidCoeffsIndex:
                        // A plain cast, so a fractional value is truncated, e.g. 1.9 becomes 1,
                        // which RefPlusTuningCurveChanged would read as valid only if it is
                        // exactly 1.
                        writeData.ValidCoefficients = (byte)calData;
                        break;
                    case EepromCalFileIndex.CoefficientAIndex:
                        writeData.CoefficientA = (UInt64)EepromConverter.ConvertCalDataToEepromData(calData, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.CoefficientBIndex:
                        writeData.CoefficientB = (UInt64)EepromConverter.ConvertCalDataToEepromData(calData, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.CoefficientCIndex:
                        writeData.CoefficientC = (UInt64)EepromConverter.ConvertCalDataToEepromData(calData, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.CoefficientDIndex:
                        writeData.CoefficientD = (UInt64)EepromConverter.ConvertCalDataToEepromData(calData, EepromConverter.EepromDataType.UInt64);
                        break;
                    case EepromCalFileIndex.CoefficientEIndex:
                        writeData.CoefficientE = (UInt64)EepromConverter.ConvertCalDataToEepromData(calData, EepromConverter.EepromDataType.UInt64);
                        break;
                    default:
                        string ErrorString = string.Format("GenovaFrequencyReferencePlus::WriteTuningCurveEeprom: {0}; DataTable overflow", file.FileName);
                        throw new Exception(ErrorString);
                }   // switch(ii)
            }   // foreach (int ii in file.Indices)

            // Compute the checksum
            writeData.CheckSum = IPAddress.HostToNetworkOrder(writeData.ComputeCheckSum());
            // The checksum has just been stored in network byte order, matching the
            // NetworkToHostOrder conversion that ReadTuningCurveEeprom applies before comparing.
            writeData.Write();
        }
   
        #endregion Methods

        #region Members
        /// <summary>
        /// Written only by RefPlusTuningCurveChanged and read through TuningCurveCoefficientsValid.
        /// </summary>
        private bool m_TuningCurveCoefficientsValid = false;
        #endregion Members

        #region Protected Members

        /// <summary>
        /// File numbers select the branch in ReadCalFile and WriteCalFile; 626 is also the number
        /// named in the Init and checksum error messages.
        /// </summary>
        private static class EepromCalDataEnum
        {
            public const int Timebase10MHzFreqDACIndex = 1;
            public const int RefLOCenteringPotIndex = 1;
            public const int LOMultALCLevelPotIndex = 2;
            public const int LoPhaseDetSenseIndex = 1;

            public const int TimebaseFreqFileNum = 625;
            public const int FaultDetectiveFileNum = 610;
            public const int PotsAdjustFileNum = 624;
            public const int TuningCurveFileNum = 626;
        }

    
        /// <summary>
        /// Matches the field layout: CoefficientE starts at byte 43 and spans 8 bytes, ending at
        /// byte 50, so the record needs 51 bytes.
        /// </summary>
        private const int TUNINGCURVEEEPROMBYTELEN = 51;

        /// <summary>
        /// Holds one tuning-curve record as fields; Synchronize moves values between these fields
        /// and the inherited byte buffer.
        /// </summary>
        private class TuningCurveData : EepromCalData
        {
            public UInt64 DateTime;
            public byte ValidCoefficients;
            public UInt64 CoefficientA;
            public UInt64 CoefficientB;
            public UInt64 CoefficientC;
            public UInt64 CoefficientD;
            public UInt64 CoefficientE;

            public TuningCurveData(EepromLatch eepromLatch)
                : base(eepromLatch, TUNINGCURVEEEPROMBYTELEN)
            {
            }

            /// <summary>
            /// Both directions use the same offsets, so a change to one offset constant moves the
            /// field for read and write alike.
            /// </summary>
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // The timestamp sits at byte 2 and occupies bytes 2 to 9, just before the
                    // validity byte at 10; bytes 0 and 1 are not touched here.
                    DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    ValidCoefficients = m_EepromData[VALIDCOEFFSINDEX];
                    CoefficientA = BitConverter.ToUInt64(m_EepromData, COEFFICIENTAINDEX);
                    CoefficientB = BitConverter.ToUInt64(m_EepromData, COEFFICIENTBINDEX);
                    CoefficientC = BitConverter.ToUInt64(m_EepromData, COEFFICIENTCINDEX);
                    CoefficientD = BitConverter.ToUInt64(m_EepromData, COEFFICIENTDINDEX);
                    CoefficientE = BitConverter.ToUInt64(m_EepromData, COEFFICIENTEINDEX);
                }
                else
                {
                    // BitConverter uses the host's byte order for these fields, unlike the
                    // checksum, which is stored in network order.
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, sizeof(UInt64));
                    // Copying only one byte keeps the validity value at byte 10 without spilling
                    // into CoefficientA at byte 11.
                    Buffer.BlockCopy(BitConverter.GetBytes(ValidCoefficients), 0, m_EepromData, VALIDCOEFFSINDEX, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientA), 0, m_EepromData, COEFFICIENTAINDEX, sizeof(UInt64));
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientB), 0, m_EepromData, COEFFICIENTBINDEX, sizeof(UInt64));
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientC), 0, m_EepromData, COEFFICIENTCINDEX, sizeof(UInt64));
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientD), 0, m_EepromData, COEFFICIENTDINDEX, sizeof(UInt64));
                    Buffer.BlockCopy(BitConverter.GetBytes(CoefficientE), 0, m_EepromData, COEFFICIENTEINDEX, sizeof(UInt64));
                }
            }
        }

        /// <summary>
        /// Each coefficient is 8 bytes, so offsets step by 8 from 11: 11, 19, 27, 35, 43.
        /// </summary>
        private const int VALIDCOEFFSINDEX = 10;
        private const int COEFFICIENTAINDEX = 11;
        private const int COEFFICIENTBINDEX = 19;
        private const int COEFFICIENTCINDEX = 27;
        private const int COEFFICIENTDINDEX = 35;
        private const int COEFFICIENTEINDEX = 43;

        /// <summary>
        /// Cal file row positions, distinct from the EEPROM byte offsets above; the seven entries
        /// match the seven-index check in the read and write methods.
        /// </summary>
        private static class EepromCalFileIndex
        {
            public const int DateTimeIndex = 0;
            public const int ValidCoeffsIndex = 1;
            public const int CoefficientAIndex = 2;
            public const int CoefficientBIndex = 3;
            public const int CoefficientCIndex = 4;
            public const int CoefficientDIndex = 5;
            public const int CoefficientEIndex = 6;
        }

        #endregion Protected Members
        #endregion Implementation
   }  // class GenovaFrequencyReferencePerfP3
}  // namespace HADS
