using PelraRel.Physics.Logging;
using System;
using System.Diagnostics;

namespace PelraRel.SAPhysics.DSPSignal
{
    /// <summary>
    /// Signal abstract base class
    /// </summary>
    public abstract class Signal
    {
        /// <summary>
        /// A signal with no buffer and no pool; the first Resize or CreateMergedBuffer creates both
        /// from DefaultDataType.
        /// </summary>
        public Signal()
        {
            m_Data = null;
            m_MemoryPool = null;
            m_NumberOfPoints = 0;
        }

        public Signal(int numPoints)
        {
            // The buffer is sized in elements, so each point takes DataElementsPerPoint of them;
            // for example 512 points at 2 elements per point need 1024 elements.
            int elementsNeeded = numPoints * DataElementsPerPoint;
            m_Data = DataBufferFactory.Create(elementsNeeded, DefaultDataType);
            m_MemoryPool = m_Data.MemoryPool;
            m_NumberOfPoints = numPoints;
        }

        /// <summary>
        /// Stores the pool but allocates nothing until Resize or CreateMergedBuffer is called.
        /// </summary>
        public Signal(IMemoryPool memoryPool)
        {
            m_Data = null;
            m_MemoryPool = memoryPool;
            m_NumberOfPoints = 0;
        }

        public Signal(int numPoints, IMemoryPool memoryPool)
        {
            int elementsNeeded = numPoints * DataElementsPerPoint;
            m_Data = DataBufferFactory.Create(elementsNeeded, memoryPool);
            m_MemoryPool = memoryPool;
            m_NumberOfPoints = numPoints;
        }

        public Signal(int numPoints, IDataBuffer dataBuffer)
        {
            if (dataBuffer == null)
                throw new Exception("Signal.Signal() - Data buffer is null");
            m_Data = dataBuffer;
            m_MemoryPool = dataBuffer.MemoryPool;
            // The point count is capped at what the buffer holds; for example numPoints 600 on a
            // 1000-element buffer at 2 elements per point gives 500.
            m_NumberOfPoints = Math.Min(numPoints, dataBuffer.Length / DataElementsPerPoint);
        }

        public abstract Signal Clone();

        /// <summary>
        /// Data buffer
        /// </summary>
        public IDataBuffer Data
        {
            get { return m_Data; }
        }

        /// <summary>
        /// Number of points in the signal
        /// </summary>
        public int NumberOfPoints
        {
            get
            {
                return m_NumberOfPoints;
            }
            set
            {
                // Without a buffer the count is forced to 0. Otherwise requests above capacity are
                // capped, and nothing here rejects negative values.
                if (m_Data == null)
                    m_NumberOfPoints = 0;
                else
                {
                    int maxNumberOfPoints = m_Data.Length / DataElementsPerPoint;
                    m_NumberOfPoints = value > maxNumberOfPoints ? maxNumberOfPoints : value;
                }
            }
        }

        /// <summary>
        /// Off by default, so copying between buffers of different element types is refused unless
        /// this is set.
        /// </summary>
        public bool AllowCopyTypeConversion
        {
            get { return m_AllowCopyTypeConversion; }
            set { m_AllowCopyTypeConversion = value; }
        }

        /// <summary>
        /// Create a multiple level (slice) buffer using each new segment dimension - construction: segment_0 --> segment_N-1 (from left
        /// to right in memory, segment number increasing to the right.
        /// </summary>
        /// <param name="numPoints">array of n-dimension number of points (number of rows in each buffer level)</param>
        /// <returns>Success or failure</returns>
        public virtual bool CreateMergedBuffer(int[] numPoints)
        {
            bool success = true;

            // Each level's point count is turned into elements so the factory can lay the levels
            // out one after another in a single buffer.
            int[] elementsNeeded = new int[numPoints.Length];
            for (int index = 0; index < elementsNeeded.Length; index++)
                elementsNeeded[index] = numPoints[index] * DataElementsPerPoint;

            // With no pool yet, the factory picks one for DefaultDataType and the signal keeps it
            // for later allocations.
            if (m_MemoryPool == null)
            {
                m_Data = DataBufferFactory.Create(elementsNeeded, DefaultDataType);
                m_MemoryPool = m_Data.MemoryPool;
            }
            else
                m_Data = DataBufferFactory.Create(elementsNeeded, m_MemoryPool);

            // The signal reports the first level's point count as its length. An empty array
            // throws here after the buffer has already been replaced.
            m_NumberOfPoints = numPoints[0];

            return success;
        }

