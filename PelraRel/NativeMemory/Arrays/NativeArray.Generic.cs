using PelraRel.HelperUtilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

#pragma warning disable 354

namespace PelraRel.NativeMemory.Arrays
{
    /// <summary>
    /// NativeArray provides a memory abstraction for an array (* for now this wrapper supports only T = int | double | float | short*)
    /// 
    /// <b>Copy Memory</b>
    /// 
    /// NativeArray has methods to copy memory in and out.
    /// 
    /// These are similar to the Array class functions:
    /// 
    /// CopyTo - Copy from the NativeArray to managed array.
    /// 
    /// CopyFrom - Copy from the managed array to the NativeArray.
    /// 
    /// 
    /// <b>Reflection support</b>
    /// 
    /// NativeArray has a .NET reflection style interface. In addition as part of supporting <see cref="System.Collections.IList"/>, there are
    /// .NET style reflection array methods.
    /// 
    /// This allows data to loaded/read in a generic fashion even if the NativeArray type is unknown.
    /// </summary>
    /// <typeparam name="T">must be one of {int, short, double, float}</typeparam>
    [Serializable]
    public class NativeArray<T> : IList<T>, IList, ISerializable, IDisposable
    {
		/// <summary>
		/// One value per supported T. InitTypeSize sets it, and the indexers use it to pick the
		/// pointer type.
		/// </summary>
		internal enum ArrayType { DoubleType, FloatType, IntegerType, ShortType }

		#region Protected variables

		protected readonly object _syncRoot = new object();    // Lock object
		protected unsafe void *_unmanagedArray;               // Pointer to native memory
		protected int _typeSize;                              // Size in bytes of <T>
		protected int _count;                                 // Count of <T> elements
        private IntPtr _arrayHandle;                          // Pointer to the memory as IntPtr
		/// <summary>
		/// Slices registered here are marked invalid and removed on every resize.
		/// </summary>
		protected List<NativeArray<T>>
			  Slices = new List<NativeArray<T>>();            // List of "Slices"

		#endregion Protected variables

		#region Public properties

		/// <summary>
		/// Is the memory still allocated (and by this object).
		/// <para>Used by slices, where you can have memory owned by someone else</para>
		/// </summary>
		public bool IsValid { get; set; } = true;

        /// <summary>
        /// Is the memory owned by this instance.
        /// <para>Used by slices, where the slice might have a pointer to memory owned by someone else</para>
        /// </summary>
        protected bool IsMemoryOwner { get; set; } = true;

		/// <summary>
		/// Should this memory be resizable?
		/// </summary>
		protected bool _isResizable = true;

		/// <summary>
		/// The element type of the array, determined from <typeparamref name="T"/>.
		/// </summary>
		internal ArrayType TypeOfArray { get; private set; }

        /// <summary>
        /// Gets Size in bytes of the array.  <see cref="Length"/>(<see cref="TypeSize"/>)
        /// </summary>
        public int SizeInBytes { get { return _count * TypeSize; } }

		/// <summary>
		/// Gets the Memory Handle (<see cref="IntPtr"/>) for this memory.
		/// </summary>
		public IntPtr Handle
        {
            get { return _arrayHandle; }
        }

		#endregion Public properties

		#region Constructors and Disposers

		/// <summary>
		/// A count of 0 still goes through allocation, because the pointer starts null.
		/// </summary>
		public NativeArray(int count)
		{
			InitTypeSize();
			Initialize(count);
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        public unsafe NativeArray(IntPtr dataPtr, int count)
        {
			if (dataPtr == IntPtr.Zero) throw new ArgumentNullException("dataPtr");
            if (count < 0) throw new ArgumentOutOfRangeException("count", string.Format("count({0}) must be >= 0", count));

            // This wraps memory owned elsewhere. Nothing is allocated, Dispose will not free the
            // block, and a resize to any other count throws.
            IsMemoryOwner = false;    // I.e. this memory block will not be dealocated
            _isResizable = false;     // memory block cannot be resized

            InitTypeSize();

            _count = count;

            _unmanagedArray = dataPtr.ToPointer();
            _arrayHandle = new IntPtr(dataPtr.ToPointer());
        }

        /// <summary>
        /// A protected constructor taht can be used by <see cref="NativeSlice{T}"/>
        /// constructors etc.
        /// </summary>
        protected NativeArray()
		{
			// No memory is allocated; the pointer stays null until a derived constructor sets it.
			InitTypeSize();
		}

		/// <summary>
		/// Implements the ISerializable interface. The GetObjectData function
		/// is called by the serialization framework to extract the object data 
		/// for serialization.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) throw new ArgumentNullException("info");

			// Copy memory block into a managed array that can be serialized
			T[] myArray = new T[_count];
			((ICollection<T>)this).CopyTo(myArray, 0);
			// The key "SerializedArray" must match the one read in GetDeserializedObject.
			info.AddValue("SerializedArray", myArray);
		}

