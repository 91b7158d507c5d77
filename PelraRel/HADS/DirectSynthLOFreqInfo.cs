/*
 * For an LO without a fractional-N stage: FracNFreq always reads 0 and ignores writes, and
 * everything else comes from the base class.
 */
using System.Numerics;
using PelraRel.Physics.Logging;
using PelraRel.Physics;
using PelraRel.SA.BackusDsp;

namespace HADS
{
    public class DirectSynthLOFreqInfo : LOFreqInfo
    {
        public DirectSynthLOFreqInfo(LODataAcqSegment loSeg) : base(loSeg)
        {
        }

        public override double FracNFreq
        {
            get
            {
                return 0;
            }
            set
            {
            }
        } // of FracNFreq
    }

}
