namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Newest RealTimeSA request: every setting and every event up to IRealTimeSAEvents6.
    /// </summary>
    public interface IRealTimeSARequest14 : IRealTimeSARequest13, IRealTimeSAEvents6
    {

    }
}
