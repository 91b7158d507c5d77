/*
 * Declares the events a power measurement exposes: a wait-for-trigger notice, a plain EventHandler
 * for the trigger, and a completion event.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.Power
{
	[PelraRel.Physics.PartialClassBaseNameAttribute("PhysicsDataAcquisitionMeasurementAlgorithm")]
	public interface IPowerEvents
	{
		event PelraRel.Physics.WaitForTriggerEventHandler WaitForTrigger;
		event EventHandler Triggered;
		event CompleteEventHandler Complete;
	}
}
