/*
 * Drives and monitors a second local-oscillator daughter board through hardware latches. Property
 * setters push DAC levels, switch states and the PLL tune mode to latches, and getters read
 * diagnostic ADC channels and scale counts to volts. Bind binds each latch field and then
 * subscribes four calibration-file handlers, and Init then loads the six digital-pot levels from
 * the pots EEPROM image into their properties. Calibration rows fill the tuning-curve
 * coefficients, the gain-range table and the phase-detector sensitivity; a loop-bandwidth row sets
 * the tune voltage and recomputes PLLGainDriveLevel from them. ReadCalFile and WriteCalFile move
 * checksummed EEPROM images to and from calibration files.
 */
using System;
using System.Net;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics;
using PelraRel.Physics.Logging;
using System.Diagnostics;

namespace HADS
{
    public class SecondLOPerf : SecondLO
    {
        /// <summary>
        /// Multiplier applied after the count-to-volt conversion in DRO4800TuneVoltage, so 0.5 V at
        /// the ADC reads back as 3.0 V.
        /// </summary>
        public const double Diag2400MHzADCTuningVoltScaling = 6.0;
        /// <summary>
        /// Selector codes that ReadDiagADC writes to DiagMuxLatch to route one ALC drive or RF
        /// detector signal onto ADC channel 0.
        /// </summary>
        public const int DiagMuxNLTL300ALCLatchValue = 0x00;
        public const int DiagMuxNLTL300RFLatchValue = 0x01;
        public const int DiagMuxRef2400ALCLatchValue = 0x02;
        public const int DiagMuxRef2400RFLatchValue = 0x03;
        public const int DiagMuxLo2400ALCLatchValue = 0x04;
        public const int DiagMuxLo2400RFLatchValue = 0x05;
        public const int DiagMuxLo4800ALCLatchValue = 0x06;
        public const int DiagMuxLo4800RFLatchValue = 0x07;
        /// <summary>
        /// Selector codes accepted by ReadDigitalPotEEPROM; codes 1 to 6 map to byte offsets 10 to
        /// 15 of the pots EEPROM image, and any other code yields 0.
        /// </summary>
        public const int NLTL300MHZALCPOTVALUE = 0x01;
        public const int REF2400MHZALCPOTVALUE = 0x02;
        public const int NLTL2400MHZALCPOTVALUE1 = 0x03;
        public const int NLTL2400MHZALCPOTVALUE2 = 0x04;
        public const int LO4800MHZALCPOTVALUE = 0x05;
        public const int LO2400MHZALCPOTVALUE = 0x06;

        /// <summary>
        /// Tuning-curve polynomial coefficients, lowest order first; row n of the cal file lands in
        /// element n-1, and DetermineSlopeAtTuneVoltage differentiates them.
        /// </summary>
        protected double[] m_TuningCurveCoefficients;
        /// <summary>
        /// Last values sent to their latches; the int setters compare against these to skip writes
        /// when the value has not changed.
        /// </summary>
        private int m_NLTL300MALCRefVoltValue;
        private int m_NLTL2400MBiasVolt1Value;
        private int m_NLTL2400MBiasVolt2Value;
        private int m_Vco2400MAlcRefVoltValue;
        private bool m_DCTo2400MHzLoOutputAmp;
        private bool m_RF2400MHzLoOutputPath;
        /// <summary>
        /// Held in software only; Calculate4800MHZPllGainSetting uses it as a divisor term, and it
        /// starts at 0.
        /// </summary>
        private double m_PhaseDetSensitivity;
        /// <summary>
        /// Sixteen gain entries in dB searched by FindBestRatio; the winning index i becomes
        /// PLLGainDriveLevel i+1.
        /// </summary>
        private double[] m_rangeValues;
        /// <summary>
        /// Every latch field starts null and must be assigned before Bind, which calls Bind on each
        /// one without a null check.
        /// </summary>
        public Latch REFDB_InterruptsStatusLatch = null;
        public Latch REFDB_SRQ_StatusLatch = null;
        public Latch REFDB_InterruptsEnableLatch = null;
        public Latch REFDB_SRQ_EnableLatch = null;
        public Latch REFDB_InterruptsClearLatch = null;
        public Latch REFDB_RealTimeStatusLatch = null;
        public Latch REFDB_2400MPLLSteeringDisableLatch = null;
        public Latch REFDB_2400MPLLDACEnableLatch = null;
        public Latch REFDB_300MNltlAlcLevelDac = null;
        public Latch REFDB_2400MNltlLevelDac1 = null;
        public Latch REFDB_2400MNltlLevelDac2 = null;
        public Latch REFDB_2400MVcoLevelDac = null;
        public Latch REFDB_2400MLoAmpOnLatch = null;
        public Latch REFDB_2400MLoSwOnLatch = null;
        public Latch REFDB_CpldCodeRev = null;
        public EepromLatch REFDB_RefJTAGioPort = null;
        public EepromLatch REFDB_FaultDetLatch = null;
        public EepromLatch REFDB_PotsAdjustLatch = null;
        public EepromLatch REFDB_LoPhaseDetSenseLatch = null;

