/*
 * Describes the single-array segment that SpannedArray copies to and from. SpannedArray addresses
 * its elements through InnerArray() offset by InnerLowerBound. It locks SyncRoot during copies and
 * calls Resize before copying when doResize is true.
 */
namespace PelraRel.Common.MemoryManager {
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Array segment backed by a single inner array.
	/// </summary>
	public interface IArraySegmentEx<T> : IList<T> {
		int Length { get; }
		/// <summary>
		/// SpannedArray checks a resizing copy's end against this limit, and a non-resizing copy's
		/// end against Length.
		/// </summary>
		int MaxLength { get; }
		int Rank { get; }
		int InnerLowerBound { get; }
		int InnerUpperBound { get; }
		object SyncRoot { get; }

		void Resize(int count);

		void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray);
		void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int destinationIndex);
		void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int sourceIndex, int destinationIndex, int length);
		void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int sourceIndex, int destinationIndex, int length, bool doResize);
		void CopyTo(Array destinationArray, int destinationIndex);
		void CopyTo(Array destinationArray, int sourceIndex, int destinationIndex, int length);

		void CopyFrom(Array sourceArray);
		void CopyFrom(Array sourceArray, int destinationIndex);
		void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length);
		void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize);

		T[] InnerArray();
	}
}
