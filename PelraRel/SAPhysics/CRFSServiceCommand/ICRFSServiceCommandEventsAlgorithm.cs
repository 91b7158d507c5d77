namespace PelraRel.SAPhysics.CRFSServiceCommand
{
    using System;

    /// <summary>
    /// What an algorithm serving CRFSServiceCommand requests offers for their Complete event: handlers are
    /// added and removed under the Guid of the request's parameters.
    /// </summary>
    public interface ICRFSServiceCommandEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
