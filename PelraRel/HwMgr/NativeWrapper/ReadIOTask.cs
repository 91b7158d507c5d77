namespace HwMgr.NativeWrapper
{
    /// <summary>
    /// A read in progress into a pinned buffer.
    /// </summary>
    internal class ReadIOTask : IOTask
    {
        internal readonly SafePinnedObject Buffer;

        internal ReadIOTask(SafePinnedObject buffer, bool asynchronous)
            : base(asynchronous)
        {
            Buffer = buffer;
        }
    }
}
