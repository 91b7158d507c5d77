/*
 * A two-state microwave preamp gain (0 dB off, 35 dB on) that also moves calibration tables
 * between cal files and four EEPROM latches. Bind attaches the state and EEPROM latches, builds
 * the delegate that Init uses to report the gain limits to the front-end capabilities container,
 * and hooks a cal-file change event that updates the settling time. WriteCalFile and ReadCalFile
 * choose a per-block routine by cal file number. Each routine checks the row count, scales values
 * by 100 into big-endian Int16 or byte-swaps floats as 32-bit words, and sets or verifies a
 * checksum. It then writes or reads through an EepromCalData subclass whose Synchronize copies
 * between the raw byte buffer and its typed fields.
 */
using System;
using System.Text;
using System.Net;
using System.Numerics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics.Logging;
using System.Diagnostics;
using PelraRel.Physics.Timing;


namespace HADS
{
    /// <summary>
    /// Uses the base Gain value map, so the gain is either 0 dB (latch 0) or 35 dB (latch 1).
    /// </summary>
    public class UWPreampGain : Gain
    {
        /// <summary>Latch values of the two preamp states: 0 = Off, 1 = On.</summary>
        protected enum GainValue
        {
            Off = 0,
            On = 1
        }

        // private class to maintain the EepromData

        private class DetectorOffsetData : EepromCalData
        {
            /// <summary>
            /// Holds the offset already converted to network byte order by the callers, so
            /// Synchronize only moves the two raw bytes without any conversion.
            /// </summary>
            public Int16 Offset;

            public DetectorOffsetData(EepromLatch eepromLatch, int byteCount)
                : base(eepromLatch, byteCount)
            {
            }

