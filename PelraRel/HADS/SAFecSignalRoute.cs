using System;
using System.Collections.Generic;
using System.Diagnostics;

using PelraRel.Physics;
using PelraRel.Physics.Logging;

using HADS.SigAcq;




namespace HADS
{
	/// <summary>
	/// A FESignalRoute responsible for instrument specific signal routing
	/// </summary>
	public class SAFecSignalRoute : FESignalRoute 
	{

		/// <summary>
		/// physical front end. For precomp, some frontend is embedded into other assemblies.
		/// </summary>
		protected FrontEnd m_FrontEnd;

		/// <summary>
		/// FEC hop ram
		/// </summary>
		protected SAFecHopRam m_FecHopRam;

		private VWCarrierHopRam m_VWHopRam;

		/// <summary>
		/// second LO
		/// </summary>
		protected SecondLO m_SecondLO;

		protected IFMuxSignalRoute m_IFMuxSignalRoute;

		protected SwitchedIFFilter m_SwitchedIFFilter;
		private bool m_RfPreselectorEnabled;
		private int m_RfPreselectorLONullingIndex;
		private int m_RfPreselectorLastBandBreakIndex;

		protected ExternalMixLo m_ExternalMixLo;

		#region FrontEndFilters

		protected BasicSwitch m_WBFrontEndFilterBypass;

		protected LowNoiseInputSwitch m_lowNoiseInputSwitch;

		/// <summary>
		/// Switch that can be set to send teh cal input directly to the lownoise filter
		/// </summary>
		private BasicSwitch m_RFCalInputSwitch;

		/// <summary>
		/// Electronic switch which determines AC or DC coupling
		/// </summary>
		private BasicSwitch m_DCSwitch;

		/// <summary>
		/// Switch that can be set to send input to IF OUT
		/// </summary>
		private InputSwitchBypass m_InputBypassSwitch;

		/// <summary>
		/// Mechanical attenuator for the input
		/// </summary>
		private Gain m_MechAtten;
		/// <summary>
		/// Mechanical attenuator for the input
		/// </summary>
		private Gain m_VWMechAtten;

		private HardwareStatistics m_hardwareStatistics;

		/// <summary>
		/// shadow value, used to differentiate RF input双通道射频输入信号的信号仿真值
		/// </summary>
		private double m_VWMechAtten_shadow;

		#endregion //FrontEndFilters

		/// <summary>
		/// Control RFIO path in hardware.
		/// </summary>
		private RFIOControl m_RFIOControl;

		/// <summary>
		/// Control gain scheduled features in hardware.
		/// </summary>
		private GainScheduler m_GainScheduler;

		private LOFilterOnFrontEnd m_LOFilterOnFrontEnd;

		private ToronadoTrigger m_ToronadoTrigger;	//same as ARB trigger

		private VWFeSignalRoute m_vwFeSignalRoute;

		private VariableIFRoutingEnum m_firstIFRoute;

		private Synthesizer m_Synthesizer;


		// Front end panel has two new LED lights, to indicate which RF connector 
		// has the current signal input.  The FPLed object has the SCPI
		// code needed, now just need to evaluate the signal input(from ConsFSign)
		private FrontPanelPortSelectionLed m_PortSelectionLeds;

		/// <summary>
		/// Value obtained from Front End, for saving shift value
		/// </summary>
		private bool m_lowBandSwitchBypassed;

		/// <summary>
		/// Auto FE Gain Scheduler
		/// </summary>
		private bool m_AutoFEGainEnabled;
		private double m_AutoFEGain;

		private bool m_DirectConversionPathEnabled;

        //For SBand Frontend changes
        private Gain m_FrontEndAttenuator = null;

		private InputRouteSelectEnum m_InputRoute = InputRouteSelectEnum.UserInput;
		private CouplingRouteSelectEnum m_CouplingRoute = CouplingRouteSelectEnum.DC;

		#region Class Constructors

		public SAFecSignalRoute()
		{
			PhysicsTrace.Trace( TraceEventType.Information, "Constructing SAFecSignalRoute object" );
		}
		#endregion

		#region Properties

		public override bool SignalPathDependencies
		{
			set
			{
				if (!value && m_ToronadoTrigger != null)
				{
					m_ToronadoTrigger.DisableFrameSync();
				}
			}
		}

		/// <summary>
		/// input route
		/// </summary>
		public override InputRouteSelectEnum InputRoute
		{
			get
			{
				return m_InputRoute;
			}
			set
			{
				// When m_sync is set (during Init) the switch is driven even if the value is
				// unchanged, so the hardware matches the cached route.
				if ((value != m_InputRoute) || m_sync)
				{
					if( m_RFCalInputSwitch != null )
					{
						switch( value )
						{
							case InputRouteSelectEnum.Cal:
								m_RFCalInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
								m_hardwareStatistics.IncrementCalSwitch();
								break;
							case InputRouteSelectEnum.UserInput:
							default:
								m_RFCalInputSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
								m_hardwareStatistics.IncrementCalSwitch();
								break;
						}
					}

					m_InputRoute = value;

					// m_lastRFin2 is null until a user input is first selected, so neither
					// comparison matches on the first call and no RF input switch is counted; only
					// a change between UserInput and UserInput2 increments the counter.
					if (m_lastRFin2 == true && m_InputRoute == InputRouteSelectEnum.UserInput)
					{
						m_hardwareStatistics.IncrementRFInputSwitch();
					}
					else if (m_lastRFin2 == false && m_InputRoute == InputRouteSelectEnum.UserInput2)
					{
						m_hardwareStatistics.IncrementRFInputSwitch();
					}

					// Selecting Cal leaves m_lastRFin2 unchanged, so returning from Cal to the
					// same user input is not counted as an RF input switch.
					if (m_InputRoute != InputRouteSelectEnum.Cal)
					{
						m_lastRFin2 = (m_InputRoute == InputRouteSelectEnum.UserInput2);
					}
				}
			}
		}
		private bool? m_lastRFin2 = null;

