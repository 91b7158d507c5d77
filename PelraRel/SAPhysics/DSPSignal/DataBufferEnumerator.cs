/*
 * Lets an IDataBuffer's valid range be walked as a sequence of T, either whole or between a start
 * and a stop, working directly on the underlying array. The same object is also an orderable
 * partitioner, so parallel LINQ can split the range into contiguous chunks whose keys count from
 * the start of the range. The array type and range are checked once, when the enumerable is
 * created; after that the enumerators index the array with no checks beyond its end.
 */
using PelraRel.Common.MemoryManager;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace PelraRel.SAPhysics.DSPSignal
{
    public static class DataBufferEnumerator
    {
        /// <summary>
        /// Covers the whole valid region, from 0 up to the buffer's Length.
        /// </summary>
        public static IEnumerable<T> Enumerate<T>(this IDataBuffer data)
        {
            return new DataBufferEnumerable<T>(data, 0, data.Length);
        }

        public static IEnumerable<T> Enumerate<T>(this IDataBuffer data, int start, int stop)
        {
            return new DataBufferEnumerable<T>(data, start, stop);
        }

        private class DataBufferEnumerable<T> : OrderablePartitioner<T>, IEnumerable<T>
        {
            private IDataBuffer m_Data;
            private int m_Offset;
            private int m_Length;

            /// <summary>
            /// The three true flags tell the partitioner base that keys rise within each partition,
            /// are ordered across partitions, and are normalized.
            /// </summary>
            public DataBufferEnumerable(IDataBuffer data, int start, int stop)
                : base(true, true, true)
            {
                // The buffer's array must be exactly T[], so asking for float over an int buffer
                // fails here instead of on each item.
                if (!(data.Buffer is T[]))
                {
                    Debug.Fail("Attempted to enumerate an IDataBuffer using the wrong data type.", string.Format("IDataBuffer.DataType: {0}\nIDataBuffer array type: {1}\nRequested type: {2}", data.DataType, data.Buffer.GetType(), typeof(T)));
                    throw new ArrayTypeMismatchException();
                }

                m_Data = data;

                int realStart = start;
                // A negative start or stop counts back from Length: with a length of 10, a start
                // of -2 becomes 8, while a stop of 0 stays 0 and does not mean the end.
                if (start < 0)
                {
                    realStart += data.Length;
                }

                int realStop = stop;
                if (stop < 0)
                {
                    realStop += data.Length;
                }

                // After adjustment the range must satisfy 0 <= start <= stop <= Length; an empty
                // range, with start equal to stop, is allowed.
                if (realStart < 0 || realStop < realStart || realStop > data.Length)
                {
                    Debug.Fail("Attempted to enumerate beyond buffer boundaries.", string.Format("Start: {0}\nStop: {1}\nLength: {2}", realStart, realStop, data.Length));
                    throw new ArgumentOutOfRangeException();
                }

                // Positions stored from here on are absolute array indexes, so the buffer's own
                // offset is added once here.
                m_Offset = realStart + data.Offset;
                m_Length = realStop - realStart;
            }

            public IEnumerator<T> GetEnumerator()
            {
                return new Enumerator((T[])m_Data.Buffer, m_Offset, m_Length);
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// Splits the range into partitionCount contiguous pieces by rounding each cumulative
            /// boundary. For a length of 10 and 3 partitions the boundaries are 3, 7 and 10, giving
            /// lengths 3, 4 and 3. Each piece uses the range start as its reference, so its keys
            /// are positions within the range.
            /// </summary>
            private IList<Enumerator> GeneratePartitions(int partitionCount)
            {
                List<Enumerator> returnVal = new List<Enumerator>(partitionCount);
                int globalIndex = 0;

                int nextPart;
                for (int i = 0; i < partitionCount; i++)
                {
                    nextPart = (int)Math.Round(((i + 1) * m_Length) / (double)partitionCount);
                    returnVal.Add(new Enumerator((T[])m_Data.Buffer, m_Offset + globalIndex, nextPart - globalIndex, m_Offset));
                    globalIndex = nextPart;
                }

                return returnVal;
            }

            public override IList<IEnumerator<T>> GetPartitions(int partitionCount)
            {
                return new List<IEnumerator<T>>(this.GeneratePartitions(partitionCount));
            }

            public override IList<IEnumerator<KeyValuePair<long, T>>> GetOrderablePartitions(int partitionCount)
            {
                return new List<IEnumerator<KeyValuePair<long, T>>>(this.GeneratePartitions(partitionCount));
            }

            /// <summary>
            /// Walks one contiguous slice of the array; before the first MoveNext the index sits
            /// one before the start, and Reset puts it back there.
            /// </summary>
            private class Enumerator : IEnumerator<T>, IEnumerator<KeyValuePair<long, T>>
            {
                private T[] m_Buffer;
                private int m_Initial;
                private int m_Index;
                private int m_End;
                private int m_Ref;

                public Enumerator(T[] buffer, int initial, int length)
                    : this(buffer, initial, length, 0)
                { }

                public Enumerator(T[] buffer, int initial, int length, int reference)
                {
                    m_Buffer = buffer;
                    m_Initial = initial;
                    m_Index = initial - 1;
                    // The end is clamped to the array length, so a slice that would run past the
                    // array stops at its last element.
                    m_End = Math.Min(initial + length, buffer.Length);
                    m_Ref = reference;
                }

                public T Current
                {
                    get { return m_Buffer[m_Index]; }
                }

                KeyValuePair<long, T> IEnumerator<KeyValuePair<long, T>>.Current
                {
                    // The key is the absolute index minus the reference; plain enumerators use a
                    // reference of 0 and so report absolute array positions.
                    get { return new KeyValuePair<long, T>(m_Index - m_Ref, Current); }
                }

                /// <summary>
                /// Drops the array reference, so the enumerator cannot be read after disposal.
                /// </summary>
                public void Dispose()
                {
                    m_Buffer = null;
                }

                object System.Collections.IEnumerator.Current
                {
                    get { return Current; }
                }

                public bool MoveNext()
                {
                    if (m_Index + 1 < m_End)
                    {
                        m_Index++;
                        return true;
                    }

                    return false;
                }

                public void Reset()
                {
                    m_Index = m_Initial - 1;
                }
            }
        }
    }
}
