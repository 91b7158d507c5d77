namespace PelraRel.SAPhysics.AnalogDebug
{
    using PelraRel.Physics;

    /// <summary>
    /// What an AnalogDebug request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IAnalogDebugRequest : IPhysicsRequest, IAnalogDebugParams, IAnalogDebugEvents
    {
    }
}
