/*
 * Declares the events an acquisition exposes: completion, new data, trigger and wait-for-trigger
 * notices.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerAcquisition
{
	public interface IPowerAcquisitionEvents
	{
		event CompleteEventHandler Complete;
		event NewDataEventHandler NewData;
		event EventHandler Trigger;
		event PelraRel.Physics.WaitForTriggerEventHandler WaitForTrigger;
	}
}
