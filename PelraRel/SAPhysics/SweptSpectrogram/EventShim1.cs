using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptSpectrogram
{
    /// <summary>
    /// The EventShim1 allows to mask the output buffer index argument from the calling side.
    /// </summary>
    public class EventShim1 : PhysicsResultShim1
    {
        /// <summary>
        /// Shared by every instance, and every per-buffer counter array and ready flag array is
        /// sized from it.
        /// </summary>
        private static int m_NumTraces = 3;
        private int m_OutputBufferIndex; // Holds a unique integer for each output buffer.
        /// <summary>
        /// Static, so all shims in the process share one table keyed by output buffer index; shims
        /// created with the same index share one counter array.
        /// </summary>
        private static System.Collections.Generic.Dictionary<int, int[]> m_ReceivedDataCountTable = new System.Collections.Generic.Dictionary
        <int, int[]>();
        // Stores the counts of results being emitted from the Physics side.
        private bool[] m_ReadyToSend;
        /// <summary>
        /// Holds exactly the one handler passed to the constructor; invoking it with no handler
        /// throws.
        /// </summary>
        private CompleteEventHandler m_CompleteEvent;

        public delegate void SendRemoteDataToDataDelegate(double[] data);

        public delegate void SendRemoteDataFloatToDataFloatDelegate(float[] data);
        /// <summary>
        /// Constructor for the shim for shim creation as the event being added is added with a +=.
        /// </summary>
        private EventShim1(CompleteEventHandler completeEvent)
        {
            // The field starts null, so after this += it holds only this handler.
            m_CompleteEvent += completeEvent;
            // Shims made without an index all land on index 0 and share its counter array.
            m_OutputBufferIndex = 0;
            m_ReadyToSend = new bool[m_NumTraces];
            // Replaces a stored array whose length differs from the trace count, so an existing
            // index always ends with an array of that length.
            SetupCounterHashTable(m_ReceivedDataCountTable, m_NumTraces, m_OutputBufferIndex);
        }

        /// <summary>
        /// Constructor for the shim for shim creation with index as the event being added is added with a +=.
        /// </summary>
        private EventShim1(CompleteEventHandler completeEvent, int index)
        {
            m_CompleteEvent += completeEvent;
            m_OutputBufferIndex = index;
            m_ReadyToSend = new bool[m_NumTraces];
            SetupCounterHashTable(m_ReceivedDataCountTable, m_NumTraces, m_OutputBufferIndex);
        }

        /// <summary>
        ///  Will transfer data from the physics library to a separate process though an event
        /// </summary>
        /// <param name="sender">void*, from native library. Should be the GCHandle of the
        /// physics library.</param>
        /// <param name="outputs"></param>
        public void CompleteEventShim(object sender, object outputs)
        {
            // Forwards the arguments unchanged; if the handler throws, the exception reaches the
            // native caller.
            m_CompleteEvent(sender, outputs);
        }

        /// <summary>
        /// Create an EventShim that can call an output buffered event with the buffer index
        /// masked from the calling side.
        /// </summary>
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);

            // The returned delegate keeps the shim alive; the caller gets no reference to the shim
            // itself.
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        /// <summary>
        /// Create an EventShim that can call an output buffered event with the buffer index
        /// masked from the calling side.
        /// </summary>
        public static CompleteEventHandler Create(CompleteEventHandler target, int index)
        {
            // The index picks the counter array in the shared table; it never reaches the handler,
            // so it stays hidden from the caller.
            EventShim1 shim = new EventShim1(target, index);

            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        /// <summary>
        /// Get the received data counter array for this output buffer, creating it if needed.
        /// </summary>
        /// <returns>The counter array of this output buffer.</returns>
        private int[] GetCounterArray()
        {
            // Also adds an entry if one was never created for this index, and the new array is
            // sized to the trace count.
            if (!m_ReceivedDataCountTable.ContainsKey(m_OutputBufferIndex))
            {
                m_ReceivedDataCountTable.Add(m_OutputBufferIndex, new int[m_NumTraces]);
            }

            return m_ReceivedDataCountTable[m_OutputBufferIndex];
        }

        /// <summary>
        ///  Set up the counterTable so that each unique output buffer index is represented.
        /// </summary>
        /// <param name="index">The ouputBufferIndex from the physics library</param>
        private void SetupCounterHashTable(System.Collections.Generic.Dictionary<int, int[]> receivedDataCount, int length, int index)
        {
            if (!receivedDataCount.ContainsKey(index))
            {
                receivedDataCount.Add(index, new int[length]);
            }
            else
            {
                // An existing array of the right length is kept along with its counts; only a size
                // mismatch resets it to zeros.
                if (receivedDataCount[index].Length != length)
                {
                    receivedDataCount.Remove(index);
                    receivedDataCount.Add(index, new int[length]);
                }
            }
        }

        /// <summary>
        ///  Verify that all count for all output traces of this buffer are ready.
        /// </summary>
        /// <returns>The value of AllReadyToSend</returns>
        private bool AllReadyToSend()
        {
            // With zero traces the loop never runs and the result is true.
            bool retVal = true;

            for(int i = 0; i < m_NumTraces;i++)
            {
                // The result is true only when every trace flag is set; one false flag makes it
                // false.
                retVal &= m_ReadyToSend[i];
            }

            return retVal;
        }

        /// <summary>
        /// Reset readyToSend for all traces.
        /// </summary>
        private void ResetReadyToSend()
        {
            for(int i = 0; i < m_NumTraces;i++)
            {
                m_ReadyToSend[i] = false;
            }
        }

        /// <summary>
        /// Set readyToSend for all traces.
        /// </summary>
        private void SetReadyToSend()
        {
            for(int i = 0; i < m_NumTraces;i++)
            {
                m_ReadyToSend[i] = true;
            }
        }  
    }
}
