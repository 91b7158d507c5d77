using System;
using System.Collections.Generic;
using System.Linq;

namespace HADS.SigAcq
{
    /// <summary>
    /// Splits a requested slice window into sections. Each section is a run covered by one capture
    /// range of the chosen kind, or a single uncovered slice.
    /// </summary>
    public class RtsaCaptureSectionIterator : IEnumerator<RtsaCaptureSection>
    {
        // Constructor
        public RtsaCaptureSectionIterator(
            long startIn,
            uint lengthIn,
            SortedList<RtsaCaptureRange, RtsaCaptureInfo> listIn,
            bool isSpectrumIn)
        {
            m_Start = startIn;
            m_Length = lengthIn;
            m_List = listIn;
            m_Index = -1;
            m_NextStart = 0;
            m_Current = null;
            m_IsSpectrum = isSpectrumIn;
        }

        long m_Start;                                    // First slice index requested
        uint m_Length;                                   // Number of slices requested
        int m_Index;                                     // Current index into list
        long m_NextStart;                                // Start of next section
        bool m_IsSpectrum;                               // Indicates if the range reported on is from Spectrum or PvT
        SortedList<RtsaCaptureRange, RtsaCaptureInfo> m_List;   // List to iterate over
        RtsaCaptureSection m_Current;                           // Current section

        // IEnumerator<RtsaCaptureSectionIteratorType> members
        public RtsaCaptureSection Current
        {
            get { return m_Current; }
        }

        // IEnumerator members
        System.Object System.Collections.IEnumerator.Current
        {
            get { return m_Current; }
        }

        // IEnumerator methods
        public void Reset()
        {
            m_Index = -1;
            m_NextStart = 0;
            m_Current = null;
        }

        // IDisposable methods
        void IDisposable.Dispose()
        {
        }

        // Find next continuous section
        public bool MoveNext()
        {
            // Do while sections exist in request
            while (m_NextStart < m_Length)
            {
                // Find first range containing point
                m_Index = -1;
                // A linear scan that takes the first matching range in sort order. When ranges
                // overlap, the one that sorts earliest wins.
                foreach (KeyValuePair<RtsaCaptureRange, RtsaCaptureInfo> pair in m_List)
                {
                    if ((pair.Key.FirstSlice <= m_Start + m_NextStart) && (pair.Key.LastSlice >= m_Start + m_NextStart) &&
                        (pair.Key.IsSpectrum == m_IsSpectrum))
                    {
                        m_Index = m_List.IndexOfKey(pair.Key);
                        break;
                    }
                }

                if (m_Index != -1)
                {
                    // Determine end of this section
                    long end = m_Start + m_Length;
                    // Clips the section at the end of the range, because LastSlice is inclusive.
                    if (end > (m_List.Keys[m_Index].LastSlice + 1))
                    {
                        end = m_List.Keys[m_Index].LastSlice + 1;
                    }
                    long localEnd = end - m_Start;

                    // Section is not valid, step to next one
                    if (m_NextStart == localEnd)
                    {
                        ++m_NextStart;
                        continue;
                    }

                    // Section is valid, create it
                    m_Current = new RtsaCaptureSection(m_NextStart, localEnd,
                        m_Start + m_NextStart, m_List.Values[m_Index]);

                    // Setup for next value
                    m_NextStart = localEnd;
                    return true;
                }
                // Point is not in parent array, create empty section for it and return
                m_Current = new RtsaCaptureSection(m_NextStart, m_NextStart + 1, m_Start + m_NextStart, null);
                ++m_NextStart;
                return true;
            }

            // No sections correspond to range
            return false;
        }

        // IEnumerator methods
        public System.Collections.IEnumerator GetEnumerator()
        {
            return this;
        }
    }
}
