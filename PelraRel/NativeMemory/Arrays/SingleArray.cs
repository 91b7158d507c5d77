using System;
using System.Runtime.Serialization;

namespace PelraRel.NativeMemory.Arrays {
	/// <summary>
	/// A native array of floats, the single-precision sibling of <see cref="DoubleArray"/>.
	/// </summary>
	[Serializable]
	public class SingleArray : NativeArray<float>, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable {
		unsafe public float *LocalArray => (float *)_unmanagedArray;

		protected SingleArray() {}

		public SingleArray(int count) : base(count) {}

		public SingleArray(IntPtr dataPtr, int count) : base(dataPtr, count) {}

		private SingleArray(SerializationInfo info, StreamingContext streamContext) : base(info, streamContext) { }

		public unsafe override float this[int index] {
			get {
				return ((float*)_unmanagedArray)[index];
			}
			set {
				((float*)_unmanagedArray)[index] = value;
			}
		}

		unsafe object System.Collections.IList.this[int index] {
			get {
				return ((float*)_unmanagedArray)[index];
			}
			set {
				((float*)_unmanagedArray)[index] = (float)value;
			}
		}
	}
}
