namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams5.
    /// </summary>
    public interface IRealTimeSARequest5 : IRealTimeSARequest4, IRealTimeSAParams5
    {

    }
}
