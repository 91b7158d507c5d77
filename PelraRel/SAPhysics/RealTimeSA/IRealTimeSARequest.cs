namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// What a RealTimeSA request offers its client: the request itself, the real time settings and the RealTimeSA events.
    /// </summary>
    public interface IRealTimeSARequest : IPhysicsRequest, IRealTimeSAParams1, IRealTimeSAEvents
    {

    }
}
