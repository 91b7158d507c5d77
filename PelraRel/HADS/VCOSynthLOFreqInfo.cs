using System;

namespace HADS
{
    /// <summary>
    /// VCOSynthLOFreqInfo
    /// Provides common routines to obtain valid NF LO frequency command.
    /// </summary>
    public class VCOSynthLOFreqInfo : LOFreqInfo, ICloneable
    {

        #region Constructor
        /// <summary>
        /// VCOSynthLOFreqInfo Constructor
        /// </summary>
        /// <param name="loDataAcqSegment">LO data acquisition segment</param>
        public VCOSynthLOFreqInfo(LODataAcqSegment loDataAcqSegment)
            : base(loDataAcqSegment)
        {
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets VCO Frequency.
        /// </summary>
        public override double VCOFreq
        {
            get
            {
                // VCOHarmonic divides here, so the segment must not carry a harmonic of 0.
                return LOFreq / VCOHarmonic;
            }
            set
            {
                LOFreq = value * VCOHarmonic;
            }
        }
        /// <summary>
        /// Gets or sets the Fractional N LO Frequency.
        /// </summary>
        public override double FracNFreq
        {
            get
            {
                // With a VCO harmonic of 8, the fractional-N synthesizer runs at half the LO;
                // otherwise it runs at the LO itself.
                if (VCOHarmonic == 8)
                    return LOFreq / 2;
                return LOFreq;
            }
            set
            {
                if (VCOHarmonic == 8)
                    LOFreq = 2 * value;
                else
                    LOFreq = value;
            }
        }
        #endregion
    }
}
