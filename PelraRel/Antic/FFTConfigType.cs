/*
 * Selects among FFT configuration kinds; members take default values zero through four.
 */
namespace Antic
{
    public enum FftConfigType
    {
        StandardSweep,
        MinimalSweep,
        SingleChunkResampler,
        AutoOnlyDynRange,
        AutoOnly
    }
}
