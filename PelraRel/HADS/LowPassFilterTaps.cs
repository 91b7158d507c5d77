using System;

namespace HADS
{
    /// <summary>
    /// The low-pass filter of the wideband IQ path, as frequency-domain taps over the
    /// CorrectionKernel.FftCountSmall bins of the wideband kernel, in FFT order (bin 0 = DC,
    /// negative frequencies in the upper half).
    /// MagOnlyCoeffs are the magnitudes, folded into a flatness correction by
    /// CorrectionKernel.CreateFlatnessCorrection; ComplexCoeffs are the same taps as a zero-phase
    /// complex kernel (re, im pairs) for IFFreqRespCompensator.Filter.
    /// No tap values exist in the tree, so the shape is chosen here: flat over the central 80 % of
    /// the sample rate (|f| &lt;= 0.4 fs) and a raised-cosine roll-off to zero at fs/2.
    /// </summary>
    public static class LowPassFilterTaps
    {
        private const double PassbandEdge = 0.4;   // fraction of the sample rate
        private const double StopbandEdge = 0.5;

        public static readonly double[] MagOnlyCoeffs;
        public static readonly double[] ComplexCoeffs;

        static LowPassFilterTaps()
        {
            int bins = CorrectionKernel.FftCountSmall;
            MagOnlyCoeffs = new double[bins];
            ComplexCoeffs = new double[bins * 2];

            for (int k = 0; k < bins; k++)
            {
                // Normalised frequency of bin k, from -0.5 to just under 0.5.
                double f = Math.Abs((k < bins / 2 ? k : k - bins) / (double)bins);
                double mag;

                if (f <= PassbandEdge)
                {
                    mag = 1.0;
                }
                else if (f >= StopbandEdge)
                {
                    mag = 0.0;
                }
                else
                {
                    mag = 0.5 * (1.0 + Math.Cos(Math.PI * (f - PassbandEdge) / (StopbandEdge - PassbandEdge)));
                }

                MagOnlyCoeffs[k] = mag;
                ComplexCoeffs[k * 2] = mag;
                ComplexCoeffs[k * 2 + 1] = 0.0;
            }
        }
    }
}
