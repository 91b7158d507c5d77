/*
 * Presents a signal's sample array as a sequence of points, where each point is a read-only list
 * of DataElementsPerPoint consecutive array elements, and splits that sequence for .NET parallel
 * loops through an orderable partitioner. SignalEnumerable checks the array's element type and
 * turns a start/stop point range into element offsets. Its Enumerator steps through that range one
 * point at a time and wraps each position in a DataPoint view over the same array, so samples are
 * read in place rather than copied. GeneratePartitions cuts the range into contiguous,
 * point-aligned pieces whose keys count points from the start of the range.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;

namespace PelraRel.SAPhysics.DSPSignal
{
	public static class SignalEnumerator
	{
		#region Private Classes

		/// <summary>
		/// Read-only window of m_Order elements starting at m_Offset in the shared array; every
		/// member that would change it throws NotSupportedException.
		/// </summary>
		private class DataPoint<T> : IList<T>
		{
			#region Private Fields

			private T[] m_Buffer;
			private Int32 m_Offset;
			private Int32 m_Order;

			#endregion

			#region Constructor

			public DataPoint(T[] buffer, Int32 offset, Int32 order)
			{
				m_Buffer = buffer;
				m_Offset = offset;
				m_Order = order;
			}

			#endregion

			#region IList<T> Members

			/// <summary>
			/// The result is the position within the point, not within the array; it is -1 when no
			/// element of the point equals item.
			/// </summary>
			public Int32 IndexOf(T item)
			{
				for (Int32 i = 0; i < m_Order; i++)
					if (m_Buffer [m_Offset + i].Equals (item)) return i;
				return -1;
			}

			public void Insert(Int32 index, T item)
			{
				throw new NotSupportedException ();
			}

			public void RemoveAt(Int32 index)
			{
				throw new NotSupportedException ();
			}

			public T this[Int32 index]
			{
				get
				{
					// Only the point's own elements are reachable; without this check, an index of
					// m_Order or more would read into the next point.
					if (index < 0 || index >= m_Order)
						throw new ArgumentOutOfRangeException ();
					return m_Buffer [m_Offset + index];
				}
				set { throw new NotSupportedException (); }
			}

			#endregion

			#region ICollection<T> Members

			public void Add(T item)
			{
				throw new NotSupportedException ();
			}

			public void Clear()
			{
				throw new NotSupportedException ();
			}

			public Boolean Contains(T item)
			{
				return (IndexOf (item) != -1);
			}

			/// <summary>
			/// Writes Count elements starting at arrayIndex, so the destination must have room for
			/// all of them.
			/// </summary>
			public void CopyTo(T[] array, Int32 arrayIndex)
			{
				for (Int32 i = 0; i < m_Order; i++)
					array [arrayIndex + i] = m_Buffer [m_Offset + i];
			}

			public Int32 Count
			{
				get { return m_Order; }
			}

			public Boolean IsReadOnly
			{
				get { return true; }
			}

			public Boolean Remove(T item)
			{
				throw new NotSupportedException ();
			}

			#endregion

			#region IEnumerable<T> Members

			public IEnumerator<T> GetEnumerator()
			{
				return new Enumerator (this);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator ();
			}

			#endregion

			#region Private Classes

			private class Enumerator : IEnumerator<T>
			{
				private DataPoint<T> m_Parent;
				private Int32 m_Index;

				public Enumerator (DataPoint<T> parent)
				{
					m_Parent = parent;
					Reset();
				}

				public T Current
				{
					get { return m_Parent [m_Index]; }
				}

				public void Dispose()
				{
					m_Parent = null;
				}

				Object IEnumerator.Current
				{
					get { return Current; }
				}

				/// <summary>
				/// The index starts at -1, so the first call lands on element 0; once the index
				/// reaches Count it stays there and each later call returns false.
				/// </summary>
				public Boolean MoveNext()
				{
					if (m_Index >= m_Parent.Count) return false;
					m_Index++;
					return (m_Index < m_Parent.Count);
				}

				public void Reset()
				{
					m_Index = -1;
				}
			}

			#endregion
		}

		/// <summary>
		/// The base flags declare keys ordered within each partition, ordered across partitions,
		/// and normalized; this holds because partitions are consecutive point ranges and their
		/// keys count from the start of the range.
		/// </summary>
		private class SignalEnumerable<T> : OrderablePartitioner<IList<T>>, IEnumerable<IList<T>>
		{
			#region Private Fields

			private Signal m_Signal;
			private Int32 m_Offset;
			private Int32 m_Length;

			#endregion

			#region Constructor

			/// <summary>
			/// start and stop are point indices, with stop exclusive; a negative value counts back
			/// from NumberOfPoints. Example with 10 points and 2 elements per point: start -3 and
			/// stop -1 become 7 and 9, giving m_Offset 14 and m_Length 4, which covers points 7 and
			/// 8.
			/// </summary>
			public SignalEnumerable(Signal signal, Int32 start, Int32 stop)
				: base(true, true, true)
			{
				// The enumerators index the array directly as T[], so the element type must match
				// exactly; otherwise the debugger is alerted and ArrayTypeMismatchException is
				// thrown.
				if (!(signal.Data.Buffer is T[]))
				{
					Debug.Fail("Attempted to enumerate an IDataBuffer using the wrong data type.",
						String.Format("Signal.Data.DataType: {0}\nSignal.Data.Buffer array type: {1}\nRequested type: {2}",
						signal.Data.DataType, signal.Data.Buffer.GetType(), typeof(T)));

					throw new ArrayTypeMismatchException();
				}

				m_Signal = signal;

				Int32 adj_start = start;
				if (start < 0) adj_start += signal.NumberOfPoints;

				Int32 adj_stop = stop;
				if (stop < 0) adj_stop += signal.NumberOfPoints;

				// Equal start and stop pass this check and give an empty range.
				if (adj_start < 0 || adj_stop < adj_start || adj_stop > signal.NumberOfPoints)
				{
					Debug.Fail("Attempted to enumerate beyond buffer boundaries.",
						String.Format("Start: {0}\nStop: {1}\nLength: {2}",
						adj_start, adj_stop, signal.NumberOfPoints));

					throw new ArgumentOutOfRangeException();
				}
				m_Offset = adj_start * signal.DataElementsPerPoint;
				m_Length = (adj_stop-adj_start) * signal.DataElementsPerPoint;
			}

			#endregion

			#region IEnumerable<IList<T>> Members

			public IEnumerator<IList<T>> GetEnumerator()
			{
				return new Enumerator((m_Signal.Data.Buffer as T[]), m_Offset, m_Length, m_Signal.DataElementsPerPoint);
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator ();
			}

			#endregion

			#region Private Partition

			/// <summary>
			/// Each boundary is the rounded share (i+1)*points/partitionCount, scaled back to
			/// elements, so no partition splits a point and the last one ends exactly at the range
			/// end. Example: 10 points in 3 partitions gives boundaries at 3, 7 and 10 points, so
			/// the partitions hold 3, 4 and 3 points. Math.Round rounds halves to even, and with
			/// fewer points than partitions some partitions are empty.
			/// </summary>
			private IList<Enumerator> GeneratePartitions(Int32 partitionCount)
			{
				List<Enumerator> result = new List<Enumerator>(partitionCount);

				T[] buffer = m_Signal.Data.Buffer as T[];
				Int32 dataElementsPerPoint = m_Signal.DataElementsPerPoint;

				Int32 prev = 0;
				Int32 next;
				for (Int32 i = 0; i < partitionCount; i++)
				{
					next = (Int32)Math.Round((Double)((i + 1) * (m_Length / dataElementsPerPoint)) / partitionCount) * dataElementsPerPoint;

					// m_Offset is passed as the key reference, so keys start at 0 at the range
					// start and continue across partitions.
					result.Add(new Enumerator(buffer, m_Offset + prev, next - prev, dataElementsPerPoint, m_Offset));

					prev = next;
				}

				return result;
			}

			public override IList<IEnumerator<IList<T>>> GetPartitions(Int32 partitionCount)
			{
				return new List<IEnumerator<IList<T>>>(GeneratePartitions(partitionCount));
			}

			#endregion

			#region Private Orderable Partition

			public override IList<IEnumerator<KeyValuePair<Int64, IList<T>>>> GetOrderablePartitions(Int32 partitionCount)
			{
				// The same enumerators serve both partition kinds because they implement both
				// enumerator interfaces.
				return new List<IEnumerator<KeyValuePair<Int64, IList<T>>>>(GeneratePartitions(partitionCount));
			}

			#endregion

			#region Private Classes

			private class Enumerator : IEnumerator<IList<T>>, IEnumerator<KeyValuePair<Int64, IList<T>>>
			{
				private T[] m_Buffer;
				private Int32 m_Initial;
				private Int32 m_Index;
				private Int32 m_End;
				private Int32 m_Order;
				private Int32 m_Ref;

				public Enumerator(T[] buffer, Int32 initial, Int32 length, Int32 order)
					: this(buffer, initial, length, order, 0)
				{ }

				public Enumerator(T[] buffer, Int32 initial, Int32 length, Int32 order, Int32 reference)
				{
					m_Buffer = buffer;
					m_Initial = initial;
					// Starts one point before initial so that the first MoveNext lands on the
					// first point.
					m_Index = initial - order;
					// The end is clamped so that it never passes the array's length.
					m_End = Math.Min(initial + length, buffer.Length);
					m_Order = order;
					m_Ref = reference;
				}

				#region IEnumerator<IList<T>> Members

				public IList<T> Current
				{
					// Each read of Current creates a new DataPoint view over the array.
					get { return new DataPoint<T>(m_Buffer, m_Index, m_Order); }
				}

				KeyValuePair<Int64, IList<T>> IEnumerator<KeyValuePair<Int64, IList<T>>>.Current
				{
					get
					{
						// The key counts points from the reference: element 14 with reference 10
						// and 2 elements per point gives key 2.
						return new KeyValuePair<Int64, IList<T>>((m_Index - m_Ref) / m_Order, Current);
					}
				}

				public void Dispose()
				{
					m_Buffer = null;
				}

				Object IEnumerator.Current
				{
					get { return Current; }
				}

				public Boolean MoveNext()
				{
					// Once the index is at or past the end, further calls return false without
					// moving it.
					if (m_Index >= m_End) return false;
					m_Index += m_Order;
					return (m_Index < m_End);
				}

				public void Reset()
				{
					m_Index = m_Initial - m_Order;
				}

				#endregion
			}

				#endregion
		}

		#endregion
	}
}
