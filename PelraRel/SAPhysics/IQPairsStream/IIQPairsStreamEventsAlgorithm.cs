/*
 * Declares the completion and new-data delegates and a contract for adding and removing four kinds
 * of event handlers: completion, triggered, wait-for-trigger and new data, each call paired with a
 * Guid. The IQPairsStream EventShim1 wraps the completion and new-data delegate types declared
 * here.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.IQPairsStream
{
    public delegate void CompleteEventHandler(object sender, object outputs);
    public delegate void NewDataEventHandler(object sender, Object data);

    public interface IIQPairsStreamEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void AddTriggeredEventHandler(EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);

        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

        void AddNewDataEventHandler(NewDataEventHandler d, Guid guid);
        void RemoveNewDataEventHandler(NewDataEventHandler d, Guid guid);
    }
}
