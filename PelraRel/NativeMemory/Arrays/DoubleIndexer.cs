/*
 * Wraps a caller-owned pointer to doubles and reads or writes elements by index through it.
 */
namespace PelraRel.NativeMemory.Arrays {
	public class DoubleIndexer {
		unsafe private double *_dataPtr;
		private int _count;

		public unsafe DoubleIndexer(void* data, int count) {
			_dataPtr = (double*)data;
			_count = count;
		}

		public unsafe double this[int index] {
			get {
				return _dataPtr[index];
			}
			set {
				_dataPtr[index] = value;
			}
		}
	}

}
