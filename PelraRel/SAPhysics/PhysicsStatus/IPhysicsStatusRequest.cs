namespace PelraRel.SAPhysics.PhysicsStatus
{
    using PelraRel.Physics;

    /// <summary>
    /// What a PhysicsStatus request offers its client: the request itself and every status event up to IPhysicsStatusEvents3.
    /// </summary>
    public interface IPhysicsStatusRequest : IPhysicsRequest, IPhysicsStatusParams, IPhysicsStatusEvents3
    {
    }
}
