using System;
using PelraRel.Common.MemoryManager;

namespace PelraRel.Physics
{
    /// <summary>
    /// A slice taken from a pool manager that hands itself back to that manager when disposed, so
    /// it can be used in a using block instead of being tracked per thread.
    /// </summary>
    public sealed class DisposableArraySegmentEx<T> : IDisposable
    {
        private ArrayManager<T> m_Manager;

        public DisposableArraySegmentEx(ArrayManager<T> manager, ArraySegmentEx<T> segment)
        {
            m_Manager = manager;
            Segment = segment;
        }

        /// <summary>The slice of the pool; it must not be used after Dispose.</summary>
        public ArraySegmentEx<T> Segment { get; private set; }

        /// <summary>Returns the slice to its manager. A second call does nothing.</summary>
        public void Dispose()
        {
            if (m_Manager != null)
            {
                m_Manager.ClearSegment(Segment);
                m_Manager = null;
            }
        }
    }
}