		/// <summary>
		/// input route options
		/// </summary>
		public override InputRouteSelectEnum[] InputRouteOptions
		{
			get
			{
				return (InputRouteSelectEnum[])Enum.GetValues(typeof(InputRouteSelectEnum));
			}
		}

		/// <summary>
		/// coupling route
		/// </summary>
		public override CouplingRouteSelectEnum CouplingRoute
		{
			get
			{
				return m_CouplingRoute;
			}
			set
			{
				// As with InputRoute, m_sync forces the coupling switch to be written even when
				// the cached value already matches.
				if ((value != m_CouplingRoute) || m_sync)
				{
					if( m_DCSwitch != null )
					{
						switch( value )
						{
							case CouplingRouteSelectEnum.DC:
								// DC coupling opens the switch and AC closes it; any unlisted
								// value falls into the AC branch.
								m_DCSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
								m_hardwareStatistics.IncrementCouplingSwitch();
								break;
							case CouplingRouteSelectEnum.AC:
							default:
								m_DCSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
								m_hardwareStatistics.IncrementCouplingSwitch();
								break;
						}
					}

					m_CouplingRoute = value;
				}
			}
		}

		/// <summary>
		/// coupling route options
		/// </summary>
		public override CouplingRouteSelectEnum[] CouplingRouteOptions
		{
			get
			{
				return (CouplingRouteSelectEnum[])Enum.GetValues(typeof(CouplingRouteSelectEnum));
			}
		}

		/// <summary>
		/// mechanical attenuator value, in dB
		/// </summary>
		public override double MechAttenValueInDB
		{
			get
			{
				// With no mechanical attenuator bound the getter reports 70 dB; the setter then
				// does nothing.
				double returnValue = 70; //works for sband, xband
				if( m_MechAtten != null )
				{
					returnValue = m_MechAtten.CurrentValueInDB;
				}
				return returnValue;
			}
			set
			{
				if( m_MechAtten != null )
				{
					m_MechAtten.CurrentValueInDB = value;
				}
			}
		}

		/// <summary>
		/// mechanical attenuator value, in dB
		/// </summary>
		public override double SecondInputMechAttenValueInDB
		{
			get
			{
                if (m_VWMechAtten != null)
                {
                    // Returns the shadow value instead of reading the attenuator back.
                    return m_VWMechAtten_shadow;
                }

                return 0;
			}
			set
			{
				if( m_VWMechAtten != null )
				{
					// If UI is referencing Second Input but it is not routed to second input
					// then set attenuation to max.  Otherwise, save the value entered from UI
					if (InputRoute != InputRouteSelectEnum.UserInput2)
					{
						m_VWMechAtten.CurrentValueInDB = m_VWMechAtten.MaxValueInDB;
						m_VWMechAtten_shadow = m_VWMechAtten.MaxValueInDB;
					}
					else
					{
						m_VWMechAtten.CurrentValueInDB = value;
						m_VWMechAtten_shadow = value;
					}
				}
			}
		}


		/// <summary>
		/// electronic attenuator route
		/// </summary>
		public override ElecAttenRouteSelectEnum ElecAttenRoute
		{
			get
			{
				return m_FrontEnd != null ? m_FrontEnd.ElecAttenRoute : ElecAttenRouteSelectEnum.ElecAttenBypass;
			}
			set
			{
				if( m_FrontEnd != null )
				{
					m_FrontEnd.ElecAttenRoute = value;
				}
			}
		}

		/// <summary>
		/// electronic attenuator route options
		/// </summary>
		public override ElecAttenRouteSelectEnum[] ElecAttenRouteOptions
		{
			get
			{
				return (ElecAttenRouteSelectEnum[])Enum.GetValues( typeof( ElecAttenRouteSelectEnum ) );
			}
		}

		/// <summary>
		/// electronic attenuator value, in dB
		/// </summary>
		public override double ElecAttenValueInDB
		{
			get
			{
				return m_FrontEnd != null ? m_FrontEnd.ElecAttenValueInDB : 0;
			}
			set
			{
				if( m_FrontEnd != null )
				{
					m_FrontEnd.ElecAttenValueInDB = value;
				}
			}
		}

		/// <summary>
		/// autoFEGain value in Db
		/// </summary>
		public override double AutoFEGainValueInDB
		{
			get
			{
				return m_AutoFEGain;
			}
			set
			{
				m_AutoFEGain = value;
			}
		}

		/// <summary>
		/// auto FE Gain Enabled
		/// </summary>
		public override bool AutoFEGainEnabled
		{
			get
			{
				return m_AutoFEGainEnabled;
			}
			set
			{
				m_AutoFEGainEnabled = value;
			}
		}

