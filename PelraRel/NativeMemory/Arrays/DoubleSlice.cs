using System;

namespace PelraRel.NativeMemory.Arrays {
	[Obsolete("superseded by Span<T>")]
	public class DoubleSlice : DoubleArray, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable {
		protected DoubleArray _parent;

		protected DoubleSlice(int count) {
		}

		/// <summary>
		/// The slice runs to the parent's end: with Count 10 and start 4 it holds 6 elements. A
		/// null parent passes 0 here so the main constructor raises ArgumentNullException.
		/// </summary>
		internal DoubleSlice(DoubleArray parent, int start) : this(parent, start, parent != null ? parent.Count - start : 0) { }

		/// <summary>
		/// Constructor used for creating in-place slices.
		/// Do not call this constructor directly. use <see cref="DoubleArray.Slice(int, int)"/>
		/// </summary>
		/// <param name="parent">The original <see cref="DoubleArray"/> that we are slicing</param>
		/// <param name="start">Element offset to start this slice at</param>
		/// <param name="length">Number of elements in this slice</param>
		unsafe internal DoubleSlice(DoubleArray parent, int start, int length) {
			if (parent == null) {
				throw new ArgumentNullException("parent", "Parent of a NativeSlice cannot be null");
			}
			// start must name an existing element, so slicing an empty parent always throws.
			if (start < 0 || parent.Count <= start) {
				throw new ArgumentOutOfRangeException("start", String.Format("start({0}) must be in the range of 0 <= start < parent NativeArray length({1})", start, parent.Count));
			}
			// A length of 0 is accepted, and start + length may equal parent.Count.
			if (length < 0 || parent.Count < start + length) {
				throw new ArgumentOutOfRangeException("length", String.Format("start({0}) + length({1}) must be in the range of 0 <= start + length <= parent NativeArray length({2})", start, length, parent.Count));
			}
			// The slice points into the parent's buffer and does not own it.
			IsMemoryOwner = false;
			_parent = parent;
			// The offset is in bytes: TypeSize 8 and start 4 give 32 bytes past the parent's
			// handle.
			_unmanagedArray = (System.IntPtr.Add(parent.Handle, TypeSize * start)).ToPointer();
			_count = length;
			SetSliceHandle(this._unmanagedArray);
		}

		internal IntPtr ParentHandle {
			get {
				return this._parent.Handle;
			}
		}

		/// <summary>
		/// Returns the element of the array at the specified index.
		/// </summary>
		/// <param name="index">The position of the element in this array.
		/// Accessing elements beyond the range of the vector is undefined.</param>
		public override double this[int index] {
			get {
				return base[index];
			}
			set {
				base[index] = value;
			}
		}

		/// <summary>
		/// The length is fixed to the parent range, so IList members that change the count throw
		/// NotSupportedException.
		/// </summary>
		int System.Collections.IList.Add(object item) {
			throw new NotSupportedException("Cannot add items into a slice");
		}

		void System.Collections.IList.Remove(object item) {
			throw new NotSupportedException("Cannot remove items from a slice");
		}

		void System.Collections.IList.RemoveAt(int index) {
			throw new NotSupportedException("Cannot remove items from a slice");
		}

		void System.Collections.IList.Insert(int index, object item) {
			throw new NotSupportedException("Cannot insert items into a slice");
		}

		public bool IsFixedSize {
			get {
				return true;
			}
		}
	}
}
