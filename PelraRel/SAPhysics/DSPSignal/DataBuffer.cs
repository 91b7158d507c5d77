using PelraRel.Physics.Logging;
using PelraRel.Common.MemoryManager;
using System;
using System.Diagnostics;

namespace PelraRel.SAPhysics.DSPSignal
{
	/// <summary>
	/// Buffer of specified types to hold data
    /// </summary>
    /// <typeparam name="T">Data type</typeparam>
    public class DataBuffer<T> : IDataBuffer where T : struct
    {
        /// <summary>
        /// Wraps an existing array without copying it; data starts at offset and spans length
        /// elements. Only int, float and double are accepted here, and a plain MemoryPool of the
        /// same type is created for later resizes and clones.
        /// </summary>
        public DataBuffer(T[] buffer, int length, int offset, bool allowResize)
        {
            if (typeof(T) == typeof(int))
                m_DataType = DataType.Int;
            else if (typeof(T) == typeof(float))
                m_DataType = DataType.Float;
            else if (typeof(T) == typeof(double))
                m_DataType = DataType.Double;
			else
            {
                // The type is recorded as Invalid before throwing, so the failure reason is
                // visible on the field while debugging.
                m_DataType = DataType.Invalid;
                throw new Exception("DataBuffer.DataBuffer() - Data type is not supported. Use int, float, or double");
            }

            if (buffer == null)
				throw new Exception("DataBuffer.DataBuffer() - Buffer is null");

			if (buffer.Length < length)
				throw new Exception("DataBuffer.DataBuffer() - Length exceeds size of buffer");

			// An offset equal to buffer.Length is accepted here, which allows an empty window at
			// the end; the pool-taking constructor rejects it.
			if (offset < 0 || offset > buffer.Length)
				throw new Exception("DataBuffer.DataBuffer() - Offset is not within the bounds of the buffer");

			m_Buffer = buffer;
			m_Length = length;
			m_Offset = offset;
			m_AllowResize = allowResize;
            m_MemoryPool = new MemoryPool<T>();
		}

		/// <summary>
		/// Same as the other constructor, but takes the pool to allocate from and also accepts
		/// ulong. The pool's DataType must match T, otherwise Resize and Clone would allocate
		/// arrays that cannot be cast to T[].
		/// </summary>
		public DataBuffer(T[] buffer, int length, int offset, bool allowResize, IMemoryPool memoryPool)
        {
            if (typeof(T) == typeof(int))
                m_DataType = DataType.Int;
            else if (typeof(T) == typeof(float))
                m_DataType = DataType.Float;
            else if (typeof(T) == typeof(double))
                m_DataType = DataType.Double;
            else if (typeof(T) == typeof(ulong))
                m_DataType = DataType.UInt64;
            else
            {
                m_DataType = DataType.Invalid;
                throw new Exception("DataBuffer.DataBuffer() - Data type is not supported. Use int, float, UInt64, or double");
            }

            if (buffer == null)
				throw new Exception("DataBuffer.DataBuffer() - Buffer is null");

			if (buffer.Length < length)
				throw new Exception("DataBuffer.DataBuffer() - Length exceeds size of buffer");

			// Unlike the first constructor, offset must be strictly inside the array, so a
			// zero-length array always fails here.
			if (offset < 0 || offset >= buffer.Length)
				throw new Exception("DataBuffer.DataBuffer() - Offset is not within the bounds of the buffer");
            if (memoryPool == null)
                throw new Exception("DataBuffer.DataBuffer() - Memory pool is null");
            // Resize and Clone cast the pool's Array result to T[], so a pool of another element
            // type would fail at that cast.
            if (memoryPool.DataType != m_DataType)
                throw new Exception("DataBuffer.DataBuffer() - Memory pool data type does not equal buffer data type");

            m_Buffer = buffer;
			m_Length = length;
			m_Offset = offset;
			m_AllowResize = allowResize;
            m_MemoryPool = memoryPool;
        }

        /// <summary>
        /// Get buffer as an 'Array'
        /// </summary>
        public Array Buffer
        {
            get { return m_Buffer; }
        }

        /// <summary>
        /// Get the memory pool
        /// </summary>
        public IMemoryPool MemoryPool
        {
            get { return m_MemoryPool; }
        }

        /// <summary>
        /// Get the data type
        /// </summary>
        public DataType DataType
        {
            get { return m_DataType; }
        }

