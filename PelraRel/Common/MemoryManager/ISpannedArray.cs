/*
 * Describes an array split across several inner arrays, as implemented by SpannedArray. Element
 * copies go to and from plain arrays and IArraySegmentEx segments, and CopyTo also targets another
 * ISpannedArray. Overloads with fewer arguments fill in index 0 and the full length. The doResize
 * flag lets the receiving side grow or shrink to exactly destinationIndex + length before copying.
 */
namespace PelraRel.Common.MemoryManager {
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Array made of several inner arrays.
	/// </summary>
	public interface ISpannedArray<T> : IList<T> {
		int Length { get; }
		int Rank { get; }
		object SyncRoot { get; }

		/// <summary>
		/// SpannedArray returns its own node array here, so writes through the result change the
		/// instance.
		/// </summary>
		T[][] ToArray();
		/// <summary>
		/// SpannedArray keeps its full leading nodes and copies the surviving contents of the
		/// others into newly sized nodes.
		/// </summary>
		void Resize(int count);

		void CopyTo(Array destinationArray, int destinationIndex);
		void CopyTo(Array destinationArray, int sourceIndex, int destinationIndex, int length);
		void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray);
		void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int destinationIndex);
		void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int sourceIndex, int destinationIndex, int length);
		void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int sourceIndex, int destinationIndex, int length, bool doResize);
		void CopyTo<DEST>(ISpannedArray<DEST> destinationArray, int destinationIndex);
		/// <summary>
		/// SpannedArray's implementation casts the destination to SpannedArray&lt;DEST&gt;, so
		/// another implementation of this interface fails that cast.
		/// </summary>
		void CopyTo<DEST>(ISpannedArray<DEST> destinationArray, int sourceIndex, int destinationIndex, int length);

		void CopyFrom(Array sourceArray);
		void CopyFrom(Array sourceArray, int destinationIndex);
		void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length);
		void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize);
		void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray);
		void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray, int destinationIndex);
		void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray, int sourceIndex, int destinationIndex, int length);
		void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize);
	}
}
