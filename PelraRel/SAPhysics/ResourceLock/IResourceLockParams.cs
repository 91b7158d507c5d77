namespace PelraRel.SAPhysics.ResourceLock
{
    using System;
    using System.Collections.Generic;
    using PelraRel.Physics;

    /// <summary>
    /// Parameters of a ResourceLock request: which TG/SG resources to acquire, which lock handles
    /// to release, and whether to acquire and/or release on this run.
    /// </summary>
    public interface IResourceLockParams
    {
        /// <summary>
        /// Resources to acquire; starts as an empty list.
        /// </summary>
        [RequestInitString("new List<ResourcesToAcquireEnum>()")]
        List<ResourcesToAcquireEnum> ResourcesToAcquire { get; set; }

        /// <summary>
        /// Handles of earlier acquisitions to release; starts as an empty list.
        /// </summary>
        [RequestInitString("new List<Guid>()")]
        List<Guid> ResourcesToRelease { get; set; }

        [RequestInitString("false")]
        bool AcquireResource { get; set; }

        [RequestInitString("false")]
        bool ReleaseResource { get; set; }
    }
}
