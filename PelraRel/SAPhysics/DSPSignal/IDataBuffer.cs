using System;
using PelraRel.Common.MemoryManager;

namespace PelraRel.SAPhysics.DSPSignal
{
	/// <summary>
	/// A sample store whose valid region is [Offset..Offset+Length-1] of Buffer, with elements of
	/// the type named by DataType. Complex, CurrentDoubleSegment and CurrentFloatSegment all expose
	/// that same data, so a write through one view shows in the others. Buffer is a plain Array, so
	/// callers must cast it to the element type matching DataType before indexing, as
	/// SignalEnumerator does for T[]. Resize and both CopyFrom overloads depend on AllowResize when
	/// more room is needed, and both CopyFrom overloads require the source to have the same
	/// DataType.
	/// </summary>
	public interface IDataBuffer
	{
		/// <summary>
		/// The underlying array.  This library treats this array as if it were an
		/// array of type 'double', though it is actually allowed to be any primitive
		/// type (see also 'DataType').
		/// </summary>
		Array Buffer { get; }

		/// <summary>
		/// A memory pool from which to grab more memory, when the buffer
		/// has to grow.
		/// </summary>
		IMemoryPool MemoryPool { get; }

		/// <summary>
		/// Determines the primitive data type of 'Buffer''s array data.
		/// </summary>
		DataType DataType { get; }

		/// <summary>
		/// The number of data elements in the buffer
		/// At any point in time, only [Offset..Offset+Length-1] entries in
		/// 'Buffer' contain valid data.
		/// </summary>
		Int32 Length { get; }

		/// <summary>
		/// The offset into where the data points begin
		/// </summary>
		Int32 Offset { get; }

		/// <summary>
		/// True if the buffer can be resized to accommodate more data
		/// than initially allocated
		/// </summary>
		Boolean AllowResize { get; }

		/// <summary>
		/// Returns an IComplexData instance that can be used to access
		/// the buffer as pairs of (real, imaginary) type 'double' DSP data.
		/// </summary>
		IComplexData<Double> Complex { get; }

		/// <summary>
		/// An ArraySegmentEx to the current buffer provided one is created with only
		/// the valid data in the Buffer. All segments will reference the same array
		/// for the Buffer underneath the Segment.
		/// </summary>
		ArraySegmentEx<Double> CurrentDoubleSegment { get; }

		/// <summary>
		/// An ArraySegmentEx to the current buffer provided one is created with only
		/// the valid data in the Buffer. All segments will reference the same array
		/// for the Buffer underneath the Segment.
		/// </summary>
		ArraySegmentEx<Single> CurrentFloatSegment { get; }

		/// <summary>
		/// Resize the buffer.  This will free the old buffer.
		/// 
		/// ATTENTION:  The SIGNAL API, or any other code does not support taking
		/// out of order (OOO) signal data and expecting that it will stitch if back
		/// together in time order.  That is why this has a dependancy on AllowResize,
		/// its a backstop API.
		/// 
		/// Caller must check AllowResize to determine whether the
		/// Resize operation meets the 'numPoints' requested.
		/// </summary>
		/// <param name="numPoints">new total number of points in the buffer</param>
		/// <returns>true if resized</returns>
		Boolean Resize(Int32 numPoints);

		/// <summary>
		/// Copy 'numPoints' points from 'source' to this buffer, updating the length for
		/// the addition of the data.
		/// 
		/// Allocates another buffer if non exists for 'numPoints', and 'AllowResize' is true).
		/// </summary>
		/// <param name="source">source buffer (both buffers MUST be of the same datatype)</param>
		/// <param name="numPoints">Number of points to copy from the source to this buffer</param>
		/// <returns>true if succeeded, false otherwise</returns>
		Boolean CopyFrom(IDataBuffer source, Int32 numPoints);

		/// <summary>
		/// DEPRECATED: Token until DSP Sorting Metadata capable DSP time order support.
		/// Copy 'numPoints' points from 'source' starting 'start' but continushed from the 
		/// end of the last data in 'buffer' to the end of this buffer.  It updates the length 
		/// for the addition of the data.
		/// 
		/// Allocates another buffer if non exists for 'numPoints', and 'AllowResize' is true).
		/// 
		/// ATTENTION:  The SIGNAL API, or any other code does not support taking
		/// out of order (OOO) signal data and expecting that it will stitch if back
		/// together in time order.  That is why this has a dependancy on AllowResize,
		/// its a backstop API.
		/// </summary>
		/// <param name="source">source buffer (both buffers MUST be of the same datatype).</param>
		/// <param name="start">Start index to begin reading from source buffer</param>
		/// <param name="numPoints">Number of points to copy from the source to this buffer</param>
		/// <returns>true if succeeded, false otherwise</returns>
		Boolean CopyFrom(IDataBuffer source, Int32 start, Int32 numPoints);

		/// <summary>
		/// Creates and returns a deep copy of this buffer.  Does not need the
		/// destination (this) buffer since the operation is self-contained.
		/// This is a convenience method - it does exactly the same as allocating a new
		/// instance & calling "CopyFrom" with source equal to this object.
		/// 
		/// The new clone has the same the capacity (ie, Buffer.Length == clone.Buffer.Length) )
		/// </summary>
		/// <returns>A deep copy of this buffer.</returns>
		IDataBuffer Clone();

		/// <summary>
		/// Sets points [offset..offset+len-1] to 0.0.  If 'offset+len' exceeds the bounds of this internal
		/// array, this function acts as if 'len' were truncated, so that 'offset+len' would be the length of the
		/// array.
		/// </summary>
		/// <param name="offset">Starting point to zero</param>
		/// <param name="len">Points to zero starting at 'offset'</param>
		void Zero(Int32 offset, Int32 len);
	}
}
