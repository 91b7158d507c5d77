namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams11.
    /// </summary>
    public interface IRealTimeSARequest11 : IRealTimeSARequest10, IRealTimeSAParams11
    {

    }
}
