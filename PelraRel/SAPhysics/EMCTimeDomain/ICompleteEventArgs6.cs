/*
 * Extends the EMC time-domain completion arguments with predicted noise traces. It inherits
 * EMCTimeDomain versions 5, 4, 3 and 2 and the unnumbered base, plus IQPairs completion arguments
 * from the base through 14, so an implementer must supply every member of all of them.
 */
namespace PelraRel.SAPhysics.EMCTimeDomain {
	using EMCTimeDomain = global::PelraRel.SAPhysics.EMCTimeDomain;
	using PelraRel.SAPhysics.IQPairs;
	using System;
	/// <summary>
	/// An Interface to specify or receive event arguments of type EMCTimeDomainCompleteEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface ICompleteEventArgs6 : EMCTimeDomain.ICompleteEventArgs5, EMCTimeDomain.ICompleteEventArgs4, EMCTimeDomain.ICompleteEventArgs3, EMCTimeDomain.ICompleteEventArgs2, EMCTimeDomain.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 {
		/// <summary>
		/// Each list entry is one float array. The initialisation text is null, so readers should
		/// allow for there being no list at all.
		/// </summary>
		[global::PelraRel.Physics.RequestInitStringAttribute("null")]
		System.Collections.Generic.List<System.Single[]> PredictedNoiseTraces {get;}
		/// <summary>
		/// The property has no setter, so the producer fills it through this method.
		/// </summary>
		void setPredictedNoiseTraces(System.Collections.Generic.List<System.Single[]> arg);
		

	}
}
