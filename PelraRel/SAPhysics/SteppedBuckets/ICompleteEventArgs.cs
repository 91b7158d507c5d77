namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// What a finished stepped buckets measurement reports beyond its last new data: the sweep
    /// time chosen automatically and the resolution bandwidth actually used.
    /// </summary>
    public interface ICompleteEventArgs
    {
        double AutoSweepTimeSec { get; }
        void SetAutoSweepTimeSec(double arg);
        double ActualResolutionBW { get; }
        void SetActualResolutionBW(double arg);
    }
}
