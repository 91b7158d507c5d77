namespace PelraRel.SAPhysics.CombCalibration {
	using CombCalibration = global::PelraRel.SAPhysics.CombCalibration;
	using System;
	/// <summary>
	/// An Interface to specify or receive parameters of type Range.
	/// 
	/// This interface may be inherited to support the implementation of derived code within ParameterValueBasedType-derived classes.
	/// </summary>
	[global::PelraRel.Physics.PartialClassAttribute(true)]
	[global::PelraRel.Physics.AutoGenerateClassFromInterface("Range")]
	[global::PelraRel.Physics.PhysicsTestEditorAttribute("CalibrationRangeEditor")]
	public partial interface IRangeInterface : global::PelraRel.Physics.IEventClientTracking {
		/// <summary>
		/// Starting value for ranging
		/// </summary>
		global::System.Double StartVal {get; set;}
				
		/// <summary>
		/// Ending value for ranging
		/// </summary>
		global::System.Double EndVal {get; set;}
				
		/// <summary>
		/// Step value for ranging
		/// </summary>
		global::System.Double StepSize {get; set;}
		

	}
}