		/// <summary>
		/// A external boolean Enabler for direct conversion path
		/// </summary>
		public override bool DirectConversionPathEnabled
		{
			get
			{
				return m_DirectConversionPathEnabled;
			}
			set
			{
				m_DirectConversionPathEnabled = value;
			}
		}

		/// <summary>
		/// preamp route
		/// </summary>
		public override PreampRouteSelectEnum PreampRoute
		{
			get
			{
				return m_FrontEnd != null ? m_FrontEnd.PreampRoute : PreampRouteSelectEnum.PreampBypass;
			}
			set
			{
				if( m_FrontEnd != null )
				{
					m_FrontEnd.PreampRoute = value;
				}
			}
		}

		/// <summary>
		/// preamp route options
		/// </summary>
		public override PreampRouteSelectEnum[] PreampRouteOptions
		{
			get
			{
				return (PreampRouteSelectEnum[])Enum.GetValues( typeof( PreampRouteSelectEnum ) );
			}
		}

		/// <summary>
		/// Front End Attenuator value in dB (uses Preselector typeName)
		/// </summary>
		/// 
        public double FrontEndAttenValueInDB
		{
			get
			{
				double returnValue = 70; //works for sband, xband
                if (m_FrontEndAttenuator != null)
				{
                    returnValue = m_FrontEndAttenuator.CurrentValueInDB;
                }
				return returnValue;
			}
			set
			{
                if (m_FrontEndAttenuator != null)
				{
                    m_FrontEndAttenuator.CurrentValueInDB = value;
				}
			}
		}

		/// <summary>
		/// ECal route
		/// </summary>
		public override ECalRouteSelectEnum ECalRoute
		{
			get
			{
				return m_FrontEnd != null ? m_FrontEnd.ECalRoute : ECalRouteSelectEnum.FEInput;
			}
			set
			{
				if( m_FrontEnd != null )
				{
					m_FrontEnd.ECalRoute = value;
				}
			}
		}

		/// <summary>
		/// ECal route options
		/// </summary>
		public override ECalRouteSelectEnum[] ECalRouteOptions
		{
			get
			{
				return (ECalRouteSelectEnum[])Enum.GetValues( typeof( ECalRouteSelectEnum ) );
			}
		}

		/// <summary>
		/// mix freq band route
		/// </summary>
		public override MixFreqBandRouteSelectEnum MixFreqBandRoute
		{
			get
			{
				// With no front end bound this returns the out-of-range value -99, which matches
				// none of the band cases below.
				return m_FrontEnd != null ? m_FrontEnd.MixFreqBandRoute : (MixFreqBandRouteSelectEnum)(-99);
			}
			set
			{
				if( m_FrontEnd != null )
				{
					// The first IF route is pushed to the front end before the band, so the band
					// setting uses the route chosen by the latest SetupSignalRoute.
					m_FrontEnd.FirstIFRoute = m_firstIFRoute;
					m_FrontEnd.MixFreqBandRoute = value;
				}
				if( m_SecondLO != null )
				{
					// The switch reads the MixFreqBandRoute getter, which comes back from the
					// front end; with no front end it is -99 and the default branch selects the
					// secondary output.
					switch (MixFreqBandRoute)
					{
						case MixFreqBandRouteSelectEnum.RFBand0:
						case MixFreqBandRouteSelectEnum.RFBand7:
						case MixFreqBandRouteSelectEnum.RFBand8:
						case MixFreqBandRouteSelectEnum.RFBand9:
							//on the 2nd LO output, the frequency is multiplied by 6 instead of 4 as in the simulation
							//Use the main output to output the  second LO frequency, can cause harmonic problems.
							//So use the secondary output.
							if (m_firstIFRoute == VariableIFRoutingEnum.FirstIFEqual322pt5)
							{
								m_SecondLO.SecondLOMainOutput = false;
							}
							else
							{
								m_SecondLO.SecondLOMainOutput = true;
							}
							break;

						default:
							m_SecondLO.SecondLOMainOutput = false;
							break;
					}
				}

			}

		}

		/// <summary>
		/// mix freq band route options
		/// </summary>
		public override MixFreqBandRouteSelectEnum[] MixFreqBandRouteOptions
		{
			get
			{
				return (MixFreqBandRouteSelectEnum[])Enum.GetValues( typeof( MixFreqBandRouteSelectEnum ) );
			}
		}

		/// <summary>
		/// IF out mux switch route
		/// </summary>
		public AuxIFOutType AuxIFOutType
		{
			get
			{
				// With no IF mux bound this returns the enum value with numeric value zero.
				return m_IFMuxSignalRoute != null ? m_IFMuxSignalRoute.AuxIFOutputMux : 0;
			}
			set
			{
				if( m_IFMuxSignalRoute != null )
				{
					m_IFMuxSignalRoute.AuxIFOutputMux = value;
				}
			}
		}

		/// <summary>
		/// indicates low band switch is bypassed
		/// </summary>
		public override bool LowBandSwitchBypassed
		{
			get
			{
				return m_lowBandSwitchBypassed;
			}
		} //LowBandSwitchBypassed

