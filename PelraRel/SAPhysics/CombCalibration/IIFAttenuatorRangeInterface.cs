namespace PelraRel.SAPhysics.CombCalibration {
	using CombCalibration = global::PelraRel.SAPhysics.CombCalibration;
	using System;
	/// <summary>
	/// An Interface to specify or receive parameters of type IFAttenuatorRange.
	/// 
	/// This interface may be inherited to support the implementation of derived code within ParameterValueBasedType-derived classes.
	/// </summary>
	[global::PelraRel.Physics.PartialClassAttribute(true)]
	[global::PelraRel.Physics.AutoGenerateClassFromInterface("IFAttenuatorRange")]
	[global::PelraRel.Physics.PhysicsTestEditorAttribute("CalibrationRangeEditor")]
	public partial interface IIFAttenuatorRangeInterface : CombCalibration.IRangeInterface, global::PelraRel.Physics.IEventClientTracking {
		/// <summary>
		/// This is the type of attenuator range
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("IFAttenRangeType.Custom")]
		global::PelraRel.Physics.IFAttenRangeType IFAttenRangeType {get;}
		
		/// <summary>
		/// This is whether the IF GAIN state can toggle the step gain In general, the state is T/F.  Step is (-10, 0, 20, 30)
		/// 
		/// Non-step is -10, 0, variable to 20, 20, variable to 30
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("false")]
		global::System.Boolean StepGain {get; set;}
		

	}
}
