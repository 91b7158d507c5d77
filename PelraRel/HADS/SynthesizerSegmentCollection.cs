using System;
using System.Collections.Generic;

namespace HADS
{
    /// <summary>
    /// Groups sweep segments by SynthSegmentType, keeping one set per type in order of first
    /// appearance, and tracks one set as current for stepping.
    /// </summary>
    public class SynthesizerSegmentCollection : IEnumerable<IList<SweepSegmentInfo>>
    {
        #region Private Classes
        /// <summary>
        /// This class holds segments belonging to one synthesizer
        /// </summary>
        private class SynthesizerSegments
        {
            #region Member Data

            private List<SweepSegmentInfo> m_Segments;
            private int m_MinIndex;
            private int m_MaxIndex;

            private TypeOfSynthesizerSegment m_SynthType;

            #endregion

            #region Properties

            public TypeOfSynthesizerSegment SyntheSizerType
            {
                get { return m_SynthType; }
            }

            public int MinIndex
            {
                get
                {
                    return m_MinIndex;
                }
            }

            public int NumSegments
            {
                get
                {
                    return m_Segments.Count;
                }
            }

            public IList<SweepSegmentInfo> Segments
            {
                get
                {
                    return m_Segments;
                }
            }
            #endregion

            #region Constructors

            public SynthesizerSegments()
            {
                m_Segments = new List<SweepSegmentInfo>();
                // MaxValue and MinValue make the range empty, so Contains(int) is false until the
                // first Add.
                m_MinIndex = int.MaxValue;
                m_MaxIndex = int.MinValue;
            }


            public SynthesizerSegments(TypeOfSynthesizerSegment typeOfSynth)
            {
                m_Segments = new List<SweepSegmentInfo>();
                m_SynthType = typeOfSynth;
                m_MinIndex = int.MaxValue;
                m_MaxIndex = int.MinValue;
            }

            public SynthesizerSegments(int minIndex, int maxIndex)
            {
                m_Segments = new List<SweepSegmentInfo>();
                m_MinIndex = minIndex;
                m_MaxIndex = maxIndex;
            }

            #endregion

            
            #region Public Methods

            /// <summary>
            /// Adding a new segment to the collection
            /// </summary>
            public void Add(SweepSegmentInfo newSegment, int index)
            {
                m_Segments.Add(newSegment);
                // The range only widens; indexes need not be contiguous, so Contains(int) can be
                // true for an index no segment holds.
                if (index < m_MinIndex)
                {
                    m_MinIndex = index;
                }
                if (index > m_MaxIndex)
                {
                    m_MaxIndex = index;
                }
            }


            /// <summary>
            /// Checks if this synthesizer segment set contains a segment with index
            /// </summary>
            public bool Contains(int index)
            {
                // Range test only: for indexes 3 and 7 added, index 5 also returns true.
                if ((m_MinIndex <= index) && (m_MaxIndex >= index))
                {
                    return true;
                }
                return false;
            }


            /// <summary>
            /// Checks if this is the synthesizer with the same type
            /// </summary>
            public bool Contains(TypeOfSynthesizerSegment synthType)
            {
                bool contains = false;
                if (m_SynthType == synthType)
                {
                    contains = true;
                }
                return contains;
            }
            #endregion
        }

        #endregion

        #region Member Data

        private List<SynthesizerSegments> m_SynthSegmentCollection;

        /// <summary>
        /// This is the index of the synthesizer segment set currently being stepped
        /// </summary>
        private int m_CurrentSynthSegmentCollection = 0;

        private int m_NumberOfSynthsInCollection;
        #endregion

        #region Properties


        /// <summary>
        /// Number of synthesizer segment sets in this collection
        /// </summary>
        public int Count
        {
            get { return m_SynthSegmentCollection.Count; }
        }


        /// <summary>
        /// Minimum index of the currently selected synthesizer segment sets in the collection
        /// </summary>
        public int MinIndexOfCurrentCollection
        {
            get
            {
                // Throws when the collection is empty, because m_CurrentSynthSegmentCollection
                // stays 0 with no sets.
                return m_SynthSegmentCollection[m_CurrentSynthSegmentCollection].MinIndex;
            }
        }


