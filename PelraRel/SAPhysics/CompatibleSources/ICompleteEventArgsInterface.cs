namespace PelraRel.SAPhysics.CompatibleSources {
	using CompatibleSources = global::PelraRel.SAPhysics.CompatibleSources;
	/// <summary>
	/// An Interface to specify or receive event arguments of type CompleteEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface ICompleteEventArgs {
		/// <summary>
		/// The information about a TG that can be locked
		/// </summary>
		PelraRel.SAPhysics.CompatibleSource[] CompatibleSources {get;}
		/// <summary>
		/// This holds the sources found by the request. It may be empty when no lockable source is
		/// present.
		/// </summary>
		void SetCompatibleSources(PelraRel.SAPhysics.CompatibleSource[] arg);
		
		
	}
}
