using System;

namespace HwMgr
{
    /// <summary>
    /// An object that keeps its own native copy of its data; AutoPin hands out GetPtr instead of
    /// pinning or marshalling the object, and calls FreePtr when the pin is disposed.
    /// </summary>
    public interface IAutoMarshal
    {
        IntPtr GetPtr();
        void FreePtr();
    }
}
