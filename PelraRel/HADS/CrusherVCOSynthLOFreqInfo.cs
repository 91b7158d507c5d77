namespace HADS
{
    /// <summary>
    /// Crusher VCO Synth LO Frequency Information.
    /// </summary>
    public class CrusherVCOSynthLOFreqInfo : VCOSynthLOFreqInfo
    {
        /// <summary>
        /// Crusher VCO Synth LO Frequency Information Constructor.
        /// </summary>
        /// <param name="loDataAcqSegment">LO data acquisition segment</param>
        public CrusherVCOSynthLOFreqInfo(LODataAcqSegment loDataAcqSegment)
            : base(loDataAcqSegment)
        {
        }
    }
}
