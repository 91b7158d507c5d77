/*
 * Eleven-member enum numbered implicitly from BandPass at 0 to LowPassLinear at 10.
 */
namespace PelraRel.SA.BelneRel
{
    public enum FirFilterType
    {
        BandPass,
        BandStop,
        HighPass,
        LowPass,
        LowPassCheby,
        LowPassDelay,
        LowPassDiffer,
        LowPassGauss,
        LowPassHilbert,
        LowPassKaiser,
        LowPassLinear
    }
}
