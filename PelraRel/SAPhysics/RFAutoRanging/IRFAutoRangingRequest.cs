namespace PelraRel.SAPhysics.RFAutoRanging
{
    using PelraRel.Physics;

    /// <summary>
    /// What a RFAutoRanging request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IRFAutoRangingRequest : IPhysicsRequest, IRFAutoRangingParams, IRFAutoRangingEvents
    {
    }
}
