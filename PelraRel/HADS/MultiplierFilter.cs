using System;

using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// The switched filter bank behind the V-dubby-a multiplier. For a multiplied LO range it picks
    /// the filter of the x1 or x2 path whose pass band holds the range; the owner writes the chosen
    /// setting (CurrentFilter) to its filter path latch.
    /// </summary>
    public class MultiplierFilter : LogicalMeasHW
    {
        /// <summary>
        /// One filter of the bank: its pass band in Hz and the filter path latch code that selects it.
        /// </summary>
        private struct FilterBand
        {
            public readonly double StartFreq;
            public readonly double StopFreq;
            public readonly int Setting;

            public FilterBand(double startFreq, double stopFreq, int setting)
            {
                StartFreq = startFreq;
                StopFreq = stopFreq;
                Setting = setting;
            }
        }

        // Nothing in the tree gives the bank's pass bands or latch codes; they are chosen here:
        // the x1 path covers 8-16 GHz and the x2 path 16-32 GHz, each in four equal filters,
        // selected by a 3-bit code (x1 filters 0-3, x2 filters 4-7).
        private static readonly FilterBand[] m_Filters = new FilterBand[]
        {
            new FilterBand( 8.0e9, 10.0e9, 0),
            new FilterBand(10.0e9, 12.0e9, 1),
            new FilterBand(12.0e9, 14.0e9, 2),
            new FilterBand(14.0e9, 16.0e9, 3),
            new FilterBand(16.0e9, 20.0e9, 4),
            new FilterBand(20.0e9, 24.0e9, 5),
            new FilterBand(24.0e9, 28.0e9, 6),
            new FilterBand(28.0e9, 32.0e9, 7),
        };

        private const int FirstX1Filter = 0;
        private const int FirstX2Filter = 4;
        private const int FiltersPerPath = 4;

        private int m_CurrentFilter;

        public MultiplierFilter() : base() { }

        /// <summary>
        /// The latch code of the filter last chosen by SetFilter.
        /// </summary>
        public int CurrentFilter
        {
            get { return m_CurrentFilter; }
        }

        public override void Bind(HardwareManager hardwareManager)
        {
        }

        /// <summary>
        /// Returns the index of the filter for the LO range on the x1 or x2 path: the first filter
        /// of the path that holds the whole range, else the one that holds the range's centre; a
        /// centre outside the path's span takes the nearest end filter.
        /// </summary>
        public int PreviewFilter(double minFreq, double maxFreq, bool x1Path)
        {
            int first = x1Path ? FirstX1Filter : FirstX2Filter;
            int last = first + FiltersPerPath - 1;

            for (int i = first; i <= last; i++)
            {
                if (minFreq >= m_Filters[i].StartFreq && maxFreq <= m_Filters[i].StopFreq)
                    return i;
            }

            double center = (minFreq + maxFreq) / 2.0;
            if (center < m_Filters[first].StartFreq)
                return first;
            for (int i = first; i <= last; i++)
            {
                if (center <= m_Filters[i].StopFreq)
                    return i;
            }
            return last;
        }

        /// <summary>
        /// The filter path latch code of a filter index from PreviewFilter.
        /// </summary>
        public int GetFilterSetting(int filter)
        {
            return m_Filters[filter].Setting;
        }

        /// <summary>
        /// Chooses the filter for the LO range and keeps its latch code in CurrentFilter.
        /// </summary>
        public void SetFilter(double minFreq, double maxFreq, bool x1Path)
        {
            m_CurrentFilter = GetFilterSetting(PreviewFilter(minFreq, maxFreq, x1Path));
        }
    }
}
