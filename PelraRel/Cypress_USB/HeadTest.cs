using System.Runtime.InteropServices;

namespace Cypress_USB
{
    /// <summary>
    /// Header stored in flash ahead of the zipped calibration data. It is marshalled to bytes
    /// (StructToBytes) and back (ByteToStruct), so the strings are held inline with a fixed size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct HeadTest
    {
        /// <summary>Byte count of the zip that follows the header.</summary>
        public uint nLength;
        public uint nVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string nTime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sSn;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string sModel;
    }
}
