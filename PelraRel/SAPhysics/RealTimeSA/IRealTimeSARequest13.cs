namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams13.
    /// </summary>
    public interface IRealTimeSARequest13 : IRealTimeSARequest12, IRealTimeSAParams13
    {

    }
}
