/*
 * Adds nothing to SynergySynthLOFreqInfo; it only forwards the segment to the base constructor.
 */
namespace HADS
{
    public class DoubleVCOLiteSynthLOFreqInfo : SynergySynthLOFreqInfo
    {
        public DoubleVCOLiteSynthLOFreqInfo(LODataAcqSegment loDataAcqSegment) : base(loDataAcqSegment)
        {
        }
    }

}