		/// <summary>
		/// Physical FrontEnd
		/// </summary>
		public FrontEnd FrontEnd
		{
			get
			{
				return m_FrontEnd;
			}
		} //FrontEnd

		/// <summary>
		/// system delay in seconds
		/// </summary>
		public override double SystemDelay
		{
			get
			{
				return GetSystemDelay(MixFreqBandRoute, ElecAttenRoute, PreampRoute);
			}
		} //SystemDelay

		#endregion

		#region Object Interface

		/// <summary>
		/// bind
		/// </summary>
		/// <param name="hwMgr"></param>
		public override void Bind( HardwareManager hwMgr )
		{
			// Bind all the base hardware items
			base.Bind( hwMgr );

			// Get all the front end filter bypass items
			m_RFCalInputSwitch = hwMgr.GetHardware("RFCalInputSwitch") as BasicSwitch;
			m_DCSwitch = hwMgr.GetHardware("DCSwitch") as BasicSwitch;
			m_InputBypassSwitch = hwMgr.GetHardware("InputSwitchBypass") as InputSwitchBypass;
			m_MechAtten = hwMgr.GetHardware("MechAttenuator") as Gain;
			m_VWMechAtten = hwMgr.GetHardware("ShastaMechanicalAttenuator") as Gain;
			
			m_FrontEnd = hwMgr.GetHardware("FrontEnd") as FrontEnd;
			m_SecondLO = hwMgr.GetHardware("SecondLO") as SecondLO;
			m_ToronadoTrigger = hwMgr.GetHardware("ToronadoTrigger") as ToronadoTrigger;
			
			m_IFMuxSignalRoute = hwMgr.GetHardware("IFMuxSignalRoute") as IFMuxSignalRoute;
			m_SwitchedIFFilter = hwMgr.GetHardware("SwitchedIFFilter") as SwitchedIFFilter;
            m_ExternalMixLo = hwMgr.GetHardware("ExternalMixLo") as ExternalMixLo;
			m_FecHopRam = hwMgr.GetHardware("FECHopRam") as SAFecHopRam;
			m_VWHopRam = hwMgr.GetHardware("VWHopRam") as VWCarrierHopRam;

			m_RFIOControl = hwMgr.GetHardware("RFIOControl") as RFIOControl;
			m_GainScheduler = hwMgr.GetHardware("GainScheduler") as GainScheduler;
			m_LOFilterOnFrontEnd = hwMgr.GetHardware("LOFilterOnFrontEnd") as LOFilterOnFrontEnd;

			m_WBFrontEndFilterBypass = hwMgr.GetHardware("WBFrontEnd500MHzFilterSwitch") as BasicSwitch;
			m_lowNoiseInputSwitch = hwMgr.GetHardware("LowNoiseInputSwitch") as LowNoiseInputSwitch;

			// m_hardwareStatistics is used without a null check in the InputRoute, CouplingRoute
			// and bypass-switch code, so those paths require this item to be present.
			m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics; // for the counters

			m_vwFeSignalRoute = hwMgr.GetHardware("VWFeSignalRoute") as VWFeSignalRoute;
			m_Synthesizer = (Synthesizer)hwMgr.GetHardware("Synthesizer");

		} //Bind

		/// <summary>
		/// re-bind
		/// </summary>
		/// <param name="hwMgr"></param>
		/// <returns></returns>
		public override bool ReBind(HardwareManager hwMgr)
		{
			// Rebind front panel port leds
			m_PortSelectionLeds = hwMgr.GetHardware("FrontPanelPowerSelectionLed") as FrontPanelPortSelectionLed;
			// Always reports false after rebinding the port LEDs.
			return false;
		}

		/// <summary>
		/// initialize
		/// </summary>
		public override void Init()
		{
			// m_sync forces the route setters to write hardware even when the cached value already
			// equals the default.
			m_sync = true;

			InputRoute = InputRouteSelectEnum.UserInput;
			CouplingRoute = CouplingRouteSelectEnum.AC;
			ECalRoute = ECalRouteSelectEnum.FEInput;
			ElecAttenRoute = ElecAttenRouteSelectEnum.ElecAttenBypass;
			PreampRoute = PreampRouteSelectEnum.PreampBypass;
			MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;

			AutoFEGainEnabled = false;
			AutoFEGainValueInDB = 0;

			m_RfPreselectorEnabled = false;
			m_RfPreselectorLONullingIndex = -1;
			// Defaults: preselector off, nulling index -1 (meaning no nulling), last band break
			// index 18.
			m_RfPreselectorLastBandBreakIndex = 18;

			m_sync = false;
		} //Init

		public override void PreviewFullSweep( IList<SweepSegmentInfo> segments )
		{
			// Not needed for PXA.
		} //PreviewFullSweep

		public override void InitializeFullSweep( IList<SweepSegmentInfo> segments )
		{
			//If not valid, then no instruments have valid external Mixer Banks
			if( (m_ExternalMixLo != null) && (m_IFMuxSignalRoute != null) && (segments.Count > 0) )
			{
				//First setup the external mixer lo to the lowest point on the freq list
				m_ExternalMixLo.ResetToLowPowerState( segments[0].MixFreqBandRoute );
			}
		}

		public override void SetRFPreselEnabled( bool RFPreselEnabled )
		{
			m_RfPreselectorEnabled = RFPreselEnabled;
		}

