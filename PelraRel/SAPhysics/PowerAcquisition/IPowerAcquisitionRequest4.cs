namespace PelraRel.SAPhysics.PowerAcquisition
{
    using PelraRel.Physics;

    /// <summary>
    /// What a PowerAcquisition request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IPowerAcquisitionRequest4 : IPhysicsRequest, IPowerAcquisitionParams4, IPowerAcquisitionEvents
    {
    }
}
