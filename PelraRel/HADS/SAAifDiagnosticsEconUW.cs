/*
 * Reads eight diagnostic ADC channels as voltages and moves burst carrier trigger gain-curve
 * calibration between a six-row cal file and a 20-byte EEPROM block. Bind must run first: it
 * attaches every latch to the hardware manager, finds the burst carrier trigger and hooks the gain
 * cal file's item-changed event, so row edits reach the trigger's gain fields at once. ReadCalFile
 * and WriteCalFile dispatch on file number. For file 442 the nested BctGainData holds the EEPROM
 * image: values are scaled to fixed-point integers, byte-swapped with HostToNetworkOrder and
 * protected by a checksum that must match on read. File 410 goes to the fault detective helpers
 * with its own latch.
 */
using System;
using System.Text;
using System.Net;

using PelraRel.Physics.Logging;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;


namespace HADS
{
    public class SAAifDiagnosticsEconUW : LogicalMeasHW
    {
        #region BCT Gain Curve Data
        /// <summary>
        /// Typed view of the 20-byte gain-curve EEPROM block, whose six fields Synchronize copies
        /// to and from the base byte buffer m_EepromData. The callers put values in the fields
        /// already byte-swapped by HostToNetworkOrder, and read them back the same way.
        /// </summary>
        private class BctGainData : EepromCalData
        {
            /// <summary>
            /// Date field at bytes 2 to 9; it holds cal row 0 after the converter chain and the
            /// 64-bit byte swap.
            /// </summary>
            private ulong m_DateTime;
            private ushort m_CurveKg1;
            private short m_CurveKg2;
            private short m_CurveKg3;
            private ushort m_DacVal;
            private short m_GainOffsetErr;

            public BctGainData(EepromLatch eepromLatch, int byteCount)
                : base(eepromLatch, byteCount)
            {
            }

            public ulong DateTime
            {
                get { return m_DateTime; }
                set { m_DateTime = value; }
            }

            public ushort CurveKg1
            {
                get { return m_CurveKg1; }
                set { m_CurveKg1 = value; }
            }

            public short CurveKg2
            {
                get { return m_CurveKg2; }
                set { m_CurveKg2 = value; }
            }

            public short CurveKg3
            {
                get { return m_CurveKg3; }
                set { m_CurveKg3 = value; }
            }

            public ushort DacVal
            {
                get { return m_DacVal; }
                set { m_DacVal = value; }
            }

            public short GainOffsetErr
            {
                get { return m_GainOffsetErr; }
                set { m_GainOffsetErr = value; }
            }

