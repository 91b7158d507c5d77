using System;

namespace PelraRel.NativeMemory.Arrays
{
	/// <summary>
	/// A <see cref="NativeSlice{T}"/> whose elements can be read but not written.
	/// </summary>
	[Obsolete("superseded by Span<T>")]
	public class ReadOnlySlice<T> : NativeSlice<T>
	{
		internal ReadOnlySlice(NativeArray<T> parent, int start) : base(parent, start)
		{
			IsReadOnly = true;
		}

		internal ReadOnlySlice(NativeArray<T> parent, int start, int length) : base(parent, start, length)
		{
			IsReadOnly = true;
		}

		public override T this[int index]
		{
			get { return base[index]; }
			set { throw new NotSupportedException("Cannot write into a read-only slice"); }
		}
	}
}
