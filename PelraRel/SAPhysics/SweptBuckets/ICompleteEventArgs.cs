namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// Results of a finished swept buckets measurement: the bucket data of its last sweep
    /// (INewDataEventArgs). Later versions add the timing and path values the sweep used.
    /// </summary>
    public interface ICompleteEventArgs : INewDataEventArgs
    {
    }
}
