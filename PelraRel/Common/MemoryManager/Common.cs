/*
 * Copies ranges between plain arrays and SpannedArray instances, converting element types where
 * needed, and validates copy arguments. SpannedArray's copy methods run the two sanity checks
 * first and then call one of the CopyInnerArray overloads. The overloads that take a SpannedArray
 * split the range into per-node chunks and hand each chunk to the Array-to-Array overload, which
 * does the actual element conversion. The copy loops do no range validation of their own, so the
 * checks must come first.
 */
namespace PelraRel.Common.MemoryManager {
	using System;

	/// <summary>
	/// The private constructor prevents instances; all members are static helpers.
	/// </summary>
	internal sealed class Common {
		private Common() { }

		/// <summary>
		/// Copies length elements from src to dst. Both indexes advance together, one element at a
		/// time. An index past either array's end surfaces as an IndexOutOfRangeException from the
		/// array access.
		/// </summary>
		internal static void CopyInnerArray(Array src, int srcIndex, Array dst, int dstIndex, int length) {
			Type srcType = src.GetType();
			Type dstType = dst.GetType();
			// When both arrays have the same runtime type, Array.Copy handles any element type,
			// including types the conversion branches below do not list.
			if (srcType == dstType) {
				Array.Copy(src, srcIndex, dst, dstIndex, length);
				return;
			}

			int srcStopIndex = srcIndex + length;
			// Each branch casts to the concrete array types and copies element by element. The int
			// or byte to float/double, byte to int, and float to double conversions are implicit.
			// Int values above 2^24 may round when stored in a float.
			if (srcType == typeof(float[]) && dstType == typeof(double[])) {
				float[] srcA = (float[])src;
				double[] dstA = (double[])dst;
				int srcI = srcIndex;
				int dstI = dstIndex;
				while (srcI < srcStopIndex) {
					dstA[dstI] = srcA[srcI];
					srcI++;
					dstI++;
				}
				return;
			} else if (srcType == typeof(int[]) && dstType == typeof(float[])) {
				int[] srcA = (int[])src;
				float[] dstA = (float[])dst;
				int srcI = srcIndex;
				int dstI = dstIndex;
				while (srcI < srcStopIndex) {
					dstA[dstI] = srcA[srcI];
					srcI++;
					dstI++;
				}
				return;
			} else if (srcType == typeof(int[]) && dstType == typeof(double[])) {
				int[] srcA = (int[])src;
				double[] dstA = (double[])dst;
				int srcI = srcIndex;
				int dstI = dstIndex;
				while (srcI < srcStopIndex) {
					dstA[dstI] = srcA[srcI];
					srcI++;
					dstI++;
				}
				return;
			} else if (srcType == typeof(byte[]) && dstType == typeof(int[])) {
				byte[] srcA = (byte[])src;
				int[] dstA = (int[])dst;
				int srcI = srcIndex;
				int dstI = dstIndex;
				while (srcI < srcStopIndex) {
					dstA[dstI] = srcA[srcI];
					srcI++;
					dstI++;
				}
				return;
			} else if (srcType == typeof(byte[]) && dstType == typeof(float[])) {
				byte[] srcA = (byte[])src;
				float[] dstA = (float[])dst;
				int srcI = srcIndex;
				int dstI = dstIndex;
				while (srcI < srcStopIndex) {
					dstA[dstI] = srcA[srcI];
					srcI++;
					dstI++;
				}
				return;
			} else if (srcType == typeof(byte[]) && dstType == typeof(double[])) {
				byte[] srcA = (byte[])src;
				double[] dstA = (double[])dst;
				int srcI = srcIndex;
				int dstI = dstIndex;
				while (srcI < srcStopIndex) {
					dstA[dstI] = srcA[srcI];
					srcI++;
					dstI++;
				}
				return;
			} else if (srcType == typeof(double[]) && dstType == typeof(float[])) {
				double[] srcA = (double[])src;
				float[] dstA = (float[])dst;
				int srcI = srcIndex;
				int dstI = dstIndex;
				while (srcI < srcStopIndex) {
					// Narrowing cast: the double is rounded to the nearest float.
					dstA[dstI] = (float)(srcA[srcI]);
					srcI++;
					dstI++;
				}
				return;
			} else if (srcType == typeof(double[]) && dstType == typeof(int[])) {
				double[] srcA = (double[])src;
				int[] dstA = (int[])dst;
				int srcI = srcIndex;
				int dstI = dstIndex;
				while (srcI < srcStopIndex) {
					// Casting to int truncates toward zero, so 2.9 gives 2 and -2.9 gives -2.
					dstA[dstI] = (int)(srcA[srcI]);
					srcI++;
					dstI++;
				}
				return;
			} else if (srcType == typeof(float[]) && dstType == typeof(int[])) {
				float[] srcA = (float[])src;
				int[] dstA = (int[])dst;
				int srcI = srcIndex;
				int dstI = dstIndex;
				while (srcI < srcStopIndex) {
					dstA[dstI] = (int)(srcA[srcI]);
					srcI++;
					dstI++;
				}
				return;
			}
			// Any other pair of distinct array types, such as char[] to int[], ends here.
			throw new ArrayTypeMismatchException("CopyInnerArray(): Conversion from " + srcType.ToString() + " to " + dstType.ToString() + "is not supported");
		}

