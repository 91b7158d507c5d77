/*
 * Builds IDataBuffer objects for the supported element types, either by taking storage from an
 * IMemoryPool, whose own DataType picks the element type, or by making plain arrays of a DataType
 * the caller names. The single-size overloads return one DataBuffer<T>, and the overloads that
 * take sizes wrap three DataBuffer<T> parts in a MergedDataBuffer<T>. A pooled single buffer keeps
 * its pool and can be resized, the three pooled parts share one allocation and are fixed, and
 * array-backed buffers each own a new array. A null pool or fewer than three sizes throws, and a
 * data type with no case returns null.
 */
using System;
using PelraRel.Physics;
using PelraRel.Common.MemoryManager;

namespace PelraRel.SAPhysics.DSPSignal
{
    /// <summary>
    /// Builds single or three-part buffers, either from a memory pool or from freshly made arrays.
    /// </summary>
    public sealed class DataBufferFactory
    {
        #region Public static functions

        /// <summary>
        /// The caller picks only the size, and the pool's DataType picks the element type. Each
        /// cast assumes Allocate returns an array of that type; any other array type makes the cast
        /// throw InvalidCastException.
        /// </summary>
        public static IDataBuffer Create(int size, IMemoryPool memoryPool)
        {
            IDataBuffer returnValue = null;

            // This check comes before the switch, so a missing pool throws here and is never
            // reported as a null return.
            if (memoryPool == null)
            {
                throw new Exception("DataBufferFactory.Create() - Memory pool is null");
            }

            // Each case's Allocate call sets this through the out parameter. The 0 is kept only
            // when no case matches, and it is then unused.
            int newBufferOffset = 0;
            switch (memoryPool.DataType)
            {
                case DataType.Double:
                    // Example: size 50 with a pool offset of 16 wraps the returned array so that
                    // the buffer's elements are indexes 16 to 65.
                    double[] newDoubleBuffer = (double[])memoryPool.Allocate(size, out newBufferOffset);
                    // The buffer is marked resizable and keeps the pool it came from. Its data
                    // starts at the offset the pool returns, not at 0.
                    returnValue = new DataBuffer<double>(newDoubleBuffer, size, newBufferOffset, true, memoryPool);
                    break;

                case DataType.Float:
                    float[] newFloatBuffer = (float[])memoryPool.Allocate(size, out newBufferOffset);
                    returnValue = new DataBuffer<float>(newFloatBuffer, size, newBufferOffset, true, memoryPool);
                    break;

                case DataType.Int:
                    int[] newIntBuffer = (int[])memoryPool.Allocate(size, out newBufferOffset);
                    returnValue = new DataBuffer<int>(newIntBuffer, size, newBufferOffset, true, memoryPool);
                    break;

                case DataType.UInt64:
                    ulong[] newUIntBuffer = (ulong[])memoryPool.Allocate(size, out newBufferOffset);
                    returnValue = new DataBuffer<ulong>(newUIntBuffer, size, newBufferOffset, true, memoryPool);
                    break;

            }
            // A data type not handled above gives back null instead of throwing.
            return returnValue;
        }

