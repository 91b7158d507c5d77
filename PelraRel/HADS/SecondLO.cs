/*
 * Controls the second LO board through hardware latches: output enables, DRO tune source and
 * static level, PLL gain, two ALC DAC settings, and a diagnostic mux read back through ADC channel
 * latches. Most setters write their latch only when the value changes, unless m_sync is set. Init
 * raises m_sync so that every setting is forced out once, then lowers it. Diagnostic properties
 * route each reading through ReadDiagADC, which selects a mux input, reads counts and scales them
 * to volts, and Init also seeds the ALC DACs from EEPROM bytes.
 */
using System;
using System.IO;
using HwMgr;
using HwMgr.Devices;
using HADS;

using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	public class SecondLO : LogicalMeasHW
	{
		public enum DROTuneSource {InternalPLL, StaticTune};

        //diagnostic voltages
		public const double DiagADCCountToVoltScaling = 0.00122073;				//Counts : 16bits/full scale : 80V = 2^16/80V = 1 count : 0.00122073V
		
		/// <summary>
		/// Each mux test point pairs a value written to DiagMuxLatch with a multiplier applied
		/// after the count-to-volt conversion.
		/// </summary>
		public const double DiagMuxMultDetVoltageScaling = 0.1078;
		public const int DiagMuxMultDetLatchValue = 10;							//Latch Value for 2ndLO Mult Det. test
		public const double DiagMuxMultALCVoltageScaling = 3.15;
		public const int DiagMuxMultALCLatchValue = 11;							//Latch Value for 2ndLO Mult ALC test

		public const double DiagMuxDRODetVoltageScaling = 0.1508;
		public const int DiagMuxDRODetLatchValue = 13;																		//Latch Value for DRO 4.8 GHz Det. test
		public const double DiagMuxDROALCVoltageScaling = 3.15;
		public const int DiagMuxDROALCLatchValue = 14;																		//Latch Value for DRO 4.8 GHz ALC test

        /// <summary>
        /// These selections are read with unit scaling or their own factor; 7 is the only selection
        /// that ReadDiagADC reads from channel 0.
        /// </summary>
        public const int DiagMuxMult600LatchValue = 7;
        public const int DiagMuxMult2400LatchValue = 9;
        public const int DiagMuxMult4800LatchValue = 12;
        public const int DiagMuxDROTuneVoltageLatchValue = 15;
        public const double DiagMuxDROTuneVoltageScaling = 6;

        /// <summary>
        /// Selectors for ReadDigitalPotEEPROM: 1 reads the DRO ALC EEPROM latch, 2 reads the REF
        /// ALC EEPROM latch.
        /// </summary>
        public const int DRO4800MHZALCPOTVALUE = 1;
        public const int REF4800MHZALC = 2;

        public bool FilterMarginFlag;

		//Diagnostic subsystem latches
		public Latch DiagADCChan0Latch;								//LMX1162 MUXout
		public Latch DiagADCChan1Latch;								//VTUNE
		public Latch DiagADCChan2Latch;								//2ND LO DET
		public Latch DiagADCChan3Latch;								//TRACKNG_GEN_LO REF
		public Latch DiagADCChan7Latch;
		public Latch DiagMuxLatch;

        public Latch MainOutputAmp;
        public Latch MainOutputSwitch;
        public Latch AuxOutAAmp;
        public Latch AuxOutASwitch;

            //Added for 4.8GHz 2nd LO board
            public Latch DRO4800LevelLatch;
            public Latch DROTuneSelectLatch;
            public Latch PLLGainLevelLatch;
            public Latch Latch4800MHZDROALCDac;
            public EepromLatch Latch4800MHZDROALCEeprom;
            public Latch Latch4800MHZREFALCDac;
            public EepromLatch Latch4800MHZREFALCEeprom;

		protected DROTuneSource m_DROTuneSelection;

		private int m_MultALCPotValue, m_DROALCPotValue;

        private bool m_SecondLOMainOutput;
        private bool m_SecondLOAuxOutA;
        private int m_DRO4800StaticTuneDriveLevel;
        private int m_PLLGainDriveLevel;

        private double m_DROTuneVoltage;
		
		public SecondLO()
		{
		}

        #region Diagnostic Test Points

        /// <summary>
        /// Selection 15 scaled by 6: 4096 counts give 4096 × 0.00122073 ≈ 5.0 V, times 6 ≈ 30.0 V.
        /// Init samples this and stores it in a cal file.
        /// </summary>
        [AnalogDebugTestpoint("2ndLoDRO4800TuneVolt")]
        public virtual double DRO4800TuneVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxDROTuneVoltageLatchValue, DiagMuxDROTuneVoltageScaling);
            }
        }

        /// <summary>
        /// The three multiplier readings use scale 1, so each result is just counts times
        /// 0.00122073.
        /// </summary>
        [AnalogDebugTestpoint("2ndLoMult2400DCVoltage")]
        public double Mult2400DCVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxMult2400LatchValue, 1);
            }
        }
        [AnalogDebugTestpoint("2ndLoMult4800DCVoltage")]
        public double Mult4800DCVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxMult4800LatchValue, 1);
            }
        }
        [AnalogDebugTestpoint("2ndLoMult600DCVoltage")]
        public double Mult600DCVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxMult600LatchValue, 1);
            }
        }

        /// <summary>
        /// Example: 4096 counts gives about 5.0 V, times 0.1078 ≈ 0.539.
        /// </summary>
        [AnalogDebugTestpoint("2ndLoMultDetectorVoltage")]
        public double MultDetectorVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxMultDetLatchValue, DiagMuxMultDetVoltageScaling);
            }
        }

        //Diagnostic voltages
        [AnalogDebugTestpoint("2ndLoMultALCDriveVoltage")]
        public double MultALCDriveVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxMultALCLatchValue, DiagMuxMultALCVoltageScaling);
            }
        }

        [AnalogDebugTestpoint("2ndLoDRODetectorVoltage")]
        public double DRODetectorVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxDRODetLatchValue, DiagMuxDRODetVoltageScaling);
            }
        }

        [AnalogDebugTestpoint("2ndLoDROALCDriveVoltage")]
        public double DROALCDriveVoltage
        {
            get
            {
                return ReadDiagADC(DiagMuxDROALCLatchValue, DiagMuxDROALCVoltageScaling);
            }
        }
        #endregion

		/// <summary>
		/// The actual DRO4800 Static Tune level for this transaction
		/// </summary>
		public int DRO4800StaticTuneDriveLevel
		{
			get { return m_DRO4800StaticTuneDriveLevel; }
			// Writes DRO4800LevelLatch only on a change or while m_sync is set, so a repeated
			// value normally skips the hardware write; the setters below use the same guard.
			set
			{
				if(m_DRO4800StaticTuneDriveLevel != value || m_sync)
				{
					m_DRO4800StaticTuneDriveLevel = value;
					DRO4800LevelLatch.Set(value);
				}
			}
		}
		
        /// <summary>
        /// The actual Mult ALC POt value for this transaction
        /// </summary>
        public int MultALCPotValue
        {
            get { return m_MultALCPotValue; }
            // Writes the REF ALC DAC latch; Init seeds it from the REF ALC EEPROM byte.
            set
            {
                if (m_MultALCPotValue != value || m_sync)
                {
                    m_MultALCPotValue = value;
                    Latch4800MHZREFALCDac.Set(value);
                }
            }
        }

		/// <summary>
		/// The actual DRO tune source for this transaction
		/// </summary>
		public virtual DROTuneSource DROTuneSelection
		{
			get { return m_DROTuneSelection; }
			// InternalPLL writes 0 and StaticTune writes 3; any other value updates the field but
			// writes no latch.
			set
			{
				if(m_DROTuneSelection != value || m_sync)
				{
					m_DROTuneSelection = value;

                    switch (m_DROTuneSelection)
                    {
                        case DROTuneSource.InternalPLL:
                            DROTuneSelectLatch.Set(0);      //Digital Data = 000;
                            break;
                        case DROTuneSource.StaticTune:
                            DROTuneSelectLatch.Set(3);      //Digital Data = 011;
                            break;
                    }
				}
			}
		}
        /// <summary>
        /// The actual DRO ALC POt value for this transaction
        /// </summary>
        public int DROALCPotValue
        {
            get { return m_DROALCPotValue; }
            set
            {
                // Writes the DRO ALC DAC latch; Init seeds it from the DRO ALC EEPROM byte.
                if (m_DROALCPotValue != value || m_sync)
                {
                    m_DROALCPotValue = value;
                    Latch4800MHZDROALCDac.Set(value);
                }
            }
        }


        /// <summary>
        /// True shuts off the output, this is used for 4xLO as a CAL_LO, and is 
        /// not related to power control
        /// </summary>
        public virtual bool SecondLOMainOutput
        {
            get { return m_SecondLOMainOutput; }
            // Writes the same 1 or 0 to both the amp and switch latches, so the two always move
            // together; SecondLOAuxOutA does the same for its pair.
            set 
            {
                if (m_SecondLOMainOutput != value || m_sync)
                {
                    m_SecondLOMainOutput = value;
                    MainOutputAmp.Set((value) ? 1 : 0);
                    MainOutputSwitch.Set((value) ? 1 : 0);
                }
            }
        }

        public virtual bool SecondLOAuxOutA
        {
            get { return m_SecondLOAuxOutA; }
            set
            {
                if (m_SecondLOAuxOutA != value || m_sync)
                {
                    m_SecondLOAuxOutA = value;
                    AuxOutAAmp.Set((value) ? 1 : 0);
                    AuxOutASwitch.Set((value) ? 1 : 0);
                }
            }
        }


        public virtual int PLLGainDriveLevel
        {
            get { return m_PLLGainDriveLevel; }
            set
            {
                if (m_PLLGainDriveLevel != value || m_sync)
                {
                    m_PLLGainDriveLevel = value;
                    PLLGainLevelLatch.Set(value);
                }
            }
        }
        
        /// <summary>
        /// The actual DRO tune voltage for this transaction
        /// </summary>
        public double DROTuneVoltage
        {
            get { return m_DROTuneVoltage; }
            // Only stores the value; no latch is written.
            set
            {
                if (m_DROTuneVoltage != value || m_sync)
                {
                    m_DROTuneVoltage = value;
                }
            }
        }


        /// <summary>
        /// The base returns null here and false for TuningCurveCoefficientsValid, so callers must
        /// allow for a missing cal file unless a derived class overrides.
        /// </summary>
        public virtual BasicCalFile TuningCurveEepromCalFile
        {
            get { return null; }
        }

        public virtual bool TuningCurveCoefficientsValid
        {
            get { return (false); }
        }


        /// <summary>
        /// Must run before Init, which writes and reads through every latch bound here.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            //Diagnostic subsystem
            DiagADCChan0Latch.Bind(hwMgr); DiagADCChan1Latch.Bind(hwMgr); DiagADCChan2Latch.Bind(hwMgr); DiagADCChan3Latch.Bind(hwMgr);
            DiagADCChan7Latch.Bind(hwMgr);
            DiagMuxLatch.Bind(hwMgr);

            MainOutputAmp.Bind(hwMgr);
            MainOutputSwitch.Bind(hwMgr);
            AuxOutAAmp.Bind(hwMgr);
            AuxOutASwitch.Bind(hwMgr);

            //Added for 4.8GHz 2nd LO board
            DRO4800LevelLatch.Bind(hwMgr);
            DROTuneSelectLatch.Bind(hwMgr);
            PLLGainLevelLatch.Bind(hwMgr);
            Latch4800MHZDROALCDac.Bind(hwMgr);
            Latch4800MHZDROALCEeprom.Bind(hwMgr);
            Latch4800MHZREFALCDac.Bind(hwMgr);
            Latch4800MHZREFALCEeprom.Bind(hwMgr);
        }


        /// <summary>
        /// m_sync is raised first because the change guards would otherwise skip writes whose
        /// cached field already matches: false for the outputs, and InternalPLL as the enum's zero
        /// value.
        /// </summary>
        public override void Init()
        {
            m_sync = true;

            SecondLOMainOutput = false;
            SecondLOAuxOutA = false;

            DROTuneSelection = DROTuneSource.InternalPLL;

            DRO4800StaticTuneDriveLevel = 2000;            //Hex(07D0) = Dec(2000);
            // Runs after the tune source and static level are written, reads the tune voltage
            // through the diagnostic mux, and stores it in the SecondLOLoopBandwidth cal file.
            Store4800MHzTuneVoltage(DRO4800TuneVoltage);

            PLLGainDriveLevel = 4;

            // Virtual; in this class it writes the same level 4 again, so an override can replace
            // the value just written.
            Calculate4800MHZPllGainSetting();                   //Set PLL LOOP Gain for 4GHz+ LO Output

            // Each EEPROM byte, 0 to 255, becomes the initial DAC value.
            MultALCPotValue = ReadDigitalPotEEPROM(REF4800MHZALC);
            DROALCPotValue = ReadDigitalPotEEPROM(DRO4800MHZALCPOTVALUE);

            // Restores change-only writes for later property sets.
            m_sync = false;
        }


		#region Public Methods
		public override void WriteCalFile(int fileN, BasicCalFile file)
		{ }
		public override void ReadCalFile(int fileN, BasicCalFile file)
		{ }

        public virtual void SetupSecondLOFreq(double secondLOFreq)
        { }

		#endregion

        #region Private Methods


        protected virtual void Calculate4800MHZPllGainSetting()
        {
            PLLGainDriveLevel = 4;
        }

        /// <summary>
        /// This method is used to store the 2nd LO Tune Voltage.  This voltage "tunes" the
        /// 2nd LO and is set in EE as a function of frequency.
        /// </summary>
        /// <param name="arg"></param>
        private void Store4800MHzTuneVoltage(double arg)
        {
            // If the factory returns nothing that is a BasicCalFile, the voltage is not stored;
            // otherwise it goes into entry 1.
            BasicCalFile file = AlignDataFactory.Instance.GetCalFile("SecondLOLoopBandwidth") as BasicCalFile;
            if (file != null)
            {
                file.SetValue(1, arg, true);
            }
        }

        #endregion

        #region File IO

        private void ReferencePotentiometersRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int i = e.Index;
            int val = (int)e.Value;

            switch (i)
            {
                case 2:
                    break;
                case 3:
                    break;
            }
        }



        #endregion

        #region Read diag values


        /// <summary>
        /// Selects the mux input first, then reads counts: selection 7 from channel 0, every other
        /// selection from channel 1. Volts are counts × 0.00122073 × scalingValue; for example,
        /// 1000 counts gives 1.22 V, times 3.15 ≈ 3.85 for the ALC drive readings.
        /// </summary>
        private double ReadDiagADC(int diagMuxSelection, double scalingValue)
        {
            double val = 0;
            uint adc_counts = 0;

            DiagMuxLatch.Set(diagMuxSelection);

            switch (diagMuxSelection)
            {
                case DiagMuxMult600LatchValue:
                    DiagADCChan0Latch.Get(ref adc_counts);
                    break;
                default:
                    DiagADCChan1Latch.Get(ref adc_counts);
                    break;
            }

            val = adc_counts * DiagADCCountToVoltScaling;
            val = val * scalingValue;
            return val;
        }



        /// <summary>
        /// Reads one EEPROM byte from the latch chosen by digPotSelection and returns it as 0 to
        /// 255; any other selector leaves the new array's zero in place and returns 0.
        /// </summary>
        private int ReadDigitalPotEEPROM(int digPotSelection)
        {
            byte[] pot_data = new byte[1];

            switch (digPotSelection)
            {
                case DRO4800MHZALCPOTVALUE:      // DRO4800MHZALCPOT is pot #1
                    Latch4800MHZDROALCEeprom.Get(1, pot_data, 0);
                    break;
                case REF4800MHZALC:      // REF4800MHZALC is the pot #2 on the schematic
                    Latch4800MHZREFALCEeprom.Get(1, pot_data, 0);
                    break;
                default:
                    break;
            }

            return pot_data[0];
        }

        #endregion
    }
}
