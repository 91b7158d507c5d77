/*
 * Adds RF preselector, signal input and preselector band-lock settings on top of
 * IDANLBucketsParams1.
 */
namespace PelraRel.SAPhysics.DANLBuckets {
	using DANLBuckets = global::PelraRel.SAPhysics.DANLBuckets;
	using System;
	public partial interface IDANLBucketsParams2 : DANLBuckets.IDANLBucketsParams1 {
		/// <summary>
		/// This is separate from the base UsePreSelector flag, which starts true; this one starts
		/// false.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("false")]
		global::System.Boolean UseRFPreselector {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("SignalInput.FpMainRf")]
		global::PelraRel.Physics.SignalInput SignalInput {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("RFPresel_BandLockEnum.None")]
		global::PelraRel.Physics.RFPresel_BandLockEnum RFPresel_BandLock {get; set;}
		

	}
}
