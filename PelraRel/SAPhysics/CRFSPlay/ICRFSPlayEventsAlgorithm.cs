namespace PelraRel.SAPhysics.CRFSPlay
{
    using System;

    /// <summary>
    /// What an algorithm serving CRFSPlay requests offers for their Complete event: handlers are
    /// added and removed under the Guid of the request's parameters.
    /// </summary>
    public interface ICRFSPlayEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