		/// <summary>
		/// Constructor needed by serialization engine.
		/// </summary>
		protected NativeArray(SerializationInfo info, StreamingContext streamContext)
		{
			InitTypeSize();

			T[] myArray;
			GetDeserializedObject(info, out myArray);

			// Resize comes first so the block holds myArray.Length elements before CopyFrom writes
			// them. A new instance has a null pointer, so even an empty array allocates here.
			Resize(myArray.Length);
			CopyFrom(myArray);
		}

		/// <summary>
		/// The GetDeserializedObject function extracts the serialized managed array
		/// of a NativeArray.
		/// </summary>
		private void GetDeserializedObject(SerializationInfo info, out T[] serializedArray)
		{
			if (info == null) throw new ArgumentNullException("info");
			serializedArray = (T[])info.GetValue("SerializedArray", typeof(T[]));
		}

		/// <summary>
		/// Initalize proper type size and set proper generic type of NativeArray based upon generic type of NativeArray invocation
		/// </summary>
		private void InitTypeSize()
		{
			Type currentType = typeof(T);

			// Any other T throws NotSupportedException. Every constructor reaches this, so an
			// unsupported type fails at construction.
			if (currentType == typeof(double))
			{
				TypeOfArray = ArrayType.DoubleType;
			}
			else if (currentType == typeof(float))
			{
				TypeOfArray = ArrayType.FloatType;
			}
			else if (currentType == typeof(int))
			{
				TypeOfArray = ArrayType.IntegerType;
			}
			else if (currentType == typeof(short))
			{
				TypeOfArray = ArrayType.ShortType;
			}
			else
				throw new NotSupportedException("NativeArray<" + currentType.Name + "> is not a supported native array");

			// Marshal.SizeOf gives 8 for double, 4 for float and int, and 2 for short. SizeInBytes
			// and the allocation sizes depend on it.
			_typeSize = Marshal.SizeOf(currentType); // Get type size in bytes
		}

        /// <summary>
        /// Copy Constructor.
        /// </summary>
        /// <param name="sourceArray"></param>
        public NativeArray(NativeArray<T> sourceArray)
		{
			if (sourceArray == null) throw new ArgumentNullException("sourceArray");

			Initialize(sourceArray.Length);
			CopyFrom(sourceArray);
		}

		/// <summary>
		/// Common initalization.
		/// </summary>
		protected void Initialize(int count)
		{
			// The copy constructor reaches here without calling InitTypeSize, so a zero size means
			// the type has not been set up yet.
			if (_typeSize == 0)
				InitTypeSize();

			// Resize array if needed
			Resize(count);
		}
		#endregion Constructors and Disposers

		#region IList<T> Members