		public override void SetRFPreselLONullingIndex( int RFPreselLONullingIndex )
		{
			// The nulling index is the bucket (array index) at which we 
			// trim the sweep over to the other side of the spike.
			m_RfPreselectorLONullingIndex = RFPreselLONullingIndex;
		}

		public override void SetRFPreselLastBandBreakIndex( int RFPreselLastBandBreakIndex )
		{
			m_RfPreselectorLastBandBreakIndex = RFPreselLastBandBreakIndex;
		}

		public override void SetupSweep( SweepSegmentInfo segmentInfo )
		{
			// The route, second LO and center frequency are set only for segments with at least
			// one LO segment; the hop RAM, IF filter and external mixer are still set up for every
			// segment.
			if( segmentInfo.LOSegments.Count > 0 )
			{
				SetupSignalRoute( segmentInfo );
			}

			//Setup center frequency
			if( m_FecHopRam != null )
			{
				m_FecHopRam.SetupSweep( segmentInfo );
			}

			if( m_SwitchedIFFilter != null )
			{
				// IF-filter LO nulling applies only in RFBand0; every other band turns it off.
				if( segmentInfo.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0 )	//ignore the IM null for RFBands 1-8
				{
					// Nulling needs the preselector enabled and a nulling index other than -1;
					// otherwise the plain filter setup is used. An enabled preselector with no
					// preselector segments leaves the filter untouched.
					if( m_RfPreselectorEnabled && (m_RfPreselectorLONullingIndex != -1) )
					{
						if( segmentInfo.RFPreselectorSegments.Count > 0 )
						{
							RFPreselectorSegment rfpSegment = (RFPreselectorSegment)segmentInfo.RFPreselectorSegments[0];
							// A DC offset DAC of -1 means no DAC value, so the non-DAC nulling
							// setup is used.
							if( rfpSegment.RFPreselDCOffsetDac != -1 )
							{
								m_SwitchedIFFilter.SetupSweepRFPreselectorEnabledUsingDAC( segmentInfo, m_RfPreselectorLONullingIndex, rfpSegment.Band );
							} //if I
							else
							{
								m_SwitchedIFFilter.SetupSweepRFPreselectorEnabled( segmentInfo, m_RfPreselectorLONullingIndex, rfpSegment.Band );
							}	//else I
						} //if II
					} //if I
					else
					{       // NO RF Preselector at all so nothing really to do IF RBW is less than threshold!!!! for RfPreselector in bands 1-8 then this is always the case
						m_SwitchedIFFilter.SetupSweep( segmentInfo );
					} //else I
				} //if 
				else
				{
					m_SwitchedIFFilter.SetIMLONullingOff();
				} //else
			}
			else
			{
				PhysicsTrace.Trace( TraceEventType.Information, "SAFecSignalRoute::SetupSweep: The SwitchedIFFilter is null!" );
			}


			//Now Setup the External mixer bank
			if( (m_ExternalMixLo != null) && (m_IFMuxSignalRoute != null) )
			{
				m_ExternalMixLo.SetupSweep( segmentInfo );
			}
			else
			{
				PhysicsTrace.Trace( TraceEventType.Information, "SAFecSignalRoute::SetupSweep: The ExternalMixLo is null!" );
			}

		} //SetupSweep

		public override void Launch(SweepSegmentInfo segment)
		{
			if( m_FecHopRam != null )
			{
				m_FecHopRam.ResetSweep();
			}

			if (m_RFIOControl != null)
			{
				// Resetting on every launch clears the triggers even when the same segment is
				// launched repeatedly.
				m_RFIOControl.Reset(); // move to reset triggers, in case multiple loops at same segment
			}
		} //Launch

