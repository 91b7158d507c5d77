namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams8.
    /// </summary>
    public interface IRealTimeSARequest8 : IRealTimeSARequest7, IRealTimeSAParams8
    {

    }
}
