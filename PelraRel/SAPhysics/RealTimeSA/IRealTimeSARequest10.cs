namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams10.
    /// </summary>
    public interface IRealTimeSARequest10 : IRealTimeSARequest9, IRealTimeSAParams10
    {

    }
}
