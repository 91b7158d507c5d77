/*
 * Drives an FTDI channel in bit-bang mode as a one-byte, write-only address. Configuration
 * supplies the bit map through BitMap, and Init puts the device into bit-bang mode with that map.
 * The vread and vwrite overloads then move raw bytes over m_UsbDevice with FT_Read and FT_Write.
 * BitMap has to be set before Init, because Init reads m_IoBitMap and would otherwise pass 0.
 */
using System;
using HwMgr.Addresses;
using HwMgr.Devices;
using Utils;

namespace HwMgr.Addresses.Usb
{
    [XmlType("FtdiUsbToBitBang")]
    public class FT4232hToBitBangAddress : FtdiAddress
    {
        /// <summary>
        /// Holds only the low 8 bits of the configured value, and Init passes it as the mask to
        /// FT_SetBitMode.
        /// </summary>
        protected byte m_IoBitMap;

        private const uint mc_BitBangAddressSize = 1;

        public FT4232hToBitBangAddress(HardwareDevice devIn)
            : base(devIn)
        {
        }

        /// <summary>
        /// Fixed at 1 byte, because the setter discards any configured size, so the address width
        /// cannot change.
        /// </summary>
        public override uint Size
        {
            get
            {
                return mc_BitBangAddressSize;
            }
            set
            {
                // nop
            }
        }

        public override AccessType Access
        {
            get
            {
                return base.Access;
            }

            // Whatever value is assigned, access is forced to WriteOnly.
            set
            {
                base.Access = AccessType.WriteOnly;
            }
        }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteOnly;
            }
        }

        [XmlProperty("iobitmap")]
        public HexStringContainer BitMap
        {
            // This property can only be set, and the container value is cast to byte, so 0x1FF is
            // stored as 0xFF.
            set { m_IoBitMap = (byte)value.Value; }
        }

        public override void Init()
        {
            base.Init();
            // Because the mode is switched here during Init, every later FT_Read and FT_Write
            // works on the pins in bit-bang mode.
            m_UsbDevice.FT_SetBitMode(m_IoBitMap, (int)FtdiUsbDevice.FtBitModes.BITMODE_BITBANG);
        }

        protected override void vread(out byte rtrn)
        {
            byte[] buffer = new byte[1];
            int numBytesReadReturned;
            // Requests sizeof(byte) bytes into a one-element buffer and returns its first element.
            m_UsbDevice.FT_Read(buffer, sizeof(byte), out numBytesReadReturned);
            rtrn = buffer[0];
        }

        protected override void vread(out UInt16 rtrn)
        {
            UInt16[] buffer = new UInt16[1];
            int numBytesReadReturned;
            // The wider overloads follow the same pattern: the count passed is the byte size of
            // the type (2 here), while the buffer holds a single UInt16.
            m_UsbDevice.FT_Read(buffer, sizeof(UInt16), out numBytesReadReturned);
            rtrn = buffer[0];
        }

        protected override void vread(out UInt32 rtrn)
        {
            UInt32[] buffer = new UInt32[1];
            int numBytesReadReturned;
            m_UsbDevice.FT_Read(buffer, sizeof(UInt32), out numBytesReadReturned);
            rtrn = buffer[0];
        }

        protected override void vread(out UInt64 rtrn)
        {
            UInt64[] buffer = new UInt64[1];
            int numBytesReadReturned;
            m_UsbDevice.FT_Read(buffer, sizeof(UInt64), out numBytesReadReturned);
            rtrn = buffer[0];
        }

        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            byte[] buffer = new byte[1];
            buffer[0] = value;
            int numBytesReadReturned;
            // Each write sends the value's bytes as one FT_Write of sizeof(type) bytes, and the
            // overloads differ only in width.
            m_UsbDevice.FT_Write(buffer, sizeof(byte), out numBytesReadReturned);
        }

        protected override void vwrite(UInt16 value, uint bitEnable = 0)
        {
            UInt16[] buffer = new UInt16[1];
            buffer[0] = value;
            int numBytesReadReturned;
            m_UsbDevice.FT_Write(buffer, sizeof(UInt16), out numBytesReadReturned);
        }

        protected override void vwrite(UInt32 value, uint bitEnable = 0)
        {
            UInt32[] buffer = new UInt32[1];
            buffer[0] = value;
            int numBytesReadReturned;
            m_UsbDevice.FT_Write(buffer, sizeof(UInt32), out numBytesReadReturned);
        }

        protected override void vwrite(UInt64 value, uint bitEnable = 0)
        {
            UInt64[] buffer = new UInt64[1];
            buffer[0] = value;
            int numBytesReadReturned;
            m_UsbDevice.FT_Write(buffer, sizeof(UInt64), out numBytesReadReturned);
        }
    }
}