        /// <summary>
        /// All three parts are cut from one pooled allocation of size0+size1+size2 elements and
        /// laid out one after another. Example: sizes 100, 20 and 20 with pool offset 8 put the
        /// parts at 8, 108 and 128.
        /// </summary>
        public static IDataBuffer Create(int[] sizes, IMemoryPool memoryPool)
        {
            IDataBuffer returnValue = null;

            if (memoryPool == null)
            {
                throw new Exception("DataBufferFactory.Create() - Memory pool is null");
            }

            // This check runs before anything is taken from the pool, so a bad size list allocates
            // nothing.
            if (sizes == null || sizes.Length < 3)
            {
                // Only the first three sizes are used, and any extra entries are ignored.
                throw new Exception("DataBufferFactory.Create() - Need size specification for all three internal buffers");
            }

            DataBuffer<double> doubleBuffer = null;
            DataBuffer<float> floatBuffer = null;
            DataBuffer<int> intBuffer = null;
            DataBuffer<ulong> uIntBuffer = null;

            int newBufferOffset = 0;

            int size0 = sizes[0];
            int size1 = sizes[1];
            int size2 = sizes[2];

            // The three parts take one request. Sizes 100, 20 and 20 ask the pool for 140
            // elements, and the parts then divide that range.
            int totalSize = size0 + size1 + size2;

            switch (memoryPool.DataType)
            {
                case DataType.Double:
                    double[] newDoubleBuffer = (double[])memoryPool.Allocate(totalSize, out newBufferOffset);
                    // The parts share one array, so they are marked non-resizable and are given no
                    // pool reference. Resizing any single part would break the contiguous layout.
                    doubleBuffer = new DataBuffer<double>(newDoubleBuffer, size0, newBufferOffset, false);
                    // Each part's Length is its own size and its offset starts where the previous
                    // part ends, so the parts share newDoubleBuffer without overlapping.
                    DataBuffer<double> doubleDifBuffer1 = new DataBuffer<double>(newDoubleBuffer, size1, newBufferOffset + size0, false);
                    DataBuffer<double> doubleDifBuffer2 = new DataBuffer<double>(newDoubleBuffer, size2, newBufferOffset + size0 + size1, false);
                    // The MergedDataBuffer constructor checks again that the three parts share one
                    // DataType that matches T. The new object starts with part 0 as its active
                    // part.
                    returnValue = new MergedDataBuffer<double>(doubleBuffer, doubleDifBuffer1, doubleDifBuffer2);
                    break;

                case DataType.Float:
                    float[] newFloatBuffer = (float[])memoryPool.Allocate(totalSize, out newBufferOffset);
                    floatBuffer = new DataBuffer<float>(newFloatBuffer, size0, newBufferOffset, false);
                    DataBuffer<float> floatDifBuffer1 = new DataBuffer<float>(newFloatBuffer, size1, newBufferOffset + size0, false);
                    DataBuffer<float> floatDifBuffer2 = new DataBuffer<float>(newFloatBuffer, size2, newBufferOffset + size0 + size1, false);
                    returnValue = new MergedDataBuffer<float>(floatBuffer, floatDifBuffer1, floatDifBuffer2);
                    break;

                case DataType.Int:
                    int[] newIntBuffer = (int[])memoryPool.Allocate(totalSize, out newBufferOffset);
                    intBuffer = new DataBuffer<int>(newIntBuffer, size0, newBufferOffset, false);
                    DataBuffer<int> intDifBuffer1 = new DataBuffer<int>(newIntBuffer, size1, newBufferOffset + size0, false);
                    DataBuffer<int> intDifBuffer2 = new DataBuffer<int>(newIntBuffer, size2, newBufferOffset + size0 + size1, false);
                    returnValue = new MergedDataBuffer<int>(intBuffer, intDifBuffer1, intDifBuffer2);
                    break;

                case DataType.UInt64:
                    ulong[] newUIntBuffer = (ulong[])memoryPool.Allocate(totalSize, out newBufferOffset);
                    uIntBuffer = new DataBuffer<ulong>(newUIntBuffer, size0, newBufferOffset, false);
                    DataBuffer<ulong> uIntDifBuffer1 = new DataBuffer<ulong>(newUIntBuffer, size1, newBufferOffset + size0, false);
                    DataBuffer<ulong> uIntDifBuffer2 = new DataBuffer<ulong>(newUIntBuffer, size2, newBufferOffset + size0 + size1, false);
                    returnValue = new MergedDataBuffer<ulong>(uIntBuffer, uIntDifBuffer1, uIntDifBuffer2);
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Each buffer gets its own new array starting at offset 0. UInt64 is not handled in this
        /// overload, so it returns null.
        /// </summary>
        public static IDataBuffer Create(int size, DataType dataType)
        {
            IDataBuffer returnValue = null;

            // There is no pool here, so the caller's dataType picks the case directly. A size of 0
            // gives an empty array, and a negative size makes the array creation throw
            // OverflowException.
            switch (dataType)
            {
                case DataType.Double:
                    // The buffer is marked resizable like the pooled one but gets no pool
                    // reference, because the array was made here and did not come from a pool.
                    returnValue = new DataBuffer<double>(new double[size], size, 0, true);
                    break;

                case DataType.Float:
                    returnValue = new DataBuffer<float>(new float[size], size, 0, true);
                    break;

                case DataType.Int:
                    returnValue = new DataBuffer<int>(new int[size], size, 0, true);
                    break;

            }
            return returnValue;
        }

        /// <summary>
        /// Each part gets its own separate array here, unlike the pooled overload. UInt64 returns
        /// null.
        /// </summary>
        public static IDataBuffer Create(int[] sizes, DataType dataType)
        {
            IDataBuffer returnValue = null;

            // The sizes are the only input checked here, because there is no pool to check.
            if (sizes == null || sizes.Length < 3)
            {
                throw new Exception("DataBufferFactory.Create() - Need size specification for all three internal buffers");
            }

            switch (dataType)
            {
                case DataType.Double:
                    // These locals are declared in the Double section. C# scopes them to the whole
                    // switch block, which is why the Float and Int sections assign them without
                    // declaring them again.
                    int size0 = sizes[0];
                    int size1 = sizes[1];
                    int size2 = sizes[2];

                    // Sizes 100, 20 and 20 make three separate arrays of 100, 20 and 20 elements.
                    // Each part starts at offset 0 and is marked resizable, because no part shares
                    // its array with another.
                    DataBuffer<double> doubleBuffer = new DataBuffer<double>(new double[size0], size0, 0, true);
                    DataBuffer<double> doubleDifBuffer1 = new DataBuffer<double>(new double[size1], size1, 0, true);
                    DataBuffer<double> doubleDifBuffer2 = new DataBuffer<double>(new double[size2], size2, 0, true);
                    // The parts use separate arrays, but the merged buffer still reports itself as
                    // not resizable. Its Resize always returns false.
                    returnValue = new MergedDataBuffer<double>(doubleBuffer, doubleDifBuffer1, doubleDifBuffer2);
                    break;

                case DataType.Float:
                    size0 = sizes[0];
                    size1 = sizes[1];
                    size2 = sizes[2];

                    DataBuffer<float> floatBuffer = new DataBuffer<float>(new float[size0], size0, 0, true);
                    DataBuffer<float> floatDifBuffer1 = new DataBuffer<float>(new float[size1], size1, 0, true);
                    DataBuffer<float> floatDifBuffer2 = new DataBuffer<float>(new float[size2], size2, 0, true);
                    returnValue = new MergedDataBuffer<float>(floatBuffer, floatDifBuffer1, floatDifBuffer2);
                    break;

                case DataType.Int:
                    size0 = sizes[0];
                    size1 = sizes[1];
                    size2 = sizes[2];

                    DataBuffer<int> intBuffer = new DataBuffer<int>(new int[size0], size0, 0, true);
                    DataBuffer<int> intDifBuffer1 = new DataBuffer<int>(new int[size1], size1, 0, true);
                    DataBuffer<int> intDifBuffer2 = new DataBuffer<int>(new int[size2], size2, 0, true);
                    returnValue = new MergedDataBuffer<int>(intBuffer, intDifBuffer1, intDifBuffer2);
                    break;

            }
            return returnValue;
        }
        #endregion
   }
}
