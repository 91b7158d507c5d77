/*
 * Collects what the front end can do as presence flags and dB ranges, which other logical hardware
 * reads through the virtual getters. The constructor starts every value at zero or false. Bind
 * looks up the mechanical and electronic attenuators in the hardware manager, and Init copies the
 * minimum, maximum and step from whichever of them was found. Other components report more
 * capabilities at any time through the two AddFrontEndCapability overloads, one for flags and one
 * for dB values; AutoLeveler, for example, sets AutoRfRangePresent during its own Init.
 */
namespace HADS
{
	/// <summary>
	/// Container containing all the possible G3 FrontEnd module capabilities
	/// </summary>
	
	public class FECapabilitiesContainer : LogicalMeasHW
	{
		// G3 Standard Capabilities
		private Gain m_MechAttenuator;

        /// <summary>
        /// Set in Bind from the "ElecAttenuator" entry. The as cast leaves it null when that entry
        /// is missing or is not a Gain, and Init then leaves the ElecAtten fields at zero.
        /// </summary>
        private Gain m_ElecAttenuator;

		/// <summary>
		/// Mechanical attenuator range in dB. It is written both by Init, from a bound attenuator,
		/// and by the double overload of AddFrontEndCapability, so whichever runs last wins.
		/// </summary>
		private double m_MechAttenMinInDB;
		private double m_MechAttenMaxInDB;
		private double m_MechAttenStepInDB;

		/// <summary>
		/// Electronic attenuator range in dB. No AddFrontEndCapability case writes these, so they
		/// come only from the bound ElecAttenuator during Init.
		/// </summary>
		private double m_ElecAttenMinInDB;
		private double m_ElecAttenMaxInDB;
		private double m_ElecAttenStepInDB;

		/// <summary>
		/// Preamp ranges in dB. Only the double overload of AddFrontEndCapability writes them, so
		/// they stay zero until some component reports them.
		/// </summary>
		private double m_UWPreampStepInDB;
		private double m_UWPreampMaxInDB;
		private double m_UWPreampMinInDB;

		private double m_RFPreampStepInDB;
		private double m_RFPreampMaxInDB;
		private double m_RFPreampMinInDB;

		private bool m_MechanicalAttenuatorBypassPresent = false;
		private bool m_LowBandSwitchBypassPresent = false;
		private bool m_LowNoisePreampInputSwitchPresent = false;

		/// <summary>
		/// Written only through the bool overload of AddFrontEndCapability.
		/// </summary>
		private bool m_PreselectorPresent = false;
		private bool m_PreselectorBypassPresent = false;

		/// <summary>
		/// The flag comes from the bool overload, while the step, minimum and maximum come from the
		/// double overload. A component reporting this capability needs both calls, or the range
		/// reads as zero.
		/// </summary>
		private bool m_AutoFeGainPresent = false;
		private double m_AutoFeGainStepInDB;
		private double m_AutoFeGainMin;
		private double m_AutoFeGainMax;

		/// <summary>
		/// AutoLeveler sets this during its Init, after its setup task has finished.
		/// </summary>
		private bool m_AutoRfRangePresent = false;

		/// <summary>
		/// Like the AutoFE gain group, the flag and its range arrive through separate overloads.
		/// </summary>
		private bool m_FeElectAttenuatorPresent = false;
		private double m_FeElectAttenuatorStepInDB;
		private double m_FeElectAttenuatorMin;
		private double m_FeElectAttenuatorMax;

		/// <summary>
		/// Numeric fields start at zero and flags at false. A getter read before Bind, Init or any
		/// capability report therefore returns these defaults.
		/// </summary>
		public FECapabilitiesContainer()
		{
			m_MechAttenMinInDB = 0;
			m_MechAttenMaxInDB = 0;
			m_MechAttenStepInDB = 0;

			m_ElecAttenMinInDB = 0;
			m_ElecAttenMaxInDB = 0;
			m_ElecAttenStepInDB = 0;

			m_UWPreampStepInDB = 0;
			m_UWPreampMaxInDB = 0;
			m_UWPreampMinInDB = 0;

			m_RFPreampStepInDB = 0;
			m_RFPreampMaxInDB = 0;
			m_RFPreampMinInDB = 0;

            m_MechanicalAttenuatorBypassPresent = false;
            m_LowBandSwitchBypassPresent = false;
            m_PreselectorPresent = false;
            m_PreselectorBypassPresent = false;

			m_LowNoisePreampInputSwitchPresent = false;

			m_AutoFeGainPresent = false;
			m_AutoFeGainStepInDB = 0;
			m_AutoFeGainMin = 0;
			m_AutoFeGainMax = 0;

			m_AutoRfRangePresent = false;

			m_FeElectAttenuatorPresent = false;
			m_FeElectAttenuatorStepInDB = 0;
			m_FeElectAttenuatorMin = 0;
			m_FeElectAttenuatorMax = 0;
		}

