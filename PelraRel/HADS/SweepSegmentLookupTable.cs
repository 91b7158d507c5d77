using System;
using System.Collections.Generic;
using System.Linq;

namespace HADS
{
    /// <summary>
    /// Helper class that provides fast mapping between a frequency and a list of applicable sweep segment objects.
    /// </summary>
    public class SweepSegmentLookupTable
    {
        /// <summary>
        /// Keys are non-overlapping frequency ranges; each maps to every segment covering that
        /// whole range, so one lookup answers a frequency.
        /// </summary>
        private SortedList<SegmentFrequencyRange, IList<SweepSegmentInfo>> m_LookupTable;

        private bool m_HWAccelerationActive;
        /// <summary>
        /// Property to tell whether any of the sweep segments contain the information to use HW acceleration.
        /// </summary>
        public bool HWAccelerationActive
        {
            get { return m_HWAccelerationActive; }
        }

        /// <summary>
        /// When set, every frequency maps to this one-segment list without checking its range.
        /// </summary>
        private IList<SweepSegmentInfo> m_SingleSegmentCase;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SweepSegmentLookupTable()
        {
            m_LookupTable = new SortedList<SegmentFrequencyRange, IList<SweepSegmentInfo>>();
            m_HWAccelerationActive = false;
        }

        /// <summary>
        /// Method to get the sweep segments that contain a given frequency.
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        public IList<SweepSegmentInfo> GetSegments(double freq)
        {
            IList<SweepSegmentInfo> segments = null;
            if (m_SingleSegmentCase != null)
            {
                segments = m_SingleSegmentCase;
            }
            else
            {
                // A zero-width range compares equal to any stored range containing that frequency,
                // which is what makes IndexOfKey act as a containment search.
                SegmentFrequencyRange segmentFrequency = new SegmentFrequencyRange(freq, freq);
                int index = m_LookupTable.IndexOfKey(segmentFrequency);
                if (index != -1)
                {
                    segments = m_LookupTable.Values[index];
                    // A frequency on a shared end point also lies in the neighbouring ranges.
                    int first = index;
                    int last = index;
                    while (first > 0 && m_LookupTable.Keys[first - 1].StopFrequency >= freq) first--;
                    while (last < m_LookupTable.Count - 1 && m_LookupTable.Keys[last + 1].StartFrequency <= freq) last++;
                    if (first != last)
                    {
                        List<SweepSegmentInfo> merged = new List<SweepSegmentInfo>();
                        for (int j = first; j <= last; j++)
                        {
                            foreach (SweepSegmentInfo s in m_LookupTable.Values[j])
                            {
                                if (!merged.Contains(s)) merged.Add(s);
                            }
                        }
                        segments = merged;
                    }
                }
            }

            // Null means no stored range contains the frequency.
            return segments;
        }

