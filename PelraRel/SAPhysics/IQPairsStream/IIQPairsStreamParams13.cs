namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Newest version of the IQ pairs stream parameters; it adds no setting to IIQPairsStreamParams9.
    /// </summary>
    public interface IIQPairsStreamParams13 : IIQPairsStreamParams9
    {
    }
}
