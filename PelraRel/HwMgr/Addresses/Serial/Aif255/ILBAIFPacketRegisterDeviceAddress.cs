/*
 * Extends the packet register transport with a two-byte device preamble for reads and a write
 * preamble exposed to the base class through WritePreamble. Both preambles stay zero until the
 * preamble overload of ConfigureTransport is called. For reads, AppendPacketReadControl adds a
 * setup pack carrying Control, then a pack carrying the read preamble, and hands off to
 * AppendPacketReadData when read data bytes are expected.
 */
using System;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial.Aif255
{
    public class ILBAIFPacketRegisterDeviceAddress : ILBAIFPacketRegisterAddress
    {
        const byte REG_DEVICE_READ_SETUP_PACK_COUNT = 5;

        UInt16 m_WritePreamble;
        UInt16 m_ReadPreamble;

        public ILBAIFPacketRegisterDeviceAddress(HardwareDevice devIn, EventWaitHandle abortHandle, int dataElementSize, int dataElementCount)
            : base(devIn, abortHandle, dataElementSize, dataElementCount)
        { // Nothing to do here
        }

        protected override int PackCountPacketRead
        {
            get
            {
                // Five setup packs plus one pack per two read data bytes, rounded up; 3 read bytes
                // give 5 + 2 = 7 packs.
                return REG_DEVICE_READ_SETUP_PACK_COUNT + ((PacketReadDataBytes + 2 - 1) / 2);
            }
        }

        protected override ushort PacketDevicePreambleBytes
        {
            get
            {
                return 2;
            }
        }

        protected override UInt16 WritePreamble
        {
            get
            {
                return m_WritePreamble;
            }
        }

        protected override int PacketWriteHeaderPacks
        {
            get
            {
                // Adds one header pack to the count the base class uses for writes.
                return (base.PacketWriteHeaderPacks + 1);
            }
        }

        public void ConfigureTransport(uint destId, uint readCmd, uint replyCmd, uint writeCmd, uint dataBits, int clockReadDataSize, int registerAddressSize, UInt16 writePreamble, UInt16 readPreamble)
        {
            // Applies the base configuration first, then records the preambles used by
            // WritePreamble and AppendPacketReadControl.
            ConfigureTransport(destId, readCmd, replyCmd, writeCmd, dataBits, clockReadDataSize, registerAddressSize);
            m_WritePreamble = writePreamble;
            m_ReadPreamble = readPreamble;
        }

        protected override void AppendPacketReadControl(SpieDataBuffer<WordPack> packPtr, ref int packIndex)
        {
            // send Setup (controlVar)
            packIndex += 1;
            // The high byte carries the register width in bits; with one register byte the command
            // is (8 << 8) | 0x1B | 0x80 = 0x089B.
            packPtr.data[packIndex].cmdVal = (UInt16)((PacketRegisterBytes * 8) << 8 | 0x1B | 0x80);
            packPtr.data[packIndex].dataVal = Control;

            if (PacketReadDataBytes > 0)
            {
                // send read preamble, then append the read data
                packIndex += 1;
                // The preamble is 2 bytes, so the bit count is 16 and the command is 0x109B; 0x80
                // is kept in this branch, where read data packs follow.
                packPtr.data[packIndex].cmdVal = (UInt16)((PacketDevicePreambleBytes * 8) << 8 | 0x1B | 0x80);
                packPtr.data[packIndex].dataVal = m_ReadPreamble;
                AppendPacketReadData(PacketReadDataBytes, packPtr, ref packIndex);
            }
            else
            {
                // send read preamble
                packIndex += 1;
                // With no read data the preamble pack is the last one and 0x80 is left out, giving
                // 0x101B.
                packPtr.data[packIndex].cmdVal = (UInt16)((PacketDevicePreambleBytes * 8) << 8 | 0x1B);
                packPtr.data[packIndex].dataVal = m_ReadPreamble;
            }
        }
    }
}
