namespace PelraRel.SAPhysics.DataMarshalling {
	using DataMarshalling = global::PelraRel.SAPhysics.DataMarshalling;
	using System;
	/// <summary>
	/// An Interface to specify or receive event arguments of type DataConsumedEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface IDataConsumedEventArgs {
		/// <summary>
		/// Specifies that the DataConsumedEvent occured and how many dataacquired structures were last advertised as available when this event occurred                   (for  debug and tracking purposes only)
		/// </summary>
		System.Int32 LatestAcqAvailable {get;}
		/// <summary>
		/// This is a diagnostic count only. Do not use it for flow control.
		/// </summary>
		void SetLatestAcqAvailable(System.Int32 arg);
				
		/// <summary>
		/// This reports ADC overrange for the consumed acquisition, the same condition as
		/// ADCOverRange on capture results.
		/// </summary>
		System.Boolean AdcOverrange {get;}
		void SetAdcOverrange(System.Boolean arg);
		

	}
}