        /// <summary>
        /// Method to initialize the lookup table with a list of segments
        /// Must be called at least once before GetSegments is called.
        /// </summary>
        /// <param name="segments"></param>
        public void SetSegments(IList<SweepSegmentInfo> segments)
        {

            // m_HWAccelerationActive is never reset, so once true it stays true for later calls to
            // SetSegments.
            if (segments.Count == 1)
            {
                m_SingleSegmentCase = segments;

                SweepSegmentInfo aSegment = segments[0];
                if ((aSegment.HWAccListSweep != null) && (aSegment.HWAccListSweep.Count > 0))
                {
                    m_HWAccelerationActive = true;
                }
            }
            else
            {
                m_SingleSegmentCase = null;
                // Tables are rebuilt from scratch each call; the single-segment path leaves the
                // old table in place but unused.
                m_LookupTable.Clear();
                
                for (int i = 0; i < segments.Count; i++)
                {
                    SweepSegmentInfo aSegment = segments[i];
                    if ((aSegment.HWAccListSweep != null) && (aSegment.HWAccListSweep.Count > 0))
                    {
                        m_HWAccelerationActive = true;
                    }
                    SegmentFrequencyRange startFrequencyToTest = new SegmentFrequencyRange(aSegment.StartFreq, aSegment.StartFreq);
                    SegmentFrequencyRange stopFrequencyToTest = new SegmentFrequencyRange(aSegment.StopFreq, aSegment.StopFreq);
                    List<SegmentFrequencyRange> segmentFrequenciesInVicinity = new List<SegmentFrequencyRange>();
                    List<SegmentFrequencyRange> segmentFrequenciesToAdd = new List<SegmentFrequencyRange>();
                    List<double> frequencyBoundaryList = new List<double>();

                    // Add the freqs for the new segment 
                    frequencyBoundaryList.Add(aSegment.StartFreq);
                    frequencyBoundaryList.Add(aSegment.StopFreq);
                    // Try to find any frequency ranges in the current list that overlap with this segments boundaries

                    int startIndex = m_LookupTable.IndexOfKey(startFrequencyToTest);
                    // IndexOfKey with a zero-width key finds the stored range that contains the
                    // segment's start or stop boundary, or -1.
                    int stopIndex = m_LookupTable.IndexOfKey(stopFrequencyToTest);
                    
                    // Stored ranges touching either boundary are collected here; stored ranges lying
                    // wholly inside the segment are collected below.
                    if ((startIndex != -1) && (stopIndex != -1))
                    {
                        // If both indexes are found, there is overlap, add these values to the frequency list
                        for (int j = startIndex; j <= stopIndex; j++)
                        {
                            segmentFrequenciesInVicinity.Add(m_LookupTable.Keys[j]);
                            frequencyBoundaryList.Add(m_LookupTable.Keys[j].StartFrequency);
                            frequencyBoundaryList.Add(m_LookupTable.Keys[j].StopFrequency);
                        }
                    }
                    else if (startIndex != -1)
                    {
                        // If start index is found, add it to the list and update add freqs
                        segmentFrequenciesInVicinity.Add(m_LookupTable.Keys[startIndex]);
                        frequencyBoundaryList.Add(m_LookupTable.Keys[startIndex].StartFrequency);
                        frequencyBoundaryList.Add(m_LookupTable.Keys[startIndex].StopFrequency);
                    }
                    else if (stopIndex != -1)
                    {
                        // If stop index is found, add it to the list and update add freqs
                        segmentFrequenciesInVicinity.Add(m_LookupTable.Keys[stopIndex]);
                        frequencyBoundaryList.Add(m_LookupTable.Keys[stopIndex].StartFrequency);
                        frequencyBoundaryList.Add(m_LookupTable.Keys[stopIndex].StopFrequency);
                    }


                    // Stored ranges lying wholly inside the segment are merged as well.
                    foreach (SegmentFrequencyRange storedRange in m_LookupTable.Keys)
                    {
                        if (storedRange.StartFrequency >= aSegment.StartFreq && storedRange.StopFrequency <= aSegment.StopFreq
                            && !segmentFrequenciesInVicinity.Any(r => ReferenceEquals(r, storedRange)))
                        {
                            segmentFrequenciesInVicinity.Add(storedRange);
                            frequencyBoundaryList.Add(storedRange.StartFrequency);
                            frequencyBoundaryList.Add(storedRange.StopFrequency);
                        }
                    }

                    // Eliminate any duplicates and sort the frequency list find all the new ranges
                    frequencyBoundaryList.Sort();
                    // After this the boundaries are strictly increasing, e.g. a segment 1-5 over
                    // stored 3-8 gives 1, 3, 5, 8.
                    frequencyBoundaryList = frequencyBoundaryList.Distinct().ToList(); ;

                    // Walk the list from low to high, creating new ranges
                    do
                    {
                        // Add first range, but do not remove, stop point will be used as start frequency for next range
                        double rangeStartFrequency = frequencyBoundaryList[0];
                        double rangeStopFrequency = frequencyBoundaryList[0];
                        frequencyBoundaryList.RemoveAt(0);

                        // Check for the next entry, as long as there is one
                        if (frequencyBoundaryList.Count > 0)
                        {
                            // With only one boundary left the range collapses to a single point at
                            // that frequency.
                            rangeStopFrequency = frequencyBoundaryList[0];
                        }

                        // Create a range and add it to the list
                        SegmentFrequencyRange segmentFrequencyRange = new SegmentFrequencyRange(rangeStartFrequency, rangeStopFrequency);

                        // A new range gets the segment only if the segment covers it fully; in the
                        // 1, 3, 5, 8 example 5-8 gets only the stored segments.
                        if (aSegment.StartFreq <= rangeStartFrequency && aSegment.StopFreq >= rangeStopFrequency)
                        {
                            segmentFrequencyRange.AddSegment(aSegment);
                        }
                        foreach (SegmentFrequencyRange existingSegmentFrequencyRange in segmentFrequenciesInVicinity)
                        {
                            if(existingSegmentFrequencyRange.StartFrequency <= rangeStartFrequency 
                                && existingSegmentFrequencyRange.StopFrequency >= rangeStopFrequency)
                            {
                                segmentFrequencyRange.AddSegments(existingSegmentFrequencyRange.Segments);
                            }
                        }

                        segmentFrequenciesToAdd.Add(segmentFrequencyRange);
                    }
                    while (frequencyBoundaryList.Count >= 2);

                    // Remove existing segments that fall into the vacinity of this segment
                    foreach (SegmentFrequencyRange existingSegmentRange in segmentFrequenciesInVicinity)
                    {
                        // Old ranges are removed before the new ones are added, since the new
                        // ranges would otherwise compare equal to them and Add would throw.
                        m_LookupTable.Remove(existingSegmentRange);
                    }

                    // Update the list with the new segments
                    foreach (SegmentFrequencyRange newSegmentRange in segmentFrequenciesToAdd)
                    {
                        m_LookupTable.Add(newSegmentRange, newSegmentRange.Segments);
                    }
                }
            }
        }




