/*
 * Describes an inclusive slice range [first, last] taken from either the spectrogram or the PvT
 * fields of capture metadata. It also holds a spill-over count that extends EndingSlice but not
 * LastSlice. CompareTo orders spectrogram ranges before PvT ranges, then orders by first slice and
 * then by last slice, so instances can serve as sorted keys.
 */
using System;

namespace HADS.SigAcq
{
    /// <summary>
    /// A class that holds the range of slices covered by a set of (spectrogram) slice metadata
    /// </summary>
    public class RtsaCaptureRange : IComparable<RtsaCaptureRange>
    {
        private long m_First;
        private long m_Last;
        private long m_SpillOver;
        private bool m_IsSpectrum;

        public RtsaCaptureRange(RtsaCaptureInfo info, bool useSpectrum)
        {
            m_IsSpectrum = useSpectrum;
            if (m_IsSpectrum)
            {
                m_First = info.FirstSpectrogramSlice;
                // A slice count of 0 gives Last = First - 1, an empty range that no slice index
                // can fall inside.
                m_Last = info.FirstSpectrogramSlice + info.NumSpectrogramSlices - 1;
                m_SpillOver = info.SpectrogramSlicesSpillOver;
            }
            else
            {
                m_First = info.FirstPvTSlice;
                m_Last = info.FirstPvTSlice + info.NumPvTSlices - 1;
                m_SpillOver = info.PvTSlicesSpillOver;
            }
        }

        /// <summary>
        /// Ranges built this way carry no spill-over, so EndingSlice equals LastSlice.
        /// </summary>
        public RtsaCaptureRange( uint first, uint last, bool useSpectrum)
        {
            m_First = first;
            m_Last = last;
            m_SpillOver = 0;
            m_IsSpectrum = useSpectrum;
        }

        public long FirstSlice
        {
            get { return m_First; }
        }

        public long LastSlice
        {
            get { return m_Last; }
        }

        /// <summary>
        /// Example: last 99 with spill-over 5 gives 104.
        /// </summary>
        public long EndingSlice
        {
            get { return m_Last + m_SpillOver; }
        }

        // Replaces the current range with the supplied values
        public void Trim(long newFirst, long newLast)
        {
            // Spill-over and kind are left as they were; only the two ends change.
            m_First = newFirst;
            m_Last = newLast;
        }

        public bool IsSpectrum
        {
            get { return m_IsSpectrum; }
        }

        /// <summary>
        /// Two ranges compare equal only when first, last and kind all match; spill-over is
        /// ignored. In a SortedList, adding a second range with the same ends and kind throws on
        /// the duplicate key.
        /// </summary>
        public int CompareTo(RtsaCaptureRange other)
        {
            int status = 0;
            if (this.m_First == other.m_First &&
                this.m_Last == other.m_Last &&
                this.m_IsSpectrum == other.m_IsSpectrum)
            {
                status = 0;
            }
            else
            {
                if(this.m_IsSpectrum==true && other.m_IsSpectrum == false)
                {
                    return -1;
                }
                else if(this.m_IsSpectrum==false && other.m_IsSpectrum==true)
                {
                    return +1;
                }
                else
                {
                    if (this.m_First < other.m_First)
                    {
                        return -1;
                    }
                    else if (this.m_First > other.m_First)
                    {
                        return 1;
                    }
                    else
                    {
                        // Equal last slices cannot reach here, because full equality was handled
                        // above, so this only separates a smaller last from a larger one.
                        if (this.m_Last < other.m_Last)
                        {
                            return -1;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }
            }

            return status;
        }
    }
}