        /// <summary>
        /// Resize the buffer
        /// </summary>
        /// <param name="numPoints">New size to resize to in points</param>
        /// <returns>true if it was resized successfully, false otherwise</returns>
        public virtual bool Resize(int numPoints)
        {
            bool success = true;
            int elementsNeeded = numPoints * DataElementsPerPoint;

            // The first call creates the buffer at the requested size. Later calls go through
            // DataBuffer.Resize, which only grows and loses the old contents when it does.
            if (m_Data == null)
            {
                if (m_MemoryPool == null)
                {
                    m_Data = DataBufferFactory.Create(elementsNeeded, DefaultDataType);
                    m_MemoryPool = m_Data.MemoryPool;
                }
                else
                    m_Data = DataBufferFactory.Create(elementsNeeded, m_MemoryPool);
                m_NumberOfPoints = numPoints;
            }
            else
            {
                success = m_Data.Resize(elementsNeeded);
                // When resize is refused, the point count falls back to what the existing buffer
                // holds rather than the requested size.
                m_NumberOfPoints = success ? numPoints : m_Data.Length / DataElementsPerPoint;
            }

            return success;
        }

        /// <summary>
        /// Zero a section of the signal
        /// </summary>
        /// <param name="offset">Point (data structure) offset where the signal will be zeroed</param>
        /// <param name="len">Number of points of the signal to be zeroed</param>
        public virtual void Zero(int offset, int len)
        {
            if (m_Data == null)
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.Zero() - destination buffer is null");
            else
				m_Data.Zero(offset * DataElementsPerPoint, len * DataElementsPerPoint);
        }

        /// <summary>
        /// Copy the signal from the source
        /// </summary>
        /// <param name="source">signal to copy from</param>
        /// <returns>true if the copy succeeded, false otherwise</returns>
        public virtual bool CopyFrom(Signal source)
        {
            bool success = true;

            // The same object is success with nothing to do; a missing buffer on either side is
            // traced and reported as failure.
            if (this == source)
            {
                //nothing to do - the same signal
            }
            else if (m_Data == null || source.m_Data == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source or destination buffer is null");
                success = false;
            }
            else if (!m_AllowCopyTypeConversion && m_Data.DataType != source.m_Data.DataType)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source data type does not match destination data type");
                success = false;
            }
            else
            {
                // Only the smaller of the two point counts is copied, and the destination's point
                // count shrinks to match.
                int destinationElementsNeeded = m_NumberOfPoints * DataElementsPerPoint;
                int sourceElementsNeeded = source.m_NumberOfPoints * source.DataElementsPerPoint;
                int len = Math.Min(destinationElementsNeeded, sourceElementsNeeded);
                // The result of the buffer copy is ignored here, so this method still reports
                // success when the copy itself did nothing.
                m_Data.CopyFrom(source.m_Data, len);
                m_NumberOfPoints = len / DataElementsPerPoint;
            }

            return success;
        }

        /// <summary>
        /// Copy the signal from the source
        /// </summary>
        /// <param name="source">buffer to copy from</param>
        /// <returns>true if the copy succeeded, false otherwise</returns>
        public virtual bool CopyFrom(IDataBuffer source, int numPoints)
        {
            return CopyFrom(source, 0, numPoints);
        }

