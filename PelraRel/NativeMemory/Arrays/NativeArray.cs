using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using PelraRel.NativeMemory;

namespace PelraRel.NativeMemory.Arrays
{
	//<summary>
	// Extension methods to handle native data.
	//</summary>
	public static class NativeArray
	{

		#region Enumerators
		//<summary>
		// Returns an enumerator for a <see cref="NativeArray{T}"/>.
		//</summary>
		public static IEnumerator<double> GetEnumerator(this NativeArray<double> arr)
		{
			if (arr == null)
			{
				throw new ArgumentNullException("arr");
			}
			// A zero handle means the array was never allocated or has been disposed; reading it
			// would fault.
			if (arr.Handle == IntPtr.Zero)
			{
				throw new NullReferenceException("Bad pointer in array or array disposed");
			}
			// The count is captured so that a resize during iteration is detected on the next
			// step.
			int originalCount = arr.Count;
			for (int i = 0; i < arr.Count; i++)
			{
				// This is checked before each element, so a change after the last yield goes
				// undetected.
				if (arr.Count != originalCount)
				{
					throw new InvalidOperationException("Collection was modified; enumeration operation may not execute");
				}
				// Each element is read through the pointer at yield time, so the values are not
				// snapshotted.
				yield return arr.At(i);
			}
		}

		//<summary>
		// Returns an enumerator for a <see cref="NativeArray{T}"/>.
		//</summary>
		public static IEnumerator<float> GetEnumerator(this NativeArray<float> arr)
		{
			if (arr == null)
			{
				throw new ArgumentNullException("arr");
			}
			if (arr.Handle == IntPtr.Zero)
			{
				throw new NullReferenceException("Bad pointer in array or array disposed");
			}
			// The count is captured so that a resize during iteration is detected on the next
			// step.
			int originalCount = arr.Count;
			for (int i = 0; i < arr.Count; i++)
			{
				if (arr.Count != originalCount)
				{
					throw new InvalidOperationException("Collection was modified; enumeration operation may not execute");
				}
				yield return arr.At(i);
			}
		}
		#endregion

		#region AsPointer
		//<summary>
		// Returns a pointer from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe double* AsPointer(this NativeArray<double> na)
		{
			// The pointer is valid only while the array is neither resized nor disposed; no
			// pinning is needed because the memory is unmanaged.
			return (double*)na.Handle.ToPointer();
		}

		//<summary>
		// Returns a pointer from a <see cref="NativeSlice{T}"/>.
		//</summary>
		[Obsolete("superseded by Span<T>")]
		public static unsafe double* AsPointer(this NativeSlice<double> na)
		{
			return (double*)na.Handle.ToPointer();
		}

		//<summary>
		// Returns a pointer from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe float* AsPointer(this NativeArray<float> na)
		{
			return (float*)na.Handle.ToPointer();
		}

		//<summary>
		// Returns a pointer from a <see cref="NativeSlice{T}"/>.
		//</summary>
		[Obsolete("superseded by Span<T>")]
		public static unsafe float* AsPointer(this NativeSlice<float> na)
		{
			return (float*)na.Handle.ToPointer();
		}

		//<summary>
		// Returns a pointer from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe int* AsPointer(this NativeArray<int> na)
		{
			return (int*)na.Handle.ToPointer();
		}

		//<summary>
		// Returns a pointer from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe short* AsPointer(this NativeArray<short> na)
		{
			return (short*)na.Handle.ToPointer();
		}

		//<summary>
		// Returns a pointer from a <see cref="NativeSlice{T}"/>.
		//</summary>
		[Obsolete("superseded by Span<T>")]
		public static unsafe int* AsPointer(this NativeSlice<int> na)
		{
			return (int*)na.Handle.ToPointer();
		}
		#endregion

		#region At
		//<summary>
		// Returns the value at a position from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe double At(this NativeArray<double> data, int index)
		{
			// No bounds or disposal check is made; index must be in [0, Count).
			return ((double*)data.Handle.ToPointer())[index];
		}

		//<summary>
		// Returns the value at a position from a <see cref="NativeSlice{T}"/>.
		//</summary>
		[Obsolete("superseded by Span<T>")]
		public static unsafe double At(this NativeSlice<double> data, int index)
		{
			return ((double*)data.Handle.ToPointer())[index];
		}

		//<summary>
		// Sets the value at a position from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe void At(this NativeArray<double> data, int index, double value)
		{
			((double*)data.Handle.ToPointer())[index] = value;
		}

		//<summary>
		// Sets the value at a position from a <see cref="NativeSlice{T}"/>.
		//</summary>
		[Obsolete("superseded by Span<T>")]
		public static unsafe void At(this NativeSlice<double> data, int index, double value)
		{
			((double*)data.Handle.ToPointer())[index] = value;
		}

		//<summary>
		// Returns the value at a position from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe float At(this NativeArray<float> data, int index)
		{
			return ((float*)data.Handle.ToPointer())[index];
		}

		//<summary>
		// Returns the value at a position from a <see cref="NativeSlice{T}"/>.
		//</summary>
		[Obsolete("superseded by Span<T>")]
		public static unsafe float At(this NativeSlice<float> data, int index)
		{
			return ((float*)data.Handle.ToPointer())[index];
		}

		//<summary>
		// Sets the value at a position from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe void At(this NativeArray<float> data, int index, float value)
		{
			((float*)data.Handle.ToPointer())[index] = value;
		}

		//<summary>
		// Sets the value at a position from a <see cref="NativeSlice{T}"/>.
		//</summary>
		[Obsolete("superseded by Span<T>")]
		public static unsafe void At(this NativeSlice<float> data, int index, float value)
		{
			((float*)data.Handle.ToPointer())[index] = value;
		}

		//<summary>
		// Returns the value at a position from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe int At(this NativeArray<int> data, int index)
		{
			return ((int*)data.Handle.ToPointer())[index];
		}

		//<summary>
		// Returns the value at a position from a <see cref="NativeSlice{T}"/>.
		//</summary>
		[Obsolete("superseded by Span<T>")]
		public static unsafe int At(this NativeSlice<int> data, int index)
		{
			return ((int*)data.Handle.ToPointer())[index];
		}

		//<summary>
		// Sets the value at a position from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe void At(this NativeArray<int> data, int index, int value)
		{
			((int*)data.Handle.ToPointer())[index] = value;
		}

		//<summary>
		// Sets the value at a position from a <see cref="NativeSlice{T}"/>.
		//</summary>
		[Obsolete("superseded by Span<T>")]
		public static unsafe void At(this NativeSlice<int> data, int index, int value)
		{
			((int*)data.Handle.ToPointer())[index] = value;
		}

		//<summary>
		// Returns the value at a position from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe uint At(this NativeArray<uint> data, int index)
		{
			return ((uint*)data.Handle.ToPointer())[index];

		}

		//<summary>
		// Sets the value at a position from a <see cref="NativeArray{T}"/>.
		//</summary>
		public static unsafe void At(this NativeArray<uint> data, int index, uint value)
		{
			((int*)data.Handle.ToPointer())[index] = (int)value;

		}
		#endregion

