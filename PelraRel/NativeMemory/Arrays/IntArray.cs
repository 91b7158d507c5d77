/*
 * Sealed int counterpart of the double array: an unmanaged block of ints with a typed indexer and
 * an untyped IList indexer that both go through a raw int pointer. Copy constructors size the
 * block with Initialize, then fill it with NativeArray.CopyFrom, either from another IntArray or
 * from a managed int[].
 */
using System;
using System.Runtime.Serialization;

namespace PelraRel.NativeMemory.Arrays
{
	[Serializable]
	public sealed class IntArray : NativeArray<int>, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable {
		unsafe public int* LocalArray => (int *) _unmanagedArray;

		public IntArray(int count) : base(count) {}

		public IntArray(IntArray sourceArray) {
			if (sourceArray == null) {
				throw new System.ArgumentNullException("sourceArray");
			}
			// Sizing happens before the copy so the destination already matches the source length.
			Initialize(sourceArray.Length);
			NativeArray.CopyFrom(this, sourceArray);
		}

		public IntArray(int[] sourceArray) {
			if (sourceArray == null) {
				throw new System.ArgumentNullException("sourceArray");
			}
			Initialize(sourceArray.Length);
			NativeArray.CopyFrom(this, sourceArray);
		}

		private IntArray(SerializationInfo info, StreamingContext streamContext) : base(info, streamContext) { }

		public unsafe override int this[int index] {
			get {
				// Indexing an int* steps four bytes per element, so index 2 reads offset 8.
				return ((int*)_unmanagedArray)[index];
			}
			set {
				((int*)_unmanagedArray)[index] = value;
			}
		}

		unsafe object System.Collections.IList.this[int index] {
			get {
				return ((int*)_unmanagedArray)[index];
			}
			set {
				((int*)_unmanagedArray)[index] = (int)value;
			}
		}

		
	}
}