	  /// <summary>
	  /// Getters are virtual, so a derived container can override what is reported.
	  /// </summary>
	  public virtual double MechAttenMinInDB
		{
			get
			{
				return m_MechAttenMinInDB;
			}
		}

		public virtual double MechAttenMaxInDB
		{
			get
			{
				return m_MechAttenMaxInDB;
			}
		}
		public virtual double MechAttenStepInDB
		{
			get
			{
				return m_MechAttenStepInDB;
			}
		}

		/// <summary>
		/// Reads zero until Init has copied the electronic attenuator's limits, so it is only
		/// meaningful after Init.
		/// </summary>
		public virtual double ElecAttenMinInDB
		{
			get
			{
				return m_ElecAttenMinInDB;
			}
		}
		public virtual double ElecAttenMaxInDB
		{
			get
			{
				return m_ElecAttenMaxInDB;
			}
		}
		public virtual double ElecAttenStepInDB
		{
			get
			{
				return m_ElecAttenStepInDB;
			}
		}

		public virtual double RFPreampMinInDB
		{
			get
			{
				return m_RFPreampMinInDB;
			}
		}
		public virtual double RFPreampMaxInDB
		{
			get
			{
				return m_RFPreampMaxInDB;
			}
		}
		public virtual double RFPreampStepInDB
		{
			get
			{
				return m_RFPreampStepInDB;
			}
		}

		public virtual double UWPreampMinInDB
		{
			get
			{
				return m_UWPreampMinInDB;
			}
		}
		public virtual double UWPreampMaxInDB
		{
			get
			{
				return m_UWPreampMaxInDB;
			}
		}
		public virtual double UWPreampStepInDB
		{
			get
			{
				return m_UWPreampStepInDB;
			}
		}
		public virtual bool PreselectorBypassPresent
		{
			get
			{
				return m_PreselectorBypassPresent;
			}
		}
		public virtual bool PreselectorPresent
		{
			get
			{
				return m_PreselectorPresent;
			}
		}
		public virtual bool LowBandSwitchBypassPresent
		{
			get
			{
				return m_LowBandSwitchBypassPresent;
			}
		}
		public virtual bool MechanicalAttenuatorBypassPresent
		{
			get
			{
				return m_MechanicalAttenuatorBypassPresent;
			}
		}
		public virtual bool LowNoisePreampInputSwitchPresent
		{
			get
			{
				return m_LowNoisePreampInputSwitchPresent;
			}
		}

		/// <summary>
		/// A true flag says nothing about the range. AutoFeGainMin, AutoFeGainMax and the step stay
		/// zero unless they are reported separately.
		/// </summary>
		public virtual bool AutoFeGainPresent
		{
			get
			{
				return m_AutoFeGainPresent;
			}
		}
		public virtual double AutoFeGainStepInDB
		{
			get
			{
				return m_AutoFeGainStepInDB;
			}
		}
		public virtual double AutoFeGainMin
		{
			get
			{
				return m_AutoFeGainMin;
			}
		}
		public virtual double AutoFeGainMax
		{
			get
			{
				return m_AutoFeGainMax;
			}
		}

		public virtual bool AutoRfRangePresent
		{
			get
			{
				return m_AutoRfRangePresent;
			}
		}

		public virtual bool FeElectAttenuatorPresent
		{
			get
			{
				return m_FeElectAttenuatorPresent;
			}
		}
		public virtual double FeElectAttenuatorStepInDB
		{
			get
			{
				return m_FeElectAttenuatorStepInDB;
			}
		}
		public virtual double FeElectAttenuatorMin
			{
				get
				{
					return m_FeElectAttenuatorMin;
				}
			}
		public virtual double FeElectAttenuatorMax
			{
				get
				{
					return m_FeElectAttenuatorMax;
				}
			}

		/// <summary>
		/// Looks up both attenuators by name. The as cast gives null instead of throwing for a
		/// missing or differently typed entry, and Init handles that null.
		/// </summary>
		public override void Bind(HardwareManager hardwareManager)
		{
			m_MechAttenuator = hardwareManager.GetHardware("MechAttenuator") as Gain;
			m_ElecAttenuator = hardwareManager.GetHardware("ElecAttenuator") as Gain;
		}

