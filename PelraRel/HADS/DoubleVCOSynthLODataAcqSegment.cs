namespace HADS
{
    /// <summary>
    /// LO data-acquisition segment for the double-VCO synthesizer: the Synergy segment calculation
    /// with double-VCO frequency infos, which offset the LO slightly when LOFreqOffset is set.
    /// </summary>
    public class DoubleVCOSynthLODataAcqSegment : SynergySynthLODataAcqSegment
    {
        private bool m_LOFreqOffset;

        public DoubleVCOSynthLODataAcqSegment(
            int nBuckets, double ifFreq,
            int loHarmonic, int vcoHarmonic, PelraRel.Physics.LOMode loMode, bool loFreqOffset) :
            base(nBuckets, ifFreq, loHarmonic, vcoHarmonic, loMode)
        {
            // Set before the frequency infos are made: each reads it once, in its constructor.
            m_LOFreqOffset = loFreqOffset;

            m_DataAcqStart = new DoubleVCOSynthLOFreqInfo(this);
            m_DataAcqStop = new DoubleVCOSynthLOFreqInfo(this);
            m_Start = new DoubleVCOSynthLOFreqInfo(this);
            m_Stop = new DoubleVCOSynthLOFreqInfo(this);
        }

        public bool LOFreqOffset
        {
            get { return m_LOFreqOffset; }
        }
    }
}
