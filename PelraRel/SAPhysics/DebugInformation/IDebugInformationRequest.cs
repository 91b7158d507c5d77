namespace PelraRel.SAPhysics.DebugInformation
{
    using PelraRel.Physics;

    /// <summary>
    /// What a DebugInformation request offers its client: the request itself and the Complete event carrying the debug information.
    /// </summary>
    public interface IDebugInformationRequest : IPhysicsRequest, IDebugInformationEvents
    {
    }
}
