/*
 * Layered platform contracts: IPlatform gives a sample rate (ifbw passed by reference) and maximum
 * IF bandwidth, IPlatform2 adds frequency bands per UserConfig, IPlatform3 an arbitrary-rate flag.
 */
namespace Antic
{
    public interface IPlatform
    {
        double GetSampleRate(double centerFreq, int acqPoints, ref double ifbw);

        double GetMaxIFBW();
    }

    public interface IPlatform2 : IPlatform
    {
        FilterSegment[] GetFrequencyBands(UserConfig config);
    }

    public interface IPlatform3 : IPlatform2
    {
        double GetSampleRate(double centerFreq, int acqPoints, ref double ifbw, bool allowArbitrarySampleRate);
    }
}
