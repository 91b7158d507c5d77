namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams6.
    /// </summary>
    public interface IRealTimeSARequest6 : IRealTimeSARequest5, IRealTimeSAParams6
    {

    }
}
