/*
 * Presents up to three DataBuffer<T> objects of one type, a main buffer and two DIF buffers, as a
 * single IDataBuffer that reads through a selected slot. CurrentBuffer picks that slot on each
 * call: a thread-local choice set through ThreadBuffer wins, otherwise the shared ActiveBuffer
 * applies. This lets different threads look at different slots of the same object. Length, Offset,
 * Buffer, Complex and Zero follow the selection, while DataType, MemoryPool and GetBuffer do not.
 * The object cannot be resized, and segment access is refused.
 */
using System;

using PelraRel.Physics;
using PelraRel.Common.MemoryManager;
using System.Threading;

namespace PelraRel.SAPhysics.DSPSignal
{
    public class MergedDataBuffer<T> : IMergedDataBuffer, IDataBuffer where T : struct
	{
        #region Variables

        /// <summary>
        /// Slot 0 holds the main buffer and slots 1 and 2 hold the DIF buffers; any slot may be
        /// null.
        /// </summary>
        private DataBuffer<T>[] m_Buffers;
        private DataType m_DataType;
        private uint m_ActiveBuffer;
        private ThreadLocal<int> m_ThreadBuffer;

        #endregion

        #region Constructors

        public MergedDataBuffer(DataBuffer<T> mainBuffer, DataBuffer<T> firstDIFBuffer, DataBuffer<T> secondDIFBuffer)
        {
            m_Buffers = new DataBuffer<T>[3];
            m_ActiveBuffer = 0;

            m_Buffers[0] = mainBuffer;
            m_Buffers[1] = firstDIFBuffer;
            m_Buffers[2] = secondDIFBuffer;

            // The data type comes from the first non-null slot, and any later slot with a
            // different type makes construction throw.
            for (int i = 0; i < 3; i++)
            {
                if (m_Buffers[i] != null)
                {
                    if (m_DataType == DataType.Invalid)
                    {
                        m_DataType = m_Buffers[i].DataType;
                    }
                    else if (m_DataType != m_Buffers[i].DataType)
                    {
                        throw new Exception("Mixed buffer types not supported in MergedDataBuffer");
                    }
                }
            }

            // Each thread starts at -1, meaning it has no slot of its own, so the shared
            // ActiveBuffer is used.
            m_ThreadBuffer = new ThreadLocal<int>(() => -1);

            // For int, float, double and ulong, T must agree with the buffers' data type; for
            // example, T of int over Float buffers throws here.
            if ((typeof(T) == typeof(int) && m_DataType != DataType.Int) ||
                (typeof(T) == typeof(float) && m_DataType != DataType.Float) ||
                (typeof(T) == typeof(double) && m_DataType != DataType.Double) ||
                (typeof(T) == typeof(ulong) && m_DataType != DataType.UInt64))
            {
                m_DataType = DataType.Invalid;
                throw new Exception("DataBuffer.DataBuffer() - Data type is not supported. Use int, float, or double");
            }
        }
       
        #endregion

        #region IDataBuffer

        /// <summary>
        /// The clone is built over the same three DataBuffer objects, so writes through either
        /// object reach the same buffers; the clone starts at slot 0 with no per-thread selections.
        /// </summary>
        public IDataBuffer Clone()
        {
            return new MergedDataBuffer<T>(m_Buffers[0], m_Buffers[1], m_Buffers[2]);
        }

        public void Zero(int offset, int len)
        {
            m_Buffers[CurrentBuffer()].Zero(offset, len);
        }

        public bool CopyFrom(IDataBuffer source, int numPoints)
        {
            return CopyFrom(source, 0, numPoints);
        }

        /// <summary>
        /// A data type mismatch makes the return value false, but the copy below still runs.
        /// </summary>
        public bool CopyFrom(IDataBuffer source, int start, int numPoints)
        {
            bool success = true;

            if (m_DataType != source.DataType)
            {
                success = false;
            }

            // Handle the three different types of amplitude storage
            if (source.GetType() == typeof(MergedDataBuffer<T>))
            {
                // Works slot by slot. A null source slot clears ours. If our slot is empty, it
                // gets a new DataBuffer over the source's array, at the source offset plus start
                // and with the source's full Length. Otherwise the points are copied into our
                // existing buffer.
                MergedDataBuffer<T> mergedSource = source as MergedDataBuffer<T>;
                for (int i = 0; i < 3; i++)
                {
                    if (mergedSource.m_Buffers[i] == null)
                    {
                        m_Buffers[i] = null;
                        continue;
                    }

                    if (m_Buffers[i] == null)
                    {
                        m_Buffers[i] = new DataBuffer<T>(mergedSource.m_Buffers[i].TypedBuffer, mergedSource.m_Buffers[i].Length, mergedSource.m_Buffers[i].Offset + start, false);
                    }
                    else
                    {
                        m_Buffers[i].CopyFrom(mergedSource.m_Buffers[i], start, numPoints);
                    }
                }
            }
            else
            {
                // Any other kind of source only feeds slot 0, through the same three cases; slots
                // 1 and 2 are left as they were.
                if (source.Buffer == null)
                {
                    m_Buffers[0] = null;
                }
                else if (m_Buffers[0] == null)
                {
                    m_Buffers[0] = new DataBuffer<T>((T[])source.Buffer, source.Length, source.Offset + start, false);
                }
                else
                {
                    m_Buffers[0].CopyFrom(source, start, numPoints);
                }
            }
            return success;
        }

