/*
 * Extends IAsyncResult with the native I/O outcome: pending flag, error code and bytes
 * transferred.
 */
using System;
using System.Security;
using Microsoft.Win32.SafeHandles;

namespace HwMgr.NativeWrapper
{
    public interface IOResult : System.IAsyncResult
    {
        bool IOPending { get; }

        UInt32 ErrorCode { get; }

        UInt32 NumBytesTransferred { get; }
    }
}
