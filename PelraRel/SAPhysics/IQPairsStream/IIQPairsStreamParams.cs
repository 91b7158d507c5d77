namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Streaming settings of IIQPairsStreamParams1 over the IQ pair settings up to IIQPairsParams11. Like the other stream versions after 1 it adds no setting of its own, so the parameters read no key for it.
    /// </summary>
    public interface IIQPairsStreamParams : IIQPairsParams11, IIQPairsStreamParams1
    {
    }
}
