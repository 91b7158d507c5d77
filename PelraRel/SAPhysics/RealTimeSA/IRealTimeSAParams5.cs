namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IRealTimeSAParams4; no setting of its own.
    /// </summary>
    public interface IRealTimeSAParams5 : IRealTimeSAParams4
    {

    }
}
