namespace PelraRel.SAPhysics.SourceCapability
{
    using PelraRel.Physics;

    /// <summary>
    /// What a SourceCapability request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ISourceCapabilityRequest : IPhysicsRequest, ISourceCapabilityParams, ISourceCapabilityEvents
    {
    }
}
