namespace PelraRel.SAPhysics.DebugInformation {
	using DebugInformation = global::PelraRel.SAPhysics.DebugInformation;
	using System;
	/// <summary>
	/// An Interface to specify or receive event arguments of type CompleteEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface ICompleteEventArgs {
		/// <summary>
		/// Family, ModelNumber and HWPath are single strings. HWIdentification is an array, which
		/// may hold one entry per hardware item.
		/// </summary>
		System.String Family {get;}
		void SetFamily(System.String arg);
				
		/// <summary>
		/// Model Number
		/// </summary>
		System.String ModelNumber {get;}
		void SetModelNumber(System.String arg);
				
		/// <summary>
		/// This holds the hardware identification strings. Consumers should not assume a fixed
		/// length.
		/// </summary>
		System.String[] HWIdentification {get;}
		void SetHWIdentification(System.String[] arg);
				
		System.String HWPath {get;}
		void SetHWPath(System.String arg);
		

	}
}
