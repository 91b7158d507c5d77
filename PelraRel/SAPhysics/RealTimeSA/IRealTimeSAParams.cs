namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Base of the RealTimeSA parameters: the IQ pair settings of IIQPairsParams.
    /// </summary>
    public interface IRealTimeSAParams : IIQPairsParams
    {

    }
}
