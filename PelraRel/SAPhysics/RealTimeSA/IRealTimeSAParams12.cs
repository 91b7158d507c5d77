namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IRealTimeSAParams9; no setting of its own.
    /// </summary>
    public interface IRealTimeSAParams12 : IRealTimeSAParams9
    {

    }
}
