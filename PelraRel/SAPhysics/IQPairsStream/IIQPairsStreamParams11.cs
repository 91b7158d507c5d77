namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Follows the IQ pair settings up to IIQPairsParams25 (64-bit acquisition points).
    /// </summary>
    public interface IIQPairsStreamParams11 : IIQPairsParams25, IIQPairsStreamParams10
    {
    }
}
