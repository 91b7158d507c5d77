using System;
using System.Linq;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics.Timing;

namespace HADS
{
	/// <summary>
	/// Front-end input path control. Init must run after Bind, since SetupNewRoute and
	/// SwitchPosition dereference the switches and latches that Bind resolves.
	/// </summary>
	public class LowNoiseInputSwitch : LogicalMeasHW
	{
        protected LowNoisePreampRoute m_switchPosition;
		private LowNoisePreampOnOff m_lowNoisePreamp;
		public Latch SwitchLatch;
		public Latch PreampAttenControl;
        public Latch InterruptStatusLatch;
        public Latch InterruptEnableLatch;
        public Latch SRQEnableLatch;
        public Latch InterruptClearLatch;
        protected UltraLowNoisePreampSwitch m_ulnpSwitch;
        protected UltraLowNoisePreampSwitch m_LNASwitchSharedControl;
        protected UltraLowNoisePreampSwitch m_LNASwitchIndependentControl;
        protected WBFrontEndFilterBypassSwitch m_WBFrontEndFilterBypass;
        protected BasicSwitch.PositionEnum m_physicalWBFilterPosition;
        protected BasicSwitch.PositionEnum m_physicalULNPPosition;
        protected LNASwitchControl m_LNASwitchControlType;
        protected bool m_EqualizerSupported;
        private BasicCalFile m_SignalRouteCalFile;

        [LatchAccessTestPoint("LNASwitchControl ControlType")]
        public LNASwitchControl LNASwitchControlType
        {
            get { return m_LNASwitchControlType; }
            set
            {
                // Setting the same control type again does nothing; a real change re-selects the
                // switch object and re-drives the 25 V routing.
                if (value != m_LNASwitchControlType)
                {
                    m_LNASwitchControlType = value;
                    SetupNewRoute();
                }
            }
        }
        /// <summary>
        /// Allow cal classes to overide the number to latch
        /// </summary>
        /// <param name="setting"></param>
        /// <returns></returns>
        protected virtual uint GetLowNoisePreampRoute(LowNoisePreampRoute setting)
        {
            uint val = 0;
            switch (setting)
            {
                case LowNoisePreampRoute.Rf:
                    // Route codes written to SwitchLatch. HiBandPreamp, MaxSensitivity and MaxGain
                    // share one code, so they differ only in the preamp/atten latch value.
                    val = 14;
                    break;
                case LowNoisePreampRoute.HiBandThru:
                    val = 9;
                    break;
                case LowNoisePreampRoute.HiBandPreamp:
                case LowNoisePreampRoute.MaxSensitivity:
                case LowNoisePreampRoute.MaxGain:
                    val = 5;
                    break;
            }
            return val;
        }

        private double m_hiBandPreampNominalGain = 25;
        public enum LowNoisePreampRoute
        {
            Rf,
            HiBandThru,
            HiBandPreamp,
            MaxSensitivity,
            MaxGain,
        }
        //Order enforced by Cypress Signal Path Board (FPGA)
        public enum LowNoisePreampOnOff
        {
            Off,
            OffHighBandPreampOn,
            OnMaxGain,
            OnMaxGainHighAtten,
            On

        }
        /// <summary>
        /// Flag indicating control method of the LNA switch
        /// </summary>
        public enum LNASwitchControl
        {
            /// <summary>
            /// Shared : LNA switch state controlled by LNA Preamp Atten Latch.
            /// </summary>
            Shared = 0,
            /// <summary>
            /// Indpendent : LNA switch state controlled by USB One Latch.
            /// </summary>
            Independent = 1,
        }

        public enum UlpWBFilter25vWrite
        {
            WriteULNPswith = 0xfe,
            WriteWBFilterSwitch = 0x1
        }
        public LowNoiseInputSwitch()
        {
            m_EqualizerSupported = false;
        }

