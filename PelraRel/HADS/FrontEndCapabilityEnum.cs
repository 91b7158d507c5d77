namespace HADS
{
	//! \brief Enumeration that represents the front end capabilities in measurement path.
	/** This enumeration is used to get or set the FrontEndCapability values: RF Preampifier, UW Preamplifier,
	 * Mechanical Attenuator, Preselector functions.*/
	public enum FrontEndCapabilityEnum
	{
		/// <summary>
		/// Minimum Gain value in dB for the RF Preamplifier component.
		/// </summary>
		RFPreampMinGain,
		/// <summary>
		/// Maximum Gain value in dB for the RF Preamplifier component.
		/// </summary>	
		RFPreampMaxGain,
		/// <summary>
		/// Gain step in dB for the RF Preamplifier component.
		/// </summary>
		RFPreampStepInDB,
		/// <summary>
		/// Minimum Gain value in dB for the UW Preamplifier component.
		/// </summary>
		UWavePreampMinGain,
		/// <summary>
		/// Maximum Gain value in dB for the UW Preamplifier component.
		/// </summary>
		UWavePreampMaxGain,
		/// <summary>
		/// Gain step in dB for the UW Preamplifier component.
		/// </summary>
		UWavePreampStepInDB,

		/// <summary>
		/// Minimum Attenuation value in dB for the Mechanical Attenuator component.
		/// </summary>
		MechAttenMinInDB,
		/// <summary>
		/// Maximum Attenuation value in dB for the Mechanical Attenuator component.
		/// </summary>
		MechAttenMaxInDB,
		/// <summary>
		/// Attenuation step in dB for the Mechanical Attenuator component.
		/// </summary>
		MechAttenStepInDB,
		// _____________ indexValue = 9;
		/// <summary>
		/// If TRUE indicates that the Preselector component is present. If FALSE indicates
		/// that it is not present.
		/// </summary>
		Preselector,
		// _____________ indexValue = 10;
		/// <summary>
		/// If TRUE indicates that the front end of the Preselector component is bypassed. If
		/// FALSE indicates that it is not bypassed.
		/// </summary>
		PreselectorBypass,
		/// <summary>
		/// If TRUE indicates that the Lowband Switch component is bypassed. If FALSE
		/// indicates that it is not bypassed. 
		/// </summary>
		LowBandSwitchBypass,
		/// <summary>
		/// If TRUE indicates that the Low Noise Preamplifier Input Switch component is
		/// enabled (i.e. the path from the switch to the Low Noise Preamplifier internal
		/// terminator is enabled). FALSE indicates that the path into the Low Noise
		/// Preamplifier internal terminator is not enabled (i.e., it is opened at the switch).
		/// </summary>
		LowNoisePreampInputSwitch,

		/// <summary>
		/// If TRUE indicates that the Auto GaineStep component is Present. If FALSE
		/// indicates that it is not Present. 
		/// </summary>
		AutoFeGainPresent,
		/// <summary>
		/// Gain step in dB for the Auto GainStep component.
		/// </summary>
		AutoFeGainStepInDB,
		/// <summary>
		/// Minimum Gain value in dB for the Auto GainStep component.
		/// </summary>
		AutoFeGainMin,
		/// <summary>
		/// Maximum Gain value in dB for the Auto GainStep component.
		/// </summary>
		AutoFeGainMax,
		/// <summary>
		/// If TRUE indicates that the Auto RfRange component is Present. If FALSE
		/// indicates that it is not Present.
		/// </summary>
		AutoRfRangePresent,
		
		// Elect Atten
		/// <summary>
		/// If TRUE indicates that the Electronic Attenuator component is Present. If FALSE
		/// indicates that it is not Present. 
		/// </summary>
		FeElectAttenuatorPresent,
		/// <summary>
		/// Gain step in dB for the Electronic Attenuator component.
		/// </summary>
		FeElectAttenuatorStepInDB,
		/// <summary>
		/// Minimum Gain value in dB for the Electronic Attenuator component.
		/// </summary>
		FeElectAttenuatorMin,
		/// <summary>
		/// Maximum Gain value in dB for the Electronic Attenuator component.
		/// </summary>
		FeElectAttenuatorMax
	}
}
