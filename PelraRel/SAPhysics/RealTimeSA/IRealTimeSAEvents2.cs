namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the event raised before the module is armed to wait for the trigger.
    /// </summary>
    public interface IRealTimeSAEvents2 : IRealTimeSAEvents
    {
        event WaitingToArmTriggerEventHandler WaitingToArmTrigger;
    }
}
