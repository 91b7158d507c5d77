using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.IO;



using PelraRel.Physics.Timing;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

// use 'partial' hard dependency on 'SA' components


namespace HADS
{
    public partial class ExternalMixLo :LogicalMeasHW
    {
        #region Exchangeable Data

		public enum ExtMixLoStateEnum : int
		{
			ExtMixLoOff,
			ExtMixLoOnX1,
			ExtMixLoOnX2,
			ExtMixLoCal,
		};

		public ExtMixLoStateEnum ExtMixLoState
		{
			get { return m_ExtMixLoState; }
			set
			{
				if (value != m_ExtMixLoState)
				{
					m_ExtMixLoState = value;
				}
			}
		}

        /// <summary>
        /// Sweep predicated on the RAM, or predicated on the S/W
        /// </summary>
        public UInt32      SweepEnable                                       //sets preset or dac ctrl
        {
            get { return (UInt32)m_ExtLOSweepEnableLatch.Value; }
            set { m_ExtLOSweepEnableLatch.Set(value, false); }
        }


        /// <summary>
        /// Hop RAM address
        /// </summary>
        public UInt32      RamAddress                                        //ram address ctrl
        {
            get { return (UInt32)m_ExtLORamAddressLatch.Value; }
            set { m_ExtLORamAddressLatch.Set(value, false); }
        }


        /// <summary>
        /// Sweep rate in Hz/second
        /// </summary>
        public double      SweepRate                                         //hoprate ctrl
        {
            // Reading back divides the stored integer by the same scale used when setting. On X2
            // routes this gives the doubled rate that was sent to hardware.
            get { return (double)(m_ExtLOSweepRateLatch.Value / 0.000549755813888); }
            set
            {
                // Compensate for PLL multiply of X2
                if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.ExMxBandX2 ||
                    m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.ExMxBandX2A ||
                    m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.ExMxBandX2B ||
                    m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.ExMxBandX2C)
                {
                    // X2 routes double the rate, matching the doubled frequency in FreqToLatchVal.
                    value = value * 2.0;
                }

                // The + 0.5 rounds to nearest for positive rates; the cast alone would truncate.
                int valuescaled = (int)(value * 0.000549755813888 + 0.5);    //round not fix
                m_ExtLOSweepRateLatch.Set(valuescaled, false);
            }
        }


        /// <summary>
        /// Convert from fraction of harmonic to LO frequency
        /// </summary>
        public double        StartFreq						//freq ctrl
		{
			get
			{
				UInt64 val = m_ExtLOStartFreqLatch.Value;
				return adjustFreqForPath(val);
			}
			set
			{
				UInt32 val = FreqToLatchVal(value);
				m_ExtLOStartFreqLatch.Set(val, false);
			}
        }

        /// <summary>
        /// Convert from fraction of harmonic to LO frequency
        /// </summary>
        public double        StopFreq
        {
            get 
			{
				UInt64 val = m_ExtLOStopFreqLatch.Value;
				return adjustFreqForPath(val);
			}
            set 
			{
				UInt32 val = FreqToLatchVal(value);
				m_ExtLOStopFreqLatch.Set(val, false);
            }
        }

        public double NextStartFreq
		{
			get
			{
				UInt64 val = m_ExtLONextStartFreqLatch.Value;
				return adjustFreqForPath(val);
			}
			set
			{
				UInt32 val = FreqToLatchVal(value);
				m_ExtLONextStartFreqLatch.Set(val, false);
			}
		}


        /// <summary>
        /// RF Control IC
        /// </summary>
        public UInt32      ResetSweepStrobe
        {
            get { return (UInt32)m_ExtLOResetSweepStrobeLatch.Value; }
            set { m_ExtLOResetSweepStrobeLatch.Set(value, false); }
        }

        /// <summary>
        /// Allows lo2 setting monitoring
        /// </summary>
        public UInt32 LO2DacReadBack
        {
            get { return (UInt32)m_ExtLO2DacReadBackLatch.Value; }
        }


        /// <summary>
        /// RF Control IC
        /// </summary>
        public double      CurrentFreq									//H/W readback
        {
            get 
			{ 
				UInt64 val = m_ExtLOCurrentFreqLatch.Value;
				return adjustFreqForPath(val);
			}
        }

		/// <summary>
		/// Settling time allowed for an LO detector reading
		/// </summary>
		public double LODacReadSettlingTimeSec
		{
			get { return m_LODacReadSettlingTimeSec; }
			set
			{
				if (m_LODacReadSettlingTimeSec != value)
				{
					m_LODacReadSettlingTimeSec = value;
				}
			}
		}

		/// <summary>
		/// Detector reading tolerance used for settling and alignment
		/// </summary>
		public double CloseEnoughThreshold
		{
			get { return m_CloseEnoughThreshold; }
			set
			{
				if (m_CloseEnoughThreshold != value)
				{
					m_CloseEnoughThreshold = value;
				}
			}
		}

		public double SecondLoFrequency
		{
			get
			{
				// Returns -1.0 when no USB mixer is present or it has no PLL. The setter does
				// nothing in those cases.
				if (ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.UsbNetworkDetected ||
							ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.UsbFpgaPresent)
				{
					if (m_ExternalMixerUSB.HasPLL)
					{
						return m_ExternalMixerUSB.PLLFrequency;
					}
					else
					{ return -1.0; }
				}
				else
				{ return -1.0; }
			}
			set
			{
				if (ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.UsbNetworkDetected ||
							ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.UsbFpgaPresent)
				{
					if (m_ExternalMixerUSB.HasPLL)
					{
						m_ExternalMixerUSB.PLLFrequency = value;
					}
				}
			}
		}

		public double UsbMixerLoVoltage
		{
			get
			{
				double vr = 0.0;
				if (ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.UsbFpgaPresent ||
					ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.UsbNetworkDetected)
				{
					// Returns 0.0 when no USB mixer is present.
					m_ExternalMixerUSB.readDetectorVoltage(ref vr);
				}
				return vr;
			}
		}

		/// <summary>
		/// flag used in App code to inform if external mixer hop ram values have changed since last positive flag event
		/// [true if changed]
		/// </summary>
		public bool ExtLoHopRamDirty
		{
			get { return m_ExtLoHopRamDirty; }
			// Assigning false has no effect. Only loadExtLORam clears the flag, so callers can
			// raise it but never hide a pending reload.
			set
			{
				if (value) m_ExtLoHopRamDirty = true;
			}
		}

        #endregion

        #region Private Data

        #region Structure constants
		private const int SIZEOFX1CALTABLE = 256;
		private readonly int SIZEOFMODETABLE;
		private readonly double FREQSTEPSIZE;

        /// <summary>
        /// two options for seep setting
        /// </summary>
        private enum m_SweepEnableEnum : int
        {
            USEDAC,
            USERAM,
        };

        #endregion //*** structure constants

        #region Breaking Conversion factors
		
