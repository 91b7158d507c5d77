namespace PelraRel.SAPhysics.CombCalibration {
	using CombCalibration = global::PelraRel.SAPhysics.CombCalibration;
	/// <summary>
	/// An Interface to specify or receive parameters of type AttenuatorRange.
	/// 
	/// This interface may be inherited to support the implementation of derived code within ParameterValueBasedType-derived classes.
	/// </summary>
	[global::PelraRel.Physics.PartialClassAttribute(true)]
	[global::PelraRel.Physics.AutoGenerateClassFromInterface("AttenuatorRange")]
	[global::PelraRel.Physics.PhysicsTestEditorAttribute("CalibrationRangeEditor")]
	public partial interface IAttenuatorRangeInterface : CombCalibration.IRangeInterface, global::PelraRel.Physics.IEventClientTracking {
		/// <summary>
		/// This is the type of attenuator range
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("AttenRangeType.Custom")]
		global::PelraRel.Physics.AttenRangeType AttenRangeType {get;}
		

	}
}
