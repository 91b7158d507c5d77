/*
 * Reads and writes one register at m_Offset by calling the PCI device's DeviceIoControl rather
 * than touching mapped memory. Each read passes the offset, memory region 1, a boxed zero and the
 * width in bytes to PCI_READ, then unboxes whatever the driver left there. Each write packs the
 * offset and value into a packed wrapper class and sends it with its marshalled size to PCI_WRITE.
 * The four read and four write overloads differ only in value width (1, 2, 4 or 8 bytes) and in
 * which wrapper they use.
 */
using System;
using System.Text;
using PelraRel.DriverInterfaces;
using HwMgr.Devices;

namespace HwMgr.Addresses.Pci
{
    /// <summary>
    /// Register access through driver PCI_READ and PCI_WRITE ioctls on memory region 1, instead of
    /// through a mapped memory array.
    /// </summary>
    [XmlType("PCIDirect")]  // Must match <type>XXXXXXXXXX</type> in the Address2Model
    [SimulationType(typeof(RamAddress))]
    public class PciDirectAddress : PciAddress
    {
        #region Members
        /// <summary>
        /// These wrappers pack an 8-byte offset followed by the value, in host byte order, as the
        /// buffer for the PCI_WRITE ioctl.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        protected class WriteCharValue
        {
            /// <summary>
            /// The offset is declared first, so it fills bytes 0 to 7 and the value starts at byte
            /// 8. Pack = 1 leaves no padding between the two fields.
            /// </summary>
            UInt64 m_Offset;
            byte m_Value;

            /// <summary>
            /// Each wrapper holds one offset and value pair and is built fresh for every write.
            /// </summary>
            public WriteCharValue(UInt64 offsetIn, byte valIn)
            {
                m_Offset = offsetIn;
                m_Value = valIn;
            }

            public static UInt32 Size
            {
                get
                {
                    // Marshal.SizeOf on these packed sequential classes matches the length of the
                    // Array buffer (9, 10, 12 or 16 bytes).
                    return (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(typeof(WriteCharValue));
                }
            }

            public byte[] Array
            {
                get
                {
                    // 9 bytes is 8 offset bytes plus 1 value byte, the same length that Size
                    // reports for this layout.
                    byte[] array = new byte[9];
                    Buffer.BlockCopy(BitConverter.GetBytes(m_Offset), 0, array, 0, 8);
                    // GetBytes of a short gives two bytes and only the first is copied; on
                    // little-endian hosts that is the value byte.
                    Buffer.BlockCopy(BitConverter.GetBytes(m_Value), 0, array, 8, 1);
                    return array;
                }
            }
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        protected class WriteShortValue
        {
            UInt64 m_Offset;
            UInt16 m_Value;

            public WriteShortValue(UInt64 offsetIn, UInt16 valIn)
            {
                m_Offset = offsetIn;
                m_Value = valIn;
            }

            public static UInt32 Size
            {
                get
                {
                    return (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(typeof(WriteShortValue));
                }
            }

            public byte[] Array
            {
                get
                {
                    // 10 bytes is 8 offset bytes plus 2 value bytes. For example, offset 0x20 and
                    // value 0x1234 give eight offset bytes followed by 0x34 then 0x12 on a
                    // little-endian host.
                    byte[] array = new byte[10];
                    Buffer.BlockCopy(BitConverter.GetBytes(m_Offset), 0, array, 0, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_Value), 0, array, 8, 2);
                    return array;
                }
            }
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        protected class WriteLongValue
        {
            UInt64 m_Offset;
            UInt32 m_Value;

            public WriteLongValue(UInt64 offsetIn, UInt32 valIn)
            {
                m_Offset = offsetIn;
                m_Value = valIn;
            }

            public static UInt32 Size
            {
                get
                {
                    return (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(typeof(WriteLongValue));
                }
            }

            public byte[] Array
            {
                get
                {
                    // 12 bytes is 8 offset bytes plus 4 value bytes.
                    byte[] array = new byte[12];
                    Buffer.BlockCopy(BitConverter.GetBytes(m_Offset), 0, array, 0, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_Value), 0, array, 8, 4);
                    return array;
                }
            }
        }

        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        protected class WriteLongLongValue
        {
            UInt64 m_Offset;
            UInt64 m_Value;

            public WriteLongLongValue(UInt64 offsetIn, UInt64 valIn)
            {
                m_Offset = offsetIn;
                m_Value = valIn;
            }

            public static UInt32 Size
            {
                get
                {
                    return (UInt32)System.Runtime.InteropServices.Marshal.SizeOf(typeof(WriteLongLongValue));
                }
            }
            public byte[] Array
            {
                get
                {
                    // 16 bytes is 8 offset bytes plus 8 value bytes. Both parts are UInt64, so
                    // neither is truncated.
                    byte[] array = new byte[16];
                    Buffer.BlockCopy(BitConverter.GetBytes(m_Offset), 0, array, 0, 8);
                    Buffer.BlockCopy(BitConverter.GetBytes(m_Value), 0, array, 8, 8);
                    return array;
                }
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// m_PciDevice and m_Offset are inherited fields. This class reads them but never assigns
        /// them, so they must already be set when a read or write arrives.
        /// </summary>
        public PciDirectAddress(HardwareDevice devIn)
            : base(devIn)
        {

        }
        #endregion
        #region Public Methods
        /// <summary>
        /// ReadWrite fits this class because both the vread and the vwrite overloads reach the
        /// driver, unlike a write-only register.
        /// </summary>
        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadWrite; }
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// When there is no PCI device, every read returns 0 and every write does nothing, without
        /// any error.
        /// </summary>
        protected override void vread(out byte rtrn)
        {
            // An out parameter must be assigned on every path, and this 0 is also the result
            // callers get when there is no device.
            rtrn = 0;
            if (m_PciDevice != null)
            {
                // rtrn is boxed here, so the value filled in by the driver is read back from the box.
                object box = rtrn;
                m_PciDevice.DeviceIoControl((UInt32)Circe.Ioctl.PCI_READ, m_Offset.Value, (UInt32)Circe.PCI_MEM_TYPE.PCI_MEM1, box, 1, -1);
                // box is passed by value, so the call cannot swap in a new object. Any result must
                // be written into the boxed byte itself, and the cast to byte matches the type it
                // was boxed as.
                rtrn = (byte)box;
            }
        }
        protected override void vread(out UInt16 rtrn)
        {
            rtrn = 0;
            if (m_PciDevice != null)
            {
                object box = rtrn;
                // The 2 is the transfer width in bytes and matches UInt16. The other read
                // overloads pass 1, 4 and 8 for their types in the same position.
                m_PciDevice.DeviceIoControl((UInt32)Circe.Ioctl.PCI_READ, m_Offset.Value, (UInt32)Circe.PCI_MEM_TYPE.PCI_MEM1, box, 2, -1);
                rtrn = (UInt16)box;
            }
        }
        protected override void vread(out UInt32 rtrn)
        {
            rtrn = 0;
            if (m_PciDevice != null)
            {
                object box = rtrn;
                m_PciDevice.DeviceIoControl((UInt32)Circe.Ioctl.PCI_READ, m_Offset.Value, (UInt32)Circe.PCI_MEM_TYPE.PCI_MEM1, box, 4, -1);
                rtrn = (UInt32)box;
            }
        }
        protected override void vread(out UInt64 rtrn)
        {
            rtrn = 0;
            if (m_PciDevice != null)
            {
                object box = rtrn;
                m_PciDevice.DeviceIoControl((UInt32)Circe.Ioctl.PCI_READ, m_Offset.Value, (UInt32)Circe.PCI_MEM_TYPE.PCI_MEM1, box, 8, -1);
                rtrn = (UInt64)box;
            }
        }

        protected override void vwrite(byte value, UInt32 bitEnable = 0)
        {
            if (m_PciDevice != null)
            {
                // The offset comes from m_Offset at the time of the call, so each write targets
                // the register's current offset.
                WriteCharValue jtarg = new WriteCharValue(m_Offset.Value, value);
                // The wrapper object itself is passed, not its Array bytes; what gets sent depends
                // on how DeviceIoControl marshals it.
                m_PciDevice.DeviceIoControl((UInt32)Circe.Ioctl.PCI_WRITE, jtarg, WriteCharValue.Size, null, 0, (System.IntPtr)0, null, -1, false);

            }
        }
        protected override void vwrite(UInt16 value, UInt32 bitEnable = 0)
        {
            if (m_PciDevice != null)
            {
                WriteShortValue jtarg = new WriteShortValue(m_Offset.Value, value);
                // WriteShortValue.Size (10 bytes) is the length passed with jtarg, so it must
                // describe the same layout as the wrapper being sent.
                m_PciDevice.DeviceIoControl((UInt32)Circe.Ioctl.PCI_WRITE, jtarg, WriteShortValue.Size, null, 0, (System.IntPtr)0, null, -1, false);

            }
        }
        protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
        {
            if (m_PciDevice != null)
            {
                WriteLongValue jtarg = new WriteLongValue(m_Offset.Value, value);
                m_PciDevice.DeviceIoControl((UInt32)Circe.Ioctl.PCI_WRITE, jtarg, WriteLongValue.Size, null, 0, (System.IntPtr)0, null, -1, false);

            }
        }

        protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
        {
            if (m_PciDevice != null)
            {
                WriteLongLongValue jtarg = new WriteLongLongValue(m_Offset.Value, value);
                // For a 64-bit write the record is 16 bytes: the offset in the first eight and the
                // value in the last eight.
                m_PciDevice.DeviceIoControl((UInt32)Circe.Ioctl.PCI_WRITE, jtarg, WriteLongLongValue.Size, null, 0, (System.IntPtr)0, null, -1, false);

            }
        }
        #endregion
    }
}
