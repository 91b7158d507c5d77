/*
 * Adds a second-input attenuation setting to the DANL bucket chain.
 */
namespace PelraRel.SAPhysics.DANLBuckets {
	using DANLBuckets = global::PelraRel.SAPhysics.DANLBuckets;
	using System;
	public partial interface IDANLBucketsParams4 : DANLBuckets.IDANLBucketsParams3 {
		/// <summary>
		/// Starts at 20.0, apart from MechAttenuation's 10.0.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("20.0")]
		global::System.Double SecondInputAttenuation {get; set;}
		

	}
}
