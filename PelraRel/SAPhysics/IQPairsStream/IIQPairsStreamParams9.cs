namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IIQPairsStreamParams8; it adds no setting.
    /// </summary>
    public interface IIQPairsStreamParams9 : IIQPairsStreamParams8
    {
    }
}
