namespace PelraRel.SAPhysics.CompatibleSources {
	using CompatibleSources = global::PelraRel.SAPhysics.CompatibleSources;
	public partial interface ICompatibleSourcesEvents {
		
		/// <summary>
		/// Public event CompleteEventHandler class
		/// </summary>
		event CompatibleSources.CompleteEventHandler Complete;
	}
	
}