		public override void Bind(HardwareManager hardwareManager)
		{
			SwitchLatch.Bind(hardwareManager);
			PreampAttenControl.Bind(hardwareManager);
            InterruptStatusLatch.Bind(hardwareManager);
            InterruptEnableLatch.Bind(hardwareManager);
            SRQEnableLatch.Bind(hardwareManager);
            InterruptClearLatch.Bind(hardwareManager);
            //THP-872 measles combines both Sw and Preamp latches, but they are controlled independently
            //need a different control for each
            //they both examine the same bits, but they need to be able to have the switch state controlled
            //in two different methods - add shared and indivdiual override controls
            m_LNASwitchSharedControl = hardwareManager.GetHardware("UltraLowNoisePreampSwitchSharedControl") as UltraLowNoisePreampSwitch;
            m_LNASwitchIndependentControl = hardwareManager.GetHardware("UltraLowNoisePreampSwitch") as UltraLowNoisePreampSwitch;
            m_WBFrontEndFilterBypass = hardwareManager.GetHardware("WBFrontEndFilterBypassSwitch") as WBFrontEndFilterBypassSwitch;
            m_FECapabilitiesContainer = hardwareManager.GetHardware("FECapabilitiesContainer") as FECapabilitiesContainer;
            if (m_FECapabilitiesContainer != null)
            {
                m_FrontEndComponentDelegate = new FrontEndComponentHandler(m_FECapabilitiesContainer.AddFrontEndCapability);
            }
		}

