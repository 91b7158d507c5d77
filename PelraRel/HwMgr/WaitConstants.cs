namespace HwMgr
{
    /// <summary>
    /// Wait Constants
    /// 
    /// Used by SimpleCpp and Impulse WaitTimed() functions.
    /// The Cypress Usb driver has no such function
    /// </summary>
    public class WaitConstants
    {
        // Used by SimpleIobConnection and ImpulseIobConnection
        // Wait status code
        public const int WaitStatus0 = 0x00000000;
        public const int WaitStatus1 = 0x00000001;
        public const int WaitStatus2 = 0x00000002;
        /// <summary>
        /// WaitTimeout matches Win32ApiConstants.WAIT_TIMEOUT, so either can be compared with the
        /// same wait result.
        /// </summary>
        public const int WaitTimeout = 0x00000102;
    }
}
