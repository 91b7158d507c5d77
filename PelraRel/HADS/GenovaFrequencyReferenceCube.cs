using System;
using System.Linq;
using PelraRel.SAPhysics;

namespace HADS
{
	/// <summary>
	/// Supports the Genova Frequency Reference sub-unit.
	/// </summary>
	public class GenovaFrequencyReferenceCube : GenovaFrequencyReference
	{
        private const int VCOPLLVALUE1 = 0x93;
        private const int VCOPLLVALUE2 = 0x1401;
        private const int VCOPLLVALUE3 = 0x8;
        #region Private Latches

        public Latch TbExtRefSw0;
        public Latch TbExtRefSw1;
        public Latch TbIntRefSw0;
        public Latch TbIntRefSw1;
        public Latch TbEcalRFSw0;
        public Latch TbEcalRFEn0;
        public Latch TbEcalRFSw1;
        public Latch TbEcalRFEn1;
        public Latch TbIntOvenSw;
        public Latch ControlRegister;
        public Latch Cal225DacDataLowLatch;
        public Latch Cal225DacDataHighLatch0;
        public Latch Cal225DacDataHighLatch1;
        public Latch Cal225DacDataHighLatch2;
        public Latch Cal225DacDataHighLatch3;
        public Latch Cal225DacDataHighLatch4;
        public Latch Cal225DacDataHighLatch5;
        public Latch Cal225DacCmdLatch0;
        public Latch Cal225DacCmdLatch1;
        public Latch Cal225DacCmdLatch2;
        public Latch Cal225DacCmdLatch3;
        public Latch Cal225DacLatchAll;
        public Latch LockangleDacDataLowLatch;
        public Latch LockangleDacDataHighLatch0;
        public Latch LockangleDacDataHighLatch1;
        public Latch LockangleDacDataHighLatch2;
        public Latch LockangleDacDataHighLatch3;
        public Latch LockangleDacDataHighLatch4;
        public Latch LockangleDacDataHighLatch5;
        public Latch LockangleDacCmdLatch1;
        public Latch LockangleDacCmdLatch2;
        public Latch LockangleDacCmdLatch3;
        public Latch LockangleDacCmdLatchAll;
        public Latch DiagADCChan5Latch;
        public Latch DiagADCChan6Latch;
        public Latch RefExtRfRefValid;
        public Latch RefExtRfRefInValid;
        public Latch RefExtRefDetected;
        public Latch RefExtRefUnDetected;
        public Latch Ref100MHZRfAliveInt;
        public Latch Ref100MHZPllUnlockedStat;
        public Latch ExtRefDetectedEnableLatch;
        public Latch ExtRefUnDetectedEnableLatch;
        public Latch PllUnlockEnableLatch;
        public Latch PllLockEnableLatch;
        public Latch TBExtReferenceLatch;
        public Latch TBIntReferenceLatch;
        public Latch ExtRefAmpLimitLatch;
        public Latch TBVregLatch;
        public Latch TBDacDitherLatch;
        public Latch Ref100MHZAuxOutDifLatch;
        public Latch RefVcoPllLatch;
        public Latch StatusLatch;
        public Latch ExtRefValidEnableLatch;
        public Latch ExtRefInValidEnableLatch;
        #endregion 

        // New Latches
        protected Multiplier m_Multiplier;

        #region Private Fields

        protected GenovaFrequencyReference.DetectedRefSource m_ExtReference;
        protected bool ResetVCOFlag = false;
        protected UInt32 m_SRQnMaskLite;
        public bool m_ExtRefPathDisabled = false;
        private GenovaFrequencyReference.TimebaseSource m_TimebaseSourceCube = GenovaFrequencyReference.TimebaseSource.InternalReference;
        bool m_Ref100MHZDifOutputCube;
        double m_ExternalReferenceFrequencyCube;

        #endregion


        #region Public Properties

		/// <summary>
		/// Gets the Timebase reference voltage.
		/// </summary>
        [AnalogDebugTestpoint("TimeBaseRefVoltage")]
        [System.ComponentModel.Description("Timebase外参考电压")]
        public double TimeBaseRefVoltage
		{

			get
			{
                Int32 value = 0;
                DiagADCChan0Latch.Get(ref value);
                return ReadDiagADC(value, 1.0);
                    
            }
			
		}

		/// <summary>
		/// Gets the 100 MHz reference voltage.
		/// </summary>
        [AnalogDebugTestpoint("M100Voltage")]
        [System.ComponentModel.Description("100M 参考电压")]
        public double M100Voltage
		{

			get
			{
                Int32 value = 0;
                DiagADCChan1Latch.Get(ref value);
                return ReadDiagADC(value, 1.0);

            }
			
		}

		/// <summary>
		/// Gets the 50 MHz ALC voltage.
		/// </summary>
        [AnalogDebugTestpoint("M50AlcVoltage")]
        [System.ComponentModel.Description("50M 环路电压")]
        public double M50AlcVoltage
        {

            get
            {
                Int32 value = 0;
                DiagADCChan2Latch.Get(ref value);
                return ReadDiagADC(value, 1.0);

            }

        }

		/// <summary>
		/// Gets the 50 MHz detector voltage.
		/// </summary>
        [AnalogDebugTestpoint("M50DetVoltage")]
        [System.ComponentModel.Description("50M 检波电压")]
		public double M50DetVoltage
		{

			get
			{
                Int32 value = 0;
                DiagADCChan3Latch.Get(ref value);
                return ReadDiagADC(value, 1.0);
            }
			
		}


