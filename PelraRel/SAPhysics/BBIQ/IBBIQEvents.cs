/*
 * BBIQ capture events: waiting for a trigger, triggered as a plain EventHandler, and completion.
 */
namespace PelraRel.SAPhysics.BBIQ
{
    using PelraRel.Physics;
    using System;

    public interface IBBIQEvents
    {
        event WaitForTriggerEventHandler WaitForTrigger;
        event EventHandler Triggered;
        event CompleteEventHandler Complete;
    }
}
