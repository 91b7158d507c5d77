/*
 * Defines the completion payload shape and the callbacks this algorithm exposes, plus a contract
 * for registering and removing handlers for completion, trigger, wait-for-trigger and persistence
 * data. Every Add method has a matching Remove that takes the same delegate type and a Guid.
 */
using PelraRel.Physics;
using System;
using System.Diagnostics.CodeAnalysis;

namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Data is read through the property but written through setData, so implementers expose no
    /// property setter.
    /// </summary>
    public interface ICompleteEventArgs
    {
        double[] Data { get; }

        int AcquisitionPoints { get; }

        void setData(double[] arg);
    }

    public delegate void CompleteEventHandler(Object sender, Object outputs);
    /// <summary>
    /// The data arrives as a plain object, so handlers must cast it to whatever the raiser
    /// supplies.
    /// </summary>
    public delegate void NewPersistenceDataEventHandler(Object sender, Object data);

    public interface IApdEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

        /// <summary>
        /// Triggered uses the standard EventHandler rather than a delegate declared here.
        /// </summary>
        void AddTriggeredEventHandler(EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);

        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

        void AddNewPersistenceDataEventHandler(NewPersistenceDataEventHandler d, Guid guid);
        void RemoveNewPersistenceDataEventHandler(NewPersistenceDataEventHandler d, Guid guid);
    }
}
