namespace PelraRel.SAPhysics.DANLBuckets
{
    using PelraRel.Physics;

    /// <summary>
    /// What a DANLBuckets request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IDANLBucketsRequest6 : IPhysicsRequest, IDANLBucketsParams6, IDANLBucketsEvents
    {
    }
}
