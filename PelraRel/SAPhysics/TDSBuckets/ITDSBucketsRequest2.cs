namespace PelraRel.SAPhysics.TDSBuckets
{
    using PelraRel.Physics;

    /// <summary>
    /// What a TDSBuckets request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ITDSBucketsRequest2 : IPhysicsRequest, ITDSBucketsParams, ITDSBucketsParams1, ITDSBucketsParams2, ITDSBucketsEvents
    {
    }
}
