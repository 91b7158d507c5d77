/*
 * Wraps a caller-owned pointer to floats and reads or writes elements by index through it.
 */
namespace PelraRel.NativeMemory.Arrays {
	public class SingleIndexer {
		unsafe private float *_dataPtr;
		private int _count;

		public unsafe SingleIndexer(void* data, int count) {
			_dataPtr = (float*)data;
			_count = count;
		}

		public unsafe float this[int index] {
			get {
				return _dataPtr[index];
			}
			set {
				_dataPtr[index] = value;
			}
		}
	}

	
}
