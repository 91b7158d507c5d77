/*
 * Declares kernel32 entry points for opening a device, control calls, reads, writes, cancellation
 * and overlapped completion.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace HwMgr.NativeWrapper
{
    /// <summary>
    /// Skips the runtime security stack walk on each call to these natives.
    /// </summary>
    [SuppressUnmanagedCodeSecurityAttribute()]
    internal static class Win32Api
    {

        /// <summary>
        /// SetLastError lets callers fetch the Win32 error through Marshal.GetLastWin32Error after
        /// a failed call.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern SafeFileHandle CreateFile(String fileName, UInt32 desiredAccess, UInt32 shareMode, IntPtr securityAttributes,
            UInt32 creationDisposition, UInt32 flagsAndAttributes, IntPtr templateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool DeviceIoControl(IntPtr device, UInt32 ioControlCode, IntPtr inBuffer, UInt32 inBufferSize,
          IntPtr outBuffer, UInt32 outBufferSize, out UInt32 bytesReturned, IntPtr overlapped);

        [DllImport("kernel32", SetLastError = true)]
        internal static extern bool ReadFile(IntPtr file, IntPtr buffer, UInt32 numBytesToRead, out UInt32 numBytesRead, IntPtr overlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern Boolean WriteFile(IntPtr file, IntPtr buffer, UInt32 numBytesToWrite, out UInt32 numBytesWritten, IntPtr overlapped);

        /// <summary>
        /// Cancels pending I/O that the calling thread issued on this handle.
        /// </summary>
        [DllImport("kernel32", SetLastError = true)]
        internal static extern Boolean CancelIo(IntPtr device);

        /// <summary>
        /// With bWait true the call blocks until the overlapped operation finishes, then reports
        /// the bytes transferred.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool GetOverlappedResult(IntPtr file, IntPtr lpOverlapped, out UInt32 lpNumberOfBytesTransferred, bool bWait);


    }

}
