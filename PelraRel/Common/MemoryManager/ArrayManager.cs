using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using PelraRel.Common.MemoryManager;

namespace PelraRel.Common.MemoryManager
{
	/// <summary>
	/// Hands out contiguous ranges of one shared pool array, or separate heap arrays when no pool
	/// is given. Nested managers carve their ranges from their parent's pool, starting where the
	/// parent's reservation ends.
	/// </summary>
	public sealed class ArrayManager<T>
	{
        /// <summary>
        /// Shared by every manager of the same T, so it records the highest next index reached in
        /// any pool of that type, not per instance.
        /// </summary>
        private static int _peakNextIndex;
        private readonly T[] _largeArray;
        private readonly ArrayManager<T> _parent;
        private readonly int _offset;
        private readonly int _reservedCapacity;
        /// <summary>
        /// Exclusive upper limit for this manager's allocations. It starts at the pool length and
        /// is lowered when a child manager is created, so the parent cannot grow into the child's
        /// range.
        /// </summary>
        private int _maxNextIndex;
        private int _nextIndex;

        #region Constructors
		public ArrayManager(T[] theArray)
            : this(theArray, null, 0)
		{
		}

		
		public ArrayManager(T[] theArray, int minCapacityToReserve)
            : this(theArray, null, minCapacityToReserve)
		{
		}


        static ArrayManager()
        {
            ArrayManager<T>.AllManagers = new List<WeakReference>();
        }

        private object _lock = new object();
        /// <summary>
        /// When parent is non-null, theArray is ignored and the parent's pool is shared. A null
        /// pool means each segment gets its own array, and capacity is unbounded.
        /// </summary>
        private ArrayManager(T[] theArray, ArrayManager<T> parent, int minCapacityToReserve)
		{
            _parent = parent;
            _reservedCapacity = minCapacityToReserve;


            // Determine base array to use
            if (_parent != null)
            {
                _largeArray = _parent._largeArray;
                if (_largeArray != null)
                {
                    lock (_largeArray.SyncRoot)
                    {
                        // The parent keeps at least its reserved capacity. For example, with
                        // parent offset 0, reserve 100 and next index 40, the child starts at 100,
                        // not 40. If the parent has already passed its reserve, the child starts
                        // at the parent's next index.
                        int parentNewMaxNextIndex = Math.Max(_parent._offset + _parent._reservedCapacity, _parent._nextIndex);
                        // Uses >=, so the child's reserve must end strictly before the parent's
                        // current limit. A reserve that exactly fills the remaining space is rejected.
                        if (parentNewMaxNextIndex + _reservedCapacity >= _parent._maxNextIndex) throw new InsufficientSizeException(
                            string.Format("ArrayManager<{0}>.Constructor: _parent._offset={1}, _parent._reservedCapacity={2}, _parent._nextIndex={3}, parentNewMaxNextIndex={4}, _reservedCapacity={5}, _largeArray.Length={6}", typeof(T).ToString(), _parent._offset, _parent._reservedCapacity, _parent._nextIndex, parentNewMaxNextIndex, _reservedCapacity, _largeArray.Length));
                        // Capping the parent here means every later allocation by the parent must
                        // fit below the child's offset.
                        _maxNextIndex = _parent._maxNextIndex;
                        _parent._maxNextIndex = parentNewMaxNextIndex;
                        _offset = _parent._maxNextIndex;
                    }
                }
            }
            else
            {
                _largeArray = theArray;
                if (_largeArray != null)
                {
                    // A reserve equal to the pool length is rejected too, for the same strict
                    // comparison.
                    if (_reservedCapacity >= _largeArray.Length) throw new InsufficientSizeException(
                        string.Format("ArrayManager<{0}>.Constructor: _reservedCapacity={1}, _largeArray.Length={2}", typeof(T).ToString(), _reservedCapacity, _largeArray.Length));
                    _offset = 0;
                }
            }
            if (_largeArray != null)
            {
                _nextIndex = _offset;
                if (_peakNextIndex < _nextIndex) _peakNextIndex = _nextIndex;
                // A root manager may allocate up to the end of the pool until a child manager caps
                // it. A child's limit was set above from its parent's previous limit.
                if (_parent == null) _maxNextIndex = _largeArray.Length;
            }

            // Initialize properties
            Uid = -1;	// temporary set to invalid UID until a segment is actually allocated.
            StackTrace = string.Empty;
            Segments = new List<ArraySegmentEx<T>>();
		}
        #endregion Constructors


        #region Memory management methods

        public ArraySegmentEx<T> GetSegment(int maxLength)
        {
            return AllocSegment(new ArraySegmentEx<T>(), maxLength);
        }