        /// <summary>
        /// EEPROM image layouts: both images hold a UInt64 at bytes 2-9; the 12-byte sense image
        /// keeps its word at bytes 10-11, and the 16-byte pots image keeps one byte per pot at
        /// 10-15.
        /// </summary>
        private const int LOPHASEDETSENSEBYTELEN = 12;
        private const int LOPHASEDETSENSEINDEX = 10;
        private const int SECONDLOPOTSEEPROMBYTELEN = 16;
        private const int NLTL300MHZALCINDEX = 10;
        private const int REF2400MHZALCINDEX = 11;
        private const int NLTL2400MHZALC1INDEX = 12;
        private const int NLTL2400MHZALC2INDEX = 13;
        private const int LO4800MHZALCINDEX = 14;
        private const int LO2400MHZALCINDEX = 15;

        private enum EepromCalDataEnum
        {
            NLTL300MHzALCPotIndex = 1,
            REF2400MHzALCPotIndex = 2,
            NLTL2400MHzALCPot1Index = 3,
            NLTL2400MHzALCPot2Index = 4,
            LO4800MHzALCPotIndex = 5,
            LO2400MHzALCPotIndex = 6,
            LoPhaseDetSenseIndex = 1,
            
            /// <summary>
            /// File numbers matched against fileN in ReadCalFile and WriteCalFile.
            /// </summary>
            FaultDetectiveFileNum = 614,
            LoPhaseDetSenseFileNum = 615,
            PotsAdjustFileNum = 616,
        }

        /// <summary>
        /// Sizes the coefficient array to 8 (a polynomial up to seventh order) and the range table
        /// to 16, so the cal-file handlers can index them before any data arrives; every entry
        /// starts at 0.
        /// </summary>
        public SecondLOPerf()
        {
            m_TuningCurveCoefficients = new double[8];
            m_rangeValues = new double[SECONDLOPOTSEEPROMBYTELEN];
            PhaseDetSensitivity = 0;
        }