		public override void SetupFESignalRoute( FESignalRouteConfig feConfig )			//Setup the FE
		{
			#region Input Switches	//8562SA manual page 214

			switch ( feConfig.SignalInput )
			{
				case SignalInput.RFCalInput:
				case SignalInput.RFCalFieldInput:
				case SignalInput.RFCalPermInput:
				case SignalInput.RFCalStatorInput:
				case SignalInput.LowBandClose:
				case SignalInput.RFCalBypassedInputs:
					ECalRoute = ECalRouteSelectEnum.FEInput;
					InputRoute = InputRouteSelectEnum.Cal;
					feConfig.IFMuxInput = IFMuxInput.SwitchPath;
					break;
				case SignalInput.ECalInput:
					ECalRoute = ECalRouteSelectEnum.ECal;
					feConfig.IFMuxInput = IFMuxInput.SwitchPath;
					break;
				case SignalInput.ECalDiskInput:
					ECalRoute = ECalRouteSelectEnum.ECal;
					feConfig.IFMuxInput = IFMuxInput.SwitchPath;
					break;
				case SignalInput.IFGRoutedInput:	//"High-speed IF ports are bypassed"	InputSwitch Bypassed
					feConfig.IFMuxInput = IFMuxInput.T_RFIO;
					break;
				case SignalInput.WBIP1Input:
					ECalRoute = ECalRouteSelectEnum.FEInput;
					if (m_Synthesizer is DDSSynthesizer) 
					{
						InputRoute = InputRouteSelectEnum.UserInput2;
					}
					else
					{
						InputRoute = InputRouteSelectEnum.UserInput;
					}
					feConfig.IFMuxInput = IFMuxInput.SwitchPath;
					break;
				case SignalInput.AnalogRFBypassInput:
				default:
					ECalRoute = ECalRouteSelectEnum.FEInput;
					InputRoute = InputRouteSelectEnum.UserInput;
					feConfig.IFMuxInput = IFMuxInput.SwitchPath;
					break;
			} //switch

			// The LuMax50 IF type overrides any IFMuxInput chosen in the switch above; other IF
			// types keep T_RFIO for the IF-routed input. Only LuMax50 enables the direct conversion path.
			if (feConfig.IFType == IFTypes.LuMax50)
			{
				feConfig.IFMuxInput = IFMuxInput.HighSpeedIFFilter;
				DirectConversionPathEnabled = true;
			}
			else
			{
				if (feConfig.SignalInput != SignalInput.IFGRoutedInput)
				{
					feConfig.IFMuxInput = IFMuxInput.SwitchPath;
				}
				DirectConversionPathEnabled = false;
			}
			
			//setup the RFIO options depending on the input signal selected
			if (m_RFIOControl != null)
			{
				SetupRFIOSignalInPath(feConfig);
			}
			
			//setup the External Switch Box options depending on the input signal selected
			SetupExtSwitchBoxSignalInPath(feConfig);

			#endregion

			if ( feConfig.DCCoupled )
				CouplingRoute = CouplingRouteSelectEnum.DC;
			else
				CouplingRoute = CouplingRouteSelectEnum.AC;

            AutoFEGainEnabled = feConfig.AutoFEGainEnabled;
            AutoFEGainValueInDB = feConfig.AutoFEGain;

			// With auto FE gain enabled the manual attenuator and electronic attenuator settings
			// are skipped; SetupSignalRoute applies the gain per segment instead.
			if( !AutoFEGainEnabled )
			{
				MechAttenValueInDB = feConfig.MechAttenSetting;
                FrontEndAttenValueInDB = feConfig.FrontEndAttenSetting;
				if( feConfig.EAtten )
				{
					ElecAttenRoute = ElecAttenRouteSelectEnum.ElecAtten;
					ElecAttenValueInDB = feConfig.EAttenSetting;
				} 
				else 
				{
					ElecAttenRoute = ElecAttenRouteSelectEnum.ElecAttenBypass;
				}
				// This runs after InputRoute was set above, so the second-input attenuator only
				// takes the requested value when UserInput2 is selected.
				SecondInputMechAttenValueInDB = feConfig.SecondInputMechanicalAttenSetting;
			}

			SetupIFMUXSignalRoute( feConfig );


			if( m_SwitchedIFFilter != null )
			{
				//Feed the configuration into the front end
				//Pass the fe configuration to the hardware and get the IFFilter Route
				m_SwitchedIFFilter.Config = feConfig;
				m_SwitchedIFFilter.SetFilterSelect( feConfig.IFPathSelection );
			}

			// Turn on or off the input bypass switch (the one that effectively bypasses
			// the box (lownoiseinputswitch),
			if( m_InputBypassSwitch != null )
			{
				//Need to save the low band bypass value and force a shift if the value changed
				m_lowBandSwitchBypassed = feConfig.LowBandSwitchBypass;

				// The bypass switch is opened only when both the config and the switch report
				// low-band bypass; in all other cases it is closed. The switch is written and
				// counted only when its position actually changes.
				if(feConfig.LowBandSwitchBypass && m_InputBypassSwitch.LowBandSwitchBypass)
				{
					if(m_InputBypassSwitch.SwitchPosition != (int)BasicSwitch.PositionEnum.Opened)
					{
						m_InputBypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
						m_hardwareStatistics.IncrementInputSwitchBypassSwitch();
					}
				}
				else
				{
					if (m_InputBypassSwitch.SwitchPosition != BasicSwitch.PositionEnum.Closed)
					{
						m_InputBypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
						m_hardwareStatistics.IncrementInputSwitchBypassSwitch();
					}
				}
				
				// A readback mismatch is only traced; the route setup carries on.
				if( !m_InputBypassSwitch.SwitchStateValid() )
				{
					PhysicsTrace.Trace( TraceEventType.Critical, "Warning InputBypassSwitch set to invalid state based on Readback");
				}
			}
			else
			{
				m_lowBandSwitchBypassed = false;
			}

			// Turn on or off the wide band filter bypass switch, if necessary
			if( m_lowNoiseInputSwitch != null )
			{
				//Add another bypass to the lownoiseframe to the WB filter
				m_lowNoiseInputSwitch.SetWBFrontFilterBypassSwitch(feConfig.IFPathSelection.SwitchedIFFilterPath == IFPathSelection.SwitchedIFFilterPaths.Bypass);
			}

			if( m_WBFrontEndFilterBypass != null )
			{
				if( feConfig.IFPathSelection.SwitchedIFFilterPath == IFPathSelection.SwitchedIFFilterPaths.Bypass )
				{
					m_WBFrontEndFilterBypass.SwitchPosition = BasicSwitch.PositionEnum.Closed;
				} //if
				else
				{
					m_WBFrontEndFilterBypass.SwitchPosition = BasicSwitch.PositionEnum.Opened;
				} //else
			} //if

			// Change the leds to indicate what signal input is being used  
			if (m_PortSelectionLeds != null)
			{
				m_PortSelectionLeds.CurrentSignalInput = feConfig.SignalInput;
			}
		} //SetupFESignalRoute

