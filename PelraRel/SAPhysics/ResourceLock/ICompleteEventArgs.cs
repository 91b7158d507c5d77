namespace PelraRel.SAPhysics.ResourceLock
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using PelraRel.Physics;

    /// <summary>
    /// Results of a finished resource lock request: the handle of the resources acquired, what was released or failed, and whether acquiring and releasing succeeded.
    /// </summary>
    public interface ICompleteEventArgs
    {
        Guid ResourcesAcquiredHandle { get; }
        void SetResourcesAcquiredHandle(Guid arg);
        Dictionary<List<ResourcesToAcquireEnum>, Guid> ResourcesReleased { get; }
        void SetResourcesReleased(Dictionary<List<ResourcesToAcquireEnum>, Guid> arg);
        List<ResourcesToAcquireEnum> FailedToAcquire { get; }
        void SetFailedToAcquire(List<ResourcesToAcquireEnum> arg);
        List<Guid> FailedToRelease { get; }
        void SetFailedToRelease(List<Guid> arg);
        bool SuccessfulAcquire { get; }
        void SetSuccessfulAcquire(bool arg);
        bool SuccessfulRelease { get; }
        void SetSuccessfulRelease(bool arg);
    }
}
