namespace HADS
{
    using System;
    using System.Collections.ObjectModel;
    using System.Net;

    using PelraRel.Physics.Logging;
    using PelraRel.SAPhysics.AlignData.CalFiles;

    using global::PelraRel.SAPhysics;

    /// <summary>
    /// Provides the Base interface to the following DSP chips: AIF DIAG.
    /// Updated to use the External Hardware Manager environment.
    /// </summary>
    public class SAAifDiagnostics : LogicalMeasHW
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SAAifDiagnostics" /> class.
        /// </summary>
        public SAAifDiagnostics()
        {
            // Calculate values used to convert results to volts.
            this.m_diagADCCountToVoltScaling = 5.0 / Math.Pow(2, 13);
        }
        #endregion

        #region Private Constants

        /// <summary>
        /// The 18 bytes cover offset 0 up to the end of the 2-byte DAC field at 0x10. The index
        /// constants below are byte offsets into that image.
        /// </summary>
        private const int BCTGAINBYTELEN = 18;
        private const int BCTGAINCURVEINDEX1 = 0x0A;
        private const int BCTGAINCURVEINDEX2 = 0x0C;
        private const int BCTGAINCURVEINDEX3 = 0x0E;
        private const int BCTGAINOFFSETINDEX = 0x10;

        // New Curve Comp adjust file offsets
        private const int BCT_GAIN_CURVE_KG1_INDEX = 1;
        /// <summary>
        /// These are the cal-file keys, not byte offsets. Key 0, one below the Kg1 key, holds the
        /// date/time.
        /// </summary>
        private const int BCT_GAIN_CURVE_KG2_INDEX = 2;
        private const int BCT_GAIN_CURVE_KG3_INDEX = 3;
        private const int BCT_GAIN_OFFSET_DAC_INDEX = 4;

        /// <summary>The fault detective file number</summary>
        private const int FAULT_DETECTIVE_FILE_NUM = 410;

        private const int BCT_GAIN_ADJUST_FILE_NUM = 407;
        #endregion

        #region Private Classes

        /// <summary>This structure holds the AIF BCT data field</summary>
        private class BctGainData : EepromCalData
        {
            /// <summary>The m_ date/time</summary>
            private ulong m_DateTime;

            /// <summary>The m_ curve kg1</summary>
            private ushort m_CurveKg1;

            /// <summary>The m_ curve kg2</summary>
            private short m_CurveKg2;

            /// <summary>The m_ curve kg3</summary>
            private short m_CurveKg3;

            /// <summary>The m_ DAC value</summary>
            private ushort m_DacVal;

            /// <summary>
            /// Initializes a new instance of the <see cref="BctGainData"/> structure.
            /// </summary>
            /// <param name="eepromLatch">The eeprom latch.</param>
            public BctGainData(EepromLatch eepromLatch, int byteCount) : base(eepromLatch, byteCount)
            {
            }

            /// <summary>
            /// Gets or sets the date/time.
            /// </summary>
            public ulong DateTime
            {
                get
                {
                    return m_DateTime;
                }

                set
                {
                    m_DateTime = value;
                }
            }

            /// <summary>
            /// Gets or sets the curve kg1.
            /// </summary>
            public ushort CurveKg1
            {
                get
                {
                    return m_CurveKg1;
                }

                set
                {
                    m_CurveKg1 = value;
                }
            }

            /// <summary>
            /// Gets or sets the curve kg2.
            /// </summary>
            public short CurveKg2
            {
                get
                {
                    return m_CurveKg2;
                }

                set
                {
                    m_CurveKg2 = value;
                }
            }

            /// <summary>
            /// Gets or sets the curve kg3.
            /// </summary>
            public short CurveKg3
            {
                get
                {
                    return m_CurveKg3;
                }

                set
                {
                    m_CurveKg3 = value;
                }
            }

            /// <summary>
            /// Gets or sets the DAC value.
            /// </summary>
            public ushort DacVal
            {
                get
                {
                    return m_DacVal;
                }

                set
                {
                    m_DacVal = value;
                }
            }

