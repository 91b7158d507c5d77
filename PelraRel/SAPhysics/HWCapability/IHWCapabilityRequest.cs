namespace PelraRel.SAPhysics.HWCapability
{
    using PelraRel.Physics;

    /// <summary>
    /// What a HWCapability request offers its client: the request itself and the Complete event carrying the hardware's capabilities.
    /// </summary>
    public interface IHWCapabilityRequest : IPhysicsRequest, IHWCapabilityParams, IHWCapabilityEvents
    {
    }
}
