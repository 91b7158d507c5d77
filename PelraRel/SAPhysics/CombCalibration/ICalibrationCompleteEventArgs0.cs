namespace PelraRel.SAPhysics.CombCalibration {
	using CombCalibration = global::PelraRel.SAPhysics.CombCalibration;
	/// <summary>
	/// An Interface to specify or receive event arguments of type CalibrationCompleteEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface ICalibrationCompleteEventArgs0 : global::PelraRel.Physics.IEventClientTracking {
		/// <summary>
		/// All possible Correction Sets and Correction States and their Calibration information
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("new CorrectionSet[0]")]
		CombCalibration.CorrectionSet[] CorrectionSets {get;}
		/// <summary>
		/// The declared default is an empty array, not null, so consumers can enumerate
		/// CorrectionSets without a null check.
		/// </summary>
		void setCorrectionSets(CombCalibration.CorrectionSet[] args);
		
		
	}
}
