using System.Numerics;
using PelraRel.Basics.Control;
using PelraRel.Basics.DSPSignal;
using PelraRel.Basics.Interfaces13;
using PelraRel.Basics.Interfaces17;
using PelraRel.Physics.Logging;
using PelraRel.Basics.Requests;
using PelraRel.Basics.Services;
using PelraRel.Physics;
using PelraRel.Physics.DSPSignal;
using PelraRel.SA.BackusDsp;

namespace HADS
{
    /// <summary>
    /// LO frequency info for a direct synthesizer that has no fractional-N part.
    /// </summary>
    public class DirectSynthLOFreqInfo : LOFreqInfo
    {
        public DirectSynthLOFreqInfo(LODataAcqSegment loSeg) : base(loSeg)
        {
        }

        /// <summary>
        /// Always 0, so fractional-N differences and NF increments computed from it come out as
        /// zero; the setter ignores its value.
        /// </summary>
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
