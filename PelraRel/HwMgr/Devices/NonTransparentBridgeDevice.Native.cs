using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace HwMgr.Devices
{
    /// <summary>
    /// The bridge driver's channel calls: opening a channel, and overlapped reads, writes and
    /// controls on it (kernel32).
    /// </summary>
    public partial class NonTransparentBridgeDevice
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        private static extern SafeFileHandle CreateFile(string fileName, [MarshalAs(UnmanagedType.U4)] FileAccess access,
            [MarshalAs(UnmanagedType.U4)] FileShare share, IntPtr securityAttributes, [MarshalAs(UnmanagedType.U4)] FileMode creationDisposition,
            UInt32 flagsAndAttributes, IntPtr templateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool ReadFile(SafeFileHandle file, IntPtr buffer, UInt32 numBytesToRead, out UInt32 numBytesRead, IntPtr overlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool WriteFile(SafeFileHandle file, IntPtr buffer, UInt32 numBytesToWrite, out UInt32 numBytesWritten, IntPtr overlapped);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool CancelIo(SafeFileHandle file);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool GetOverlappedResult(SafeFileHandle file, IntPtr overlapped, out UInt32 numBytesTransferred, bool wait);

        [DllImport("kernel32.dll", SetLastError = true)]
        [SuppressUnmanagedCodeSecurity]
        private static extern bool DeviceIoControl(SafeFileHandle device, UInt32 ioControlCode, IntPtr inBuffer, UInt32 inBufferSize,
            IntPtr outBuffer, UInt32 outBufferSize, out UInt32 bytesReturned, IntPtr overlapped);
    }
}
