namespace PelraRel.SAPhysics.PowerRanging
{
    using PelraRel.Physics;

    /// <summary>
    /// What a PowerRanging request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IPowerRangingRequest4 : IPhysicsRequest, IPowerRangingParams4, IPowerRangingEvents
    {
    }
}
