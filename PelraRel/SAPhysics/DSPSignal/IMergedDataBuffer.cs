using System;

namespace PelraRel.SAPhysics.DSPSignal
{
	/// <summary>
	/// A data buffer built from several per-thread buffers. ActiveBuffer selects which one the
	/// front end reads and writes.
	/// </summary>
	public interface IMergedDataBuffer : IDataBuffer
	{
		/// <summary>
		/// The buffer to read/write by front-end
		/// </summary>
		UInt32 ActiveBuffer { get; set; }

		/// <summary>
		/// Each thread (HWP master 0 or slave 1,2,3, etc) has an entry in an array of
		/// IDataBuffers, which is indexed by their ThreadId and is maintained
		/// by MergeDataBuffers directly.
		/// </summary>
		Int32 ThreadBuffer { get; set; }

		/// <summary>
		/// Returns a particular data buffer
		/// </summary>
		/// <param name="which">buffer ID</param>
		/// <returns>reference to desired buffer</returns>
		IDataBuffer GetBuffer(UInt32 which);
	}
}
