/*
 * Gives typed read and write access to a 16-byte header held in unmanaged memory. Every property
 * goes straight through Marshal at a fixed offset, so values are always live and nothing is
 * cached. Equality and hashing compare the current field values instead of the pointer, which lets
 * two views over different memory be equal.
 */
using System;
using System.Runtime.InteropServices;

namespace HwMgr.Addresses.Serial
{
    public class SpieDataBufferHead
    {
        private const int PacketCountOffset = 0;
        private const int PacketSizeOffset = 4;
        /// <summary>
        /// The two flags take one byte each at offsets 8 and 9. Bytes 10 and 11 are never read or
        /// written.
        /// </summary>
        private const int UseDTLOffset = 8;
        private const int UseDSCKLOffset = 9;
        private const int BaudRateOffset = 12;
        public const int StructSize = 16;

        private IntPtr m_Buffer;

        /// <summary>
        /// The pointer must address at least StructSize bytes for every access below.
        /// </summary>
        public SpieDataBufferHead(IntPtr bufferIn)
        {
            this.m_Buffer = bufferIn;
        }

        public Int32 packetCount
        {
            set { Marshal.WriteInt32(this.m_Buffer, SpieDataBufferHead.PacketCountOffset, value); }
            get { return Marshal.ReadInt32(this.m_Buffer, SpieDataBufferHead.PacketCountOffset); }
        }
        public Int32 packetSize
        {
            set { Marshal.WriteInt32(this.m_Buffer, SpieDataBufferHead.PacketSizeOffset, value); }
            get { return Marshal.ReadInt32(this.m_Buffer, SpieDataBufferHead.PacketSizeOffset); }
        }
        public Boolean useDTL
        {
            set { Marshal.WriteByte(this.m_Buffer, SpieDataBufferHead.UseDTLOffset, Convert.ToByte(value)); }
            get { return Convert.ToBoolean(Marshal.ReadByte(this.m_Buffer, SpieDataBufferHead.UseDTLOffset)); }
        }
        public Boolean useDSCKL
        {
            set { Marshal.WriteByte(this.m_Buffer, SpieDataBufferHead.UseDSCKLOffset, Convert.ToByte(value)); }
            get { return Convert.ToBoolean(Marshal.ReadByte(this.m_Buffer, SpieDataBufferHead.UseDSCKLOffset)); }
        }
        public UInt32 baudRate
        {
            // The unsigned baud rate is stored through its Int32 bit pattern and read back the
            // same way, so values above Int32.MaxValue round-trip unchanged.
            set { Marshal.WriteInt32(this.m_Buffer, SpieDataBufferHead.BaudRateOffset, (Int32)value); }
            get { return (UInt32)Marshal.ReadInt32(this.m_Buffer, SpieDataBufferHead.BaudRateOffset); }
        }

        /// <summary>
        /// After the reference checks, the result comes from Equals, so this compares field values
        /// read at call time.
        /// </summary>
        public static bool operator ==(SpieDataBufferHead a, SpieDataBufferHead b)
        {
            // If both are null, or both are same instance, return true.
            if (System.Object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.Equals(b);
        }
        public static bool operator !=(SpieDataBufferHead a, SpieDataBufferHead b)
        {
            return !(a == b);
        }
        public override bool Equals(System.Object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to SpieDataBufferHead return false.
            if (!(obj is SpieDataBufferHead))
            {
                return false;
            }

            // Return true if the fields match:
            SpieDataBufferHead p = obj as SpieDataBufferHead;
            return (this.packetCount == p.packetCount) && (this.packetSize == p.packetSize)
                    && (this.useDTL == p.useDTL) && (this.useDSCKL == p.useDSCKL) && (this.baudRate == p.baudRate);
        }
        /// <summary>
        /// The other == null check goes through the overloaded operator, which settles a null
        /// argument without calling Equals again.
        /// </summary>
        public bool Equals(SpieDataBufferHead other)
        {
            // If parameter is null return false:
            if (other == null)
            {
                return false;
            }

            // Return true if the fields match:
            return (this.packetCount == other.packetCount) && (this.packetSize == other.packetSize)
                    && (this.useDTL == other.useDTL) && (this.useDSCKL == other.useDSCKL) && (this.baudRate == other.baudRate);
        }
        /// <summary>
        /// Writes each field into this header's own memory, leaving the two unused bytes untouched.
        /// </summary>
        public void CopyFrom(SpieDataBufferHead source)
        {
            this.packetCount = source.packetCount;
            this.packetSize = source.packetSize;
            this.useDTL = source.useDTL;
            this.useDSCKL = source.useDSCKL;
            this.baudRate = source.baudRate;
        }
        /// <summary>
        /// The two flags are folded into one bit by XOR, so both true and both false both give 0.
        /// Example: count 4, size 8, useDTL true, useDSCKL false and baud 0 give 4 ^ 8 ^ 1 = 13.
        /// Equal fields always give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            int BoolShift;
            if (this.useDTL)
            { BoolShift = 1; }
            else
            { BoolShift = 0; }
            if (this.useDSCKL)
            { BoolShift = BoolShift ^ 1; }
            else
            { BoolShift = BoolShift ^ 0; }
            return this.packetCount ^ this.packetSize ^ BoolShift ^ (int)this.baudRate;
        }
    }
}