		/// <summary>
		/// Gets the PLL lock voltage.
		/// </summary>
        [AnalogDebugTestpoint("PllLockVoltage")]
        [System.ComponentModel.Description("100M 参考电压")]
		public double PllLockVoltage
		{

			get
			{
                Int32 value = 0;
                DiagADCChan5Latch.Get(ref value);
                return ReadDiagADC(value, 1.0);
            }
			
		}

		/// <summary>
		/// Gets the LO temperature.
		/// </summary>
        [AnalogDebugTestpoint("TemperatureOfLO")]
        [System.ComponentModel.Description("LO温度")]
        public double TemperatureOfLO
		{

			get
			{
                Int32 value = 0;

                DiagADCChan6Latch.Get(ref value);
                double value1 = value;
                // The count is scaled to 0–5 V over 4096 codes and then by 100 per volt. For
                // example, 819 counts give 0.99976 V, which reads as 99.98.
                value1 = (value1 * 5) / 4096;
                return value1*100;
            }
			
		}

        #endregion

        // New Path
        #region Public Properties
        [AnalogDebugTestpoint("Lo2ndTemperature")]
        [System.ComponentModel.Description("倍频版Lo2ndTemperature")]
        public double Lo2ndTemperature
		{

			get
			{
                Int32 value = 0;

                // The multiplier's analog mux must be selected before channel 7 is read. Reads
                // through these properties therefore change the mux state.
                m_Multiplier.SetAnalogMuxLatch(1);//2404温度检测
                DiagADCChan7Latch.Get(ref value);

                return ReadDiagADC(value, 1.0);
            }
			
		}
        [AnalogDebugTestpoint("PS1000Negative5V")]
        [System.ComponentModel.Description("倍频版PS1000Negative5V")]
        public double PS1000Negative5V
		{

			get
			{
                Int32 value = 0;

                m_Multiplier.SetAnalogMuxLatch(5);//-5V CK1000
                DiagADCChan7Latch.Get(ref value);

                return ReadDiagADC(value, 1.0);
            }

        }
        [AnalogDebugTestpoint("PS1000Positive5V")]
        [System.ComponentModel.Description("倍频版PS1000Positive5V")]
        public double PS1000Positive5V
        {

            get
            {
                Int32 value = 0;

                m_Multiplier.SetAnalogMuxLatch(7);//+5V CK1000
                DiagADCChan7Latch.Get(ref value);

                return ReadDiagADC(value, 1.0);
            }

        }
        [AnalogDebugTestpoint("HMC704Ps5pt5V")]
        [System.ComponentModel.Description("倍频版HMC704Ps5pt5V")]
        public double HMC704Ps5pt5V
        {

            get
            {
                Int32 value = 0;

                m_Multiplier.SetAnalogMuxLatch(9);//+5.3VHMC
                DiagADCChan7Latch.Get(ref value);

                return ReadDiagADC(value, 1.0);
            }

        }
        [AnalogDebugTestpoint("CroPs12V")]
        [System.ComponentModel.Description("倍频版CroPs12V")]
        public double CroPs12V
        {

            get
            {
                Int32 value = 0;

                m_Multiplier.SetAnalogMuxLatch(11);//+12V
                DiagADCChan7Latch.Get(ref value);

                return ReadDiagADC(value, 1.0);
            }

        }
        [AnalogDebugTestpoint("DigPs3pt3V")]
        [System.ComponentModel.Description("倍频版DigPs3pt3V")]
        public double DigPs3pt3V
        {

            get
            {
                Int32 value = 0;

                m_Multiplier.SetAnalogMuxLatch(13);//+3.3V
                DiagADCChan7Latch.Get(ref value);

                return ReadDiagADC(value, 1.0);
            }

        }
        [AnalogDebugTestpoint("PS8V")]
        [System.ComponentModel.Description("倍频版PS8V")]
        public double PS8V
        {

            get
            {
                Int32 value = 0;

                m_Multiplier.SetAnalogMuxLatch(15);//+8V
                DiagADCChan7Latch.Get(ref value);

                return ReadDiagADC(value, 1.0);
            }

        }

        [AnalogDebugTestpoint("Ref300MHZALCDriveVolts")]
		public override double Ref300MHZALCDriveVoltage
		{

			get
			{
				return ReadDiagADC((Int32)ReadDiagADCRaw(6), DiagMux300MHZALCDriveScaling);
			}
			
		}

        [AnalogDebugTestpoint("Ref300MHZMultDetVolts")]
		public override double Ref300MHZMultDetVoltage
		{

			get
			{
				return ReadDiagADC((Int32)ReadDiagADCRaw(5), DiagMux300MHZALCDetScaling);
			}
			
		}

		/// <summary>
		/// Gets the 100 MHz Tune voltage.
		/// </summary>
        [AnalogDebugTestpoint("Ref100MHZTuneVolts")]
		public override double Ref100MHZTuneVoltage
		{

			get
			{
				return ReadDiagADC((Int32)ReadDiagADCRaw(3), 6.0);
			}
			
		}

