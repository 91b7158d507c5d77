namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IRealTimeSAParams6; no setting of its own.
    /// </summary>
    public interface IRealTimeSAParams7 : IRealTimeSAParams6
    {

    }
}
