namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams2.
    /// </summary>
    public interface IRealTimeSARequest2 : IRealTimeSARequest, IRealTimeSAParams2
    {

    }
}