		/// <summary>
		/// Get/Set Element.
		/// </summary>
		public virtual unsafe T this[int index]
		{
			get
			{
				// Callers must keep index within 0..Count-1; the pointer is read without a bounds
				// or null check. Convert.ChangeType boxes the value, and the cast to T succeeds
				// because TypeOfArray was derived from T.
				switch (TypeOfArray)
				{
					case ArrayType.DoubleType:
						return (T)Convert.ChangeType(((double*)_unmanagedArray)[index], typeof(double));
					case ArrayType.FloatType:
						return (T)Convert.ChangeType(((float*)_unmanagedArray)[index], typeof(float));
					case ArrayType.IntegerType:
						return (T)Convert.ChangeType(((int*)_unmanagedArray)[index], typeof(int));
					case ArrayType.ShortType:
						return (T)Convert.ChangeType(((short*)_unmanagedArray)[index], typeof(short));
					default:
						throw new NotSupportedException(this.ToString() + " is not a supported generic array");
				}
			}

			set
			{
				switch (TypeOfArray)
				{
					case NativeArray<T>.ArrayType.DoubleType:
						((double*)_unmanagedArray)[index] = Convert.ToDouble(value);
						break;
					case NativeArray<T>.ArrayType.FloatType:
						((float*)_unmanagedArray)[index] = Convert.ToSingle(value);
						break;
					case NativeArray<T>.ArrayType.IntegerType:
						((int*)_unmanagedArray)[index] = Convert.ToInt32(value);
						break;
					case NativeArray<T>.ArrayType.ShortType:
						((short*)_unmanagedArray)[index] = Convert.ToInt16(value);
						break;
					default:
						throw new NotSupportedException(this.ToString() + " is not a supported generic array");
				}
			}
		}

		/// <summary>
		/// Size (in bytes) of 'T'
		/// </summary>
		public int TypeSize
		{
			get
			{
				if (_typeSize == 0)
					InitTypeSize();

				return _typeSize;
			}
		}

		/// <summary>
		/// Copy Elements from <see cref="NativeArray"/> to managed Array.
		/// See Also<seealso cref="NativeArray{T}"/>
		/// </summary>
		void ICollection<T>.CopyTo(T[] destinationArray, int destinationIndex)
		{
			if (destinationArray == null) throw new ArgumentNullException("destinationArray is null");

			// Create a copy for this very busy routine
			int copyLength = Math.Max(0, Math.Min(_count, destinationArray.Length - destinationIndex));

			// Copies at most what fits after destinationIndex. Ten elements into a length-8 array
			// at index 3 copy min(10, 8 - 3) = 5; an index past the end gives 0 instead of a
			// negative count. The typeof tests pick the branch where the as casts succeed, because
			// T is exactly that type there.
			if (typeof(T) == typeof(double))
			{
				var src = this as NativeArray<double>;
				var dst = destinationArray as double[];
				NativeArray.CopyTo(src, dst, 0, destinationIndex, copyLength);
			}
			else if (typeof(T) == typeof(float))
			{
				var src = this as NativeArray<float>;
				var dst = destinationArray as float[];
				NativeArray.CopyTo(src, dst, 0, destinationIndex, copyLength);
			}
			else if (typeof(T) == typeof(int))
			{
				var src = this as NativeArray<int>;
				var dst = destinationArray as int[];
				NativeArray.CopyTo(src, dst, 0, destinationIndex, copyLength);
			}
			else if (typeof(T) == typeof(short))
			{
				var src = this as NativeArray<short>;
				var dst = destinationArray as short[];
				NativeArray.CopyTo(src, dst, 0, destinationIndex, copyLength);
			}
			else
				throw new NotSupportedException(string.Format("{0} is not supported.", typeof(T).ToString()));
		}

		#endregion IList<T> Members Section

		#region IList Members Section (for Reflection Support)

		object IList.this[int index]
		{
			get
			{
				unsafe
				{
					switch (TypeOfArray)
					{
						// The primitive is returned boxed as read; no conversion is needed because
						// T is that type.
						case NativeArray<T>.ArrayType.DoubleType:
							return ((double*)_unmanagedArray)[index];
						case NativeArray<T>.ArrayType.FloatType:
							return ((float*)_unmanagedArray)[index];
						case NativeArray<T>.ArrayType.IntegerType:
							return ((int*)_unmanagedArray)[index];
						case NativeArray<T>.ArrayType.ShortType:
							return ((short*)_unmanagedArray)[index];
						default:
							throw new NotSupportedException("Type " + TypeOfArray.ToString() + " is not suported");
					}
				}
			}

