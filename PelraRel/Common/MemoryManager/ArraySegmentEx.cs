/*
 * ArraySegmentEx is a movable window into an array: either a slice of the shared pool that
 * ArrayManager hands out, or a private array that Allocate creates when the manager has no pool.
 * Allocate sets the segment's absolute offset, its capacity (MaxLength) and its parent manager.
 * Resize then moves the visible Length anywhere between zero and MaxLength without touching data.
 * Views made by GetSubArray share the inner array and are tracked through weak references, so
 * Allocate and the manager's compaction can rebase them and Disconnect can detach them together
 * with their parent. Every copy method checks ranges through Common before copying under a lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PelraRel.Common.MemoryManager;


namespace PelraRel.Common.MemoryManager
{
    /// <summary>
    /// Elements are reached through an absolute offset into InnerArray(), so code that indexes the
    /// inner array directly must add InnerLowerBound itself.
    /// </summary>
    public class ArraySegmentEx<T> : IEnumerable<T>, IArraySegmentEx<T>, IList<T>, ICollection<T>
    {
        /// <summary>
        /// Runs once per closed type T, giving each element type its own trace switch. The switch
        /// starts at Off, so Allocate's verbose tracing stays silent until a caller raises the
        /// level.
        /// </summary>
        static ArraySegmentEx()
        {
            ArraySegmentEx<T>.DebugSwitch = new TraceSwitch("ArraySegmentEx " + typeof(T), "ArraySegmentEx " + typeof(T));
            ArraySegmentEx<T>.DebugSwitch.Level = TraceLevel.Off;
            ArraySegmentEx<T>.AllSegments = new List<WeakReference>();
        }


        #region Constructors
        /// <summary>
        /// Produces an unallocated segment with a null array, zero offset and length, and no
        /// parent. IsAllocated stays false until ArrayManager.AllocSegment passes the segment to
        /// Allocate.
        /// </summary>
        public ArraySegmentEx() : this(null, 0, 0, null) { }

        /// <summary>
        /// Used by GetSubArray with a null parent. When the cache switch is on, the array is also
        /// held weakly, so Allocate can later reuse it if it is still alive.
        /// </summary>
        internal ArraySegmentEx(T[] array, int offset, int maxLength, ArrayManager<T> parentArrayManager)
        {
            _array = array;
            if (ArrayManager<T>.InnerArrayCacheEnabled)
                _innerArrayWeakRef = new WeakReference(array);
            else
                _innerArrayWeakRef = null;

            _offset = offset;
            // Length starts equal to MaxLength; only Resize, the doResize copies and a later
            // Allocate change it.
            _length = maxLength;
            _maxLength = maxLength;
            this.Parent = parentArrayManager;
            this.IsSubarray = false;
            this.Subarrays = new List<WeakReference>();
        }
        #endregion Constructors


        #region IArraySegmentEx Members

        /// <summary>
        /// Current visible element count, always between 0 and MaxLength. The enumerator, Clear,
        /// ToArray and the non-resizing copy checks all use this value, not MaxLength.
        /// </summary>
        public int Length
        {
            get 
            { 
                return _length; 
            }
        }

        public int Count
        {
            get 
            { 
                return _length; 
            }
        }

        /// <summary>
        /// Reserved capacity in the inner array. ArrayManager advances its next free index by this
        /// amount and moves exactly this many elements when it compacts the pool.
        /// </summary>
        public int MaxLength
        {
            get 
            {
                return _maxLength; 
            }
        }


        /// <summary>
        /// Index is relative to the segment and is shifted by the absolute offset. For example,
        /// with InnerLowerBound 10, this[3] reads inner element 13.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return _array[index + _offset];
            }
            set
            {
                _array[index + _offset] = value;
            }
        }


        public int Rank
        {
            get
            {
                return _array.Rank;
            }
        }


        /// <summary>
        /// Absolute start in the inner array. The setter is internal so that
        /// ArrayManager.ClearSegments can change it when it slides a segment toward the pool start
        /// during compaction.
        /// </summary>
        public int InnerLowerBound
        {
            get
            {
                return _offset;
            }
            internal set
            {
                _offset = value;
            }
        }


        /// <summary>
        /// Uses Length rather than MaxLength. With offset 100, Length 20 and MaxLength 50, it
        /// returns 120. Allocate's subarray range check relies on this bound.
        /// </summary>
        public int InnerUpperBound
        {
            get
            {
                return _offset + _length;
            }
        }


        /// <summary>
        /// Exposes the private lock, so a caller that locks it (ArrayManager during compaction,
        /// CopyTo on a destination) is serialized with this segment's Resize, CopyFrom, Allocate
        /// and Disconnect.
        /// </summary>
        public object SyncRoot
        {
            get { return this._lock; }
        }
        #endregion IArraySegmentEx Members

        #region Memory management methods
        /// <summary>
        /// Becomes true once Allocate assigns an array, and false again after Disconnect nulls it.
        /// </summary>
        public bool IsAllocated
        {
            get 
            {
                if (_array == null) return false; 
                return true;
            }
        }

        /// <summary>
        /// Only moves the visible end within the fixed capacity. No element is moved or cleared.
        /// For example, with MaxLength 64, Resize(65) throws, while Resize(0) keeps the data, which
        /// a later Resize(64) shows again.
        /// </summary>
        public void Resize(int count)
        {
            if (count == this._length) return;

            if (count > this._maxLength || count < 0)
                throw new ArgumentOutOfRangeException("count(" + count + ") must be: 0 <= count <= " + this._maxLength);

            lock (this._lock)
            {
                this._length = count;
            }
        }

        #endregion Memory management methods



        #region Overrides

        /// <summary>
        /// These convenience overloads copy the whole current Length, starting at segment index 0.
        /// </summary>
        public void CopyTo(T[] destinationArray)
        {
            this.CopyTo(destinationArray, 0, 0, this._length);
        }


        public void CopyTo(T[] destinationArray, int destinationIndex)
        {
            this.CopyTo(destinationArray, 0, destinationIndex, this._length);
        }


        public void CopyTo(T[] destinationArray, int sourceIndex, int destinationIndex, int length)
        {
            this.CopyTo((System.Array)destinationArray, sourceIndex, destinationIndex, length);
        }


        public void CopyTo(System.Array destinationArray)
        {
            this.CopyTo(destinationArray, 0, 0, this._length);
        }


        public void CopyTo(System.Array destinationArray, int destinationIndex)
        {
            this.CopyTo(destinationArray, 0, destinationIndex, this._length);
        }


        /// <summary>
        /// All CopyTo paths to a plain array end here. The ranges are validated first, then the
        /// destination's SyncRoot is locked and reading starts at _offset + sourceIndex. This
        /// segment's own lock is not taken.
        /// </summary>
        public void CopyTo(System.Array destinationArray, int sourceIndex, int destinationIndex, int length)
        {
            Common.SanityCheckSourceArray(this, _length, sourceIndex, length);
            Common.SanityCheckDestinationArray(destinationArray, destinationArray.Length, destinationIndex, length);
                lock (destinationArray.SyncRoot)
                {
                    // ArraySegmentEx<T> is a managed array, not unmanaged array.
                    // Therefore, use Array.Copy().
                    Common.CopyInnerArray(_array, _offset + sourceIndex, destinationArray, destinationIndex, length);
                }
            }


        /// <summary>
        /// Only this single-argument overload passes doResize as true, so the destination's Length
        /// ends up equal to this segment's Length.
        /// </summary>
        public void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray)
        {
            this.CopyTo<DEST>(destinationArray, 0, 0, this._length, true);
        }


        public void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int destinationIndex)
        {
            this.CopyTo<DEST>(destinationArray, 0, destinationIndex, this._length, false);
        }


        public void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int sourceIndex, int destinationIndex, int length)
        {
            this.CopyTo<DEST>(destinationArray, sourceIndex, destinationIndex, length, false);
        }


        /// <summary>
        /// Example: with a source Length of 10 and a destination of MaxLength 16 and Length 4,
        /// doResize checks 10 against 16, resizes the destination to 10, and writes at destination
        /// InnerLowerBound + 0. Without doResize the check uses Length 4 and fails.
        /// </summary>
        public void CopyTo<DEST>(IArraySegmentEx<DEST> destinationArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            // sanity check for this (=the source) and the argument (=destination) array.
            Common.SanityCheckSourceArray(this, _length, sourceIndex, length);
            Common.SanityCheckDestinationArray(destinationArray,
                doResize ? destinationArray.MaxLength : destinationArray.Length,
                destinationIndex, length);

            // The resize happens inside the destination's lock, so the new Length and the copied
            // data are set together for other holders of that lock.
            lock (destinationArray.SyncRoot)
            {
                // if Resize is TRUE, the length of the destination array must be equal to
                // (destinationIndex + length) after the copy is done.
                if (doResize && destinationArray.Length != destinationIndex + length) destinationArray.Resize(destinationIndex + length);


                // ArraySegmentEx<T> is a managed array, not unmanaged array.
                // Therefore, use Array.Copy().
                Common.CopyInnerArray(_array, _offset + sourceIndex,
                    destinationArray.InnerArray(), destinationArray.InnerLowerBound + destinationIndex, length);
            }
        }


        /// <summary>
        /// The one-argument form resizes this segment to the source length. The other forms check
        /// only against the current Length.
        /// </summary>
        public void CopyFrom(System.Array sourceArray)
        {
            this.CopyFrom(sourceArray, 0, 0, sourceArray.Length, true);
        }


        public void CopyFrom(System.Array sourceArray, int destinationIndex)
        {
            this.CopyFrom(sourceArray, 0, destinationIndex, sourceArray.Length, false);
        }


        public void CopyFrom(System.Array sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            this.CopyFrom(sourceArray, sourceIndex, destinationIndex, length, false);
        }


        /// <summary>
        /// Ranges are checked before locking. Resize takes the same lock again, which works because
        /// Monitor locks are reentrant. Example: with MaxLength 32, Length 8 and 20 source elements
        /// under doResize, the check uses 32 and Length becomes 20.
        /// </summary>
        public void CopyFrom(System.Array sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            // sanity check for this and the argument array.
            Common.SanityCheckSourceArray(sourceArray, sourceArray.Length, sourceIndex, length);
            Common.SanityCheckDestinationArray(this, doResize ? _maxLength : _length, destinationIndex, length);

            lock (this._lock)
            {
                // if Resize is TRUE, the length of the destination array must be equal to
                // (destinationIndex + length) after the copy is done.
                if (doResize && _length != destinationIndex + length) 
                    Resize(destinationIndex + length);


                // ArraySegmentEx<T> is a managed array, not unmanaged array.
                // Therefore, use Array.Copy().
                Common.CopyInnerArray(sourceArray, sourceIndex, this._array, _offset + destinationIndex, length);
            }
        }


        public void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray)
        {
            this.CopyFrom<SRC>(sourceArray, 0, 0, sourceArray.Length, true);
        }


        public void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray, int destinationIndex)
        {
            this.CopyFrom<SRC>(sourceArray, 0, destinationIndex, sourceArray.Length, false);
        }


        public void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            this.CopyFrom<SRC>(sourceArray, sourceIndex, destinationIndex, length, false);
        }


        /// <summary>
        /// Same flow as the array version, but the source is read from its own InnerLowerBound +
        /// sourceIndex within its inner array.
        /// </summary>
        public void CopyFrom<SRC>(IArraySegmentEx<SRC> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            // sanity check for this and the argument array.
            Common.SanityCheckSourceArray(sourceArray, sourceArray.Length, sourceIndex, length);
            Common.SanityCheckDestinationArray(this, doResize ? _maxLength : _length, destinationIndex, length);

            lock (this._lock)
            {
                // if Resize is TRUE, the length of the destination array must be equal to
                // (destinationIndex + length) after the copy is done.
                if (doResize && _length != destinationIndex + length) 
                    Resize(destinationIndex + length);


                // ArraySegmentEx<T> is a managed array, not unmanaged array.
                // Therefore, use Array.Copy().
                Common.CopyInnerArray(sourceArray.InnerArray(), sourceArray.InnerLowerBound + sourceIndex, this._array, _offset + destinationIndex, length);
            }
        }


        public void CopyFrom<SRC>(ISpannedArray<SRC> sourceArray)
        {
            this.CopyFrom<SRC>(sourceArray, 0, 0, sourceArray.Length, true);
        }


        public void CopyFrom<SRC>(ISpannedArray<SRC> sourceArray, int destinationIndex)
        {
            this.CopyFrom<SRC>(sourceArray, 0, destinationIndex, sourceArray.Length, false);
        }


        public void CopyFrom<SRC>(ISpannedArray<SRC> sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            this.CopyFrom<SRC>(sourceArray, sourceIndex, destinationIndex, length, false);
        }


        /// <summary>
        /// The interface argument is cast to SpannedArray&lt;SRC&gt;, so any other ISpannedArray
        /// implementation throws InvalidCastException at the copy.
        /// </summary>
        public void CopyFrom<SRC>(ISpannedArray<SRC> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            // sanity check for this (=the source) and the argument (=destination) array.
            Common.SanityCheckSourceArray(sourceArray, sourceArray.Length, sourceIndex, length);
            Common.SanityCheckDestinationArray(this, doResize ? _maxLength : _length, destinationIndex, length);

            lock (this._lock)
            {
                // if Resize is TRUE, the length of the destination array must be equal to
                // (destinationIndex + length) after the copy is done.
                if (doResize && _length != destinationIndex + length) 
                    Resize(destinationIndex + length);


                // ArraySegmentEx<T> is a managed array, not unmanaged array.
                // Therefore, use Array.Copy().
                Common.CopyInnerArray<SRC>((SpannedArray<SRC>)sourceArray, sourceIndex, this._array, _offset + destinationIndex, length);
            }
        }        


        /// <summary>
        /// Yields exactly Length elements, starting at the absolute offset.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            for (var i = _offset; i < (_offset + Length); i++)
            {
                yield return _array[i];
            }
        }

        /// <summary>
        /// Returns the whole backing array, which pool segments share with each other. Any index
        /// into it must add InnerLowerBound.
        /// </summary>
        public T[] InnerArray()
        {
            return _array;
        }

        /// <summary>
        /// Creates a view on the same array whose offset is relative to this segment's start.
        /// Example: with InnerLowerBound 100 and MaxLength 50, GetSubArray(10, 20) starts at 110
        /// and is 20 long, while GetSubArray(40, 20) throws because 60 exceeds 50.
        /// </summary>
        public ArraySegmentEx<T> GetSubArray(int offset, int maxLength)
        {
            if (_array.Rank != this.Rank)
                throw new RankException("Rank is different between this object(" + this.Rank + ") and underlying array(" + this._array.Rank + ")");

            if ((offset + maxLength) > this.MaxLength)
                throw new ArgumentOutOfRangeException("offset(" + offset + ") + maxLength(" + maxLength + ") > this array's MaxLength(" + this.MaxLength + ")");

            if (offset < 0)
                throw new ArgumentOutOfRangeException("offset(" + offset + ") < 0");

            // The view has no parent manager. IsSubarray makes ArrayManager.AllocSegment return it
            // unchanged instead of allocating it.
            var sub = new ArraySegmentEx<T>(_array, this._offset + offset, maxLength, null);
            sub.IsSubarray = true;

            // Drops entries whose views were already garbage collected before the new weak
            // reference is added, which keeps the list from growing with dead entries.
            for (int i = this.Subarrays.Count - 1; i >= 0; i--)
                if (this.Subarrays[i].Target == null)
                    this.Subarrays.RemoveAt(i);
            this.Subarrays.Add(new WeakReference(sub, false));


            return sub;
        }


        int IList<T>.IndexOf(T item)
        {
            return -1;
        }

        /// <summary>
        /// The operations that would change the size can only be reached through the list and
        /// collection interfaces, and they throw. Length changes go through Resize.
        /// </summary>
        void IList<T>.Insert(int index, T item)
        {
            throw new NotSupportedException("ArraySegmentEx<T> does not support Insert.");
        }

        void IList<T>.RemoveAt(int index)
        {
            throw new NotSupportedException("ArraySegmentEx<T> does not support RemoveAt.");
        }

        void ICollection<T>.Add(T item)
        {
            throw new NotSupportedException("ArraySegmentEx<T> does not support Add.");
        }


        bool ICollection<T>.Remove(T item)
        {
            throw new NotSupportedException("ArraySegmentEx<T> does not support Remove.");
        }


        /// <summary>
        /// Reports the collection as writable, because the indexer setter stores into the inner
        /// array.
        /// </summary>
        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }


        /// <summary>
        /// Writes default(T) over the visible Length elements only. Elements between Length and
        /// MaxLength stay as they are, and Length itself does not change.
        /// </summary>
        public void Clear()
        {
            System.Array.Clear(this._array, this._offset, this._length);
        }


        public bool Contains(T item)
        {
            return false;
        }


        /// <summary>
        /// Set by Allocate and cleared by Disconnect; it stays null for subarrays. ArrayManager
        /// compares it with itself to choose which segments it relocates, and to treat a repeated
        /// AllocSegment as a reallocation.
        /// </summary>
        public ArrayManager<T> Parent { get; private set; }


        /// <summary>
        /// When set, ArrayManager.ClearSegments skips this segment unless it is called with
        /// IgnoreKeepAlive.
        /// </summary>
        [DefaultValue(false)]
        public bool KeepAlive { get; set; }

        #endregion Overrides

        public override string ToString()
        {
            return "ArraySegmentEx<" + typeof(T) + ">";
        }

        #region IEnumerable Member

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }


        #endregion

        /// <summary>
        /// Called by ArrayManager.ClearSegments after compaction. Live subarrays are disconnected
        /// first, recursively, so none of them keeps pointing into a pool range that may be handed
        /// out again. The weak cache reference is kept, which lets a later Allocate reuse a private
        /// array.
        /// </summary>
        internal void Disconnect()
        {
            lock (this._lock)
            {
                for (int i = this.Subarrays.Count - 1; i >= 0; i--)
                {
                    var seg = this.Subarrays[i].Target as ArraySegmentEx<T>;
                    if (seg != null) seg.Disconnect();
                    seg = null;
                }

                this._array = null;
                this._offset = 0;
                this._length = 0;
                this._maxLength = 0;
                this.Parent = null;
                this.Subarrays.Clear();
            }
        }


        /// <summary>
        /// Called by ArrayManager.AllocSegment. A non-null array means a pool slice at the given
        /// offset; a null array means a private array starting at 0. Subarrays are range-checked
        /// before any field changes, then rebased to the new array and offset.
        /// </summary>
        internal void Allocate(T[] array, int offset, int maxLength, ArrayManager<T> parentArrayManager)
        {
            lock (_lock)
            {
                int previousLength = this._maxLength;
                int previousOffset = this._offset;
                // AllocSegment returns early for a same-parent request with an unchanged length or
                // with a pool, so reaching this throw means that path was bypassed.
                if (this.Parent != null && this.Parent == parentArrayManager)
                {
                    if (array != null || previousLength == maxLength)
                        throw new InvalidOperationException(string.Format("The same parent is trying to reallocate the valid ArraySegmentEx. This operation should be skipped by ArrayManager. this._array={0}, this._offset={1}, this._length={2}, this._maxLength={3}, this.Parent={4}",
                            this._array == null ? "null" : "non-null", this._offset, this._length, this._maxLength, this.Parent == null ? "null" : "non-null"));
                }

                // Checked before any state changes, so a null parent leaves the segment as it was.
                if (parentArrayManager == null) throw new NullReferenceException("The given parentArrayManager is null.");

                if (array == null)
                {
                    offset = 0;
                    if (this._array != null)
                    {
                        // Example: with a current private array of length 16 and a maxLength of
                        // 32, a new array is made and min(16, 32) = 16 elements are copied from
                        // the old offset. The comparison uses the array's Length, not the previous
                        // MaxLength.
                        if (this._array.Length == maxLength)
                        {
                            array = this._array; // do not change
                        }
                        else
                        {
                            array = new T[maxLength];
                            System.Array.Copy(this._array, this._offset, array, offset, Math.Min(previousLength, maxLength));
                        }
                    }
                    else
                    {
                        // Disconnect leaves _innerArrayWeakRef in place, so a segment allocated
                        // again with the same size gets its old array back if it has not been
                        // collected yet. Hits and misses are counted.
                        var cache = this._innerArrayWeakRef != null ? this._innerArrayWeakRef.Target as T[] : null;
                        if (cache != null && cache.Length == maxLength)
                        {
                            array = cache;
                            _innerArrayCacheHits++;
                        }
                        else
                        {
                            array = new T[maxLength];
                            _innerArrayCacheMisses++;
                        }
                    }
                }


                // Subarrays keep their position relative to this segment. All of them must fit
                // the new range before anything is replaced.
                foreach (var subRef in this.Subarrays)
                {
                    var sub = subRef.Target as ArraySegmentEx<T>;
                    if (sub == null) continue;

                    // Example: with previousOffset 100 and a subarray at 110–130, a new offset 0
                    // maps it to 10–30. That fits maxLength 64, but maxLength 25 throws because 30
                    // > 25.
                    int newLower = sub.InnerLowerBound - previousOffset + offset;
                    int newUpper = sub.InnerUpperBound - previousOffset + offset;
                    if (newLower < offset || newUpper > offset + maxLength)
                        throw new ArgumentException(string.Format("The given maxLength is too small. One of its subarrays is out of the range. Previous MaxLength={0} --> new MaxLength={1}, Subarray's InnerLowerBound={2}, InnerUpperBound={3}. This array's InnerLowerBound={4}, InnerUpperBound={5}.",
                            previousLength, maxLength,
                            newLower, newUpper,
                            offset, offset + maxLength));
                }

                _array = array;
                if (ArrayManager<T>.InnerArrayCacheEnabled)
                    _innerArrayWeakRef = new WeakReference(_array);
                else
                    _innerArrayWeakRef = null;

                _offset = offset;
                // Length is reset to the full capacity, so an earlier Resize does not survive
                // reallocation.
                _length = maxLength;
                _maxLength = maxLength;
                this.Parent = parentArrayManager;


                // Configure subarrays
                for (int i = this.Subarrays.Count - 1; i >= 0; i--)
                {
                    // Dead weak entries are removed while the loop walks backward, which keeps the
                    // indexes of the entries not yet visited valid.
                    var seg = this.Subarrays[i].Target as ArraySegmentEx<T>;
                    if (seg == null) { this.Subarrays.RemoveAt(i); continue; }

                    // Subarrays follow the new array and are rebased by the change of this
                    // segment's offset. Their range was checked above.
                    seg._array = _array;
                    // Keeps the subarray's distance from this segment's start. For example, 110
                    // with a previous offset of 100 and a new offset of 0 becomes 10.
                    seg._offset = seg._offset - previousOffset + offset;
                }

                // Runs only at Verbose level. With a trace file set, each allocation opens the
                // file, appends one line and closes it again.
                if (DebugSwitch.TraceVerbose)
                {
                    var traceStr = string.Format("{0}, MaxLength={1}, ArrMgr={2}:{3} StackTrace={4}", _array.GetHashCode(), this.MaxLength, this.Parent.User, this.Parent.Uid, Environment.StackTrace.Replace(Environment.NewLine, ";"));
                    if (string.IsNullOrEmpty(TraceFile))
                    {
                        Trace.WriteLine(traceStr);
                    }
                    else
                    {
                        // Note: in this block we can't use Trace.Listener API for the thread synchronization
                        //       because class Trace object is not synchronized.
                        using (StreamWriter file = new StreamWriter(TraceFile, true))
                        {
                            file.WriteLine(traceStr);
                        }
                    }
                }

                // Reset the StackTrace property
                StackTrace = string.Empty;
            }
        }


        /// <summary>
        /// Set only by GetSubArray. AllocSegment uses it to leave views untouched.
        /// </summary>
        internal bool IsSubarray { get; private set; }


        /// <returns>Converts and returns to the C# standard array.</returns>
        public T[] StdArray
        {
            // Builds a new array of Length elements on every access, the same result as ToArray.
            get
            {
                T[] destinationArray = new T[this._length];
                System.Array.Copy(this._array, this._offset, destinationArray, 0, this._length);
                return destinationArray;
            }
        }


        public T[] ToArray()
        {
            T[] destinationArray = new T[this._length];
            System.Array.Copy(this._array, this._offset, destinationArray, 0, this._length);
            return destinationArray;
        }
        /// <summary>
        /// List of all segments held by <see cref="System.WeakReference"/>.
        /// </summary>
        public static List<WeakReference> AllSegments { get; private set; }

        /// <summary>
        /// Weak references let unused views be collected. Dead entries are pruned by GetSubArray,
        /// Allocate and the manager's ShiftSubarraysInnerLowerBound.
        /// </summary>
        internal List<WeakReference> Subarrays { get; private set; }


        #region Properties
        [DefaultValue(0)]
        public long Uid { get; private set; }

        public string StackTrace { get; private set; }


        public static TraceSwitch DebugSwitch { get; set; }

        private static string _traceFile = string.Empty;
        /// <summary>
        /// Setting a new non-empty path creates or truncates the file right away, so an unusable
        /// path fails at assignment. Assigning the same value returns early and leaves the file
        /// contents alone.
        /// </summary>
        public static string TraceFile
        {
            get { return ArraySegmentEx<T>._traceFile; }
            set
            {
                if (ArraySegmentEx<T>._traceFile == value) return;
                ArraySegmentEx<T>._traceFile = value;

                // Attempt to access file
                if (string.IsNullOrEmpty(ArraySegmentEx<T>._traceFile) == false)
                {
                    using (var file = File.Create(ArraySegmentEx<T>._traceFile))
                    {
                    }
                }
            }
        }


        /// <summary>
        /// These counters are static per T, so they total cache hits and misses across all segments
        /// of that element type.
        /// </summary>
        static int _innerArrayCacheHits = 0;
        static int _innerArrayCacheMisses = 0;
        #endregion Properties

        /// <summary>
        /// _offset is absolute within _array, and _length never exceeds _maxLength.
        /// </summary>
        private int _offset;
        private int _length;
        private int _maxLength;
        private T[] _array;
        private WeakReference _innerArrayWeakRef;
        /// <summary>
        /// This per-segment lock is what SyncRoot exposes to other code.
        /// </summary>
        private object _lock = new object();
    }
}