        /// <summary>
        /// Adds the segment to Segments and advances the pool cursor. Subarrays are returned
        /// untouched, and they are never tracked here.
        /// </summary>
        public ArraySegmentEx<T> AllocSegment(ArraySegmentEx<T> segmentToAllocate, int maxLength)
        {
            var seg = segmentToAllocate;
            if (seg == null) throw new ArgumentNullException("The given segmentToAllocate is null. Make sure to create the object using the default constructor before you call this method.");
            if (seg.IsSubarray) return seg;

            lock (_lock)
            {
                // Try referring cached array if possible
                if ((_largeArray != null && seg.InnerArray() == _largeArray) ||
                    (_largeArray == null && seg.InnerArray() != null))
                {
                    // It seems that the given ArraySegmentEx is already valid and pointing our array.

                    // Since the segment is called to be allocated, but it already has the inner array,
                    // then this call is a reallocation request.
                    if (seg.Parent == this)
                    {
                        // The allocation parent for the given ArraySegmentEx object is this instance and the array still refers ours.
                        // Since the request is from myself, I can handle it.

                        if (Segments.Contains(seg) == false)
                            throw new InvalidOperationException("The given segment is valid, but is missing from 'Segments' list. This is a program error of MemoryManager.");

                        // The same length is a no-op. In the unpooled case, a different length
                        // reallocates the private array and copies the overlapping prefix.
                        if (seg.MaxLength == maxLength)
                        {
                            // There is no need to reconfigure
                            return seg;
                        }
                        else
                        {
                            // Since segment is already allocated, it can't reallocate the length.
                            if (_largeArray != null) throw new ArgumentException("When using memory pool, MaxLength of the existing valid ArraySegmentEx cannot be changed. (from " + seg.MaxLength + " to " + maxLength + ")");

                            // Passing a null array makes Allocate resize the segment's private
                            // array instead of placing it in a pool.
                            seg.Allocate(_largeArray, 0, maxLength, this);
                            return seg;
                        }
                    }
                }


                // If the segment is to be allocated and this manager is managing the critical large array,
                // check the remaining space size.
                if (_largeArray != null && maxLength > RemainingLength)
                {
                    throw new InsufficientSizeException(string.Format("ArrayManager<{0}>AllocSegment(): _nextIndex={1}, _maxNextIndex={2}, RemainingLength={3}, requested maxLength={4}, shortage={5}",
                        typeof(T).ToString(), _nextIndex, _maxNextIndex, RemainingLength, maxLength, maxLength - RemainingLength));
                }

                if (Segments.Contains(seg))
                    throw new InvalidOperationException("The given segment is being allocated, but it is already exist in 'Segments' list. This is a program error of MemoryManager.");


                // Allocation
                if (_largeArray != null)
                    seg.Allocate(_largeArray, _nextIndex, maxLength, this);
                else
                    seg.Allocate(_largeArray, 0, maxLength, this);
                Segments.Add(seg);

                // Post-process
                if (_largeArray != null)
                {
                    // Allocation is a bump pointer. Freed space is reclaimed only by the
                    // compaction in ClearSegments.
                    _nextIndex += maxLength;
                    if (_peakNextIndex < _nextIndex) _peakNextIndex = _nextIndex;
                }
                return seg;
            }
        }


        public ArrayManager<T> GetArrayManager()
        {
            return new ArrayManager<T>(null, this, 0);
        }


        public ArrayManager<T> GetArrayManager(int minCapacityToReserve)
        {
            return new ArrayManager<T>(null, this, minCapacityToReserve);
        }


        public void Reset()
        {
            lock (_lock)
            {
                ClearSegments();
                ClearData();
            }
        }


        public void ClearSegment(ArraySegmentEx<T> segmentToClear)
        {
            ClearSegments(new List<ArraySegmentEx<T>>(1) { segmentToClear });
        }


        public void ClearSegments()
        {
            ClearSegments(Segments);
        }


        public enum ClearSegmentsMode
        {
            HonorKeepAlive,
            IgnoreKeepAlive
        }

        /// <summary>
        /// Uses HonorKeepAlive, so segments with KeepAlive set survive this overload.
        /// </summary>
        public void ClearSegments(List<ArraySegmentEx<T>> segmentsToClear)
        {
            ClearSegments(segmentsToClear, ClearSegmentsMode.HonorKeepAlive);
        }

