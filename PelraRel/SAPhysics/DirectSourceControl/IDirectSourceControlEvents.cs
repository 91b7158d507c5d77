namespace PelraRel.SAPhysics.DirectSourceControl {
	using DirectSourceControl = global::PelraRel.SAPhysics.DirectSourceControl;
	public partial interface IDirectSourceControlEvents {
		
		/// <summary>
		/// Public event CompleteEventHandler class
		/// </summary>
		event DirectSourceControl.CompleteEventHandler Complete;
	}
	
}
