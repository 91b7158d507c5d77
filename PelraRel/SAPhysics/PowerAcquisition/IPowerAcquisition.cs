/*
 * Declares this algorithm's completion and new-data callbacks and a contract for adding and
 * removing completion, new-data, trigger and wait-for-trigger handlers.
 */
using PelraRel.Physics;
using System;
using System.Diagnostics.CodeAnalysis;

namespace PelraRel.SAPhysics.PowerAcquisition
{
    /// <summary>
    /// Identical in signature to NewDataEventHandler but a separate type, so the two are not
    /// interchangeable.
    /// </summary>
    public delegate void CompleteEventHandler(Object sender, Object e);

    public delegate void NewDataEventHandler(Object sender, Object e);

    public interface IPowerAcquisitionEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void AddNewDataEventHandler(NewDataEventHandler d, Guid guid);

        void RemoveNewDataEventHandler(NewDataEventHandler d, Guid guid);

        /// <summary>
        /// The Trigger pair uses the standard EventHandler delegate.
        /// </summary>
        void AddTriggerEventHandler(EventHandler d, Guid guid);

        void RemoveTriggerEventHandler(EventHandler d, Guid guid);

        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
    }
}