        public override DROTuneSource DROTuneSelection
        {
            // Reads the mode from hardware rather than from a cached field: InternalPLL only when
            // both the steering-disable and DAC-enable latches read 0, StaticTune when either one
            // reads nonzero.
            get
            {
                byte intPLLCurrTuneSelection = 0x00;
                byte dacTunePLLCurrTuneSelection = 0x00;
                this.REFDB_2400MPLLSteeringDisableLatch.Get(ref intPLLCurrTuneSelection);
                this.REFDB_2400MPLLDACEnableLatch.Get(ref dacTunePLLCurrTuneSelection);
                if ((intPLLCurrTuneSelection == 0x00) && (dacTunePLLCurrTuneSelection == 0x00))
                {
                    return DROTuneSource.InternalPLL;
                }
                else
                    return DROTuneSource.StaticTune;
            }
            set
            {
                // Compares against the hardware readback from the getter. A latch pair left at 1
                // and 0 reads as StaticTune, so it is rewritten when InternalPLL is requested but
                // not when StaticTune is; m_sync forces the write.
                if ((this.DROTuneSelection != value) || m_sync)
                {
                    // m_DROTuneSelection takes the requested value and decides which mode gets
                    // written.
                    this.m_DROTuneSelection = value;
                    // Both latches are written together, 0 and 0 or 1 and 1; any other
                    // DROTuneSource value only updates the field and writes nothing.
                    switch (this.m_DROTuneSelection)
                    {
                        case DROTuneSource.InternalPLL:
                            this.REFDB_2400MPLLSteeringDisableLatch.Set(0x00,false);
                            this.REFDB_2400MPLLDACEnableLatch.Set(0x00, false);
                            break;
                        case DROTuneSource.StaticTune:
                            this.REFDB_2400MPLLSteeringDisableLatch.Set(0x01, false);
                            this.REFDB_2400MPLLDACEnableLatch.Set(0x01, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes its DAC only when the value changes or m_sync is true, so assigning the same
        /// value with m_sync set re-sends it; the three int setters below follow the same rule.
        /// </summary>
        public virtual int NLTL300MALCRefVoltValue
        {
            get
            {
                return m_NLTL300MALCRefVoltValue;
            }
            set
            {
                if ((m_NLTL300MALCRefVoltValue != value) || m_sync)
                {
                    m_NLTL300MALCRefVoltValue = value;
                    REFDB_300MNltlAlcLevelDac.Set(value, false);
                }
            }
        }

        public virtual int NLTL2400MBiasVolt1Value
        {
            get
            {
                return m_NLTL2400MBiasVolt1Value;
            }
            set
            {
                if ((m_NLTL2400MBiasVolt1Value != value) || m_sync)
                {
                    m_NLTL2400MBiasVolt1Value = value;
                    REFDB_2400MNltlLevelDac1.Set(value, false);
                }
            }
        }

        public virtual int NLTL2400MBiasVolt2Value
        {
            get
            {
                return m_NLTL2400MBiasVolt2Value;
            }
            set
            {
                if ((m_NLTL2400MBiasVolt2Value != value) || m_sync)
                {
                    m_NLTL2400MBiasVolt2Value = value;
                    REFDB_2400MNltlLevelDac2.Set(value, false);
                }
            }
        }

        public virtual int Vco2400MAlcRefVoltValue
        {
            get
            {
                return m_Vco2400MAlcRefVoltValue;
            }
            set
            {
                if ((m_Vco2400MAlcRefVoltValue != value) || m_sync)
                {
                    m_Vco2400MAlcRefVoltValue = value;
                    REFDB_2400MVcoLevelDac.Set(value, false);
                }
            }
        }

        public bool DCTo2400MHzLoOutputAmp
        {
            get
            {
                return m_DCTo2400MHzLoOutputAmp;
            }
            set
            {
                // Unlike the int setters, the bool setters write their latch on every assignment,
                // true as 1 and false as 0.
                m_DCTo2400MHzLoOutputAmp = value;
                this.REFDB_2400MLoAmpOnLatch.Set((value == true) ? 0x01 : 0x00, false);
            }
        }

        public bool RF2400MHzLoOutputPath
        {
            get
            {
                return m_RF2400MHzLoOutputPath;
            }
            set
            {
                m_RF2400MHzLoOutputPath = value;
                this.REFDB_2400MLoSwOnLatch.Set((value == true) ? 0x01 : 0x00, false);
            }
        }

        public virtual double PhaseDetSensitivity
        {
            get
            {
                return m_PhaseDetSensitivity;
            }
            set
            {
                // Only the field changes, because no latch holds this value; it takes effect the
                // next time Calculate4800MHZPllGainSetting runs.
                if ((m_PhaseDetSensitivity != value) || m_sync)
                {
                    m_PhaseDetSensitivity = value;
                }
            }
        }

        [AnalogDebugTestpoint("2ndLo300NltlALCDriveVolts")]
        public virtual double NLTL300ALCDriveVoltage
        {
            get
            {
                // Each readback here selects its mux code and passes its own factor to
                // ReadDiagADC: ALC drive readings pass 3.15, and detector readings pass the
                // inherited DiagMuxMultDetVoltageScaling.
                return ReadDiagADC(DiagMuxNLTL300ALCLatchValue, 3.15);
            }
        }

        [AnalogDebugTestpoint("2ndLo300NltlRFDetectorVolts")]
        public virtual double NLTL300RFDetectorVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxNLTL300RFLatchValue, DiagMuxMultDetVoltageScaling);
            }

        }

        [AnalogDebugTestpoint("2ndLo2400RefALCDriveVolts")]
        public virtual double Ref2400ALCDriveVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxRef2400ALCLatchValue, 3.15);
            }
        }

