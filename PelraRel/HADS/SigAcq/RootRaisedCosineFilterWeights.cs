/*
 * Builds per-bin power weights for one channel by evaluating a root-raised-cosine magnitude over
 * FFT bins. The constructor turns the channel's offset, bandwidth and alpha into a signed bin
 * range widened by (1 + alpha). It checks both ends against the FFT's signed index span and
 * precomputes each bin's absolute frequency. GetWeightSquared then maps a local index in that
 * range to a wrapped FFT array index and returns the squared RRC magnitude at the bin's distance
 * from the channel offset. The constructor sets the base-class fields m_startBin and m_numBins
 * that GetWeightSquared and BinFrequencies depend on.
 */
using System;
using System.Linq;

using PelraRel.Physics;

namespace HADS.SigAcq
{
    public class RootRaisedCosineFilterWeights : PowerChannelFilterWeights
    {
        #region Private Types

        /// <summary>
        /// The response is 1 up to (1 - alpha) * symbolRate / 2, falls as a cosine up to (1 +
        /// alpha) * symbolRate / 2, and is 0 beyond that; it is symmetric in frequency because only
        /// |freq| is used.
        /// </summary>
        private class RootRaisedCosineFilter
        {
            #region Private Fields

            private double m_symbolRate;
            private double m_alpha;
            private double m_lowerBreakPoint_Hz;
            private double m_upperBreakPoint_Hz;
            private double m_constant1;
            private double m_constant2;

            #endregion

            #region Public Constructors

            public RootRaisedCosineFilter(double symbolRate, double alpha)
            {
                m_symbolRate = symbolRate;
                m_alpha = alpha;

                m_lowerBreakPoint_Hz = (1.0 - alpha) * symbolRate / 2.0;
                m_upperBreakPoint_Hz = (1.0 + alpha) * symbolRate / 2.0;
                // With alpha of 0 this becomes infinite, but the lower and upper break points are
                // then equal, so the first branch catches every frequency at the edge and the
                // cosine branch is never reached.
                m_constant1 = Math.PI / (2 * symbolRate * alpha);
                m_constant2 = symbolRate * (1 - alpha) / 2;
            }
            #endregion

            #region Public Methods

            public double GetMagnitude(double freq)
            {
                double magnitude;
                double absoluteFreq = Math.Abs(freq);

                if (absoluteFreq <= m_lowerBreakPoint_Hz)
                {
                    magnitude = 1.0;
                }
                else if (absoluteFreq <= m_upperBreakPoint_Hz)
                {
                    // Example with symbolRate 1e6 and alpha 0.22: the break points are 390 kHz and
                    // 610 kHz and constant1 is pi / 440000. At 390 kHz the magnitude is cos(0) =
                    // 1, at 610 kHz it is cos(pi / 2) = 0, and at 500 kHz it is cos(pi / 4) ≈
                    // 0.707, whose square is 0.5.
                    magnitude = Math.Cos(m_constant1 * (absoluteFreq - m_constant2));
                }
                else
                {
                    magnitude = 0.0;
                }

                return magnitude;
            }
            #endregion
        }
        #endregion

        #region Private Fields

        private RootRaisedCosineFilter m_RootRaisedCosineFilter;
        private double m_channelFreq_Hz;
        private int m_fftLength;
        
        private double m_offsetFrequency_Hz;
        private double m_fftCenterFrequency_Hz;
        private double[] m_binFrequencies_Hz;

        #endregion

        public RootRaisedCosineFilterWeights(SacqPowerChannelConfig channelParameters, int fftLength, double fftBinSpacing_Hz, double fftCenterFrequency, double offset_dB)
            : base(offset_dB)
        {
            // The channel bandwidth is passed as the filter's symbol rate, so the flat region and
            // the taper scale with Bandwidth_Hz.
            m_RootRaisedCosineFilter = new RootRaisedCosineFilter(channelParameters.Bandwidth_Hz, channelParameters.FilterAlpha);
            m_channelFreq_Hz = channelParameters.OffsetFreq_Hz;
            m_fftLength = fftLength;

            // overriding the property set by the base class.
            m_fftBinSpacing_Hz = fftBinSpacing_Hz;
            m_fftCenterFrequency_Hz = fftCenterFrequency;

            // The "1+alpha" value is the same value the IqTracker app uses. So the bins chosen by this
            // code should match what the IqTracker would choose, including filter edges.
            double rrcEdgeScaleFactor = 1 + channelParameters.FilterAlpha;

            m_offsetFrequency_Hz = channelParameters.OffsetFreq_Hz;

            // The span is centered on the channel offset and is (1 + alpha) times the bandwidth
            // wide, which reaches exactly to the filter's zero point at the upper break point.
            double start_Hz = m_offsetFrequency_Hz - rrcEdgeScaleFactor * channelParameters.Bandwidth_Hz / 2;
            double end_Hz = m_offsetFrequency_Hz + rrcEdgeScaleFactor * channelParameters.Bandwidth_Hz / 2;

            // make sure we include even the partial bins at the edges, so that we give the
            // correct power measurements.
            m_startBin = (int)Math.Ceiling(start_Hz / m_fftBinSpacing_Hz);
            // Signed bins must lie in -N/2 .. (N+1)/2 - 1: for N = 1024 that is -512..511, and for
            // N = 1023 it is -511..511. Example: offset 0, bandwidth 1 MHz, alpha 0.22 and 10 kHz
            // spacing give start -610 kHz, so the start bin is -61.
            if (m_startBin < -fftLength / 2 || m_startBin > (fftLength + 1) / 2 - 1) { throw new ArgumentOutOfRangeException(); }

            int end = (int)Math.Floor(end_Hz / m_fftBinSpacing_Hz);
            // Floor keeps the end bin at or below end_Hz, so the same example gives end bin 61.
            if (end < -fftLength / 2 || end > (fftLength + 1) / 2 - 1) { throw new ArgumentOutOfRangeException(); }

            // The count is inclusive of both ends: bins -61..61 give 123 bins.
            m_numBins = Math.Abs(end - m_startBin) + 1;

            // These are absolute frequencies, shifted by the FFT center, while GetWeightSquared
            // works relative to the channel offset without that center.
            m_binFrequencies_Hz = Enumerable.Range(m_startBin, m_numBins).Select(bin => bin * m_fftBinSpacing_Hz + m_fftCenterFrequency_Hz).ToArray();
        }

        public override double[] BinFrequencies
        {
            get
            {
                return this.m_binFrequencies_Hz;
            }
        }

        public override void GetWeightSquared(int index, out int fftIndex, out double weightSquared )
        {
            // Converts the signed bin to FFT storage order. Adding the length first keeps the
            // result non-negative, because validated bins are never below -N/2. Example: bin -61
            // with N = 1024 gives 963, and bin 5 gives 5.
            fftIndex = (m_startBin + index + m_fftLength) % m_fftLength;

            // The frequency is measured from the channel offset, so the filter's peak sits on the
            // channel. Example: bin -61 at 10 kHz spacing with offset 0 gives -610 kHz, weight 0.
            double freq = (m_startBin + index) * m_fftBinSpacing_Hz - m_channelFreq_Hz;

            double weight = m_RootRaisedCosineFilter.GetMagnitude(freq);

            weightSquared = weight * weight;
        }
    }
}
