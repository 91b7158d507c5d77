/*
 * Packages two integers and an int buffer segment for event handlers; all three are set once in
 * the constructor and exposed only through getter-only properties.
 */
using System;
using PelraRel.Common.MemoryManager;

namespace HADS.SigAcq
{
    public class IncrementalUpdateEventArgs : EventArgs
    {

        private int m_IncDataSegment;
        private int m_NewIncrementalBuckets;
        private ArraySegmentEx<int> m_Buffer;

        /// <summary>
        /// Arguments are stored as passed, without any range or null checks.
        /// </summary>
        public IncrementalUpdateEventArgs(int incDataSegment, int newIncrementalBuckets, ArraySegmentEx<int> buffer)
        {
            m_IncDataSegment = incDataSegment;
            m_NewIncrementalBuckets = newIncrementalBuckets;
            m_Buffer = buffer;
        }

        public int IncDataSegment
        {
            get { return m_IncDataSegment; }
        }
        public int NewIncrementalBuckets
        {
            get { return m_NewIncrementalBuckets; }
        }
        public ArraySegmentEx<int> Buffer
        {
            get { return m_Buffer; }
        }

    }
}