		/// <summary>
		/// Walks the source node by node. For example, with 1000 elements per node, srcIndex 2500
		/// and length 1200, copying starts in node 2 at offset 500. It copies 500 elements there,
		/// then 700 from node 3 at offset 0. A length of 0 copies nothing.
		/// </summary>
		internal static void CopyInnerArray<SRC>(SpannedArray<SRC> src, int srcIndex, Array dst, int dstIndex, int length) {
			int srcInnerArrayStartIndex = srcIndex / src._maxElementsInNode;
			int srcInnerArrayOfstIndex = srcIndex % src._maxElementsInNode;
			int remaining = length;
			while (remaining > 0) {
				Array srcArray = src.ToArray()[srcInnerArrayStartIndex];
				// Clamping to what remains in the current node also handles a shorter last node.
				var lengthToCopy = Math.Min(remaining, srcArray.Length - srcInnerArrayOfstIndex);
				CopyInnerArray(srcArray, srcInnerArrayOfstIndex, dst, dstIndex, lengthToCopy);
				remaining -= lengthToCopy;
				dstIndex += lengthToCopy;
				srcInnerArrayStartIndex++;
				srcInnerArrayOfstIndex = 0;
			}
		}

		/// <summary>
		/// Mirror of the overload above: the destination's nodes set the chunk boundaries, while
		/// srcIndex advances through the flat source array.
		/// </summary>
		internal static void CopyInnerArray<DST>(Array src, int srcIndex, SpannedArray<DST> dst, int dstIndex, int length) {
			int dstInnerArrayStartIndex = dstIndex / dst._maxElementsInNode;
			int dstInnerArrayOfstIndex = dstIndex % dst._maxElementsInNode;
			int remaining = length;
			while (remaining > 0) {
				Array dstArray = dst.ToArray()[dstInnerArrayStartIndex];
				var lengthToCopy = Math.Min(remaining, dstArray.Length - dstInnerArrayOfstIndex);
				CopyInnerArray(src, srcIndex, dstArray, dstInnerArrayOfstIndex, lengthToCopy);
				remaining -= lengthToCopy;
				srcIndex += lengthToCopy;
				dstInnerArrayStartIndex++;
				dstInnerArrayOfstIndex = 0;
			}
		}

		/// <summary>
		/// Chunk boundaries follow the source's nodes only. Each chunk goes through dst.CopyFrom
		/// with resizing off. That call re-checks the range against dst's length, locks dst, and
		/// splits the chunk across dst's nodes, converting types if SRC and DST differ.
		/// </summary>
		internal static void CopyInnerArray<SRC, DST>(SpannedArray<SRC> src, int srcIndex, SpannedArray<DST> dst, int dstIndex, int length) {
			int srcInnerArrayStartIndex = srcIndex / src._maxElementsInNode;
			int srcInnerArrayOfstIndex = srcIndex % src._maxElementsInNode;
			int remaining = length;
			while (remaining > 0) {
				SRC[] srcArray = src.ToArray()[srcInnerArrayStartIndex];
				var lengthToCopy = Math.Min(remaining, srcArray.Length - srcInnerArrayOfstIndex);
				dst.CopyFrom(srcArray, srcInnerArrayOfstIndex, dstIndex, lengthToCopy);
				remaining -= lengthToCopy;
				dstIndex += lengthToCopy;
				srcInnerArrayStartIndex++;
				srcInnerArrayOfstIndex = 0;
			}
		}

		/// <summary>
		/// Throws unless sourceIndex and copyLength are non-negative and sourceIndex + copyLength
		/// fits the given length. For example, length 8 accepts index 3 with 5 elements but rejects
		/// index 3 with 6.
		/// </summary>
		internal static void SanityCheckSourceArray(object sourceArray, int sourceArrayLength, int sourceIndex, int copyLength) {
			if (sourceArray == null)
				throw new ArgumentNullException("sourceArray is null.");
			if (sourceIndex < 0 || copyLength < 0)
				throw new ArgumentOutOfRangeException("sourceIndex(" + sourceIndex + ") < 0 or or copyLength(" + copyLength + ") < 0");
			if ((sourceIndex + copyLength) > sourceArrayLength)
				throw new ArgumentOutOfRangeException("sourceIndex(" + sourceIndex + ") + copyLength(" + copyLength + ") > source array's length(" + sourceArrayLength + ")");
		}

		/// <summary>
		/// Same rules for the destination. Callers that resize the destination first pass
		/// int.MaxValue or MaxLength here instead of the current length.
		/// </summary>
		internal static void SanityCheckDestinationArray(object destinationArray, int destinationArrayMaxLength, int destinationIndex, int copyLength) {
			if (destinationArray == null)
				throw new ArgumentNullException("destinationArray is null.");
			if (destinationIndex < 0 || copyLength < 0)
				throw new ArgumentOutOfRangeException("destinationIndex(" + destinationIndex + ") < 0 or copyLength(" + copyLength + ") < 0");
			if ((destinationIndex + copyLength) > destinationArrayMaxLength)
				throw new ArgumentOutOfRangeException("destinationIndex(" + destinationIndex + ") + copyLength(" + copyLength + ") > destination array's max length(" + destinationArrayMaxLength + ")");
		}

	}


}