			set
			{
				unsafe
				{
					// value may be any convertible object. Convert.ToInt16 on 40000 throws
					// OverflowException, and Convert.ToInt32 on 2.5 rounds to the even value 2.
					switch (TypeOfArray)
					{
						case ArrayType.DoubleType:
							((double*)_unmanagedArray)[index] = Convert.ToDouble(value);
							break;
						case ArrayType.FloatType:
							((float*)_unmanagedArray)[index] = Convert.ToSingle(value);
							break;
						case ArrayType.IntegerType:
							((int*)_unmanagedArray)[index] = Convert.ToInt32(value);
							break;
						case ArrayType.ShortType:
							((short*)_unmanagedArray)[index] = Convert.ToInt16(value);
							break;
						default:
							throw new NotSupportedException("Type " + TypeOfArray.ToString() + " is not suported");
					}
				}
			}
		}

		/// <summary>
		/// Resize a NativeArray dynamically.
		/// </summary>
		/// <param name="newSize"></param>
		public unsafe void Resize(int newSize)
		{
			if (IsDisposed) throw new ObjectDisposedException(ToString());
			// A same-size call returns before the ownership and resizable checks, so borrowed or
			// fixed arrays accept it as a no-op. The pointer test lets a first call still allocate
			// when the count already matches, e.g. a fresh array whose count is 0.
			if (newSize == _count && _unmanagedArray != null) return;
			if (!IsMemoryOwner) throw new InvalidOperationException("Cannot resize because this object did not allocate the memory itself, but borrowed the memory from another object.");
			if (newSize < 0) throw new ArgumentOutOfRangeException("newSize", string.Format("newSize({0}) must be >= 0", newSize));
			if (!_isResizable) throw new InvalidOperationException("Array is not resizable.");

			lock (_syncRoot)
			{
				// _count is updated before allocating because SizeInBytes is derived from it; 10
				// doubles give 10 * 8 = 80 bytes.
				_count = newSize;

				if (_unmanagedArray == null)
					_unmanagedArray = HeapMemory.AllocateMemory(SizeInBytes);
				else
					_unmanagedArray = HeapMemory.ReallocateMemory(_unmanagedArray, SizeInBytes);
			}
			// On failure the handle is cleared and slices are invalidated before throwing; _count
			// already holds newSize at this point.
			if (_unmanagedArray == null)
			{
				_arrayHandle = IntPtr.Zero;

				// Indicate that the memory has changed
				foreach (var slice in Slices)
					slice.IsValid = false;
				Slices.Clear();

				throw new System.OutOfMemoryException(string.Format("failed to allocate native memory. SizeInBytes={0}", SizeInBytes));
			}
			// Every successful resize, including a shrink, invalidates and forgets all slices,
			// since the block may have moved and a slice holds a raw pointer into it.
			_arrayHandle = new IntPtr(_unmanagedArray);

			// Indicate that the memory has changed
			foreach (var slice in Slices)
				slice.IsValid = false;
			Slices.Clear();
		}

		/// <summary>
		/// (Private) Free native memory.
		/// </summary>
		private unsafe void Free()
		{
			bool lockTaken = false;
			try
			{
				// lockTaken records whether Enter succeeded, so the finally block calls Exit only
				// for a lock actually held.
				try { System.Threading.Monitor.Enter(_syncRoot, ref lockTaken); } catch (ArgumentNullException) { }

				if (_unmanagedArray != null)
				{
					// Borrowed memory is left to its owner, but this instance still drops its
					// pointer, count and handle.
					if (IsMemoryOwner)
					{
						HeapMemory.Free(_unmanagedArray);
					}
				
					_unmanagedArray = null;
					_count = 0;
					_arrayHandle = IntPtr.Zero;
				}
			}
			finally
			{
				if (lockTaken) { System.Threading.Monitor.Exit(_syncRoot); }
			}
		}

		/// <summary>
		/// See <see cref="IList.IndexOf(object)"/>.
		/// </summary>
		public int IndexOf(T item)
		{
			NullPtrCheck();

			lock (_syncRoot)
			{
				// This uses T.Equals and returns the first match. For double, NaN matches NaN, and
				// 0.0 matches -0.0.
				for (int index = 0; index < _count; index++)
				{
					if (this[index].Equals(item)) return index;
				}
			}
			return -1;   // Not Found
		}

