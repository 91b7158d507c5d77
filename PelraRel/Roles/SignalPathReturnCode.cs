namespace Roles
{
    /// <summary>
    /// Result of a signal path operation: done, failed, or not possible because a hardware
    /// resource the path needs is not installed.
    /// </summary>
    public enum SignalPathReturnCode
    {
        Success,
        Failure,
        ResourceMissing
    }
}
