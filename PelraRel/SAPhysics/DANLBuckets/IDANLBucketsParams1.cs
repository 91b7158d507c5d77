/*
 * Adds DC coupling and low-band switch bypass flags to the DANL bucket settings.
 */
namespace PelraRel.SAPhysics.DANLBuckets {
	using DANLBuckets = global::PelraRel.SAPhysics.DANLBuckets;
	using System;
	public partial interface IDANLBucketsParams1 : DANLBuckets.IDANLBucketsParams {
		/// <summary>
		/// Both flags start false.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("false")]
		global::System.Boolean DCCoupled {get; set;}
				
		[global::PelraRel.Physics.RequestInitStringAttribute("false")]
		global::System.Boolean LowBandSwitchBypass {get; set;}
		

	}
}
