namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Follows the IQ pair settings up to IIQPairsParams26.
    /// </summary>
    public interface IIQPairsStreamParams12 : IIQPairsParams26, IIQPairsStreamParams11
    {
    }
}
