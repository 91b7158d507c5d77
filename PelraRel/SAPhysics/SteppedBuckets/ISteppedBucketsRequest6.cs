namespace PelraRel.SAPhysics.SteppedBuckets
{
    using PelraRel.Physics;

    /// <summary>
    /// What a SteppedBuckets request offers its client: the request itself, every SteppedBuckets parameter up to ISteppedBucketsParams6 and the SteppedBuckets events.
    /// </summary>
    public interface ISteppedBucketsRequest6 : IPhysicsRequest, ISteppedBucketsParams6, ISteppedBucketsEvents
    {
    }
}
