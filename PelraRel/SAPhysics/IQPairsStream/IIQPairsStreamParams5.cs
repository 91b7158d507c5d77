namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Version step after IIQPairsStreamParams4; it adds no setting.
    /// </summary>
    public interface IIQPairsStreamParams5 : IIQPairsStreamParams4
    {
    }
}
