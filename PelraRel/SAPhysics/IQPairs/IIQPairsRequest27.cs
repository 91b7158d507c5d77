namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// What an IQPairs request offers its client: the request itself, every IQPairs parameter up to IIQPairsParams27 and the IQPairs events.
    /// </summary>
    public interface IIQPairsRequest27 : IPhysicsRequest, IIQPairsParams27, IIQPairsEvents2
    {
    }
}
