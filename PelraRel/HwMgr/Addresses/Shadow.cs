using System;
using System.Runtime.InteropServices;

namespace HwMgr.Addresses
{
    /// <summary>
    /// Last value written to (or seeded into) an address, held in one 64-bit cell seen through
    /// every width: writing u8 replaces the low byte only, reading u16 gives the low 16 bits, and
    /// the real views reinterpret the same bits.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    struct ShadowCell
    {
        [FieldOffset(0)] public byte u8;
        [FieldOffset(0)] public ushort u16;
        [FieldOffset(0)] public uint u32;
        [FieldOffset(0)] public ulong u64;
        [FieldOffset(0)] public float RealFloat;
        [FieldOffset(0)] public double RealDouble;
    }

    public class Shadow
    {
        private ShadowCell m_Cell;

        public byte u8 { get { return m_Cell.u8; } set { m_Cell.u8 = value; } }
        public ushort u16 { get { return m_Cell.u16; } set { m_Cell.u16 = value; } }
        public uint u32 { get { return m_Cell.u32; } set { m_Cell.u32 = value; } }
        public ulong u64 { get { return m_Cell.u64; } set { m_Cell.u64 = value; } }
        public float RealFloat { get { return m_Cell.RealFloat; } set { m_Cell.RealFloat = value; } }
        public double RealDouble { get { return m_Cell.RealDouble; } set { m_Cell.RealDouble = value; } }

        /// <summary>
        /// The shadow in the width of the integer type asked for (e.g. the low 16 bits for ushort).
        /// </summary>
        public void GetShadow<T>(out T value)
        {
            value = SafeIntegerTypeConverter.ConvertTo<T>(u64);
        }

        public static explicit operator uint(Shadow shadow)
        {
            return shadow.u32;
        }

        public static explicit operator ulong(Shadow shadow)
        {
            return shadow.u64;
        }
    }
}