		/// <summary>
		/// Sets whether the external reference path is disabled.
		/// </summary>
		public override bool DisableExternalReferencePath
		{
			set
			{
				// m_sync lets Init rewrite the switch even when the cached flag already matches.
				if (m_ExtRefPathDisabled != value || m_sync)
				{
					m_ExtRefPathDisabled = value;
					if (m_ExtRefPathDisabled)
					{
						TbExtRefSw0.Set(0, false);
					}
					else
					{
						TbExtRefSw0.Set(0, false);
					}
				}
			}
		}

		/// <summary>
		/// Sets/Gets the timebase source selection.  If AUTO is selected the subcomponent
		/// will attempt to select the timebase automatically based on external reference
		/// detection status.
		/// </summary>
		public override GenovaFrequencyReference.TimebaseSource TimebaseSelection
		{

			get
			{
				return this.m_TimebaseSourceCube;
			}
			set
			{
				if (value == TimebaseSource.AutoSenseExternalReference)
				{
					this.m_AutoDetect = true;
					this.DisableExternalReferencePath = false;
				}
				else
				{
					this.m_AutoDetect = false;
                    this.SetTimebaseState(value);

				}
			}
		}

		/// <summary>
		/// Gets/Sets the 10 MHz VCXO tune dac value.
		/// </summary>
		public override UInt32 InternalTimebaseDacValue
		{

			get
			{
				return this.m_InternalTimebaseDacValue;
			}
			
			set
			{
				// While the pulse reference machine runs, the set is refused and the cached value
				// stays unchanged.
				if(this.PulseRefActive)
				{
					const string me = "GenovaFrequencyReference::InternalTimebaseDacValue: Cannot set Timebase DAC while pulse reference state machine is running.";
					System.Diagnostics.Debug.WriteLine(me);
					System.Diagnostics.Debug.Assert(!this.PulseRefActive, me);
				}
				else if(this.m_InternalTimebaseDacValue != value || this.m_sync)
				{
					m_InternalTimebaseDacValue = value;
					this.Ref10MHZTuneDacLatch.Set(value,false);
				}
			}
			
		}

		/// <summary>
		/// Sets/Gets the 100MHZ Vref DAC value.
		/// </summary>
		public override int Ref100MHZDacValue
		{
			get;set;
			
		}

		/// <summary>
		/// Gets the result from the Reference Counter.
		/// </summary>
		public override double RefCounterValue
		{
			get;
		}

		/// <summary>
		/// Gets the reference type detected by the Frequency Reference.
		/// </summary>
		private GenovaFrequencyReference.DetectedRefSource DetectedReference
		{
			get
			{
				GenovaFrequencyReference.DetectedRefSource detect;
				UInt32 TempData1=0;
				StatusLatch.Get(ref TempData1);
				// Only bit 0x0100 is checked, so any state other than ExternalRF is reported as
				// None.
				if((TempData1&0x0100) != 0)
					detect = GenovaFrequencyReference.DetectedRefSource.ExternalRF;
				else
					detect = GenovaFrequencyReference.DetectedRefSource.None;
				return detect;
			}
		}

		/// <summary>
		/// Controls the interrupt behavior of the Frequency Reference.
		/// </summary>
		protected override UInt32 InterruptEnableMask
		{

			get
			{
				return this.m_SRQnMaskLite;
			}

			set
			{
				// SRQ is disabled first and is enabled again only if at least one enable bit below
				// is set. A mask of zero therefore leaves SRQ off.
				SRQ_EnableLatch.Set(0, false);
				// Bit 0 is the SRQ summary bit that HandleSRQ tests, so it is never stored as an
				// enable. For example, a value of 0x0301 is kept as 0x0300.
				m_SRQnMaskLite = value & ~1u;
				InterruptClear = 0x0300;
				// All three detection pairs are cleared before re-arming, so no event latched
				// under the old mask fires once the new mask is enabled.
				InterruptClear = 0x0C00;
				InterruptClear = 0x3000;
				if(m_SRQnMaskLite != 0)
				{
					// Each pair of bits drives two complementary enable latches, so only one edge
					// of a pair can be armed at a time. If both bits of a pair are set, the later
					// branch wins. For example, 0x0300 ends with only "undetected" armed.
					if((m_SRQnMaskLite & 0x0100) != 0)
					{
						ExtRefUnDetectedEnableLatch.Set(0,false);
						ExtRefDetectedEnableLatch.Set(1,false);
						SRQ_EnableLatch.Set(1,false);
					}
					if((m_SRQnMaskLite & 0x0200) != 0)
					{
						ExtRefDetectedEnableLatch.Set(0,false);
						ExtRefUnDetectedEnableLatch.Set(1,false);
						SRQ_EnableLatch.Set(1,false);
					}
					if((m_SRQnMaskLite & 0x0400) != 0)
					{
						ExtRefInValidEnableLatch.Set(0,false);
						ExtRefValidEnableLatch.Set(1,false);
						SRQ_EnableLatch.Set(1,false);
					}
					if((m_SRQnMaskLite & 0x0800) != 0)
					{
						ExtRefValidEnableLatch.Set(0,false);
						ExtRefInValidEnableLatch.Set(1,false);
						SRQ_EnableLatch.Set(1,false);
					}
					if((m_SRQnMaskLite & 0x1000) != 0)
					{
						PllUnlockEnableLatch.Set(1,false);
						PllLockEnableLatch.Set(0,false);
						SRQ_EnableLatch.Set(1,false);
					}
					if((m_SRQnMaskLite & 0x2000) != 0)
					{
						PllUnlockEnableLatch.Set(0,false);
						PllLockEnableLatch.Set(1,false);
						SRQ_EnableLatch.Set(1,false);
					}
				}
			}
		}

