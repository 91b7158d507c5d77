namespace PelraRel.SAPhysics.DirectSourceControl
{
    using PelraRel.Physics;

    /// <summary>
    /// What a DirectSourceControl request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IDirectSourceControlRequest : IPhysicsRequest, IDirectSourceControlParams, IDirectSourceControlEvents
    {
    }
}
