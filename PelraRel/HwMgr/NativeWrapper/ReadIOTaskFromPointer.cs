using System;

namespace HwMgr.NativeWrapper
{
    /// <summary>
    /// A read in progress into native memory the caller owns.
    /// </summary>
    internal class ReadIOTaskFromPointer : IOTask
    {
        internal readonly IntPtr Buffer;

        internal ReadIOTaskFromPointer(IntPtr buffer, bool asynchronous)
            : base(asynchronous)
        {
            Buffer = buffer;
        }
    }
}
