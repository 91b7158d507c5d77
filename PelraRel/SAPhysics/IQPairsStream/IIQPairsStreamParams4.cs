namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IIQPairsStreamParams3; it adds no setting.
    /// </summary>
    public interface IIQPairsStreamParams4 : IIQPairsStreamParams3
    {
    }
}
