namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// Adds the background bucket count, the estimated total sweep time and whether the sweep ran
    /// in several segments or was software preselected.
    /// </summary>
    public interface INewDataEventArgs1 : INewDataEventArgs
    {
        int NumberOfBackgroundBuckets { get; }
        void SetNumberOfBackgroundBuckets(int arg);
        double EstimatedTotalSweepTime { get; }
        void SetEstimatedTotalSweepTime(double arg);
        bool MultiSegmentSweep { get; }
        void SetMultiSegmentSweep(bool arg);
        bool SoftwarePreselected { get; }
        void SetSoftwarePreselected(bool arg);
    }
}
