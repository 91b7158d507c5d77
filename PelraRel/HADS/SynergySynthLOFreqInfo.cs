namespace HADS
{
    /// <summary>
    /// Synergy VCO Synth LO Frequency Information.
    /// </summary>
    public class SynergySynthLOFreqInfo : VCOSynthLOFreqInfo
    {
        /// <summary>
        /// Synergy VCO Synth LO Frequency Information Constructor
        /// </summary>
        /// <param name="loDataAcqSegment">LO data acquisition segment</param>
        public SynergySynthLOFreqInfo(LODataAcqSegment loDataAcqSegment)
            : base(loDataAcqSegment)
        {
        }
        /// <summary>
        /// Gets or sets the Fractional N LO Frequency.
        /// </summary>
        public override double FracNFreq
        {
            get
            {
                // The fractional-N frequency is the LO divided by the VCO harmonic. For example, a
                // 12 GHz LO with harmonic 4 gives 3 GHz.
                return LOFreq / VCOHarmonic;
            }
            set
            {
                LOFreq = value * this.VCOHarmonic;
            }
        }
        /// <summary>
        /// Gets or sets the LO Frequency.
        /// </summary>
        public override double LOFreq
        {
            // This overrides the harmonic-based mapping in the base class. Bands up to 8 are
            // high-side, LO = Freq + IF, and higher bands are low-side, LO = Freq - IF, whatever
            // LOHarmonic is.
            get
            {
                if (RFBand <= 8)
                {
                    return Freq + IFFreq;
                }
                else
                {
                    return Freq - IFFreq;
                }
            }
            set
            {
                if (RFBand <= 8)
                {
                    Freq = value - IFFreq;
                }
                else
                {
                    Freq = value + IFFreq;
                }
            }
        }
    }
}
