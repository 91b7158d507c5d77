/*
 * Extends the algorithm side of the RealTimeSA events with one add/remove pair for
 * waiting-to-arm-trigger handlers, keyed like the others by the Guid of each request's parameters.
 */
namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the waiting-to-arm-trigger handlers.
    /// </summary>
    public interface IRealTimeSAEventsAlgorithm2 : IRealTimeSAEventsAlgorithm
    {
        void AddWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);
        void RemoveWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);
    }
}
