/*
 * Frequency holder for DDS-driven LO segments. It adds DDSFreq, a two-way conversion between the
 * LO frequency and the DDS output frequency. In PLL modes the conversion uses the owning segment's
 * Divider and ESOT; in DdsSrB/DdsSrX it uses a fixed factor of 2 for band 0, else 4.
 */
using System;
using PelraRel.Physics;

namespace HADS
{
    public class DDSSynthLOFreqInfo : LOFreqInfo, ICloneable
    {
        public DDSSynthLOFreqInfo(LODataAcqSegment loDataAcqSegment)
            : base(loDataAcqSegment)
        {

        }

        /// <summary>
        /// Fractional-N frequency does not exist for this synthesizer, so both accessors always
        /// throw.
        /// </summary>
        public override double FracNFreq
        {
            get { throw new Exception("DDSSynthLOFreqInfo::get_FracNFreq() not applicable"); }
            set { throw new Exception("DDSSynthLOFreqInfo::set_FracNFreq() not applicable"); }
        }

        public decimal DDSFreq
        {
            get
            {
                decimal freq;
                DDSSynthLODataAcqSegment dacqSeg = m_loSegment as DDSSynthLODataAcqSegment;

                switch (LOMode)
                {
                    // The PLL modes have the band multiplier built-in
                    case LOMode.DdsSrN:
                    case LOMode.DdsSrC:
                    case LOMode.DdsSrV:
                    case LOMode.DdsSrW:
                    default:
                        // ESOT 0 means the segment has not yet chosen a PLL divider, so reading
                        // here runs a full Apply on the owning segment and changes its state.
                        // Example: 7 GHz LO, Divider 8, ESOT 28 gives 2 GHz.
                        if (dacqSeg.ESOT == 0)
                            dacqSeg.Apply(false);
                        freq = (decimal)LOFreq * dacqSeg.Divider / dacqSeg.ESOT;
                        break;
                    // These modes lack the band multiplier
                    case LOMode.DdsSrB:
                    case LOMode.DdsSrX:

                        // Example: band 0 turns a 3.2 GHz LO into 1.6 GHz of DDS frequency.
                        if (0 == LOBand)
                            freq = (decimal)LOFreq / 2m;
                        else
                            freq = (decimal)LOFreq / 4m;
                        break;
                }
                return freq;
            }
            set
            {
                DDSSynthLODataAcqSegment dacqSeg = m_loSegment as DDSSynthLODataAcqSegment;

                switch (LOMode)
                {
                    // The PLL modes have the band multiplier built-in
                    case LOMode.DdsSrN:
                    case LOMode.DdsSrC:
                    case LOMode.DdsSrV:
                    case LOMode.DdsSrW:
                    default:
                        if (dacqSeg.ESOT == 0)
                            dacqSeg.Apply(false);
                        // Inverse of the getter, with the same Apply-on-first-use step.
                        LOFreq = (double)value / dacqSeg.Divider * dacqSeg.ESOT;
                        break;
                    // These modes lack the band multiplier
                    case LOMode.DdsSrB:
                    case LOMode.DdsSrX:
                        if (0 == LOBand)
                            LOFreq = (double)value * 2.0;
                        else
                            LOFreq = (double)value * 4.0;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the band from the owning segment rather than storing its own.
        /// </summary>
        protected int LOBand
        {
            get
            {
                return m_loSegment.LOBand;
            }
        }
    }
}
