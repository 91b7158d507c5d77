/*
 * Declares the events of an EMC time-domain acquisition, with the partial class base name set to
 * PhysicsFixedTunedAcquisitionAlgorithm.
 */
namespace PelraRel.SAPhysics.EMCTimeDomain {
	using EMCTimeDomain = global::PelraRel.SAPhysics.EMCTimeDomain;
	using System;
	[global::PelraRel.Physics.PartialClassBaseNameAttribute("PelraRel.SAPhysics.PhysicsFixedTunedAcquisitionAlgorithm")]
	public partial interface IEMCTimeDomainEvents {
		
		/// <summary>
		/// Event handler to handle the WaitingToArmTriggerEvent class.
		/// </summary>
		event global::PelraRel.Physics.WaitingToArmTriggerEventHandler WaitingToArmTrigger;
				
		event global::PelraRel.Physics.WaitForTriggerEventHandler WaitForTrigger;
				
		/// <summary>
		/// Uses a plain EventHandler, so Triggered carries no custom event data.
		/// </summary>
		event global::System.EventHandler Triggered;
				
		/// <summary>
		/// Complete is routed through the custom proxy named InvokeComplete.
		/// </summary>
		[global::PelraRel.Physics.CustomTransparentProxy("InvokeComplete")]
		event EMCTimeDomain.CompleteEventHandler Complete;
	}
	
}
