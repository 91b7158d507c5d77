using System.Runtime.InteropServices;

namespace Cypress_USB
{
    /// <summary>
    /// Tail stored in flash after the zipped calibration data: the plain byte sum of the zip.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Tail
    {
        public uint crc;
    }
}
