using System;

namespace PelraRel.LorneVo.DSPSignal
{
	/// <summary>
	/// Supplies arrays for buffers of one DataType.
	/// </summary>
	public interface IMemoryPool
	{
		DataType DataType { get; }
		/// <summary>
		/// Returns the array and, through the ref argument, the offset at which usable data begins
		/// in it.
		/// </summary>
		Array Allocate(Int32 size, ref Int32 newBufferOffset);
	}
}