        public bool Resize(int size)
        {
            // MergedDataBuffer can NEVER be resized!
            return false;
        }

        /// <summary>
        /// Example: with ActiveBuffer at 0, a thread that set ThreadBuffer to 2 gets slot 2 while
        /// every other thread gets slot 0; setting it back to -1 returns that thread to
        /// ActiveBuffer.
        /// </summary>
        private int CurrentBuffer()
        {
            int currentThreadBuffer = m_ThreadBuffer.Value;
            int currentDefaultBuffer = (int)m_ActiveBuffer;
            if (currentThreadBuffer != -1)
            {
                currentDefaultBuffer = currentThreadBuffer;
            }
            return currentDefaultBuffer;
        }

        /// <summary>
        /// Reads a slot directly and ignores both selections; because the index is unsigned, only
        /// values of 3 and above are rejected.
        /// </summary>
        public IDataBuffer GetBuffer(uint which)
        {
            if (which < 3)
            {
                return m_Buffers[which];
            }
            else
            {
                throw new ArgumentOutOfRangeException();
            }
        }
        #endregion

        #region Public Properties

        public IComplexData<double> Complex
        {
            get { return m_Buffers[CurrentBuffer()].Complex; }
        }

        public ArraySegmentEx<double> CurrentDoubleSegment
        {
            get { throw new InvalidOperationException("Not supported on MergedDataBuffer"); }
        }

        public ArraySegmentEx<float> CurrentFloatSegment
        {
            get { throw new InvalidOperationException("Not supported on MergedDataBuffer"); }
        }

        public bool AllowResize
        {
            get { return false; }
        }

        /// <summary>
        /// Offset, Length and Buffer report 0, 0 and null when the selected slot is empty.
        /// </summary>
        public int Offset
        {
            get 
            {
                int returnValue = 0;
                int bufferIndex = CurrentBuffer();
                if (m_Buffers[bufferIndex] != null)
                {
                    returnValue = m_Buffers[bufferIndex].Offset;
                }
                return returnValue;
            }
        }

        public int Length
        {
            get 
            {
                int returnValue = 0;
                int bufferIndex = CurrentBuffer();
                if (m_Buffers[bufferIndex] != null)
                {
                    returnValue = m_Buffers[bufferIndex].Length;
                }
                return returnValue;
            }
        }

        public DataType DataType
        {
            get { return m_DataType; }
        }

        /// <summary>
        /// Returns the pool of the first non-null slot, checking 0, 1 and 2 in order whatever slot
        /// is selected, or null when all slots are empty.
        /// </summary>
        public IMemoryPool MemoryPool
        {
            get
            {
                for (int i = 0; i < m_Buffers.Length; ++i)
                {
                    if (m_Buffers[i] != null)
                    {
                        return m_Buffers[i].MemoryPool;
                    }
                }

                return null;
            }
        }


        public System.Array Buffer
        {
            get 
            {
                System.Array returnValue = null;

                var bufferIndex = CurrentBuffer();
                if (m_Buffers[bufferIndex] != null)
                {
                    returnValue = m_Buffers[bufferIndex].Buffer;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Changing this moves, at once, every thread that has no selection of its own.
        /// </summary>
        public uint ActiveBuffer
        {
            get { return m_ActiveBuffer; }
            set
            {
                if (value >= 3)
                {
                    throw new ArithmeticException("Only three buffers available");
                }

                m_ActiveBuffer = value;
            }
        }

        /// <summary>
        /// Only values of 3 and above are rejected; -1 clears this thread's selection.
        /// </summary>
        public int ThreadBuffer
        {
            get { return m_ThreadBuffer.Value; }
            set
            {
                if (value >= 3)
                {
                    throw new ArithmeticException("Only three buffers available");
                }

                m_ThreadBuffer.Value = value;
            }
        }
        #endregion
    }
}
