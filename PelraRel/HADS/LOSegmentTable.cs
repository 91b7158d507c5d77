using System;
using System.Collections;
using System.Collections.Generic;


namespace HADS
{
    /// <summary>
    /// The LO segments of a sweep, split into pages that fit the synthesizer's segment RAM
    /// (pageSize segments each). A page holds the LO segments of whole sweep segments; only a
    /// sweep segment with more LO segments than a page is split over several pages.
    /// One page is current (the one being programmed) and one is loaded (the one the RAM
    /// holds); no page is loaded until SetLoadedPage is called.
    /// </summary>
    public class LOSegmentTable : IEnumerable<LODataAcqSegment>
    {
        private readonly List<LODataAcqSegment> m_Segments = new List<LODataAcqSegment>();
        private readonly List<List<LODataAcqSegment>> m_Pages = new List<List<LODataAcqSegment>>();
        private readonly List<int> m_PageLastIndex = new List<int>();
        private readonly Dictionary<SweepSegmentInfo, int> m_SweepSegmentPage = new Dictionary<SweepSegmentInfo, int>();
        private readonly int m_PageSize;
        private int m_CurrentPage;
        private int m_LoadedPage;

        public bool NoiseFilterOK { get; set; }

        /// <summary>
        /// Builds the table from the LO segments each sweep segment holds.
        /// </summary>
        public LOSegmentTable(IList<SweepSegmentInfo> segments, int pageSize)
            : this(null, segments, pageSize)
        {
        }

        /// <summary>
        /// Builds the table from the given LO segments, in order; the sweep segments tell where
        /// each sweep segment's LO segments start. With loSegments null the sweep segments'
        /// own LO segments are used.
        /// </summary>
        public LOSegmentTable(LODataAcqSegment[] loSegments, IList<SweepSegmentInfo> segments, int pageSize)
        {
            if (pageSize < 1)
                throw new ArgumentOutOfRangeException("pageSize");
            m_PageSize = pageSize;

            // LO segment index at which each sweep segment starts
            Dictionary<int, SweepSegmentInfo> starts = new Dictionary<int, SweepSegmentInfo>();
            foreach (SweepSegmentInfo sweepSegment in segments)
            {
                if (loSegments == null)
                {
                    if (!starts.ContainsKey(m_Segments.Count))
                        starts[m_Segments.Count] = sweepSegment;
                    foreach (object lo in sweepSegment.LOSegments)
                    {
                        LODataAcqSegment loSegment = lo as LODataAcqSegment;
                        if (loSegment != null)
                            m_Segments.Add(loSegment);
                    }
                }
                else if (sweepSegment.LOSegments.Count > 0)
                {
                    int first = Array.IndexOf(loSegments, sweepSegment.LOSegments[0] as LODataAcqSegment);
                    if (first >= 0 && !starts.ContainsKey(first))
                        starts[first] = sweepSegment;
                }
            }
            if (loSegments != null)
                m_Segments.AddRange(loSegments);

            // sweep segment boundaries in LO segment indices
            List<int> bounds = new List<int>(starts.Keys);
            bounds.Sort();
            if (bounds.Count == 0 || bounds[0] != 0)
                bounds.Insert(0, 0);
            bounds.Add(m_Segments.Count);

            List<LODataAcqSegment> page = new List<LODataAcqSegment>();
            for (int k = 0; k < bounds.Count - 1; k++)
            {
                int runStart = bounds[k];
                int runEnd = bounds[k + 1];
                if (page.Count > 0 && page.Count + (runEnd - runStart) > m_PageSize)
                    ClosePage(ref page, runStart - 1);
                if (starts.ContainsKey(runStart))
                    m_SweepSegmentPage[starts[runStart]] = m_Pages.Count;
                for (int i = runStart; i < runEnd; i++)
                {
                    if (page.Count == m_PageSize)
                        ClosePage(ref page, i - 1);
                    page.Add(m_Segments[i]);
                }
            }
            if (page.Count > 0 || m_Pages.Count == 0)
                ClosePage(ref page, m_Segments.Count - 1);

            m_CurrentPage = 0;
            m_LoadedPage = -1;
        }

        private void ClosePage(ref List<LODataAcqSegment> page, int lastIndex)
        {
            m_Pages.Add(page);
            m_PageLastIndex.Add(lastIndex);
            page = new List<LODataAcqSegment>();
        }

        public int Count
        {
            get { return m_Segments.Count; }
        }

        public int NumPages
        {
            get { return m_Pages.Count; }
        }

        public int CurrentPageIndex
        {
            get { return m_CurrentPage; }
        }

        public List<LODataAcqSegment> CurrentPage
        {
            get { return m_Pages[m_CurrentPage]; }
        }

        public List<LODataAcqSegment> GetPage(int page)
        {
            return m_Pages[page];
        }

        /// <summary>
        /// The table index of the last LO segment on the page.
        /// </summary>
        public int GetLastIndexOfPage(int page)
        {
            return m_PageLastIndex[page];
        }

        /// <summary>
        /// The page the sweep segment's LO segments start on; a sweep segment the table was
        /// not built from throws.
        /// </summary>
        public int PageOf(SweepSegmentInfo sweepSegment)
        {
            int page;
            if (!m_SweepSegmentPage.TryGetValue(sweepSegment, out page))
                throw new ArgumentException("Sweep segment not found in the LO segment table.");
            return page;
        }

        public void SetCurrentPage(SweepSegmentInfo sweepSegment)
        {
            m_CurrentPage = PageOf(sweepSegment);
        }

        /// <summary>
        /// Marks the current page as the one the segment RAM holds.
        /// </summary>
        public void SetLoadedPage()
        {
            m_LoadedPage = m_CurrentPage;
        }

        public bool IsPageLoaded(SweepSegmentInfo sweepSegment)
        {
            int page;
            return m_SweepSegmentPage.TryGetValue(sweepSegment, out page) && page == m_LoadedPage;
        }

        public LODataAcqSegment this[int index]
        {
            get { return m_Segments[index]; }
        }

        public LODataAcqSegment[] ToArray()
        {
            return m_Segments.ToArray();
        }

        public IEnumerator<LODataAcqSegment> GetEnumerator()
        {
            return m_Segments.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
