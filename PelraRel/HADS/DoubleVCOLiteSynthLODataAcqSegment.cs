namespace HADS
{
    /// <summary>
    /// LO data-acquisition segment for the double-VCO lite synthesizers: the Synergy segment
    /// calculation with double-VCO lite frequency infos.
    /// </summary>
    public class DoubleVCOLiteSynthLODataAcqSegment : SynergySynthLODataAcqSegment
    {
        public DoubleVCOLiteSynthLODataAcqSegment(
            int nBuckets, double ifFreq,
            int loHarmonic, int vcoHarmonic, PelraRel.Physics.LOMode loMode) :
            base(nBuckets, ifFreq, loHarmonic, vcoHarmonic, loMode)
        {
            m_DataAcqStart = new DoubleVCOLiteSynthLOFreqInfo(this);
            m_DataAcqStop = new DoubleVCOLiteSynthLOFreqInfo(this);
            m_Start = new DoubleVCOLiteSynthLOFreqInfo(this);
            m_Stop = new DoubleVCOLiteSynthLOFreqInfo(this);
        }
    }
}