		/// <summary>
		/// Must run after Bind. It copies limits only from the attenuators that were found and
		/// leaves the other group's fields untouched, including any MechAtten values reported
		/// earlier when no mechanical attenuator is bound.
		/// </summary>
		public override void Init()
		{
			if (m_MechAttenuator != null)
			{
				m_MechAttenMinInDB = m_MechAttenuator.MinValueInDB;
				m_MechAttenMaxInDB = m_MechAttenuator.MaxValueInDB;
				m_MechAttenStepInDB = m_MechAttenuator.StepValueInDB;
			}
			if (m_ElecAttenuator != null)
			{
				m_ElecAttenMinInDB = m_ElecAttenuator.MinValueInDB;
				m_ElecAttenMaxInDB = m_ElecAttenuator.MaxValueInDB;
				m_ElecAttenStepInDB = m_ElecAttenuator.StepValueInDB;
			}
		}

		/// <summary>
		/// Capabilities not listed in the switch are ignored without error, so passing a dB-valued
		/// capability here changes nothing.
		/// </summary>
		public void AddFrontEndCapability(FrontEndCapabilityEnum capability, bool value)
		{
			switch (capability)
			{
				case FrontEndCapabilityEnum.Preselector:
					m_PreselectorPresent = value;
					break;
				case FrontEndCapabilityEnum.PreselectorBypass:
					m_PreselectorBypassPresent = value;
					break;
				case FrontEndCapabilityEnum.LowBandSwitchBypass:
					m_LowBandSwitchBypassPresent = value;
					break;
				case FrontEndCapabilityEnum.AutoFeGainPresent:
					m_AutoFeGainPresent = value;
					break;
				
				case FrontEndCapabilityEnum.AutoRfRangePresent:
					m_AutoRfRangePresent = value;
					break;
				
				case FrontEndCapabilityEnum.FeElectAttenuatorPresent:
					m_FeElectAttenuatorPresent = value;
					break;
				
				case FrontEndCapabilityEnum.LowNoisePreampInputSwitch:
					m_LowNoisePreampInputSwitchPresent = value;
					break;
			}
		}

		/// <summary>
		/// Counterpart for dB values; flags and other unlisted capabilities fall through and are
		/// ignored. A MechAtten value set here is replaced if Init runs later with a bound
		/// mechanical attenuator.
		/// </summary>
		public void AddFrontEndCapability(FrontEndCapabilityEnum capability, double value)
		{
			switch (capability)
			{
				case FrontEndCapabilityEnum.RFPreampMinGain:
					m_RFPreampMinInDB = value;
					break;
				case FrontEndCapabilityEnum.RFPreampMaxGain:
					m_RFPreampMaxInDB = value;
					break;
				case FrontEndCapabilityEnum.RFPreampStepInDB:
					m_RFPreampStepInDB = value;
					break;
				case FrontEndCapabilityEnum.UWavePreampMinGain:
					m_UWPreampMinInDB = value;
					break;
				case FrontEndCapabilityEnum.UWavePreampMaxGain:
					m_UWPreampMaxInDB = value;
					break;
				case FrontEndCapabilityEnum.UWavePreampStepInDB:
					m_UWPreampStepInDB = value;
					break;
				case FrontEndCapabilityEnum.MechAttenMinInDB:
					m_MechAttenMinInDB = value;
					break;
				case FrontEndCapabilityEnum.MechAttenMaxInDB:
					m_MechAttenMaxInDB = value;
					break;
				case FrontEndCapabilityEnum.MechAttenStepInDB:
					m_MechAttenStepInDB = value;
					break;		
				case FrontEndCapabilityEnum.AutoFeGainStepInDB:
					m_AutoFeGainStepInDB = value;
					break;
				case FrontEndCapabilityEnum.AutoFeGainMin:
					m_AutoFeGainMin = value;
					break;
				case FrontEndCapabilityEnum.AutoFeGainMax:
					m_AutoFeGainMax = value;
					break;

				case FrontEndCapabilityEnum.FeElectAttenuatorStepInDB:
					m_FeElectAttenuatorStepInDB = value;
					break;

				case FrontEndCapabilityEnum.FeElectAttenuatorMin:
					m_FeElectAttenuatorMin = value;
					break;
				case FrontEndCapabilityEnum.FeElectAttenuatorMax:
					m_FeElectAttenuatorMax = value;
					break;
			}
		}

	}
}