        public override void Init()
        {
            // With m_sync set, SwitchPosition and the switch calls write hardware even when the
            // cached state already matches, so the first pass forces every latch.
            m_sync = true;
            base.Init();
            AlignDataFactory cal = AlignDataFactory.Instance;
            m_SignalRouteCalFile = cal.GetCalFile("LNAControlRoute") as BasicCalFile;
            if (m_SignalRouteCalFile != null)
            {
                // Entry 2 of the route cal file holds the control type: 0 is Shared, 1 is
                // Independent, and any other value also gives Independent.
                Double d = m_SignalRouteCalFile[2];
                if (d == 0)
                {
                    m_LNASwitchControlType = LNASwitchControl.Shared;
                }
                else if (d == 1)
                {
                    m_LNASwitchControlType = LNASwitchControl.Independent;
                }
                else //default to independent
                {
                    m_LNASwitchControlType = LNASwitchControl.Independent;
                }
                // Later edits to entry 2 re-route at run time through LNAControlRouteFileChanged.
                m_SignalRouteCalFile.ItemChanged += LNAControlRouteFileChanged;
            }
            else
            {
                m_LNASwitchControlType = LNASwitchControl.Independent;
            }
            //if we aren't going to store routing in a cal file, use manual mapping
            //for THP-872 we control the switch state via two different latches, depending on LNA type
            //muxing the switch via either shared control latch (LNA) or independent switch (single port VNA) control latch
            //it becomes really ugly to test "preamp" because the route sharess the shared latch with the atten.
            SetupNewRoute();
            // Cleared only after SetupNewRoute so its switch moves are forced as well.
            m_sync = false;
            //Device explicitly asserts that unit includes LowNoisePreampInputSwitch Feature
            if (m_FrontEndComponentDelegate != null)
            {
                m_FrontEndComponentDelegate(FrontEndCapabilityEnum.LowNoisePreampInputSwitch, true);
            }
        }
        /// <summary>
        /// Route the 25V DC to WB Fitler or ULNP switch - in FPGA they are on the same pin (GPOUT_4)
        /// </summary>
        //Based on W2011
        private void SetupNewRoute()
        { 
            if (m_LNASwitchControlType == LNASwitchControl.Independent)
            {
                // Both controls drive the same switch bits through different latches, so only one
                // object may be active as m_ulnpSwitch at a time.
                m_ulnpSwitch = m_LNASwitchIndependentControl;
            }
            else
            {
                m_ulnpSwitch = m_LNASwitchSharedControl;
            }
            //move the LNA switch to opened position
            LowNoisePreamp = LowNoisePreampOnOff.Off;

            if (m_WBFrontEndFilterBypass != null)
            {
                // The 25 V line must point at the WB filter switch before moving it, because the
                // two switches share one supply pin.
                Route25VToAlternateSwitch(UlpWBFilter25vWrite.WriteWBFilterSwitch);
                m_WBFrontEndFilterBypass.SetSwitchPosition(BasicSwitch.PositionEnum.Closed, false);
                m_physicalWBFilterPosition = m_WBFrontEndFilterBypass.SwitchPosition;

            }
            if (m_ulnpSwitch != null)
            {
                // SetupNewRoute gets called from initial, which first move WbFilter then the m_ulnpswitch. 
                // m_ulnpswitch is primary client of 25V DC. It should be the last one to get it.
                Route25VToAlternateSwitch(UlpWBFilter25vWrite.WriteULNPswith);
                // FPGA errors based on THP-33
                m_ulnpSwitch.SetSwitchPosition(BasicSwitch.PositionEnum.Opened, false);
                m_physicalULNPPosition = m_ulnpSwitch.SwitchPosition;

            }
        }
        protected virtual  uint GetLowNoisePreampSetting(LowNoisePreampOnOff setting)
        {
            uint val = 0;
            // Values written to PreampAttenControl. Off and On both give 0x1e; the ULNP switch
            // position, not this value, tells them apart.
            switch (setting)
            {
                case LowNoisePreampOnOff.Off:
                    val = 0x1e;
                    break;
                case LowNoisePreampOnOff.OffHighBandPreampOn:
                    val = 0;
                    break;
                case LowNoisePreampOnOff.On:
                    val = 0x1e;
                    break;
                case LowNoisePreampOnOff.OnMaxGain:
                    val = 0xa;
                    break;
                case LowNoisePreampOnOff.OnMaxGainHighAtten:
                    val = 0x1a;
                    break;
            }
            return val;
        }
        public void Route25VToAlternateSwitch(UlpWBFilter25vWrite position)
        {
            // In Independent mode nothing is written, because the 25 V routing bit lives only in
            // the shared latch.
            if (m_LNASwitchControlType == LNASwitchControl.Shared)
            {
                uint val = 0;
                if (PreampAttenControl != null)
                {
                    //read presamp atten latch to maintain control of higher bits
                    // controlling UlpWBFilter25vWrite is controled by lower bits.
                    PreampAttenControl.Get(ref val);
                    if (position == UlpWBFilter25vWrite.WriteULNPswith)
                    {
                        val &= 0xfe;  //b11111110
                        // Waits 50 ms after handing 25 V to the ULNP switch, before the latch
                        // write.
                        SystemTimer.Tarry(.050);
                    }
                    else
                    {
                        // Bit 0 set sends 25 V to the WB filter switch.
                        val |= 01;
                    }
                    PreampAttenControl.Set(val, false);
                }
            }
        }
	    /// <summary>
		/// LowNoisePreamp - the value dictates the SWITCH setting.  An additional switch setting outside of PreampRoute is 
		/// also used to route 500MHz filter
		/// The switch is not actually moved at this point.  
		/// 
		/// </summary>
		public LowNoisePreampOnOff LowNoisePreamp
		{
			get { return m_lowNoisePreamp; }
			set { m_lowNoisePreamp = value; }
		}
		public virtual double PreampRouteGain
		{
			get
			{
				double gain = 0.0;
				uint val = 0;

                // Only these two routes add preamp gain; every other route reports 0 dB.
                if ((SwitchPosition == LowNoisePreampRoute.HiBandPreamp) ||
                    (SwitchPosition == LowNoisePreampRoute.MaxSensitivity))
				{
					PreampAttenControl.Get(ref val);
					double finalatten = 0.0;

					if ((val & 0x10) != 0) finalatten += 10;
					if ((val & 0x08) != 0) finalatten += 5;
					if ((val & 0x04) != 0) finalatten += 10;
					if ((val & 0x02) != 0) finalatten += 5;	//value is dB we are attenuating

					gain = m_hiBandPreampNominalGain - finalatten;

				}
				return gain;
			}
		}
		public virtual double LowNoisePreampRouteGain
		{
			get
			{
				double gain = 0;

				// A fixed 15 dB for every setting that puts the low-noise preamp in the path,
				// whatever the switch position.
				if (LowNoisePreamp != LowNoisePreampOnOff.Off && LowNoisePreamp != LowNoisePreampOnOff.OffHighBandPreampOn)
				{
                    gain = 15;
                }

				return gain;
			}
		}
		public virtual LowNoisePreampRoute SwitchPosition
		{
			get{return m_switchPosition;}
			set
			{
                // Runs on every assignment, even an unchanged one, so the preamp/atten latch and
                // ULNP switch always follow LowNoisePreamp.
                SetupUlnpEMSwitchRoute();
				if (value != m_switchPosition || m_sync)
				{
					m_switchPosition = value;

					switch (m_switchPosition)
					{
						case LowNoisePreampRoute.Rf:
                            SwitchLatch.Set((int)GetLowNoisePreampRoute(LowNoisePreampRoute.Rf), false);
							break;
						case LowNoisePreampRoute.HiBandThru:
                            SwitchLatch.Set((int)GetLowNoisePreampRoute(LowNoisePreampRoute.HiBandThru), false);
							break;
                        case LowNoisePreampRoute.HiBandPreamp:
						case LowNoisePreampRoute.MaxSensitivity:
						case LowNoisePreampRoute.MaxGain:
                            SwitchLatch.Set((int)GetLowNoisePreampRoute(LowNoisePreampRoute.HiBandPreamp), false);
                            break;
					}
				}
			}
		}

