namespace PelraRel.SAPhysics.CompatibleSources
{
    using PelraRel.Physics;

    /// <summary>
    /// What a CompatibleSources request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ICompatibleSourcesRequest2 : IPhysicsRequest, ICompatibleSourcesParams2, ICompatibleSourcesEvents
    {
    }
}
