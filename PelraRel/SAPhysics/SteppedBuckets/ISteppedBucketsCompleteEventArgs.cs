namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// Everything a finished stepped buckets measurement reports: the data of its last step
    /// (INewDataEventArgs2) and the complete-only values (ICompleteEventArgs).
    /// </summary>
    public interface ISteppedBucketsCompleteEventArgs : ICompleteEventArgs, INewDataEventArgs2
    {
    }
}
