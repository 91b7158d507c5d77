namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
    using PelraRel.Physics;

    /// <summary>
    /// What an ExternalAmpCorSetup request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IExternalAmpCorSetupRequest2 : IPhysicsRequest, IExternalAmpCorSetupParams2, IExternalAmpCorSetupEvents
    {
    }
}
