using System.Collections;
using System.Collections.Generic;

namespace Roles
{
    /// <summary>
    /// The frequency breaks of a sweep, in rising frequency: each entry starts a range that runs
    /// to the next entry, so the last entry only closes the range before it. Add puts in the
    /// start of an LO band (from the synthesizer's capability items); SplitLOBand cuts an LO band
    /// into sub-bands. The pieces of a split LO band carry SubBand 0, 1, ... in frequency order;
    /// an entry of an LO band never split has SubBand -1.
    /// </summary>
    public class BandBreakTable : IEnumerable<BandBreakTable.BandBreakEntry>
    {
        public class BandBreakEntry
        {
            private readonly BandBreakTable m_Table;

            internal BandBreakEntry(BandBreakTable table, double frequency, int loBand, int subBand)
            {
                m_Table = table;
                Frequency = frequency;
                LOBand = loBand;
                SubBand = subBand;
            }

            public double Frequency { get; set; }

            public int LOBand { get; private set; }

            public int SubBand { get; internal set; }

            /// <summary>The entry after this one; null for the last entry.</summary>
            public BandBreakEntry NextBreak
            {
                get
                {
                    int index = m_Table.m_Entries.IndexOf(this);
                    return index + 1 < m_Table.m_Entries.Count ? m_Table.m_Entries[index + 1] : null;
                }
            }

            public bool IsLast()
            {
                return NextBreak == null;
            }

            public bool IsSecondLast()
            {
                BandBreakEntry next = NextBreak;
                return next != null && next.IsLast();
            }
        }

        private readonly List<BandBreakEntry> m_Entries = new List<BandBreakEntry>();

        public int Count
        {
            get { return m_Entries.Count; }
        }

        public double MinFreq
        {
            get { return m_Entries[0].Frequency; }
        }

        public double MaxFreq
        {
            get { return m_Entries[m_Entries.Count - 1].Frequency; }
        }

        /// <summary>
        /// Adds a break at frequency starting LO band loBand; entries stay in frequency order
        /// (an equal frequency goes after the entries already there).
        /// </summary>
        public void Add(double frequency, int loBand)
        {
            int index = m_Entries.Count;
            while (index > 0 && m_Entries[index - 1].Frequency > frequency)
            {
                index--;
            }
            m_Entries.Insert(index, new BandBreakEntry(this, frequency, loBand, -1));
        }

        /// <summary>
        /// Cuts the range holding frequency into two sub-bands of the same LO band. A frequency
        /// on an existing break or outside the table changes nothing.
        /// </summary>
        public void SplitLOBand(double frequency)
        {
            for (int i = 0; i + 1 < m_Entries.Count; i++)
            {
                BandBreakEntry entry = m_Entries[i];
                if (entry.Frequency < frequency && frequency < m_Entries[i + 1].Frequency)
                {
                    m_Entries.Insert(i + 1, new BandBreakEntry(this, frequency, entry.LOBand, -1));
                    NumberSubBands(entry.LOBand);
                    return;
                }
            }
        }

        private void NumberSubBands(int loBand)
        {
            int subBand = 0;
            // The closing entry of the table belongs to no range, so it keeps its SubBand.
            for (int i = 0; i + 1 < m_Entries.Count; i++)
            {
                if (m_Entries[i].LOBand == loBand)
                {
                    m_Entries[i].SubBand = subBand++;
                }
            }
        }

        public IEnumerator<BandBreakEntry> GetEnumerator()
        {
            return m_Entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
