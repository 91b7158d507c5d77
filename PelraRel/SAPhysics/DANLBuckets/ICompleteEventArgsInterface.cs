namespace PelraRel.SAPhysics.DANLBuckets {
	using DANLBuckets = global::PelraRel.SAPhysics.DANLBuckets;
	using System;
	/// <summary>
	/// An Interface to specify or receive event arguments of type CompleteEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface ICompleteEventArgs {
		/// <summary>
		/// This is the trace for detector 1. Data2 and Data3 are filled only as far as NumDetectors
		/// allows.
		/// </summary>
		System.Single[] Data1 {get;}
		void SetData1(System.Single[] arg);
				
		System.Single[] Data2 {get;}
		void SetData2(System.Single[] arg);
				
		System.Single[] Data3 {get;}
		void SetData3(System.Single[] arg);
		

	}
}
