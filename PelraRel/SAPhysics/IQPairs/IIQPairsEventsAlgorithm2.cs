/*
 * Lets each request add and remove its own waiting-to-arm-trigger handler, keyed by the Guid of
 * its parameters.
 */
namespace PelraRel.SAPhysics.IQPairs
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the waiting-to-arm-trigger handlers to IIQPairsEventsAlgorithm.
    /// </summary>
    public interface IIQPairsEventsAlgorithm2 : IIQPairsEventsAlgorithm
    {
        void AddWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);
        void RemoveWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);
    }
}
