namespace HwMgr
{
    /// <summary>
    /// Base class used for asynchronuous read/attempted write.
    /// Keeps track of any data buffer and OVERLAPPED structure
    /// </summary>
    /// <typeparam name="T">The type of data being sent/received</typeparam>
    public class OverlapInfo<T> : OverlapInfoBase
    {
        /// <summary>
        /// Buffer holding the data to be sent / received
        /// </summary>
        private T[] m_DataBuffer;

        public T[] Data { get { return m_DataBuffer; } }

        /// <summary>
        /// Allocate Data Buffer
        /// </summary>
        public void SetupBuffer(T[] buffer, int offset = 0)
        {
            // Releases any pin from a previous call first, so reusing this object never leaves an
            // old buffer pinned.
            CleanupBuffer();
            m_DataBuffer = buffer;
            // The whole array is pinned, but the handle points offset elements in, so a driver
            // given this handle starts at that element.
            m_PinnedObject = new SafePinnedObject(buffer, buffer.Length, offset);
        }

        public override void CleanupBuffer()
        {
            // Closing an already closed handle is skipped; CleanupBuffer may run more than once.
            if (m_PinnedObject != null && !m_PinnedObject.IsClosed)
            {
                m_PinnedObject.Close();
            }

            m_DataBuffer = null;
        }
    }
}