        public override void UpdateFESignalRoute(FESignalRouteConfig feConfig, MixFreqBandRouteSelectEnum band)
        {
        } //UpdateFESignalRoute

		#region Uneccessary methods just included because they are part of the ISweep Interface
		/// <summary>
		/// set setup of the sweep
		/// </summary>
		/// <param name="startFrequency"></param>
		/// <param name="stopFrequency"></param>
		/// <param name="sweepTime"></param>
		/// <param name="nBuckets"></param>
		public override void SetupSweep( double startFrequency, double stopFrequency, double sweepTime, int nBuckets )
		{
			Trace.Assert( false, "Not implememented" );
		}

		/// <summary>
		/// tune
		/// </summary>
		/// <param name="centerFrequency"></param>
		public override void Tune( double centerFrequency )
		{
			Trace.Assert( false, "Not implememented" );
		}
		#endregion

		/// <summary>
		/// get system delay, in seconds
		/// </summary>
		/// <param name="band"></param>
		/// <param name="eAtten"></param>
		/// <param name="preamp"></param>
		/// <returns></returns>
		public virtual double GetSystemDelay( MixFreqBandRouteSelectEnum band,
			ElecAttenRouteSelectEnum eAtten,
			PreampRouteSelectEnum preamp )
		{
			return m_FrontEnd != null ? m_FrontEnd.GetSystemDelay( band, eAtten, preamp ) : 0;
		} //GetSystemDelay


		/// <summary>
		/// return list of preamp enabled bands (includes low noise preamps)
		/// </summary>
		/// <returns></returns>
		public override System.Collections.ArrayList GetPreampEnabledBandList()
		{
			if( m_FrontEnd != null )
			{
				return m_FrontEnd.GetPreampEnabledBandList();
			}
			else
			{
				throw new Exception( "Front End is NULL" );
			}
		} //GetPreampEnabledBandList
		#endregion

		// !!!!!!!!!!!!!!!!!!!FOR SHASTRA ONLY!!!!!!!!!!!!!!!!!!!!!!
		public override  IList<Tuple<double, double, int>> BandBreaks()
		{
			if (m_vwFeSignalRoute != null)
			{
				return m_vwFeSignalRoute.BandBreaks();
			}
			return base.BandBreaks();
		}

        public override bool CanMergeBandBreak(int subBand, int nextSubBand)
        {
            if (m_vwFeSignalRoute != null)
            {
                return m_vwFeSignalRoute.CanMergeBandBreak(subBand, nextSubBand);
            }
            return base.CanMergeBandBreak(subBand, nextSubBand);
        }

        /// <summary>
		/// setup the signal chain as appropriate for the given segment
		/// This includes attenuator settings and preamps
		/// </summary>
		/// <param name="segment"></param>
		protected virtual void SetupSignalRoute( SweepSegmentInfo segment )
		{
			if( m_SecondLO != null )
			{
				//Setup the second LO
				m_SecondLO.SetupSecondLOFreq( segment.VariableSecondLOFreq );
			}

			// 2nd IF Image shift mode conflicts with swept spurious response
            if (segment.ImageShiftType==ImageShiftFrequency.Shift300MHz || segment.SoftwarePreselectionState == SoftwarePreselectionType.Alternate3225Segment)
            {
                m_firstIFRoute = VariableIFRoutingEnum.FirstIFEqual322pt5;
			}
			else
			{
				m_firstIFRoute = VariableIFRoutingEnum.Normal;
			}

			{
				//Setup the signal route depending on the type desired (Auto versus manual)
				if( !segment.AutoFEGainEnabled ) //Turn OFF Autoranging
				{
					//Setup the preamp bypass with the value from the segmentInfo
					switch( segment.PreAmpModeSetting.Mode )
					{
						case PreAmpMode.SingleFrontEndPreamp:	//Normal preamp state.
							PreampRoute = PreampRouteSelectEnum.Preamp;
							break;
						case PreAmpMode.SingleLowNoisePreamp://Low noise state.
							// Only m_FrontEnd is dereferenced here without a null check, so
							// low-noise mode requires a bound front end. The flag is never cleared
							// in this class.
							m_FrontEnd.PreAmpLowFlag = true;
							//The preamp is in the low noise mode so the lownoise
							//frame needs to be routed to the preamp then directly
							//to the output, frame 7 (hybrid 12) backpath; the main 
							//preamp is bypassed.
							PreampRoute = PreampRouteSelectEnum.RFPreampOnly;
							break;
						case PreAmpMode.LowNoisePreampBypass_FrontEndPreampBypass:
							PreampRoute = PreampRouteSelectEnum.PreampBypass;
							break;
						case PreAmpMode.LowNoisePreamp_FrontEndPreampBypass:
							PreampRoute = PreampRouteSelectEnum.LowNoisePreamp;
							break;
						case PreAmpMode.LowNoisePreamp_FrontEndPreamp:		// both preamps are used.
							PreampRoute = PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp;
							break;
						case PreAmpMode.RFPreAmpOnlyToOutput: 
							PreampRoute = PreampRouteSelectEnum.MaxGain;
							break;
					}
				}

				//Setup the first LO.  If we can find a frontend, we will be able to use the FE's algorithm
				//to setup the first LO, otherwise, we will try to use the HSA's first LO method
				SetCenterFreq( (segment.StartFreq + segment.StopFreq) / 2 );
			}

			//Set the mix freq band
			MixFreqBandRoute = segment.MixFreqBandRoute;

			if (m_FrontEnd != null)
			{
				//Must check if the Noise state needs to be set
				m_FrontEnd.SetLowNoiseSignalRoute(segment.MixFreqBandRoute);
			}

            if (m_vwFeSignalRoute != null)
            {
                // The waveguide input is selected only when the input route is UserInput2; any
                // other route uses the coaxial input.
                if (InputRoute == InputRouteSelectEnum.UserInput2)
                {
					m_vwFeSignalRoute.CurrentInput = VWFeSignalRoute.FrontEndInputSelectionEnum.VWBandWaveguideInput;
                }
                else
                {
					m_vwFeSignalRoute.CurrentInput = VWFeSignalRoute.FrontEndInputSelectionEnum.CoaxialInput;
                }

                m_vwFeSignalRoute.SetupSignalRoute(segment);
            }

			// Need to setup auto gain in the auto/full mode segment
			AutoFEGainEnabled = segment.AutoFEGainEnabled;
			AutoFEGainValueInDB = segment.AutoFEGain;

			//If AutoFEGain is enabled, then attenuation needs to change for each segment
			if( segment.AutoFEGainEnabled )
			{
				// In auto gain mode the second-input attenuator is requested at 20 dB, but the
				// setter applies its maximum unless UserInput2 is routed. m_GainScheduler is used
				// without a null check.
				SecondInputMechAttenValueInDB = 20; //The attenuation value for Mechanical Attenuator 2

				//Communicate with the Gain Scheduler to properly setup the hardware
				m_GainScheduler.Schedule(segment.AutoFEGain);
			}

			if( m_LOFilterOnFrontEnd != null )
			{
				m_LOFilterOnFrontEnd.SetupLOFilterRoute( segment );
			}
		} //SetupSignalRoute


