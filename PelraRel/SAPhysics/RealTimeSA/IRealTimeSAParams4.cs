namespace PelraRel.SAPhysics.RealTimeSA
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;

    /// <summary>
    /// Adds the spectrogram and power versus time offsets, the power trace detector and the updates per trigger.
    /// </summary>
    public interface IRealTimeSAParams4 : IRealTimeSAParams3
    {
        uint SpectrogramOffset { get; set; }
        DetectorMode PowerTraceDetectorMode { get; set; }
        uint PowerVsTimeOffset { get; set; }
        uint UpdatesPerTrigger { get; set; }
    }
}
