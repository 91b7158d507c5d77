namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IIQPairsStreamParams6; it adds no setting.
    /// </summary>
    public interface IIQPairsStreamParams7 : IIQPairsStreamParams6
    {
    }
}
