namespace HwMgr.Addresses
{
    /// <summary>
    /// Run-time access behaviour of an address, read from the device file's access element by
    /// name (e.g. "ReadWrite"). WriteOnly reads come from the shadow; WriteRead reads come from the
    /// shadow when asked for a masked write, otherwise from hardware; ReadOnly drops writes.
    /// </summary>
    public enum AccessType
    {
        ReadWrite,
        ReadOnly,
        WriteOnly,
        WriteRead
    }
}
