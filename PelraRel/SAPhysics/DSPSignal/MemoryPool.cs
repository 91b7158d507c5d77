using System;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.DSPSignal
{
	/// <summary>
	/// Base memory pool that simple passes allocate to the new operator
	/// </summary>
	/// <typeparam name="T">data type of allocation</typeparam>
	public class MemoryPool<T> : IMemoryPool where T : struct
    {
		/// <summary>
		/// Only int, float and double are supported; any other type throws once the type has been
		/// recorded as Invalid.
		/// </summary>
		public MemoryPool()
        {
            if (typeof(T) == typeof(int))
                m_DataType = DataType.Int;
            else if (typeof(T) == typeof(float))
                m_DataType = DataType.Float;
            else if (typeof(T) == typeof(double))
                m_DataType = DataType.Double;
            else
            {
                m_DataType = DataType.Invalid;
                throw new Exception("MemoryPool.MemoryPool() - Data type is not supported. Use int, float, or double");
            }
        }

        /// <summary>
        /// The data type
        /// </summary>
        public DataType DataType
        {
            get { return m_DataType; }
        }

        /// <summary>
        /// Allocate the element array
        /// </summary>
        /// <param name="size">number of elements to allocate</param>
        /// <param name="newBufferOffset">The offset into the buffer where the array of size "size" begins</param>
        /// <returns>the newly allocated buffer</returns>
        public Array Allocate(int size, out int newBufferOffset)
		{
            // Every allocation is a new, separate array with the data starting at index 0. Nothing
            // is reused, so the offset returned is always 0.
            T[] newBuffer = new T[size];
			newBufferOffset = 0;

            return newBuffer;
        }

        private DataType m_DataType;
	}
}