        /// <summary>
        /// Private class that is a key into the sortedlist of SweepSegmentInfo lists that represent all overlaping segments.
        /// </summary>
        private class SegmentFrequencyRange : IComparable<SegmentFrequencyRange>, IEqualityComparer<SegmentFrequencyRange> 
        {
            private double m_StartFrequency;
            public double StartFrequency
            {
                get { return m_StartFrequency; }
            }

            private double m_StopFrequency;
            public double StopFrequency
            {
                get { return m_StopFrequency; }
            }

            private List<SweepSegmentInfo> m_Segments;
            public IList<SweepSegmentInfo> Segments
            {
                get { return m_Segments; }
            }

            public SegmentFrequencyRange(double startFreqIn, double stopFreqIn)
            {
                m_StartFrequency = startFreqIn;
                m_StopFrequency = stopFreqIn;
                m_Segments = new List<SweepSegmentInfo>();
            }

            /// <summary>
            /// Add additional segments to this object.
            /// </summary>
            /// <param name="segments"></param>
            public void AddSegments(IList<SweepSegmentInfo> segments)
            {
                m_Segments.AddRange(segments);
            }


            /// <summary>
            /// Add a new segment to this object.
            /// </summary>
            /// <param name="segment"></param>
            public void AddSegment(SweepSegmentInfo segment)
            {
                m_Segments.Add(segment);
            }

            /// <summary>
            /// Ordering for SortedList: a point equals any range containing it, ranges entirely
            /// below or above sort by position, and partial overlaps order by start then stop.
            /// </summary>
            public int CompareTo(SegmentFrequencyRange other)
            {
                // Zero-width arguments are the lookup keys used by GetSegments and IndexOfKey.
                if (other.StartFrequency == other.StopFrequency)
                {
                    if (other.StartFrequency >= m_StartFrequency && other.StopFrequency <= m_StopFrequency)
                    {
                        return 0;
                    }
                }
                if (m_StartFrequency == m_StopFrequency)
                {
                    if (m_StartFrequency >= other.StartFrequency && m_StopFrequency <= other.StopFrequency)
                    {
                        return 0;
                    }
                }

                // Touching ranges such as 1-3 and 3-5 do not pass this test because 3 is not below
                // 3; they fall through and order by start frequency.
                if (m_StopFrequency < other.m_StartFrequency)
                {
                    return -1;
                }
                else if (m_StartFrequency > other.m_StopFrequency)
                {
                    return 1;
                }
                else if (m_StartFrequency < other.m_StartFrequency)
                {
                    return -1;
                }
                else if (m_StopFrequency > other.m_StopFrequency)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }

            // IEqualityComparer stuff below here
            #region Equality Comparer
            public bool Equals(SegmentFrequencyRange band1, SegmentFrequencyRange band2)
            {
                // Exact equality of both end points, stricter than CompareTo, which also treats a
                // contained point as equal.
                return (band1.m_StartFrequency == band2.m_StartFrequency && band1.m_StopFrequency == band2.m_StopFrequency);
            }

            public override bool Equals(object obj)
            {
                return Object.Equals(this, obj);
            }

            public override int GetHashCode()
            {
                return GetHashCode(this);
            }

            /// <summary>
            /// Compares ranges and returns whether or not an equals sign is true.
            /// </summary>
            /// <param name="band1"></param>
            /// <param name="band2"></param>
            /// <returns>Whether or not equals is true</returns>
            public static bool operator ==(SegmentFrequencyRange band1, SegmentFrequencyRange band2)
            {
                return (band1.m_StartFrequency == band2.m_StartFrequency && band1.m_StopFrequency == band2.m_StopFrequency);
            }

            /// <summary>
            /// Compares ranges and returns whether or not a not equals sign is true.
            /// </summary>
            /// <param name="band1"></param>
            /// <param name="band2"></param>
            /// <returns>Whether or not not equals is true</returns>
            public static bool operator !=(SegmentFrequencyRange band1, SegmentFrequencyRange band2)
            {
                return !(band1 == band2);
            }

            public int GetHashCode(SegmentFrequencyRange band)
            {
                return band.m_StopFrequency.GetHashCode() | band.m_StopFrequency.GetHashCode();
            }
            #endregion
        }
    }
}
