/*
 * Reads and writes a value at a byte offset inside a command-indexed block on a WinUSB device.
 * Init must run before any access: it picks m_DataType from BitWidth (or from Size when BitWidth
 * is 0) and builds m_Mask from BitWidth. doRead sends the command byte, receives Size bytes, then
 * shifts by OffsetBytes and masks. doWrite builds a packet of command byte, offset padding and
 * data, sends it, and then reads a reply.
 */
using System;
using System.Diagnostics;
using HwMgr.Devices;
using System.Threading;
using Utils;

namespace HwMgr.Addresses.Usb
{
    [XmlType("WinUsbIndex")]
    public class WinUsbIndexAddress : WinUsbAddress
    {
        /// <summary>
        /// Sets how many bytes of the value doWrite converts. It stays unset if BitWidth is 0 and
        /// Size is not 1, 2, 4 or 8.
        /// </summary>
        private Type m_DataType;
        /// <summary>
        /// Has the low BitWidth bits set, for example 0xFFF for a width of 12; a value of 0 means
        /// no masking.
        /// </summary>
        private UInt64 m_Mask;

        public WinUsbIndexAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        [XmlProperty("command")]
        public Byte Command { get; set; }

        [XmlProperty("width")]
        public UInt32 BitWidth { get; set; }

        [XmlProperty("offset")]
        public UInt16 OffsetBytes { get; set; }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteRead;
            }
        }

        public override void Init()
        {
            base.Init();

            // derive data type
            if (BitWidth == 0)
            {
                switch (Size)
                {
                    case 1:
                        m_DataType = typeof(Byte);
                        break;
                    case 2:
                        m_DataType = typeof(UInt16);
                        break;
                    case 4:
                        m_DataType = typeof(UInt32);
                        break;
                    case 8:
                        m_DataType = typeof(UInt64);
                        break;
                }
                m_Mask = 0;
            }
            else if (BitWidth <= 8)
            {
                m_DataType = typeof(Byte);
            }
            else if (BitWidth <= 16)
            {
                m_DataType = typeof(UInt16);
            }
            else if (BitWidth <= 32)
            {
                m_DataType = typeof(UInt32);
            }
            else if (BitWidth <= 64)
            {
                m_DataType = typeof(UInt64);
            }
            else
            {
                // Widths above 64 trip the assertion in debug builds; otherwise they fall back to
                // UInt64.
                Debug.Assert(BitWidth <= 64);
                m_DataType = typeof(UInt64);
            }

            Debug.Assert((BitWidth + (8*Size)) <= 64);

            // create bitmask
            if (BitWidth != 0)
            {
                m_Mask = 0;
                for (int x = 0; x < BitWidth; ++x)
                {
                    // Shifts in one set bit per pass. For a width of 64 every bit ends up set,
                    // which leaves values unchanged.
                    m_Mask = (m_Mask << 1) | 1;
                }
            }
        }

        protected override void doRead(out UInt64 rtrn)
        {
            byte[] txBuf = { Command };
            m_UsbDevice.Send(txBuf, txBuf.Length, WritePipe, m_AbortHandle);

            byte[] rxBytes = new byte[Size];
            int received;
            m_UsbDevice.Receive(rxBytes, rxBytes.Length, out received, ReadPipe);

            // The reply must hold at least OffsetBytes plus the whole bytes of BitWidth; with
            // offset 1 and width 16 that is 3 bytes.
            if (received < (OffsetBytes + (BitWidth / 8)))
            {
                throw new HardwareManagerException(String.Format("WinUsbIndexAddress: Read returned fewer points ({0}) than expected({1})", received, OffsetBytes + (BitWidth / 8)));
            }

            UInt64 val = 0;
            // BitConverter uses the machine's byte order. On a little-endian machine, Size 4 and
            // reply bytes 11 22 33 44 give 0x44332211; offset 1 shifts this to 0x443322, and a
            // width of 8 masks it to 0x22.
            switch (Size)
            {
                case 1:
                    val = rxBytes[0];
                    break;

                case 2:
                    val = BitConverter.ToUInt16(rxBytes, 0);
                    break;

                case 4:
                    val = BitConverter.ToUInt32(rxBytes, 0);
                    break;

                case 8:
                    val = BitConverter.ToUInt64(rxBytes, 0);
                    break;
            }

            if (OffsetBytes != 0)
            {
                val = (val >> (8 * OffsetBytes));
            }

            if (m_Mask != 0)
            {
                val = (val & m_Mask);
            }
            rtrn = val;
        }

        protected override void doWrite(UInt64 value)
        {
            int transferSize = 1;   // command byte
            transferSize += OffsetBytes;

            int nData = 0;
            if (BitWidth != 0)
            {
                // Partial bytes round up, so a width of 12 sends 2 data bytes.
                nData = (int)Math.Ceiling(BitWidth / 8d);
                transferSize += nData;
            }
            else
            {
                nData = (int)Size;
                transferSize += (int)Size;
            }

            // The whole packet, command byte included, may not exceed 64 bytes; offset 3 with Size
            // 8 gives 12.
            if (transferSize > 64)
            {
                throw new HardwareManagerException("WinUsbIndexAddress: Attempting to write over 64 bytes");                        
            }

            // create buffer
            byte[] txBuf = new byte[transferSize];
            // Layout: the command goes at index 0, then OffsetBytes zero bytes, then the data from
            // index OffsetBytes+1. With offset 3 and width 12 the packet is 6 bytes, with data in
            // indices 4 and 5.
            txBuf[0] = Command;
            if (m_DataType == typeof(Byte))
            {
                txBuf[OffsetBytes+1] = BitConverter.GetBytes((byte)value)[0];
            }
            else if (m_DataType == typeof(UInt16))
            {
                // Only nData bytes of the converted value are copied, so bits above the rounded-up
                // width are dropped.
                Buffer.BlockCopy(BitConverter.GetBytes((UInt16)value), 0, txBuf, OffsetBytes + 1, nData);
            }
            else if (m_DataType == typeof(UInt32))
            {
                Buffer.BlockCopy(BitConverter.GetBytes((UInt32)value), 0, txBuf, OffsetBytes + 1, nData);
            }
            else if (m_DataType == typeof(UInt64))
            {
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, txBuf, OffsetBytes + 1, nData);
            }
            m_UsbDevice.Send(txBuf, transferSize, WritePipe, m_AbortHandle);
            // wait for response
            byte[] rxBytes = new byte[64];
            int rxSize;
            // The reply goes into a 64-byte buffer that is not used further, so the write returns
            // only after this receive call completes.
            m_UsbDevice.Receive(rxBytes, rxBytes.Length, out rxSize, ReadPipe, m_AbortHandle);
        }
    }
}
