namespace PelraRel.SAPhysics.Power
{
    using PelraRel.Physics;

    /// <summary>
    /// What a Power request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IPowerRequest : IPhysicsRequest, IPowerParams, IPowerEvents
    {
    }
}
