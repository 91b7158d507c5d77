namespace PelraRel.SAPhysics.DirectSourceControl {
	using DirectSourceControl = global::PelraRel.SAPhysics.DirectSourceControl;
	/// <summary>
	/// An Interface to specify or receive event arguments of type DirectSourceControlCompleteEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface ICompleteEventArgs {
		/// <summary>
		/// Actual Setup CW values on the source.
		/// </summary>
		PelraRel.SAPhysics.SourceControl.SetupCwData ActualSetupCwData {get;}
		/// <summary>
		/// This holds the CW values actually applied on the source, which may differ from the
		/// requested SetupCwData.
		/// </summary>
		void SetActualSetupCwData(PelraRel.SAPhysics.SourceControl.SetupCwData arg);
				
		/// <summary>
		/// Actual Setup step sweep values on the source.
		/// </summary>
		PelraRel.SAPhysics.SourceControl.SetupStepSweepData ActualSetupStepSweepData {get;}
		/// <summary>
		/// This holds the step sweep values actually applied, for comparison with the requested
		/// SetupStepSweepData.
		/// </summary>
		void SetActualSetupStepSweepData(PelraRel.SAPhysics.SourceControl.SetupStepSweepData arg);
				
		/// <summary>
		/// Actual Setup list sweep values on the source.
		/// </summary>
		PelraRel.SAPhysics.SourceControl.SetupListSweepData ActualSetupListSweepData {get;}
		/// <summary>
		/// This holds the list sweep values actually applied, for comparison with the requested
		/// SetupListSweepData.
		/// </summary>
		void SetActualSetupListSweepData(PelraRel.SAPhysics.SourceControl.SetupListSweepData arg);
		

	}
}
