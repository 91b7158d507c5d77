namespace PelraRel.SAPhysics.SweptBuckets
{
    using PelraRel.Physics;

    /// <summary>
    /// What a SweptBuckets request offers its client: the request itself, every SweptBuckets parameter up to ISweptBucketsParams21 and the SweptBuckets events.
    /// </summary>
    public interface ISweptBucketsRequest21 : IPhysicsRequest, ISweptBucketsParams21, ISweptBucketsEvents
    {
    }
}
