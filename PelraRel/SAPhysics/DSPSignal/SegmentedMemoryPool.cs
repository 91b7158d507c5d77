/*
 * Hands out arrays of one element type from an ArrayManager and keeps at most one current segment
 * per pool. Allocate reuses that segment when the requested size matches. Otherwise it returns the
 * segment to the manager, removes it from the global allocation list, and takes a new one. An
 * array obtained earlier therefore belongs to the pool only until a different size is requested.
 */
using System;
using PelraRel.Physics;
using PelraRel.Common.MemoryManager;

namespace PelraRel.SAPhysics.DSPSignal
{
    public class SegmentedMemoryPool<T> : IMemoryPool where T : struct
    {

        #region Variables
        public ArrayManager<T> m_SegmentManager;
        DataType m_DataType;
        ArraySegmentEx<T> m_CurrentSegment;

        #endregion

        #region Constructors
        public SegmentedMemoryPool(ArrayManager<T> segmentManager)
        {
            // The element type maps to its DataType, and any type other than int, float, double or
            // ulong throws before the manager is checked.
            if (typeof(T) == typeof(int))
            {
                m_DataType = DataType.Int;
            }
            else if (typeof(T) == typeof(float))
            {
                m_DataType = DataType.Float;
            }
            else if (typeof(T) == typeof(double))
            {
                m_DataType = DataType.Double;
            }
            else if (typeof(T) == typeof(ulong))
            {
                m_DataType = DataType.UInt64;
            }
            else
            {
                m_DataType = DataType.Invalid;
                throw new Exception("SegmentedMemoryPool.SegmentedMemoryPool() - Data type is not supported. Use int, float, or double");
            }

            if (segmentManager == null)
            {
                throw new Exception("SegmentedMemoryPool.SegmentedMemoryPool() - Segment manager is null");
            }
            m_SegmentManager = segmentManager;
            m_CurrentSegment = null;
        }
        #endregion

        #region IMemoryPool

        public DataType DataType
        {
            get { return m_DataType; }
        }

        /// <summary>
        /// Gives -1 until a segment has been allocated.
        /// </summary>
        public int CurrentSegmentOffset
        {
            get
            {
                int returnValue = -1;
                if (m_CurrentSegment != null)
                {
                    returnValue = m_CurrentSegment.InnerLowerBound;
                }

                return returnValue;
            }
        }

        public ArraySegmentEx<T> CurrentSegment
        {
            get { return m_CurrentSegment; }
        }

        /// <summary>
        /// The returned array is the manager's whole inner array, so callers must start at
        /// newBufferOffset; for a segment beginning at 100, element 0 of the allocation is array
        /// index 100.
        /// </summary>
        public Array Allocate(int size, out int newBufferOffset)
        {
            T[] returnValue = null;
            if (m_CurrentSegment != null)
            {
                // A matching length with a live inner array returns the current segment as it is,
                // without clearing it.
                if ((m_CurrentSegment.Length == size) && (m_CurrentSegment.InnerArray() != null))
                {
                    returnValue = m_CurrentSegment.InnerArray();
                    newBufferOffset = m_CurrentSegment.InnerLowerBound;
                    return returnValue;
                }
                else
                {
                    // The old segment is cleared in the manager and taken off the allocation list
                    // before a replacement is requested.
                    m_SegmentManager.ClearSegment(m_CurrentSegment);
                    MemoryManager.RemoveFromAllocationList<T>(m_CurrentSegment);
                }
            }

            // To save time, only allocate a new buffer if it's a different size from the current buffer
            // Don't bother trying to allocate smaller segments to save space
            m_CurrentSegment = m_SegmentManager.GetSegment(size);
            MemoryManager.AddToAllocationList<T>(m_CurrentSegment);

            returnValue = m_CurrentSegment.InnerArray();
            newBufferOffset = m_CurrentSegment.InnerLowerBound;

            return returnValue;
        }


        #endregion
    }
}
