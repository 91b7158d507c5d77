namespace PelraRel.SAPhysics.HardwareFFT
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// What a hardware FFT algorithm offers its requests: handlers added and removed per request,
    /// keyed by the Guid of the request's parameters.
    /// </summary>
    public interface IHardwareFFTEventsAlgorithm
    {
        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void AddTriggeredEventHandler(EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