            /// <summary>
            /// Maps Offset to bytes 2 and 3 of the 4-byte block (DetOfstIndex 1 times 2).
            /// </summary>
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // BitConverter reads in machine order, and Offset is kept big-endian, so the
                    // stored bytes come back unchanged and the byte swap happens in
                    // ReadDetectorOffsetData.
                    Offset = BitConverter.ToInt16(m_EepromData, (int)EepromCalDataIndices.DetOfstIndex * 2);
                }
                else
                {
                    // The reverse copy puts the two bytes of Offset back at the same offset before
                    // the block is written.
                    Buffer.BlockCopy(BitConverter.GetBytes(Offset), 0,
                                        m_EepromData, (int)EepromCalDataIndices.DetOfstIndex * 2, 2);
                }
            }
        }

        /// <summary>
        /// The 8-byte pretest block holds PtTemp at bytes 2-3 and the two PtVoltage entries at
        /// bytes 4-7.
        /// </summary>
        private class PretestData : EepromCalData
        {
            public Int16 PtTemp;

            public Int16[] PtVoltage;

            public PretestData(EepromLatch eepromLatch, int byteCount)
                : base(eepromLatch, byteCount)
            {
                // Sized from the index range, 3 - 2 + 1 = 2 voltages.
                PtVoltage = new Int16[(uint)EepromCalDataIndices.LastPretestVoltageIndex - (uint)EepromCalDataIndices.FirstPretestVoltageIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    PtTemp = BitConverter.ToInt16(m_EepromData, (int)EepromCalDataIndices.PretestTempIndex * 2);
                    // Buffer.BlockCopy counts bytes, so two Int16 voltages need 4 bytes starting
                    // at byte offset 4.
                    Buffer.BlockCopy(m_EepromData, (int)EepromCalDataIndices.FirstPretestVoltageIndex * 2
                                                 , PtVoltage, 0, PtVoltage.Length * 2);
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(PtTemp), 0,
                                        m_EepromData, (int)EepromCalDataIndices.PretestTempIndex * 2, 2);
                    // Voltages are staged in a byte array sized at two bytes per voltage, then
                    // copied to offset 4 of the EEPROM buffer.
                    Byte[] ByteBuf = new Byte[PtVoltage.Length * 2];
                    Buffer.BlockCopy(PtVoltage, 0, ByteBuf, 0, ByteBuf.Length);
                    Buffer.BlockCopy(ByteBuf, 0,
                                        m_EepromData, (int)EepromCalDataIndices.FirstPretestVoltageIndex * 2, ByteBuf.Length);
                }
            }
        }

        /// <summary>
        /// The generic block holds 120 32-bit words, each a float bit pattern stored big-endian.
        /// </summary>
        private class GenericData : EepromCalData
        {
            public UInt32[] FloatVal;

            public GenericData(EepromLatch eepromLatch, int byteCount)
                : base(eepromLatch, byteCount)
            {
                // 120 - 1 + 1 = 120 entries.
                FloatVal = new UInt32[(uint)EepromCalDataIndices.LastGenericIndex - (uint)EepromCalDataIndices.FirstGenericIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    int ndx = (int)EepromCalDataIndices.FirstGenericIndex * 2;
                    // The byte offset is FirstGenericIndex times 2 = 2, so the 480 bytes of words
                    // fill bytes 2 through 481.
                    Buffer.BlockCopy(m_EepromData, ndx, FloatVal, 0, FloatVal.Length * 4);
                }
                else
                {
                    // Staged as 120 × 4 = 480 bytes, then copied back to byte offset 2 of the
                    // EEPROM buffer.
                    Byte[] ByteBuf = new Byte[FloatVal.Length * 4];
                    Buffer.BlockCopy(FloatVal, 0, ByteBuf, 0, ByteBuf.Length);
                    Buffer.BlockCopy(ByteBuf, 0,
                                           m_EepromData, (int)EepromCalDataIndices.FirstGenericIndex * 2, ByteBuf.Length);
                }
            }
        }
        // object private enums containing Subblocks locations with
        // the array.
        private enum EepromCalDataIndices
        {
            // Indices

            DetOfstIndex = 1,

            /// <summary>
            /// These values serve as cal-file row numbers in the switch cases and, doubled, as byte
            /// offsets in the EEPROM buffer. That is why several names share the value 1.
            /// </summary>
            PretestTempIndex = 1,
            FirstPretestVoltageIndex = 2,
            LastPretestVoltageIndex = 3,

            FirstGenericIndex = 1,
            LastGenericIndex = 120,

            // cal file numbers
            DetectorOffsetFileNum = 206,
            /// <summary>
            /// Cal file numbers that WriteCalFile and ReadCalFile accept; any other number is only
            /// traced.
            /// </summary>
            FaultDetectiveFileNum = 231,
            PretestFileNum = 233,
            GenericPretestFileNum = 234
        }
        // object consts containing latches byte length
        private const int DETOFSTBYTELEN = 4;
        private const int DETOFSTINDEX = (int)EepromCalDataIndices.DetOfstIndex * 2;

        /// <summary>
        /// Byte lengths passed to the EepromCalData constructors; the pretest block is 2 + 2 + 2 ×
        /// 2 = 8.
        /// </summary>
        private const int PRETESTBYTELEN = 8;
        private const int PRETESTTEMPINDEX = (int)EepromCalDataIndices.PretestTempIndex * 2;
        private const int PRETESTVOLTAGEINDEX = (int)EepromCalDataIndices.FirstPretestVoltageIndex * 2;
        private const int PRETESTVOLTAGELEN = 2;

        /// <summary>
        /// 482 = 2 bytes ahead of the data plus 120 words of 4 bytes.
        /// </summary>
        private const int GENERICBYTELEN = 482;
        private const int GENERICINDEX = (int)EepromCalDataIndices.FirstGenericIndex * 2;
        private const int GENERICLEN = 120;

        // object public latches
        public EepromLatch InputSwitchFaultDetLatch;
        /// <summary>
        /// Each of these three latches backs one EepromCalData block, and the fault latch is passed
        /// to the base fault-data helpers.
        /// </summary>
        public EepromLatch InputSwitchDetectorOffsetAdjustLatch;
        public EepromLatch InputSwitchPretestDataLatch;
        public EepromLatch InputSwitchGenericDataLatch;
        // object alignment stuff
        private FECapabilitiesContainer m_FECapabilitiesContainer;
        /// <summary>
        /// Stays null when no capabilities container is found, and Init then skips reporting the
        /// gain limits.
        /// </summary>
        private FrontEndCapabilityHandler m_FrontEndCapabilityDelegate;


        /// <summary>
        /// Min 0, max 35 and step 35 leave exactly two legal settings, matching the two value-map
        /// entries.
        /// </summary>
        public UWPreampGain()
        {
            InitValueMap(0, (int)GainValue.Off, true);
            InitValueMap(35, (int)GainValue.On, true);
            // These limits are unknown at this time
            MinValueInDB = 0;
            MaxValueInDB = 35;
            StepValueInDB = 35;
        }
        /*********************************************************************/
        // <summary>
        /// Binds latches with hardwaremanager.  Overrides
        /// deviceobject class
        /// </summary>
        /// <param name="hardwareManager">
        /// </param>
        public override void Bind(HardwareManager hardwareManager)
        {
            // bind state latches
            BindBaseLatches(hardwareManager);
            // bind eeprom latches
            InputSwitchFaultDetLatch.Bind(hardwareManager);
            InputSwitchDetectorOffsetAdjustLatch.Bind(hardwareManager);
            InputSwitchPretestDataLatch.Bind(hardwareManager);
            InputSwitchGenericDataLatch.Bind(hardwareManager);

            // A direct cast, so a non-null object of another type throws InvalidCastException,
            // while null leaves the delegate unset.
            m_FECapabilitiesContainer = (FECapabilitiesContainer)hardwareManager.GetHardware("FECapabilitiesContainer");
            if (m_FECapabilitiesContainer != null)
            {
                m_FrontEndCapabilityDelegate = new FrontEndCapabilityHandler(m_FECapabilitiesContainer.AddFrontEndCapability);
            }
            // Add a handler for settling time changes
            BasicCalFile CalFile = AlignDataFactory.Instance.GetCalFile("MicrowavePreampParameters") as BasicCalFile;
            if (CalFile != null)
            {
                // MicrowavePreampParametersRowChanged fires on later edits to this file, so the
                // settling time can change after Bind.
                CalFile.ItemChanged += MicrowavePreampParametersRowChanged;
            }
        }

        public override void Init()
        {
            // Sync stays true while the gain is forced to 0 dB and the limits are reported, and it
            // is cleared afterwards.
            Sync = true;
            // Set gain to minimum
            CurrentValueInDB = 0;
            // set initial alignment data Preamp up until CertFE
            if (m_FrontEndCapabilityDelegate != null)
            {
                // With the constructor values, this reports max 35, min 0 and step 35.
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampMaxGain, MaxValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampMinGain, MinValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampStepInDB, StepValueInDB);
            }
            Sync = false;
        }

        /// <summary>
        /// Routes a cal file to the matching EEPROM block writer. An unknown number is logged as
        /// Critical and nothing is written or thrown.
        /// </summary>
        public override void WriteCalFile(int calFileNumber, BasicCalFile calFile)
        {
            switch (calFileNumber)
            {
                case (int)EepromCalDataIndices.DetectorOffsetFileNum:
                    WriteDetectorOffsetData(calFile);
                    break;
                case (int)EepromCalDataIndices.FaultDetectiveFileNum:
                    WriteFaultDetectiveData(calFile, InputSwitchFaultDetLatch);
                    break;
                case (int)EepromCalDataIndices.PretestFileNum:
                    WritePretestData(calFile);
                    break;
                case (int)EepromCalDataIndices.GenericPretestFileNum:
                    WriteGenericData(calFile);
                    break;
                default:
                    {
                        string msg = String.Format("UWPreampGain.WriteCalFile() - CalFile number {0} not supported", calFileNumber);
                        PhysicsTrace.Trace(TraceEventType.Critical, msg);
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirrors WriteCalFile: it loads the EEPROM block named by the file number into the cal
        /// file, and an unknown number is only traced.
        /// </summary>
        public override void ReadCalFile(int calFileNumber, BasicCalFile calFile)
        {
            switch (calFileNumber)
            {
                case (int)EepromCalDataIndices.DetectorOffsetFileNum:
                    ReadDetectorOffsetData(calFile);
                    break;
                case (int)EepromCalDataIndices.FaultDetectiveFileNum:
                    ReadFaultDetectiveData(calFile, InputSwitchFaultDetLatch);
                    break;
                case (int)EepromCalDataIndices.PretestFileNum:
                    ReadPretestData(calFile);
                    break;
                case (int)EepromCalDataIndices.GenericPretestFileNum:
                    ReadGenericData(calFile);
                    break;
                default:
                    {
                        string msg = String.Format("UWPreampGain.ReadCalFile() - CalFile number {0} not supported", calFileNumber);
                        PhysicsTrace.Trace(TraceEventType.Critical, msg);
                    }
                    break;
            }

        }

        /*****************************************/

        private void WriteDetectorOffsetData(BasicCalFile file)
        {
            DetectorOffsetData data;
            // The table needs exactly two rows: row 0 (text) and row 1 (the offset).
            if (file.Indices == null || file.Indices.Count != 2)
            {
                string msg = String.Format("UWPreampGain.WriteDetectorOffsetData() - {0}; Database table count error", file.FileName);
                throw new Exception(msg);
            }
            // A fresh block starts with a zeroed buffer, so only the offset field and the checksum
            // are filled in before the write.
            data = new DetectorOffsetData(InputSwitchDetectorOffsetAdjustLatch, DETOFSTBYTELEN);
            foreach (int Indx in file.Indices)
            {
                double Val = file.GetValue(Indx);
                switch (Indx)
                {
                    case 0: break; // the first row contains strings
                    case (int)EepromCalDataIndices.DetOfstIndex:
                        // Scaled by 100 and rounded by adding 0.5 before the truncating cast, e.g.
                        // 1.236 → 124.1 → 124, then swapped to big-endian.
                        data.Offset = IPAddress.HostToNetworkOrder((Int16)(Val * 100 + 0.5));
                        break;
                    default:
                        {
                            string msg = String.Format("UWPreampGain.WriteDetectorOffsetData() - {0}; Database table overflow", file.FileName);
                            throw new Exception(msg);
                        }
                }
            }
            // Write latches with current data
            // Set checksum
            data.CheckSum = IPAddress.HostToNetworkOrder(data.ComputeCheckSum());
            // Called only after CheckSum is stored, so the written block carries the checksum of
            // the new offset.
            data.Write();
        }

        private void ReadDetectorOffsetData(BasicCalFile file)
        {
            DetectorOffsetData data;
            Int16 ExpCheckSum, CurCheckSum;

            // The row count is checked before the EEPROM is read, so a malformed table never
            // triggers latch I/O.
            if (file.Indices == null || file.Indices.Count != 2)
            {
                string msg = String.Format("UWPreampGain.ReadDetectorOffsetData() - {0}; Database table count error", file.FileName);
                throw new Exception(msg);
            }
            data = new DetectorOffsetData(InputSwitchDetectorOffsetAdjustLatch, DETOFSTBYTELEN);
            // read data from latch
            data.Read();
            // check sum
            ExpCheckSum = IPAddress.NetworkToHostOrder(data.CheckSum);
            // The stored checksum is big-endian and is swapped back before being compared with the
            // freshly computed one. A mismatch throws and leaves the cal file untouched.
            CurCheckSum = data.ComputeCheckSum();
            if (ExpCheckSum != CurCheckSum)
            {
                string msg = String.Format("UWPreampGain.ReadDetectorOffsetData() - {0}; Checksum failure", InputSwitchDetectorOffsetAdjustLatch.Name);
                throw new Exception(msg);
            }
            foreach (int Indx in file.Indices)
            {
                double Val;
                switch (Indx)
                {
                    case 0:
                        // the first row contains strings
                        file.SetValue(Indx, 0, false);
                        break;
                    case (int)EepromCalDataIndices.DetOfstIndex:
                        // Undoes the write scaling, e.g. stored 124 becomes 1.24.
                        Val = (double)(IPAddress.NetworkToHostOrder(data.Offset) / 100.0);
                        file.SetValue(Indx, Val, false);
                        break;
                    default:
                        {
                            string msg = String.Format("UWPreampGain.ReadDetectorOffsetData() - {0}; Database table overflow ", file.FileName);
                            throw new Exception(msg);
                        }
                }
            }
        }
        // <summary>
        /// Get pretest data from cal file and write it to Latch
        /// </summary>
        /// <param name="file">Loaded cal file</param>
        private void WritePretestData(BasicCalFile file)
        {
            PretestData data;
            // Four rows: text, temperature and two voltages.
            if (file.Indices == null || file.Indices.Count != 4)
            {
                string msg = String.Format("UWPreampGain.WritePretestData() - {0}; Database count error ", file.FileName);
                throw new Exception(msg);
            }
            data = new PretestData(InputSwitchPretestDataLatch, PRETESTBYTELEN);
            foreach (int Indx in file.Indices)
            {
                double Val = file.GetValue(Indx);
                switch (Indx)
                {
                    case 0: break; // the first row contains strings
                    case (int)EepromCalDataIndices.PretestTempIndex:
                        // Same ×100 rounding as the detector offset, e.g. 25.004 → 2500.9 → 2500.
                        data.PtTemp = IPAddress.HostToNetworkOrder((Int16)(Val * 100 + 0.5));
                        break;
                    default:
                        if ((Indx >= (int)EepromCalDataIndices.FirstPretestVoltageIndex)
                                && (Indx <= (int)EepromCalDataIndices.LastPretestVoltageIndex))
                        {
                            // Negative voltages subtract 0.5 because the cast truncates toward
                            // zero, so -1.236 → -124.1 → -124 rounds to the nearest value like a
                            // positive one.
                            if (0.0 > Val)
                                data.PtVoltage[Indx - (int)EepromCalDataIndices.FirstPretestVoltageIndex] =
                                                                                        IPAddress.HostToNetworkOrder((Int16)(Val * 100 - 0.5));
                            else
                                data.PtVoltage[Indx - (int)EepromCalDataIndices.FirstPretestVoltageIndex] =
                                                                                        IPAddress.HostToNetworkOrder((Int16)(Val * 100 + 0.5));
                        }
                        else
                        {
                            string msg = String.Format("UWPreampGain.WritePretestData() - {0}; Database table overflow", file.FileName);
                            throw new Exception(msg);
                        }
                        break;
                }
            }
            // Set checksum
            data.CheckSum = IPAddress.HostToNetworkOrder(data.ComputeCheckSum());
            // Write latches with current data
            data.Write();
        }
        /// <summary>
        /// Get pretest data from latch and write it to cal file
        /// </summary>
        /// <param name="file">Loaded cal file</param>
        private void ReadPretestData(BasicCalFile file)
        {
            PretestData data;
            Int16 ExpCheckSum, CurCheckSum;

            // The count is checked before reading, as in ReadDetectorOffsetData.
            if (file.Indices == null || file.Indices.Count != 4)
            {
                string msg = String.Format("UWPreampGain.ReadPretestData() - {0}; Database table count error", file.FileName);
                throw new Exception(msg);
            }
            data = new PretestData(InputSwitchPretestDataLatch, PRETESTBYTELEN);
            // Reads the whole 8-byte block at once, and the rows are then filled from the typed
            // fields.
            data.Read();

            // Check sum
            ExpCheckSum = IPAddress.NetworkToHostOrder(data.CheckSum);
            CurCheckSum = data.ComputeCheckSum();
            if (ExpCheckSum != CurCheckSum)
            {
                string msg = String.Format("UWPreampGain.ReadPretestData() - {0}; Checksum failure", InputSwitchPretestDataLatch.Name);
                throw new Exception(msg);
            }
            foreach (int Indx in file.Indices)
            {
                double Val;
                switch (Indx)
                {
                    case 0:
                        // the first row contains strings
                        file.SetValue(Indx, 0, false);
                        break;
                    case (int)EepromCalDataIndices.PretestTempIndex:
                        Val = (double)(IPAddress.NetworkToHostOrder(data.PtTemp) / 100.0);
                        file.SetValue(Indx, Val, false);
                        break;
                    default:
                        if ((Indx >= (int)EepromCalDataIndices.FirstPretestVoltageIndex)
                                && (Indx <= (int)EepromCalDataIndices.LastPretestVoltageIndex))
                        {
                            // Row 2 maps to PtVoltage[0] and row 3 to PtVoltage[1]; each is
                            // swapped to host order and divided by 100.
                            Val = IPAddress.NetworkToHostOrder(data.PtVoltage[Indx - (int)EepromCalDataIndices.FirstPretestVoltageIndex]) / 100.0;
                            file.SetValue(Indx, Val, false);
                        }
                        else
                        {
                            string msg = String.Format("UWPreampGain.ReadPretestData() - {0}; Database table overflow", file.FileName);
                            throw new Exception(msg);
                        }
                        break;
                }
            }
        }

        private void WriteGenericData(BasicCalFile file)
        {
            GenericData data;

            // 121 rows: the text row plus 120 generic values.
            if (file.Indices == null || file.Indices.Count != 121)
            {
                string msg = String.Format("UWPreampGain.WriteGenericData() - {0}; Database table count error", file.FileName);
                throw new Exception(msg);
            }
            data = new GenericData(InputSwitchGenericDataLatch, GENERICBYTELEN);
            foreach (int Indx in file.Indices)
            {
                double Val = file.GetValue(Indx);
                switch (Indx)
                {
                    case 0: break; // the first row contains strings
                    default:
                        if ((Indx >= (int)EepromCalDataIndices.FirstGenericIndex)
                                && (Indx <= (int)EepromCalDataIndices.LastGenericIndex))
                        {
                            // The value is narrowed to float and passed through the FloatToInt32
                            // and Int32ToUInt32 helpers. It is byte-swapped as an Int32 and stored
                            // at position row − 1, so row 1 lands in FloatVal[0].
                            LogicalMeasHW.FloatToInt32 TempFloatTo = new LogicalMeasHW.FloatToInt32();
                            LogicalMeasHW.Int32ToUInt32 TempInt32To = new LogicalMeasHW.Int32ToUInt32();
                            TempFloatTo.FloatField = (float)Val;
                            TempInt32To.Int32Field = IPAddress.HostToNetworkOrder(TempFloatTo.Int32Field);
                            data.FloatVal[Indx - (int)EepromCalDataIndices.FirstGenericIndex] = TempInt32To.UInt32Field;
                        }
                        else
                        {
                            string msg = String.Format("UWPreampGain.WriteGenericData() - {0}; Database table overflow", file.FileName);
                            throw new Exception(msg);
                        }
                        break;
                }
            }
            // Set checksum
            data.CheckSum = IPAddress.HostToNetworkOrder(data.ComputeCheckSum());
            // The checksum over the 120 words is set just before this write, as in the other
            // writers.
            data.Write();
        }

        private void ReadGenericData(BasicCalFile file)
        {
            GenericData data;
            Int16 ExpCheckSum, CurCheckSum;

            if (file.Indices == null || file.Indices.Count != 121)
            {
                string msg = String.Format("UWPreampGain.ReadGenericData() - {0}; Database table count error", file.FileName);
                throw new Exception(msg);
            }
            data = new GenericData(InputSwitchGenericDataLatch, GENERICBYTELEN);
            // read data from latch
            data.Read();
            // check sum
            ExpCheckSum = IPAddress.NetworkToHostOrder(data.CheckSum);
            // A checksum mismatch throws before any row is updated, so the cal file keeps its
            // previous values.
            CurCheckSum = data.ComputeCheckSum();
            if (ExpCheckSum != CurCheckSum)
            {
                string msg = String.Format("UWPreampGain.ReadGenericData() - {0}; Checksum failure", InputSwitchGenericDataLatch.Name);
                throw new Exception(msg);
            }
            foreach (int Indx in file.Indices)
            {
                switch (Indx)
                {
                    case 0:
                        // the first row contains strings
                        file.SetValue(Indx, 0, false);
                        break;
                    default:
                        if ((Indx >= (int)EepromCalDataIndices.FirstGenericIndex)
                                && (Indx <= (int)EepromCalDataIndices.LastGenericIndex))
                        {
                            // Reverses the write path: the stored word is swapped to host order
                            // and read back through the float field.
                            LogicalMeasHW.FloatToInt32 TempFloatFrom = new LogicalMeasHW.FloatToInt32();
                            LogicalMeasHW.Int32ToUInt32 TempInt32From = new LogicalMeasHW.Int32ToUInt32();
                            TempInt32From.UInt32Field = data.FloatVal[Indx - (int)EepromCalDataIndices.FirstGenericIndex];
                            TempFloatFrom.Int32Field = IPAddress.NetworkToHostOrder(TempInt32From.Int32Field);
                            file.SetValue(Indx, TempFloatFrom.FloatField, false);
                        }
                        else
                        {
                            string msg = String.Format("UWPreampGain.ReadGenericData() - {0}; Database table overflow", file.FileName);
                            throw new Exception(msg);
                        }
                        break;
                }
            }
        }
        // Handler for changes to settling time
        private void MicrowavePreampParametersRowChanged(object sender, CalFileChangedEventArgs e)
        {   
            int row = e.Index; // row in db correspondind to this cal file
            // Only row 1 of MicrowavePreampParameters carries the settling time. Its value is
            // assigned as milliseconds without scaling, and all other rows are ignored.
            if (row == 1)
           {
                double settlingTimeInMillis = e.Value;
                SettlingInMilliSecs = settlingTimeInMillis;
            }
        }
    }
}
