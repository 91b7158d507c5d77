/*
 * Adds more analog diagnostic testpoints, relay cycle counters and EEPROM storage of relay
 * statistics on top of the Rev3 diagnostics. Each testpoint property calls ReadDiagADC, which sets
 * the diag mux, waits, then reads ADC channel 7 for points 56–71 and channel 4 for points 72–79,
 * and hands every other point to the base class. Cal file 283 is the statistics record:
 * ReadCalFile loads it from the EEPROM latch into a BasicCalFile and keeps that file in m_File.
 * WriteBdStats later writes the same file back, adding the in-memory relay counters to the stored
 * counts. Bind binds the statistics latch after the base-class latches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Net;
using PH = PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SA.BackusDsp;

namespace HADS
{
    public class SAFecDiagnosticsRev4 : SAFecDiagnosticsRev3
    {
        //Latches
        public EepromLatch m_IFMuxAuxIFOutStatsLatch;

        /// <summary>
        /// IF relay cycles counted since construction or the last ZeroAuxIFRelayCounters;
        /// WriteIFMuxStatsCalFile adds it to the file's stored count.
        /// </summary>
        private UInt32 m_cycleCountIFOutRelay;

        /// <summary>
        /// Log video relay cycles, kept and used the same way as m_cycleCountIFOutRelay.
        /// </summary>
        private UInt32 m_cycleCountLogVideoRelay;

        /// <summary>
        /// Cal-file indices of the three statistics; both cal-file routines require exactly
        /// AuxIFOutRelayLogVideoIndex + 1 = 3 indices.
        /// </summary>
        private enum EepromAuxIFOutStatisticsEnum
        {
            DateTimeIndex = 0,
            AuxIFOutRelayIFIndex = 1,
            AuxIFOutRelayLogVideoIndex = 2,
        }

        /// <summary>
        /// Cal file remembered by ReadCalFile for file 283; it stays null until that read succeeds,
        /// and WriteBdStats depends on it.
        /// </summary>
        PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile m_File;

        /// <summary>
        /// Record layout: date at byte 2, IF relay count at byte 10, log video count at byte 18,
        /// each 8 bytes, so the last field ends at 18 + 8 = 26. Synchronize does not write bytes 0
        /// and 1.
        /// </summary>
        private const int AUXIFOUTSTATSBYTELEN = 26;
        private const int IFRELAYINDEX = 10;  //AUXIFOUTSTATSBYTELEN - 16
        private const int LOGVIDEORELAYINDEX = 18; //AUXIFOUTSTATSBYTELEN - 8

        /// <summary>
        /// In-memory image of the statistics record; the three fields hold raw 64-bit words that
        /// the callers have already put into network byte order.
        /// </summary>
        private class AuxIfOutData : EepromCalData
        {
            UInt64 m_DateTime;
            UInt64 m_IfRelay;
            UInt64 m_LogVideoRelay;

            public AuxIfOutData(EepromLatch eepromLatch, int byteCount)
                : base(eepromLatch, byteCount)
            {  }

            public UInt64 DateTime
            {
                get { return m_DateTime; }
                set { m_DateTime = value; }
            }

            public UInt64 IfRelay
            {
                get { return m_IfRelay; }
                set { m_IfRelay = value; }
            }

            public UInt64 LogVideoRelay
            {
                get { return m_LogVideoRelay; }
                set { m_LogVideoRelay = value; }
            }

            /// <summary>
            /// Moves the three words between m_EepromData and the fields with BitConverter, which
            /// uses host byte order; it leaves the byte order set by the callers unchanged.
            /// </summary>
            public override void Synchronize(EepromCalData.EepromCalDataSyncOptions syncDirection)
            {
                if (syncDirection == EepromCalData.EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    this.m_DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    this.m_IfRelay = BitConverter.ToUInt64(m_EepromData, IFRELAYINDEX);
                    this.m_LogVideoRelay = BitConverter.ToUInt64(m_EepromData, LOGVIDEORELAYINDEX);
                }
                else
                {
                    // Each GetBytes result is 8 bytes, so the three copies fill bytes 2–25 and
                    // never overlap.
                    Buffer.BlockCopy(BitConverter.GetBytes(this.m_DateTime), 0, this.m_EepromData, 2, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(this.m_IfRelay), 0, this.m_EepromData, IFRELAYINDEX, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(this.m_LogVideoRelay), 0, this.m_EepromData, LOGVIDEORELAYINDEX, 8);
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SAFecDiagnosticsRev4()
        {
            PH.Logging.PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Constructing SAFecDiagnosticsRev4 object");

            m_cycleCountIFOutRelay = 0;
            m_cycleCountLogVideoRelay = 0;

            m_File = null;
        }

        [AnalogDebugTestpoint("RelayFaultDet")]
        public virtual double RelayFaultDet
        {
            get
            {
                // 0x26 is 38, which is outside 56–79, so base.ReadDiagADC reads it after this
                // override has already set the mux and waited.
                return ReadDiagADC(0x26, 1);
            }
        }


        [AnalogDebugTestpoint("Neg5_2vfVolts")]
        public virtual double Neg5_2vfVolts
        {
            get
            {
                // 0x45 is 69, which falls in 56–71, so channel 7 is read. For example, a count N
                // returns N × m_diagADCCountToVoltScaling × -3.0.
                return ReadDiagADC(0x45, (double)-3.0);
            }
        }

        [AnalogDebugTestpoint("Neg7vfrRegVolts")]
        public virtual double Neg7vfrRegVolts
        {
            get
            {
                // Written in decimal; 70 is 0x46, between its neighbours 0x45 and 0x47, and is
                // read on channel 7.
                return ReadDiagADC(70, (double)-5.0);
            }
        }

        [AnalogDebugTestpoint("Neg3vRegVolts")]
        public virtual double Neg3vRegVolts
        {
            get
            {
                // 0x47 is 71, the last point read on channel 7.
                return ReadDiagADC(0x47, (double)-2.0);
            }
        }

        [AnalogDebugTestpoint("Plus3vRegVolts")]
        public virtual double Plus3vRegVolts
        {
            get
            {
                // 0x48 is 72, the first point read on channel 4.
                return ReadDiagADC(0x48, 2);
            }
        }

        [AnalogDebugTestpoint("IFFilt_IDac")]
        public virtual double IFFilt_IDac
        {
            get
            {
                return ReadDiagADC(0x49, 1);
            }
        }

        [AnalogDebugTestpoint("IFFilt_QDac")]
        public virtual double IFFilt_QDac
        {
            get
            {
                return ReadDiagADC(0x4a, 1);
            }
        }

        [AnalogDebugTestpoint("IFFilt_Temp_Comp_Dac")]
        public virtual double IFFilt_Temp_Comp_Dac
        {
            get
            {
                return ReadDiagADC(0x4b, 1);
            }
        }

        [AnalogDebugTestpoint("Ext_Mix_Bias_Sense")]
        public virtual double Ext_Mix_Bias_Sense
        {
            get
            {
                return ReadDiagADC(0x4c, 1);
            }
        }

        [AnalogDebugTestpoint("Neg15vfrVolts")]
        public virtual double Neg15vfrVolts
        {
            get
            {
                return ReadDiagADC(0x4d, (double)-10.0);
            }
        }

        [AnalogDebugTestpoint("Plus10_5RegVolts")]
        public virtual double Plus10_5RegVolts
        {
            get
            {
                return ReadDiagADC(0x4e, 5);
            }
        }

        [AnalogDebugTestpoint("Plus9_5RegVolts")]
        public virtual double Plus9_5RegVolts  
        {
            get
            {
                // 0x4f is 79, the last channel-4 point; the properties from 0x48 to 0x4f cover all
                // eight channel-4 points.
                return ReadDiagADC(0x4f, 5);
            }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            // The base binds its latches first, then the statistics latch used by the cal-file
            // routines is bound.
            base.Bind(hwMgr);
            this.m_IFMuxAuxIFOutStatsLatch.Bind(hwMgr);
        }

        #region ThreeByteEEprom List

        /// <summary>
        /// For BD:
        /// Counts AuxIFOutRelayIF cycles
        /// </summary>
        /// <returns>0</returns>
        public override int IncrementAuxIFOutRelayIF()
        {
            // Only counts in memory; the EEPROM changes when WriteBdStats or WriteCalFile(283)
            // runs. Always returns 0.
            m_cycleCountIFOutRelay++;
            return 0;
        }

        /// <summary>
        /// For BD:
        /// Counts AuxIFOutRelayLogVideo cycles
        /// </summary>
        /// <returns>0</returns>
        public override int IncrementAuxIFOutRelayLogVideo()
        {
            m_cycleCountLogVideoRelay++;
            return 0;
        }

        /// <summary>
        /// Reads the diag adc for the selected mux point.
        /// Points 56 to 71 are read on channel 7, points 72 to 79 on channel 4,
        /// all others are handled by the base class.
        /// </summary>
        /// <param name="diagMuxSelection">Selected diag mux point</param>
        /// <param name="scalingValue">arbitrary scaling values</param>
        /// <returns></returns>
        protected override double ReadDiagADC(uint diagMuxSelection, double scalingValue)
        {
            // Returns 0 when the mux latch is null or unbound, or when the selected channel latch
            // is null or unbound, rather than failing.
            double temperature = 0;
            UInt32 ADC = 0;
            if (DiagMuxLatch != null)
            {
                if (DiagMuxLatch.Bound == true)
                {
                    // The mux is set before the wait and the read, so the ADC value belongs to the
                    // newly selected point.
                    DiagMuxLatch.Set(diagMuxSelection, false);
                    PelraRel.Physics.Timing.SystemTimer.Tarry(0.01);      //wait for fixture adc to settle
    
                    try
                    {
                        if ((diagMuxSelection >= 56) && (diagMuxSelection <= 71))
                        {
                            if (DiagADCChan7Latch != null)
                            {
                                if (DiagADCChan7Latch.Bound == true)
                                {
                                    DiagADCChan7Latch.Get(ref ADC);
                                    // Volts come from the raw count times
                                    // m_diagADCCountToVoltScaling, then the caller's scalingValue.
                                    // For example, count 100 with scaling s and scalingValue 2
                                    // gives 200 × s.
                                    temperature = ADC * m_diagADCCountToVoltScaling;
                                    temperature *= scalingValue;
                                }
                            }    
                        }
                        else if ((diagMuxSelection >= 72) && (diagMuxSelection <= 79))
                        {
                            if (DiagADCChan4Latch != null)
                            {
                                if (DiagADCChan4Latch.Bound == true)
                                {
                                    DiagADCChan4Latch.Get(ref ADC);
                                    temperature = ADC * m_diagADCCountToVoltScaling;
                                    temperature *= scalingValue;
                                }
                            }    
                        }
                        else
                        {
                            // Points below 56 or above 79 go to the base implementation, which may
                            // itself throw.
                            temperature = base.ReadDiagADC(diagMuxSelection, scalingValue);
                        }
                    }
                    catch
                    {
                        // Any failure in the channel reads or the base call is replaced by this
                        // one message, and the original exception is dropped.
                        throw new Exception("Requested DiagAdc MuxSelection Does Not Exist");
                    }
                }
            }
            return temperature;
        }
        #endregion

        /// <summary>
        /// Resets the relay cycle counters
        /// </summary>
        /// <returns>0</returns>
        protected int ZeroAuxIFRelayCounters()
        {
            m_cycleCountIFOutRelay = 0;
            m_cycleCountLogVideoRelay = 0;
            return 0;
        }

        public override void WriteCalFile(Int32 fileN, BasicCalFile file)
        {
            // File 229 goes to the base class and 283 to the statistics record. Any other number
            // is only traced as an error, with no exception.
            switch (fileN)
            {
                case 229:
                    base.WriteCalFile(fileN, file);
                    break;

                case 283:   // IFMuxAuxIFOutStats
                    WriteIFMuxStatsCalFile(file);
                    break;

                default:
                    PH.Logging.PhysicsTrace.Trace(
                           TraceEventType.Error,
                           String.Format("SAFecDiagnosticsRev4::WriteCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        public override void ReadCalFile(Int32 fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case 229:
                    base.ReadCalFile(fileN, file);
                    break;

                case 283:   // IFMuxAuxIFOutStats
                    // m_File is assigned only after the read returns, so a size, count or checksum
                    // exception leaves the earlier file, or null, in place.
                    ReadIFMuxStatsCalFile(file);

                    //remember
                    m_File = file;
                    break;

                default:
                    PH.Logging.PhysicsTrace.Trace(
                           TraceEventType.Error,
                           String.Format("SAFecDiagnosticsRev4::ReadCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        /// <summary>
        /// Re-writes the EEprom Source 
        /// </summary>
        /// <returns>0</returns>
        public override int WriteBdStats()
        {
            // Writing needs a file loaded by ReadCalFile(283); without one, only a debug message
            // is emitted. Returns 0 in both cases.
            if (m_File != null)
            {
                WriteCalFile(283, m_File);
            }
            else
            {
                string message = "SAFecDiagnosticsRev4::WriteBdStats: Null IFMuxAuxIFOutStats cal file pointer";
                Debug.WriteLine(message);
            }
            return 0;
        }

        #region EEpromFunctions

        /// <summary>
        /// Writes the BD statistics cal file to eeprom.
        /// </summary>
        /// <param name="file">BasicCalFile to be Write</param>
        protected void WriteIFMuxStatsCalFile(BasicCalFile file)
        {
            // Checked before anything is built, so a latch of the wrong size throws without
            // touching the EEPROM.
            if (this.m_IFMuxAuxIFOutStatsLatch.NumberOfBytes != AUXIFOUTSTATSBYTELEN)
            {
                string message = String.Format("SAFecDiagnosticsRev4::WriteIFMuxStatsCalFile: {0}; Byte length error", this.m_IFMuxAuxIFOutStatsLatch.Name);
                throw new Exception(message);
            }

            // Only the count is checked here: duplicate indices pass, and an index other than 0–2
            // throws in the loop below. Both happen before Write, so nothing reaches the EEPROM.
            if (file.Indices == null || file.Indices.Count != (int)EepromAuxIFOutStatisticsEnum.AuxIFOutRelayLogVideoIndex + 1)
            {
                string message = String.Format("SAFecDiagnosticsRev4::WriteIFMuxStatsCalFile: {0}; CalFile count error", file.FileName);
                throw new Exception(message);
            }

            // A new record whose fields start at 0; a field whose index is missing from a
            // duplicated index list keeps that 0.
            AuxIfOutData aio = new AuxIfOutData(this.m_IFMuxAuxIFOutStatsLatch, AUXIFOUTSTATSBYTELEN);
            double tempVal;
            LogicalMeasHW.DoubleToInt64 dtI64 = new LogicalMeasHW.DoubleToInt64();
            LogicalMeasHW.Int64ToUInt64 I64ToUI64 = new LogicalMeasHW.Int64ToUInt64();

            foreach (int ii in file.Indices)
            {
                tempVal = file.GetValue(ii);

                switch (ii)
                {
                    case (int)EepromAuxIFOutStatisticsEnum.DateTimeIndex:
                        {
                        // The double is stored in DoubleField, taken out as Int64Field, swapped to
                        // network (big-endian) order by HostToNetworkOrder, and stored through
                        // UInt64Field.
                        dtI64.DoubleField = tempVal;
                        I64ToUI64.Int64Field = IPAddress.HostToNetworkOrder(dtI64.Int64Field);
                        aio.DateTime = I64ToUI64.UInt64Field;
                        }
                        break;
                    case (int)EepromAuxIFOutStatisticsEnum.AuxIFOutRelayIFIndex:
                       {
                        // The counter is added before the conversion. For example, a stored count
                        // of 1000 with 25 counted cycles writes 1025. The counter itself is not
                        // cleared here.
                        tempVal += m_cycleCountIFOutRelay;
                        dtI64.DoubleField = tempVal;
                        I64ToUI64.Int64Field = IPAddress.HostToNetworkOrder(dtI64.Int64Field);
                        aio.IfRelay = I64ToUI64.UInt64Field;
                       }
                        break;
                    case (int)EepromAuxIFOutStatisticsEnum.AuxIFOutRelayLogVideoIndex:
                        {
                        tempVal += m_cycleCountLogVideoRelay;
                        dtI64.DoubleField = tempVal;
                        I64ToUI64.Int64Field = IPAddress.HostToNetworkOrder(dtI64.Int64Field);
                        aio.LogVideoRelay = I64ToUI64.UInt64Field;
                        }
                        break;
                    default:
                        {
                            string message = String.Format("SAFecDiagnosticsRev4::WriteIFMuxStatsCalFile: {0}; DataTable overflow", file.FileName);
                            throw new Exception(message);
                        }
                }
            }

            // The checksum is computed after all fields are set and is stored in network order.
            // ReadIFMuxStatsCalFile converts it back before comparing, and only then does Write
            // commit the record.
            aio.CheckSum = IPAddress.HostToNetworkOrder(aio.ComputeCheckSum());
            aio.Write();
        }

        /// <summary>
        /// Reads the cal file from eeemory and applies it to the specified CalFile.
        /// </summary>
        /// <param name="file">Specified BasicCalFile to be read.</param>
        protected void ReadIFMuxStatsCalFile(BasicCalFile file)
        {
            // The same size and index-count checks as the write path, so a bad latch or file fails
            // before the EEPROM is read.
            if (this.m_IFMuxAuxIFOutStatsLatch.NumberOfBytes != AUXIFOUTSTATSBYTELEN)
            {
                string message = String.Format("SAFecDiagnosticsRev4::ReadIFMuxStatsCalFile: {0}; Byte length error", this.m_IFMuxAuxIFOutStatsLatch.Name);
                throw new Exception(message);
            }

            if (file.Indices == null || file.Indices.Count != (int)EepromAuxIFOutStatisticsEnum.AuxIFOutRelayLogVideoIndex + 1)
            {
                string message = String.Format("SAFecDiagnosticsRev4::ReadIFMuxStatsCalFile: {0}; DataTable count error", file.FileName);
                throw new Exception(message);
            }

            AuxIfOutData aio = new AuxIfOutData(this.m_IFMuxAuxIFOutStatsLatch, AUXIFOUTSTATSBYTELEN);
            // Fills the record from the EEPROM latch before the checksum is checked.
            aio.Read();

            // On a mismatch, the EEPROM is first rewritten from the file's current values plus the
            // counters, then the exception is thrown. The file keeps its old values, and
            // ReadCalFile does not remember it.
            if (IPAddress.NetworkToHostOrder(aio.CheckSum) != aio.ComputeCheckSum())
            {
                this.WriteIFMuxStatsCalFile(file);
                string message = String.Format("SAFecDiagnosticsRev4::ReadIFMuxStatsCalFile: {0} Checksum failure", this.m_IFMuxAuxIFOutStatsLatch.Name);
                throw new Exception(message);
            }

            LogicalMeasHW.DoubleToInt64 dtI64 = new LogicalMeasHW.DoubleToInt64();
            LogicalMeasHW.Int64ToUInt64 I64ToUI64 = new LogicalMeasHW.Int64ToUInt64();

            foreach (int ii in file.Indices)
            {
                switch (ii)
                {
                    case (int)EepromAuxIFOutStatisticsEnum.DateTimeIndex:
                        // The reverse of the write conversion: UInt64Field in, NetworkToHostOrder
                        // on Int64Field, then DoubleField goes back into the file.
                        I64ToUI64.UInt64Field = aio.DateTime;
                        dtI64.Int64Field = IPAddress.NetworkToHostOrder(I64ToUI64.Int64Field);
                        file.SetValue(ii, dtI64.DoubleField, false);
                        break;
                    case (int)EepromAuxIFOutStatisticsEnum.AuxIFOutRelayIFIndex:
                        I64ToUI64.UInt64Field = aio.IfRelay; 
                        dtI64.Int64Field = IPAddress.NetworkToHostOrder(I64ToUI64.Int64Field);
                        file.SetValue(ii, dtI64.DoubleField, false);
                        break;
                    case (int)EepromAuxIFOutStatisticsEnum.AuxIFOutRelayLogVideoIndex:
                        I64ToUI64.UInt64Field = aio.LogVideoRelay;
                        dtI64.Int64Field = IPAddress.NetworkToHostOrder(I64ToUI64.Int64Field);
                        file.SetValue(ii, dtI64.DoubleField, false);
                        break;
                    default:
                        {
                            string message = String.Format("SAFecDiagnosticsRev4::ReadIFMuxStatsCalFile: {0}; DataTable overflow", file.FileName);
                            throw new Exception(message);
                        }
                }
            }
        }

        #endregion
    }       // class SAFecDiagnosticsRev4
} // namespace HADS
