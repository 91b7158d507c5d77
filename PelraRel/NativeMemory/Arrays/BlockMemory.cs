using System;
using System.Runtime.InteropServices;

namespace PelraRel.NativeMemory.Arrays
{
    /*
        BUFFER
         ___________________________________________________________________|___________________________________
        |                                                                   |                                  |
        |                                                                   |                                  |
        |                                                                   |                                  |
        |               ARRAY                        |          ARRAY       |           ARRAY                  |
        |          1st sampling instance             | 2nd sampling instance|    3rd sampling instance         |
        |_________________________________________________________________________________________________________|
         ___________________________________
        |                                   |               MAX_SIGNAL_LENGTH * sizeof(double)
        |  RealSignal       -   double      |
        |___________________________________|
        |                                   |
        |  TxImSignal       -   double      |
        |___________________________________|
        |                                   |
        |  TxReSignal       -   double      |
        |___________________________________|
        |                                   |
        |  RxImSignal       -   double      |
        |___________________________________|
        |                                   |
        |  RxReSignal       -   double      |
        |___________________________________|
        | ...........                       |

     */

    /// <summary>
    /// This class allocates buffer for managing independent 'blocks'. i.e. when we want to organize a large buffer as a table of instance objects.
    /// Instances read and write memory through the arrays returned by <see cref="ArrayAt(long)"/>.
    /// </summary>
    [Serializable]
    public class BlockMemory<T> : IDisposable
    {
        private IntPtr _arrayHandle;
        private int _elementCount;
        private int _typeSize;
        private unsafe void* _unmanagedArray;

        private long _blockCount = 0;

        private readonly object _syncRoot = new Object();

        // have we proven that the block is still allocated and valid?
        public bool IsValid { get; set; } = true;


        internal enum ArrayType
        {
            DoubleType,
            FloatType,
            IntegerType,
            ShortType
        }

        internal ArrayType TypeOfArray { get; private set; }

        // memory of the entire allocation
        public long SizeInBytes { get { return _blockCount * _elementCount * TypeSize; } }

        /// <summary>
        /// creates a new block comprising (<paramref name="numArrays"/> X <paramref name="numElementsInEachArray"/>)
        /// </summary>
        /// <param name="numArrays">i.e. the number of instances to be managed in this memory</param>
        /// <param name="numElementsInEachArray">how many elements to be allocated in each Block?</param>
        public BlockMemory(long numArrays, int numElementsInEachArray)
        {
            _blockCount = numArrays;
            _elementCount = numElementsInEachArray;
            // The slot table must exist before Initialize runs, because CreateArrays fills it in
            // place.
            _subBlocks = new NativeArray<T>[numArrays];
            // This calls the virtual CreateAnArray during construction, so an override runs before
            // the derived constructor body and must not rely on fields that body sets.
            Initialize();
        }

        private void InitTypeSize()
        {
            var t = typeof(T);
            if (t == typeof(double))
            {
                TypeOfArray = ArrayType.DoubleType;
            }
            else if (t == typeof(float))
            {
                TypeOfArray = ArrayType.FloatType;
            }
            else if (t == typeof(int))
            {
                TypeOfArray = ArrayType.IntegerType;
            }
            else if (t == typeof(short))
            {
                TypeOfArray = ArrayType.ShortType;
            }
            else
            {
                // This is raised the first time TypeSize is read, which happens inside Allocate,
                // so an unsupported type fails before any memory is reserved.
                throw new NotSupportedException(
                    $"BlockMemory<{t.Name}> is not a supported type.");
            }

            // All supported types are primitives, so the marshalled size equals the element size:
            // 8, 4, 4 or 2 bytes.
            _typeSize = Marshal.SizeOf(t);
        }

        private void Initialize()
        {
            Allocate();
            CreateArrays();
        }

        /// <summary>
        /// Utility function that gets the length the type in bytes
        /// </summary>
        public int TypeSize
        {
            get
            {
                // Zero means the size has not been computed yet; the first read also sets
                // TypeOfArray.
                if (_typeSize == 0)
                {
                    InitTypeSize();
                }

                return _typeSize;
            }
        }

