namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Follows the IQ pair settings up to IIQPairsParams19.
    /// </summary>
    public interface IIQPairsStreamParams2 : IIQPairsParams19, IIQPairsStreamParams
    {
    }
}