        /// <summary>
        /// Return the num segments in all synthesizer segment sets
        /// </summary>
        public int TotalSegmentCount
        {
            get
            {
                int total = 0;
                foreach (SynthesizerSegments segments in m_SynthSegmentCollection)
                {
                    total += segments.Segments.Count;
                }
                return total;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Selects the synthesizer segment set holding the specified segment as current
        /// </summary>
        public void CurrentSynthSelection(SweepSegmentInfo segment)
        {
            // Selection is left unchanged when no set holds the segment.
            for (int i = 0; i < m_SynthSegmentCollection.Count; i++)
            {
                IList<SweepSegmentInfo> segments = m_SynthSegmentCollection[i].Segments;
                if (segments.Contains(segment))
                {
                    this.m_CurrentSynthSegmentCollection = i;
                    return;
                }
            }
        }


        /// <summary>
        /// Selects the synthesizer segment set containing the index as current
        /// </summary>
        public void CurrentSynthSelection(int index)
        {
            // The first set whose index range covers the index wins, so overlapping ranges resolve
            // to the earlier set.
            for (int i = 0; i < m_SynthSegmentCollection.Count; i++)
            {
                SynthesizerSegments segments = m_SynthSegmentCollection[i];
                if (segments.Contains(index))
                {
                    this.m_CurrentSynthSegmentCollection = i;
                    return;
                }
            }
        }


        /// <summary>
        /// Returns the specified segment from the currently selected synthesizer segment set
        /// </summary>
        public SweepSegmentInfo CurrentSynthSegment(int index, bool useMinIndexScale = true)
        {
            SweepSegmentInfo seg = null;
            if (useMinIndexScale)
            {
                // Converts a global segment index to a list position: with MinIndex 10, index 12
                // gives position 2. This assumes the set holds consecutive indexes in ascending
                // order; otherwise the position is wrong or out of range.
                seg = m_SynthSegmentCollection[m_CurrentSynthSegmentCollection].Segments[index - MinIndexOfCurrentCollection];
            }
            else
            {
                // Here index is already a position within the current set's list.
                seg = m_SynthSegmentCollection[m_CurrentSynthSegmentCollection].Segments[index];
            }
            return seg;
        }


        /// <summary>
        /// This function reference search for a segment using index and returns
        /// the synthesizer segment set
        /// </summary>
        public IList<SweepSegmentInfo> GetSynthesizerSegments(int index)
        {
            // Returns null when no set's range covers the index.
            IList<SweepSegmentInfo> segments = null;
            foreach (SynthesizerSegments synthSegments in m_SynthSegmentCollection)
            {
                if (synthSegments.Contains(index))
                {
                    segments = synthSegments.Segments;
                    break;
                }
            }
            return segments;
        }

        #endregion


        #region Constructors
        /// <summary>
        /// Constructs synthesizer sets using the supplied segment collection
        /// </summary>
        public SynthesizerSegmentCollection(IList<SweepSegmentInfo> segments)
        {

            m_SynthSegmentCollection = new List<SynthesizerSegments>();
            // An empty or null input leaves no sets; Count is 0 and m_NumberOfSynthsInCollection
            // keeps its default.
            if (segments == null || segments.Count < 1)
            {
                // No segments to use
                return;
            }

            m_NumberOfSynthsInCollection = 0;

            IList<TypeOfSynthesizerSegment> segmentTypesDefined = new List<TypeOfSynthesizerSegment>();
            // First pass creates one set per distinct type, so set order follows the first
            // occurrence of each type in the input.
            for (int i = 0; i < segments.Count; i++)
            {
                SweepSegmentInfo segment = segments[i];
                TypeOfSynthesizerSegment synthSegmentType = segment.SynthSegmentType;
                if (!segmentTypesDefined.Contains(synthSegmentType))
                {
                    m_SynthSegmentCollection.Add(new SynthesizerSegments(synthSegmentType));
                    segmentTypesDefined.Add(synthSegmentType);
                    m_NumberOfSynthsInCollection++;
                }
            }

            // Second pass fills the sets, keeping the input order of segments within each set.
            for (int i = 0; i < segments.Count; i++)
            {
                SweepSegmentInfo sweepSegment = segments[i];
                foreach (SynthesizerSegments synthSegments in m_SynthSegmentCollection)
                {
                    if (synthSegments.Contains(sweepSegment.SynthSegmentType))
                    {
                        synthSegments.Add(sweepSegment, sweepSegment.Index);
                    }
                }
            }

            // This is the index of the synthesizer segment set currently being stepped
            m_CurrentSynthSegmentCollection = 0;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the specific synthesizer segment set using its synth type
        /// </summary>
        public IList<SweepSegmentInfo> GetSynthesizerSegments(TypeOfSynthesizerSegment segType)
        {
            // Has no break, so if several sets matched the type the last one would be returned;
            // null when none match.
            IList<SweepSegmentInfo> segments = null;
            foreach (SynthesizerSegments synthSegments in m_SynthSegmentCollection)
            {
                if (synthSegments.Contains(segType))
                {
                    segments = synthSegments.Segments;
                }

            }
            return segments;
        }

        #endregion

        #region Interfaces
        /// <summary>
        /// This uses the IEnumerable interface to return synthesizer segment sets without exposing
        /// the underlying data structure
        /// </summary>
        public System.Collections.Generic.IEnumerator<IList<SweepSegmentInfo>> GetEnumerator()
        {
            // The live lists are handed out, so callers can change the segments, though MinIndex
            // will not follow.
            foreach (SynthesizerSegments segments in m_SynthSegmentCollection)
            {
                yield return segments.Segments;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion Interfaces

    }

}
