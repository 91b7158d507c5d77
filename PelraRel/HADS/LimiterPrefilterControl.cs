using System;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	public class LimiterPrefilterControl : LogicalMeasHW
	{
		#region Constructors
		#endregion
		#region Attributes

		#region Emumeration

		public enum BasebandAttenuatorModeEnum
		{
			Nominal,
			PreampOn
		}

		[FlagsAttribute] public enum  FilterPathEnum : int
											{
												Thru				= 0x0001,
												BW22pt5MHz			= 0x0004,
												/// <summary>
												/// BW90MHz shares bits 0x0001 and 0x0002 with
												/// Dispersive (0x000e) and Thru, so these values are
												/// whole path codes, not independent flags to be
												/// OR-ed freely.
												/// </summary>
												BW90MHz				= 0x000b,	// 0x0002 + 0x0008 + 0x0001
												Dispersive			= 0x000e,
												/// <summary>
												/// ToDif40 only selects which calibration value
												/// PreFilterPath loads; the setter clears this bit
												/// before writing the mux, so the hardware never
												/// receives it.
												/// </summary>
												ToDif40				= 0x0010,
											}

		public enum EAIFInputRouteEnum
		{
			EnhancedAIFToToronado2,
			EnhancedAIFToScarletDirect
		}

		#endregion
		#region members
		BasicSwitch				m_CalibratorSwitch;
		BasicSwitch				m_RF2LEDSwitch;
		BasicSwitch				m_EAIFInputRoute;
		BasicSwitch				m_LPFDCCoupled;
		EnumeratedMux<FilterPathEnum>	m_FilterPath;
		Attenuator				m_WidebandAttenuator;
		ScarletAttenuator		m_BasebandAttenuator;

		double					m_IF840MHzDispersiveAttenValue;
		double					m_IF840MHzBypassAttenValue;
		double					m_IF330MHzBW22pt5MHzAttenValue;
		double					m_IF330MHzVW58or90MHzAttenValue;
		double					m_DIF40ThruAttenValue;
		double					m_NominalBasebandAttenuator;
		double					m_PreampBasebandAttenuator;

		BasebandAttenuatorModeEnum	m_BasebandAttenuatorMode;

		/// <summary>
		/// returns the LPF 30MHz output attenuator value for 840MHz
		/// dispersive mode
		/// </summary>
		public double IF840MHzDispersiveAttenValue
		{
			get { return m_IF840MHzDispersiveAttenValue; }
		}

		/// <summary>
		/// returns the LPF 30MHz output attenuator value for 840MHz
		/// bypass mode
		/// </summary>
		public double IF840MHzBypassAttenValue
		{
			get { return m_IF840MHzBypassAttenValue; }
		}

		/// <summary>
		/// returns the LPF 30MHz output attenuator value for 330MHz
		/// filter mode and filter BW of 22.5 MHz
		/// </summary>
		public double IF330MHzBW22pt5MHzAttenValue
		{
			get { return m_IF330MHzBW22pt5MHzAttenValue; }
		}

		/// <summary>
		/// returns the LPF 30MHz output attenuator value for 330MHz
		/// filter mode and filter BWs of 58MHz or 90MHz
		/// </summary>
		public double IF330MHzVW58or90MHzAttenValue
		{
			get { return m_IF330MHzVW58or90MHzAttenValue; }
		}

		// return the LPF 30MHz output attenuator value for 330MHz
		// thru mode to be able to connect to Direct IF Expansion (DIF40) board - Toronado 3C
		public double DIF40ThruAttenValue
		{
			get { return m_DIF40ThruAttenValue; }
		}

		#endregion
		#endregion

		#region Methods

		// retreives cal file parameters and like hardware references upon binding
		public override void Bind(HardwareManager hardwareManager)
		{
			// cal-file stuff
			
			// interrupt-style control of attenuators
			BasicCalFile cf =
				m_AlignDataFactory.GetCalFile("LimiterPrefilterOutputAttenuator") as BasicCalFile;
			// Attenuator values arrive through these change events, not by reading the file here;
			// until an item is raised, the matching field stays 0 dB.
			cf.ItemChanged +=
				new BasicCalFile.ItemChangedEventHandler(LimiterPrefilterOutputAttenuatorItemChangedEventHandler);

			cf = m_AlignDataFactory.GetCalFile("LimiterPrefilterBasebandAttenuator") as BasicCalFile;
			cf.ItemChanged += 
				new BasicCalFile.ItemChangedEventHandler(LimiterPrefilterBasebandAttenuatorItemChangedEventHandler);
							
			// stuff
			m_CalibratorSwitch = hardwareManager.GetHardware("LimiterPrefilterCalThruSwitch") as BasicSwitch;

			m_FilterPath =  hardwareManager.GetHardware("LimiterPrefilterPathSelect")
									as EnumeratedMux<FilterPathEnum>;

			// retrieve a reference to the broad-band LPF output attenuator
			m_WidebandAttenuator = hardwareManager.GetHardware("LimiterPrefilterOutputAttenuator") as Attenuator;
			// retrieve a reference to the baseband attenuator
			m_BasebandAttenuator = hardwareManager.GetHardware("LimiterPrefilterBaseBandAttenuator") as ScarletAttenuator;

			m_EAIFInputRoute = hardwareManager.GetHardware("EAIFInputRoute") as BasicSwitch;
			m_RF2LEDSwitch = hardwareManager.GetHardware("LimiterPrefilterRF2InputLEDSwitch") as BasicSwitch;
			m_LPFDCCoupled = hardwareManager.GetHardware("LimiterPrefilterDCCoupled") as BasicSwitch;
		}

		/// <summary>
		/// triggers after value in output attenuator cal file changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LimiterPrefilterOutputAttenuatorItemChangedEventHandler(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;

			// Indices outside 1 to 5 are ignored, which leaves the previous value in place.
			switch (index)
			{
				case 1:
					m_IF840MHzDispersiveAttenValue = e.Value;
					break;
				case 2:
					m_IF840MHzBypassAttenValue = e.Value;
					break;
				case 3:
					m_IF330MHzBW22pt5MHzAttenValue = e.Value;
					break;
				case 4:
					m_IF330MHzVW58or90MHzAttenValue = e.Value;
					break;
				case 5:  // new on for Toronado 3C Project to adapt to Direct IF Expansion (DIF40) board.
					m_DIF40ThruAttenValue = e.Value;
					break;
			}

		}

		private void LimiterPrefilterBasebandAttenuatorItemChangedEventHandler(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;

			// Indices other than 1 and 2 are ignored.
			switch (index)
			{
				case 1:
					m_NominalBasebandAttenuator = e.Value;
					break;
				case 2:
					m_PreampBasebandAttenuator = e.Value;
					break;
			}
		}

		/// <summary>
		/// specific Init function to initialize hardware object monitor
		/// </summary>
		public override void Init()
		{
			// initialize output state
			m_WidebandAttenuator.CurrentValueInDB = 15;
			// This uses whatever nominal value the cal file event has supplied by now, which is 0
			// if none has fired. BasebandAttenuatorMode is not reset here, so the recorded mode
			// can differ from what the hardware holds.
			m_BasebandAttenuator.CurrentValueInDB = m_NominalBasebandAttenuator;

			// The coupling is set before base.Init runs.
			LPFDCCoupled = true;
			base.Init ();
		}

		#region Set/Get Methods

		public FilterPathEnum PreFilterPath
		{
			get {	return m_FilterPath.CurrentMuxValue;	}
			set
			{
				// The attenuator is adjusted before the mux changes. When the attenuator is
				// unbound, only the path is switched.
				if (m_WidebandAttenuator != null)
				{
					if (value == FilterPathEnum.BW22pt5MHz)
					{
						// 330 MHz band, 22.5 MHz filter, only attenuate if 9 GHz mode
						m_WidebandAttenuator.SetCurrentValueInDB(
							IF330MHzBW22pt5MHzAttenValue, false);
					}
					else
						if (value == FilterPathEnum.BW90MHz)
					{
						// 330 MHz band, 58 or 90 MHz filter, only attenuate if 9 GHz mode
						m_WidebandAttenuator.SetCurrentValueInDB(
							IF330MHzVW58or90MHzAttenValue, false);
					}
					else
						if (value == FilterPathEnum.Dispersive)
					{
						// 840 MHz band, dispersive line, only attenuate if 9 GHz mode
						m_WidebandAttenuator.SetCurrentValueInDB(
							IF840MHzDispersiveAttenValue, false);
					}
					else
						if (value == (FilterPathEnum.ToDif40 | FilterPathEnum.Thru))
					{
						// Path Thru to Direct IF Expansion (DIF40) board with filter and amp, used in Toronado 3C and follow ons.
						m_WidebandAttenuator.SetCurrentValueInDB(
							DIF40ThruAttenValue, false);
					}
					else
					{
						// 840 MHz band, bypassing dispersive line, only attenuate if 9 GHz mode
						m_WidebandAttenuator.SetCurrentValueInDB(
							IF840MHzBypassAttenValue, false);
					}
				}

				// pass through filter path command
				FilterPathEnum path = value;

				// set the filter attenuator as well, since the only place that can
				// be specified is the filter path control
				// Make sure to turn off the filer attenuator bit
				path &= ~FilterPathEnum.ToDif40;

				// For example, ToDif40|Thru (0x0011) is written as Thru (0x0001).
				m_FilterPath.CurrentMuxValue = path;
			}
		}

		public double WidebandAttenuatorSetting
		{
			get { return (m_WidebandAttenuator.CurrentValueInDB); }
		}

		public EAIFInputRouteEnum EAIFInputRoute
		{
			get
			{
				// Any position other than Opened, including an unknown one, reads back as the
				// Toronado2 route.
				if (m_EAIFInputRoute.SwitchPosition == BasicSwitch.PositionEnum.Opened)
					return EAIFInputRouteEnum.EnhancedAIFToScarletDirect;
				else
					return EAIFInputRouteEnum.EnhancedAIFToToronado2;
			}
			set
			{
				switch (value)
				{
					case EAIFInputRouteEnum.EnhancedAIFToScarletDirect:
						m_EAIFInputRoute.SetSwitchPosition(BasicSwitch.PositionEnum.Opened, false);
						break;
					case EAIFInputRouteEnum.EnhancedAIFToToronado2:
						m_EAIFInputRoute.SetSwitchPosition(BasicSwitch.PositionEnum.Closed, false);
						break;
				}
			}
		}

		public BasicSwitch CalibratorSwitch
		{
			get { return m_CalibratorSwitch; }
		}

		public BasicSwitch RF2LEDSwitch
		{
			get { return m_RF2LEDSwitch; }
		}

		public bool LPFDCCoupled
		{
			get
			{
				bool LPFCoupled = false;

				// An unbound switch reads as AC coupled, and the setter then does nothing.
				if ((m_LPFDCCoupled != null)
					&& (m_LPFDCCoupled.SwitchPosition == BasicSwitch.PositionEnum.Closed))
				{
					LPFCoupled = true;
				}

				return LPFCoupled;
			}
			set
			{
				if (m_LPFDCCoupled != null)
				{
					if (value == true)
					{
						m_LPFDCCoupled.SetSwitchPosition(BasicSwitch.PositionEnum.Closed, true);
					}
					else
					{
						m_LPFDCCoupled.SetSwitchPosition(BasicSwitch.PositionEnum.Opened, true);
					}
				}
			}
		}
		
		public BasebandAttenuatorModeEnum BasebandAttenuatorMode
		{
			get { return m_BasebandAttenuatorMode; }
			set
			{
				// Only a change of mode writes the attenuator. Setting the same mode again after
				// new cal values arrive does not apply them.
				if (value != m_BasebandAttenuatorMode)
				{
					m_BasebandAttenuatorMode = value;

					switch(m_BasebandAttenuatorMode)
					{
						case BasebandAttenuatorModeEnum.Nominal:
							m_BasebandAttenuator.SetCurrentValueInDB(m_NominalBasebandAttenuator,
								false);
							break;
						case BasebandAttenuatorModeEnum.PreampOn:
							m_BasebandAttenuator.SetCurrentValueInDB(m_PreampBasebandAttenuator,
								false);
							break;
					}
				}
			}
		}
		#endregion
		#endregion

	}
}
