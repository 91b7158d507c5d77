namespace PelraRel.SAPhysics.SourceCapability
{
    /// <summary>
    /// Events of a SourceCapability request: Complete carries the source's capabilities.
    /// </summary>
    public interface ISourceCapabilityEvents
    {
        event CompleteEventHandler Complete;
    }
}
