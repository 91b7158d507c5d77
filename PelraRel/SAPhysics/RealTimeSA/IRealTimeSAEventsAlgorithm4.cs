namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Adds the scan durations of the power versus time data, handed out in chunks.
    /// </summary>
    public interface IRealTimeSAEventsAlgorithm4 : IRealTimeSAEventsAlgorithm3
    {
        byte[] GetPvtScanDurationsChunk();
    }
}
