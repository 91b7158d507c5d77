namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Follows the IQ pair settings up to IIQPairsParams27 (external comb calibration corrections).
    /// </summary>
    public interface IIQPairsStreamParams3 : IIQPairsParams27, IIQPairsStreamParams12
    {
    }
}
