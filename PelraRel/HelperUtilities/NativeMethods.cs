using System;
using System.Runtime.InteropServices;

namespace PelraRel.HelperUtilities
{
	/// <summary>
	/// Windows heap functions (kernel32) used by the native heap handle of the native arrays.
	/// </summary>
	internal static class NativeMethods
	{
		[Flags]
		internal enum HeapAllocFlags : uint
		{
			Empty = 0,
			HEAP_NO_SERIALIZE = 0x00000001,
			HEAP_GENERATE_EXCEPTIONS = 0x00000004,
			HEAP_ZERO_MEMORY = 0x00000008
		}

		[Flags]
		internal enum HeapFreeFlags : uint
		{
			Empty = 0,
			HEAP_NO_SERIALIZE = 0x00000001
		}

		[DllImport("kernel32.dll", SetLastError = true)]
		internal static extern IntPtr HeapAlloc(SafeHandle hHeap, HeapAllocFlags dwFlags, long dwBytes);

		[DllImport("kernel32.dll", SetLastError = true)]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern unsafe bool HeapFree(SafeHandle hHeap, HeapFreeFlags dwFlags, void* lpMem);
	}
}
