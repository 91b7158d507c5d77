namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IIQPairsStreamParams5; it adds no setting.
    /// </summary>
    public interface IIQPairsStreamParams6 : IIQPairsStreamParams5
    {
    }
}