        /// <summary>
        /// Copy the signal from the source
        /// </summary>
        /// <param name="source">buffer to copy from</param>
		/// <param name="startPoint">starting point in the source buffer</param>
		/// <param name="numPoints">number of data points</param>
        /// <returns>true if the copy succeeded, false otherwise</returns>
        public virtual bool CopyFrom(IDataBuffer source, int startPoint, int numPoints)
        {
            bool success = true;

            if (m_Data == null || source == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source or destination buffer is null");
                success = false;
            }
            else if (!m_AllowCopyTypeConversion && m_Data.DataType != source.DataType)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source data type does not match destination data type");
                success = false;
            }
            else
            {
                int destinationElementsNeeded = m_NumberOfPoints * DataElementsPerPoint;
                // Source length is in elements while numPoints is in points, so both are compared
                // in elements; startPoint is subtracted from what the source has left.
                int sourceElementsNeeded = Math.Min(source.Length - startPoint * DataElementsPerPoint, numPoints * DataElementsPerPoint);
                int len = Math.Min(destinationElementsNeeded, sourceElementsNeeded);
                // startPoint is turned into an element offset in the source buffer.
                m_Data.CopyFrom(source, startPoint * DataElementsPerPoint, len);
                m_NumberOfPoints = len / DataElementsPerPoint;
            }

