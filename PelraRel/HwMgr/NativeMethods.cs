namespace HwMgr
{
    /// <summary>
    /// Results the serial-bus buffer manager reports for a driver control: 0 for success, as
    /// the driver's NT status would be.
    /// </summary>
    internal static class NativeMethods
    {
        public enum CUSTOM_RETURN_VALUE
        {
            RETURN_SUCCESS = 0,
            RETURN_FAILURE = -1
        }
    }
}