		const double sm_StartLoFreqX1Path = 3.5e9;
		const double sm_StartLoFreqX2Path = 7.75e9;
        const double sm_MidBandLoFreqX1Path = 5.5e9;
        const double sm_MidBandLoFreqX2Path = 11e9;
		const double sm_FreqIncrement = 25e6;
		
		#endregion //*** Breaking Conversion factors

        #region Hardware 

		public Dac12Bit m_LO2SweptPowerControlDac;
		public Latch m_ExtLOSweepEnableLatch;
		public Latch m_ExtLORamAddressLatch;			
		public Latch m_ExtLORamWriteLatch;			
		public Latch m_ExtLORamReadLatch;			
		public Latch m_ExtLO2DacReadBackLatch;			
		public Latch m_ExtLOResetSweepStrobeLatch;		
		public Latch m_ExtLOStartFreqLatch;				
		public Latch m_ExtLOStopFreqLatch;				
		public Latch m_ExtLONextStartFreqLatch;			
		public Latch m_ExtLOSweepRateLatch;				
		public Latch m_ExtLOCurrentFreqLatch;				
		public Latch m_UWMixer2IFLOLatch;					
		public Latch m_LOFreqDoubler;						
		public Latch m_UWMixer2In;						
		public Latch m_SwitchControlAllLatch;				

        #endregion //*** Hardware

        #region Data

        protected HardwareStatistics m_hardwareStatistics;

        /// <summary>
        /// USB Connected Mixer Object
        /// </summary>
        protected ExternalMixerUSB m_ExternalMixerUSB;

        /// <summary>
        /// Length of the X2 path LO DAC cal table
        /// </summary>
        protected int m_ExtLoDacX2Length;

		private int[] m_ExtMixLoX1CalValues;
		private int[] m_ExtMixLoX2CalValues;
		private int[] m_ExtMixLoX2ACalValues;
		private int[] m_ExtMixLoX2BCalValues;
		private int[] m_ExtMixLoX2CCalValues;

		private int[] m_ExtMixLoX1USBCalValues;
		private int[] m_ExtMixLoX2USBCalValues;
		private int[] m_ExtMixLoX2AUSBCalValues;
		private int[] m_ExtMixLoX2BUSBCalValues;
		private int[] m_ExtMixLoX2CUSBCalValues;
		private int[] m_ExtMixLoX1USBBand2CalValues;
		private int[] m_ExtMixLoX2USBBand2CalValues;

		private int[] m_pX2LOPath_CalValues;
		private int[] m_ExtMixLoMode;
		private ExtMixLoStateEnum m_ExtMixLoState;

		private bool m_ExtLoHopRamDirty = true;

		private bool m_currentSystTempChanged = false;
		private bool m_ExtMixUsbConnected;
		private bool m_ReportUsbStatus;
		private bool m_UsbLoPwrDetected;
		private bool m_UsbPllUnlockDetected;

		private double m_CurrentTempAtTimeOfCal2XPath;
		private double m_TempAtTimeOfCalX1Path;
		private double m_TempAtTimeOfCalX2Path;
		private double m_TempAtTimeOfCalX2APath;
		private double m_TempAtTimeOfCalX2BPath;
		private double m_TempAtTimeOfCalX2CPath;
		private double m_CurrentSystemTemp;

		/* Terms of Reg. Eq. for X1 path */
		private double m_ACoefficientX1Path;
		private double m_BCoefficientX1Path;
		private double m_CCoefficientX1Path;
		private double m_DCoefficientX1Path;

		/* Terms of Reg. Eq. for X2 path */
		private double m_ACoefficientX2Path;
		private double m_BCoefficientX2Path;
		private double m_CCoefficientX2Path;
		private double m_DCoefficientX2Path;
		private int m_CurrentX2PathBandIndex = -1;

		private MixFreqBandRouteSelectEnum m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
		private MixFreqBandRouteSelectEnum m_CurrentExternalMixingPathValue = MixFreqBandRouteSelectEnum.InvalidBand;


		/// <summary>
		/// settle time: 12ms default, manipulate to speed up compare
		/// </summary>
		private double m_LODacReadSettlingTimeSec ;

		/// <summary>
		/// linear value equates to 0.1db found empircally, Engine manipulates for speed 
		/// </summary>
		private double m_CloseEnoughThreshold ;
		private Guid m_ExtMixGUID = Guid.Empty;

		private PelraRel.Physics.Timing.CodeTimer m_timer;
		#endregion //*** Data

        #endregion //*** Private Data

        public ExternalMixLo()
        {
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Constructing ExternalMixLo object");
			SIZEOFMODETABLE = 2;
			FREQSTEPSIZE = sm_FreqIncrement;
			
			m_LODacReadSettlingTimeSec = 0.012;
			m_CloseEnoughThreshold = 0.0009;
			m_ReportUsbStatus = false;
			m_UsbLoPwrDetected = false;
			m_UsbPllUnlockDetected = false;

			m_ExtMixLoState = ExtMixLoStateEnum.ExtMixLoOff;
			m_ExtMixLoMode = new int[SIZEOFMODETABLE];
			m_ExternalMixerUSB = ExternalMixerUSB.Instance;
			m_timer = new PelraRel.Physics.Timing.CodeTimer();
			m_ExtMixUsbConnected = false;
		}

        /// <summary>
        /// Size of each cal table: the larger of the X1 table and the X2 DAC length, plus one
        /// </summary>
        public int SizeOfCalTable           
        {
			// For example, with m_ExtLoDacX2Length at or below 256 this is 257: 256 levels plus
			// row 0 for the cal temperature. Arrays are sized from this in Bind, so a later change
			// to m_ExtLoDacX2Length does not resize them.
			get 
			{
				// 257 = x1 table + 1 for size
				return Math.Max(SIZEOFX1CALTABLE, m_ExtLoDacX2Length)+ 1;
			}
        }



		#region Public Methods

		#region Boilerplate

		/// <summary>
		/// Get refs to the logical hardware pieces needed for this object to work, and connect calibrations to their change events
		/// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
			m_ExtLOSweepEnableLatch.Bind(hwMgr);
			m_ExtLORamAddressLatch.Bind(hwMgr);
			m_ExtLORamWriteLatch.Bind(hwMgr);
			m_ExtLORamReadLatch.Bind(hwMgr);
			m_ExtLOResetSweepStrobeLatch.Bind(hwMgr);
			m_ExtLOStartFreqLatch.Bind(hwMgr);
			m_ExtLOStopFreqLatch.Bind(hwMgr);
			m_ExtLONextStartFreqLatch.Bind(hwMgr);
			m_ExtLOSweepRateLatch.Bind(hwMgr);
			m_ExtLOCurrentFreqLatch.Bind(hwMgr);
			m_ExtLO2DacReadBackLatch.Bind(hwMgr);
			m_UWMixer2IFLOLatch.Bind(hwMgr);
			m_LOFreqDoubler.Bind(hwMgr);
			m_UWMixer2In.Bind(hwMgr);
			m_SwitchControlAllLatch.Bind(hwMgr);

