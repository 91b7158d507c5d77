/*
 * Wraps a native kernel32 memory copy between unmanaged pointers.
 */
using System;

using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace HwMgr.Addresses.Serial
{
    [SuppressUnmanagedCodeSecurityAttribute()]
    public static class SpieDataHelper
    {
        /// <summary>
        /// Arguments are destination first, then source; len counts bytes.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern void CopyMemory(
            [In] IntPtr dest,
            [In] IntPtr src,
            [In] UInt32 len);
    }
}
