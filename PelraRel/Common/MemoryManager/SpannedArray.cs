namespace PelraRel.Common.MemoryManager {
	using System;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	///	ArraySegment implementation that can span more than 85000 byte in size.
	/// Limited to use with class type which has a legth of 85000 bytes and less.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class SpannedArray<T> : IEnumerable<T>, ISpannedArray<T>, IList<T> {
		/// <summary>
		/// Every block except the last holds exactly _maxElementsInNode elements; the last holds
		/// the rest. Indexing and the copy helpers depend on this.
		/// </summary>
		private T[][] _nodes;
		private int _length;
		/// <summary>
		/// Internal so Common can work out block positions without going through the indexer.
		/// </summary>
		internal int _maxElementsInNode;
		private int _numNodes;
		/// <summary>
		/// Get the number of elements in the spanned array.
		/// </summary>
		public int Length {
			get { return _length; }
		}
		/// <summary>
		/// Gets or sets the value string representation of the value identified by the specified index.
		/// </summary>
		/// <param name="index">The zero-based array index of the value to get or set.</param>
		/// <returns>The value represented by index</returns>
		public T this[int index] {
			// Node is index / _maxElementsInNode and the offset is the remainder; with 1000 per
			// block, index 2500 is node 2, offset 500. The branch skips the division for the first
			// block.
			get {
				int nodeIndex = 0;
				int indexWithin = index;
				// A negative index stays in node 0 and fails on the inner array access with
				// IndexOutOfRangeException.
				if (index >= _maxElementsInNode) {
					nodeIndex = index / _maxElementsInNode;
					indexWithin = index % _maxElementsInNode;
				}
				return _nodes[nodeIndex][indexWithin];
			}
			set {
				int nodeIndex = 0;
				int indexWithin = index;
				if (index >= _maxElementsInNode) {
					nodeIndex = index / _maxElementsInNode;
					indexWithin = index % _maxElementsInNode;
				}
				_nodes[nodeIndex][indexWithin] = value;
			}
		}
		/// <summary>
		/// Always returns 1.
		/// </summary>
		public int Rank { get { return 1; } }
		/// <summary>
		/// Gets an object that can be used to synchronize access to the this object.
		/// </summary>
		object _lock = new object();
		public object SyncRoot { get { return _lock; } }

		/// <summary>
		/// Create a SpannedArray instance with specified length.
		/// </summary>
		/// <param name="size">Length of the instance to be created.</param>
		public SpannedArray(int size) {
			// Size zero is allowed and leaves zero blocks.
			if (size < 0)
				throw new ArgumentOutOfRangeException("size( " + size + ") must be >= 0");

			// Byte budget per block, kept under the 85000-byte large-object threshold.
			int singleBlockMaxSize;
			if (typeof(T) == typeof(double))
				singleBlockMaxSize = 7999;      // We may face in Large Object Heap land problem after allocating array with size greater than this
			else
				singleBlockMaxSize = 84975;     // We may face in Large Object Heap land problem after allocating array with size greater than this
			// Block length in elements. Doubles get 7999 / 8 = 999; floats and ints get 84975 / 4
			// = 21243; bytes get 84975. Types GetSizeOf does not list throw here.
			_maxElementsInNode = singleBlockMaxSize / GetSizeOf(typeof(T));
			// Round up so a partial tail gets its own block; 2500 doubles make 3 blocks.
			_numNodes = (int)Math.Ceiling((size / (double)_maxElementsInNode));

			_nodes = new T[_numNodes][];
			_length = size;

			if (_length == 0)
				return;

			//	Allocate first _numNodes - 1 array.
			int lastIndex = _numNodes - 1;
			for (int i = 0; i < lastIndex; i++)
				_nodes[i] = new T[_maxElementsInNode];

			// Allocate last array
			int lastArrayLength = _length - (_numNodes - 1) * _maxElementsInNode;
			_nodes[lastIndex] = new T[lastArrayLength];

		}

		/// <summary>
		/// Returns inner arrays
		/// </summary>
		/// <returns></returns>
		public T[][] ToArray() {
			// Returns the live block table, not a copy, so writes through it change this array. A
			// later Resize may replace the table.
			return _nodes;
		}

		/// <summary>
		/// Resize spanned array.
		/// </summary>
		/// <param name="count">Number of elements that ISpannedArray should </param>
		/// <remarks>The array will be new instance if count is not the same as the current Length</remarks>
		public void Resize(int count) {
			// Returns before the range check, so a negative count equal to the length is never
			// seen here, though length is never negative.
			if (count == _length)
				return;
			if (count < 0)
				throw new ArgumentOutOfRangeException("count(" + count + ") must be >= 0");

			lock (_lock) {

				// classify nodes 
				//	Full - array's size is the same as the Max size(note: last index is exception).
				int endOfFull = _numNodes;
				if (_numNodes > 0 && _nodes[_numNodes - 1].Length < _maxElementsInNode) {
					endOfFull--;
				}
				// Full blocks the new length can hold; blocks past this point must be rebuilt or
				// dropped when shrinking.
				var fullPossible = (int)Math.Floor(count / (double)_maxElementsInNode);
				endOfFull = Math.Min(endOfFull, fullPossible);

				var numNodesNeeded = (int)Math.Ceiling(count / (double)_maxElementsInNode);
				var newNodes = new T[numNodesNeeded][];

				// Keep
				for (var i = 0; i < endOfFull; i++) {
					newNodes[i] = _nodes[i];
				}

				// Middle blocks and the new tail get new arrays, and old contents are copied up to
				// the smaller of the two lengths, so data kept at the same positions survives.
				if (numNodesNeeded > endOfFull) {

					// Allocate
					var lastIndex = numNodesNeeded - 1;
					for (var i = endOfFull; i < lastIndex; i++) {
						newNodes[i] = new T[_maxElementsInNode];
						if (i < _nodes.Length)
							Array.Copy(_nodes[i], newNodes[i], Math.Min(_nodes[i].Length, newNodes[i].Length));
					}

					// last one
					var lastArrayLength = count - (numNodesNeeded - 1) * _maxElementsInNode;
					newNodes[(lastIndex)] = new T[lastArrayLength];
					if (lastIndex < _nodes.Length)
						Array.Copy(_nodes[lastIndex], newNodes[lastIndex], Math.Min(_nodes[lastIndex].Length, newNodes[lastIndex].Length));

				}

				// clear discarded nodes
				for (var i = endOfFull; i < _nodes.Length; i++)
					_nodes[i] = null;

				// set the new array
				_nodes = newNodes;
				// These fields change together while the lock is held, but the indexer and
				// enumerator do not take the lock.
				_numNodes = numNodesNeeded;
				_length = count;
			}
		}

		/// <summary>
		/// Copies the whole elements of the specified SpannedArray instance to the destination array starting at the relative array position. It will fail if the destination array size is smaller than the length of specified SpannedArray instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from the specified SpannedArray instance.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in destinationArray at which copying begins.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo(T[] destinationArray) {
			CopyTo(destinationArray, 0, 0, _length);
		}

		/// <summary>
		/// Copies the whole elements of the specified SpannedArray instance to the destination array starting at the relative array position. It will fail if the destination array size is smaller than the length of specified SpannedArray instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from the specified SpannedArray instance.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in destinationArray at which copying begins.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo(T[] destinationArray, int destinationIndex) {
			CopyTo(destinationArray, 0, destinationIndex, _length);
		}

		/// <summary>
		/// Copies elements from this instance to the destination array starting at the relative array position. It will fail if the destination array is smaller than the length of this instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from this instance.</param>
		/// <param name="sourceIndex">The zero-based array index in this instance at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from the specified SpannedArray instance.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from this to destination.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo(T[] destinationArray, int sourceIndex, int destinationIndex, int length) {
			CopyTo((Array)destinationArray, sourceIndex, destinationIndex, length);
		}

		/// <summary>
		/// Copies the whole elements of the specified SpannedArray instance to the destination array starting at the relative array position. It will fail if the destination array size is smaller than the length of specified SpannedArray instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from the specified SpannedArray instance.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in destinationArray at which copying begins.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo(Array destinationArray) {
			CopyTo(destinationArray, 0, 0, _length);
		}

		/// <summary>
		/// Copies the whole elements of the specified SpannedArray instance to the destination array starting at the relative array position. It will fail if the destination array size is smaller than the length of specified SpannedArray instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from the specified SpannedArray instance.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in destinationArray at which copying begins.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo(Array destinationArray, int destinationIndex) {
			CopyTo(destinationArray, 0, destinationIndex, _length);
		}

		/// <summary>
		/// Copies elements from this instance to the destination array starting at the relative array position. It will fail if the destination array is smaller than the length of this instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from this instance.</param>
		/// <param name="sourceIndex">The zero-based array index in this instance at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from the specified SpannedArray instance.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from this to destination.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo(Array destinationArray, int sourceIndex, int destinationIndex, int length) {
			// This instance is only checked for null here; the range check against its own length
			// is what matters.
			Common.SanityCheckSourceArray(this, _length, sourceIndex, length);
			Common.SanityCheckDestinationArray(destinationArray, destinationArray.Length, destinationIndex, length);

			// Locks on the destination's SyncRoot, not on this instance's lock.
			lock (destinationArray.SyncRoot) {
				Common.CopyInnerArray<T>(this, sourceIndex, destinationArray, destinationIndex, length);
			}
		}

		/// <summary>
		/// Copies the whole elements of the specified SpannedArray instance to the destination array starting at the relative array position. It will fail if the destination array size is smaller than the length of specified SpannedArray instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from the specified SpannedArray instance.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in destinationArray at which copying begins.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray) {
			CopyTo(destinationArray, 0, 0, _length, true);
		}

		/// <summary>
		/// Copies the whole elements of the specified SpannedArray instance to the destination array starting at the relative array position. It will fail if the destination array size is smaller than the length of specified SpannedArray instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from the specified SpannedArray instance.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in destinationArray at which copying begins.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int destinationIndex) {
			CopyTo(destinationArray, 0, destinationIndex, _length);
		}

		/// <summary>
		/// Copies elements from this instance to the destination array starting at the relative array position. It will fail if the destination array is smaller than the length of this instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from this instance.</param>
		/// <param name="sourceIndex">The zero-based array index in this instance at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from the specified SpannedArray instance.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from this to destination.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int sourceIndex, int destinationIndex, int length) {
			CopyTo(destinationArray, sourceIndex, destinationIndex, length, false);
		}

		/// <summary>
		/// Copies elements from this instance to the destination array starting at the relative array position. 
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from this instance.</param>
		/// <param name="sourceIndex">The zero-based array index in this instance at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from the specified SpannedArray instance.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from this to destination.</param>
		/// <param name="doResize">True means resizing array by specified size always. When set to doResize by True, it allows creating ArraySegment instnce beyond its limitation 85000 bytes.</param>
		public void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int sourceIndex, int destinationIndex, int length, bool doResize) {
			Common.SanityCheckSourceArray(this, _length, sourceIndex, length);
			// With doResize the limit is the segment's MaxLength, so it can grow up to that but no
			// further.
			Common.SanityCheckDestinationArray(destinationArray, doResize ? destinationArray.MaxLength : destinationArray.Length, destinationIndex, length);

			lock (destinationArray.SyncRoot) {
				if (doResize) {
					// Resizes to exactly the end of the copy, so a longer destination is shortened
					// to destinationIndex + length.
					if (destinationArray.Length != (destinationIndex + length)) 
						destinationArray.Resize(destinationIndex + length);
				}
					// The segment's index is relative, so InnerLowerBound moves it into the shared
					// inner array.
					Common.CopyInnerArray<T>(this, sourceIndex, destinationArray.InnerArray(), destinationArray.InnerLowerBound + destinationIndex, length);
			}
		}

		/// <summary>
		/// Copies the whole elements of the specified SpannedArray instance to the destination array starting at the relative array position. It will fail if the destination array size is smaller than the length of specified SpannedArray instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from the specified SpannedArray instance.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in destinationArray at which copying begins.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo<DEST>(ISpannedArray<DEST> destinationArray) {
			// Copies the whole array and resizes the destination to match its length.
			CopyTo(destinationArray, 0, 0, _length, true);
		}

		/// <summary>
		/// Copies the whole elements of the specified SpannedArray instance to the destination array starting at the relative array position. It will fail if the destination array size is smaller than the length of specified SpannedArray instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from the specified SpannedArray instance.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in destinationArray at which copying begins.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo<DEST>(ISpannedArray<DEST> destinationArray, int destinationIndex) {
			CopyTo(destinationArray, 0, destinationIndex, _length);
		}

		/// <summary>
		/// Copies elements from this instance to the destination array starting at the relative array position. It will fail if the destination array is smaller than the length of this instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from this instance.</param>
		/// <param name="sourceIndex">The zero-based array index in this instance at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from the specified SpannedArray instance.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from this to destination.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo<DEST>(ISpannedArray<DEST> destinationArray, int sourceIndex, int destinationIndex, int length) {
			CopyTo(destinationArray, sourceIndex, destinationIndex, length, false);
		}

		/// <summary>
		/// Copies elements from this instance to the destination array starting at the relative array position. It will fail if the destination array is smaller than the length of this instance.
		/// </summary>
		/// <param name="destinationArray">The destination array to which to copy elements from this instance.</param>
		/// <param name="sourceIndex">The zero-based array index in this instance at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from the specified SpannedArray instance.length"&gt;An integer that represents the 32-bit signed integer number of elements to copy from this to destination.</param>
		/// <param name="doResize">True means resizing array by specified size always. When set to doResize by True, it allows creating ArraySegment instnce beyond its limitation 85000 bytes.</param>
		/// <remarks>Destination array should have sufficient capacity.</remarks>
		public void CopyTo<DEST>(ISpannedArray<DEST> destinationArray, int sourceIndex, int destinationIndex, int length, bool doResize) {
			Common.SanityCheckSourceArray(this, _length, sourceIndex, length);
			// With doResize there is no upper limit, so only negative values are rejected.
			Common.SanityCheckDestinationArray(destinationArray, doResize ? Int32.MaxValue : destinationArray.Length, destinationIndex, length);

			lock (destinationArray.SyncRoot) {
				if (doResize) {
					if (destinationArray.Length != (destinationIndex + length)) 
						destinationArray.Resize(destinationIndex + length);
				}
				// The cast throws InvalidCastException if the destination implements ISpannedArray
				// some other way.
				Common.CopyInnerArray<T,DEST>(this, sourceIndex, (SpannedArray<DEST>)destinationArray, destinationIndex, length);
			}
		}

		/// <summary>
		/// Copies all elements from the specified sourceArray to this array.
		/// </summary>
		/// <param name="sourceArray">An instance of System.Array.</param>
		/// <remarks>This method will create new arrays as much as needed if its current length is smaller than the length of sourceArray</remarks>
		public void CopyFrom(Array sourceArray) {
			// Resizes this array to the source length, larger or smaller, before copying.
			CopyFrom(sourceArray, 0, 0, sourceArray.Length, true);
		}

		/// <summary>
		/// Copies all elements from the specified sourceArray to this array.
		/// </summary>
		/// <param name="sourceArray">An instance of System.Array.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.</param>
		/// <remarks>This method will fail if its current length is smaller than the length of sourceArray even when the destinationIndex is set to zero.</remarks>
		public void CopyFrom(Array sourceArray, int destinationIndex) {
			// No resize, so destinationIndex + the source length must fit within the current
			// length.
			CopyFrom(sourceArray, 0, destinationIndex, sourceArray.Length, false);
		}

		/// <summary>
		/// Copies elements from the specified sourceArray to this array.
		/// </summary>
		/// <param name="sourceArray">An instance of System.Array.</param>
		/// <param name="sourceIndex">The zero-based array index in parameter sourceArray at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.length</param>
		/// <remarks>This method will fail if its current length is smaller than the length of (sourceArray - sourceIndex) even when the destinationIndex is set to zero.</remarks>
		public void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length) {
			CopyFrom(sourceArray, sourceIndex, destinationIndex, length, false);
		}

		/// <summary>
		/// Copies elements from the specified sourceArray to this array.
		/// </summary>
		/// <param name="sourceArray">An instance of System.Array.</param>
		/// <param name="sourceIndex">The zero-based array index in parameter sourceArray at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.length</param>
		/// <param name="doResize">When doResize set true, this method will create new arrays as much as needed if its current length is not enough to accomodate.</param>
		public void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize) {
			Common.SanityCheckSourceArray(sourceArray, sourceArray.Length, sourceIndex, length);
			// With doResize the only upper limit is int.MaxValue, because Resize will make room
			// first.
			Common.SanityCheckDestinationArray(this, doResize ? int.MaxValue : _length, destinationIndex, length);

			// Resize takes the same lock again; that is fine because Monitor locks can be entered
			// again by the same thread.
			lock (_lock) {
				if (doResize) {
					if (_length != (destinationIndex + length))
						Resize(destinationIndex + length);
				}
				Common.CopyInnerArray<T>(sourceArray, sourceIndex, this, destinationIndex, length);
			}

		}

		/// <summary>
		/// Copies elements from the specified sourceArray to this array.
		/// </summary>
		/// <param name="sourceArray">ISpannedArray instance.</param>
		/// <remarks>This method will create new arrays as much as needed if its current length is smaller than the length of sourceArray</remarks>
		public void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray) {
			CopyFrom(sourceArray, 0, 0, sourceArray.Length, true);
		}

		/// <summary>
		/// Copies all elements from the specified sourceArray to this array.
		/// </summary>
		/// <param name="sourceArray">ISpannedArray instance.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.</param>
		/// <remarks>This method will fail if its current length is smaller than the length of sourceArray even when the destinationIndex is set to zero.</remarks>
		public void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray, int destinationIndex) {
			CopyFrom(sourceArray, 0, destinationIndex, sourceArray.Length);
		}

		/// <summary>
		/// Copies elements from the specified sourceArray to this array.
		/// </summary>
		/// <param name="sourceArray">ISpannedArray instance.</param>
		/// <param name="sourceIndex">The zero-based array index in parameter sourceArray at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.</param>
		/// <param name="length">An integer that represents the 32-bit signed integer number of elements to copy from sourceArray or (sourceArray - sourceIndex)</param>
		/// <remarks>This method will fail if its current length is smaller than the length of (sourceArray - sourceIndex) even when the destinationIndex is set to zero.</remarks>
		public void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray, int sourceIndex, int destinationIndex, int length) {
			CopyFrom(sourceArray, sourceIndex, destinationIndex, length, false);
		}

		/// <summary>
		/// Copies elements from the specified sourceArray to this array.
		/// </summary>
		/// <param name="sourceArray">ISpannedArray instance.</param>
		/// <param name="sourceIndex">The zero-based array index in parameter sourceArray at which copying begins.</param>
		/// <param name="destinationIndex">An integer that represents the 32-bit signed integer relative array position in parameterrDestination at which copying begins.length</param>
		/// <param name="doResize">When doResize set true, this method will create new arrays as much as needed if its current length is not enough to accomodate.</param>
		public void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize) {
			Common.SanityCheckSourceArray(sourceArray, sourceArray.Length, sourceIndex, length);
			Common.SanityCheckDestinationArray(this, doResize ? int.MaxValue : _length, destinationIndex, length);

			lock (_lock) {
				if (doResize) {
					if (_length != (destinationIndex + length))
						Resize(destinationIndex + length);
				}
				// Adds InnerLowerBound because the segment's positions are relative to its start
				// in the inner array.
				Common.CopyInnerArray<T>(sourceArray.InnerArray(), sourceArray.InnerLowerBound + sourceIndex, this, destinationIndex, length);
			}
		}

		/// <summary>
		/// Returns an enumerator that iterates through all the values.
		/// </summary>
		/// <returns></returns>
		public IEnumerator<T> GetEnumerator() {
			// An empty array has no tail block, so looking one up below would fail.
			if (_numNodes == 0)
				yield break;

			// Middle blocks are always full, so the fixed bound is valid. Changes during
			// enumeration are not detected.
			for (int i = 0; i < _numNodes - 1; i++)
				for (int j = 0; j < _maxElementsInNode; j++)
					yield return _nodes[i][j];

			int index = _numNodes - 1;
			for (int j = 0; j < _nodes[index].Length; j++)
				yield return _nodes[index][j];
		}

		#region IList<> interface methods
		/// <summary>
		/// Always returns -1 whatever the contents are.
		/// </summary>
		int IList<T>.IndexOf(T item) {
			return -1;
		}
		void IList<T>.Insert(int index, T item) {
			throw new NotSupportedException("SpannedArray<T> does not support Insert.");
		}
		void IList<T>.RemoveAt(int index) {
			throw new NotSupportedException("SpannedArray<T> does not support RemoveAt.");
		}
		#endregion

		#region ICollection<> interface methods
		void ICollection<T>.Add(T item) {
			throw new NotSupportedException("SpannedArray<T> does not support Add.");
		}
		/// <summary>
		/// Always the same value as Length.
		/// </summary>
		int ICollection<T>.Count {
			get { return _length; }
		}
		bool ICollection<T>.Remove(T item) {
			throw new NotSupportedException("SpannedArray<T> does not support Remove.");
		}
		/// <summary>
		/// Elements can be written, but Add, Insert and Remove throw.
		/// </summary>
		bool ICollection<T>.IsReadOnly {
			get { return false; }
		}
		#endregion

		/// <summary>
		/// Zeroes every element but keeps the length and blocks, unlike ICollection&lt;T&gt;.Clear
		/// on a list.
		/// </summary>
		public void Clear() {
			for (int i = 0; i < _numNodes; i++)
				Array.Clear(_nodes[i], 0, _nodes[i].Length);
		}

		/// <summary>
		/// Always returns false whatever the contents are.
		/// </summary>
		public bool Contains(T item) {
			return false;
		}

		IEnumerator IEnumerable.GetEnumerator() { return this.GetEnumerator(); }

		/// <summary>
		/// Return the size of type T; supported types are double,float and int.
		/// </summary>
		/// <param name="t"></param>
		/// <returns></returns>
		private int GetSizeOf(Type t) {
			int size;
			if (t == typeof(double))
				size = 8;
			else if (t == typeof(float))
				size = 4;
			else if (t == typeof(int))
				size = 4;
			else if (t == typeof(char))
				size = 2;
			else if (t == typeof(byte))
				size = 1;
			else
				throw new ArgumentException(t.Name + " is not supported.");

			return size;
		}
	}
}
