using System;
using System.Runtime.InteropServices;

namespace HwMgr.Addresses.Usb
{
    /// <summary>
    /// A double and a 64-bit integer over the same eight bytes, so that a reading in volts can go
    /// through the integer read/write paths bit for bit.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct DoubleUIntOverlay
    {
        [FieldOffset(0)]
        public double DoubleField;

        [FieldOffset(0)]
        public UInt64 UInt64Field;
    }
}