        /// <summary>
		/// Size of the buffer
		/// </summary>
		public int Length
        {
            get { return m_Length; }
        }

		/// <summary>
		/// Interface to return buffer as complex data (pairs of doubles)
		/// </summary>
		public IComplexData<double> Complex
        {
            // A new wrapper is built on every read; callers that use it in a loop should keep the
            // instance.
            get { return new ComplexData<double, T>(this); }
        }

		/// <summary>
		/// Current segment of a segmented double memory pool
		/// </summary>
		public ArraySegmentEx<double> CurrentDoubleSegment
        {
            get
            {
                // Only a segmented pool has a current segment; a plain pool or one of another
                // element type throws instead of returning an empty segment.
                if (m_MemoryPool is SegmentedMemoryPool<double>)
                    return (m_MemoryPool as SegmentedMemoryPool<double>).CurrentSegment;
                else
                    throw new InvalidOperationException("Not a segmented memory buffer or wrong base generic type");
            }
        }

		/// <summary>
		/// Current segment of a segmented float memory pool
		/// </summary>
		public ArraySegmentEx<float> CurrentFloatSegment
        {
            get
            {
                if (m_MemoryPool is SegmentedMemoryPool<float>)
                    return (m_MemoryPool as SegmentedMemoryPool<float>).CurrentSegment;
                else
                    throw new InvalidOperationException("Not a segmented memory buffer or wrong base generic type");
            }
        }

		/// <summary>
		/// Offset into the buffer for data
		/// </summary>
		public int Offset
        {
            get
            {
                // With a segmented pool the pool owns the position of the data, so the stored
                // offset is refreshed from the pool's current segment on every read. The indexers
                // and copies all go through this property so they follow the segment.
                if (m_MemoryPool is SegmentedMemoryPool<T>)
                {
                    int newOffset = (m_MemoryPool as SegmentedMemoryPool<T>).CurrentSegmentOffset;
                    if (m_Offset != newOffset)
                        m_Offset = newOffset;
                }
                return m_Offset;
            }

        }

		/// <summary>
		/// Can this buffer be resized
		/// </summary>
		public bool AllowResize
        {
            get { return m_AllowResize; }
        }

        /// <summary>
        /// Get the buffer as strongly typed array
        /// </summary>
        public T[] TypedBuffer
        {
            get { return m_Buffer; }
        }

        /// <summary>
		/// Indexor to use this class like its base type
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public T this[int index]
        {
            get
            {
                // Bounds are checked against Length, not the array size, so elements outside the
                // window cannot be reached through this indexer.
                if (index < 0 || index >= Length)
                    throw new IndexOutOfRangeException();
                return m_Buffer[Offset + index];
            }
            set
            {
                if (index < 0 || index >= Length)
                    throw new IndexOutOfRangeException();
                m_Buffer[Offset + index] = value;
            }
        }

        /// <summary>
        /// Treats the buffer as interleaved real/imaginary pairs: point 3 maps to element 6 for the
        /// real part and 7 for the imaginary part. Any other indexer type uses the index unchanged.
        /// No check against Length is made, so only the array bounds limit access.
        /// </summary>
        public T this[int index, IndexerType type]
        {
            get
            {
                switch (type)
                {
                    case IndexerType.ComplexReal:
                        index *= 2;
                        break;
                    case IndexerType.ComplexImaginary:
                        index = index * 2 + 1;
                        break;
                }
                return m_Buffer[Offset + index];
            }
            set
            {
                switch (type)
                {
                    case IndexerType.ComplexReal:
                        index *= 2;
                        break;
                    case IndexerType.ComplexImaginary:
                        index = index * 2 + 1;
                        break;
                }
                m_Buffer[Offset + index] = value;
            }
        }

        /// <summary>
        /// resize the buffer
        /// </summary>
        /// <param name="size">number of elements in the new buffer</param>
        /// <returns>true if the resize was successful, false otherwise</returns>
        public bool Resize(int size)
        {
            bool success = true;

            // Only growing reallocates; asking for the same or a smaller size keeps the buffer and
            // Length and still reports success.
            if (m_Length < size)
            {
                if (m_AllowResize)
                {
                    // The pool replaces the array and sets the new offset. Old contents are not
                    // carried over, so the data must be copied again after a grow.
                    m_Buffer = (T[])m_MemoryPool.Allocate(size, out m_Offset);
                    m_Length = size;
                }
                else
                    success = false;
            }

            return success;
        }

