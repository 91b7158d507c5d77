/*
 * Streams blocks of values to a device behind the Xilinx SPI bridge by building raw command bytes
 * in the FTDI device's write buffer and sending them with FT_Write. It does not use the framed
 * CommonWrite path of the other Xilinx addresses. Each 32-bit word becomes one 23-byte sequence
 * from InsertWriteDataWord: it sets the output pins before and after the data and clocks out the
 * write opcode, DeviceAddress and four data bytes. The block vwrite overloads pack their inputs
 * into such words, send NumElements words per FT_Write call and send any remainder after the loop.
 * Single-value writes become one-element blocks, and every read throws.
 */
using System;

using HwMgr.Addresses.Pci;
using HwMgr.Devices;

namespace HwMgr.Addresses.Usb {
    [XmlType("FtdiUsbToXilinxSpiStream")]
    public class FT4232hToXilinxSpiStreamAddress : JumboPciAddress {
        /// <summary>
        /// Bytes per stream element. Together with NumElements it sets Size and the number of words
        /// in one FT_Write packet.
        /// </summary>
        const int mc_ElementSize = 4;

        const byte mc_XilinxWriteOpcode = 0x86;
        const byte mc_ClkDataBytesOutOnNegClkMsbFirst = 0x11;
        const byte mc_SetDataBitsLowByte = 0x80;
        const byte mc_SetDataBitsHighByte = 0x82;
        const byte mc_ClkWithoutData = 0x8E;

        /// <summary>
        /// Command buffer shared by all writes. m_CurrentIndex is the next free byte; only
        /// InsertWriteDataWord advances it and only ResetBuffer rewinds it.
        /// </summary>
        FtdiUsbDevice.WriteDataByteBuffer m_DataBuffer;
        FtdiUsbDevice m_UsbDevice;
        int m_CurrentIndex;

        string m_InvalidHandleString = "FT_INVALID_HANDLE";
        string m_DeviceNotFoundString = "FT_DEVICE_NOT_FOUND";
        string m_DeviceNotOpenedString = "FT_DEVICE_NOT_OPENED";
        string m_IoErrorString = "FT_IO_ERROR";

        /// <summary>
        /// The explicit cast throws InvalidCastException when the device is not an FtdiUsbDevice,
        /// so construction fails rather than the first write.
        /// </summary>
        public FT4232hToXilinxSpiStreamAddress(HardwareDevice devIn) : base(devIn, false) {
            m_UsbDevice = (FtdiUsbDevice)devIn;
            m_DataBuffer = m_UsbDevice.WriteDataBuffer;
            ElementSize = mc_ElementSize;
        }
        /// <summary>
        /// Size is derived, so the setter ignores assignments: NumElements 8 gives 32 bytes.
        /// </summary>
        public override uint Size { get { return (uint)(ElementSize * NumElements); } set { } }
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }

        [XmlProperty("deviceaddress")]
        public uint DeviceAddress { get; set; }