		/// <summary>
		/// Sets the external reference input frequency.
		/// </summary>
		public override double ExternalReferenceFrequency
		{
			get
			{
				return this.m_ExternalReferenceFrequencyCube;
			}
			set
			{
				if (this.m_ExternalReferenceFrequencyCube != value || m_sync)
				{
					this.m_ExternalReferenceFrequencyCube = value;
				}
			}
		}

		/// <summary>
		/// Gets the gate length for the Reference Counter.
		/// </summary>
		public override GenovaFrequencyReference.CounterGateLength RefGeneralPurposeCounterGateLength
		{
			set
			{
			}
			get
			{
				return m_RefGeneralPurposeCounterGateLength;
			}
		}

		/// <summary>
		/// Gets the clock source for the Reference Counter.
		/// </summary>
		public override GenovaFrequencyReference.CounterClockSource RefGeneralPurposeCounterClockSource
		{
			set
			{
			}
			get
			{
				return m_RefGeneralPurposeCounterClockSource;
			}
		}

		/// <summary>
		/// Gets the gate clock source for the Reference Counter
		/// </summary>
		public override GenovaFrequencyReference.CounterGateClockSource RefGeneralPurposeCounterGateClockSource
		{
			set
			{
			}
			get
			{
				return m_RefGeneralPurposeCounterGateClockSource;
			}
		}

		/// <summary>
		/// Gets the Timebase DAC resolution.
		/// </summary>
		public override int RefTimebaseDACBitness
		{
			// The value is fixed at 14 bits, and the cached field is refreshed on every read.
			get
			{
				Int32 _bitness = 14;
				this.m_RefTimebaseDACBitness = _bitness;
				return this.m_RefTimebaseDACBitness;
			}
		}

		/// <summary>
		/// Gets whether or not the External Reference Lock Bandwidth Path Wide path is available.  
		/// NOTE:  If active, bit 14 (Timebase Dither, Wide Only) of the control signals must be high.
		/// </summary>
		public override bool IsExtRefLockBWPathWideAvailable 
		{ 
			// The value is fixed at false, so callers never see the wide path as available.
			get
			{
				Boolean valueBool= false;
				m_IsExtRefLockBWPathWideAvailable = valueBool;
				return m_IsExtRefLockBWPathWideAvailable;
			}
		}

		/// <summary>
		/// Gets/Sets the amplitude offset of the internal timebase.
		/// </summary>
		public override Vcxo100MHzPLLMode Ref100MHZPLLAmpMode 
		{ 
			get
			{
				return m_Ref100MHZPLLAmpMode;					
			}
			set
			{
				m_Ref100MHZPLLAmpMode = value;
			}
		}

		/// <summary>
		/// Gets/Sets the differential state of the Ref100MHZ output.
		/// </summary>
		public bool Ref100MHZDifOutput
		{
				get
				{
					return this.m_Ref100MHZDifOutputCube;
				}
				set
				{
					if (m_Ref100MHZDifOutputCube != value || m_sync)
					{
						m_Ref100MHZDifOutputCube = value;
						// remap the auxa to be the diff flag on cube
						if(Ref100MHZAuxOutALatch.Bound)
						{
							if(value)
							{
								Ref100MHZAuxOutALatch.Set(1,false);
							}
							else
							{
								Ref100MHZAuxOutALatch.Set(0,false);		
							}	
						}
						// A 10 ms wait follows each actual change of the output mode.
						PelraRel.Physics.Timing.SystemTimer.Tarry(.010);
					}
				}
		}

        #endregion

	    #region Public Methods

