using System;
using System.Runtime.InteropServices;

namespace PelraRel.NativeMemory
{
	/// <summary>
	/// Native (unmanaged) heap memory used by <see cref="PelraRel.NativeMemory.Arrays.NativeArray{T}"/> and
	/// <see cref="PelraRel.NativeMemory.Arrays.BlockMemory{T}"/>. Blocks come back zeroed, grow with the new
	/// bytes zeroed, and remember their size so that a whole block can be cleared.
	/// </summary>
	internal static unsafe class HeapMemory
	{
		// Each block starts with a header holding its size in bytes; callers get the address after it.
		private const int HeaderSize = 16;

		/// <summary>
		/// Allocates a zeroed block of <paramref name="sizeInBytes"/> bytes.
		/// </summary>
		public static void* AllocateMemory(long sizeInBytes)
		{
			if (sizeInBytes < 0) throw new ArgumentOutOfRangeException("sizeInBytes");
			byte* block = (byte*)Marshal.AllocHGlobal(new IntPtr(sizeInBytes + HeaderSize)).ToPointer();
			*(long*)block = sizeInBytes;
			byte* data = block + HeaderSize;
			Zero(data, sizeInBytes);
			return data;
		}

		/// <summary>
		/// Grows or shrinks a block made by <see cref="AllocateMemory"/>; the contents up to the smaller
		/// size are kept and any added bytes are zeroed. The block may move.
		/// </summary>
		public static void* ReallocateMemory(void* memory, long sizeInBytes)
		{
			if (memory == null) return AllocateMemory(sizeInBytes);
			if (sizeInBytes < 0) throw new ArgumentOutOfRangeException("sizeInBytes");
			byte* block = (byte*)memory - HeaderSize;
			long oldSize = *(long*)block;
			block = (byte*)Marshal.ReAllocHGlobal(new IntPtr(block), new IntPtr(sizeInBytes + HeaderSize)).ToPointer();
			*(long*)block = sizeInBytes;
			byte* data = block + HeaderSize;
			if (sizeInBytes > oldSize)
				Zero(data + oldSize, sizeInBytes - oldSize);
			return data;
		}

		/// <summary>
		/// Releases a block made by <see cref="AllocateMemory"/>.
		/// </summary>
		public static void Free(void* memory)
		{
			if (memory == null) return;
			Marshal.FreeHGlobal(new IntPtr((byte*)memory - HeaderSize));
		}

		/// <summary>
		/// Sets every byte of a block made by <see cref="AllocateMemory"/> to zero.
		/// </summary>
		public static void InitializeMemoryToZero(void* memory)
		{
			if (memory == null) return;
			Zero((byte*)memory, *(long*)((byte*)memory - HeaderSize));
		}

		/// <summary>
		/// Copies <paramref name="bytes"/> bytes between blocks that do not overlap.
		/// </summary>
		public static void Copy(void* source, void* destination, long bytes)
		{
			if (bytes <= 0) return;
			Buffer.MemoryCopy(source, destination, bytes, bytes);
		}

		/// <summary>
		/// Copies <paramref name="bytes"/> bytes where source and destination may overlap.
		/// </summary>
		public static void Move(void* source, void* destination, long bytes)
		{
			if (bytes <= 0 || source == destination) return;
			byte* src = (byte*)source;
			byte* dst = (byte*)destination;
			if (dst + bytes <= src || src + bytes <= dst)
			{
				Buffer.MemoryCopy(source, destination, bytes, bytes);
			}
			else if (dst < src)
			{
				for (long i = 0; i < bytes; i++) dst[i] = src[i];
			}
			else
			{
				for (long i = bytes - 1; i >= 0; i--) dst[i] = src[i];
			}
		}

		private static void Zero(byte* data, long bytes)
		{
			for (long i = 0; i < bytes; i++) data[i] = 0;
		}
	}
}