        /// <summary>
        /// A single byte becomes a one-element block. Because a count of 1 is not a multiple of
        /// four, it is sent as a partial word with the byte in bits 31..24.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0) {
            byte[] writeBytes = new byte[1] { value };
            vwrite(1, writeBytes, 0);
        }
        protected override void vwrite(ushort value, uint bitEnable = 0) {
            ushort[] writeShorts = new ushort[1] { value };
            vwrite(1, writeShorts, 0);
        }
        protected override void vwrite(uint value, uint bitEnable = 0) {
            uint[] writeInts = new uint[1] { value };
            vwrite(1, writeInts, 0);
        }
        protected override void vwrite(ulong value, uint bitEnable = 0) {
            ulong[] writeLongs = new ulong[1] { value };
            vwrite(1, writeLongs, 0);
        }
        protected override void vread(int count, byte[] buffer, int startPos) {
            throw new Exception("FT4232hToXilinxSpiStreamAddress::vread: read from write only register requested");
        }
        protected override void vread(int count, ushort[] buffer, int startPos) {
            throw new Exception("FT4232hToXilinxSpiStreamAddress::vread: read from write only register requested");
        }
        protected override void vread(int count, uint[] buffer, int startPos) {
            throw new Exception("FT4232hToXilinxSpiStreamAddress::vread: read from write only register requested");
        }
        protected override void vread(int count, ulong[] buffer, int startPos) {
            throw new Exception("FT4232hToXilinxSpiStreamAddress::vread: read from write only register requested");
        }
        protected override void vwrite(int count, byte[] value_array, int startPos) {
            uint status = 0;
            byte size = 1;
            uint datum = 0;
            int bufTotalSize = 0;
            int numBytes;
            // For bytes, each group of four inputs makes one word. A packet is NumElements*4 input
            // bytes, which is NumElements words.
            int MostSignificantIndex = ElementSize / size - 1;
            int numElemsPerPacket = NumElements * ElementSize / size;

            ResetBuffer();
            for (uint index = 0; index < count; ++index) {
                // The first byte of each group lands in bits 31..24, so the bytes 12 34 56 78 pack
                // to 0x12345678.
                byte bitsToShift = (byte)((MostSignificantIndex - (index % ElementSize)) * 8 * size);
                datum = (uint)(datum | (value_array[index + startPos] << bitsToShift));

                if ((index % (ElementSize / size)) == MostSignificantIndex) {
                    //now insert the Xilinx Message
                    bufTotalSize += InsertWriteDataWord(m_DataBuffer, datum);
                    datum = 0;
                }

                // Sends the buffer once a packet's worth of inputs has been packed, then starts a
                // new buffer. NumElements must be nonzero, or the modulo throws
                // DivideByZeroException.
                if ((index % numElemsPerPacket) == (numElemsPerPacket - 1)) {
                    status = m_UsbDevice.FT_Write(m_DataBuffer, bufTotalSize, out numBytes);
                    if (status != 0) throw new HardwareManagerException("FT4232hToXilinxSpiStreamAddress::vwrite: " + ErrorString(status));
                    ResetBuffer();
                    bufTotalSize = 0;
                }
            }

            //flush the remainder (if we have a partial non-aligned value to send don't forget to add one more)
            if ((count % (ElementSize / size)) != 0) {
                bufTotalSize += InsertWriteDataWord(m_DataBuffer, datum);
            }

            // A count of 0 sends nothing, since both remainders are zero.
            if ((count % numElemsPerPacket) != 0) {
                status = m_UsbDevice.FT_Write(m_DataBuffer, bufTotalSize, out numBytes);
                if (status != 0) throw new Exception("FT4232hToXilinxSpiStreamAddress::vwrite: " + ErrorString(status));
            }
        }
        protected override void vwrite(int count, ushort[] value_array, int startPos) {
            uint status = 0;
            byte size = 2;
            uint datum = 0;
            int bufTotalSize = 0;
            int numBytes;
            // For ushort values two inputs make one word, the first in the upper half: 0x1234 then
            // 0x5678 pack to 0x12345678.
            int MostSignificantIndex = ElementSize / size - 1;
            int numElemsPerPacket = NumElements * ElementSize / size;

            ResetBuffer();
            for (uint index = 0; index < count; ++index) {
                byte bitsToShift = (byte)((MostSignificantIndex - (index % ElementSize)) * 8 * size);
                datum = (uint)(datum | (value_array[index + startPos] << bitsToShift));

                if ((index % (ElementSize / size)) == MostSignificantIndex) {
                    //now insert the Xilinx Message
                    bufTotalSize += InsertWriteDataWord(m_DataBuffer, datum);
                    datum = 0;
                }

                if ((index % numElemsPerPacket) == (numElemsPerPacket - 1)) {
                    status = m_UsbDevice.FT_Write(m_DataBuffer, bufTotalSize, out numBytes);
                    if (status != 0) throw new HardwareManagerException("FT4232hToXilinxSpiStreamAddress::vwrite: " + ErrorString(status));
                    ResetBuffer();
                    bufTotalSize = 0;
                }
            }

            //flush the remainder (if we have a partial non-aligned value to send don't forget to add one more)
            if ((count % (ElementSize / size)) != 0) {
                bufTotalSize += InsertWriteDataWord(m_DataBuffer, datum);
            }

            if ((count % numElemsPerPacket) != 0) {
                status = m_UsbDevice.FT_Write(m_DataBuffer, bufTotalSize, out numBytes);
                if (status != 0) throw new HardwareManagerException("FT4232hToXilinxSpiStreamAddress::vwrite: " + ErrorString(status));
            }
        }
        protected override void vwrite(int count, uint[] value_array, int startPos) {
            uint status = 0;
            int bufTotalSize = 0;
            int numBytes;
            //value_size is 4 for UInts because each value should fit in a single 32b Xilinx message
            int numElemsPerPacket = NumElements;

            ResetBuffer();
            for (uint index = 0; index < count; ++index) {
                //now insert the Xilinx Message
                bufTotalSize += InsertWriteDataWord(m_DataBuffer, value_array[index + startPos]);

                if ((index % numElemsPerPacket) == (numElemsPerPacket - 1)) {
                    status = m_UsbDevice.FT_Write(m_DataBuffer, bufTotalSize, out numBytes);
                    if (status != 0) throw new HardwareManagerException("FT4232hToXilinxSpiStreamAddress::vwrite: " + ErrorString(status));
                    ResetBuffer();
                    bufTotalSize = 0;
                }
            }

            // Sends the last partial packet. When count is a multiple of NumElements, the last
            // loop pass has already sent everything.
            if ((count % numElemsPerPacket) != 0) {
                status = m_UsbDevice.FT_Write(m_DataBuffer, bufTotalSize, out numBytes);
                if (status != 0) throw new HardwareManagerException("FT4232hToXilinxSpiStreamAddress::vwrite: " + ErrorString(status));
            }
        }
        protected override void vwrite(int count, ulong[] value_array, int startPos) {
            uint status = 0;
            int bufTotalSize = 0;
            int numBytes;
            ulong datum = 0;
            // Each ulong goes out as two words, low half first: 0x1122334455667788 is sent as
            // 0x55667788, then 0x11223344.
            ulong datumMask = 0x00000000FFFFFFFF;
            int numElemsPerPacket = NumElements;

            ResetBuffer();
            for (uint index = 0; index < count; ++index) {
                datum = value_array[index + startPos];

                bufTotalSize += InsertWriteDataWord(m_DataBuffer, ((uint)(datum & datumMask)));
                // The send checks test the word position, index*2 or index*2+1, because each input
                // value produces two words.
                if (((index * 2) % numElemsPerPacket) == (numElemsPerPacket - 1)) {
                    status = m_UsbDevice.FT_Write(m_DataBuffer, bufTotalSize, out numBytes);
                    if (status != 0) throw new HardwareManagerException("FT4232hToXilinxSpiStreamAddress::vwrite: " + ErrorString(status));
                    ResetBuffer();
                    bufTotalSize = 0;
                }

                bufTotalSize += InsertWriteDataWord(m_DataBuffer, ((uint)(datum >> 32)));
                if (((index * 2 + 1) % numElemsPerPacket) == (numElemsPerPacket - 1)) {
                    status = m_UsbDevice.FT_Write(m_DataBuffer, bufTotalSize, out numBytes);
                    if (status != 0) throw new HardwareManagerException("FT4232hToXilinxSpiStreamAddress::vwrite: " + ErrorString(status));
                    ResetBuffer();
                    bufTotalSize = 0;
                }
            }

            if (((count * 2) % numElemsPerPacket) != 0) {
                status = m_UsbDevice.FT_Write(m_DataBuffer, bufTotalSize, out numBytes);
                if (status != 0) throw new HardwareManagerException("FT4232hToXilinxSpiStreamAddress::vwrite: " + ErrorString(status));
            }
        }

        /// <summary>
        /// Only rewinds the write position; earlier bytes stay in the buffer until the next words
        /// overwrite them.
        /// </summary>
        private void ResetBuffer() {
            m_CurrentIndex = 0;
        }

        /// <summary>
        /// Appends 23 bytes at m_CurrentIndex and returns that count, which keeps each caller's
        /// bufTotalSize equal to m_CurrentIndex. The buffer must therefore hold 23*NumElements
        /// bytes for a full packet.
        /// </summary>
        private int InsertWriteDataWord(FtdiUsbDevice.WriteDataByteBuffer buffer, uint datum) {
            //Assert Chip Select
            buffer.Buffer[m_CurrentIndex++] = mc_SetDataBitsHighByte;  //Command to set second byte of 164
            buffer.Buffer[m_CurrentIndex++] = 0xFF;  //Set the bit values to high << NOTE: U15 (OUTPUT_REG) is an active LOW chip select signal!
            buffer.Buffer[m_CurrentIndex++] = 0xFF;  //Set the bit direction to set these bits to outputs
            buffer.Buffer[m_CurrentIndex++] = mc_SetDataBitsLowByte;  //Command to set first byte of 164
            buffer.Buffer[m_CurrentIndex++] = 0xF0;  //Set the bit values
            buffer.Buffer[m_CurrentIndex++] = 0xFB;  //Set the bit direction

            //Send Write Command
            byte byte0 = (byte)((datum>>0)  & 0x000000FF);
            byte byte1 = (byte)((datum>>8)  & 0x0000FFFF);
            byte byte2 = (byte)((datum>>16) & 0x00FFFFFF);
            byte byte3 = (byte)((datum>>24));
            buffer.Buffer[m_CurrentIndex++] = mc_ClkDataBytesOutOnNegClkMsbFirst;  //Write message with on negative clock, msb first
            // These length bytes come before two bytes here and before four bytes in the data
            // command below, so the low length byte is one less than the number of bytes that
            // follow.
            buffer.Buffer[m_CurrentIndex++] = 0x01;                         //The number of following bytes (NOT INCLUDING CHIP SELECT)
            buffer.Buffer[m_CurrentIndex++] = 0x00;                         //The most significant byte of the number of following bytes
            buffer.Buffer[m_CurrentIndex++] = mc_XilinxWriteOpcode;         //Xilinx Write Command
            // Only the low eight bits of DeviceAddress are sent.
            buffer.Buffer[m_CurrentIndex++] = (byte)DeviceAddress;               //The destination device on the Xilinx Bus
            buffer.Buffer[m_CurrentIndex++] = mc_ClkDataBytesOutOnNegClkMsbFirst;  //Write message with on negative clock, msb first
            buffer.Buffer[m_CurrentIndex++] = 0x03;                         //The number of following bytes (NOT INCLUDING CHIP SELECT)
            buffer.Buffer[m_CurrentIndex++] = 0x00;                         //The most significant byte of the number of following bytes
            // Data goes out most significant byte first: 0x12345678 is sent as 12 34 56 78.
            buffer.Buffer[m_CurrentIndex++] = byte3;    //Write data
            buffer.Buffer[m_CurrentIndex++] = byte2;    //Write data
            buffer.Buffer[m_CurrentIndex++] = byte1;    //Write data
            buffer.Buffer[m_CurrentIndex++] = byte0;    //Write data

            //Deassert Chip Select
            buffer.Buffer[m_CurrentIndex++] = mc_SetDataBitsLowByte;  //Command to set first byte of 164
            buffer.Buffer[m_CurrentIndex++] = 0xF8;  //Set the bit values
            buffer.Buffer[m_CurrentIndex++] = 0xFB;  //Set the bit direction

            buffer.Buffer[m_CurrentIndex++] = mc_ClkWithoutData;             //Command to force generation of a bus with no data
            buffer.Buffer[m_CurrentIndex++] = 0x00;   //Number of bits shifted

            // This count must change with any byte added to or removed from the sequence above, or
            // bufTotalSize, and with it the FT_Write length, would no longer match m_CurrentIndex.
            return 23;
        }

        /// <summary>
        /// Maps FT_Write status codes 1 to 4 to their names; any other nonzero code is reported as
        /// the I/O error string.
        /// </summary>
        private string ErrorString(uint status) {
            switch (status) {
                case 1:
                    return m_InvalidHandleString;
                case 2:
                    return m_DeviceNotFoundString;
                case 3:
                    return m_DeviceNotOpenedString;
                case 4:
                    return m_IoErrorString;
                default:
                    return m_IoErrorString;
            }
        }
    }
}
