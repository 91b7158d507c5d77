/*
 * Stores doubles in unmanaged memory managed by NativeArray<double> and exposes them through a
 * typed indexer and an untyped IList indexer, both reading and writing through a raw pointer. The
 * copy constructors size the block with Initialize, then fill it with NativeArray.CopyFrom. Slices
 * share this memory and are recorded in the base Slices collection.
 */
using System;
using System.Runtime.Serialization;

namespace PelraRel.NativeMemory.Arrays {
	[Serializable]
	public class DoubleArray : NativeArray<double>, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable {
		unsafe public double *LocalArray => (double *)_unmanagedArray;

		protected DoubleArray() {}
		
		public DoubleArray(int count) : base(count) {}

		public DoubleArray(DoubleArray sourceArray) {
			if (sourceArray == null) {
				throw new System.ArgumentNullException("sourceArray");
			}
			// Initialize must run first so the destination already holds sourceArray.Length
			// elements when CopyFrom writes into it.
			Initialize(sourceArray.Length);
			NativeArray.CopyFrom(this, sourceArray);
		}

		public DoubleArray(double[] sourceArray) {
			if (sourceArray == null) {
				throw new System.ArgumentNullException("sourceArray");
			}
			Initialize(sourceArray.Length);
			NativeArray.CopyFrom(this, sourceArray);
		}
		
		public DoubleArray(IntPtr dataPtr, int count) : base(dataPtr, count) {}
		
		private DoubleArray(SerializationInfo info, StreamingContext streamContext) : base(info, streamContext) { }

		public unsafe override double this[int index] {
			get {
				// Pointer arithmetic on double* scales by element size, so index 3 reads the bytes
				// at offset 24.
				return *((double*)_unmanagedArray + index);
			}
			set {
				*((double*)_unmanagedArray + index) = value;
			}
		}

		unsafe object System.Collections.IList.this[int index] {
			get {
				return *((double*)_unmanagedArray + index);
			}
			set {
				*((double*)_unmanagedArray + index) = (double)value;
			}
		}

		[Obsolete("superseded by Span<T>")]
		public DoubleSlice Slice(int start) {
			var newSlice = new DoubleSlice(this, start);
			// The slice points into this array's memory.
			Slices.Add(newSlice);
			return newSlice;
		}

		[Obsolete("superseded by Span<T>")]
		public DoubleSlice Slice(int start, int length) {
			var newSlice = new DoubleSlice(this, start, length);
			Slices.Add(newSlice);
			return newSlice;
		}
	}
}