		/// <summary>
		/// Clone this buffer
		/// </summary>
		/// <returns>New instance of this buffer containing the same data</returns>
		public IDataBuffer Clone()
        {
            // Allocates a fresh window from the same pool and then copies this buffer's data into
            // it. The clone shares the pool but not the array. A segmented pool holds one segment,
            // which every buffer from it follows, so that clone takes a plain pool of its own.
            IMemoryPool memoryPool = (m_MemoryPool is SegmentedMemoryPool<T>) ? new MemoryPool<T>() : m_MemoryPool;
            int offset = 0;
            T[] newBuffer = (T[])memoryPool.Allocate(m_Length, out offset);
            DataBuffer<T> dataBuffer = new DataBuffer<T>(newBuffer, m_Length, offset, m_AllowResize, memoryPool);
            dataBuffer.CopyFrom(this, m_Length);

            return dataBuffer;
        }

		/// <summary>
		/// Copy the buffer from an IDataBuffer source.  Buffers can be different types/memory pools
		/// </summary>
		/// <param name="source">buffer from which to copy data</param>
		/// <returns>true if the copy was successful, false if it was not</returns>
		public bool CopyFrom(IDataBuffer source, int numPoints)
        {
            return CopyFrom(source, 0, numPoints);
        }

        /// <summary>
        /// Copy the buffer from an IDataBuffer source.  Buffers can be different types/memory pools
        /// </summary>
        /// <param name="source">buffer from which to copy data</param>
		/// <param name="start">starting element for copying from the source buffer</param>
        /// <returns>true if the copy was successful, false if it was not</returns>
        public bool CopyFrom(IDataBuffer source, int start, int numPoints)
		{
            bool success = true;
            // start counts elements from the source's own offset, so with source offset 10 and
            // start 4 the copy begins at source element 14.
            int sourceElementOffset = source.Offset + start;
            int sourceElementLength = source.Length - start;
			// The copy is limited by this buffer's length, what remains of the source after start,
			// and the request. For example target 100, source 80 with start 30 and request 60
			// copies 50 elements and only logs the shortfall.
			int len = Math.Min(Math.Min(m_Length, sourceElementLength), numPoints);
            if (len != numPoints)
                Debug.WriteLine(string.Format("DataBuffer::CopyFrom - cannot copy all points as requested: target = {0}, source = {1}, requested = {2}",
                    m_Length, sourceElementLength, numPoints));
            // Copying onto itself is treated as success with no work done. The reference test does
            // not catch two buffers that share one array.
            if (this == source)
			{
				// nothing to do, source and destination are the same
			}
            else if (m_Buffer == null || source.Buffer == null || len <= 0)
                success = false;
			else if (m_DataType != source.DataType)
			{
				// need to convert types
				for (int index = 0; index < len; index++)
					m_Buffer[Offset + index] = (T)Convert.ChangeType(source.Buffer.GetValue(sourceElementOffset + index), typeof(T));
			}
			else
			{
                // Equal types allow a single block copy.
                Array.Copy(source.Buffer, sourceElementOffset, m_Buffer, Offset, len);
			}

            return success;
		}

		/// <summary>
		/// Zero a section of the buffer
		/// </summary>
		/// <param name="offset">Data element offset where the memory will be zeroed</param>
		/// <param name="len">Number of data elements to be zeroed</param>
		public void Zero(int offset, int len)
		{
			// A length running past the end of the window is cut at Length; for example offset 90
			// with length 20 on a length-100 buffer clears 10 elements.
			if (offset + len > m_Length)
				len = m_Length - offset;
			// offset is relative to the data window, so it is added to Offset, which follows the
			// current segment for a segmented pool.
			Array.Clear(m_Buffer, Offset + offset, len);
        }

        /// <summary>
        /// Data buffer
        /// </summary>
        private T[] m_Buffer;
		private IMemoryPool m_MemoryPool;
		private DataType m_DataType;
		/// <summary>
		/// Size of the buffer
		/// </summary>
		private int m_Length;

		/// <summary>
		/// Offset in buffer for data
		/// </summary>
		private int m_Offset;

		/// <summary>
		/// Whether the buffer can be reallocated to a different size (new buffer required)
		/// </summary>
		private bool m_AllowResize;
    }
}