        private NativeArray<T>[] _subBlocks;

        /// <summary>
        /// retrieves the <see cref="NativeArray{T}"/> at the specified index
        /// </summary>
        /// <param name="arrayIndex"></param>
        /// <returns></returns>
        /// <exception cref="IndexOutOfRangeException"></exception>
        public NativeArray<T> ArrayAt(long arrayIndex)
        {
            // After disposal the count is 0, so every index is rejected here.
            if ((arrayIndex < 0) || (arrayIndex >= _blockCount))
                throw new IndexOutOfRangeException(string.Format(
                    "arrayIndex ({0}) must be 0 <= arrayIndex < {1}", arrayIndex, _blockCount));

            var nativeArray = _subBlocks[arrayIndex];
            if (nativeArray == null)
                throw new NullReferenceException(string.Format(
                    "array does not exist at index {0}", arrayIndex));

            return nativeArray;
        }

        private unsafe void CreateArrays()
        {
            long index;
            for (index = 0; index < _blockCount; index++)
            {
                // Index is long, so the product is computed in 64 bits. With 1024 doubles per
                // array, index 2 starts at 2 × 8 × 1024 = 16384 bytes, so the arrays sit back to
                // back without gaps or overlap.
                var offset = index * TypeSize * _elementCount;
                var ptr = (IntPtr) ((_arrayHandle.ToInt64() + offset));

                _subBlocks[index] = CreateAnArray(ptr, _elementCount);
            }
        }

        /// <summary>
        /// this virtual function allows you to create sub-classes and return custom arrays
        /// such as DoubleArray
        /// </summary>
        /// <param name="ptr"></param>
        /// <param name="numElements"></param>
        /// <returns></returns>
        protected virtual NativeArray<T> CreateAnArray(IntPtr ptr, int numElements)
        {
            return new NativeArray<T>(ptr, numElements);
        }

        /// <summary>
        /// allocate this object's memory.
        /// </summary>
        private unsafe void Allocate()
        {
            lock (_syncRoot)
            {
                // Reading SizeInBytes also triggers the element-type check. For 3 arrays of 1024
                // doubles it requests 3 × 1024 × 8 = 24576 bytes.
                _unmanagedArray = HeapMemory.AllocateMemory(SizeInBytes);
            }

            // A null result leaves the handle zero and aborts construction, so no arrays are
            // created over a missing buffer.
            if (((IntPtr) _unmanagedArray) == IntPtr.Zero)
            {
                _arrayHandle = IntPtr.Zero;
                throw new OutOfMemoryException(
                    String.Format("failed to allocate native memory. SizeInBytes={0}", SizeInBytes));
            }

            _arrayHandle = new IntPtr(_unmanagedArray);
        }


        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Dispose this object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(Boolean disposing)
        {
            // Repeated calls do nothing once the memory has been released.
            if (IsDisposed)
                return;

            // Sub-arrays are managed objects that may already be finalized when this runs from the
            // finalizer, so they are only disposed on the explicit path. The native block is freed
            // on both paths.
            if (disposing)
            {
                IsValid = false;
                if (_subBlocks != null)
                {
                    foreach (var array in _subBlocks)
                    {
                        array?.Dispose();
                    }

                    _subBlocks = null;
                }
            }

            Free();

            IsDisposed = true;
        }

        /// <summary>
        /// Free the block's memory
        /// </summary>
        private unsafe void Free()
        {
            lock (_syncRoot)
            {
                // Once freed, the pointer is null and this branch is skipped, so the block is
                // never released twice.
                if (((IntPtr) _unmanagedArray) != IntPtr.Zero)
                {
                    HeapMemory.Free(_unmanagedArray);

                    _unmanagedArray = null;
                    // Resetting the count makes SizeInBytes report 0 and makes ArrayAt reject
                    // every index.
                    _blockCount = 0;
                    _arrayHandle = IntPtr.Zero;
                }
            }
        }

        ~BlockMemory()
        {
            Dispose(false);
        }
    }
}
