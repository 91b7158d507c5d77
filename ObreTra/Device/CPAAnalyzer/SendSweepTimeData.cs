/*
 * Holds two doubles, a sweep time in seconds and a noise bandwidth, with no logic.
 */
namespace ObreTra.Device.CPAAnalyzer
{
    public class SendSweepTimeData
    {
        public double AutoSweepTimeSec { get; set; }

        public double RBWNoiseBandwidth { get; set; }
    }
}
