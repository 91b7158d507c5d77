using System;
using System.Collections.Generic;

namespace HADS
{
    /// <summary>
    /// LO filter (band switch) on the front end: each LO band-break segment maps to a switch
    /// word that a derived class writes to its latches (SetRouteLOFilter). Bind fills the map,
    /// its index bounds and whether the hardware is usable.
    /// </summary>
    public abstract class LOFilterOnFrontEnd : LogicalMeasHW
    {
        protected Dictionary<int, uint> m_ValueMap = new Dictionary<int, uint>();
        protected int m_MaxSegIndex;
        protected int m_MinSegIndex;
        protected bool m_ValidHardware;

        private int m_CurrentSegIndex;

        /// <summary>
        /// The segment index last routed, kept so that a caller can restore it later.
        /// </summary>
        public int CurrentSegIndex
        {
            get { return m_CurrentSegIndex; }
        }

        /// <summary>
        /// Routes the filter for the sweep segment's LO band break.
        /// </summary>
        public void SetupLOFilterRoute(SweepSegmentInfo segment)
        {
            RouteLOFilter(segment.BandBreakIndex);
        }

        /// <summary>
        /// Routes the filter for a segment index. Indices outside the map's bounds are held to
        /// the nearest bound. Nothing is written when Bind found the hardware unusable.
        /// </summary>
        public void RouteLOFilter(int segIndex)
        {
            if (!m_ValidHardware)
                return;

            segIndex = Math.Max(m_MinSegIndex, Math.Min(m_MaxSegIndex, segIndex));
            m_CurrentSegIndex = segIndex;
            SetRouteLOFilter(m_ValueMap[segIndex]);
        }

        /// <summary>
        /// Writes the switch word to the hardware.
        /// </summary>
        protected abstract void SetRouteLOFilter(uint latchSetting);
    }
}
