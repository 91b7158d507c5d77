/*
 * Declares this algorithm's completion callback and a contract for adding and removing completion,
 * trigger and arm handlers, each paired with a Guid. Result data is pulled as byte arrays selected
 * by an argument object and an integer index.
 */
using PelraRel.Physics;
using System;

namespace PelraRel.SAPhysics.EMCTimeDomain
{
    public delegate void CompleteEventHandler(Object sender, Object outputs);

    public interface IEMCTimeDomainEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void AddTriggeredEventHandler(EventHandler d, Guid guid);

        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);

        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

        void AddWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);

        void RemoveWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);

        /// <summary>
        /// The which index picks the block within args to return; its valid range is set by the
        /// implementer.
        /// </summary>
        Byte[] GetDataChunk(Object args, int which);

        Byte[] GetDataFloatChunk(Object args, int which);
    }
}
