namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Follows the IQ pair settings up to IIQPairsParams27; no setting of its own.
    /// </summary>
    public interface IRealTimeSAParams3 : IIQPairsParams27, IRealTimeSAParams11
    {

    }
}
