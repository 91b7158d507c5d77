/*
 * Carries a single double result in FreqCount, with no logic.
 */
namespace ObreTra.Device.CPAAnalyzer
{
    public class SendFreqCountData
    {
        public double FreqCount { get; set; }
    }
}