		/// <summary>
		/// Returns true if item in list.
		/// See Also<seealso cref="NativeArray{T}"/>
		/// </summary>
		public bool Contains(T item)
		{
			NullPtrCheck();
			return IndexOf(item) >= 0;
		}

		/// <summary>
		/// See <see cref="IList.Count"/>.
		/// </summary>
		public int Count { get { return _count; } }

		/// <summary>
		/// Gets number of elements in the array.
		/// </summary>
		public int Length { get { return _count; } }

		/// <summary>
		/// Returns false as this array is writeable.
		/// </summary>
		public bool IsReadOnly { get; protected set; }

		/// <summary>
		/// Remove an Item from our array.
		/// </summary>
		bool ICollection<T>.Remove(T item)
		{
			NullPtrCheck();

			lock (_syncRoot)
			{
				// Monitor locks are reentrant, so IndexOf taking _syncRoot again on this thread
				// does not block.
				int index = IndexOf(item);
				if (index >= 0)
				{
					// Move elements
					for (int i = index; i < _count - 1; i++)
						this[i] = this[i + 1];

					// Resize throws for borrowed or non-resizable memory, and it invalidates all
					// slices.
					Resize(_count - 1);

					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Insert an item into the array.
		/// </summary>
		void IList<T>.Insert(int index, T item)
		{
			NullPtrCheck();

			if (index < 0) throw new ArgumentOutOfRangeException("index(" + index + ") must be >= 0");
			lock (_syncRoot)
			{
				// index must name an existing element, so Insert cannot append at index == Count;
				// Add covers that case. This is checked inside the lock because _count can change.
				if (index >= _count) throw new ArgumentOutOfRangeException("index(" + index + ") must be < array length(" + _count + ")");

				// Move elements up.
				Resize(_count + 1);
				// Grow first, then shift right from the end so no value is overwritten before it
				// is moved. Inserting x at 1 into [a,b,c] goes [a,b,c,c], [a,b,b,c], then
				// [a,x,b,c].
				for (int j = _count - 1; j > index; j--)
					this[j] = this[j - 1];

				// Store new value.
				this[index] = item;
			}
		}

		/// <summary>
		/// See <see cref="IList.RemoveAt"/>.
		/// </summary>
		void IList<T>.RemoveAt(int index)
		{
			NullPtrCheck();

			if (index < 0) throw new ArgumentOutOfRangeException("index(" + index + ") must be >= 0");
			lock (_syncRoot)
			{
				if (index >= _count) throw new ArgumentOutOfRangeException("index(" + index + ") must be < array length(" + _count + ")");

				// Move elements
				for (int i = index; i < _count - 1; i++)
					this[i] = this[i + 1];

				Resize(_count - 1);
			}
		}

		/// <summary>
		/// See <see cref="IList.Add"/>.
		/// </summary>
		void ICollection<T>.Add(T item)
		{
			lock (_syncRoot)
			{
				Resize(_count + 1);

				// Writes into the slot that Resize just added.
				this[_count - 1] = item;
			}
		}

		/// <summary>
		/// Clear all elements (set them to Zero).
		/// </summary>
		public unsafe void Clear()
		{
			HeapMemory.InitializeMemoryToZero(_unmanagedArray);
		}

		/// <summary>
		/// Implements IEnumerable.GetEnumerator
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			// Cache our count; if its changed during enumeration; gripe
			int originalCount = _count;

			NullPtrCheck();
			for (int i = 0; i < _count; i++)
			{
				// Only a change in length is detected; overwriting elements in place during
				// enumeration passes unnoticed.
				if (_count != originalCount) throw new InvalidOperationException("Collection was modified; enumeration operation may not execute");

				yield return this[i];
			}
		}

		/// <summary>
		/// Implements IEnumerable.GetEnumerator
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>
		/// Reflection support.
		/// </summary>
		int IList.Add(object item)
		{
			int index;
			lock (_syncRoot)
			{
				((ICollection<T>)this).Add((T)item);
				// After Add the new item is the last element, so its index is Count - 1.
				index = _count - 1;
			}
			return index;
		}

		/// <summary>
		/// Reflection support.
		/// </summary>
		void IList.Remove(object item)
		{
			((ICollection<T>)this).Remove((T)item);
		}

		/// <summary>
		/// Reflection support.
		/// </summary>
		void IList.RemoveAt(int index)
		{
			((IList<T>)this).RemoveAt(index);
		}

		/// <summary>
		/// Reflection support.
		/// </summary>
		bool IList.Contains(object item)
		{
			return this.Contains((T)item);
		}

		/// <summary>
		/// Reflection support.
		/// </summary>
		int IList.IndexOf(object item)
		{
			return this.IndexOf((T)item);
		}

		/// <summary>
		/// Reflection support.
		/// </summary>
		void IList.Insert(int index, object item)
		{
			((IList<T>)this).Insert(index, (T)item);
		}

		/// <summary>
		/// Fixed size is always false, as we can always resize dynamically upward or downward.
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}


		/// <summary>
		/// Reflection support.
		/// </summary>
		void ICollection.CopyTo(Array destinationArray, int destinationIndex)
		{
			// Sanity check
			if (destinationArray == null) throw new ArgumentNullException("destinationArray is null");
			if (destinationIndex < 0) throw new ArgumentOutOfRangeException("destinationIndex(" + destinationIndex + ") must be >= 0");

			// This locks the destination's SyncRoot, not this array's _syncRoot.
			lock (destinationArray.SyncRoot)
			{
				// Create a copy for this very busy routine
				int copyLength = Math.Max(0, Math.Min(_count, destinationArray.Length - destinationIndex));

				SanityCheckArray<T>(ArrayDestination.Source, this, _count, 0, copyLength);
				SanityCheckArray(ArrayDestination.Destination, destinationArray, destinationArray.Length, destinationIndex, copyLength);

				// Copy our memory to the managed array
				int arrayIndex = destinationIndex + copyLength;
				int index = 0;
				for (int i = destinationIndex; i < arrayIndex; i++)
				{
					destinationArray.SetValue(this[index], i);
					index++;
				}
			}
		}
		#endregion IList Members

		#region ICollection Members

		/// <summary>
		/// IsSynchronized always returns false.
		/// </summary>
		public bool IsSynchronized
		{
			// Element reads and writes through the indexers take no lock.
			get { return false; }
		}

		/// <summary>
		/// See <see cref="ICollection.SyncRoot"/>.
		/// </summary>
		public object SyncRoot
		{
			get { return _syncRoot; }
		}
		#endregion ICollection Members

		#region IDisposable Members

		/// <summary>
		/// Has this object been disposed?
		/// </summary>
		public bool IsDisposed { get; private set; }

		/// <summary>
		/// See <see cref="System.IDisposable.Dispose"/>.
		/// </summary>
		public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

		/// <summary>
		/// Protected dispose methods
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// Repeated Dispose calls, and a finalizer run after Dispose, return here without
			// freeing twice.
			if (IsDisposed) return;

			if (disposing)
			{
				// IsValid is cleared only on an explicit Dispose; the finalizer path leaves it as
				// it was.
				IsValid = false;
			}
			Free();

			IsDisposed = true;
		}

