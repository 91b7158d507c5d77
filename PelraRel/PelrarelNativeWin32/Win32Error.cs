namespace PelrarelNativeWin32
{
    /// <summary>
    /// Win32 system error codes the I/O session reports for a finished transfer.
    /// </summary>
    public enum Win32Error : uint
    {
        ERROR_SUCCESS = 0,
        ERROR_OPERATION_ABORTED = 995
    }
}
