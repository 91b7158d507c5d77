using System;

namespace PelraRel.NativeMemory.Arrays
{
	/// <summary>
	/// A window onto part of a <see cref="NativeArray{T}"/>: it shares the parent's memory, does not own
	/// it and cannot be resized.
	/// </summary>
	[Obsolete("superseded by Span<T>")]
	public class NativeSlice<T> : NativeArray<T>
	{
		protected NativeArray<T> _parent;

		/// <summary>
		/// A slice from <paramref name="start"/> to the parent's end.
		/// </summary>
		internal NativeSlice(NativeArray<T> parent, int start) : this(parent, start, parent != null ? parent.Count - start : 0) { }

		/// <summary>
		/// A slice of <paramref name="length"/> elements from <paramref name="start"/>.
		/// Use <see cref="NativeArray{T}.Slice(int, int)"/>.
		/// </summary>
		internal unsafe NativeSlice(NativeArray<T> parent, int start, int length)
		{
			if (parent == null)
			{
				throw new ArgumentNullException("parent", "Parent of a NativeSlice cannot be null");
			}
			if (start < 0 || parent.Count <= start)
			{
				throw new ArgumentOutOfRangeException("start", String.Format("start({0}) must be in the range of 0 <= start < parent NativeArray length({1})", start, parent.Count));
			}
			if (length < 0 || parent.Count < start + length)
			{
				throw new ArgumentOutOfRangeException("length", String.Format("start({0}) + length({1}) must be in the range of 0 <= start + length <= parent NativeArray length({2})", start, length, parent.Count));
			}
			IsMemoryOwner = false;
			_isResizable = false;
			_parent = parent;
			_unmanagedArray = (IntPtr.Add(parent.Handle, TypeSize * start)).ToPointer();
			_count = length;
			SetSliceHandle(_unmanagedArray);
		}
	}
}