		#region CopyFrom
		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<double> destArray, NativeArray<double> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			// Each side is checked against its own length before any lock or resize is taken.
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			// With doResize the destination bound is lifted to int.MaxValue, because the array is
			// grown to fit before the copy.
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			// The lock is on the destination only; the source is read without being locked.
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					// Resize happens under the lock and before the copy, so the write below stays
					// in range. The new length is destinationIndex + copyLength, which can shrink
					// an array that was longer.
					destArray.Resize(destinationIndex + copyLength);
				}
				// Same element type on both sides, so the count is scaled to bytes for the raw
				// block copy.
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<float> destArray, NativeArray<float> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<int> destArray, NativeArray<int> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;short&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<short> destArray, NativeArray<short> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<short>.SanityCheckArray(NativeArray<short>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<short>.SanityCheckArray(NativeArray<short>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<double> destArray, NativeArray<float> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				// Types differ, so the element count is passed to the converting loop unscaled.
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<double> destArray, NativeArray<int> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<float> destArray, NativeArray<double> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<float> destArray, NativeArray<int> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<int> destArray, NativeArray<double> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<int> destArray, NativeArray<float> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<short> destArray, NativeArray<float> sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<short>.SanityCheckArray(NativeArray<short>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);

			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<double> destArray, NativeArray<double> sourceArray)
		{
			// This overload always copies the whole source to index 0 and resizes the destination
			// to exactly the source length.
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<float> destArray, NativeArray<float> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<int> destArray, NativeArray<int> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;short&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<short> destArray, NativeArray<short> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<double> destArray, NativeArray<float> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<double> destArray, NativeArray<int> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<float> destArray, NativeArray<double> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<float> destArray, NativeArray<int> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<int> destArray, NativeArray<double> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<int> destArray, NativeArray<float> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<short> destArray, NativeArray<float> sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<double> destArray, double[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				// An empty copy must return before taking &sourceArray[0], which throws on a
				// zero-length array.
				if (copyLength == 0)
				{
					return;
				}
				// The managed array is pinned so the garbage collector cannot move it while the
				// native copy reads it.
				fixed (double* arr = &sourceArray[0])
				{
					// The element count is scaled to bytes here because both sides have the same
					// element type.
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
				}
			}
		}


		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<float> destArray, float[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (float* arr = &sourceArray[0])
				{
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<int> destArray, int[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (int* arr = &sourceArray[0])
				{
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;short&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<short> destArray, short[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<short>.SanityCheckArray(NativeArray<short>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<short>.SanityCheckArray(NativeArray<short>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (short* arr = &sourceArray[0])
				{
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<double> destArray, float[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (float* arr = &sourceArray[0])
				{
					// Types differ, so the converting loop receives an element count.
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<double> destArray, int[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (int* arr = &sourceArray[0])
				{
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<float> destArray, double[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (double* arr = &sourceArray[0])
				{
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<float> destArray, int[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (int* arr = &sourceArray[0])
				{
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<int> destArray, double[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (double* arr = &sourceArray[0])
				{
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<int> destArray, float[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (float* arr = &sourceArray[0])
				{
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static unsafe void CopyFrom(this NativeArray<short> destArray, float[] sourceArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<short>.SanityCheckArray(NativeArray<short>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				if (copyLength == 0)
				{
					return;
				}
				fixed (float* arr = &sourceArray[0])
				{
					NativeArray.CopyFrom(arr, destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<double> destArray, double[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<float> destArray, float[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<int> destArray, int[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;short&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<short> destArray, short[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<double> destArray, float[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<double> destArray, int[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<float> destArray, double[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;int&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<float> destArray, int[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;double&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<int> destArray, double[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<int> destArray, float[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of NativeArray&lt;float&gt; to a <see cref="NativeArray{T}"/>.
		//</summary>		
		public static void CopyFrom(this NativeArray<short> destArray, float[] sourceArray)
		{
			NativeArray.CopyFrom(destArray, sourceArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of an array of arrays of doubles into a <see cref="NativeArray{T}"/>.
		// More efficent than calling copyFrom for each entry.
		//</summary>
		public static void CopyFrom(this NativeArray<double> destArray, double[][] sourceArray)
		{
			// One lock covers the resize and all row copies, so other holders of SyncRoot never
			// see a partly filled array.
			lock (destArray.SyncRoot)
			{
				// The array is sized once to the sum of the row lengths, instead of growing per
				// row.
				destArray.Resize(GetTotalLength(sourceArray));
				int destinationIndex = 0;
				foreach (double[] doubleArray in sourceArray)
				{
					// doResize is false because the full size is already allocated. Empty rows
					// copy nothing, since the per-array overload returns early on zero length.
					CopyFrom(destArray, doubleArray, 0, destinationIndex, doubleArray.Length, false);
					// Rows are packed back to back. Rows of lengths 3 and 2 fill indices 0..2 and
					// then 3..4.
					destinationIndex += doubleArray.Length;
				}
			}
		}

		//<summary>
		// Copies the contents of an array of arrays of floats into a <see cref="NativeArray{T}"/>.
		// More efficent than calling copyFrom for each entry.
		//</summary>
		public static void CopyFrom(this NativeArray<float> destArray, float[][] sourceArray)
		{
			lock (destArray.SyncRoot)
			{
				destArray.Resize(GetTotalLength(sourceArray));
				int destinationIndex = 0;
				foreach (float[] floatArray in sourceArray)
				{
					CopyFrom(destArray, floatArray, 0, destinationIndex, floatArray.Length, false);
					destinationIndex += floatArray.Length;
				}
			}
		}

		//<summary>
		// Copies the contents of an array of arrays of ints into a <see cref="NativeArray{T}"/>.
		// More efficent than calling copyFrom for each entry.
		//</summary>
		public static void CopyFrom(this NativeArray<int> destArray, int[][] sourceArray)
		{
			lock (destArray.SyncRoot)
			{
				destArray.Resize(GetTotalLength(sourceArray));
				int destinationIndex = 0;
				foreach (int[] intArray in sourceArray)
				{
					CopyFrom(destArray, intArray, 0, destinationIndex, intArray.Length, false);
					destinationIndex += intArray.Length;
				}
			}
		}

		//<summary>
		// Copies the contents of an array of arrays of floats into a <see cref="NativeArray{T}"/>.
		// More efficent than calling copyFrom for each entry.
		//</summary>
		public static void CopyFrom(this NativeArray<double> destArray, float[][] sourceArray)
		{
			lock (destArray.SyncRoot)
			{
				destArray.Resize(GetTotalLength(sourceArray));
				int destinationIndex = 0;
				foreach (float[] floatArray in sourceArray)
				{
					CopyFrom(destArray, floatArray, 0, destinationIndex, floatArray.Length, false);
					destinationIndex += floatArray.Length;
				}
			}
		}

		//<summary>
		// Copies the contents of an array of arrays of ints into a <see cref="NativeArray{T}"/>.
		// More efficent than calling copyFrom for each entry.
		//</summary>
		public static void CopyFrom(this NativeArray<double> destArray, int[][] sourceArray)
		{
			lock (destArray.SyncRoot)
			{
				destArray.Resize(GetTotalLength(sourceArray));
				int destinationIndex = 0;
				foreach (int[] intArray in sourceArray)
				{
					CopyFrom(destArray, intArray, 0, destinationIndex, intArray.Length, false);
					destinationIndex += intArray.Length;
				}
			}
		}

		//<summary>
		// Copies the contents of an array of arrays of doubles into a <see cref="NativeArray{T}"/>.
		// More efficent than calling copyFrom for each entry.
		//</summary>
		public static void CopyFrom(this NativeArray<float> destArray, double[][] sourceArray)
		{
			lock (destArray.SyncRoot)
			{
				destArray.Resize(GetTotalLength(sourceArray));
				int destinationIndex = 0;
				foreach (double[] doubleArray in sourceArray)
				{
					CopyFrom(destArray, doubleArray, 0, destinationIndex, doubleArray.Length, false);
					destinationIndex += doubleArray.Length;
				}
			}
		}

		//<summary>
		// Copies the contents of an array of arrays of ints into a <see cref="NativeArray{T}"/>.
		// More efficent than calling copyFrom for each entry.
		//</summary>
		public static void CopyFrom(this NativeArray<float> destArray, int[][] sourceArray)
		{
			lock (destArray.SyncRoot)
			{
				destArray.Resize(GetTotalLength(sourceArray));
				int destinationIndex = 0;
				foreach (int[] intArray in sourceArray)
				{
					CopyFrom(destArray, intArray, 0, destinationIndex, intArray.Length, false);
					destinationIndex += intArray.Length;
				}
			}
		}

		//<summary>
		// Copies the contents of an array of arrays of doubles into a <see cref="NativeArray{T}"/>.
		// More efficent than calling copyFrom for each entry.
		//</summary>
		public static void CopyFrom(this NativeArray<int> destArray, double[][] sourceArray)
		{
			lock (destArray.SyncRoot)
			{
				destArray.Resize(GetTotalLength(sourceArray));
				int destinationIndex = 0;
				foreach (double[] doubleArray in sourceArray)
				{
					CopyFrom(destArray, doubleArray, 0, destinationIndex, doubleArray.Length, false);
					destinationIndex += doubleArray.Length;
				}
			}
		}

		//<summary>
		// Copies the contents of an array of arrays of floats into a <see cref="NativeArray{T}"/>.
		// More efficent than calling copyFrom for each entry.
		//</summary>
		public static void CopyFrom(this NativeArray<int> destArray, float[][] sourceArray)
		{
			lock (destArray.SyncRoot)
			{
				destArray.Resize(GetTotalLength(sourceArray));
				int destinationIndex = 0;
				foreach (float[] floatArray in sourceArray)
				{
					CopyFrom(destArray, floatArray, 0, destinationIndex, floatArray.Length, false);
					destinationIndex += floatArray.Length;
				}
			}
		}
		#endregion

		#region CopyTo
		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<double> sourceArray, NativeArray<double> destArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			// This mirrors CopyFrom with the roles of the arguments reversed; only the destination
			// is locked.
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<float> sourceArray, NativeArray<float> destArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<int> sourceArray, NativeArray<int> destArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength * destArray.TypeSize);
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<double> sourceArray, NativeArray<float> destArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<double> sourceArray, NativeArray<int> destArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<float> sourceArray, NativeArray<double> destArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<float> sourceArray, NativeArray<int> destArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<int> sourceArray, NativeArray<double> destArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<int> sourceArray, NativeArray<float> destArray,
				int sourceIndex, int destinationIndex, int copyLength, bool doResize = false)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, doResize ? int.MaxValue : destArray.Count, destinationIndex, copyLength);
			lock (destArray.SyncRoot)
			{
				if (doResize)
				{
					destArray.Resize(destinationIndex + copyLength);
				}
				NativeArray.CopyFrom(sourceArray.AsPointer(), destArray.AsPointer(), sourceIndex, destinationIndex, copyLength);
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<double> sourceArray, NativeArray<double> destArray)
		{
			// Copies all of the source to index 0, resizing the destination to exactly the source
			// length.
			NativeArray.CopyTo(sourceArray, destArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<float> sourceArray, NativeArray<float> destArray)
		{
			NativeArray.CopyTo(sourceArray, destArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<int> sourceArray, NativeArray<int> destArray)
		{
			NativeArray.CopyTo(sourceArray, destArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<double> sourceArray, NativeArray<float> destArray)
		{
			NativeArray.CopyTo(sourceArray, destArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<double> sourceArray, NativeArray<int> destArray)
		{
			NativeArray.CopyTo(sourceArray, destArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<float> sourceArray, NativeArray<double> destArray)
		{
			NativeArray.CopyTo(sourceArray, destArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<float> sourceArray, NativeArray<int> destArray)
		{
			NativeArray.CopyTo(sourceArray, destArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<int> sourceArray, NativeArray<double> destArray)
		{
			NativeArray.CopyTo(sourceArray, destArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<int> sourceArray, NativeArray<float> destArray)
		{
			NativeArray.CopyTo(sourceArray, destArray, 0, 0, sourceArray.Length, true);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<double> sourceArray, double[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			// Taking &destArray[0] on an empty array throws, so an empty destination returns
			// early. The sanity checks above have already run by this point.
			if (destArray.Length == 0)
			{
				return;
			}
			// The lock is taken on the managed array's SyncRoot while it is pinned and written.
			lock (destArray.SyncRoot)
			{
				fixed (double* arr = &destArray[0])
				{
					// The byte count comes from the source's TypeSize, which matches the
					// destination because both have the same element type.
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength * sourceArray.TypeSize);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<float> sourceArray, float[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			if (destArray.Length == 0)
			{
				return;
			}
			lock (destArray.SyncRoot)
			{
				fixed (float* arr = &destArray[0])
				{
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength * sourceArray.TypeSize);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<int> sourceArray, int[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			if (destArray.Length == 0)
			{
				return;
			}
			lock (destArray.SyncRoot)
			{
				fixed (int* arr = &destArray[0])
				{
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength * sourceArray.TypeSize);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;short&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<short> sourceArray, short[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<short>.SanityCheckArray(NativeArray<short>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<short>.SanityCheckArray(NativeArray<short>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			if (destArray.Length == 0)
			{
				return;
			}
			lock (destArray.SyncRoot)
			{
				fixed (short* arr = &destArray[0])
				{
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength * sourceArray.TypeSize);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<double> sourceArray, float[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			if (destArray.Length == 0)
			{
				return;
			}
			lock (destArray.SyncRoot)
			{
				fixed (float* arr = &destArray[0])
				{
					// The converting loop takes an element count.
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<double> sourceArray, int[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			if (destArray.Length == 0)
			{
				return;
			}
			lock (destArray.SyncRoot)
			{
				fixed (int* arr = &destArray[0])
				{
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<float> sourceArray, double[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			if (destArray.Length == 0)
			{
				return;
			}
			lock (destArray.SyncRoot)
			{
				fixed (double* arr = &destArray[0])
				{
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<float> sourceArray, int[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			if (destArray.Length == 0)
			{
				return;
			}
			lock (destArray.SyncRoot)
			{
				fixed (int* arr = &destArray[0])
				{
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<int> sourceArray, double[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<double>.SanityCheckArray(NativeArray<double>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			if (destArray.Length == 0)
			{
				return;
			}
			lock (destArray.SyncRoot)
			{
				fixed (double* arr = &destArray[0])
				{
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static unsafe void CopyTo(this NativeArray<int> sourceArray, float[] destArray,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			NativeArray<int>.SanityCheckArray(NativeArray<int>.ArrayDestination.Source, sourceArray, sourceArray.Length, sourceIndex, copyLength);
			NativeArray<float>.SanityCheckArray(NativeArray<float>.ArrayDestination.Destination, destArray, destArray.Length, destinationIndex, copyLength);
			if (destArray.Length == 0)
			{
				return;
			}
			lock (destArray.SyncRoot)
			{
				fixed (float* arr = &destArray[0])
				{
					NativeArray.CopyFrom(sourceArray.AsPointer(), arr, sourceIndex, destinationIndex, copyLength);
				}
			}
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<double> sourceArray, double[] destArray)
		{
			// Copies the whole source from index 0; the destination must already be at least as
			// long, because managed arrays are not resized.
			sourceArray.CopyTo(destArray, 0, 0, sourceArray.Length);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<float> sourceArray, float[] destArray)
		{
			sourceArray.CopyTo(destArray, 0, 0, sourceArray.Length);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<int> sourceArray, int[] destArray)
		{
			sourceArray.CopyTo(destArray, 0, 0, sourceArray.Length);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<double> sourceArray, float[] destArray)
		{
			sourceArray.CopyTo(destArray, 0, 0, sourceArray.Length);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;double&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<double> sourceArray, int[] destArray)
		{
			sourceArray.CopyTo(destArray, 0, 0, sourceArray.Length);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<float> sourceArray, double[] destArray)
		{
			sourceArray.CopyTo(destArray, 0, 0, sourceArray.Length);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;float&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<float> sourceArray, int[] destArray)
		{
			sourceArray.CopyTo(destArray, 0, 0, sourceArray.Length);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<int> sourceArray, double[] destArray)
		{
			sourceArray.CopyTo(destArray, 0, 0, sourceArray.Length);
		}

		//<summary>
		// Copies the contents of this <see cref="NativeArray&lt;int&gt;"/> to another.
		//</summary>		
		public static void CopyTo(this NativeArray<int> sourceArray, float[] destArray)
		{
			sourceArray.CopyTo(destArray, 0, 0, sourceArray.Length);
		}
		#endregion

		#region Internal Helpers
		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(double* srcArr, double* destArr,
				int sourceIndex, int destinationIndex, int bytes)
		{
			// When source and destination are the same block the two ranges may overlap, so Move
			// is used; Copy is used only for distinct blocks.
			if ((IntPtr)srcArr == (IntPtr)destArr)
			{
				// The pointer arithmetic is in elements while the last argument is in bytes;
				// callers pass copyLength times TypeSize.
				HeapMemory.Move(srcArr + sourceIndex, destArr + destinationIndex, bytes);
			}
			else
			{
				// Distinct pointers are assumed not to overlap, since they come from different
				// arrays.
				HeapMemory.Copy(srcArr + sourceIndex, destArr + destinationIndex, bytes);
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(float* srcArr, float* destArr,
				int sourceIndex, int destinationIndex, int bytes)
		{
			// Same-block copies use Move so that overlapping ranges copy correctly.
			if ((IntPtr)srcArr == (IntPtr)destArr)
			{
				HeapMemory.Move(srcArr + sourceIndex, destArr + destinationIndex, bytes);
			}
			else
			{
				HeapMemory.Copy(srcArr + sourceIndex, destArr + destinationIndex, bytes);
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(int* srcArr, int* destArr,
				int sourceIndex, int destinationIndex, int bytes)
		{
			// Same-block copies use Move so that overlapping ranges copy correctly.
			if ((IntPtr)srcArr == (IntPtr)destArr)
			{
				HeapMemory.Move(srcArr + sourceIndex, destArr + destinationIndex, bytes);
			}
			else
			{
				HeapMemory.Copy(srcArr + sourceIndex, destArr + destinationIndex, bytes);
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(short* srcArr, short* destArr,
				int sourceIndex, int destinationIndex, int bytes)
		{
			// Same-block copies use Move so that overlapping ranges copy correctly.
			if ((IntPtr)srcArr == (IntPtr)destArr)
			{
				HeapMemory.Move(srcArr + sourceIndex, destArr + destinationIndex, bytes);
			}
			else
			{
				HeapMemory.Copy(srcArr + sourceIndex, destArr + destinationIndex, bytes);
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(float* srcArr, double* destArr,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			// Conversion loops take an element count, not bytes, which is why mixed-type callers
			// pass copyLength unscaled. With destinationIndex 4 and copyLength 3 this writes
			// destArr[4..6] from srcArr[sourceIndex..sourceIndex+2].
			for (int i = destinationIndex, j = sourceIndex, n = destinationIndex + copyLength; i < n; i++, j++)
			{
				destArr[i] = srcArr[j];
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(int* srcArr, double* destArr,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			for (int i = destinationIndex, j = sourceIndex, n = destinationIndex + copyLength; i < n; i++, j++)
			{
				destArr[i] = srcArr[j];
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(double* srcArr, float* destArr,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			for (int i = destinationIndex, j = sourceIndex, n = destinationIndex + copyLength; i < n; i++, j++)
			{
				// The narrowing cast loses precision; values beyond float range become infinity.
				destArr[i] = (float)srcArr[j];
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(int* srcArr, float* destArr,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			for (int i = destinationIndex, j = sourceIndex, n = destinationIndex + copyLength; i < n; i++, j++)
			{
				destArr[i] = srcArr[j];
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(double* srcArr, int* destArr,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			for (int i = destinationIndex, j = sourceIndex, n = destinationIndex + copyLength; i < n; i++, j++)
			{
				// The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
				destArr[i] = (int)srcArr[j];
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(float* srcArr, int* destArr,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			for (int i = destinationIndex, j = sourceIndex, n = destinationIndex + copyLength; i < n; i++, j++)
			{
				// The cast truncates toward zero in the same way as the double-to-int conversion.
				destArr[i] = (int)srcArr[j];
			}
		}

		//<summary>
		// This is an internal pinvoke that has no safety checks. 
		//</summary>
		internal unsafe static void CopyFrom(float* srcArr, short* destArr,
				int sourceIndex, int destinationIndex, int copyLength)
		{
			for (int i = destinationIndex, j = sourceIndex, n = destinationIndex + copyLength; i < n; i++, j++)
			{
				// The cast truncates toward zero, and the result is expected to fit the short
				// range.
				destArr[i] = (short)srcArr[j];
			}
		}
		#endregion

		#region refactoring of functions from pelrarel array library, MAXABS, AbsMax, AbsMin
		//<summary>
		// Finds the absolute max value in the array
		//</summary>
		public unsafe static double Max(this NativeArray<double> data)
		{
			// Starts at double.MinValue, so an empty array returns double.MinValue. Because NaN
			// never compares greater, NaN elements are skipped.
			double maxValue = double.MinValue;
			double* manArray = (double*)data.Handle.ToPointer();
			for (int i = 0; i < data.Count; i++)
			{
				double val = manArray[i];
				if (maxValue < val)
				{
					maxValue = val;
				}
			}
			return maxValue;
		}

		//<summary>
		// Finds the absolute max value in the array
		//</summary>
		public unsafe static float Max(this NativeArray<float> data)
		{
			// An empty array returns float.MinValue.
			float maxValue = float.MinValue;
			float* manArray = (float*)data.Handle.ToPointer();
			for (int i = 0; i < data.Count; i++)
			{
				float val = manArray[i];
				if (maxValue < val)
				{
					maxValue = val;
				}
			}
			return maxValue;
		}

		//<summary>
		// Finds the absolute max value in the array
		//</summary>
		public unsafe static int Max(this NativeArray<int> data)
		{
			// An empty array returns int.MinValue.
			int maxValue = int.MinValue;
			int* manArray = (int*)data.Handle.ToPointer();
			for (int i = 0; i < data.Count; i++)
			{
				int val = manArray[i];
				if (maxValue < val)
				{
					maxValue = val;
				}
			}
			return maxValue;
		}

		//<summary>
		// Finds the absolute max value in the array
		//</summary>
		public unsafe static double AbsMax(this NativeArray<double> theArray)
		{
			// Starting from 0 means an empty array returns 0.
			double result = 0.0;
			double* manArray = theArray.AsPointer();
			for (int i = 0; i < theArray.Length; i++)
			{
				// Math.Max with a NaN argument returns NaN, so one NaN makes the result NaN.
				result = Math.Max(result, Math.Abs(manArray[i]));
			}
			return result;
		}

		//<summary>
		// Finds the absolute max value in the array
		//</summary>
		public unsafe static float AbsMax(this NativeArray<float> theArray)
		{
			float result = 0.0f;
			float* manArray = theArray.AsPointer();
			for (int i = 0; i < theArray.Length; i++)
			{
				result = Math.Max(result, Math.Abs(manArray[i]));
			}
			return result;
		}

		//<summary>
		// Finds the absolute max value in the array
		//</summary>
		public unsafe static int AbsMax(this NativeArray<int> theArray)
		{
			int result = 0;
			int* manArray = theArray.AsPointer();
			for (int i = 0; i < theArray.Length; i++)
			{
				// Math.Abs throws OverflowException on int.MinValue.
				result = Math.Max(result, Math.Abs(manArray[i]));
			}
			return result;
		}

		//<summary>
		// Finds the absolute min value in the array
		//</summary>
		public unsafe static double Min(this NativeArray<double> data)
		{
			// An empty array returns double.MaxValue.
			double minValue = double.MaxValue;
			double* manArray = (double*)data.Handle.ToPointer();
			for (int i = 0; i < data.Count; i++)
			{
				double val = manArray[i];
				if (minValue > val)
				{
					minValue = val;
				}
			}
			return minValue;

		}

		//<summary>
		// Finds the absolute min value in the array
		//</summary>
		public unsafe static float Min(this NativeArray<float> data)
		{
			// An empty array returns float.MaxValue.
			float minValue = float.MaxValue;
			float* manArray = (float*)data.Handle.ToPointer();
			for (int i = 0; i < data.Count; i++)
			{
				float val = manArray[i];
				if (minValue > val)
				{
					minValue = val;
				}
			}
			return minValue;
		}

		//<summary>
		// Finds the absolute min value in the array
		//</summary>
		public unsafe static int Min(this NativeArray<int> data)
		{
			// An empty array returns int.MaxValue.
			int minValue = int.MaxValue;
			int* manArray = (int*)data.Handle.ToPointer();
			for (int i = 0; i < data.Count; i++)
			{
				int val = manArray[i];
				if (minValue > val)
				{
					minValue = val;
				}
			}
			return minValue;
		}

		//<summary>
		// Extend to find the min and max values as well as the respective indexes
		// in a subrange of the array
		//</summary>
		public unsafe static void MinMax(this NativeArray<double> data, int offset, int length,
											out double minValue, out int minIndex, out double maxValue, out int maxIndex)
		{
			minValue = double.MaxValue;
			maxValue = double.MinValue;
			// The indexes stay -1 when length is 0. Ties keep the first index, because comparisons
			// are strict.
			minIndex = -1;
			maxIndex = -1;
			double* manArray = (double*)data.Handle.ToPointer();
			// No bounds checks are made; offset+length must not exceed Count.
			for (int i = offset; i < offset + length; i++)
			{
				double val = manArray[i];
				if (minValue > val)
				{
					minValue = val;
					minIndex = i;
				}
				if (maxValue < val)
				{
					maxValue = val;
					maxIndex = i;
				}
			}
		}

		//<summary>
		// Extend to find the min and max values as well as the respective indexes
		// in a subrange of the array
		//</summary>
		public unsafe static void MinMax(this NativeArray<float> data, int offset, int length,
											out float minValue, out int minIndex, out float maxValue, out int maxIndex)
		{
			minValue = float.MaxValue;
			maxValue = float.MinValue;
			minIndex = -1;
			maxIndex = -1;
			float* manArray = (float*)data.Handle.ToPointer();
			for (int i = offset; i < offset + length; i++)
			{
				float val = manArray[i];
				if (minValue > val)
				{
					minValue = val;
					minIndex = i;
				}
				if (maxValue < val)
				{
					maxValue = val;
					maxIndex = i;
				}
			}
		}

		//<summary>
		// Extend to find the min and max values as well as the respective indexes
		// in a subrange of the array
		//</summary>
		public unsafe static void MinMax(this NativeArray<int> data, int offset, int length,
											out int minValue, out int minIndex, out int maxValue, out int maxIndex)
		{
			minValue = int.MaxValue;
			maxValue = int.MinValue;
			minIndex = -1;
			maxIndex = -1;
			int* manArray = (int*)data.Handle.ToPointer();
			for (int i = offset; i < offset + length; i++)
			{
				int val = manArray[i];
				if (minValue > val)
				{
					minValue = val;
					minIndex = i;
				}
				if (maxValue < val)
				{
					maxValue = val;
					maxIndex = i;
				}
			}
		}

		//<summary>
		// Compute mean of all values in a subrange of the array
		//</summary>
		public unsafe static double Mean(this NativeArray<double> data, int offset, int length)
		{
			double sum = 0.0;
			double* manArray = (double*)data.Handle.ToPointer();
			for (int i = offset; i < offset + length; i++)
			{
				sum += manArray[i];
			}
			// A length of 0 returns 0 instead of NaN.
			return length > 0 ? sum / length : 0;
		}

		//<summary>
		// Compute mean of all values in a subrange of the array
		//</summary>
		public unsafe static double Mean(this NativeArray<float> data, int offset, int length)
		{
			double sum = 0.0;
			float* manArray = (float*)data.Handle.ToPointer();
			for (int i = offset; i < offset + length; i++)
			{
				// Float values are widened to double so the sum does not lose precision in float.
				sum += manArray[i];
			}
			return length > 0 ? sum / length : 0;
		}

		#endregion

		#region refactoring of functions from pelrarel array library, MAGMAX, MAGMIN, MAGMEAN, MagSqrMax
		//<summary>
		// Computes max of magnitude squared of a complex data array
		//</summary>
		public unsafe static double MagSqrMax(this NativeArray<double> src, int length)
		{
			// The maximum starts at 0, which any magnitude squared reaches, so an empty array
			// returns 0.
			double maxVal = 0;
			// length counts scalars, not complex pairs, so an odd trailing value is ignored. A
			// length of 6 covers 3 pairs.
			int elements = length / 2;
			double* manArray = src.AsPointer();
			for (int i = 0; i < elements; i++)
			{
				double real = manArray[2 * i];
				double img = manArray[2 * i + 1];
				double magSquared = real * real + img * img;
				if (maxVal < magSquared)
				{
					maxVal = magSquared;
				}
			}
			return maxVal;
		}

		//<summary>
		// Computes max of magnitude squared of a complex data array
		//</summary>
		public unsafe static double MagSqrMax(this NativeArray<float> src, int length)
		{
			double maxVal = 0;
			int elements = length / 2;
			float* manArray = src.AsPointer();
			for (int i = 0; i < elements; i++)
			{
				double real = manArray[2 * i];
				double img = manArray[2 * i + 1];
				double magSquared = real * real + img * img;
				if (maxVal < magSquared)
				{
					maxVal = magSquared;
				}
			}
			return maxVal;
		}

		//<summary>
		// Compute max of magnitude of a complex data array
		//</summary>
		public static double MagMax(this NativeArray<double> src)
		{
			// The square root is taken once on the largest squared value instead of on each
			// element. The whole Length is passed as a scalar count.
			return Math.Sqrt(src.MagSqrMax(src.Length));
		}

		//<summary>
		// Compute max of magnitude of a complex data array
		//</summary>
		public static double MagMax(this NativeArray<float> src)
		{
			return Math.Sqrt(src.MagSqrMax(src.Length));
		}

		//<summary>
		// Compute min of magnitude of a subrange of a complex data array
		//</summary>
		public unsafe static double MagMin(this NativeArray<double> src, int offset, int length)
		{
			double minVal = double.MaxValue;
			double* manArray = src.AsPointer();
			// Here offset and length count complex pairs, unlike MagSqrMax, so scalar 2*i is read.
			for (int i = offset; i < offset + length; i++)
			{
				double magSquared = manArray[2 * i] * manArray[2 * i] + manArray[2 * i + 1] * manArray[2 * i + 1];
				if (minVal > magSquared)
				{
					minVal = magSquared;
				}
			}
			// An empty range returns the square root of double.MaxValue rather than 0.
			return Math.Sqrt(minVal);
		}

		//<summary>
		// Compute min of magnitude of a subrange of a complex data array
		//</summary>
		public unsafe static double MagMin(this NativeArray<float> src, int offset, int length)
		{
			double minVal = double.MaxValue;
			float* manArray = src.AsPointer();
			for (int i = offset; i < offset + length; i++)
			{
				double magSquared = manArray[2 * i] * manArray[2 * i] + manArray[2 * i + 1] * manArray[2 * i + 1];
				if (minVal > magSquared)
				{
					minVal = magSquared;
				}
			}
			return Math.Sqrt(minVal);
		}

		//<summary>
		// Compute mean of magnitude of a subrange of a complex data array
		//</summary>
		public unsafe static double MagMean(this NativeArray<double> src, int offset, int length)
		{
			double sum = 0.0;
			double* manArray = src.AsPointer();
			for (int i = offset; i < offset + length; i++)
			{
				// The magnitude is the square root of re²+im²; the pair (3,4) contributes 5.
				double mag = Math.Sqrt(manArray[2 * i] * manArray[2 * i] + manArray[2 * i + 1] * manArray[2 * i + 1]);
				sum += mag;
			}
			// An empty or negative length gives 0 instead of dividing by zero.
			return length > 0 ? sum / length : 0;
		}

		//<summary>
		// Compute mean of magnitude of a subrange of a complex data array
		//</summary>
		public unsafe static double MagMean(this NativeArray<float> src, int offset, int length)
		{
			double sum = 0.0;
			float* manArray = src.AsPointer();
			for (int i = offset; i < offset + length; i++)
			{
				double mag = Math.Sqrt(manArray[2 * i] * manArray[2 * i] + manArray[2 * i + 1] * manArray[2 * i + 1]);
				sum += mag;
			}
			return length > 0 ? sum / length : 0;
		}

		//<summary>
		// compute root mean square for elements in a subrange of an array the array
		// can be integer, float or double, complex or not. If it is not complex the result
		// is a double number.
		//</summary>
		public unsafe static double Rms(this NativeArray<double> src, bool isComplex, int offset, int length)
		{
			double sum = 0.0;
			double* manArray = src.AsPointer();
			if (isComplex)
			{
				// In complex mode, offset and length count pairs, and each pair adds re²+im².
				for (int i = offset; i < offset + length; i++)
				{
					sum += manArray[2 * i] * manArray[2 * i] + manArray[2 * i + 1] * manArray[2 * i + 1];
				}
			}
			else
			{
				for (int i = offset; i < offset + length; i++)
				{
					sum += manArray[i] * manArray[i];
				}
			}
			// The divisor is the number of elements in the range. For the real values {3,4} this
			// gives sqrt(12.5), about 3.54.
			return length <= 0 ? 0 :
					Math.Sqrt(sum / length);
		}

		//<summary>
		// compute root mean square for elements in a subrange of an array the array
		// can be integer, float or double, complex or not. If it is not complex the result
		// is a double number.
		//</summary>
		public unsafe static double Rms(this NativeArray<float> src, bool isComplex, int offset, int length)
		{
			double sum = 0.0;
			float* manArray = src.AsPointer();
			if (isComplex)
			{
				for (int i = offset; i < offset + length; i++)
				{
					// The float products are computed in float and widened to double only when
					// added.
					sum += manArray[2 * i] * manArray[2 * i] + manArray[2 * i + 1] * manArray[2 * i + 1];
				}
			}
			else
			{
				for (int i = offset; i < offset + length; i++)
				{
					sum += manArray[i] * manArray[i];
				}
			}
			return length <= 0 ? 0 :
					Math.Sqrt(sum / length);
		}

		//<summary>
		// Compute the standard deviation of the magnitude of a subrange of an array
		//</summary>
		public unsafe static double SDevMag(this NativeArray<double> src, bool isComplex, int offset, int length)
		{
			double mean;
			double acc = 0.0;
			double deviation;
			double* manArray = src.AsPointer();
			if (isComplex)
			{
				// The complex branch measures spread of magnitudes around their mean; the real
				// branch uses the signed values.
				mean = src.MagMean(offset, length);
				for (int i = offset; i < offset + length; i++)
				{
					deviation = Math.Sqrt(manArray[2 * i] * manArray[2 * i] + manArray[2 * i + 1] * manArray[2 * i + 1]) - mean;
					acc += deviation * deviation;
				}
			}
			else
			{
				mean = src.Mean(offset, length);
				for (int i = offset; i < offset + length; i++)
				{
					deviation = manArray[i] - mean;
					acc += deviation * deviation;
				}
			}
			if (length > 0)
			{
				// The square root of the sum divided by length gives the result in the units of
				// the data. For {1,3} the result is 1.
				acc = Math.Sqrt(acc / length);
			}
			else
			{
				// An empty range returns 0.
				acc = 0;
			}
			return acc;
		}

		//<summary>
		// Compute the standard deviation of the magnitude of a subrange of an array
		//</summary>
		public unsafe static double SDevMag(this NativeArray<float> src, bool isComplex, int offset, int length)
		{
			double mean;
			double acc = 0.0;
			double deviation;
			float* manArray = src.AsPointer();
			if (isComplex)
			{
				mean = src.MagMean(offset, length);
				for (int i = offset; i < offset + length; i++)
				{
					deviation = Math.Sqrt(manArray[2 * i] * manArray[2 * i] + manArray[2 * i + 1] * manArray[2 * i + 1]) - mean;
					acc += deviation * deviation;
				}
			}
			else
			{
				mean = src.Mean(offset, length);
				for (int i = offset; i < offset + length; i++)
				{
					deviation = manArray[i] - mean;
					acc += deviation * deviation;
				}
			}
			if (length > 0)
			{
				acc = Math.Sqrt(acc / length);
			}
			else
			{
				acc = 0;
			}
			return acc;
		}

		//<summary>
		// Compute the mean of a subrange in an array of power converted to dB
		//</summary>
		public unsafe static double DBMean(this NativeArray<double> src, int offset, int length)
		{
			double powerSum = 0.0;
			double* manArray = src.AsPointer();
			for (int i = offset; i < offset + length; i++)
			{
				// Each dB value is turned back into linear power, 10^(dB/10), before averaging; 0
				// dB gives 1 and 10 dB gives 10.
				powerSum += Math.Pow(10, manArray[i] / 10.0);
			}
			// The average is taken in linear power, so {0 dB, 10 dB} averages to 5.5, which is
			// about 7.4 dB, not 5 dB.
			powerSum = length > 0 ? powerSum / length : 0;
			// An empty range leaves powerSum at 0, and Log10(0) gives negative infinity.
			return 10.0 * Math.Log10(powerSum);
		}

		//<summary>
		// Compute the mean of a subrange in an array of power converted to dB
		//</summary>
		public unsafe static double DBMean(this NativeArray<float> src, int offset, int length)
		{
			double powerSum = 0.0;
			float* manArray = src.AsPointer();
			for (int i = offset; i < offset + length; i++)
			{
				powerSum += Math.Pow(10, manArray[i] / 10.0);
			}
			// An empty range returns negative infinity from Log10(0).
			powerSum = length > 0 ? powerSum / length : 0;
			return 10.0 * Math.Log10(powerSum);
		}
		#endregion

		#region refactoring of functions from pelrarel array library, CreatePhaseVec and others
		//<summary>
		// Compute phase for each complex element in the src array and store it in
		// a specified element range in dest array, the returned result contains only
		// the dest data specified
		//</summary>
		public unsafe static NativeArray<double> CreatePhaseVec(this NativeArray<double> src, int offset, int length)
		{
			// A complex source stores re,im pairs, so (offset+length) pairs need twice that many
			// doubles. When too short, null is returned instead of an array.
			if (src.Length < (offset + length) * 2)
			{
				return null;
			}

			// The caller owns the returned array and is responsible for disposing it.
			NativeArray<double> res = new NativeArray<double>(length);
			double* manSrc = src.AsPointer();
			double* manDest = res.AsPointer();

			for (int i = offset; i < offset + length; i++)
			{
				// A zero sample gets phase 0 explicitly; this keeps the result independent of how
				// Atan2 treats signed zeros.
				if (manSrc[2 * i + 1] != 0 || manSrc[2 * i] != 0)
				{
					// The result is indexed from 0, so source pair offset maps to res[0]. Atan2
					// gives radians in [-π, π].
					manDest[i - offset] = Math.Atan2(manSrc[2 * i + 1], manSrc[2 * i]);
				}
				else
				{
					manDest[i - offset] = 0;
				}
			}
			return res;
		}

		//<summary>
		// Compute the unwrapped cumularive phase based on the relative phase computed from a complex array
		//</summary>
		public unsafe static void UnwrapVec(ref NativeArray<double> phaseVec)
		{
			double angle;
			double previousPhase = 0;
			double deltaphase;

			// at last we do a phase unwrap on the phase to compute a continuous phase next to the waveform
			// to prepare for the add ramp operation
			double* manVec = phaseVec.AsPointer();
			// The vector is modified in place; only elements whose step from the previous one
			// exceeds π are rewritten.
			for (int i = 0; i < phaseVec.Length; i++)
			{
				angle = manVec[i];
				deltaphase = angle - previousPhase;

				// this is phase unwrapping, make the phase go to the shortest path, wihtin -180 and +180
				// this eliminate big jumps if a previous phase goes beyond 180
				if (deltaphase > Math.PI || deltaphase < -Math.PI)
				{
					// The C# remainder keeps the sign of the dividend, so the result lies in (-2π,
					// 2π) and is then shifted into about [-π, π].
					deltaphase = deltaphase % (2 * Math.PI);
					if (deltaphase > Math.PI)
					{
						// Example: a delta of 5.0 is reduced by 2π to about -1.283.
						deltaphase = deltaphase - (2 * Math.PI);
					}
					else if (deltaphase < -Math.PI)
					{
						// A remainder below -π is shifted up by 2π; one already within [-π, π] is
						// kept.
						deltaphase = deltaphase + (2 * Math.PI);
					}
					// The corrected angle is written back, and it becomes the reference for the
					// next element, so the corrections accumulate.
					angle = previousPhase + deltaphase;
					manVec[i] = angle;
				}
				// Each element is compared with the previous unwrapped value, not with the raw
				// input. The first element is compared with 0.
				previousPhase = angle;
			}
		}

		//<summary>
		//  Compute the deviation between a phase vector and a straight line according to a given slope.
		//  Return the mean deviation inside the specified subrange of the phase vector. The phase reference
		//  point specifies which element in the phase vector to be used as the reference to compute the phase
		//  baseline using given slope
		//</summary>
		public unsafe static double AveragePhase(this NativeArray<double> phaseVec,
												int offset, int length, double phaseSlope, int phaseRefPoint)
		{
			double* manPhaseVec = phaseVec.AsPointer();
			// The reference phase is read by absolute index, and phaseRefPoint need not lie inside
			// the range being averaged.
			double refPhase = manPhaseVec[phaseRefPoint];
			double phaseDev = 0;

			for (int i = offset; i < offset + length; i++)
			{
				// The baseline passes through refPhase at phaseRefPoint. With slope 0.1, refPhase 1,
				// phaseRefPoint 2 and i 5, the baseline is 1.3.
				phaseDev += manPhaseVec[i] - (phaseSlope * (i - phaseRefPoint) + refPhase);
			}
			// A length of 0 divides 0 by 0 and returns NaN.
			phaseDev /= length;
			return phaseDev;
		}

		//<summary>
		// Compute the slope and intercept that will produce a straight line that best fit the current data.
		//</summary>
		public unsafe static void LeastSqMethod(this NativeArray<double> inVec, out double intercept, out double slope)
		{
			int N = inVec.Length;
			double sumx = 0, sumxx = 0, sumy = 0, sumxy = 0; // variables for least square method

			// This the least square method to fit a straight line to the current phase vector
			// get the intercept and slope information out of this method
			double* manInVec = inVec.AsPointer();
			for (int ix = 0; ix < N; ix++)
			{
				sumx += ix;
				// The cast to double keeps ix*ix from overflowing int for large N.
				sumxx += (double)ix * ix;
				sumy += manInVec[ix];
				// y = {1,3,5} gives slope 2 and intercept 1.
				sumxy += ix * manInVec[ix];
			}
			// These are the ordinary least-squares formulas with x = 0..N-1. With N below 2 the
			// denominator is 0 and the results are NaN or infinity.
			slope = (N * sumxy - sumx * sumy) / (N * sumxx - sumx * sumx);
			intercept = (sumxx * sumy - sumxy * sumx) / (N * sumxx - sumx * sumx);
		}
		#endregion

		#region refactoring of functions from pelrarel array library, array indexer
		//<summary>
		// Create an indexer from a float array, pointing to an unmanaged memory.
		//</summary>
		public unsafe static SingleIndexer Indexer(this NativeArray<float> dataArray)
		{
			// The indexer keeps the raw pointer and count, so it becomes stale if the array is
			// resized or disposed.
			return new SingleIndexer(dataArray.Handle.ToPointer(),
										dataArray.Count);
		}

		//<summary>
		// Create an indexer from a double array, pointing to an unmanaged memory.
		//</summary>
		public unsafe static DoubleIndexer Indexer(this NativeArray<double> dataArray)
		{
			// The indexer keeps the raw pointer and count, so it becomes stale if the array is
			// resized or disposed.
			return new DoubleIndexer(dataArray.Handle.ToPointer(),
										dataArray.Count);
		}
		#endregion

		#region refactoring of functions from pelrarel array library, array fill functions
		//<summary>
		// Fill an unmanaged float array with a specific value.
		//</summary>
		//<param name="theArray">Input array</param>
		//<param name="val">Input value</param>	
		public unsafe static void Fill(this NativeArray<float> theArray, float val)
		{
			float* manArray = theArray.AsPointer();
			// Writes every element up to Length with no lock.
			for (int i = 0; i < theArray.Length; i++)
			{
				manArray[i] = val;
			}
		}

		//<summary>
		// Fill an unmanaged double array with a specific value
		//</summary>
		//<param name="theArray">Input array</param>
		//<param name="val">Input value</param>			
		public unsafe static void Fill(this NativeArray<double> theArray, double val)
		{
			double* manArray = theArray.AsPointer();
			for (int i = 0; i < theArray.Length; i++)
			{
				manArray[i] = val;
			}
		}

		//<summary>
		// Fill an unmanaged integer array with a specific value
		//</summary>
		//<param name="theArray">Input array</param>
		//<param name="val">Input value</param>			
		public unsafe static void Fill(this NativeArray<int> theArray, int val)
		{
			int* manArray = theArray.AsPointer();
			for (int i = 0; i < theArray.Length; i++)
			{
				manArray[i] = val;
			}
		}

		//<summary>
		// Compare an unmanaged float array with a specific value to see if they are identical
		//</summary>
		//<param name="theArray">Input array</param>
		//<param name="theValue">Input value</param>
		//<param name="sampleN">Sampling rate</param>	
		//<returns> True: it is already filled with the same value; False: not</returns>
		public unsafe static bool AlreadyFilled(this NativeArray<float> theArray, float theValue, int sampleN)
		{
			// A null array counts as not filled, rather than throwing.
			if (theArray == null)
			{
				return false;
			}
			float* manArray = theArray.AsPointer();
			// Only every sampleN-th element is checked, so this is a sampled check. sampleN must
			// be positive, or the loop never advances.
			for (int i = 0; i < theArray.Length; i += sampleN)
			{
				// A NaN fill value never compares equal, so an array filled with NaN reports
				// false.
				if (manArray[i] != theValue)
				{
					return false;
				}
			}
			return true;
		}

		//<summary>
		// Compare an unmanaged double array with a specific value to see if they are identical
		//</summary>
		//<param name="theArray">Input array</param>
		//<param name="theValue">Input value</param>
		//<param name="sampleN">Sampling rate</param>	
		//<returns> True: it is already filled with the same value; False: not</returns>
		public unsafe static bool AlreadyFilled(this NativeArray<double> theArray, double theValue, int sampleN)
		{
			if (theArray == null)
			{
				return false;
			}
			double* manArray = theArray.AsPointer();
			for (int i = 0; i < theArray.Length; i += sampleN)
			{
				if (manArray[i] != theValue)
				{
					return false;
				}
			}
			return true;
		}

		//<summary>
		// Compare an unmanaged integer  array with a specific value to see if they are identical
		//</summary>
		//<param name="theArray">Input array</param>
		//<param name="theValue">Input value</param>
		//<param name="sampleN">Sampling rate</param>	
		//<returns> True: it is already filled with the same value; False: not</returns>
		public unsafe static bool AlreadyFilled(this NativeArray<int> theArray, int theValue, int sampleN)
		{
			if (theArray == null)
			{
				return false;
			}
			int* manArray = theArray.AsPointer();
			for (int i = 0; i < theArray.Length; i += sampleN)
			{
				if (manArray[i] != theValue)
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		#region refactoring of functions from pelrarel array library, Sorting Methods       
		//<summary>
		// Sort an unmanaged int array. This will deprecate QSort and QSortFloat
		//</summary>
		//<param name="theArray">The array to be sorted</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete]
		public static void Sort(this NativeArray<int> theArray)
		{
			// Sorts the whole array. An empty array gives end = -1, and the pivot read is then at
			// index -1.
			Sort(theArray, 0, theArray.Length - 1);
		}

		//<summary>
		// Sort an unmanaged float array. This will deprecate QSort and QSortFloat
		//</summary>
		//<param name="theArray">The array to be sorted</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete]
		public static void Sort(this NativeArray<float> theArray)
		{
			Sort(theArray, 0, theArray.Length - 1);
		}

		//<summary>
		// Sort an unmanaged double array. This will deprecate QSort and QSortFloat
		//</summary>
		//<param name="theArray">The array to be sorted</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete]
		public static void Sort(this NativeArray<double> theArray)
		{
			Sort(theArray, 0, theArray.Length - 1);
		}

		//<summary>
		// Sort an unmanaged int array. This will deprecate QSort and QSortFloat
		//</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete]
		public static unsafe void Sort(this NativeArray<int> theArray, int begin, int end)
		{
			// A null array or a null pointer leaves the call as a silent no-op.
			if (theArray == null) return;
			int* x = theArray.AsPointer();
			if ((IntPtr)x == IntPtr.Zero) return;
			int i = begin;
			int j = end;
			// The pivot value is boxed once; each comparison boxes it through CompareTo(object).
			IComparable pivot = x[(begin + end) / 2];

			// This is Hoare-style partitioning: after the loop, elements at or below j are at most
			// the pivot and elements at or above i are at least it.
			while (i <= j)
			{
				while (x[i].CompareTo(pivot) < 0) i++;
				while (x[j].CompareTo(pivot) > 0) j--;

				// Elements equal to the pivot are also swapped, which keeps both pointers moving
				// on runs of equal values.
				if (i <= j)
				{

					// A swap is always necessary if they are not the same index and not equal 
					int temp = x[i];
					x[i] = x[j];
					x[j] = temp;
					i++;
					j--;
				}
			}

			// this will call sort recursively. Sort the half that has the min index.
			if (begin < j)
			{
				// Each half is sorted recursively, so the recursion depth grows with unbalanced
				// splits.
				Sort(theArray, begin, j);
			}

			// this will call sort recursively. Sort the half that has the max index.
			if (i < end)
			{
				Sort(theArray, i, end);
			}
		}

		//<summary>
		// Sort an unmanaged float array.
		//</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete]
		public static unsafe void Sort(this NativeArray<float> theArray, int begin, int end)
		{
			if (theArray == null) return;
			float* x = theArray.AsPointer();
			if ((IntPtr)x == IntPtr.Zero) return;
			int i = begin;
			int j = end;
			// The pivot is the middle element by index.
			IComparable pivot = x[(begin + end) / 2];

			while (i <= j)
			{
				while (x[i].CompareTo(pivot) < 0) i++;
				while (x[j].CompareTo(pivot) > 0) j--;

				if (i <= j)
				{

					// A swap is always necessary if they are not the same index and not equal 
					float temp = x[i];
					x[i] = x[j];
					x[j] = temp;
					i++;
					j--;
				}
			}

			// this will call sort recursively. Sort the half that has the min index.
			if (begin < j)
			{
				Sort(theArray, begin, j);
			}

			// this will call sort recursively. Sort the half that has the max index.
			if (i < end)
			{
				Sort(theArray, i, end);
			}

		}

		//<summary>
		// Sort an unmanaged double array.
		//</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete]
		public static unsafe void Sort(this NativeArray<double> theArray, int begin, int end)
		{
			if (theArray == null) return;
			double* x = theArray.AsPointer();
			if ((IntPtr)x == IntPtr.Zero) return;
			int i = begin;
			int j = end;
			// The pivot is the middle element by index. NaN values compare as smaller than all
			// numbers under double.CompareTo.
			IComparable pivot = x[(begin + end) / 2];

			while (i <= j)
			{
				while (x[i].CompareTo(pivot) < 0) i++;
				while (x[j].CompareTo(pivot) > 0) j--;

				if (i <= j)
				{

					// A swap is always necessary if they are not the same index and not equal 
					double temp = x[i];
					x[i] = x[j];
					x[j] = temp;
					i++;
					j--;
				}
			}

			// this will call sort recursively. Sort the half that has the min index.
			if (begin < j)
			{
				Sort(theArray, begin, j);
			}

			// this will call sort recursively. Sort the half that has the max index.
			if (i < end)
			{
				Sort(theArray, i, end);
			}
		}
		#endregion

		#region Private Helpers
		//<summary>
		// Method to get the total nr of elements of a jagged array. Array.Length only returns the 
		// length of the array, not all its elements.
		//</summary>
		private static int GetTotalLength<T>(T[][] jaggedArray)
		{
			int nrElements = 0;
			for (int i = 0; i < jaggedArray.Length; i++)
			{
				// A null row throws a NullReferenceException here, before any resize has happened.
				nrElements += jaggedArray[i].Length;
			}
			return nrElements;
		}
		#endregion
	}
}
