namespace HADS
{
    /// <summary>
    /// LO segment of a direct (non-heterodyne) synthesizer, one with no fractional-N part. A sweep
    /// whose first LO segment is of this kind is handled as a direct-IF sweep
    /// (SweepSegmentInfo.ApplySegmentTypePolicy, SignalPathRole's synthesizer choice).
    /// </summary>
    public abstract class DirectLODataAcqSegment : LODataAcqSegment
    {
        protected DirectLODataAcqSegment(int nBuckets, double ifFreq, int loHarmonic, int vcoHarmonic, PelraRel.Physics.LOMode loMode)
            : base(nBuckets, ifFreq, loHarmonic, vcoHarmonic, loMode)
        {
            m_DataAcqStart = new DirectSynthLOFreqInfo(this);
            m_DataAcqStop = new DirectSynthLOFreqInfo(this);
            m_Start = new DirectSynthLOFreqInfo(this);
            m_Stop = new DirectSynthLOFreqInfo(this);
        }
    }
}
