namespace PelraRel.SAPhysics.AudioGenerator
{
    using System;

    /// <summary>
    /// What an algorithm serving AudioGenerator requests offers for their Complete event: handlers are
    /// added and removed under the Guid of the request's parameters.
    /// </summary>
    public interface IAudioGeneratorEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
