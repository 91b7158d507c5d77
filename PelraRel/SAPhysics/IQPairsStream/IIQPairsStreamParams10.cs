namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Follows the IQ pair settings up to IIQPairsParams24.
    /// </summary>
    public interface IIQPairsStreamParams10 : IIQPairsParams24, IIQPairsStreamParams2
    {
    }
}
