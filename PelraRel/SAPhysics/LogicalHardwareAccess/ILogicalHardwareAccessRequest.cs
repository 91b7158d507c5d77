namespace PelraRel.SAPhysics.LogicalHardwareAccess
{
    using PelraRel.Physics;

    /// <summary>
    /// What a LogicalHardwareAccess request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ILogicalHardwareAccessRequest : IPhysicsRequest, ILogicalHardwareAccessParams, ILogicalHardwareAccessEvents
    {
    }
}
