/*
 * Declares this algorithm's callbacks and a contract for registering completion, trigger, arm and
 * new-data handlers in Add and Remove pairs that take a Guid. Data can also be pulled on demand as
 * byte arrays through the two chunk getters.
 */
using PelraRel.Physics;
using System;
using System.Diagnostics.CodeAnalysis;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Data is passed by ref, so a handler can replace the object the raiser sees after the call
    /// returns.
    /// </summary>
    public delegate void NewDataEventHandler(Object sender, ref Object data);
    public delegate void CompleteEventHandler(Object sender, Object outputs);

    public interface IEMCMonitorSpectrumEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void AddTriggeredEventHandler(EventHandler d, Guid guid);

        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);

        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

        void AddWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);

        void RemoveWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);

        void AddNewDataEventHandler(NewDataEventHandler d, Guid guid);

        void RemoveNewDataEventHandler(NewDataEventHandler d, Guid guid);

        /// <summary>
        /// Both getters return raw bytes, leaving the caller to interpret the layout.
        /// </summary>
        Byte[] GetNewDataChunk();

        Byte[] GetNewDataFloatChunk();
    }
}
