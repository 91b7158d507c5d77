namespace PelraRel.SAPhysics.AttenuationMapping
{
    using PelraRel.Physics;

    /// <summary>
    /// What an AttenuationMapping request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IAttenuationMappingRequest : IPhysicsRequest, IAttenuationMappingParams, IAttenuationMappingEvents
    {
    }
}
