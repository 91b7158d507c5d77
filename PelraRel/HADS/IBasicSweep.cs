/*
 * Minimal sweep contract: set up a start-stop sweep in buckets, or tune to one frequency.
 */
namespace HADS
{
    public interface IBasicSweep
    {
        void SetupSweep(double startFrequency, double stopFrequency, double sweepTime, int nBuckets);
        void Tune(double centerFrequency);
    }
}
