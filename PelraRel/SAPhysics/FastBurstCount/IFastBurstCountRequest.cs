namespace PelraRel.SAPhysics.FastBurstCount
{
    using PelraRel.Physics;

    /// <summary>
    /// What a FastBurstCount request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IFastBurstCountRequest : IPhysicsRequest, IFastBurstCountParams, IFastBurstCountEvents
    {
    }
}