		/// <summary>
		/// Binds the subcomponent.
		/// </summary>
		/// <param name="hwMgr">The hardware manager.</param>
		public override void Bind(HardwareManager hwMgr) 
		{ 
			try{
				// Call base binding
				base.Bind(hwMgr);
				// Cache Latches
                TbExtRefSw0.Bind(hwMgr);
                TbExtRefSw1.Bind(hwMgr);
                TbIntRefSw0.Bind(hwMgr);
                TbIntRefSw1.Bind(hwMgr);
                TbEcalRFSw0.Bind(hwMgr);
                TbEcalRFEn0.Bind(hwMgr);
                TbEcalRFSw1.Bind(hwMgr);
                TbEcalRFEn1.Bind(hwMgr);
                TbIntOvenSw.Bind(hwMgr);
                ControlRegister.Bind(hwMgr);
                Cal225DacDataLowLatch.Bind(hwMgr);
                Cal225DacDataHighLatch0.Bind(hwMgr);
                Cal225DacDataHighLatch1.Bind(hwMgr);
                Cal225DacDataHighLatch2.Bind(hwMgr);
                Cal225DacDataHighLatch3.Bind(hwMgr);
                Cal225DacDataHighLatch4.Bind(hwMgr);
                Cal225DacDataHighLatch5.Bind(hwMgr);
                Cal225DacCmdLatch0.Bind(hwMgr);
                Cal225DacCmdLatch1.Bind(hwMgr);
                Cal225DacCmdLatch2.Bind(hwMgr);
                Cal225DacCmdLatch3.Bind(hwMgr);
                Cal225DacLatchAll.Bind(hwMgr);
                LockangleDacDataLowLatch.Bind(hwMgr);
                LockangleDacDataHighLatch0.Bind(hwMgr);
                LockangleDacDataHighLatch1.Bind(hwMgr);
                LockangleDacDataHighLatch2.Bind(hwMgr);
                LockangleDacDataHighLatch3.Bind(hwMgr);
                LockangleDacDataHighLatch4.Bind(hwMgr);
                LockangleDacDataHighLatch5.Bind(hwMgr);
                LockangleDacCmdLatch1.Bind(hwMgr);
                LockangleDacCmdLatch2.Bind(hwMgr);
                LockangleDacCmdLatch3.Bind(hwMgr);
                LockangleDacCmdLatchAll.Bind(hwMgr);
                DiagADCChan5Latch.Bind(hwMgr);
                DiagADCChan6Latch.Bind(hwMgr);
                RefExtRfRefValid.Bind(hwMgr);
                RefExtRfRefInValid.Bind(hwMgr);
                RefExtRefDetected.Bind(hwMgr);
                RefExtRefUnDetected.Bind(hwMgr);
                Ref100MHZRfAliveInt.Bind(hwMgr);
                Ref100MHZPllUnlockedStat.Bind(hwMgr);
                ExtRefDetectedEnableLatch.Bind(hwMgr);
                ExtRefUnDetectedEnableLatch.Bind(hwMgr);
                PllUnlockEnableLatch.Bind(hwMgr);
                PllLockEnableLatch.Bind(hwMgr);

				//New Latch
                m_Multiplier = hwMgr.GetHardware("Multiplier") as Multiplier;

                TBExtReferenceLatch.Bind(hwMgr);
                TBIntReferenceLatch.Bind(hwMgr);
                ExtRefAmpLimitLatch.Bind(hwMgr);
                TBVregLatch.Bind(hwMgr);
                TBDacDitherLatch.Bind(hwMgr);
                Ref100MHZAuxOutDifLatch.Bind(hwMgr);
                RefVcoPllLatch.Bind(hwMgr);
                StatusLatch.Bind(hwMgr);
                ExtRefValidEnableLatch.Bind(hwMgr);
                ExtRefInValidEnableLatch.Bind(hwMgr);

			}
			catch(Exception)
			{
				throw;
			}
		}

		/// <summary>Initializes the Frequency Reference.</summary>
		public override void Init()
		{            
			// m_sync forces every setter below to write hardware even when the cached value
			// already equals the requested one.
			m_sync = true;	// Set to true to force all settings to get set

            // The timebase is selected before the outputs and interrupts are set up, so the
            // detection read in SetupInterruptRegister sees the final switch positions.
            TimebaseSelection = GenovaFrequencyReference.TimebaseSource.InternalReference;
         	ExternalReferenceFrequency = 10e6;

			// set to defaults
			this.ReferenceAuxOutB = true;
			this.ReferenceAuxOutA = true;			// Enable LOW PHASE NOISE Output
			this.Ref100MHZOutput = true;
			this.Ref100MHZAuxOutA = true;  // Enable REF OUT
			this.Ref100MHZDifOutput = true;
			
			SetupInterruptRegister();
			this.m_StatusReporter.Set100MHzFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Unknown);
			this.m_StatusReporter.SetFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Locked);
			SetFrequencyRefCapabilities();
            // A fixed word is written to all cal DAC channels at once after the capabilities are
            // set.
            Cal225DacLatchAll.Set(0x00408000, false);

