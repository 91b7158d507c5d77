namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams12.
    /// </summary>
    public interface IRealTimeSARequest12 : IRealTimeSARequest11, IRealTimeSAParams12
    {

    }
}