        [AnalogDebugTestpoint("2ndLo2400RefDetectorVoltage")]
        public virtual double Ref2400RFDetectorVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxRef2400RFLatchValue,DiagMuxMultDetVoltageScaling);
            }
        }

        [AnalogDebugTestpoint("2ndLo2400ALCDriveVoltage")]
        public virtual double Lo2400ALCDriveVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxLo2400ALCLatchValue, 3.15);
            }
        }

        [AnalogDebugTestpoint("2ndLo2400RFDetectorVoltage")]
        public virtual double Lo2400RFDetectorVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxLo2400RFLatchValue, DiagMuxMultDetVoltageScaling);
            }

        }

        [AnalogDebugTestpoint("2ndLo4800RFDetectorVoltage")]
        public virtual double Lo4800RFDetectorVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxLo4800RFLatchValue, DiagMuxMultDetVoltageScaling);
            }
        }

        [AnalogDebugTestpoint("2ndLo4800ALCDriveVoltage")]
        public virtual double Lo4800ALCDriveVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxLo4800ALCLatchValue, 3.15);
            }
        }

        [AnalogDebugTestpoint("2ndLoDRO4800TuneVoltage")]
        public override double DRO4800TuneVoltage
        {
            get
            {
                double tuneReadBack = 0.00;
                uint adcPayLoad = 0x00;

                // Reads ADC channel 2 directly and never writes DiagMuxLatch, so it leaves the mux
                // selection used by the channel-0 readbacks unchanged.
                DiagADCChan2Latch.Get(ref adcPayLoad);
                // convert to volts
                // same as "ReadDiagADC" except for the 6 V scaling.
                tuneReadBack = adcPayLoad * DiagADCCountToVoltScaling;
                tuneReadBack *= Diag2400MHzADCTuningVoltScaling;
                return tuneReadBack;
            }
        }

        public virtual ushort DaughterBoardControlCodeVersion
        {
            get
            {
                ushort controlCodeVersion = 0x00;
                // An unbound revision latch is not read, and the version reports 0.
                if (this.REFDB_CpldCodeRev.Bound == true)
                {
                    this.REFDB_CpldCodeRev.Get(ref controlCodeVersion);
                }
                return controlCodeVersion;
            }
        }
        #region HardwareBinding
        /// <summary>
        /// The cal-file handlers are attached only after every latch is bound. Each call adds
        /// another subscription, so a second Bind makes every handler run twice per change.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {              
            base.Bind(hwMgr);
            REFDB_InterruptsStatusLatch.Bind(hwMgr);
            REFDB_SRQ_StatusLatch.Bind(hwMgr);
            REFDB_InterruptsEnableLatch.Bind(hwMgr);
            REFDB_SRQ_EnableLatch.Bind(hwMgr);
            REFDB_InterruptsClearLatch.Bind(hwMgr);
            REFDB_RealTimeStatusLatch.Bind(hwMgr);
            REFDB_2400MPLLSteeringDisableLatch.Bind(hwMgr);
            REFDB_2400MPLLDACEnableLatch.Bind(hwMgr);
            REFDB_300MNltlAlcLevelDac.Bind(hwMgr);
            REFDB_2400MNltlLevelDac1.Bind(hwMgr);
            REFDB_2400MNltlLevelDac2.Bind(hwMgr);
            REFDB_2400MVcoLevelDac.Bind(hwMgr);
            REFDB_2400MLoAmpOnLatch.Bind(hwMgr);
            REFDB_2400MLoSwOnLatch.Bind(hwMgr);
            REFDB_CpldCodeRev.Bind(hwMgr);

            REFDB_RefJTAGioPort.Bind(hwMgr);
            REFDB_FaultDetLatch.Bind(hwMgr);
            REFDB_PotsAdjustLatch.Bind(hwMgr);
            REFDB_LoPhaseDetSenseLatch.Bind(hwMgr);

            AttachCalFileListeners();
        }
        #endregion
        /// <summary>
        /// The four pot properties declared here go through their setters, and their cached fields
        /// start at 0, so a stored pot value of 0 is not written unless m_sync is set. The two
        /// output switches are always written off because the bool setters write unconditionally.
        /// PLLGainDriveLevel holds 7 until a loop-bandwidth row recomputes it.
        /// </summary>
        public override void Init()
        {
            base.Init();
            this.NLTL300MALCRefVoltValue = ReadDigitalPotEEPROM(NLTL300MHZALCPOTVALUE);
            this.NLTL2400MBiasVolt1Value = ReadDigitalPotEEPROM(NLTL2400MHZALCPOTVALUE1);
            this.NLTL2400MBiasVolt2Value = ReadDigitalPotEEPROM(NLTL2400MHZALCPOTVALUE2);
            this.Vco2400MAlcRefVoltValue = ReadDigitalPotEEPROM(LO2400MHZALCPOTVALUE);
            this.DROALCPotValue = ReadDigitalPotEEPROM(LO4800MHZALCPOTVALUE);
            this.MultALCPotValue = ReadDigitalPotEEPROM(REF2400MHZALCPOTVALUE);
            this.DCTo2400MHzLoOutputAmp = false;
            this.RF2400MHzLoOutputPath = false;

            this.PLLGainDriveLevel = 0x07;

        }

        protected virtual void AttachCalFileListeners()
        {
            // A cal file that is missing or is not a BasicCalFile gives null from the as cast and
            // is skipped, which leaves its input at the default.
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("REFDBSecondLOPhaseDetSensitivity") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(REFDBSecondLOPhaseDetSensitivityRowChanged);
            }
            calFile = AlignDataFactory.Instance.GetCalFile("REFDBSecondLOPllGainRange") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(REFDBSecondLOPllGainRangeRowChanged);
            }
            calFile = AlignDataFactory.Instance.GetCalFile("SecondLOLoopBandwidth") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(SecondLOLoopBandwidthRowChanged);
            }

            calFile = AlignDataFactory.Instance.GetCalFile("SecondLOTuningCurve") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(SecondLOTuningCurveRowChanged);
            }
        }

        /// <summary>
        /// Turns sensitivity and tuning slope into a gain in dB and picks the nearest table entry.
        /// Example: sensitivity 0.5 and the default slope 100000 give 100000/50000 = 2, then
        /// 2/5.53392 ≈ 0.3614, then 20·log10 ≈ -8.84 dB. Against ranges [0, -6, -12, rest 0] the
        /// distances are 8.84, 2.84 and 3.16, so index 1 wins and the level becomes 2. With
        /// sensitivity 0 the gain comes out infinite or NaN, index 0 is kept, and the level becomes
        /// 1.
        /// </summary>
        protected override void Calculate4800MHZPllGainSetting()
        {
            double gainCalc = 0.00;
            double gaindb = 0.00;
            double m_SlopeDeg = DetermineSlopeAtTuneVoltage();
            RatioIndex ratioIndex = new RatioIndex();

            gainCalc = 100000 / (PhaseDetSensitivity * m_SlopeDeg);
            gainCalc /= 5.53392; // change gain resolution from degree/volts to value are in dB/V    
            gaindb = 20 * Math.Log10(gainCalc);
            ratioIndex = FindBestRatio(gaindb);
            // +1 to compensate 
            PLLGainDriveLevel = (ratioIndex.Index + 1);

        }

        /// <summary>
        /// The mux must be set before channel 0 is read, because that one channel carries whichever
        /// signal the mux selects. The result is counts × DiagADCCountToVoltScaling × scalingValue;
        /// for example, 1000 counts at a factor of 0.001 with scaling 3.15 give 3.15 V.
        /// </summary>
        protected virtual double ReadDiagADC(int diagMuxSelection,double scalingValue)
        {
            double rtnValue = 0.00;
            uint adcPayLoad = 0x00;
            DiagMuxLatch.Set(diagMuxSelection, false);
            DiagADCChan0Latch.Get(ref adcPayLoad);
            // convert to volts
            rtnValue = adcPayLoad * DiagADCCountToVoltScaling;
            rtnValue *= scalingValue;

            return rtnValue;
        }


        /// <summary>
        /// Any row above 0 overwrites the sensitivity, so when several rows arrive the last one
        /// wins, and row 0 is ignored. The gain is not recomputed here; it follows on the next
        /// loop-bandwidth change.
        /// </summary>
        protected void REFDBSecondLOPhaseDetSensitivityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            double thisValue = e.Value;
            int arrayIndex = e.Index;
            if (arrayIndex > 0x00)
            {
                PhaseDetSensitivity = thisValue;
            }

        }

        /// <summary>
        /// Unlike the other handlers, this one accepts row 0: rows 0-15 map straight to table
        /// entries, and any other index is dropped.
        /// </summary>
        protected void REFDBSecondLOPllGainRangeRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int arrayIndex = e.Index;
            double thisValue = e.Value;
            if ((m_rangeValues != null) && (arrayIndex >= 0x00) && (arrayIndex < m_rangeValues.Length))
            {
                m_rangeValues[arrayIndex] = thisValue;
            }

        }

        /// <summary>
        /// Rows 1-8 fill coefficients 0-7 (row n goes to element n-1); row 0 is ignored.
        /// </summary>
        protected virtual void SecondLOTuningCurveRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int arrayIndex = e.Index;
            double thisValue = e.Value;

            if (arrayIndex > 0x00)
            {
                m_TuningCurveCoefficients[arrayIndex - 1] = thisValue;
            }
        }

        /// <summary>
        /// This is the one handler that triggers a recalculation. It stores the row as the tune
        /// voltage and then recomputes the gain from the current coefficients, range table and
        /// sensitivity, so those files must be loaded first for the result to reflect them.
        /// </summary>
        protected void SecondLOLoopBandwidthRowChanged(object sender, CalFileChangedEventArgs e)
        {
            double thisValue = e.Value;
            int arrayIndex = e.Index;

            if (arrayIndex > 0x00)
            {
                DROTuneVoltage = thisValue;
                Calculate4800MHZPllGainSetting();
            }
        }

        /// <summary>
        /// Linear nearest-value search by absolute difference. The strict greater-than keeps the
        /// earlier index on ties, so an all-zero table returns index 0. Ratio holds the winning
        /// distance.
        /// </summary>
        protected RatioIndex FindBestRatio(double gainValue)
        {
            RatioIndex ratioIndex = new RatioIndex();
            double atTunedPoint = 0.00;
            for (int i = 0; i < m_rangeValues.Length; i++)
            {
                if (i == 0)
                {
                    ratioIndex.Index = i;
                    ratioIndex.Ratio = Math.Abs(gainValue - m_rangeValues[i]);
                }
                else
                {
                    atTunedPoint = Math.Abs(gainValue - m_rangeValues[i]);
                    if (ratioIndex.Ratio > atTunedPoint)
                    {
                        ratioIndex.Ratio = atTunedPoint;
                        ratioIndex.Index = i;
                    }
                }
            }
            return ratioIndex;
        }

        /// <summary>
        /// Evaluates the tuning polynomial's derivative, the sum of k·c[k]·v^(k-1) for k = 1..7, at
        /// the current DROTuneVoltage; for example, c[1]=2, c[2]=3 and v=0.5 give 2 + 2·3·0.5 = 5.
        /// A zero derivative or a zero tune voltage returns 100000.
        /// </summary>
        private double DetermineSlopeAtTuneVoltage()
        {
            double yPrimeValue = 0.00;
            double thisTuneValue = DROTuneVoltage;
            int polyIndex = 0x01;

            for (int i = 0x01; i < m_TuningCurveCoefficients.Length; i++)
            {
                yPrimeValue += ((m_TuningCurveCoefficients[i] * polyIndex) * Math.Pow(thisTuneValue, polyIndex - 1));
                polyIndex += 0x01;
            }

            if ((yPrimeValue == 0.00) || (thisTuneValue == 0.00))
            {
                return 100000;
            }
            else
            {
                return yPrimeValue;
            }
        }

        /// <summary>
        /// Reads one byte from the pots EEPROM latch at the offset PotsData uses for the same pot;
        /// an unknown selector leaves the buffer at 0 and returns 0.
        /// </summary>
        private int ReadDigitalPotEEPROM(int digPotSelection)
        {
            byte[] eepromData = new byte[1];

            switch (digPotSelection)
            {
                case NLTL300MHZALCPOTVALUE:
                    REFDB_PotsAdjustLatch.Get(1, eepromData, NLTL300MHZALCINDEX);
                    break;
                case REF2400MHZALCPOTVALUE:
                    REFDB_PotsAdjustLatch.Get(1, eepromData, REF2400MHZALCINDEX);
                    break;
                case NLTL2400MHZALCPOTVALUE1:
                    REFDB_PotsAdjustLatch.Get(1, eepromData, NLTL2400MHZALC1INDEX);
                    break;
                case NLTL2400MHZALCPOTVALUE2:
                    REFDB_PotsAdjustLatch.Get(1, eepromData, NLTL2400MHZALC2INDEX);
                    break;
                case LO4800MHZALCPOTVALUE:
                    REFDB_PotsAdjustLatch.Get(1, eepromData, LO4800MHZALCINDEX);
                    break;
                case LO2400MHZALCPOTVALUE:
                    REFDB_PotsAdjustLatch.Get(1, eepromData, LO2400MHZALCINDEX);
                    break;
            }

            return eepromData[0];
        }


        #region NVDataReadWrite
        /// <summary>
        /// Dispatches on the file number. An unsupported number is only traced at Information level
        /// and the call returns normally, so the caller gets no error.
        /// </summary>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)EepromCalDataEnum.PotsAdjustFileNum:
                    WritePotsAdjust(file);
                    break;
                case (int)EepromCalDataEnum.FaultDetectiveFileNum:
                    WriteFaultDetectiveData(file,this.REFDB_FaultDetLatch);
                    break;
                case (int)EepromCalDataEnum.LoPhaseDetSenseFileNum:
                    WriteLoPhaseDetSenseAdjust(file);
                    break;

                default:
                    PhysicsTrace.Trace(TraceEventType.Information, "GenovaFrequencyReference::WriteCalFile: File number {0} not supported", fileN);
                    break;
            }
        }

        /// <summary>
        /// Same dispatch as WriteCalFile, filling the file from EEPROM instead.
        /// </summary>
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {
            switch (fileN)
            {
                case (int)EepromCalDataEnum.PotsAdjustFileNum:
                    ReadPotsAdjust(file);
                    break;
                case (int)EepromCalDataEnum.FaultDetectiveFileNum:
                    ReadFaultDetectiveData(file, this.REFDB_FaultDetLatch);
                    break;
                case (int)EepromCalDataEnum.LoPhaseDetSenseFileNum:
                    ReadLoPhaseDetSenseAdjust(file);
                    break;

                default:
                    PhysicsTrace.Trace(TraceEventType.Information, "GenovaFrequencyReference::ReadCalFile: File number {0} not supported", fileN);
                    break;
            }
        }

        /// <summary>
        /// Requires exactly seven indices, one per field. A wrong count throws before anything is
        /// built, and an index above 6 throws inside the loop; both happen before the EEPROM write.
        /// </summary>
        private void WritePotsAdjust(BasicCalFile file)
        {
            if ((file.Indices == null) ||
                (file.Indices.Count != 7))
            {
                string msg;
                msg = string.Format("GenovaFrequencyReference::WritePotsAdjust: {0}; DataTable count error", file.FileName);
                throw new System.Exception(msg);
            }
            PotsData potsData = new PotsData(this.REFDB_PotsAdjustLatch);
            foreach (int index in file.Indices)
            {
                double tempValue = file[index];
                switch (index)
                {
                    case 0:
                        // Row 0 carries the timestamp as a double and is converted into the UInt64
                        // form the image stores.
                        potsData.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(tempValue, EepromConverter.EepromDataType.UInt64);
                        break;
                    case 1:
                        // Pot rows are cast to byte, which drops any fraction, so 12.7 stores 12.
                        potsData.Nltl300MHzAlcPot = (Byte)tempValue;
                        break;
                    case 2:
                        potsData.Ref2400MHzAlcPot = (Byte)tempValue;
                        break;
                    case 3:
                        potsData.Nltl2400MHzAlc1Pot = (Byte)tempValue;
                        break;
                    case 4:
                        potsData.Nltl2400MHzAlc2Pot = (Byte)tempValue;
                        break;
                    case 5:
                        potsData.Lo4800MHzAlcPot = (Byte)tempValue;
                        break;
                    case 6:
                        potsData.Lo2400MHzAlcPot = (Byte)tempValue;
                        break;
                    default:
                        {
                            string msg;
                            msg = string.Format("GenovaFrequencyReference::WritePotsAdjust: {0}; DataTable overflow", file.FileName);
                            throw new System.Exception(msg);
                        }
                }
            }
            // The checksum is computed only after every field is set, and it is stored in network
            // byte order; the read side converts it back with NetworkToHostOrder before comparing.
            potsData.CheckSum = IPAddress.HostToNetworkOrder(potsData.ComputeCheckSum());
            potsData.Write();
        }

        /// <summary>
        /// The stored checksum is checked before the file is touched, so a corrupt image throws and
        /// leaves every row unchanged.
        /// </summary>
        private void ReadPotsAdjust(BasicCalFile file)
        {
            if ((file.Indices == null) ||
                (file.Indices.Count != 7))
            {
                string msg;
                msg = string.Format("GenovaFrequencyReference::ReadPotsAdjust: {0}; DataTable count error", file.FileName);
                throw new System.Exception(msg);
            }

            PotsData potsData = new PotsData(this.REFDB_PotsAdjustLatch);
            potsData.Read();
            if (IPAddress.NetworkToHostOrder(potsData.CheckSum) != potsData.ComputeCheckSum())
            {
                string msg = string.Format("GenovaFrequencyReference::ReadPotsAdjust: {0} Checksum failure", this.REFDB_PotsAdjustLatch.Name);
                throw new System.Exception(msg);
            }
            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file[index] = EepromConverter.ConvertEepromDataToCalData(potsData.DateTime);
                        break;
                    case 1:
                        file[index] = potsData.Nltl300MHzAlcPot;
                        break;
                    case 2:
                        file[index] = potsData.Ref2400MHzAlcPot;
                        break;
                    case 3:
                        file[index] = potsData.Nltl2400MHzAlc1Pot;
                        break;
                    case 4:
                        file[index] = potsData.Nltl2400MHzAlc2Pot;
                        break;
                    case 5:
                        file[index] = potsData.Lo4800MHzAlcPot;
                        break;
                    case 6:
                        file[index] = potsData.Lo2400MHzAlcPot;
                        break;
                    default:
                        {
                            string msg;
                            msg = string.Format("GenovaFrequencyReference::ReadPotsAdjust: {0}; DataTable overflow", file.FileName);
                            throw new System.Exception(msg);
                        }
                }
            }
        }

        /// <summary>
        /// Follows the same count, checksum and write pattern as WritePotsAdjust with two rows: row
        /// 0 is the timestamp and row 1 is the sense value.
        /// </summary>
        protected void WriteLoPhaseDetSenseAdjust(BasicCalFile file)
        {
            if ((file.Indices == null) ||
                (file.Indices.Count != 2))
            {
                string msg;
                msg = string.Format("GenovaFrequencyReference::WriteLoPhaseDetSenseAdjust: {0}; DataTable count error", file.FileName);
                throw new System.Exception(msg);
            }
            LoPhaseDetSenseData loPhaseDetSenseData = new LoPhaseDetSenseData(this.REFDB_LoPhaseDetSenseLatch);
            foreach (int index in file.Indices)
            {
                double tempValue = file[index];
                switch (index)
                {
                    case 0:
                        loPhaseDetSenseData.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(tempValue, EepromConverter.EepromDataType.UInt64);
                        break;
                    case 1:
                        LogicalMeasHW.Int16ToUInt16 tempCast = new LogicalMeasHW.Int16ToUInt16();
                        // Scales to ten-thousandths and rounds half up: 0.12347 becomes 1234.7 +
                        // 0.5 = 1235.2, which truncates to 1235.
                        tempCast.UInt16Field = (UInt16)(tempValue * 10000 + .5);
                        // HostToNetworkOrder has only signed overloads, so the bits are swapped
                        // through Int16Field and taken back as unsigned; on a little-endian host
                        // 1235 (0x04D3) becomes 0xD304.
                        tempCast.Int16Field = IPAddress.HostToNetworkOrder(tempCast.Int16Field);
                        loPhaseDetSenseData.LoPhaseDetSense = tempCast.UInt16Field;
                        break;

                    default:
                        {
                            string msg;
                            msg = string.Format("GenovaFrequencyReference::WriteLoPhaseDetSenseAdjust: {0}; DataTable overflow", file.FileName);
                            throw new System.Exception(msg);
                        }
                }
            }
            loPhaseDetSenseData.CheckSum = IPAddress.HostToNetworkOrder(loPhaseDetSenseData.ComputeCheckSum());
            loPhaseDetSenseData.Write();
        }
        /// <summary>
        /// Reads the contents of the file from EEPROM and puts
        /// them in the DataTable
        /// </summary>
        /// <param name="file">data object</param>
        protected void ReadLoPhaseDetSenseAdjust(BasicCalFile file)
        {
            if ((file.Indices == null) ||
    (file.Indices.Count != 2))
            {
                string msg;
                msg = string.Format("GenovaFrequencyReference::ReadLoPhaseDetSenseAdjust: {0}; DataTable count error", file.FileName);
                throw new System.Exception(msg);
            }

            LoPhaseDetSenseData loPhaseDetSenseData = new LoPhaseDetSenseData(this.REFDB_LoPhaseDetSenseLatch);
            loPhaseDetSenseData.Read();
            if (IPAddress.NetworkToHostOrder(loPhaseDetSenseData.CheckSum) != loPhaseDetSenseData.ComputeCheckSum())
            {
                string msg = string.Format("GenovaFrequencyReference::ReadLoPhaseDetSenseAdjust: {0} Checksum failure", this.REFDB_LoPhaseDetSenseLatch.Name);
                throw new System.Exception(msg);
            }
            foreach (int index in file.Indices)
            {
                if (index == 0)
                {
                    file[index] = EepromConverter.ConvertEepromDataToCalData(loPhaseDetSenseData.DateTime);
                }
                else if (index == 1)
                {
                    LogicalMeasHW.Int16ToUInt16 tempCast = new LogicalMeasHW.Int16ToUInt16();
                    tempCast.UInt16Field = loPhaseDetSenseData.LoPhaseDetSense;
                    tempCast.Int16Field = IPAddress.NetworkToHostOrder(tempCast.Int16Field);
                    // Undoes the write-side swap and scaling, so a stored 1235 reads back as
                    // 0.1235.
                    file[index] = (double)tempCast.UInt16Field / 10000;
                }
                else
                {
                    string msg = string.Format("GenovaFrequencyReference::ReadLoPhaseDetSenseAdjust: {0}; DataTable overflow", file.FileName);
                    throw new System.Exception(msg);
                }
            }
        }
        #endregion
        #region NestedClasses

        /// <summary>
        /// Twelve-byte image; Synchronize copies between the fields and m_EepromData in the
        /// requested direction and does not touch bytes 0-1.
        /// </summary>
        private class LoPhaseDetSenseData : EepromCalData
        {
            public UInt64 DateTime;
            public UInt16 LoPhaseDetSense;

            public LoPhaseDetSenseData(EepromLatch eepromLatch) : base(eepromLatch, LOPHASEDETSENSEBYTELEN) { }

            public override void Synchronize(EepromCalData.EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalData.EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // BitConverter uses host byte order, so DateTime is stored as the host lays it
                    // out, while the sense word arrives already swapped by the caller.
                    DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    LoPhaseDetSense = BitConverter.ToUInt16(m_EepromData, LOPHASEDETSENSEINDEX);
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(LoPhaseDetSense), 0, m_EepromData, LOPHASEDETSENSEINDEX, 2);
                }
            }
        }

        /// <summary>
        /// Sixteen-byte image with DateTime at bytes 2-9 and one byte per pot at 10-15, the same
        /// offsets that ReadDigitalPotEEPROM reads.
        /// </summary>
        private class PotsData : EepromCalData
        {
            public UInt64 DateTime;
            public Byte Nltl300MHzAlcPot;
            public Byte Ref2400MHzAlcPot;
            public Byte Nltl2400MHzAlc1Pot;
            public Byte Nltl2400MHzAlc2Pot;
            public Byte Lo4800MHzAlcPot;
            public Byte Lo2400MHzAlcPot;

            public PotsData(EepromLatch eepromLatch) : base(eepromLatch, SECONDLOPOTSEEPROMBYTELEN) { }

            public override void Synchronize(EepromCalData.EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalData.EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    Nltl300MHzAlcPot = m_EepromData[NLTL300MHZALCINDEX];
                    Ref2400MHzAlcPot = m_EepromData[REF2400MHZALCINDEX];
                    Nltl2400MHzAlc1Pot = m_EepromData[NLTL2400MHZALC1INDEX];
                    Nltl2400MHzAlc2Pot = m_EepromData[NLTL2400MHZALC2INDEX];
                    Lo4800MHzAlcPot = m_EepromData[LO4800MHZALCINDEX];
                    Lo2400MHzAlcPot = m_EepromData[LO2400MHZALCINDEX];
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, 8);
                    // BitConverter has no byte overload, so each pot is widened to a two-byte
                    // short and only its first byte is copied; on a little-endian host that byte
                    // is the pot value.
                    Buffer.BlockCopy(BitConverter.GetBytes(Nltl300MHzAlcPot), 0, m_EepromData, NLTL300MHZALCINDEX, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Ref2400MHzAlcPot), 0, m_EepromData, REF2400MHZALCINDEX, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Nltl2400MHzAlc1Pot), 0, m_EepromData, NLTL2400MHZALC1INDEX, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Nltl2400MHzAlc2Pot), 0, m_EepromData, NLTL2400MHZALC2INDEX, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Lo4800MHzAlcPot), 0, m_EepromData, LO4800MHZALCINDEX, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes(Lo2400MHzAlcPot), 0, m_EepromData, LO2400MHZALCINDEX, 1);

                }
            }
        }

        #endregion

    }
}
