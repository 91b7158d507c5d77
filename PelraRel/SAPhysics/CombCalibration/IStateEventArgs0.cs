namespace PelraRel.SAPhysics.CombCalibration {
	using CombCalibration = global::PelraRel.SAPhysics.CombCalibration;
	using System;
	/// <summary>
	/// An Interface to specify or receive event arguments of type StateEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface IStateEventArgs0 : global::PelraRel.Physics.IEventClientTracking {
		/// <summary>
		/// Port, state, etc that could be calibrated
		/// </summary>
		CombCalibration.CorrectionState State {get;}
		/// <summary>
		/// The event raiser sets this state before BeginState or EndState fires. Handlers only read
		/// it.
		/// </summary>
		void setState(CombCalibration.CorrectionState arg);
		
		
		/// <summary>
		/// Specifies whether this state was actually calibrated
		/// </summary>
		global::System.Boolean SuccessfulCalibration {get;}
		/// <summary>
		/// Set this to false when the state was skipped or failed. Handlers must not assume a
		/// calibration happened just because EndState fired.
		/// </summary>
		void setSuccessfulCalibration(global::System.Boolean arg);
		
		
	}
}