        public bool EqualizerSupported
        {
            get { return m_EqualizerSupported; }
        }

        protected virtual  void SetupUlnpEMSwitchRoute()
		{
            LowNoisePreampOnOff trialSetting;
            BasicSwitch.PositionEnum switchPosition;
            switch (LowNoisePreamp)
            {
                case LowNoisePreampOnOff.Off:
                    trialSetting = LowNoisePreampOnOff.Off;
                    switchPosition = BasicSwitch.PositionEnum.Closed;
                    break;
                case LowNoisePreampOnOff.On:
                    trialSetting = LowNoisePreampOnOff.Off;
                    switchPosition = BasicSwitch.PositionEnum.Opened;
                    break;
                case LowNoisePreampOnOff.OffHighBandPreampOn:
                    trialSetting = LowNoisePreampOnOff.OffHighBandPreampOn;
                    switchPosition = BasicSwitch.PositionEnum.Closed;
                    break;
                case LowNoisePreampOnOff.OnMaxGain:
                    trialSetting = LowNoisePreampOnOff.OnMaxGain;
                    switchPosition = BasicSwitch.PositionEnum.Opened;
                    break;
                case LowNoisePreampOnOff.OnMaxGainHighAtten:
                    trialSetting = LowNoisePreampOnOff.OnMaxGainHighAtten;
                    switchPosition = BasicSwitch.PositionEnum.Opened;
                    break;
                default:
                    trialSetting = LowNoisePreampOnOff.Off;
                    switchPosition = BasicSwitch.PositionEnum.Closed;
                    break;
            }

            // This overwrites the whole latch, including bit 0, the 25 V routing bit.
            PreampAttenControl.Set((int)GetLowNoisePreampSetting(trialSetting), false);
            // Precondition: m_ulnpSwitch must be non-null, so Bind must have found at least the
            // selected control.
            if (m_ulnpSwitch.SwitchPosition != switchPosition || m_sync)
            {
                m_ulnpSwitch.SetSwitchPosition(switchPosition, false);
            }
            // Stored even when no move was made, to keep the cached physical position current.
            m_physicalULNPPosition = switchPosition;
        }
        /// <summary>
        /// Required for constructing a bypass uniquely, Used to shield fault if route is not explicity considered
        /// in construction & design.  
        /// 
        /// PreampBypass is possibly the only currently used value, which is reasonably safe to assume as an error  
        /// if unintended usage.
        /// </summary>
        /// 
        /// <returns></returns>
        protected FESignalRoute.PreampRouteSelectEnum GetHBPreampRoute()
        {
            // Always returns PreampBypass.
            return FESignalRoute.PreampRouteSelectEnum.PreampBypass;
        }
        public void SetWBFrontFilterBypassSwitch(bool route500MHzFilter)
        {
            if (m_WBFrontEndFilterBypass != null)
            {
                BasicSwitch.PositionEnum wbSwitchPosition;
                if (route500MHzFilter)
                {
                    wbSwitchPosition = BasicSwitch.PositionEnum.Closed;
                }
                else
                {
                    wbSwitchPosition = BasicSwitch.PositionEnum.Opened;
                }
                if (m_WBFrontEndFilterBypass.SwitchPosition != wbSwitchPosition || m_sync)
                {
                    // The 25 V line goes to the filter switch for the move, then back to the ULNP
                    // switch, which must hold it afterwards.
                    this.Route25VToAlternateSwitch(UlpWBFilter25vWrite.WriteWBFilterSwitch);
                    // settleNow is true here so the switch finishes moving before the 25 V line is
                    // taken back.
                    m_WBFrontEndFilterBypass.SetSwitchPosition(wbSwitchPosition, true);
                    this.Route25VToAlternateSwitch(UlpWBFilter25vWrite.WriteULNPswith);
                }
                m_physicalWBFilterPosition = wbSwitchPosition;
            }
        }
        private FrontEndComponentHandler m_FrontEndComponentDelegate;
        private FECapabilitiesContainer m_FECapabilitiesContainer;
        private void LNAControlRouteFileChanged(object sender, CalFileChangedEventArgs e)
        {
            if (e.Index == 2) //LNASwitch control 0 = shared, 1 = indpendent
            {
                Double d = e.Value;
                if (d == 0)
                {
                    LNASwitchControlType = LNASwitchControl.Shared;
                }
                else if (d == 1)
                {
                    LNASwitchControlType = LNASwitchControl.Independent;
                }
                //any other value causes no routing change
            }
        }
	}
}