		/// <summary>
		/// Finalizer.
		/// </summary>
		~NativeArray()
		{
			// This runs only when Dispose was not called, since Dispose suppresses finalization.
			Dispose(false);
		}

		#endregion IDisposable Members

		#region Static and Inline Support

		/// <summary>
		/// Method that throws an optimizes out in <b>RELEASE</b> mode.
		/// </summary>
		[Conditional("DEBUG")]
		internal static void ThrowIndexOutOfRangeException(long index, long elementCount)
		{
			// Because of Conditional("DEBUG"), calls compiled without DEBUG are removed, so this
			// throws only in debug builds.
			throw new IndexOutOfRangeException(string.Format("index({0}) must be in the range of 0 <= index < {1}", index, elementCount));
		}

		/// <summary>
		/// Null pointer check.
		/// </summary>
		internal unsafe void NullPtrCheck()
		{
			// Null means the block was never allocated, was freed by Dispose, or a resize failed.
			if (_unmanagedArray == null)
			{
				throw new NullReferenceException("Bad pointer in array or array disposed");
			}
		}

		/// <summary>
		///  Sanity check for arrays
		/// </summary>
		internal static void SanityCheckArray<TArray>(ArrayDestination srcOrDest, NativeArray<TArray> array, int arrayLength, int startIndex, int copyLength)
		{
			// The IList checks run first, so a null array reports ArgumentNullException instead of
			// failing inside NullPtrCheck.
			SanityCheckArray(srcOrDest, (IList)array, arrayLength, startIndex, copyLength);
			array.NullPtrCheck();
		}

