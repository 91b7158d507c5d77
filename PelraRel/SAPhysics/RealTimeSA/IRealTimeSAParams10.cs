namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Follows the IQ pair settings up to IIQPairsParams24; no setting of its own.
    /// </summary>
    public interface IRealTimeSAParams10 : IIQPairsParams24, IRealTimeSAParams2
    {

    }
}
