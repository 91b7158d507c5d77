/*
 * Routes the front end's signal paths between a waveguide input and a coaxial input, and sets up
 * the high-frequency LO multiplier chain. Bind looks up each hardware object by name, and every
 * later step checks its field for null and skips hardware that is absent. Init forces the two
 * switches into a known opened state. SetupSignalRoute then runs for each sweep segment: it loads
 * the hop RAM if needed, sets the internal IF switch, the MoMux route, the mixing switch and the
 * input switch, and then either programs or parks the LO chain. A shadow field holds the last IF
 * switch position written, so an unchanged position is usually not written again.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;

namespace HADS
{
	public class VWFeSignalRoute : LogicalMeasHW
	{
		public enum FrontEndInputSelectionEnum
		{
			VWBandWaveguideInput,
			CoaxialInput
		};
		
		private BasicSwitch m_coaxWaveguideFeInputSelection = null;
		private BasicSwitch m_internalIFSwitchSelection = null;
		private BasicSwitch m_internalOrExternalMixingSwitchSelection = null;
		private VDubbyaMultiplier m_vDubbya = null;
		private FirstLOMultiplier m_firstLOMultiplier = null;
		private IFSwitchAmplifierRoute m_ifSwitchAmplifierRoute = null;
		private MoMuxSignalRoute m_moMuxSignalRoute = null;
		private HWCapabilitiesContainer m_HwCapabilities = null;
		/// <summary>
		/// The chosen input, read by SetupSignalRoute and SetIFSwitchRoute; it defaults to the
		/// waveguide input.
		/// </summary>
		private FrontEndInputSelectionEnum m_currentInput = FrontEndInputSelectionEnum.VWBandWaveguideInput;
		private VWCarrierHopRam m_VWHopRam = null;

		/// <summary>
		/// The last position this class wrote to the internal IF switch. SetIFSwitchRoute compares
		/// against it, and Init resets it to Opened to match the state it forces.
		/// </summary>
		private BasicSwitch.PositionEnum m_internalIFSwitchSelectionShadow = BasicSwitch.PositionEnum.Opened;

		public FrontEndInputSelectionEnum CurrentInput
		{
			get
			{
				return m_currentInput;
			}
			set
			{
				m_currentInput = value;
			}
		}

		public VWFeSignalRoute()
		{
		}

		public override void Bind( HardwareManager hardwareManager )
		{
			// Each lookup uses "as", so a missing or wrongly typed entry leaves the field null
			// instead of throwing.
			m_vDubbya = hardwareManager.GetHardware("VDubbyaMultiplier") as VDubbyaMultiplier;
			m_firstLOMultiplier = hardwareManager.GetHardware("FirstLOMultiplier") as FirstLOMultiplier;
			m_ifSwitchAmplifierRoute = hardwareManager.GetHardware("IFSwitchAmplifierRoute") as IFSwitchAmplifierRoute;
			m_moMuxSignalRoute = hardwareManager.GetHardware("MoMuxSignalRoute") as MoMuxSignalRoute;
			m_coaxWaveguideFeInputSelection = hardwareManager.GetHardware("VWFrontEndSwitch") as BasicSwitch;
			m_internalIFSwitchSelection = hardwareManager.GetHardware("InternalIFSwitchSelection") as BasicSwitch;
			m_internalOrExternalMixingSwitchSelection = hardwareManager.GetHardware("IntOrExtMixingSwitch") as BasicSwitch; 
			m_HwCapabilities = hardwareManager.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer; 
			m_VWHopRam = hardwareManager.GetHardware("VWHopRam") as VWCarrierHopRam;
		}

		public override void Init()
		{
			if(m_internalOrExternalMixingSwitchSelection != null) 
			{
				//we must set the switch to be open so that it will always be reset to
				//be open after a hw reset. we therefore have to close the switch so that the transition from closed 
				//to open is detectable and the switch positions opened command will be sent to the switch
				m_internalOrExternalMixingSwitchSelection.SetSwitchPosition(BasicSwitch.PositionEnum.Closed, false);
				m_internalOrExternalMixingSwitchSelection.SetSwitchPosition(BasicSwitch.PositionEnum.Opened, false);
			}
			if(m_internalIFSwitchSelection != null)
			{
				// The same closed-then-opened sequence as above, so the opened command really
				// reaches the internal IF switch.
				m_internalIFSwitchSelection.SetSwitchPosition(BasicSwitch.PositionEnum.Closed, false);
				m_internalIFSwitchSelection.SetSwitchPosition(BasicSwitch.PositionEnum.Opened, false);
			}
			m_internalIFSwitchSelectionShadow = BasicSwitch.PositionEnum.Opened;
		}

		/// <summary>
		/// With no multiplier bound, an empty list is returned rather than null.
		/// </summary>
		public IList<Tuple<double, double, int>> BandBreaks()
		{
			if(m_vDubbya != null)
			{
				return m_vDubbya.BandBreaks();
			}

			return new List<Tuple<double, double, int>>();
		}

		public bool CanMergeBandBreak(int subBand, int nextSubBand)
		{
			if(m_vDubbya != null)
			{
				// A merge is allowed only when the multiplier approves both orders of the pair.
				// Without a multiplier, merging is refused.
				return m_vDubbya.CanMergeBandBreaks(subBand, nextSubBand) && m_vDubbya.CanMergeBandBreaks(nextSubBand, subBand);
			}
			 
			return false;  
		}

		// configure front end according to setup
		public void SetupSignalRoute(SweepSegmentInfo segment)
		{
			if(m_VWHopRam != null && m_VWHopRam.HopRamEnabled)
			{
				// The segment RAM is reprogrammed only when this segment is not already loaded, so
				// setting up the same segment again costs no RAM write.
				if(!m_VWHopRam.IsSegmentLoaded(segment))
				{
					m_VWHopRam.ProgramLOSegmentRAM(segment);
				}
			}

			SetIFSwitchRoute(segment);

			if(m_moMuxSignalRoute != null)
			{
				m_moMuxSignalRoute.SetupMoMuxSignalRoute(segment);
			}

			if(m_internalOrExternalMixingSwitchSelection != null)
			{
				// The mixing switch closes for an external-mix band, or when wideband IF out is
				// both present in the hardware and requested by the segment. Otherwise it opens.
				if(ExternalMixLo.IsExtMixBand(segment.MixFreqBandRoute))
				{
					m_internalOrExternalMixingSwitchSelection.SetSwitchPosition(BasicSwitch.PositionEnum.Closed, false);				
				} 
				else if(m_HwCapabilities != null && m_HwCapabilities.WidebandIFOutPresent && segment.WidebandIFOut)
				{
					// Bypass IF Switch Amplifier if wideband IF out is selected
					m_internalOrExternalMixingSwitchSelection.SetSwitchPosition(BasicSwitch.PositionEnum.Closed, false);	
				}
				else
				{
					m_internalOrExternalMixingSwitchSelection.SetSwitchPosition(BasicSwitch.PositionEnum.Opened, false);
				}
			}
			// With coaxial input, the LO chain is never set up. With coaxial input and a Hyrax
			// band, neither the setup nor the disable below runs, so the chain keeps its previous
			// settings.
			if(CurrentInput == FrontEndInputSelectionEnum.CoaxialInput)
			{
				// disable RF Front End
				if(m_coaxWaveguideFeInputSelection != null)
				{
					m_coaxWaveguideFeInputSelection.SwitchPosition = BasicSwitch.PositionEnum.Opened;
				}
			} 
			else
			{   // enable RF Front End
				if(m_coaxWaveguideFeInputSelection != null)
				{
					m_coaxWaveguideFeInputSelection.SwitchPosition = BasicSwitch.PositionEnum.Closed;
				}

				if(segment.IsHyraxBand())
				{
					SetupHighFrequencyLOChain(segment);
				}
			}
			// For a non-Hyrax band the chain is disabled whichever input is selected.
			if(!segment.IsHyraxBand())
			{
				DisableHighFrequencyLOChain(segment);
			}
		}

		// disable high frequency LO chain
		private void DisableHighFrequencyLOChain(SweepSegmentInfo segment)
		{
			if(m_vDubbya != null)
			{
				m_vDubbya.SetSafeVWAttenValue(segment);
			}
		}

		// configure high frequency LO chain depending on sweep segment set up
		private void SetupHighFrequencyLOChain(SweepSegmentInfo segment)
		{
			// When the enabled hop RAM handles this segment, nothing is written to the multipliers
			// or the IF amplifier route here.
			if(m_VWHopRam != null && m_VWHopRam.HopRamEnabled && m_VWHopRam.IsHandledByHopRam(segment))
			{
				// ram handles signals, no configuration necessary				
			}
			else
			{
				// set first lo multiplier route
				if(m_firstLOMultiplier != null)
				{
					m_firstLOMultiplier.SetCurrentMultiplierRoute(segment); // first multiplier spectrum, selected by band
				}

				// set vdubbya multiplier route
				if(m_vDubbya != null)
				{
					m_vDubbya.SetMultiplierRoute(segment);   // second (3rd) multiplier mux output selection by subband 
				}	

				// set if amplifier switch route
				if(m_ifSwitchAmplifierRoute != null)
				{
					// True unless all three hold: an image shift is set, the preselection state is
					// not Alternate3225Segment, and the shift is not Alternate6225MHz. For
					// example, ImageShiftType None gives true.
					bool moMuxDependentSegment = !(segment.ImageShiftType != ImageShiftFrequency.None 
					                                   && segment.SoftwarePreselectionState != SoftwarePreselectionType.Alternate3225Segment
					                                   && segment.ImageShiftType != ImageShiftFrequency.Alternate6225MHz);
					                                   
					if(moMuxDependentSegment
					          ||segment.SoftwarePreselectionState == SoftwarePreselectionType.Alternate99225Segment)
					{
					    // Without a MoMux route bound, the wideband flag is forced to true.
					    // Otherwise the segment's own WidebandIFOut is passed, just as in the else
					    // branch.
					    if(m_moMuxSignalRoute != null)
					    {
							m_ifSwitchAmplifierRoute.SetIFSwitchSignalRoute(segment.MixFreqBandRoute,
							                                                segment.WidebandIFOut);
					    }
					    else
					    {
					        m_ifSwitchAmplifierRoute.SetIFSwitchSignalRoute(segment.MixFreqBandRoute, true);
					    }
					}
					else
					{
					    m_ifSwitchAmplifierRoute.SetIFSwitchSignalRoute(segment.MixFreqBandRoute,
					                                                    segment.WidebandIFOut);
					}
				}
			}
		}

		private void SetIFSwitchRoute(SweepSegmentInfo segment)
		{
			if(m_ifSwitchAmplifierRoute != null && m_internalIFSwitchSelection != null)
			{  // set external mixing route of Internal IF Switch
				// Coaxial input always opens the switch. Waveguide input closes it only for the
				// three ExMx bands and opens it for every other band.
				BasicSwitch.PositionEnum position = BasicSwitch.PositionEnum.Closed;
				if(CurrentInput == FrontEndInputSelectionEnum.CoaxialInput)
				{
					position = BasicSwitch.PositionEnum.Opened;
				}
				else
				{
					switch(segment.MixFreqBandRoute)
					{
						case MixFreqBandRouteSelectEnum.ExMxBandX1:
						case MixFreqBandRouteSelectEnum.ExMxBandX2:
						case MixFreqBandRouteSelectEnum.ExMxBandX2A:
							position = BasicSwitch.PositionEnum.Closed; // ext IF out
							break;
						default:
							position = BasicSwitch.PositionEnum.Opened; // vw IF out
							break;
					}
				}
				// A changed position is always written. An unchanged one is written again only
				// when the hop RAM is enabled but does not handle this segment.
				if(m_internalIFSwitchSelectionShadow != position)
				{
					m_internalIFSwitchSelection.SwitchPosition = position; // set the if switch position
					m_internalIFSwitchSelectionShadow = position;
				}
				else
				{
					if(m_VWHopRam != null && m_VWHopRam.HopRamEnabled && !m_VWHopRam.IsHandledByHopRam(segment))
					{
						m_internalIFSwitchSelection.SwitchPosition = position; // set the if switch position
						m_internalIFSwitchSelectionShadow = position;
					} 
				}
			}
		}

	}
}
