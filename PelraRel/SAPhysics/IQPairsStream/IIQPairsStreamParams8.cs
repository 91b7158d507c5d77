namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IIQPairsStreamParams7; it adds no setting.
    /// </summary>
    public interface IIQPairsStreamParams8 : IIQPairsStreamParams7
    {
    }
}
