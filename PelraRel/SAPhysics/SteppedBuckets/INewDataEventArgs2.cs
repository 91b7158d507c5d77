namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// Adds the longest and shortest capture time of the sweep.
    /// </summary>
    public interface INewDataEventArgs2 : INewDataEventArgs1
    {
        double MaxCaptureTime { get; }
        void SetMaxCaptureTime(double arg);
        double MinCaptureTime { get; }
        void SetMinCaptureTime(double arg);
    }
}
