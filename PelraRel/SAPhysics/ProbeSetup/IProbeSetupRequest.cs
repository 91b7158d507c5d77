namespace PelraRel.SAPhysics.ProbeSetup
{
    using PelraRel.Physics;

    /// <summary>
    /// What a ProbeSetup request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IProbeSetupRequest : IPhysicsRequest, IProbeSetupParams, IProbeSetupEvents
    {
    }
}