		private void SetupIFMUXSignalRoute(FESignalRouteConfig feConfig)
		{
			if( m_IFMuxSignalRoute != null )
			{
				m_IFMuxSignalRoute.SetupIFMuxRoute( feConfig );
			} //if
		} //SetupIFMUXSignalRoute


		private void SetupRFIOSignalInPath(FESignalRouteConfig feConfig)
		{
			// Whenever we do 22 --> 525, we have to select the path.
			// When you do 22--> 525 you have to switch from the 10and21 to the 22 -->525, but can not do both at the same time.

			SignalInput signalInput = feConfig.SignalInput; ;

			if (this.m_RFIOControl != null)
			{
				// && binds tighter than ||, so sequencing is used when either the sequenced input
				// list or the sequenced output list is present.
				if (feConfig.SequencedInput && feConfig.RfioSignalInputs != null || feConfig.SequencedOutput && feConfig.RfioSignalOutputs != null)
				{
					SetupRFIOSignalPaths(feConfig.SequencedInput, feConfig.RfioSignalInputs, feConfig.SequencedOutput, feConfig.RfioSignalOutputs);
				}
				else	//old original options
				{
					m_RFIOControl.DisableSequencing();
					//---------------Setup the RFIO hardware based on the type of input
					//Need to check if another input has already been configured to the source we are
					//choosing, because if so then we need to just throw an exception
					//NOTE:  We do not check for the IFGRouted input because that input does not need
					//any RFIO router functionality, because as long as the source box
					//is configured to put the IF signal out at the receiver for that instrument
					//then the fe can configure itself to take in the IF signal path.
					//We need to setup both RFIO switches so that the 10 MHz path is sent through
					if (signalInput == SignalInput.AnalogRFInput || signalInput == SignalInput.AnalogIFInput ||
						signalInput == SignalInput.TurboHarmonicUpconvLowFreqsInput)
					{
						m_RFIOControl.SetupAnaRfPathIn(feConfig.SignalInput);
					}
				}
			}
			else
			{
				// This branch is reached only with no RFIO control, and the caller invokes this
				// method only when one exists.
				if (signalInput == SignalInput.AnalogIFInput || signalInput == SignalInput.TurboHarmonicUpconvLowFreqsInput)
				{
					//cannot conifgure an analog IF signal without a RFIO switch
					HadsErrorBuilder.Instance.insertReport(ReportEnumType.STATUS_CannotConfigAnalogInput, "SignalInput");
				}
			}
		} //SetupRFIOSignalInPath

		private void SetupRFIOSignalPaths(bool sequencedInput,
			PelraRel.Physics.SignalInput[] inputs,
			bool sequencedOutput,
			PelraRel.Physics.QUAVIRIXSourceRFIO[] outputs
		)
		{
			if (m_RFIOControl != null)
			{
				m_RFIOControl.SetupRfioSequence(sequencedInput, inputs, sequencedOutput, outputs);
			}

		} //SetupRFIOSignalPaths

		private void SetupExtSwitchBoxSignalInPath(FESignalRouteConfig feConfig)
		{
		}	

	} //SAFecSignalRoute
}
