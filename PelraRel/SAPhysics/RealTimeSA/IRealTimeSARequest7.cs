namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams7.
    /// </summary>
    public interface IRealTimeSARequest7 : IRealTimeSARequest6, IRealTimeSAParams7
    {

    }
}
