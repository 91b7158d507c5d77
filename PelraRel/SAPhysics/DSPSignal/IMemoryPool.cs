using System;

namespace PelraRel.SAPhysics.DSPSignal
{
	/// <summary>
	/// Supplies arrays for buffers of one DataType.
	/// </summary>
	public interface IMemoryPool
	{
		DataType DataType { get; }
		/// <summary>
		/// Returns the array and, through the out argument, the offset at which usable data begins
		/// in it.
		/// </summary>
		Array Allocate(Int32 size, out Int32 newBufferOffset);
	}
}