            return success;
        }

        /// <summary>
        /// Copy the signal from the source
        /// </summary>
        /// <param name="source">Double buffer to copy from</param>
        /// <param name="numPoints">Number of points to copy</param>
        /// <returns>true if the copy succeeded, false otherwise</returns>
        public virtual bool CopyFrom(double[] source, int numPoints)
        {
            bool success = true;

            if (m_Data == null || source == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source or destination buffer is null");
                success = false;
            }
            else if (m_Data.DataType != DataType.Double)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source data type does not match destination data type");
                success = false;
            }
            else
            {
                int destinationElementsNeeded = m_NumberOfPoints * DataElementsPerPoint;
                int sourceElementsNeeded = Math.Min(source.Length, numPoints * DataElementsPerPoint);
                int len = Math.Min(destinationElementsNeeded, sourceElementsNeeded);
                // Copies into the data window at its current offset, so a segmented buffer
                // receives the data in its current segment.
                Array.Copy(source, 0, m_Data.Buffer, m_Data.Offset, len);
                m_NumberOfPoints = len / DataElementsPerPoint;
            }

            return success;
        }

        /// <summary>
        /// Copy the signal from the source
        /// </summary>
		/// <param name="source">Float buffer to copy from</param>
		/// <param name="numPoints">Number of points to copy</param>
		/// <returns>true if the copy succeeded, false otherwise</returns>
		public virtual bool CopyFrom(float[] source, int numPoints)
        {
            bool success = true;

            if (m_Data == null || source == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source or destination buffer is null");
                success = false;
            }
            else if (m_Data.DataType != DataType.Float)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source data type does not match destination data type");
                success = false;
            }
            else
            {
                int destinationElementsNeeded = m_NumberOfPoints * DataElementsPerPoint;
                int sourceElementsNeeded = Math.Min(source.Length, numPoints * DataElementsPerPoint);
                int len = Math.Min(destinationElementsNeeded, sourceElementsNeeded);
                Array.Copy(source, 0, m_Data.Buffer, m_Data.Offset, len);
                m_NumberOfPoints = len / DataElementsPerPoint;
            }

            return success;
        }

        /// <summary>
        /// Copy the signal from the source
        /// </summary>
		/// <param name="source">Int buffer to copy from</param>
		/// <param name="numPoints">Number of points to copy</param>
		/// <returns>true if the copy succeeded, false otherwise</returns>
		public virtual bool CopyFrom(int[] source, int numPoints)
        {
            bool success = true;

            if (m_Data == null || source == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source or destination buffer is null");
                success = false;
            }
            else if (m_Data.DataType != DataType.Int)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.CopyFrom() - Source data type does not match destination data type");
                success = false;
            }
            else
            {
                int destinationElementsNeeded = m_NumberOfPoints * DataElementsPerPoint;
                int sourceElementsNeeded = Math.Min(source.Length, numPoints * DataElementsPerPoint);
                int len = Math.Min(destinationElementsNeeded, sourceElementsNeeded);
                Array.Copy(source, 0, m_Data.Buffer, m_Data.Offset, len);
                m_NumberOfPoints = len / DataElementsPerPoint;
            }

            return success;
        }

		/// <summary>
		/// Assign the buffer
		/// </summary>
		/// <param name="buffer">data buffer</param>
		/// <param name="numPoints">number of points in the buffer</param>
		/// <returns>True if the assignment succeeded, false otherwise</returns>
		public virtual bool AssignDataBuffer(IDataBuffer buffer, int numPoints)
        {
            bool success = true;

            if (buffer == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.AssignDataBuffer() - Buffer is null");
                success = false;
            }
            else
            {
                // The point count is capped at the buffer's capacity. The signal then holds this
                // buffer and its pool by reference, without copying.
                numPoints = Math.Min(numPoints, buffer.Length / DataElementsPerPoint);
                m_Data = buffer;
                m_MemoryPool = buffer.MemoryPool;
                m_NumberOfPoints = numPoints;
            }

            return success;
        }

		/// <summary>
		/// Assign the double buffer
		/// </summary>
		/// <param name="buffer">data buffer</param>
		/// <param name="numPoints">number of data points</param>
		/// <returns>True if the assignment succeeded, false otherwise</returns>
		public virtual bool AssignDataBuffer(double[] buffer, int numPoints)
        {
            bool success = true;

            if (buffer == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.AssignDataBuffer() - Buffer is null");
                success = false;
            }
            else
            {
                numPoints = Math.Min(numPoints, buffer.Length / DataElementsPerPoint);
                // The array is wrapped in place, so later writes to it by the caller show up in
                // the signal. Resizing is allowed and would move the data into a new array from a
                // plain pool.
                m_Data = new DataBuffer<double>(buffer, numPoints * DataElementsPerPoint, 0, true);
                m_MemoryPool = m_Data.MemoryPool;
                m_NumberOfPoints = numPoints;
            }

            return success;
        }

		/// <summary>
		/// Assign the float buffer
		/// </summary>
		/// <param name="buffer">data buffer</param>
		/// <param name="numPoints">number of data points</param>
		/// <returns>True if the assignment succeeded, false otherwise</returns>
		public virtual bool AssignDataBuffer(float[] buffer, int numPoints)
        {
            bool success = true;

            if (buffer == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.AssignDataBuffer() - Buffer is null");
                success = false;
            }
            else
            {
                numPoints = Math.Min(numPoints, buffer.Length / DataElementsPerPoint);
                m_Data = new DataBuffer<float>(buffer, numPoints * DataElementsPerPoint, 0, true);
                m_MemoryPool = m_Data.MemoryPool;
                m_NumberOfPoints = numPoints;
            }

            return success;
        }

		/// <summary>
		/// Assign the int buffer
		/// </summary>
		/// <param name="buffer">data buffer</param>
		/// <param name="numPoints">number of data points</param>
		/// <returns>True if the assignment succeeded, false otherwise</returns>
		public virtual bool AssignDataBuffer(int[] buffer, int numPoints)
        {
            bool success = true;

            if (buffer == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Signal.AssignDataBuffer() - Buffer is null");
                success = false;
            }
            else
            {
                numPoints = Math.Min(numPoints, buffer.Length / DataElementsPerPoint);
                m_Data = new DataBuffer<int>(buffer, numPoints * DataElementsPerPoint, 0, true);
                m_MemoryPool = m_Data.MemoryPool;
                m_NumberOfPoints = numPoints;
            }

            return success;
        }

        /// <summary>
        /// Abstract property for concrete classes to specify the number of data elements per point
        /// </summary>
        internal abstract int DataElementsPerPoint
        { 
            // The number of array elements one point takes up; every point and element conversion
            // in this class multiplies or divides by it.
            get; 
        }

        /// <summary>
        /// Abstract property for concrete classes to specify the default data type used when a buffer is declared
        /// but assigned later via the DataBufferFactory()
        /// </summary>
        protected abstract DataType DefaultDataType
        {
            // Element type used when this class has to create a buffer itself because no pool or
            // buffer was supplied.
            get;
        }

        /// <summary>
        /// Data buffer (buffer and data type)
        /// </summary>
        protected IDataBuffer m_Data;

        /// <summary>
        /// Memory pool from which to allocate and deallocate memory
        /// </summary>
        protected IMemoryPool m_MemoryPool;

        /// <summary>
        /// Number of points in the signal
        /// </summary>
        protected int m_NumberOfPoints;

        /// <summary>
        /// Whether to allow the source and destination buffers to be of different types
        /// </summary>
        protected bool m_AllowCopyTypeConversion;
    }
}