        /// <summary>
        /// Removes the given segments and, in the pooled case, compacts the surviving segments
        /// owned by this manager toward _offset. Subarrays shift by the same amount so that they
        /// keep addressing their data.
        /// </summary>
        public void ClearSegments(List<ArraySegmentEx<T>> segmentsToClear, ClearSegmentsMode clearMode)
        {
            if (segmentsToClear == null) return;

            lock (_lock)
            {

                // ClearSegments() with defragmentation is the tricky part of this ArrayManager design.
                // When segments are removed, the remaining segments allocated by this instance are moved
                // toward the beginning of the pool, and the inner lower bounds of their subarrays are
                // shifted by the same amount so that they keep pointing at their data.


                try
                {
                    List<ArraySegmentEx<T>> segmentsToClearExist = new List<ArraySegmentEx<T>>();
                    foreach (var seg in segmentsToClear)
                    {
                        // Kept segments are excluded from the removal set, so the compaction below
                        // treats them as survivors and may move them.
                        if (seg.KeepAlive && clearMode == ClearSegmentsMode.HonorKeepAlive) continue;
                        segmentsToClearExist.Add(seg);
                    }


                    if (_largeArray != null)
                    {
                        // Keyed by start index, so survivors are moved in ascending order. Each
                        // copy then goes to a lower or equal index and cannot overwrite a survivor
                        // that has not been moved yet.
                        SortedList<int, ArraySegmentEx<T>> segmentsToMoveSortedByInnerLowerBound = new SortedList<int, ArraySegmentEx<T>>(Segments.Count);
                        foreach (ArraySegmentEx<T> seg in Segments)
                        {
                            // If a segment is not included in the candidate removal list and
                            // this ArrayManager instance is the allocation source of it, then
                            // this segment 'seg' needs to be relocated.
                            if (segmentsToClearExist.Contains(seg) == false &&
                                seg.Parent == this)
                            {
                                // A zero-length segment occupies no space. Moving it to _offset
                                // still keeps its subarrays' bounds consistent.
                                if (seg.MaxLength == 0)
                                {
                                    // A subarray whose 'MaxLength' is equal to 0 can't even have the space
                                    // to relocate, so it is just moved at the beginning of the parent.
                                    if (seg.InnerLowerBound != _offset)
                                    {
                                        int shift = _offset - seg.InnerLowerBound;
                                        seg.InnerLowerBound = _offset;
                                        ShiftSubarraysInnerLowerBound(seg, shift);
                                    }
                                }
                                else
                                {
                                    // Two non-empty survivors starting at the same index would
                                    // mean overlapping ranges, which compaction cannot resolve.
                                    if (segmentsToMoveSortedByInnerLowerBound.ContainsKey(seg.InnerLowerBound))
                                        throw new InvalidOperationException("segmentsToMoveSortedByInnerLowerBound already contains the segment to move. This is a program error of MemoryManager.");
                                    else
                                        segmentsToMoveSortedByInnerLowerBound.Add(seg.InnerLowerBound, seg);
                                }
                            }
                        }

                        // Move the alive segments toward the beginning
                        int tmpNextIndex = _offset;
                        foreach (var kv in segmentsToMoveSortedByInnerLowerBound)
                        {
                            var seg = kv.Value;
                            lock (seg.SyncRoot)
                            {
                                // For example, with survivors at [0,10) and [30,50), the second
                                // one is copied to [10,30) and its subarrays shift by -20, leaving
                                // the next index at 30.
                                if (tmpNextIndex < seg.InnerLowerBound)
                                {
                                    // Array.Copy handles overlapping source and destination ranges
                                    // within the same array correctly.
                                    System.Array.Copy(_largeArray, seg.InnerLowerBound, _largeArray, tmpNextIndex, seg.MaxLength);
                                    int shift = tmpNextIndex - seg.InnerLowerBound;
                                    // Subarrays are shifted before the parent's bound is updated,
                                    // because the shift is computed from the old InnerLowerBound.
                                    ShiftSubarraysInnerLowerBound(seg, shift);
                                    seg.InnerLowerBound = tmpNextIndex;
                                    tmpNextIndex += seg.MaxLength;
                                }
                                else if (tmpNextIndex == seg.InnerLowerBound)
                                {
                                    // Unmovable spot
                                    tmpNextIndex += seg.MaxLength;
                                }
                                else
                                {
                                    // More careful programming is needed to prevent this error,
                                    // because the possible bug may cause a segment to be overlapped,
                                    // messing up the data of another segment.
                                    throw new InvalidOperationException(string.Format("ArrayManager.ClearSegments(): Program Error: seg.Uid={0}, tmpNextIndex={1}, seg.InnerLowerBound={2}", seg.Uid, tmpNextIndex, seg.InnerLowerBound));
                                }
                            }
                        }

                        // Finalize
                        _nextIndex = tmpNextIndex;
                        if (_peakNextIndex < _nextIndex) _peakNextIndex = _nextIndex;
                    }


                    // Remove the segments
                    foreach (var seg in segmentsToClearExist)
                    {
                        // Disconnect also disconnects every live subarray, so views of a cleared
                        // segment lose their array.
                        seg.Disconnect();
                        if (Segments.Contains(seg)) Segments.Remove(seg);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            } // End of: lock ()
        }



        /// <summary>
        /// Recurses through nested subarrays so that every view keeps pointing at the same data
        /// after a move. Subarrays that have been garbage-collected are pruned along the way.
        /// </summary>
        private void ShiftSubarraysInnerLowerBound(ArraySegmentEx<T> parentArray, int shift)
        {
            for (int i = parentArray.Subarrays.Count - 1; i >= 0; i--)
            {
                ArraySegmentEx<T> subarray = parentArray.Subarrays[i].Target as ArraySegmentEx<T>;
                if (subarray == null)
                {
                    parentArray.Subarrays.RemoveAt(i);
                    continue;
                }

                ShiftSubarraysInnerLowerBound(subarray, shift);
                if (_largeArray != null) subarray.InnerLowerBound += shift;
            }
        }


        /// <summary>
        /// In the pooled case, this clears the whole range up to _maxNextIndex, including
        /// unallocated space, but not a child manager's range above it.
        /// </summary>
        public void ClearData()
        {
            lock (_lock)
            {
                if (_largeArray != null)
                    System.Array.Clear(_largeArray, _offset, _maxNextIndex - _offset);
                else
                    foreach (var seg in Segments)
                        System.Array.Clear(seg.InnerArray(), 0, seg.InnerArray().Length);
            }
        }
        #endregion


        #region Properties

        public object User { get; set; }


        public int Count
        {
            get
            {
                return Segments.Count;
            }
        }


        public int TotalLength
        {
            get
            {
                if (_largeArray != null)
                    return _largeArray.Length;
                // Without a pool there is no fixed capacity, so this reports the sum of the
                // segment lengths.
                return UsedLength;
            }
        }


        public int Offset
        {
            get
            {
                return _offset;
            }
        }

        public int UsedLength
        {
            get
            {
                if (_largeArray != null)
                    return _nextIndex - _offset;
                int totalUsed = 0;
                lock (_lock) foreach (var seg in Segments)
                        totalUsed += seg.MaxLength;
                return totalUsed;
            }
        }


        public int RemainingLength
        {
            get
            {
                if (_largeArray != null)
                    return _maxNextIndex - _nextIndex;
                // Without a pool, capacity checks never fail.
                return Int32.MaxValue;
            }
        }


        /// <summary>
        /// Static and shared across all managers of T. It is an absolute pool index, so it counts
        /// from the pool start rather than from this manager's offset.
        /// </summary>
        public static int PeakUsedLength
        {
            get
            {
                return _peakNextIndex;
            }
        }


        public string StackTrace { get; private set; }


        public long Uid { get; private set; }


        public long ParentUid
        {
            get
            {
                if (_parent == null) return -1;
                return _parent.Uid;
            }
        }


        public List<ArraySegmentEx<T>> Segments { get; private set; }


        public static List<WeakReference> AllManagers { get; private set; }
        #endregion Properties


        #region Overrides

        public override string ToString()
        {
            return "ArrayManager<" + typeof(T) + ">";
		}
        #endregion Overrides


        #region Static Methods and Properties

        public static bool InnerArrayCacheEnabled { get; set; }
        #endregion


        #region Debug Functions

        /// <summary>
        /// Verifies that the segments currently being allocated do not overlap each other.
        /// This method can *not* detect the problem if the called timing is not appropriate.
        /// </summary>
        [Conditional("DEBUG")]
        void VerifySegments()
        {
            bool isOk = true;
            if (_largeArray != null)
            {
                foreach (var src in Segments)
                {
                    foreach (var dest in Segments)
                    {
                        // Segments from the same parent whose start indexes match indicate
                        // overlap. Only identical starts are detected, not partial overlaps.
                        if (src != dest &&
                            src.Parent == dest.Parent &&
                            src.MaxLength > 0 &&
                            dest.MaxLength > 0 &&
                            src.InnerLowerBound == dest.InnerLowerBound)
                        {
                            isOk = false;
                            break;
                        }
                    }
                    if (isOk == false) break;
                }
            }

            if (isOk == false)
            {
                StringBuilder sb = new StringBuilder();
                for (var i = 0; i < Segments.Count; i++)
                {
                    sb.Append(Segments[i].Parent.User.ToString()).Append(":");
                    sb.Append(Segments[i].Uid).Append(":");
                    sb.Append(Segments[i].InnerLowerBound).Append(":");
                    sb.Append(Segments[i].StackTrace).Append(Environment.NewLine);
                }
            }
        }
        #endregion Debug Functions

	}
}
