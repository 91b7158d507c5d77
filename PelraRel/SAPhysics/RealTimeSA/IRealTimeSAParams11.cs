namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Follows the IQ pair settings up to IIQPairsParams25; no setting of its own.
    /// </summary>
    public interface IRealTimeSAParams11 : IIQPairsParams25, IRealTimeSAParams10
    {

    }
}
