namespace PelraRel.SAPhysics.CRFSServiceCommand
{
    using PelraRel.Physics;

    /// <summary>
    /// What a CRFSServiceCommand request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ICRFSServiceCommandRequest : IPhysicsRequest, ICRFSServiceCommandParams, ICRFSServiceCommandEvents
    {
    }
}
