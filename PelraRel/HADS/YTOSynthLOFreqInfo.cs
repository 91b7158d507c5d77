using System;
using PelraRel.Physics;
namespace HADS
{
    /// <summary>
    /// YTO Synthesizer LO Frequency Information.
    /// </summary>
    /// <example>
    /// yFreqInfo.LOFreq = expectedLO;
    /// </example>
    public class YTOSynthLOFreqInfo : LOFreqInfo, ICloneable
    {
        #region Constructor
        /// <summary>
        /// YTO Synthesizer LO Frequency Information Constructor.
        /// </summary>
        /// <param name="loDataAcqSegment">LO data acquisition segment</param>
        public YTOSynthLOFreqInfo(LODataAcqSegment loDataAcqSegment)
            : base(loDataAcqSegment)
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the Fractional N LO Frequency.
        /// </summary>
        public override double FracNFreq
        {
            get
            {
                double freq = 0;
                // Swept and FFT modes drive the synthesizer at the LO frequency. Every other mode,
                // CW included, runs it at half the LO, so the setter doubles.
                switch (this.LOMode)
                {
                    case LOMode.SWEPT_MODE:
                    case LOMode.FFT_MODE:
                        freq = LOFreq;
                        break;
                    default:
                        freq = LOFreq / 2;
                        break;
                }
                return freq;
            }
            set
            {
                switch (this.LOMode)
                {
                    case LOMode.SWEPT_MODE:
                    case LOMode.FFT_MODE:
                        LOFreq = value;
                        break;
                    default:
                        LOFreq = 2 * value;
                        break;
                }
            }
        }
    }
    #endregion
}
