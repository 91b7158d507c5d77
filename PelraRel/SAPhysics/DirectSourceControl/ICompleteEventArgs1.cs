namespace PelraRel.SAPhysics.DirectSourceControl {
	using DirectSourceControl = global::PelraRel.SAPhysics.DirectSourceControl;
	/// <summary>
	/// An Interface to specify or receive event arguments of type CompleteEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface ICompleteEventArgs1 : DirectSourceControl.ICompleteEventArgs {
		/// <summary>
		/// This holds the comb values actually applied, reported per tone.
		/// </summary>
		DirectSourceControl.ActualCombData ActualCombData {get;}
		void SetActualCombData(DirectSourceControl.ActualCombData arg);
		

	}
}
