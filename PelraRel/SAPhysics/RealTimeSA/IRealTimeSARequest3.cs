namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams3.
    /// </summary>
    public interface IRealTimeSARequest3 : IRealTimeSARequest2, IRealTimeSAParams3
    {

    }
}