            /// <summary>
            /// Uses fixed offsets: the date at 2 (8 bytes), then five 2-byte values at 10, 12, 14,
            /// 16 and 18, ending at byte 20. Bytes 0 and 1 are not touched here. BitConverter uses
            /// machine byte order, so on a little-endian host the already swapped fields land in
            /// the array big-endian.
            /// </summary>
            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    m_DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    m_CurveKg1 = BitConverter.ToUInt16(m_EepromData, BCTGAINCURVEINDEX1);
                    m_CurveKg2 = BitConverter.ToInt16(m_EepromData, BCTGAINCURVEINDEX2);
                    m_CurveKg3 = BitConverter.ToInt16(m_EepromData, BCTGAINCURVEINDEX3);
                    m_DacVal = BitConverter.ToUInt16(m_EepromData, BCTGAINOFFSETINDEX);
                    m_GainOffsetErr = BitConverter.ToInt16(m_EepromData, BCTGAINOFFSETERRINDEX);
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(m_DateTime), 0, m_EepromData, 2, sizeof(ulong));
                    Buffer.BlockCopy(BitConverter.GetBytes(m_CurveKg1), 0, m_EepromData, BCTGAINCURVEINDEX1, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_CurveKg2), 0, m_EepromData, BCTGAINCURVEINDEX2, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_CurveKg3), 0, m_EepromData, BCTGAINCURVEINDEX3, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_DacVal), 0, m_EepromData, BCTGAINOFFSETINDEX, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_GainOffsetErr), 0, m_EepromData, BCTGAINOFFSETERRINDEX, 2);
                }
            }
        }

        /// <summary>
        /// Covers byte offsets 0 through 19; the last field starts at 18 and is 2 bytes long.
        /// </summary>
        private const int BCTGAINBYTELEN = 20;
        #endregion BCT Gain Curve Data

        #region BCT Gain Curve EEPROM indices

        /// <summary>
        /// Byte offsets inside the EEPROM block, separate from the cal file row indices below; the
        /// date at offset 2 has no constant and is written as a literal in Synchronize.
        /// </summary>
        private const int BCTGAINCURVEINDEX1 = 10;
        private const int BCTGAINCURVEINDEX2 = 12;
        private const int BCTGAINCURVEINDEX3 = 14;
        private const int BCTGAINOFFSETINDEX = 16;
        private const int BCTGAINOFFSETERRINDEX = 18;

        #endregion BCT Gain Curve EEPROM indices

        #region BCT Gain Curve CalFile Indices

        /// <summary>
        /// Row indices in cal file 442. Row 0 is the date and is handled by a literal 0 in the read
        /// and write methods, making six rows in all, which is why both methods demand
        /// Indices.Count of 6.
        /// </summary>
        private const int BCT_GAIN_CURVE_KG1_INDEX = 1;
        private const int BCT_GAIN_CURVE_KG2_INDEX = 2;
        private const int BCT_GAIN_CURVE_KG3_INDEX = 3;
        private const int BCT_GAIN_OFFSET_DAC_INDEX = 4;
        private const int BCT_GAIN_OFFSET_ERROR_INDEX = 5;

        #endregion BCT Gain Curve CalFile Indices

        #region CAL FILE NUMBERS

        /// <summary>
        /// The only file numbers ReadCalFile and WriteCalFile accept; any other number is traced as
        /// critical rather than thrown.
        /// </summary>
        private const int FAULT_DETECTIVE_FILE_NUM = 410;
        private const int BCT_GAIN_ADJUST_FILE_NUM = 442;

        #endregion CAL FILE NUMBERS

        /// <summary>
        /// ReadDiagADC maps mux selection n to DiagAdcPort n Latch, for n from 0 to 7.
        /// </summary>
        public Latch DiagAdcPort0Latch;
        public Latch DiagAdcPort1Latch;
        public Latch DiagAdcPort2Latch;
        public Latch DiagAdcPort3Latch;
        public Latch DiagAdcPort4Latch;
        public Latch DiagAdcPort5Latch;
        public Latch DiagAdcPort6Latch;
        public Latch DiagAdcPort7Latch;
        /// <summary>
        /// The first EEPROM latch backs cal file 410 through the fault detective helpers; the
        /// second backs the 20-byte gain block of file 442.
        /// </summary>
        public EepromLatch AIFFaultDetLatch;
        public EepromLatch AIFBCTGainCurveDataLatch;

        /// <summary>
        /// Volts per ADC count, set once in the constructor; a count of 1000 reads as 0.6103515625
        /// V before the per-channel factor.
        /// </summary>
        readonly double m_diagADCCountToVoltScaling;
        

        // Hardware references
        public SABurstCarrierTriggerEconUW m_SABurstCarrierTrigger = null;

        public SAAifDiagnosticsEconUW() : base()
        {
            m_diagADCCountToVoltScaling = 0.0006103515625;
        }

        // BCT-VRFT VOLTAGE(50V) Voltage on the Burst carrier Trigger board
        [AnalogDebugTestpoint("AifBCTVRFTVoltage")]
        public virtual double AifBCTVRFTVoltage
        {
            // Port 0 with factor 1.0, so the result is the count times the volt scaling alone; the
            // seven testpoints below use ports 1 to 7 the same way.
            get { return ReadDiagADC(0, 1.0); }
        }

        // 10V-RFT-BCT 10V Regulated voltage on the Burst Carrier Trigger board
        [AnalogDebugTestpoint("AifP10VRFTBCTVoltage")]
        public virtual double AifP10VRFTBCTVoltage
        {
            get { return ReadDiagADC(1, 1.0); }
        }

        // 10V-RFT-LO 10V Regulated voltage on the LO2 board for the BCT
        [AnalogDebugTestpoint("AifP10VRFTLOVoltage")]
        public virtual double AifP10VRFTLOVoltage
        {
            get { return ReadDiagADC(2, 1.0); }
        }

        // 200MHz Multiplier DC Voltage
        [AnalogDebugTestpoint("Aif200MHzmultiplierDCvoltage")]
        public virtual double Aif200MHzmultiplierDCvoltage
        {
            get { return ReadDiagADC(3, 1.0); }
        }

        // 800MHz Multiplier DC Voltage
        [AnalogDebugTestpoint("Aif800MHzmultiplierDCvoltage")]
        public virtual double Aif800MHzmultiplierDCvoltage
        {
            get { return ReadDiagADC(4, 1.0); }
        }

        // Temperature Sensor A
        [AnalogDebugTestpoint("AifTemperatureSensorA")]
        public virtual double AifTemperatureSensorA
        {
            get { return ReadDiagADC(5, 1.0); }
        }

        // Temperature Sensor B
        [AnalogDebugTestpoint("AifTemperatureSensorB")]
        public virtual double AifTemperatureSensorB
        {
            get { return ReadDiagADC(6, 1.0); }
        }

        // Temperature Sensor C
        [AnalogDebugTestpoint("AifTemperatureSensorC")]
        public virtual double AifTemperatureSensorC
        {
            get { return ReadDiagADC(7, 1.0); }
        }

        /// <summary>
        /// All ten latches are bound without null checks, so each must be set before this runs. The
        /// trigger lookup uses as, so a missing or differently typed BurstCarrierTrigger leaves
        /// m_SABurstCarrierTrigger null, and cf442RowChanged needs it non-null.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
            DiagAdcPort0Latch.Bind(hardwareManager);
            DiagAdcPort1Latch.Bind(hardwareManager);
            DiagAdcPort2Latch.Bind(hardwareManager);
            DiagAdcPort3Latch.Bind(hardwareManager);
            DiagAdcPort4Latch.Bind(hardwareManager);
            DiagAdcPort5Latch.Bind(hardwareManager);
            DiagAdcPort6Latch.Bind(hardwareManager);
            DiagAdcPort7Latch.Bind(hardwareManager);
            AIFFaultDetLatch.Bind(hardwareManager);
            AIFBCTGainCurveDataLatch.Bind(hardwareManager);

            m_SABurstCarrierTrigger = hardwareManager.GetHardware("BurstCarrierTrigger") as SABurstCarrierTriggerEconUW;

            // Subscribing here makes every later edit of this cal file push into the trigger. If
            // the lookup gives null or another type, no handler is attached and edits are not
            // forwarded. Calling Bind twice attaches the handler twice, which only repeats the
            // same assignments.
            BasicCalFile cal442File = AlignDataFactory.Instance.GetCalFile("BurstCarrierTriggerManualGainOffsetEconUW") as BasicCalFile;
            if (cal442File != null)
            {
                cal442File.ItemChanged += cf442RowChanged;
            }
        }

        public override void Init()
        {
            // Sync is set true and then false in that order, so it is false once Init returns.
            this.Sync = true;
            this.Sync = false;
        }

        /// <summary>
        /// Read ADC and scale value for conversion
        /// </summary>
        /// <param name="diagMuxSelection"></param>
        /// <param name="scalingValue"></param>
        /// <returns></returns>
        private double ReadDiagADC(uint diagMuxSelection, double scalingValue)
        {
            double diagValue = 0.0;
            uint diagCount = 0;

            // A selection outside 0 to 7 matches no case, so diagCount stays 0 and the method
            // returns 0.0 without error.
            switch (diagMuxSelection)
            {
                case 0: // ADC - Port 0
                    DiagAdcPort0Latch.Get(ref diagCount);
                    break;
                case 1: // ADC - Port 1
                    DiagAdcPort1Latch.Get(ref diagCount);
                    break;
                case 2: // ADC - Port 2
                    DiagAdcPort2Latch.Get(ref diagCount);
                    break;
                case 3: // ADC - Port 3
                    DiagAdcPort3Latch.Get(ref diagCount);
                    break;
                case 4: // ADC - Port 4
                    DiagAdcPort4Latch.Get(ref diagCount);
                    break;
                case 5: // ADC - Port 5
                    DiagAdcPort5Latch.Get(ref diagCount);
                    break;
                case 6: // ADC - Port 6
                    DiagAdcPort6Latch.Get(ref diagCount);
                    break;
                case 7: // ADC - Port 7
                    DiagAdcPort7Latch.Get(ref diagCount);
                    break;
            }

            // Convert to volts    
            diagValue = diagCount * m_diagADCCountToVoltScaling;
            // Example: a count of 2048 gives 2048 × 0.0006103515625 = 1.25 V, then times
            // scalingValue; every caller here passes 1.0, so the volts are unchanged.
            diagValue = diagValue * scalingValue;

            return diagValue;
        }

        /// <summary>
        /// BCT Gain Curve data event handler to be called when an item inside the collection structure is changed
        /// by the align software.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cf442RowChanged(object sender, CalFileChangedEventArgs e)
        {
            // The index is matched against cal file rows 1 to 5. The value goes straight to the
            // trigger without the fixed-point rounding used for the EEPROM, so the trigger sees
            // full precision while the EEPROM copy is rounded on write.
            int i = e.Index;
            double val = (double)(e.Value);

            switch (i)
            {
                case BCT_GAIN_CURVE_KG1_INDEX:
                    m_SABurstCarrierTrigger.m_gainCurveKg1 = val;
                    break;
                case BCT_GAIN_CURVE_KG2_INDEX:
                    m_SABurstCarrierTrigger.m_gainCurveKg2 = val;
                    break;
                case BCT_GAIN_CURVE_KG3_INDEX:
                    m_SABurstCarrierTrigger.m_gainCurveKg3 = val;
                    break;
                // The DAC row, and the date row 0 caught by default, leave the trigger unchanged.
                case BCT_GAIN_OFFSET_DAC_INDEX:
                    break;
                case BCT_GAIN_OFFSET_ERROR_INDEX:
                    m_SABurstCarrierTrigger.m_GainOffsetErr = val;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Unsupported numbers are traced at Critical level and return normally, so callers get no
        /// exception.
        /// </summary>
        public override void WriteCalFile(int calFileNumber, BasicCalFile calFile)
        {
            switch (calFileNumber)
            {
                case BCT_GAIN_ADJUST_FILE_NUM:
                    WriteBCTGainCurveData(calFile);
                    break;
                case FAULT_DETECTIVE_FILE_NUM:
                    WriteFaultDetectiveData(calFile, AIFFaultDetLatch);
                    break;
                default:
                    string msg = string.Format("SAAifDiagnosticsEconUW.WriteCalFile() - CalFile number {0} not supported", calFileNumber);
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, msg);
                    break;
            }
        }

        /// <summary>
        /// Update runs only after the read helper returns, so a row-count, checksum or overflow
        /// exception from the helper skips it.
        /// </summary>
        public override void ReadCalFile(int calFileNumber, BasicCalFile calFile)
        {
            switch (calFileNumber)
            {
                case BCT_GAIN_ADJUST_FILE_NUM:
                    ReadBCTGainCurveData(calFile);
                    calFile.Update();
                    break;
                case FAULT_DETECTIVE_FILE_NUM:
                    ReadFaultDetectiveData(calFile, AIFFaultDetLatch);
                    calFile.Update();
                    break;
                default:
                    string msg = string.Format("SAAifDiagnosticsEconUW.ReadCalFile() - CalFile number {0} not supported", calFileNumber);
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, msg);
                    break;
            }
        }

        /// <summary>
        /// Builds the whole EEPROM image from the six cal rows and writes it once; a wrong row
        /// count throws before any EEPROM access.
        /// </summary>
        private void WriteBCTGainCurveData(BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 6)
            {
                string message = string.Format("SAAifDiagnosticsEconUW.WriteBCTGainCurveData() - {0}; Database table count error",
                                                                        file.FileName);
                throw new Exception(message);
            }

            BctGainData gainData = new BctGainData(AIFBCTGainCurveDataLatch, BCTGAINBYTELEN);

            // Each index fills one field. A duplicated index overwrites its field and leaves the
            // field it missed at its default 0, since the count check counts rows only.
            foreach (int index in file.Indices)
            {
                double val = file.GetValue(index);

                switch (index)
                {
                    case 0:
                        // The date double passes through the two converters and a 64-bit byte
                        // swap; ReadBCTGainCurveData undoes these steps in reverse order.
                        DoubleToInt64 doubleToInt64Converter = new DoubleToInt64();
                        Int64ToUInt64 int64ToUInt64Converter = new Int64ToUInt64();

                        doubleToInt64Converter.DoubleField = val;
                        int64ToUInt64Converter.Int64Field = IPAddress.HostToNetworkOrder(doubleToInt64Converter.Int64Field);

                        gainData.DateTime = int64ToUInt64Converter.UInt64Field;
                        break;
                    case BCT_GAIN_CURVE_KG1_INDEX:
                        Int16ToUInt16 val1 = new Int16ToUInt16();
                        // Scaled by 100 and rounded by adding 0.5 before the cast truncates: 1.234
                        // gives 123.9, stored as 123. It is then carried into the ushort field
                        // through Int16ToUInt16. Int16 limits the value to about 327.67.
                        val1.Int16Field = IPAddress.HostToNetworkOrder((Int16)(val * 100.0 + 0.5));
                        gainData.CurveKg1 = val1.UInt16Field;

                        break;
                    case BCT_GAIN_CURVE_KG2_INDEX:
                        // Rounds half away from zero because the cast truncates toward zero:
                        // 0.0125 gives 12.5 + 0.5 = 13, and −0.0125 gives −12.5 − 0.5 = −13.
                        // Values must stay within about ±32.767 to fit Int16.
                        if (val < 0)
                        {
                            gainData.CurveKg2 = IPAddress.HostToNetworkOrder((Int16)(val * 1000.0 - 0.5));
                        }
                        else
                        {
                            gainData.CurveKg2 = IPAddress.HostToNetworkOrder((Int16)(val * 1000.0 + 0.5));
                        }
                        break;
                    case BCT_GAIN_CURVE_KG3_INDEX:
                        if (val < 0)
                        {
                            // Same rounding at scale 10000, so the range shrinks to about ±3.2767;
                            // 0.5 gives 5000.5, stored as 5000.
                            gainData.CurveKg3 = IPAddress.HostToNetworkOrder((Int16)(val * 10000.0 - 0.5));
                        }
                        else
                        {
                            gainData.CurveKg3 = IPAddress.HostToNetworkOrder((Int16)(val * 10000.0 + 0.5));
                        }
                        break;
                    case BCT_GAIN_OFFSET_DAC_INDEX:
                        Int16ToUInt16 val2 = new Int16ToUInt16();
                        // No rounding here: the cast truncates toward zero, so 12.9 is stored as
                        // 12.
                        val2.Int16Field = IPAddress.HostToNetworkOrder((Int16)val);
                        gainData.DacVal = val2.UInt16Field;
                        break;
                    case BCT_GAIN_OFFSET_ERROR_INDEX:
                        if (val < 0)
                        {
                            // Same scale, rounding and range as KG3.
                            gainData.GainOffsetErr = IPAddress.HostToNetworkOrder((Int16)(val * 10000.0 - 0.5));
                        }
                        else
                        {
                            gainData.GainOffsetErr = IPAddress.HostToNetworkOrder((Int16)(val * 10000.0 + 0.5));
                        }
                        break;
                    default:
                        // A row outside 0 to 5 throws here. Nothing reaches the EEPROM, since
                        // Write comes only after the loop.
                        string message = string.Format("SAAifDiagnosticsEconUW.WriteBCTGainCurveData() - {0}; Database table overflow",
                                                                        file.FileName);
                        throw new Exception(message);
                }
            }

            // The checksum is taken after all six fields are set and is stored byte-swapped like
            // the data; the read path swaps it back before comparing.
            gainData.CheckSum = IPAddress.HostToNetworkOrder(gainData.ComputeCheckSum());
            gainData.Write();
        }

        /// <summary>
        /// Reads the EEPROM block and checks its checksum before filling any cal row, then scales
        /// each fixed-point value back. Because writes are rounded, values return at the stored
        /// precision: KG1 written as 1.234 comes back as 1.23.
        /// </summary>
        private void ReadBCTGainCurveData(BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 6)
            {
                string message = string.Format("SAAifDiagnosticsEconUW.ReadBCTGainCurveData() - {0}; Database table count error",
                                                                        file.FileName);
                throw new Exception(message);
            }

            BctGainData gainData = new BctGainData(AIFBCTGainCurveDataLatch, BCTGAINBYTELEN);

            gainData.Read();

            // The stored checksum is swapped back to host order before it is compared with a
            // freshly computed one. A mismatch throws with the latch name and changes no row.
            Int16 storedCheckSum = IPAddress.NetworkToHostOrder(gainData.CheckSum);
            Int16 computedCheckSum = gainData.ComputeCheckSum();
            if (storedCheckSum != computedCheckSum)
            {
                string message = string.Format("SAAifDiagnosticsEconUW.ReadBCTGainCurveData() - {0}; Checksum failure",
                                                                        AIFBCTGainCurveDataLatch.Name);
                throw new Exception(message);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        {
                            DoubleToInt64 doubleToInt64Converter = new DoubleToInt64();
                            Int64ToUInt64 int64ToUInt64Converter = new Int64ToUInt64();

                            // Reverse of the write path: the ulong goes into the converter, is
                            // swapped back, then is read out as a double.
                            int64ToUInt64Converter.UInt64Field = gainData.DateTime;
                            doubleToInt64Converter.Int64Field = IPAddress.NetworkToHostOrder(int64ToUInt64Converter.Int64Field);
                            file.SetValue(index, doubleToInt64Converter.DoubleField, false);
                        }
                        break;
                    case BCT_GAIN_CURVE_KG1_INDEX:
                        {
                            Int16ToUInt16 valConv = new Int16ToUInt16();
                            valConv.UInt16Field = gainData.CurveKg1;
                            // The ushort goes to Int16 through the converter, is swapped, then
                            // divided by 100: a stored 123 reads as 1.23.
                            double val = IPAddress.NetworkToHostOrder(valConv.Int16Field) / 100.0;
                            file.SetValue(index, val, false);
                        }
                        break;
                    case BCT_GAIN_CURVE_KG2_INDEX:
                        {
                            // Divided by 1000, so a stored 13 reads as 0.013.
                            double val = IPAddress.NetworkToHostOrder(gainData.CurveKg2) / 1000.0;
                            file.SetValue(index, val, false);
                        }
                        break;
                    case BCT_GAIN_CURVE_KG3_INDEX:
                        {
                            double val = IPAddress.NetworkToHostOrder(gainData.CurveKg3) / 10000.0;
                            file.SetValue(index, val, false);
                        }
                        break;
                    case BCT_GAIN_OFFSET_DAC_INDEX:
                        {
                            Int16ToUInt16 valConv = new Int16ToUInt16();
                            valConv.UInt16Field = gainData.DacVal;
                            // The DAC value comes back as a whole number with no scaling.
                            double val = IPAddress.NetworkToHostOrder(valConv.Int16Field);
                            file.SetValue(index, val, false);
                        }
                        break;
                    case BCT_GAIN_OFFSET_ERROR_INDEX:
                        {
                            double val = IPAddress.NetworkToHostOrder(gainData.GainOffsetErr) / 10000.0;
                            file.SetValue(index, val, false);
                        }
                        break;

                    default:
                        // A row outside 0 to 5 throws after earlier rows have already been set in
                        // the file, and ReadCalFile then skips Update.
                        string message = string.Format("SAAifDiagnosticsEconUW.ReadBCTGainCurveData() - {0}; Database table overflow",
                                                                        file.FileName);
                        throw new Exception(message);
                }
            }
        }
    }
}