            /// <summary>
            /// This converts between the byte image and the typed fields at fixed offsets. The
            /// date/time takes 8 bytes at offset 2, and Kg1, Kg2, Kg3 and the DAC value take 2
            /// bytes each at 0x0A, 0x0C, 0x0E and 0x10. The last of these ends at byte 18, which
            /// matches BCTGAINBYTELEN. BitConverter uses host byte order, so any network-order
            /// swapping has to happen before the fields are set, as the write and read methods do.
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
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(m_DateTime), 0, m_EepromData, 2, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_CurveKg1), 0, m_EepromData, BCTGAINCURVEINDEX1, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_CurveKg2), 0, m_EepromData, BCTGAINCURVEINDEX2, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_CurveKg3), 0, m_EepromData, BCTGAINCURVEINDEX3, 2);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_DacVal), 0, m_EepromData, BCTGAINOFFSETINDEX, 2);
                }
            }
        }
        #endregion

        #region Private Variables

        /// <summary>The m_diag adc count to volt scaling</summary>
        private readonly double m_diagADCCountToVoltScaling;

        /// <summary>The AIF diag ADC port1 read RF detector latch</summary>
        public Latch DiagAdcPort1ReadRFDetectorLatch;

        /// <summary>The AIF diag ADC port2 read IF detector latch</summary>
        public Latch DiagAdcPort2ReadIFDetectorLatch;

        /// <summary>The AIF diag ADC port3 read LO detector latch</summary>
        public Latch DiagAdcPort3ReadLODetectorLatch;

        /// <summary>The AIF diag ADC read RFT detector latch</summary>
        public Latch DiagAdcPort4ReadRftDetectorLatch;

        /// <summary>The AIF diag ADC read Vref latch</summary>
        public Latch DiagAdcPort5ReadVrefLatch;

        /// <summary>The AIF diag ADC read vrft latch</summary>
        public Latch DiagAdcPort6ReadVrftLatch;

        /// <summary>The AIF diag ADC read vminus latch</summary>
        public Latch DiagAdcPort7ReadVminusLatch;

        /// <summary>The AIF diag ADC read temperature latch</summary>
        public Latch DiagAdcPort8ReadTemperatureLatch;

        /// <summary>The aif fault det latch</summary>
        public EepromLatch AIFFaultDetLatch;

        /// <summary>The AIF bct gain curve data latch</summary>
        public EepromLatch AIFBCTGainCurveDataLatch;

        /// <summary>The m_r f detector switch</summary>
        private BasicSwitch m_RFDetectorSwitch;

        /// <summary>The m_i f detector switch</summary>
        private BasicSwitch m_IFDetectorSwitch;

        /// <summary>The m_r f detector enabled</summary>
        private bool m_RFDetectorEnabled;

        /// <summary>The m_i f detector enabled</summary>
        private bool m_IFDetectorEnabled;
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the AIF diag read RF detector.
        /// </summary>
        [AnalogDebugTestpoint("AifRFDetectorVolts")]
        public virtual double AifRFDetectorVolts
        {
            get
            {
                // scaling factor is 1V/V - reference is usually .75V, but switchable to 6.0V
                return ReadDiagADC(0, 1.0);
            }
        }

        /// <summary>
        /// Gets the AIF diag read if detector.
        /// </summary>
        [AnalogDebugTestpoint("AifIFDetectorVolts")]
        public virtual double AifIFDetectorVolts
        {
            get
            {
                // scaling factor is 1V/V -
                return ReadDiagADC(1, 1.0);
            }
        }

        /// <summary>
        /// Gets the AIF diag read lo detector.
        /// </summary>
        [AnalogDebugTestpoint("AifLODetectorVolts")]
        public virtual double AifLODetectorVolts
        {
            get
            {
                // scaling factor is 1V/V -the reference 3.85V
                return ReadDiagADC(2, 1.0);
            }
        }

        /// <summary>
        /// Gets the AIF diag RF trigger detector volts.
        /// </summary>
        [AnalogDebugTestpoint("AifRFTriggerDetectorVolts")]
        public virtual double AifRFTriggerDetectorVolts
        {
            get
            {
                // scaling factor is 1V/V
                return ReadDiagADC(3, 1.0) ;
            }
        }

        /// <summary>
        /// Gets the AIF diag 10-V ref regulator volts.
        /// </summary>
        [AnalogDebugTestpoint("Aif10VReferenceRegulatorVolts")]
        public virtual double Aif10VReferenceRegulatorVolts
        {
            get
            {
                // Nominal: scaling factor is 4.5 - Vref is the 1V reference on motherboard
                return ReadDiagADC(4, 4.5);
            }
        }

        /// <summary>
        /// Gets the AIF diag 10-V RF trigger regulator volts.
        /// </summary>
        [AnalogDebugTestpoint("Aif10VRFTriggerRegulatorVolts")]
        public virtual double Aif10VRFTriggerRegulatorVolts
        {
            get
            {
                // Nominal: scaling factor is 4.5, reference is 1V on motherboard
                return ReadDiagADC(5, 4.5);
            }
        }

        /// <summary>
        /// Gets the AIF diag -5-V regulator volts.
        /// </summary>
        [AnalogDebugTestpoint("AifMinus5VRegulatorVolts")]
        public virtual double AifMinus5VRegulatorVolts
        {
            get
            {
                // The -5 V rail is read through a scaled and offset network. The scaled reading
                // has 10 subtracted, so a scaled value of 5.0 reports -5.0 V.
                return ReadDiagADC(6, 4.14889845530514) - 10;
            }
        }

        /// <summary>
        /// Gets the AIF diag temperature.
        /// </summary>
        [AnalogDebugTestpoint("AifTemperatureCelsius")]
        public virtual double AifTemperatureCelsius
        {
            get
            {
                // The temperature is the ADC volts multiplied by about 100. For example, 4000
                // counts gives 2.441 V, which reports as about 244.2.
                return ReadDiagADC(7, 100.02442002442002);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the RF detector is enabled.
        /// </summary>
        public bool RFDetectorEnabled
        {
            get
            {
                return m_RFDetectorEnabled;
            }

            set
            {
                // While Sync is set, the switch is driven even if the cached state already
                // matches. This is what lets Init force the hardware to a known state regardless
                // of the cached flag.
                if (value != m_RFDetectorEnabled || this.m_sync)
                {
                    if (m_RFDetectorSwitch != null)
                    {
                        if (value)
                        {
                            m_RFDetectorSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        }
                        else
                        {
                            m_RFDetectorSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        }
                    }

                    m_RFDetectorEnabled = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the IF detector is enabled.
        /// </summary>
        public bool IFDetectorEnabled
        {
            get
            {
                return m_IFDetectorEnabled;
            }

            set
            {
                if (value != m_IFDetectorEnabled || this.m_sync)
                {
                    if (m_IFDetectorSwitch != null)
                    {
                        if (value)
                        {
                            m_IFDetectorSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        }
                        else
                        {
                            m_IFDetectorSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        }
                    }

                    m_IFDetectorEnabled = value;
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Binds the hardware.
        /// </summary>
        /// <param name="hardwareManager">The hardware manager.</param>
        public override void Bind(HardwareManager hardwareManager) 
        {
            // Binds the following hardware to the calling object.
            DiagAdcPort1ReadRFDetectorLatch.Bind(hardwareManager);
            DiagAdcPort2ReadIFDetectorLatch.Bind(hardwareManager);
            DiagAdcPort3ReadLODetectorLatch.Bind(hardwareManager);
            DiagAdcPort4ReadRftDetectorLatch.Bind(hardwareManager);
            DiagAdcPort5ReadVrefLatch.Bind(hardwareManager);
            DiagAdcPort6ReadVrftLatch.Bind(hardwareManager);
            DiagAdcPort7ReadVminusLatch.Bind(hardwareManager);
            DiagAdcPort8ReadTemperatureLatch.Bind(hardwareManager);
            AIFFaultDetLatch.Bind(hardwareManager);
            AIFBCTGainCurveDataLatch.Bind(hardwareManager);

            // A missing switch, or hardware of another type, leaves the field null. The Enabled
            // setters then only update the cached flag.
            m_RFDetectorSwitch = hardwareManager.GetHardware("RFDetectorSwitch") as BasicSwitch;
            m_IFDetectorSwitch = hardwareManager.GetHardware("IFDetectorSwitch") as BasicSwitch;
        }

        /// <summary>
        /// Initializes the Aif Diagnostics hardware object.
        /// </summary>
        public override void Init()
        {
            // Sync is set around the two assignments so both switches are actually written, even
            // though the cached flags already read false. It is then cleared so later sets only
            // touch hardware on a change.
            this.Sync = true;
            RFDetectorEnabled = false;
            IFDetectorEnabled = false;
            this.Sync = false;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Reads the diagnostic ADC.
        /// </summary>
        /// <param name="diagMuxSelection">The diag mux selection.</param>
        /// <returns>
        /// Return ADC reading as a double.For testing type double, other fuctionality change to uint for firmware address
        /// </returns>
        private double ReadDiagADC(uint diagMuxSelection, double scalingValue)
        {
            // Declare a local variable to hold the result from the ADC read.
            double dResult = 0;

            // Create a variable to hold the raw hardware values.
            uint adcValue = 0;
            // A selection outside 0 to 7 reads no latch and returns 0.0, which is
            // indistinguishable from a real zero-count reading.
            switch (diagMuxSelection)
            {
                case 0:
                    this.DiagAdcPort1ReadRFDetectorLatch.Get(ref adcValue);     // 05:0 DiagADC_UC1_Port1_Read_RF_Detector
                    break;
                case 1:
                    this.DiagAdcPort2ReadIFDetectorLatch.Get(ref adcValue);     
                    break;
                case 2:
                    this.DiagAdcPort3ReadLODetectorLatch.Get(ref adcValue);
                    break;
                case 3:
                    this.DiagAdcPort4ReadRftDetectorLatch.Get(ref adcValue);
                    break;         
                case 4:
                    this.DiagAdcPort5ReadVrefLatch.Get(ref adcValue);
                    break;
                case 5:
                    this.DiagAdcPort6ReadVrftLatch.Get(ref adcValue);
                    break;
                case 6:
                    this.DiagAdcPort7ReadVminusLatch.Get(ref adcValue);
                    break;
                case 7:
                    this.DiagAdcPort8ReadTemperatureLatch.Get(ref adcValue);
                    break;
            }

            // Scale the raw ADC count to voltage.
            dResult = adcValue * this.m_diagADCCountToVoltScaling;

            // Correct the reading using the scaling value.
            dResult *= scalingValue;
            
            return dResult;
        }
        #endregion

        /// <summary>
        /// Takes the calibration file and writes it to the hardware.
        /// </summary>
        /// <param name="calFileNumber">The cal file number.</param>
        /// <param name="calFile">The cal file.</param>
        public override void WriteCalFile(int calFileNumber, BasicCalFile calFile)
        {
            switch (calFileNumber)
            {
                case BCT_GAIN_ADJUST_FILE_NUM:
                    WriteBCTGainCurveData(calFile);
                    break;
                case FAULT_DETECTIVE_FILE_NUM:
                    WriteFaultDetectiveData(calFile, this.AIFFaultDetLatch);
                    break;
                // An unsupported file number is only traced; it does not throw, so the caller gets
                // no error.
                default:
                    string strMessage = string.Format("SAAifDiagnostics.WriteCalFile() - CalFile number {0} not supported", calFileNumber);
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, strMessage);
                    break;
            }
        }

        /// <summary>
        /// Takes the hardware configuration and writes it to a hardware calibration file.
        /// </summary>
        /// <param name="calFileNumber">The cal file number.</param>
        /// <param name="calFile">The cal file.</param>
        public override void ReadCalFile(int calFileNumber, BasicCalFile calFile)
        {
            switch (calFileNumber)
            {
                case BCT_GAIN_ADJUST_FILE_NUM:
                    ReadBCTGainCurveData(calFile);
                    break;

                case FAULT_DETECTIVE_FILE_NUM:
                    ReadFaultDetectiveData(calFile, this.AIFFaultDetLatch);
                    break;

                // As on the write path, an unknown file number is only traced and the calibration
                // file is left unchanged.
                default:
                    string strMessage =
                        string.Format("SAAifDiagnostics.ReadCalFile() - CalFile number {0} not supported", calFileNumber);
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, strMessage);
                    break;
            }
        }

        /// <summary>
        /// Writes the BCT gain curve data structure to EEPROM.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <exception cref="System.Exception">
        /// </exception>
        private void WriteBCTGainCurveData(BasicCalFile file)
        {
            const int INTTODOUBLESCALING = 100;

            System.Collections.Generic.List<int> indices = file.Indices;

            // The file must contain exactly five indices, one per stored field. Any index outside
            // 0 to 4 throws later, in the default case, and a duplicate index silently overwrites
            // the earlier value.
            if (file.Indices == null || file.Indices.Count != 5)
            {
                throw new Exception(string.Format("SAAifDiagnostics.WriteBCTGainCurveData() - {0}; Database table count error", file.FileName));
            }

            BctGainData bctGainData = new BctGainData(this.AIFBCTGainCurveDataLatch, SAAifDiagnostics.BCTGAINBYTELEN);

            foreach (int key in indices)
            {
                double value = file.GetValue(key);
                switch (key)
                {
                    // DateTime
                    case BCT_GAIN_CURVE_KG1_INDEX - 1:
                        DoubleToInt64 doubleToDatetime = new DoubleToInt64();
                        Int64ToUInt64 int64ToDatetime = new Int64ToUInt64();

                        // The double bit pattern is reinterpreted as a 64-bit integer and then
                        // byte-swapped, so the date/time is stored as the raw IEEE bits in network
                        // order instead of being converted to an integer value. Reading reverses
                        // the same steps to get back the exact double.
                        doubleToDatetime.DoubleField = value;
                        int64ToDatetime.Int64Field = IPAddress.HostToNetworkOrder(doubleToDatetime.Int64Field);
                        bctGainData.DateTime = int64ToDatetime.UInt64Field;
                        break;

                    // CurveKg1
                    case BCT_GAIN_CURVE_KG1_INDEX:
                        Int16ToUInt16 int16ToKg1 = new Int16ToUInt16();
                        // Kg1 is stored in hundredths: for example, 1.237 becomes (short)(123.7 +
                        // 0.5) = 124. The read path divides by 100, giving 1.24. Casting through
                        // short means a scaled value above 32767 or below -32768 does not throw.
                        // It wraps or is left undefined by the language, so the input range must
                        // be kept within a short.
                        int16ToKg1.Int16Field = IPAddress.HostToNetworkOrder((short)((value * INTTODOUBLESCALING) + 0.5));
                        bctGainData.CurveKg1 = int16ToKg1.UInt16Field;
                        break;

                    // CurveKg2
                    case BCT_GAIN_CURVE_KG2_INDEX:
                        // The cast to short truncates toward zero, so the 0.5 is subtracted for
                        // negative values to round away from zero. For example, -0.0123 * 1000 =
                        // -12.3, and -12.3 - 0.5 = -12.8, which truncates to -12. Without the sign
                        // check, -12.6 + 0.5 would truncate to -12 instead of -13.
                        if (0 > value)
                            bctGainData.CurveKg2 = IPAddress.HostToNetworkOrder((short)((value * 1000) - 0.5));
                        else
                            bctGainData.CurveKg2 = IPAddress.HostToNetworkOrder((short)((value * 1000) + 0.5));
                        break;

                    // CurveKg3
                    case BCT_GAIN_CURVE_KG3_INDEX:
                        // Kg3 is stored in ten-thousandths and rounded the same way as Kg2. For
                        // example, 0.00127 * 10000 = 12.7, which rounds to 13 and reads back as
                        // 0.0013. Any magnitude above 3.2767 overflows the short.
                        if (0 > value)
                            bctGainData.CurveKg3 = IPAddress.HostToNetworkOrder((short)((value * 10000) - 0.5));
                        else
                            bctGainData.CurveKg3 = IPAddress.HostToNetworkOrder((short)((value * 10000) + 0.5));
                        break;

                    // DacValue
                    case BCT_GAIN_OFFSET_DAC_INDEX:
                        Int16ToUInt16 int16ToDacVal = new Int16ToUInt16();
                        // The DAC value is cast without rounding, so the fraction is dropped:
                        // 512.9 becomes 512. It is stored as the bit pattern of a short, so a
                        // value of 32768 or more does not survive the cast intact.
                        int16ToDacVal.Int16Field = IPAddress.HostToNetworkOrder((short)value);
                        bctGainData.DacVal = int16ToDacVal.UInt16Field;
                        break;

                    default:
                        string message = string.Format("SAAifDiagnostics.WriteBCTGainCurveData() - {0}; Database table overflow", file.FileName);
                        throw new Exception(message);
                }
            }

            // The checksum is computed over the byte array. This only works if the byte-array
            // image already holds the field values, which depends on how the base class syncs
            // before computing. The result is then byte-swapped to network order, matching the
            // read path, which swaps it back before comparing.
            bctGainData.CheckSum = IPAddress.HostToNetworkOrder(bctGainData.ComputeCheckSum());

            bctGainData.Write();
        }

        /// <summary>
        /// Reads the BCT gain curve data from the eeprom and writes 
        /// the data to the calibration file.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <exception cref="System.Exception">
        /// </exception>
        private void ReadBCTGainCurveData(BasicCalFile file)
        {
            const int INTTODOUBLESCALING = 100;
            // The same five-index rule as the write path is checked before the board memory is
            // read, so a malformed file never triggers a hardware read.
            if (file.Indices == null || file.Indices.Count != 5)
            {
                throw new Exception(string.Format("SAAifDiagnostics.ReadBCTGainCurveData() - {0}; Database table count error", file.FileName));
            }

            BctGainData bctGainData = new BctGainData(this.AIFBCTGainCurveDataLatch, SAAifDiagnostics.BCTGAINBYTELEN);
            bctGainData.Read();

            // The stored checksum is kept in network order, so it is swapped back before being
            // compared with the value freshly computed from the bytes just read. On a mismatch the
            // method throws before any value is written into the calibration file.
            short rcvdChkSum = IPAddress.NetworkToHostOrder(bctGainData.CheckSum);
            short calcdChkSum = bctGainData.ComputeCheckSum();
            if (rcvdChkSum != calcdChkSum)
            {
                string temp = string.Format("SAAifDiagnostics.ReadBCTGainCurveData() - {0}; Checksum failure",
                                 this.AIFBCTGainCurveDataLatch.Name);
                throw new Exception(temp);
            }

            // Walk through the indices and add the data to the calibration file.
            foreach (int key in file.Indices)
            {
                switch (key)
                {
                    // DateTime
                    case 0:

                        DoubleToInt64 doubleToDatetime = new DoubleToInt64();
                        Int64ToUInt64 int64ToDatetime = new Int64ToUInt64();
                        int64ToDatetime.UInt64Field = bctGainData.DateTime;
                        doubleToDatetime.Int64Field = IPAddress.NetworkToHostOrder(int64ToDatetime.Int64Field);
                        file.SetValue(key, doubleToDatetime.DoubleField, false);
                        break;

                    case 1:
                        Int16ToUInt16 int16ToKg1 = new Int16ToUInt16();
                        int16ToKg1.UInt16Field = bctGainData.CurveKg1;
                        // The Kg1 bits are read back as a signed short before division by 100. A
                        // stored value of 124 therefore gives 1.24, but a stored bit pattern of
                        // 0x8000 or above reads back as negative.
                        double dCurveKg1 = (IPAddress.NetworkToHostOrder(int16ToKg1.Int16Field) / (double)INTTODOUBLESCALING);
                        file.SetValue(key, dCurveKg1, false);
                        break;

                    case 2:
                        double dCurveKg2 = (IPAddress.NetworkToHostOrder(bctGainData.CurveKg2) / 1000.0);
                        file.SetValue(key, dCurveKg2, false);
                        break;

                    case 3:
                        double dCurveKg3 = (IPAddress.NetworkToHostOrder(bctGainData.CurveKg3) / 10000.0);
                        file.SetValue(key, dCurveKg3, false);
                        break;

                    case 4:
                        Int16ToUInt16 int16ToDacVal = new Int16ToUInt16();
                        int16ToDacVal.UInt16Field = bctGainData.DacVal;
                        double dDacValue = IPAddress.NetworkToHostOrder(int16ToDacVal.Int16Field);
                        file.SetValue(key, dDacValue, false);
                        break;

                    default:
                        string strMessage = string.Format("SAAifDiagnostics.ReadBCTGainCurveData() - {0}; Database table overflow", file.FileName);
                        throw new Exception(strMessage);
                }
            }
        }
    }
}
