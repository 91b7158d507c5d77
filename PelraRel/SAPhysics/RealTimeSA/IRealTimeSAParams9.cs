namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IRealTimeSAParams8; no setting of its own.
    /// </summary>
    public interface IRealTimeSAParams9 : IRealTimeSAParams8
    {

    }
}
