namespace PelraRel.SAPhysics.PhysicsHardwareStatistics
{
    using PelraRel.Physics;

    /// <summary>
    /// What a PhysicsHardwareStatistics request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IPhysicsHardwareStatisticsRequest : IPhysicsRequest, IPhysicsHardwareStatisticsParams, IPhysicsHardwareStatisticsEvents
    {
    }
}
