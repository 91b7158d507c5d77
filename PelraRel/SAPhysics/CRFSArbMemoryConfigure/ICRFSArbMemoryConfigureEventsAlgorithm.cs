namespace PelraRel.SAPhysics.CRFSArbMemoryConfigure
{
    using System;

    /// <summary>
    /// What an algorithm serving CRFSArbMemoryConfigure requests offers for their Complete event: handlers are
    /// added and removed under the Guid of the request's parameters.
    /// </summary>
    public interface ICRFSArbMemoryConfigureEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
