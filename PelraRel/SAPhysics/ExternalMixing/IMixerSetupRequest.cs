namespace PelraRel.SAPhysics.ExternalMixing
{
    using PelraRel.Physics;

    /// <summary>
    /// What a MixerSetup request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IMixerSetupRequest : IPhysicsRequest, IMixerSetupParams, IMixerSetupEvents
    {
    }
}
