/*
 * Defines memory-backed register addresses and the packet structs used to build serial command
 * buffers. DataStreamRamAddress and JumboRamAddress answer reads through the base class's
 * getShadow and discard every write, while RamAddress keeps its value in a private byte array
 * allocated in Init. All three return their configured register or offset for Ctrl function 0 and
 * pass every other function to the base class. The three pack structs pair a 16-bit command with a
 * data field of 16, 32 or 64 bits behind a shared interface, and PcsBits holds bus bit masks and a
 * default clock rate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using HwMgr.Devices;
using HwMgr.Addresses.Serial;
using HwMgr.Addresses.Pci;
using HwMgr.TypeConverters;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace HwMgr.Addresses
{
    /// <summary>
    /// Holds named 64-bit values keyed by string; conversion to and from other types goes through
    /// LatchListTypeConverter via TypeDescriptor.
    /// </summary>
    [TypeConverter(typeof(LatchListTypeConverter))]
    public class InternalLatchList
    {
        public Dictionary<string, ulong> List;

        public InternalLatchList()
        {
            // Starts empty so callers can add entries without a null check; the default comparer
            // is ordinal and case-sensitive, so names that differ only in case are separate
            // entries.
            List = new Dictionary<string, ulong>();
        }
    }

    public class DataStreamRamAddress : DataStreamAddress
    {
        public DataStreamRamAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            // Set in the constructor so the base class keeps a local shadow; every vread below is
            // served from it through getShadow.
            m_LocalShadow = true;
        }
        public override AccessType DefaultAccess
        {
            get { return AccessType.WriteOnly; }
        }
        /// <summary>
        /// Register number from the XML 'register' attribute; it is not used to locate data here
        /// and is only returned by Ctrl(0).
        /// </summary>
        int m_RegAddress;
        [XmlProperty("register")]
        public int RegAddress
        {
            get { return m_RegAddress; }
            set { m_RegAddress = value; }
        }

        /// <summary>
        /// Function 0 returns the register number, so register 0x40 yields 64; any other function
        /// code goes to DataStreamAddress.Ctrl along with its data.
        /// </summary>
        public override int Ctrl(int function, ref object data)
        {
            if (function == 0)
                return m_RegAddress;
            else
                return base.Ctrl(function, ref data);
        }

        /// <summary>
        /// Each vread fills the first count elements of data from the shadow; the generic overload
        /// covers element types without a dedicated override.
        /// </summary>
        protected override void vread(int count, byte[] data)
        {
            getShadow(data, count);
        }
        protected override void vread(int count, UInt16[] data)
        {
            getShadow(data, count);
        }
        protected override void vread(int count, uint[] data)
        {
            getShadow(data, count);
        }
        protected override void vread(int count, ulong[] data)
        {
            getShadow(data,count);
        }
        protected override void vread<DataType>(int count, DataType[] data)
        {
            getShadow(data, count);
        }
        /// <summary>
        /// Each vwrite returns at once and stores nothing.
        /// </summary>
        protected override void vwrite(int count, byte[] data)
        {
            return;
        }
        protected override void vwrite(int count, UInt16[] data)
        {
            return;
        }
        protected override void vwrite(int count, uint[] data)
        {
            return;
        }
        protected override void vwrite(int count, ulong[] data)
        {
            return;
        }
        protected override void vwrite<DataType>(int count, DataType[] data)
        {
            return;
        }
    }

    /// <summary>
    /// Register-numbered address on the jumbo serial path whose reads come from getShadow and whose
    /// writes are dropped.
    /// </summary>
    public class JumboRamAddress : JumboSerialAddress
    {
        public JumboRamAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle, true)
        {

        }
        public override AccessType DefaultAccess
        {
            get { return AccessType.WriteOnly; }
        }
        int m_RegAddress;
        [XmlProperty("register")]
        public int RegAddress
        {
            get { return m_RegAddress; }
            set { m_RegAddress = value; }
        }



        /// <summary>
        /// Set-only alternative to 'register': both write m_RegAddress, so whichever is applied
        /// last wins, and the offset is cast to int, so in the default unchecked context a value
        /// above int.MaxValue would wrap negative.
        /// </summary>
        [XmlProperty("offset")]
        public PciOffset Offset
        {
            set
            {
                m_RegAddress = (int)value.Value;
            }
        }

        public override int Ctrl(int function, ref object data)
        {
            if (function == 0)
                return m_RegAddress;
            else
                return base.Ctrl(function, ref data);
        }

        /// <summary>
        /// Copies count elements from the shadow into buffer, starting at startPos; the default of
        /// 0 fills from the start of the buffer.
        /// </summary>
        protected override void vread(int count, byte[] buffer, int startPos = 0)
        {
            getShadow(buffer, count, startPos);
        }
        protected override void vread(int count, UInt16[] buffer, int startPos = 0)
        {
            getShadow(buffer, count, startPos);
        }
        protected override void vread(int count, uint[] buffer, int startPos = 0)
        {
            getShadow(buffer, count, startPos);
        }
        protected override void vread(int count, ulong[] buffer, int startPos = 0)
        {
            getShadow(buffer, count, startPos);
        }

        /// <summary>
        /// Writes are accepted and discarded at every width.
        /// </summary>
        protected override void vwrite(int count, byte[] valueArray, int startPos = 0)
        {
            return;
        }
        protected override void vwrite(int count, UInt16[] valueArray, int startPos = 0)
        {
            return;
        }
        protected override void vwrite(int count, uint[] valueArray, int startPos = 0)
        {
            return;
        }
        protected override void vwrite(int count, ulong[] valueArray, int startPos = 0)
        {
            return;
        }
        
    }

    /// <summary>
    /// Keeps its value in a private byte array of Size bytes, so reads return the last value
    /// written without any device access.
    /// </summary>
    public class RamAddress : Address
    {
        /// <summary>
        /// Set by either 'subaddress' or 'offset', whichever is applied last; it is reported only
        /// through Ctrl(0), and reads and writes use byte 0 of m_Address.
        /// </summary>
        protected UInt32 m_Offset;
        /// <summary>
        /// Stays null until Init runs with a nonzero Size; every vread and vwrite checks for null
        /// first.
        /// </summary>
        Byte[] m_Address;
        
        public RamAddress(HardwareDevice devIn)
            : base(devIn)
        {
        }

        [XmlProperty("subaddress")]
        public UInt32 SubAddress
        {
            set { m_Offset = value; }
            get { return m_Offset; }
        }        
        [XmlProperty("offset")]
        public PciOffset Offset
        {
            set
            {
                m_Offset = value.Value;
            }
        }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadWrite; }
        }

        /// <summary>
        /// Must run before use: base.Init first, then the buffer is allocated, then any initial
        /// value is written at the width that matches Size.
        /// </summary>
        public override void Init()
        {
            base.Init();
            if (Size != 0)
            {
                m_Address = new byte[Size];
            }
            if (m_InitialValueSet)
            {
                // Only sizes 1, 2, 4 and 8 get an initial value, narrowed to that width; Size 2
                // with 0x12345 stores 0x2345, and any other size leaves the buffer all zero.
                switch (Size)
                {
                    case 1:
                        this.vwrite((byte)InitialValue);
                        break;
                    case 2:
                        this.vwrite((ushort)InitialValue);
                        break;
                    case 4:
                        this.vwrite((uint)InitialValue);
                        break;
                    case 8:
                        this.vwrite(InitialValue);
                        break;
                    default:
                        break;
                }
            }
        }

        public override int Ctrl(int function, ref object data)
        {
            if (function == 0)
                return (int)m_Offset;
            else
                return base.Ctrl(function, ref data);
        }

        protected override void vread(out byte rtrn)
        {
            rtrn = 0;
            // With no buffer the read yields 0 instead of failing.
            if (m_Address != null)
            {
                rtrn = m_Address[0];
            }
        }
        protected override void vread(out ushort rtrn)
        {
            rtrn = 0;
            if (m_Address != null)
            {
                // BitConverter uses the host's byte order, so on little-endian machines byte 0 is
                // the low byte; a buffer shorter than 2 bytes makes ToUInt16 throw.
                rtrn = BitConverter.ToUInt16(m_Address, 0);
            }
        }
        protected override void vread(out uint rtrn)
        {
            rtrn = 0;
            if (m_Address != null)
            {
                rtrn = BitConverter.ToUInt32(m_Address, 0);
            }
        }
        protected override void vread(out ulong rtrn)
        {
            rtrn = 0;
            if (m_Address != null)
            {
                rtrn = BitConverter.ToUInt64(m_Address, 0);
            }
        }

        /// <summary>
        /// bitEnable is not consulted, so the whole width is overwritten; writes while the buffer
        /// is null are dropped.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            if (m_Address != null)
            {
                m_Address[0] = value;
            }            
        }
        protected override void vwrite(ushort value, uint bitEnable = 0)
        {
            if (m_Address != null)
            {
                // Only the first 2 bytes change, so writing 0xABCD over a 4-byte buffer leaves
                // bytes 2 and 3 as they were; BlockCopy throws if Size is below 2.
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, m_Address, 0, 2);
            }
        }
        protected override void vwrite(uint value, uint bitEnable = 0)
        {
            if (m_Address != null)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, m_Address, 0, 4);
            }
        }
        protected override void vwrite(ulong value, uint bitEnable = 0)
        {
            if (m_Address != null)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, m_Address, 0, 8);
            }
        }
    }

    /// <summary>
    /// One serial packet of a 16-bit command and a 16-bit data word; dataVal takes a ulong for the
    /// shared interface but keeps only the low 16 bits, so 0x1FFFF is stored as 0xFFFF.
    /// </summary>
    public struct WordPack : IPackInterface
    {
        public ushort cmdVal
        {
            get { return m_CmdVal; }
            set { m_CmdVal = value; }
        }
        public ulong dataVal
        {
            get { return m_DataVal; }
            set { m_DataVal = (ushort)value; }
        }
        /// <summary>
        /// Marshal.SizeOf returns the unmanaged size including padding; two ushorts give 4 bytes,
        /// the same value DoSbusDelay computes for packetSize.
        /// </summary>
        public static int Size
        {
            get
            {
                return Marshal.SizeOf(typeof(WordPack));
            }
        }

        public ushort m_CmdVal;
        public UInt16 m_DataVal;
    }

    /// <summary>
    /// 32-bit data variant: the setter keeps the low 32 bits, and natural alignment puts 2 padding
    /// bytes after m_CmdVal, so Size is 8.
    /// </summary>
    public struct LongPack : IPackInterface
    {
        public ushort cmdVal
        {
            get { return m_CmdVal; }
            set { m_CmdVal = value; }
        }
        public ulong dataVal
        {
            get { return m_DataVal; }
            set { m_DataVal = (uint)value; }
        }
        public static int Size
        {
            get
            {
                return Marshal.SizeOf(typeof(LongPack));
            }
        }

        public ushort m_CmdVal;
        public UInt32 m_DataVal;
    }
    /// <summary>
    /// 64-bit data variant with no truncation; its data field is private, so it is reached only
    /// through dataVal, and alignment makes Size 16.
    /// </summary>
    public struct LongLongPack : IPackInterface
    {
        public ushort cmdVal
        {
            get { return m_CmdVal; }
            set { m_CmdVal = value; }
        }
        public ulong dataVal
        {
            get { return m_DataVal; }
            set { m_DataVal = value; }
        }
        public static int Size
        {
            get
            {
                return Marshal.SizeOf(typeof(LongLongPack));
            }
        }

        public ushort m_CmdVal;
        private ulong m_DataVal;
    }

    /// <summary>
    /// The low five bits (BusPcsMask 0x1F) form one field, and BusDirMask, BusPauseMask and
    /// BusContMask are the single bits 0x20, 0x40 and 0x80 above it.
    /// </summary>
    public class PcsBits
    {
        public const int BufWordLen     = 32;
        public const int BusPcsMask     = 0x1f;
        public const int BusIdleMask    = 0xF;
        public const int BusSlctMask    = 0xE;
        public const int BusCtrlMask    = 0xD;
        public const int BusDataMask    = 0x1B;
        public const int BusDataMaskNoXclk    = 0xB;
        public const int BusDirMask     = 0x20;
        public const int BusPauseMask   = 0x40;
        public const int BusContMask    = 0x80;
        /// <summary>
        /// Default clock rate in hertz, 33 MHz.
        /// </summary>
        public const int DefClockFreq   = 33000000;
    }
}
