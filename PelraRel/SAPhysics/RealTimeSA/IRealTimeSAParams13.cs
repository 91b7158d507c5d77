namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Newest version of the RealTimeSA parameters; no setting of its own.
    /// </summary>
    public interface IRealTimeSAParams13 : IRealTimeSAParams12
    {

    }
}
