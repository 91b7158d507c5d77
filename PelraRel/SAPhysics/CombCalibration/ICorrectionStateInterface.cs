namespace PelraRel.SAPhysics.CombCalibration {
	using CombCalibration = global::PelraRel.SAPhysics.CombCalibration;
	using System;
	/// <summary>
	/// An Interface to specify or receive parameters of type CorrectionState.
	/// 
	/// This interface may be inherited to support the implementation of derived code within ParameterValueBasedType-derived classes.
	/// </summary>
	[global::PelraRel.Physics.NoTextConversionAttribute(true)]
	[global::PelraRel.Physics.PhysicsTestEditorAttribute("CorrectionStateEditor", true)]
	[global::PelraRel.Physics.AutoGenerateClassFromInterface("CorrectionState")]
	public partial interface ICorrectionStateInterface : global::PelraRel.Physics.IEventClientTracking {
		/// <summary>
		/// The name string that identifies the correction state
		/// </summary>
		global::System.String Name {get; set;}
				
		/// <summary>
		/// Does the user want to use this correction during measurement
		/// </summary>
		global::System.Boolean UserEnabled {get; set;}
				
		/// <summary>
		/// The ID attached to corrections calibrated at sites, not the default
		/// </summary>
		global::System.Guid ID {get; set;}
				
		/// <summary>
		/// The type of calibration that was performed to this state
		/// </summary>
		global::PelraRel.Physics.CalibrationType CalibrationType {get; set;}
				
		/// <summary>
		/// The range of frequencies that this correction simultaneously covers
		/// </summary>
		CombCalibration.Range Frequencies {get; set;}
		
		/// <summary>
		/// if playing back an acquisition, use the specified IFType to be playing back
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("new IFTypes[0]")]
		global::PelraRel.Physics.IFTypes[] IFTypes {get; set;}
		
		/// <summary>
		/// if playing back an acquisition, use the specified LOMode to be playing back
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("new LOMode[0]")]
		global::PelraRel.Physics.LOMode[] LOModes {get; set;}
		
		/// <summary>
		/// The different attenuator modes that this correction calibrated with.
		/// 
		/// If playing back an acquisition, use the specified Attenuation Mode that
		/// 
		/// the acquisition was taken with.
		/// </summary>
		CombCalibration.AttenuatorRange MechanicalAttenuator {get; set;}
				
		/// <summary>
		/// This follows the same rule as MechanicalAttenuator above, but for the second input path.
		/// It lists the attenuator settings this state was calibrated with.
		/// </summary>
		CombCalibration.AttenuatorRange SecondInputAttenuator {get; set;}
				
		/// <summary>
		/// This is the electrical attenuator range this state was calibrated with, read the same
		/// way as MechanicalAttenuator.
		/// </summary>
		CombCalibration.AttenuatorRange ElectricalAttenuator {get; set;}
		
		/// <summary>
		/// The different IF Attenuator modes that this correction calibrated with.
		/// 
		/// If playing back an acquisition, use the specified Attenuation Mode that
		/// 
		/// the acquisition was taken with.
		/// </summary>
		CombCalibration.IFAttenuatorRange IFAttenuator {get; set;}
		
		/// <summary>
		/// if playing back an acquisition, use the specified PreAmp state to be playing back
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("new PreAmpMode[0]")]
		global::PelraRel.Physics.PreAmpMode[] PreAmpModes {get; set;}
				
		/// <summary>
		/// This has no declared default, unlike PreFilterEnable. It starts at the type default of
		/// false unless it is set.
		/// </summary>
		global::System.Boolean UsePreselector {get; set;}
				
		/// <summary>
		/// Please contact hardware to determine whether you need to include RFPreselector in a correction
		/// </summary>
		global::System.Boolean UseRfPreselector {get; set;}
				
		/// <summary>
		/// Please contact hardware to determine whether you need to include DCCoupled in a correction
		/// </summary>
		global::System.Boolean DCCoupled {get; set;}
				
		/// <summary>
		/// Please contact hardware to determine whether you need to include LowBandSwitchBypass in a correction
		/// </summary>
		global::System.Boolean LowBandSwitchBypass {get; set;}
				
		/// <summary>
		/// This has no documentation. Its meaning is defined only by the code that reads it.
		/// </summary>
		global::System.Boolean MatchState {get; set;}
				
		/// <summary>
		/// Timestamp
		/// </summary>
		global::System.DateTime	 LastCalibration {get; set;}
				
		/// <summary>
		/// This boolean indicates if the PreFilter is in the signal path
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("false")]
		global::System.Boolean	 PreFilterEnable {get; set;}
				
		/// <summary>
		/// The BW in Hz of the PreFilter
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("1.0e6")]
		global::System.Double	 PreFilterBandwidth {get; set;}
		
		/// <summary>
		/// The image shift mode that this correction calibrated with.
		/// 
		/// Defaults to No Image Shifts.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("new ImageShiftFrequency[] { ImageShiftFrequency.None }")]
		global::PelraRel.Physics.ImageShiftFrequency[] ImageShiftType {get; set;}
				
		/// <summary>
		/// Custom image shift frequency in Hz.
		/// 
		/// WARNING: May only be used for custom non-default corrections created off-site, in-lab for special cases and may not be able to utilize
		/// 
		/// Use of this field for default corrections or corrections calibrated in the field may result in erroneous spans
		/// 
		/// and result in a calibration error 
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("0.0")]
		global::System.Double	 ImageShiftCustomFrequency {get; set;}
		
		/// <summary>
		/// Secondary Mixing parameters
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("new PelraRel.SAPhysics.ExternalMixing.MixerSetup()")]
		PelraRel.SAPhysics.ExternalMixing.MixerSetup	 MixerSetup {get; set;}
		
		
	}
}