		/// <summary>
		/// Sanity check for arrays
		/// </summary>
		internal static void SanityCheckArray(ArrayDestination srcOrDest, IList array, int arrayLength, int startIndex, int copyLength)
		{
			if (array == null) throw new ArgumentNullException(string.Format("{0} is null", DestinationName(srcOrDest)));
			if (startIndex < 0) throw new ArgumentOutOfRangeException(string.Format("{0}: startIndex({1}) must be >= 0", DestinationName(srcOrDest), startIndex));
			if (copyLength < 0) throw new ArgumentOutOfRangeException(string.Format("{0}: copyLength({1}) must be >= 0", DestinationName(srcOrDest), copyLength));
			// For example, startIndex 3 and copyLength 5 pass against length 8, since 3 + 5 = 8.
			if (startIndex + copyLength > arrayLength) throw new ArgumentOutOfRangeException(string.Format("{0}: startIndex({1}) + copyLength({2}) must be <= ", DestinationName(srcOrDest), startIndex, copyLength) +
																							 string.Format("{0}'s length({1})", DestinationName(srcOrDest), arrayLength));
		}
		/// <summary>
		/// Helper method for SanityCheckArray.  The variables srcOrDst (source or destination)
		/// can used for a one method to check the parameters for a copy.
		/// </summary>
		internal enum ArrayDestination { Source, Destination }
		private static string DestinationName(ArrayDestination destination)
		{
			return (destination == ArrayDestination.Source) ? "Source Array" : "Target Array";
		}

		/// <summary>
		/// Copy from another NativeArray of the same primitive type.
		/// </summary>
		private void CopyFrom(NativeArray<T> srcArray)
		{
			if (typeof(T) == typeof(double))
			{
				var dst = (this as NativeArray<double>);
				var src = (srcArray as NativeArray<double>);
				NativeArray.CopyFrom(dst, src);
			}
			else if (typeof(T) == typeof(float))
			{
				var dst = (this as NativeArray<float>);
				var src = (srcArray as NativeArray<float>);
				NativeArray.CopyFrom(dst, src);
			}
			else if (typeof(T) == typeof(int))
			{
				var dst = (this as NativeArray<int>);
				var src = (srcArray as NativeArray<int>);
				NativeArray.CopyFrom(dst, src);

			}
			else if (typeof(T) == typeof(short))
			{
				var dst = (this as NativeArray<short>);
				var src = (srcArray as NativeArray<short>);
				NativeArray.CopyFrom(dst, src);
			}
			else
				throw new NotSupportedException(string.Format("{0} is not supported.", typeof(T).ToString()));
		}

		/// <summary>
		/// Copy from a managed array; note this uses the C# compiler trick
		/// to make these specialized functions which are fast (i.e. pointer wrangling)
		/// </summary>
		private void CopyFrom(T[] srcArray)
		{
			// Make compiler specialized routine of this generic copy routine ...

			if (typeof(T) == typeof(double))
			{
				var dst = (this as NativeArray<double>);
				var src = (srcArray as double[]);
				NativeArray.CopyFrom(dst, src);
			}
			else if (typeof(T) == typeof(float))
			{
				var dst = (this as NativeArray<float>);
				var src = (srcArray as float[]);
				NativeArray.CopyFrom(dst, src);
			}
			else if (typeof(T) == typeof(int))
			{
				var dst = (this as NativeArray<int>);
				var src = (srcArray as int[]);
				NativeArray.CopyFrom(dst, src);

			}
			else if (typeof(T) == typeof(short))
			{
				var dst = (this as NativeArray<short>);
				var src = (srcArray as short[]);
				NativeArray.CopyFrom(dst, src);
			}
			else
				throw new NotSupportedException(string.Format("{0} is not supported.", typeof(T).ToString()));
		}

