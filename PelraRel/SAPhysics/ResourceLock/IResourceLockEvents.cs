namespace PelraRel.SAPhysics.ResourceLock
{
    /// <summary>
    /// Events of a ResourceLock request: Complete when the lock work is done, Polling while it waits.
    /// </summary>
    public interface IResourceLockEvents
    {
        event CompleteEventHandler Complete;

        event PollingEventHandler Polling;
    }
}
