namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams9.
    /// </summary>
    public interface IRealTimeSARequest9 : IRealTimeSARequest8, IRealTimeSAParams9
    {

    }
}
