namespace PelraRel.SAPhysics.ResourceLock
{
    using PelraRel.Physics;

    /// <summary>
    /// What a ResourceLock request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IResourceLockRequest : IPhysicsRequest, IResourceLockParams, IResourceLockEvents
    {
    }
}
