/*
 * Declares the swept spectrogram completion callback and an interface that adds or removes
 * completion, trigger and wait-for-trigger handlers, each paired with a Guid.
 */
using PelraRel.Physics;
using System;
namespace PelraRel.SAPhysics.SweptSpectrogram
{

    /// <summary>
    /// EventShim1.Create wraps handlers of this type in forwarding delegates.
    /// </summary>
    public delegate void CompleteEventHandler(object sender, object e);

    public interface ISweptSpectrogramEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void AddTriggerEventHandler(EventHandler d, Guid guid);

        void RemoveTriggerEventHandler(EventHandler d, Guid guid);

        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);

        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
    }
}
