/*
 * Declares the events of an EMC monitor spectrum acquisition, with the partial class base name set
 * to PhysicsFixedTunedAcquisitionAlgorithm.
 */
namespace PelraRel.SAPhysics.EMCMonitorSpectrum {
	using EMCMonitorSpectrum = global::PelraRel.SAPhysics.EMCMonitorSpectrum;
	using System;
	[global::PelraRel.Physics.PartialClassBaseNameAttribute("PelraRel.SAPhysics.PhysicsFixedTunedAcquisitionAlgorithm")]
	public partial interface IEMCMonitorSpectrumEvents {
		
		/// <summary>
		/// Event handler to handle the WaitingToArmTriggerEvent class.
		/// </summary>
		event global::PelraRel.Physics.WaitingToArmTriggerEventHandler WaitingToArmTrigger;
				
		event global::PelraRel.Physics.WaitForTriggerEventHandler WaitForTrigger;
				
		/// <summary>
		/// Uses a plain EventHandler, so Triggered carries no custom event data.
		/// </summary>
		event global::System.EventHandler Triggered;
				
		event EMCMonitorSpectrum.CompleteEventHandler Complete;
				
		/// <summary>
		/// Routed through the custom proxy named InvokeNewData, while Complete has no such
		/// attribute here.
		/// </summary>
		[global::PelraRel.Physics.CustomTransparentProxy("InvokeNewData")]
		event EMCMonitorSpectrum.NewDataEventHandler NewData;
	}
	
}