		/// <summary>
		/// (Protected) Set the handle to the given unmanaged pointer of a slice
		/// </summary>
		protected unsafe void SetSliceHandle(void* slicePtr)
        {
            // Only the handle changes; _unmanagedArray is left as the caller set it.
            _arrayHandle = new IntPtr(slicePtr);
        }

#endregion Static and Inline Support

		#region Slice Creation Routine

		/// <summary>
		/// Create a <see cref="NativeSlice"/> of this array from a specified index
		/// </summary>
		[Obsolete("superseded by Span<T>")]
		public NativeSlice<T> Slice(int start)
        {
            return new NativeSlice<T>(this, start);
        }

		/// <summary>
		/// Create a <see cref="ReadOnlySlice"/> of this array from a specified index
		/// </summary>
		[Obsolete("superseded by Span<T>")]
		public ReadOnlySlice<T> ReadOnlySlice(int start)
		{
			return new ReadOnlySlice<T>(this, start);
		}

		/// <summary>
		/// Create a <see cref="NativeSlice"/> of this array from a specified index with a specific length
		/// </summary>
		[Obsolete("superseded by Span<T>")]
		public NativeSlice<T> Slice(int start, int length)
        {
            return new NativeSlice<T>(this, start, length);
        }

		/// <summary>
		/// Create a <see cref="ReadOnlySlice"/> of this array from a specified index with a specific length
		/// </summary>
		[Obsolete("superseded by Span<T>")]
		public ReadOnlySlice<T> ReadOnlySlice(int start, int length)
		{
			return new ReadOnlySlice<T>(this, start, length);
		}

        #endregion Slice Creation Routine
    }

	#region Custom Marshal Class (for custom handle marshalling)

	/// <summary>
	/// Safe handle wrapping a native heap handle.
	/// </summary>
	internal sealed class HeapMemoryHandle : System.Runtime.InteropServices.SafeHandle
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="handle"></param>
		public HeapMemoryHandle(IntPtr handle):
            base(handle, false) { }

		/// <summary>
		/// Marshalling helper.
		/// </summary>
		[System.Runtime.ConstrainedExecution.ReliabilityContract(
            System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
            System.Runtime.ConstrainedExecution.Cer.MayFail)]
		protected override bool ReleaseHandle() => true;

		/// <summary>
		/// Helper method to allocate memory wrapper.
		/// </summary>
		public unsafe void* Malloc(long size)
		{
			// A zero heap handle returns null without calling HeapAlloc.
			if (IsInvalid) return (void *)IntPtr.Zero;

			unsafe
			{
				// HEAP_ZERO_MEMORY returns the block already zeroed. HEAP_GENERATE_EXCEPTIONS
				// makes a failed allocation raise an exception instead of returning null.
				return (void *)NativeMethods.HeapAlloc(
					this,
					NativeMethods.HeapAllocFlags.HEAP_GENERATE_EXCEPTIONS |
					NativeMethods.HeapAllocFlags.HEAP_ZERO_MEMORY, 
					size);
			}
		}

		/// <summary>
		/// Helper method to free allocated memory wrapper.
		/// </summary>
		public unsafe bool Free(void* lpMem)
		{
			// A null pointer returns false without calling HeapFree.
			if (lpMem == null) return false;
			return NativeMethods.HeapFree(this, NativeMethods.HeapFreeFlags.Empty, lpMem);
		}

		/// <summary>
		/// Is our memory pointer valid?
		/// </summary>
		public override bool IsInvalid
		{
			// Only IntPtr.Zero counts as invalid here.
			get { return handle == IntPtr.Zero; }
		}
	}

	#endregion Custom Marshal Class (for custom handle marshalling)

}
