namespace PelraRel.SAPhysics.CombCalibration {
	using CombCalibration = global::PelraRel.SAPhysics.CombCalibration;
	using System;
	/// <summary>
	/// An Interface to specify or receive parameters of type CorrectionSet.
	/// 
	/// This interface may be inherited to support the implementation of derived code within ParameterValueBasedType-derived classes.
	/// </summary>
	[global::PelraRel.Physics.NoTextConversionAttribute(true)]
	[global::PelraRel.Physics.PhysicsTestEditorAttribute("CorrectionSetEditor")]
	[global::PelraRel.Physics.AutoGenerateClassFromInterface("CorrectionSet")]
	public partial interface ICorrectionSetInterface : global::PelraRel.Physics.IEventClientTracking {
		/// <summary>
		/// The correction set name, e.g. "Spectrum Analyzer: 20 Hz - 26.5 GHz"
		/// </summary>
		global::System.String Name {get; set;}
				
		/// <summary>
		/// The ID attached to correction sets/corrections calibrated at sites, not the default
		/// </summary>
		global::System.Guid ID {get; set;}
				
		/// <summary>
		/// The port on the analyzer that this correction set is calibrated
		/// </summary>
		global::PelraRel.Physics.SignalInput InputPort {get; set;}
				
		/// <summary>
		/// This has no documentation or default. Its units and sign are not stated here, so check
		/// the implementation before changing how it is applied.
		/// </summary>
		global::System.Double FrequencyOffset {get; set;}
		
		/// <summary>
		/// All possible Correction States in this Correction Set
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("new CorrectionState[0]")]
		CombCalibration.CorrectionState[] CorrectionStates {get; set;}
		

	}
}
