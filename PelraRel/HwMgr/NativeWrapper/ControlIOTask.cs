namespace HwMgr.NativeWrapper
{
    /// <summary>
    /// A driver control in progress: keeps the pinned buffers it sends and fills.
    /// </summary>
    internal class ControlIOTask : IOTask
    {
        internal readonly SafePinnedObject InBuffer;
        internal readonly SafePinnedObject OutBuffer;

        internal ControlIOTask(SafePinnedObject inBuffer, SafePinnedObject outBuffer, bool asynchronous)
            : base(asynchronous)
        {
            InBuffer = inBuffer;
            OutBuffer = outBuffer;
        }
    }
}