            ResetVCOFlag = false;
            // Clearing m_sync restores change-only writes for later calls.
            m_sync = false;
		}

		/// <summary>Sets the timebase state.</summary>
		/// <param name="arg">The setting in which to set the timebase.</param>
        protected override void SetTimebaseState(GenovaFrequencyReference.TimebaseSource arg)
		{
			if (this.m_TimebaseSourceCube!=arg || m_sync)
			{
                this.m_TimebaseSourceCube = arg;

                // This latch is set before the routing switches for both sources.
                TbIntOvenSw.Set(0x1, false);  // Reset 
                switch (this.m_TimebaseSourceCube)
				{
				case GenovaFrequencyReference.TimebaseSource.InternalReference:
					// Oscillator unlock reports are masked while the switches move, so transient
					// unlocks during switching are not reported.
					MaskOscillatorUnlocks = true;
                    TbExtRefSw0.Set(0x00, false);
                    TbExtRefSw1.Set(0x00, false);
                    TbIntRefSw0.Set(0x01, false);
                    TbIntRefSw1.Set(0x01, false);
          
                    m_StatusReporter.SetTimebaseState(PelraRel.Physics.FrequencyReferenceType.InternalReference);
					MaskOscillatorUnlocks = false;
					break;
				case GenovaFrequencyReference.TimebaseSource.ExternalReference:
					MaskOscillatorUnlocks = true;
                    TbExtRefSw0.Set(0x00, false);
                    TbExtRefSw1.Set(0x01, false);
                    TbIntRefSw0.Set(0x01, false);
                    TbIntRefSw1.Set(0x00 , false);
          
                    m_StatusReporter.SetTimebaseState(PelraRel.Physics.FrequencyReferenceType.ExternalReference);
					MaskOscillatorUnlocks = false;
					break;
				}

                TbEcalRFSw0.Set(0x01, false);
                TbEcalRFEn0.Set(0x00, false);
                TbEcalRFSw1.Set(0x00, false);
                TbEcalRFEn1.Set(0x00, false);

                // The tune DAC value is rewritten after every source change, so the internal
                // oscillator keeps its cached tuning.
                Ref10MHZTuneDacLatch.Set(m_InternalTimebaseDacValue, false);
                // The three PLL words are written in this fixed order after every source change.
                // ResetVCO repeats the same sequence.
                this.RefVcoPllLatch.Set(VCOPLLVALUE1, false);
                this.RefVcoPllLatch.Set(VCOPLLVALUE2, false);
                this.RefVcoPllLatch.Set(VCOPLLVALUE3, false);
            }
		}

		/// <summary>Reads the Diagnostic ADC.</summary>
		/// <param name="diagMuxSelection">The selector to choose which ADC to read.</param>
		/// <returns>The reading on the ADC as a voltage.</returns>
        protected override double ReadDiagADC(Int32 diagMuxSelection, double scalingValue)
		{
			// The argument is multiplied by the count-to-volt factor and then by scalingValue. For
			// example, a scalingValue of 1.0 returns counts times that factor.
			double value = diagMuxSelection * DiagADCCountToVoltScaling;
            value *= scalingValue;
            return(value);
		}

		/// <summary>Reads the Diagnostic ADC.</summary>
		/// <param name="diagMuxSelection">The selector to choose which ADC to read.</param>
		/// <returns>The uncalibrated ADC readback.</returns>
		protected override UInt32 ReadDiagADCRaw(int diagMuxSelection)
		{

			UInt32 result = 0;
			// The mux is set before the read so the sample comes from the selected input.
			DiagMuxLatch.Set(diagMuxSelection,false);
			DiagADCChan3Latch.Get(ref result);
			return result;
		}

		/// <summary>
		/// Sets up the Interrupt Register
		/// </summary>
		public override void SetupInterruptRegister()
		{
			UInt32 interReg;
			UInt32 tempMask;

			// The detection state is sampled before arming, so the first enabled edge is the
			// opposite of the present state. With no reference present, "detected" (0x0100) is
			// armed.
			CurrentReference = this.DetectedReference; 
			tempMask = 0;

			// mask off external RF and other RF vid alive detection
			this.InterruptClear = 0x0300;
			this.InterruptClear = 0x0C00;
			this.InterruptClear = 0x3000;

			// The validity "valid" edge is always armed here. Because it shares latches with
			// "invalid", a later 0x0800 would replace it.
			tempMask |= 0x0400;

			if (this.CurrentReference == GenovaFrequencyReference.DetectedRefSource.None)
			{
				this.m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.InternalReference);
				tempMask |= 0x0100;

			}
			else if (this.CurrentReference == GenovaFrequencyReference.DetectedRefSource.ExternalRF)
			{
				this.m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.ExternalReference);
				tempMask |= 0x0200;
			}
			// clear dvas ext rf other rf
			this.InterruptClear = 0x0300;
			this.InterruptClear = 0x0C00;
			this.InterruptClear = 0x3000;

			interReg = this.InterruptRegister;
			// An unlock bit already latched reports Unlocked and arms the lock edge (0x2000). If
			// neither bit is set, no lock edge is armed here.
			if ((interReg & 0x1000) != 0)
			{
				this.m_StatusReporter.SetFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Unlocked);
				tempMask |= 0x2000;
			}
			else if ((interReg & 0x2000) != 0)
			{
				this.m_StatusReporter.SetFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Locked);
				tempMask |= 0x1000;
			}
			else
			{
			}


			// The new bits are ORed into the existing mask, so earlier enables survive. Each pair
			// still resolves to a single armed edge in the setter.
			this.InterruptEnableMask = this.InterruptEnableMask | tempMask;
		}

		/// <summary>Enables the 225 MHz Calibration mode.</summary>
		/// <param name="b225M">True if 225 MHz calibration is enabled, false otherwise.</param>
		public override void Set225MCal(bool b225M = true)
		{
            // Only RF switch 0 follows the argument. The other calibration switches and enables
            // are always driven to 0.
            if (b225M)
            {
                this.TbEcalRFSw0.Set(0x1, false);

            }
            else
            {
                this.TbEcalRFSw0.Set(0x0, false);
            }
                this.TbEcalRFEn0.Set(0x00, false);
                this.TbEcalRFSw1.Set(0x00, false);
                this.TbEcalRFEn1.Set(0x00, false);
            
		}

		// combines the vcxo unlock and lock to one
		protected void UpdateVCXOLockStatus()
		{
			// Both lock and unlock interrupts lead here. The live status is read rather than
			// trusted from the interrupt bit, because the state may have changed again since the
			// SRQ.
			UInt32 locked = 0;

			// clear MASK interrupt
			this.InterruptClear = 0x3000; // clear interrupt
			this.StatusLatch.Get(ref locked);
			// 0xcfff drops both lock bits (0x3000) before exactly one of them is re-armed below,
			// so the lock and unlock enables are never both set.
			this.InterruptEnableMask = this.InterruptEnableMask & 0xcfff;

			// Real-time status bit 0x4000 is set while the VCXO is unlocked. The code arms the
			// opposite edge (0x2000) so the next transition is caught.
			if((locked & 0x04000) != 0) //vcxo is unlocked
			{
				this.InterruptEnableMask = this.InterruptEnableMask | 0x2000;
				this.m_StatusReporter.SetFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Unlocked);

			}
			else
			{
				this.InterruptEnableMask = this.InterruptEnableMask | 0x1000;
				this.m_StatusReporter.SetFreqRefLockStatus(PelraRel.Physics.FrequencyReferenceLockStatus.Locked);
			}
			
		}

		/// <summary>Handles an SRQ that was generated by the Frequency Reference.</summary>
		/// <param name="SRQstatus">The SRQ</param>
		protected override void HandleSRQ(UInt32 SRQstatus)
		{
			if((SRQstatus & 0x1) != 0)
			{
				// deactivate SRQ enable
				SRQ_EnableLatch.Set(0, false);
				// Events whose enable bit is not set in the current mask are dropped here, so a
				// stale latched bit cannot be acted on.
				SRQstatus &= this.m_SRQnMaskLite;

				// filter on mask value
				if((SRQstatus & 0x300) != 0)
				{
					// display the square wave detected interrupt
					GenovaFrequencyReference.DetectedRefSource result = this.DetectedReference;
					// The detection state is re-read from StatusLatch. If it matches
					// CurrentReference, the edge has already bounced back and only the mask is
					// rewritten, which re-enables SRQ.
					if(result != this.CurrentReference)
					{
						switch(result)
						{
						case GenovaFrequencyReference.DetectedRefSource.None:
                            // Falling back to internal reference is done only if the "undetected"
                            // edge was the armed one. 0xfcff clears both detection enables before
                            // 0x0100 re-arms "detected".
                            if ((0x200 & SRQstatus) != 0)
                            {
                                this.InterruptEnableMask = this.InterruptEnableMask & 0xfcff; // clear interrupt
                                this.InterruptClear = 0x300;
                                this.m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.InternalReference);
                                this.InterruptEnableMask = this.InterruptEnableMask | 0x0100;
                                ExternalFrequencyValid = false;
                            }
							break;
						case GenovaFrequencyReference.DetectedRefSource.ExternalRF:
                            // On detection, both validity edges (0x0C00) are armed together with
                            // "undetected". Since the validity pair shares latches, the setter
                            // leaves only the invalid edge armed.
                            if ((0x100 & SRQstatus) != 0)
                            {
                                this.InterruptEnableMask = this.InterruptEnableMask & 0xfcff; // clear interrupt
                                this.InterruptClear = 0x300;
                                this.m_StatusReporter.SetFreqRefSource(PelraRel.Physics.FrequencyReferenceType.ExternalReference);
                                this.InterruptEnableMask = this.InterruptEnableMask | 0x0200;
                                this.InterruptEnableMask = this.InterruptEnableMask | 0x0C00;
                                this.m_StatusReporter.SetExtFreqRefValid(true);
                            }
							break;
						default:
							// Writing the mask back unchanged is how SRQ is re-enabled after it
							// was disabled at the top.
							this.InterruptEnableMask = this.InterruptEnableMask;
							break;
						}
						// CurrentReference follows the hardware even when the armed edge did not
						// match, so the next SRQ compares against the real state.
						this.CurrentReference = result;

					}else
					{
						this.InterruptEnableMask = this.InterruptEnableMask;
					}


				}
				if((SRQstatus & 0x0c00) != 0) // Invalid
				{
					if((SRQstatus & 0x400) != 0)
					{
                        ExternalFrequencyValid = true;
						// Validity alternates: after a valid edge only "invalid" (0x0800) is
						// armed, and after an invalid edge only "valid" (0x0400) is armed.
						this.InterruptEnableMask = this.InterruptEnableMask & 0xf3ff; // clear interrupt
						this.InterruptClear = 0x0C00;
						this.InterruptEnableMask = this.InterruptEnableMask | 0x0800;
						this.m_StatusReporter.SetExtFreqRefValid(true);
					}
					else if((SRQstatus & 0x0800) != 0) 
					{
						ExternalFrequencyValid = false;
						this.InterruptEnableMask = this.InterruptEnableMask & 0xf3ff; // clear interrupt
						this.InterruptClear = 0x0C00;
						this.InterruptEnableMask = this.InterruptEnableMask | 0x0400;
						this.m_StatusReporter.SetExtFreqRefValid(false);
					}
					else
					{
						this.InterruptEnableMask = this.InterruptEnableMask;
					}
				}
				if((SRQstatus & 0x3000) != 0) // frequency reference lock status
				{
					if((SRQstatus & 0x1000) != 0)
					{
						UpdateVCXOLockStatus();

					}
					else if((SRQstatus & 0x2000) != 0)
					{
						UpdateVCXOLockStatus();
					}
					else
					{
						this.InterruptEnableMask = this.InterruptEnableMask;
					}
				}
				else
				{
					this.InterruptEnableMask = this.InterruptEnableMask;	
				}
			}
		}

		/// <summary>Updates the external reference state.</summary>
		public override void UpdateExternalReferenceState()
		{
			if (m_AutoDetect)
			{
				// In auto mode, external reference is used only when it is both detected and
				// valid. Otherwise the source falls back to internal.
				if (CurrentReference == GenovaFrequencyReference.DetectedRefSource.ExternalRF && ExternalFrequencyValid)
				{
					SetTimebaseState(GenovaFrequencyReference.TimebaseSource.ExternalReference);
				}
				else
				{
					SetTimebaseState(GenovaFrequencyReference.TimebaseSource.InternalReference);
				}
			}
			else
			{
				// In manual external mode, only the VCO is reset and the timebase switches are not
				// touched.
				if (TimebaseSelection == GenovaFrequencyReference.TimebaseSource.ExternalReference)
				{
					if (CurrentReference == GenovaFrequencyReference.DetectedRefSource.ExternalRF)
					{
						ResetVCO(GenovaFrequencyReference.DetectedRefSource.ExternalRF);
					}
					else if (CurrentReference == GenovaFrequencyReference.DetectedRefSource.None)
					{
						ResetVCO(GenovaFrequencyReference.DetectedRefSource.None);
					}
				}
				// Else do nothing because the source was set manually and to resync to a new external source
				// the user will have to do that manually
			}

		}

		/// <summary>Resets the Voltage Controlled X'tal Oscillator.</summary>
		/// <param name="arg">External Reference.</param>
		protected virtual void ResetVCO(GenovaFrequencyReference.DetectedRefSource arg)
		{
			// ResetVCO acts only on a change of detected source, unless m_sync forces it.
			if (this.m_ExtReference != arg || m_sync)
			{
				this.m_ExtReference = arg;
				switch (this.m_ExtReference)
				{
				case GenovaFrequencyReference.DetectedRefSource.ExternalRF:
					// The full three-word sequence is sent only after a None state set
					// ResetVCOFlag. Repeated ExternalRF events without an intervening loss do
					// nothing.
					if (this.ResetVCOFlag)
					{

                        this.RefVcoPllLatch.Set(VCOPLLVALUE1, false);
                        this.RefVcoPllLatch.Set(VCOPLLVALUE2, false);
                        this.RefVcoPllLatch.Set(VCOPLLVALUE3, false);
                        

						// do not want it to reset again, only when 
						// exiting exteranl reference mode
						this.ResetVCOFlag = false;
						// gotta wait for it to settle before you interrupt it
						PelraRel.Physics.Timing.SystemTimer.Tarry(
							ExternalReferenceSwitchingSettlingTime);
					}
					break;
				case GenovaFrequencyReference.DetectedRefSource.None:

                    // On loss of reference only the first PLL word is written, and the flag
                    // ensures the full sequence on the next detection.
                    this.RefVcoPllLatch.Set(VCOPLLVALUE1, false);
                    this.ResetVCOFlag = true;
					// gotta wait for it to settle before you interrupt it
					PelraRel.Physics.Timing.SystemTimer.Tarry(
						ExternalReferenceSwitchingSettlingTime);
					break;
				}
			}
		}

		/// <summary>Determines the frequency reference slope at the tune voltage.</summary>
		/// <returns>The slope in Hz/bit at the current tune dac value.</returns>
		protected override double DetermineSlopeAtTuneVoltage()
		{
			return 1.0;
		}

		/// <summary>Calculates the PLL gain settings for the phase detector frequency.</summary>
		/// <param name="phaseDetectorFreq">The phase frequency.</param>
		protected override void Calculate100MHZPllGainSetting(double phaseDetectorFreq)
		{
		}



		/// <summary>
		/// Concrete implementation of write cal file for the frequency reference hardware
		/// subcomponent
		/// </summary>
		/// <param name="fileN">The file id</param>
		/// <param name="file">the abstract calfile object</param>
		public override void WriteCalFile(int fileN, PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
		{
			//no instructions for writing hardware resident cal data to hardware
			return;
		}

		/// <summary>
		/// Concrete implementation of read cal file for the frequency reference hardware
		/// subcomponent
		/// </summary>
		/// <param name="fileN">The file id</param>
		/// <param name="file">the abstract calfile object</param>
		public override void ReadCalFile(int fileN, PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
		{
			//no instructions for reading hardware resident cal data to software object
			return;
		}

		/// <summary>
		/// Interrupt handler for handling the frequency reference 
		/// interrupts
		/// </summary>
		/// <param name="obj">The object sending the notification</param>
		/// <param name="ev">The associated event data</param>
		public override void StatusInterrupt(object obj, EventArgs ev)
		{
			// With an all-zero mask no interrupt was ever armed, so the register is not read.
			if (m_SRQnMaskLite != 0)
			{
				UInt32 result;

				result = InterruptRegister;

				HandleSRQ(result);
			}
		}

        #endregion

		/// <summary>
		/// These values are the complements of the bit groups in StatusBits, used to clear one
		/// group from the mask.
		/// </summary>
		private enum DisableInterruptEnums : int
		{
			ClearExtRFDetectedInterrupt = 0xFCFF,
			ClearExtFreqRefValidStatus = 0xF3FF,
			ClearVCXOInterrupt = 0xCFFF,
		}

		private enum RealTimeStatus : int
		{
			VCXOStatusUnlocked = 0x4000,
		}

		/// <summary>
		/// These are the bit assignments shared by the interrupt register, the enable mask and
		/// InterruptClear.
		/// </summary>
		private enum StatusBits : int
		{
			ExtRFRefDetected = 0x0100,
			ExtRFRefNotDetected = 0x0200,
			ExtRefDetection = 0x0300,
			ExtFreqRefValid = 0x0400,
			ExtFreqRefNotValid = 0x0800,
			ExtFreqRefValidStatus = 0x0C00,
			VCXOUnlocked = 0x1000,
			VCXOLocked = 0x2000,
			LockStatus = 0x3000,
		}

	}
}