			m_LO2SweptPowerControlDac = hwMgr.GetHardware("LO2SweptPowerControlDac") as Dac12Bit;

			BasicCalFile calFile;
			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix1XPath") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged
					+= new BasicCalFile.ItemChangedEventHandler(ExtMix1XPathRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XPath") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix2XPathRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XAPath") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix2XAPathRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XBPath") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix2XBPathRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XCPath") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix2XCPathRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMixMode") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMixModeRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix1XPathUSB") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix1XPathUSBRowChanged);
			}


			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XPathUSB") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix2XPathUSBRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XAPathUSB") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix2XAPathUSBRowChanged);
			}


			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XBPathUSB") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix2XBPathUSBRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XCPathUSB") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix2XCPathUSBRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix1XPathUSBBand2") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix1XPathUSBBand2RowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMix2XPathUSBBand2") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(ExtMix2XPathUSBBand2RowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("ExtMixTempOffsetSlope") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged
					+= new BasicCalFile.ItemChangedEventHandler(ExtMixTempOffsetSlopeRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("SystemTemperature") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged
					+= new BasicCalFile.ItemChangedEventHandler(SystemTemperatureRowChanged);
			}

			//listen to the USB change events
			m_ExternalMixerUSB.StateChangedEvent += new ExternalMixerUSB.USBChangedEventHandler(ExtMixUSBChanged);
			m_ExternalMixerUSB.LOLostEvent += new ExternalMixerUSB.LOLostEventHandler(ExtMixLostLOPower);
			m_ExternalMixerUSB.ConditionChangedEvent += new ExternalMixerUSB.ConditionChangedEventHandler(ExtMixConditionChanged);

			m_ExtMixLoX1CalValues = new int[SizeOfCalTable];
			m_ExtMixLoX2CalValues = new int[SizeOfCalTable];
			m_ExtMixLoX2ACalValues = new int[SizeOfCalTable];
			m_ExtMixLoX2BCalValues = new int[SizeOfCalTable];
			m_ExtMixLoX2CCalValues = new int[SizeOfCalTable];

			m_ExtMixLoX1USBCalValues = new int[SizeOfCalTable];
			m_ExtMixLoX2USBCalValues = new int[SizeOfCalTable];
			m_ExtMixLoX2AUSBCalValues = new int[SizeOfCalTable];
			m_ExtMixLoX2BUSBCalValues = new int[SizeOfCalTable];
			m_ExtMixLoX2CUSBCalValues = new int[SizeOfCalTable];
			m_ExtMixLoX1USBBand2CalValues = new int[SizeOfCalTable];
			m_ExtMixLoX2USBBand2CalValues = new int[SizeOfCalTable];
        }

        /// <summary>
        /// Start the USB monitor and select the default X2 path cal values
        /// </summary>
        public override void Init()
        {
			m_ExternalMixerUSB.initUsbMonitor();
			// Must run after Bind, which allocates the table this points to.
			m_pX2LOPath_CalValues = m_ExtMixLoX2CalValues;
        }
		#endregion
		/// <summary>
		/// Convert the given LO band enum to a Bool;  true => external mixer
		/// </summary>
		/// <param name="band">mixing band route</param>
		/// <returns>true if the band is an external mixer band</returns>
		public static bool IsExtMixBand(MixFreqBandRouteSelectEnum band)
		{
			if (band == MixFreqBandRouteSelectEnum.ExMxBandX1 ||
				band == MixFreqBandRouteSelectEnum.ExMxBandX2 ||
				band == MixFreqBandRouteSelectEnum.ExMxBandX2A ||
				band == MixFreqBandRouteSelectEnum.ExMxBandX2B ||
				band == MixFreqBandRouteSelectEnum.ExMxBandX2C)
				return true;
			return false;
		}

		/// <summary>
		/// Turn the external mixer LO off if an external mixer band is in use
		/// </summary>
        public virtual void ResetToLowPowerState(MixFreqBandRouteSelectEnum mixingRoute) 
		{
			// Only change the power state of the second LO if we're using one.
			if( IsExtMixBand(m_MixFreqBandRoute) )
			{
				SetHwForExtMixLoOff();
			}
        }


		/// <summary>
		/// Prepare hardware for a sweep (or a cal)
		/// </summary>
        public void SetupSweep(SweepSegmentInfo segmentInfo)
        {
			m_MixFreqBandRoute = segmentInfo.MixFreqBandRoute;

			if (IsExtMixBand(m_MixFreqBandRoute))
			{
				// USB status is reported only while the LO runs for a measurement, not during cal
				// or when off.
				if (m_ExtMixLoState == ExtMixLoStateEnum.ExtMixLoCal)
				{
					SetHwForExtMixLoCal();
					m_ReportUsbStatus = false;
				}
				else
				{
					SetHwForExtMixLoOn(segmentInfo);
					m_ReportUsbStatus = true;
				}
			}
			else
			{
				SetHwForExtMixLoOff();
				m_ReportUsbStatus = false;
			}
        }

		public int ExtMixLoLevelAlign(double arg)
		{
			// binary search (max_dac+min_dac)/2
			int maxdac = m_LO2SweptPowerControlDac.MaxDacValue;
			int mindac = m_LO2SweptPowerControlDac.MinDacValue;
			int high = maxdac;
			int low = mindac;
			double target = arg;
			double current = 0.0;
			int dacVal = 0;

			// SweepEnable 0 stops the RAM-driven sweep, so the forced DAC value holds while the
			// detector is read.
			SweepEnable = 0;
			while (low <= high)
			{
				// The midpoint rounds up: with low 0 and high 4095 the first probe is 2048. A
				// reading above target moves the search to higher DAC values, so the reading is
				// taken to fall as the DAC value rises.
				dacVal = (int)((high + low) / 2.0 + 0.5);
				m_LO2SweptPowerControlDac.ForceCurrentDacValue = dacVal;
				current = SmartReadLODetector();
				if (Math.Abs(current - target) < m_CloseEnoughThreshold)
					break;
				if (current > target)
					low = dacVal + 1;
				else
					high = dacVal - 1;
			}
			// If no probe lands within m_CloseEnoughThreshold, the last probed value is returned
			// after clamping to the DAC limits.
			if (dacVal > maxdac)
				dacVal = maxdac;
			else if (dacVal < mindac)
				dacVal = mindac;
			return dacVal;
		}
		public int ExtMixLoAttenAlign(double arg, int argLODac)
		{
			int result = 0; // binary search (max_dac+min_dac)/2
			int maxdac = (int)m_ExternalMixerUSB.LoAttenDacMax;
			int high = maxdac;
			int low = 0;
			int atten_val = argLODac;
			double target = arg;
			double current = 0.0;
			int dacVal = 0;

			SweepEnable = 0;
			// The LO DAC is fixed at the given level first, so only the attenuator moves during
			// the search.
			m_LO2SweptPowerControlDac.ForceCurrentDacValue = atten_val;
			while (low <= high)
			{
				dacVal = (int)((high + low) / 2.0 + 0.5);
				result = m_ExternalMixerUSB.setAttenuator(dacVal);
				current = SmartReadLODetector();
				if (Math.Abs(current - target) < m_CloseEnoughThreshold)
					break;
				if (current > target)
					low = dacVal + 1;
				else
					high = dacVal - 1;
			}
			// An end value at either limit is logged as clipped. The attenuator is then set again
			// so the hardware holds the returned value rather than the last probe.
			if (dacVal >= maxdac)
			{
				PhysicsTrace.PostToLog(EventLogEntryType.Warning, "Clipped external mixer LO attenuator setting to minimum attenuation (needs higher LO power)");
				dacVal = maxdac;
			}
			else if (dacVal <= 0)
			{
				PhysicsTrace.PostToLog(EventLogEntryType.Warning, "Clipped external mixer LO attenuator setting to maximum attenuation (needs lower LO power)");
				dacVal = 0;
			}
			result = m_ExternalMixerUSB.setAttenuator(dacVal);
			return dacVal;
		}

		/// <summary>
		/// Returns the LO detector reading and reports the cal DAC value for the given index and band.
		/// If called outside a cal, this will talk to the external mixer hardware.
		/// </summary>
		/// <param name="loCalIndex"></param>
		/// <param name="dacVal"></param>
		/// <param name="mixerBand"></param>
		/// <returns></returns>
		public double GetLevelAtDetector(int loCalIndex, ref int dacVal, MixFreqBandRouteSelectEnum mixerBand)
		{
			double detectorReading = 0.0;

			dacVal = GetDacValue(loCalIndex, mixerBand);
			detectorReading = SmartReadLODetector();
			return detectorReading;
		}

		/// <summary>
		/// Returns the cal DAC value at the given index for the X2 path band (X2, X2A, X2B or X2C; X2 otherwise)
		/// </summary>
		public int GetDacValue(int loCalIndex, MixFreqBandRouteSelectEnum mixerBand)
		{
			int indacval = 0;

			switch (mixerBand)
			{
				case MixFreqBandRouteSelectEnum.ExMxBandX2:
				default:
				{
					indacval = m_ExtMixLoX2CalValues[loCalIndex];
					break;
				}
				case MixFreqBandRouteSelectEnum.ExMxBandX2A:
				{
					indacval = m_ExtMixLoX2ACalValues[loCalIndex];
					break;
				}
				case MixFreqBandRouteSelectEnum.ExMxBandX2B:
				{
					indacval = m_ExtMixLoX2BCalValues[loCalIndex];
					break;
				}
				case MixFreqBandRouteSelectEnum.ExMxBandX2C:
				{
					indacval = m_ExtMixLoX2CCalValues[loCalIndex];
					break;
				}
			}

			return indacval;
		}

		/// <summary>
		/// Checks whether LO power reaches the mixer by comparing detector readings with the LO DAC on and off
		/// </summary>
		public bool ckLOAtMixer()
		{
			bool retval = false;

			double detectorOff = 0.0;
			double detectorOn = 0.0;
			double deltaReading = 0.0;
			int ModTestMax = 2;
			int iniSrc = 0;
			// The on-level comes from the X2 table, and the pass threshold is LOConnectedThreshold
			// divided by 2, or by 4 when ExtMixIFParameters row 0 is 0.
			int extloCalIndex = m_ExtMixLoX2CalValues[128];
			BasicCalFile extIfParamsCalFile = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("ExtMixIFParameters");
			iniSrc = (int)extIfParamsCalFile.GetValue(0);

			if(iniSrc == 0) //It is uncalibrated, use default 
			{
				ModTestMax = 4;
				extloCalIndex = 2051;
				System.Diagnostics.Debug.WriteLine("Usb External Mixer: LO Output uncalibrated using modified default instead.");
			}

			//turn LO DAC output on before calling SmartRead
			m_LO2SweptPowerControlDac.ForceCurrentDacValue = extloCalIndex;
			detectorOn = SmartReadLODetector();
			//Turn LO DAC output to lowest (0) before calling SmartRead           
			m_LO2SweptPowerControlDac.ForceCurrentDacValue = 0;
			detectorOff = SmartReadLODetector();
			//Check if the Delta value is greater than the threshold to see if LO is present to Mixer

			double vconThresh = m_ExternalMixerUSB.LOConnectedThreshold / ModTestMax;
			deltaReading = Math.Abs(detectorOn - detectorOff);
			// Only the size of the on/off change counts, so a detector of either polarity passes.
			if (deltaReading > Math.Abs(vconThresh))
			{
				retval = true;
			}
			else
			{
				retval = false;
			}
			return retval;
		}

		public void settleTestLODetVoltageVsLOPwr(string filename, int timeInMs)
		{
			List<double> lo3VoltageUp = new List<double>(400);
			List<double> lo3VoltageDn = new List<double>(400);
			List<long> lo3TicksUp = new List<long>(400);
			List<long> lo3TicksDn = new List<long>(400);
			double val = 0.0;

			Stopwatch tickTimer = new Stopwatch();

			m_LO2SweptPowerControlDac.ForceCurrentDacValue = 1024;
			PelraRel.Physics.Timing.SystemTimer.Tarry(.1);

			m_LO2SweptPowerControlDac.ForceCurrentDacValue = 3072;
			tickTimer.Start();
			while (tickTimer.ElapsedMilliseconds < timeInMs)
			{
				lo3TicksUp.Add(tickTimer.ElapsedTicks);
				m_ExternalMixerUSB.readDetectorVoltage(ref val);
				lo3VoltageUp.Add(val);
			}

			tickTimer.Reset();
			m_LO2SweptPowerControlDac.ForceCurrentDacValue = 3072;
			PelraRel.Physics.Timing.SystemTimer.Tarry(.1);

			m_LO2SweptPowerControlDac.ForceCurrentDacValue = 1024;
			tickTimer.Start();
			while (tickTimer.ElapsedMilliseconds < timeInMs)
			{
				lo3TicksDn.Add(tickTimer.ElapsedTicks);
				m_ExternalMixerUSB.readDetectorVoltage(ref val);
				lo3VoltageDn.Add(val);

			}
			try
			{
				// Writes two CSV blocks of time and voltage, rising step then falling step,
				// separated by a blank line.
				int minLoopCnt = Math.Min(lo3VoltageUp.Count, lo3TicksUp.Count);
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < minLoopCnt; i++ )
				{
					sb.AppendFormat("{0},{1}" + Environment.NewLine, lo3TicksUp[i] / 10000.0, lo3VoltageUp[i]);
				}

				sb.AppendLine();

				minLoopCnt = Math.Min(lo3VoltageDn.Count, lo3TicksDn.Count);
				for (int i = 0; i < minLoopCnt; i++)
				{
					sb.AppendFormat("{0},{1}" + Environment.NewLine, lo3TicksDn[i] / 10000.0, lo3VoltageDn[i]);
				}
				using (StreamWriter sw = new StreamWriter(filename))
				{
					sw.Write(sb.ToString());
				}
			}
			catch { }
		}

		/// <summary>
		/// True when a USB mixer is present and the aux IF path is used
		/// </summary>
		public bool InvertSweepDirection(MixerSetup mixSetup)
		{
			// Direction inverts only with a USB mixer present and a non-null setup using the aux
			// IF.
			if ((ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.UsbFpgaPresent ||
				ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.UsbNetworkDetected) &&
				(mixSetup != null) && (mixSetup.IFPath == ExternalMixerIFPath.AuxIF)
				)
			{
				return true;
			}
			return false;
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// two stable readings within a tollerance, time governed (maybe 1/4s), then set on last seen stable value
		/// </summary>
		protected double SmartReadLODetector()
		{
			// declare the arrays we will be using
			List<double> lastRead = new List<double>();
			List<DateTime> lastTime = new List<DateTime>();

			double settlingTime = m_LODacReadSettlingTimeSec;
			// The stability window is a quarter of the settling time, at least 1 ms; the default
			// 0.012 s gives 3 ms. The whole read is bounded by settlingTime through timerDelay.
			TimeSpan timeToWait = TimeSpan.FromSeconds(settlingTime / 4.0);
			if (timeToWait < TimeSpan.FromMilliseconds(1.0))
				timeToWait = TimeSpan.FromMilliseconds(1.0);

			DelayTimer timerDelay = new DelayTimer(settlingTime);
			bool timerDone = false;
			bool done = false;

			double lastReading = 0.0;

			double currReading = 0.0;

			m_ExternalMixerUSB.readDetectorVoltage(ref lastReading);
			DateTime currTime;
			DateTime lastSameTime = DateTime.Now;

			// populate our arrays with the first entry.
			lastRead.Add(lastReading);
			lastTime.Add(lastSameTime);

			while ((!done) && (!timerDone))
			{
				// get the current time and reading
				if (timerDelay.DelayDone())
					timerDone = true;

				currTime = DateTime.Now;
				m_ExternalMixerUSB.readDetectorVoltage(ref currReading);

				// A changed reading drops every stored reading up to the last one that differs
				// from it by more than the threshold. The stable period then restarts at the
				// oldest reading still kept.
				if (lastReading != currReading)
				{
					int lastClosePos = -1;

					for (int i = 0; i < lastRead.Count; i++)
					{
						if (Math.Abs(lastRead[i] - currReading) > m_CloseEnoughThreshold)
						{
							lastClosePos = i;
						}
					}

					if (lastClosePos >= 0)
					{
						for (int i = 0; i <= lastClosePos; i++)
						{
							lastRead.RemoveAt(0);
							lastTime.RemoveAt(0);
						}
						if (lastTime.Count > 0)
							lastSameTime = lastTime[0];
						else
							lastSameTime = currTime;
					}

					lastRead.Add(currReading);
					lastTime.Add(currTime);

					lastReading = currReading;
				}
				else
				{
					// two stable readings within a tollerance, time governed (maybe 1/4s), then set on last seen stable value
					if (currTime - lastSameTime >= timeToWait)
					{
						done = true;
					}
				}

			}

			// On timeout the latest reading is still returned. Callers get a value either way and
			// are not told it may be unsettled.
			if (!done)
			{
				PhysicsTrace.Trace(TraceEventType.Information, "ExternalMixLO.SmartReadLODetector: Ran out of time to settle");
			}

			return lastReading;
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Load the LO level hop RAM with the (temperature corrected) cal values
		/// </summary>
		private void loadExtLORam()
		{
			//load the hop RAM if the LO data has changed:
			//from cal, temp or state

			int i = 0;
			// RAM layout: X1 levels go to addresses 0..255 and X2 levels to addresses from 256
			// upward. Cal index 0 holds the cal temperature, so table index hopx2freq starts at 1
			// while RAM address i starts at 0.
			int hopx2i = SIZEOFX1CALTABLE;
			double correctionFactor = 0.0;
			double tempDiff = 0.0;
			double freqDiff = 0.0;
			for (int hopx2freq = 1; hopx2freq < SizeOfCalTable; hopx2freq++, i++, hopx2i++)
			{
				if (!m_ExtMixUsbConnected)
				{
					// X1 path only used for non-USB operations
					if (i < SIZEOFX1CALTABLE)
					{
						tempDiff = m_CurrentSystemTemp - m_TempAtTimeOfCalX1Path;
						// freqDiff is the offset of this table point from mid band. For example,
						// hopx2freq = 1 gives 3.5e9 - 5.5e9 = -2.0 GHz on X1 and 7.75e9 - 11e9 =
						// -3.25 GHz on X2. Each later point adds 25 MHz.
						freqDiff = sm_StartLoFreqX1Path + sm_FreqIncrement * ((double)hopx2freq - 1) - sm_MidBandLoFreqX1Path;
						// The correction is a multiplier equal to 1 when the current temperature
						// equals the cal temperature. The cast to int truncates the scaled DAC
						// value toward zero, and writeLO2ValueToRam then clamps it to the DAC
						// range.
						correctionFactor = m_ACoefficientX1Path * Math.Pow(tempDiff, 2)
							+ m_BCoefficientX1Path * tempDiff
							+ m_CCoefficientX1Path * tempDiff * Math.Pow(freqDiff, 2)
							+ m_DCoefficientX1Path * tempDiff * freqDiff + 1;
						writeLO2ValueToRam((int)(m_ExtMixLoX1CalValues[hopx2freq] * correctionFactor), i);
					}
					// X2 path active in both cases
					tempDiff = m_CurrentSystemTemp - m_CurrentTempAtTimeOfCal2XPath;
					freqDiff = sm_StartLoFreqX2Path + sm_FreqIncrement * ((double)hopx2freq - 1) - sm_MidBandLoFreqX2Path;
					correctionFactor = m_ACoefficientX2Path * Math.Pow(tempDiff, 2)
						+ m_BCoefficientX2Path * tempDiff
						+ m_CCoefficientX2Path * tempDiff * Math.Pow(freqDiff, 2)
						+ m_DCoefficientX2Path * tempDiff * freqDiff + 1;

					writeLO2ValueToRam((int)(m_pX2LOPath_CalValues[hopx2freq] * correctionFactor), hopx2i);
				}
				else
				{
					// USB cal values are written without temperature correction
					// i is the ramAddress. SIZEOFX1CALTABLE = 256.
					if (i < SIZEOFX1CALTABLE)
					{
						writeLO2ValueToRam(m_ExtMixLoX1USBCalValues[hopx2freq], i);
					}
					// The pointer m_pX2LOPath_CalValues selects which X2 table (plain, A, B, C or
					// a USB band) fills the X2 addresses.
					writeLO2ValueToRam(m_pX2LOPath_CalValues[hopx2freq], hopx2i);
				}
			}
			// This is the only place the dirty flag is cleared, because the property setter
			// ignores false.
			m_ExtLoHopRamDirty = false;
		}

		private void SetHwForExtMixLoOff()
		{
			// Turn the sweep off and hold the current dac value.
			SweepEnable = 0;
			// Writing back the current value forces the DAC to hold its level once the sweep
			// stops.
			m_LO2SweptPowerControlDac.ForceCurrentDacValue = m_LO2SweptPowerControlDac.CurrentDacValue;
		}

		private void SetHwForExtMixLoOn(SweepSegmentInfo segmentInfo)
		{
			//loop through each segment and set the data out to the RAM to be loaded.  
			int segCnt = 0;
			LODataAcqSegment loDataSeg, nextDataSeg;
			double startFreq = 0.0;
			double stopFreq = 0.0;
			double nextStartFreq = 0.0;
			double sweepRate = 0.0;

			for (segCnt = 0; segCnt < segmentInfo.LOSegments.Count; segCnt++)
			{
				loDataSeg = (LODataAcqSegment)segmentInfo.LOSegments[segCnt];
				if (loDataSeg.SegmentType == SegmentType.DataAcq)
				{
					//have to check if there are more segments to load next
					if (segCnt < segmentInfo.LOSegments.Count - 1)
					{
						nextDataSeg = (LODataAcqSegment)segmentInfo.LOSegments[segCnt + 1];
					}
					else
					{
						//if no more in this scan, loop back around to beginning
						nextDataSeg = (LODataAcqSegment)segmentInfo.LOSegments[0];
					}
					//set the cal values based on the down conversion path needed (X2, X2A, X2B or X2C)
					SelectExtMix2XPathValues(loDataSeg.LOHarmonic);

					//reload the hop RAM if the temperature or LO path cal has changed
					if (ExtLoHopRamDirty || m_currentSystTempChanged)
					{
						loadExtLORam();
						m_currentSystTempChanged = false;
					}

					// A zero-span sweep parks the LO at the segment start with rate 0, so start,
					// stop and next start all match.
					if (segmentInfo.StopFreq == segmentInfo.StartFreq)
					{
						startFreq = loDataSeg.Start.LOFreq;
						stopFreq = loDataSeg.Start.LOFreq;
						nextStartFreq = loDataSeg.Start.LOFreq;
						sweepRate = 0.0;
					}
					else
					{
						startFreq = loDataSeg.Start.LOFreq;
						stopFreq = loDataSeg.Stop.LOFreq;
						nextStartFreq = nextDataSeg.Start.LOFreq ;

						// The sweep rate is divided by the harmonic magnitude so the LO moves at
						// the rate that gives the requested rate at the mixed frequency.
						sweepRate = loDataSeg.SweepRate / Math.Abs(loDataSeg.LOHarmonic);
					}
					// All latches are written before the reset strobe, so the strobe starts the
					// sweep with the new settings.
					SweepEnable = (UInt32)m_SweepEnableEnum.USERAM;
					SweepRate = sweepRate;
					StartFreq = startFreq;
					StopFreq = stopFreq;
					NextStartFreq = nextStartFreq;
					m_ExtLOResetSweepStrobeLatch.Set(1, false);
				}

			}
		}

		/// <summary>
		/// Looks to set up the external mixer for a cal sweep
		/// </summary>
		private void SetHwForExtMixLoCal()
		{              // cal mode - auto.

			SweepEnable = 0;
		}

		/// <summary>
		/// adjustFreqForPath divides by 2^12=4096  =>  0x1000
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		private double adjustFreqForPath(UInt64 arg)
		{
			double retfreq = 0;
			// 2^20 = 1048576
			if ((arg & 0x100000) != 0)
			{
				retfreq = (double)(arg & 0xfffff) / 0x1000 * FREQSTEPSIZE + sm_StartLoFreqX2Path;
			}
			else
			{
				retfreq = (double)(arg & 0xfffff) / 0x1000 * FREQSTEPSIZE + sm_StartLoFreqX1Path;
			}
			return retfreq;
		}

		private UInt32 FreqToLatchVal(double arg)
		{
			double temp = 0.0;
			if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.ExMxBandX1)
			{
				// X1 encoding example: 3.6 GHz gives (3.6e9 - 3.5e9) / 25e6 * 4096 = 16384. Floor
				// truncates any fraction of a 1/4096 step.
				temp = Math.Floor((arg - sm_StartLoFreqX1Path) / FREQSTEPSIZE * 4096.0);
			}
			else if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.ExMxBandX2 ||
				m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.ExMxBandX2A ||
				m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.ExMxBandX2B ||
				m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.ExMxBandX2C)
			{
				// On X2 routes the requested LO is doubled before encoding, and bit 20 (1024*1024)
				// is set to mark the X2 base. For example, 4.0 GHz becomes (8.0e9 - 7.75e9) / 25e6
				// * 4096 + 1048576 = 1089536. Reading it back through adjustFreqForPath gives 8.0
				// GHz, the doubled value.
				temp = Math.Floor((arg * 2 - sm_StartLoFreqX2Path) / FREQSTEPSIZE * 4096.0 + (1024.0 * 1024.0));
			}
			else
			{
				// Path routing is invalid
				throw new Exception("PathRouting: invalid at this time");
			}
			return (UInt32)temp;
		}

		private void writeLO2ValueToRam(int dacValue, int ramIndex)
		{
			int dacVal = dacValue;
			int maxdac = m_LO2SweptPowerControlDac.MaxDacValue;
			int mindac = m_LO2SweptPowerControlDac.MinDacValue;
			if (dacVal > maxdac)
				dacVal = maxdac;
			if (dacVal < mindac)
				dacVal = mindac;
			m_ExtLORamAddressLatch.Set(ramIndex, false);
			m_ExtLORamWriteLatch.Set(dacVal, false);
		}

		private void AddUSBInfo()
		{
			Hashtable ht = new Hashtable();
			// A new ID is created on each connect, and RemoveUSBInfo removes the entry under the
			// most recent ID.
			m_ExtMixGUID = Guid.NewGuid();
			ht.Add("ID", m_ExtMixGUID);
			ht.Add("Type", USBDeviceType.ExternalMixer);
			ht.Add("Model", m_ExternalMixerUSB.Model);
			ht.Add("Serial", m_ExternalMixerUSB.Serial);
			ht.Add("ModelType", m_ExternalMixerUSB.MixerType);
			ht.Add("Paths", m_ExternalMixerUSB.SupportedIFPaths);
			ht.Add("AuxIfFrequencyMin", m_ExternalMixerUSB.MinAuxIfFrequency);
			ht.Add("AuxIfFrequencyMax", m_ExternalMixerUSB.MaxAuxIfFrequency);
			UsbDevicesContainer.Instance.AddUsbDevicesInfo(m_ExtMixGUID.ToString(), ht);
		}

		private void RemoveUSBInfo()
		{
			UsbDevicesContainer.Instance.RemoveUsbDevicesInfo(m_ExtMixGUID.ToString());
		}

		#region Variables for result of selecting X2 extmix path cals

		private MixFreqBandRouteSelectEnum CurrentExternalMixingPathValue
		{
			get { return m_CurrentExternalMixingPathValue; }
			set { m_CurrentExternalMixingPathValue = value; }
		}

		/// <summary>
		/// Reassign the pointers to the correct (X2, X2A, X2B or X2C) value.  If pointer is changed, set a flag signalling
		/// that the hop RAM needs reloading.
		/// </summary>
		private void SelectExtMix2XPathValues(int harmArg)
		{
			// InvalidBand is the starting stored value, so the first call always marks the hop RAM
			// dirty.
			MixFreqBandRouteSelectEnum localValue = MixFreqBandRouteSelectEnum.InvalidBand;
			int bandIdx = -1;

			if (!m_ExtMixUsbConnected)
			{
				switch (m_MixFreqBandRoute)
				{
					case MixFreqBandRouteSelectEnum.ExMxBandX2:
						{
							m_pX2LOPath_CalValues = m_ExtMixLoX2CalValues;
							m_CurrentTempAtTimeOfCal2XPath = m_TempAtTimeOfCalX2Path;
							localValue = MixFreqBandRouteSelectEnum.ExMxBandX2;
							break;
						}

					case MixFreqBandRouteSelectEnum.ExMxBandX2A:
						{
							m_pX2LOPath_CalValues = m_ExtMixLoX2ACalValues;
							m_CurrentTempAtTimeOfCal2XPath = m_TempAtTimeOfCalX2APath;
							localValue = MixFreqBandRouteSelectEnum.ExMxBandX2A;
							break;
						}

					case MixFreqBandRouteSelectEnum.ExMxBandX2B:
						{
							m_pX2LOPath_CalValues = m_ExtMixLoX2BCalValues;
							m_CurrentTempAtTimeOfCal2XPath = m_TempAtTimeOfCalX2BPath;
							localValue = MixFreqBandRouteSelectEnum.ExMxBandX2B;
							break;
						}

					case MixFreqBandRouteSelectEnum.ExMxBandX2C:
						{
							m_pX2LOPath_CalValues = m_ExtMixLoX2CCalValues;
							m_CurrentTempAtTimeOfCal2XPath = m_TempAtTimeOfCalX2CPath;
							localValue = MixFreqBandRouteSelectEnum.ExMxBandX2C;
							break;
						}
					default:
						{
							m_pX2LOPath_CalValues = m_ExtMixLoX2CalValues;
							m_CurrentTempAtTimeOfCal2XPath = m_TempAtTimeOfCalX2Path;
							localValue = MixFreqBandRouteSelectEnum.ExMxBandX2;
							break;
						}
				}
			}
			else
			{
				switch (m_MixFreqBandRoute)
				{
					case MixFreqBandRouteSelectEnum.ExMxBandX2:
						// On the X2 route the USB mixer picks one of two cal tables by band index.
						// harmArg / 2 is integer division, and unknown indexes fall back to band
						// 0.
						switch (m_ExternalMixerUSB.MixerBandIndex(harmArg / 2))
						{
							case 0: m_pX2LOPath_CalValues = m_ExtMixLoX2USBCalValues;
								bandIdx = 0;
								break;
							case 1:
								m_pX2LOPath_CalValues = m_ExtMixLoX2USBBand2CalValues;
								bandIdx = 1;
								break;
							default: m_pX2LOPath_CalValues = m_ExtMixLoX2USBCalValues;
								bandIdx = 0;
								break;
						}
						localValue = MixFreqBandRouteSelectEnum.ExMxBandX2;
						break;
					case MixFreqBandRouteSelectEnum.ExMxBandX2A:
						m_pX2LOPath_CalValues = m_ExtMixLoX2AUSBCalValues;
						localValue = MixFreqBandRouteSelectEnum.ExMxBandX2A;
						break;
					case MixFreqBandRouteSelectEnum.ExMxBandX2B:
						m_pX2LOPath_CalValues = m_ExtMixLoX2BUSBCalValues;
						localValue = MixFreqBandRouteSelectEnum.ExMxBandX2B;
						break;
					case MixFreqBandRouteSelectEnum.ExMxBandX2C:
						m_pX2LOPath_CalValues = m_ExtMixLoX2CUSBCalValues;
						localValue = MixFreqBandRouteSelectEnum.ExMxBandX2C;
						break;
					default:
						m_pX2LOPath_CalValues = m_ExtMixLoX2USBCalValues;
						localValue = MixFreqBandRouteSelectEnum.ExMxBandX2;
						break;
				}
			}

			// A reload is forced when the path changes, or when an X2 path moves between USB
			// bands. For other paths, and without USB, bandIdx stays -1.
			if ((CurrentExternalMixingPathValue != localValue) || ((localValue == MixFreqBandRouteSelectEnum.ExMxBandX2) && m_CurrentX2PathBandIndex != bandIdx))
			{
				m_CurrentX2PathBandIndex = bandIdx;
				CurrentExternalMixingPathValue = localValue;
				m_ExtLoHopRamDirty = true;		// Force ram load at next write call
			}
		}

		#endregion

		private void ExtMix1XPathRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index < 0)
			{
				return;
			}

			double Value = e.Value;
			// Row 0 of each non-USB path file is the cal temperature and rows 1.. are DAC levels.
			// Rows past the array length are ignored.
			if (index == 0)
			{
				m_TempAtTimeOfCalX1Path = Value;
			}
			else
			{
				// All other rows are direct cal array entries
				if (index < m_ExtMixLoX1CalValues.Length)
				{
					m_ExtMixLoX1CalValues[index] = (int)Value;
				}
			}
			ExtLoHopRamDirty = true;
		}

		private void ExtMix2XPathRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index < 0)
			{
				return;
			}

			double Value = e.Value;
			if (index == 0)
			{
				m_TempAtTimeOfCalX2Path = Value;
			}
			else
			{
				// All other rows are direct cal array entries
				if (index < m_ExtMixLoX2CalValues.Length)
				{
					m_ExtMixLoX2CalValues[index] = (int)Value;
				}
			}
			ExtLoHopRamDirty = true;
		}

		private void ExtMixModeRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			// Row 0 is ignored. Row 1 sets the LO state directly from its integer value.
			if (index <= 0)
			{
				return;
			}

			double Value = e.Value;
			m_ExtMixLoMode[index] = (int)Value;

			if (index == 1)
			{
				if (m_ExtMixLoMode[1] != (int)m_ExtMixLoState)
					m_ExtMixLoState = (ExtMixLoStateEnum)m_ExtMixLoMode[1];
			}
		}

		private void ExtMix1XPathUSBRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			// USB files have no temperature row, so row 0 is skipped.
			if (index <= 0)
			{
				return;
			}

			double Value = e.Value;
			// All other rows are direct cal array entries
			if (index < m_ExtMixLoX1USBCalValues.Length)
			{
				m_ExtMixLoX1USBCalValues[index] = (int)Value;
			}
		}

		private void ExtMix2XPathUSBRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0)
			{
				return;
			}

			double Value = e.Value;
			// All other rows are direct cal array entries
			if (index < m_ExtMixLoX2USBCalValues.Length)
			{
				m_ExtMixLoX2USBCalValues[index] = (int)Value;
			}
		}

		private void ExtMix1XPathUSBBand2RowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0)
			{
				return;
			}

			double Value = e.Value;
			// All other rows are direct cal array entries
			if (index < m_ExtMixLoX1USBBand2CalValues.Length)
			{
				m_ExtMixLoX1USBBand2CalValues[index] = (int)Value;
			}
		}

		private void ExtMix2XPathUSBBand2RowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0)
			{
				return;
			}

			double Value = e.Value;
			// All other rows are direct cal array entries
			if (index < m_ExtMixLoX2USBBand2CalValues.Length)
			{
				m_ExtMixLoX2USBBand2CalValues[index] = (int)Value;
			}
		}

		private void ExtMixTempOffsetSlopeRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0)
			{
				return;
			}

			double Value = e.Value;
			switch (index)
			{
				case 1:
					m_ACoefficientX1Path = Value;
					break;
				case 2:
					m_BCoefficientX1Path = Value;
					break;
				case 3:
					m_CCoefficientX1Path = Value;
					break;
				case 4:
					m_DCoefficientX1Path = Value;
					break;
				case 5:
					m_ACoefficientX2Path = Value;
					break;
				case 6:
					m_BCoefficientX2Path = Value;
					break;
				case 7:
					m_CCoefficientX2Path = Value;
					break;
				case 8:
					m_DCoefficientX2Path = Value;
					break;
			}
		}

		private void SystemTemperatureRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;

			double Value = e.Value;
			if (index == 1)
			{
				m_CurrentSystemTemp = Value;
				// USB tables are not temperature corrected, so a temperature change only triggers
				// a reload without a USB mixer.
				if (!m_ExtMixUsbConnected)
				{
					m_currentSystTempChanged = true;

				}
			}
		}

		private void ExtMix2XAPathRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index < 0)
			{
				return;
			}

			double Value = e.Value;
			if (index == 0)
			{
				m_TempAtTimeOfCalX2APath = Value;
			}
			else
			{
				// All other rows are direct cal array entries
				if (index < m_ExtMixLoX2ACalValues.Length)
				{
					m_ExtMixLoX2ACalValues[index] = (int)Value;
				}
			}
			ExtLoHopRamDirty = true;
		}

		private void ExtMix2XBPathRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index < 0)
			{
				return;
			}

			double Value = e.Value;
			if (index == 0)
			{
				m_TempAtTimeOfCalX2BPath = Value;
			}
			else
			{
				// All other rows are direct cal array entries
				if (index < m_ExtMixLoX2ACalValues.Length)
				{
					m_ExtMixLoX2BCalValues[index] = (int)Value;
				}
			}
			ExtLoHopRamDirty = true;
		}

		private void ExtMix2XCPathRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index < 0)
			{
				return;
			}

			double Value = e.Value;
			if (index == 0)
			{
				m_TempAtTimeOfCalX2CPath = Value;
			}
			else
			{
				// All other rows are direct cal array entries
				if (index < m_ExtMixLoX2CCalValues.Length)
				{
					m_ExtMixLoX2CCalValues[index] = (int)Value;
				}
			}
			ExtLoHopRamDirty = true;
		}


		private void ExtMix2XAPathUSBRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0)
			{
				return;
			}

			double Value = e.Value;
			// All other rows are direct cal array entries
			if (index < m_ExtMixLoX2AUSBCalValues.Length)
			{
				m_ExtMixLoX2AUSBCalValues[index] = (int)Value;
			}
		}

		private void ExtMix2XBPathUSBRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0)
			{
				return;
			}

			double Value = e.Value;
			// All other rows are direct cal array entries
			if (index < m_ExtMixLoX2BUSBCalValues.Length)
			{
				m_ExtMixLoX2BUSBCalValues[index] = (int)Value;
			}
		}

		private void ExtMix2XCPathUSBRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index <= 0)
			{
				return;
			}

			double Value = e.Value;
			// All other rows are direct cal array entries
			if (index < m_ExtMixLoX2CUSBCalValues.Length)
			{
				m_ExtMixLoX2CUSBCalValues[index] = (int)Value;
			}
		}

		/// <summary>
		/// Handles USB change events so indicators and connect status can be reported
		/// </summary>
		private void ExtMixUSBChanged(object sender, ExternalMixerUSB.ExternalMixerState arg)
		{
			switch (arg)
			{
				// Only not-detected and network-detected change the connection state; other states
				// leave it as is.
				case ExternalMixerUSB.ExternalMixerState.UsbNotDetected:
					RemoveUSBInfo();
                    m_StatusReporter.ClearUSBDeviceConnected();
					m_ExtMixUsbConnected = false;
					break;
				case ExternalMixerUSB.ExternalMixerState.UsbNetworkDetected:
					AddUSBInfo();
                    m_StatusReporter.SetUSBDeviceConnected();
					m_ExtMixUsbConnected = true;
					break;
			}
		}

		private void ExtMixLostLOPower(object sender, uint arg)
		{
			// An argument of 1 means LO power is present and 0 means it is absent. Any other value
			// leaves the last state.
			if (arg == 1)
			{
				m_UsbLoPwrDetected = true;
			}
			else if (arg == 0)
			{
				m_UsbLoPwrDetected = false;
			}

			if (m_ReportUsbStatus)
			{
				if (!m_UsbLoPwrDetected)
				{
                    m_StatusReporter.SetExtMixLostLOPower();
				}
				else
				{
                    m_StatusReporter.ClearExtMixLostLOPower();

				}
			}
		}

		private void ExtMixConditionChanged(object sender, ExternalMixerUSB.MixerCondition cond)
		{
			// Unlock is reported only when the unlocked flag is set and the locked flag is not.
			m_UsbPllUnlockDetected = cond.HasFlag(ExternalMixerUSB.MixerCondition.PllUnlocked)
				&& !cond.HasFlag(ExternalMixerUSB.MixerCondition.PllLocked);
			if (m_ReportUsbStatus)
			{
				if (m_UsbPllUnlockDetected)
				{
                    m_StatusReporter.SetExtMixPLLUnlocked();
				}
				else
				{
                    m_StatusReporter.ClearExtMixPLLUnlocked();
				}
			}
		}
		#endregion

	}
}
