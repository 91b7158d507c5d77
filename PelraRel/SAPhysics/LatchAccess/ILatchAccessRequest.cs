namespace PelraRel.SAPhysics.LatchAccess
{
    using PelraRel.Physics;

    /// <summary>
    /// What a LatchAccess request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ILatchAccessRequest : IPhysicsRequest, ILatchAccessParams, ILatchAccessEvents
    {
    }
}
