namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// A RealTimeSA request with every setting up to IRealTimeSAParams4.
    /// </summary>
    public interface IRealTimeSARequest4 : IRealTimeSARequest3, IRealTimeSAParams4
    {

    }
}
