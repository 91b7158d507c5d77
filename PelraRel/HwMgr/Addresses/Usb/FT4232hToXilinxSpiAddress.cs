/*
 * Reads and writes a register behind an FTDI-to-Xilinx SPI bridge by framing an opcode and device
 * address and passing the frame to the base class's CommonRead or CommonWrite. Reads send a
 * three-byte header (read opcode, low byte of the device address, zero) and build the returned
 * bytes into a value with the most significant byte first. Writes send a two-byte header followed
 * by the data bytes, most significant first. The byte and ushort write overloads widen the value
 * when GetWidth() is more than they can carry: they step to the 32-bit path, which steps to
 * vwrite(ulong) above 32 bits. The non-virtual vreadInternal and vwriteInternal let a subclass
 * reach this transfer code even when its own vread or vwrite overrides throw.
 */
using System;

using HwMgr.Devices;

namespace HwMgr.Addresses.Usb {
    [XmlType("FtdiUsbToXilinxSpi")]
    public class FT4232hToXilinxSpiAddress : FT4232hToSpiAddress {
        /// <summary>
        /// The write and read opcodes go out as the first header byte. Both read constants hold the
        /// same value, and the reads here use only mc_ReadOpcode.
        /// </summary>
        protected const byte mc_WriteOpcode = 0x86;
        protected const byte mc_ReadRegOpcode = 0xA9;
        protected const byte mc_ReadOpcode = 0xA9;
        
        public FT4232hToXilinxSpiAddress(HardwareDevice devIn) : base(devIn) { }
        /// <summary>
        /// Reports write-only as the default access even though this class implements reads;
        /// FT4232hToXilinxSpiToAD7888Address overrides this again as read-only.
        /// </summary>
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }
        
        [XmlProperty("deviceaddress")]
        public uint DeviceAddress { get { return m_DeviceAddress; } set { m_DeviceAddress = value; } }
        
        /// <summary>
        /// Single-byte read. Unlike the wider overloads, it passes the register width to CommonRead
        /// without clamping it, and it returns only Buffer[0].
        /// </summary>
        protected override void vread(out byte rtrn) {
            uint status = 0;
            FtdiUsbDevice.WriteControlByteBuffer writeRegOpcodeMsg = m_UsbDevice.ControlBuffer;
            FtdiUsbDevice.ReadDataByteBuffer resultMsg = m_UsbDevice.ReadDataBuffer;
            
            // Clearing the result byte first means a byte the transfer leaves untouched decodes as
            // zero instead of as data from an earlier call.
            resultMsg.Buffer[0] = 0;

            writeRegOpcodeMsg.Buffer[0] = mc_ReadOpcode;
            // The cast keeps only the low eight bits of the device address.
            writeRegOpcodeMsg.Buffer[1] = (byte)GetDeviceAddress();
            writeRegOpcodeMsg.Buffer[2] = 0;
            status = CommonRead(writeRegOpcodeMsg, 3, 17, resultMsg, 1, GetWidth());
            // Any nonzero status aborts the read with the base class's text for that status.
            if (status != 0) throw new Exception("FT4232hToXilinxSpiAddress::vread: " + ErrorString(status));

            rtrn = resultMsg.Buffer[0];
        }
        protected override void vread(out ushort rtrn) {
            uint status = 0;
            uint numBits = GetWidth();
            // Clamps the bit count to the 16 bits the result can hold, so a 24-bit register is
            // read as 16 bits.
            if (numBits > 16) {
                numBits = 16;
            }
            FtdiUsbDevice.WriteControlByteBuffer writeRegOpcodeMsg = m_UsbDevice.ControlBuffer;
            FtdiUsbDevice.ReadDataByteBuffer resultMsg = m_UsbDevice.ReadDataBuffer;

            resultMsg.Buffer[1] = 0;
            resultMsg.Buffer[0] = 0;

            byte devAddress = (byte)GetDeviceAddress();
            writeRegOpcodeMsg.Buffer[0] = mc_ReadOpcode;
            writeRegOpcodeMsg.Buffer[1] = devAddress;
            writeRegOpcodeMsg.Buffer[2] = 0;
            status = CommonRead(writeRegOpcodeMsg, 3, 17, resultMsg, 2, numBits);
            if (status != 0) throw new Exception("FT4232hToXilinxSpiAddress::vread: " + ErrorString(status));

            // Buffer[0] is the high byte: 0x12 followed by 0x34 yields 0x1234.
            rtrn = (ushort)((resultMsg.Buffer[0]<<8)+resultMsg.Buffer[1]);
        }
        protected override void vread(out uint rtrn) {
            vreadInternal(out rtrn);
        }
        /// <summary>
        /// Shared 32-bit read used by vread(out uint). FT4232hToXilinxSpiToAD7888Address also calls
        /// it directly, which keeps its own vread overrides out of the path. The bit count clamps
        /// at 32.
        /// </summary>
        protected void vreadInternal(out uint rtrn) {
            uint status = 0;
            uint numBits = GetWidth();
            if (numBits > 32) {
                numBits = 32;
            }
            FtdiUsbDevice.WriteControlByteBuffer writeRegOpcodeMsg = m_UsbDevice.ControlBuffer;
            FtdiUsbDevice.ReadDataByteBuffer resultMsg = m_UsbDevice.ReadDataBuffer;

            resultMsg.Buffer[3] = 0;
            resultMsg.Buffer[2] = 0;
            resultMsg.Buffer[1] = 0;
            resultMsg.Buffer[0] = 0;

            byte devAddress = (byte)GetDeviceAddress();
            writeRegOpcodeMsg.Buffer[0] = mc_ReadOpcode;
            writeRegOpcodeMsg.Buffer[1] = devAddress;
            writeRegOpcodeMsg.Buffer[2] = 0;
            status = CommonRead(writeRegOpcodeMsg, 3, 17, resultMsg, 4, numBits);
            if (status != 0) throw new Exception("FT4232hToXilinxSpiAddress::vread: " + ErrorString(status));

            // Bytes are built most significant first, so 12 34 56 78 becomes 0x12345678.
            rtrn = (uint)((resultMsg.Buffer[0] << 24) + (resultMsg.Buffer[1] << 16) + (resultMsg.Buffer[2] << 8) + resultMsg.Buffer[3]);
        }
        protected override void vread(out ulong rtrn) {
            uint status = 0;
            uint numBits = GetWidth();
            // Clamped to 64 bits, the most an eight-byte result can hold.
            if (numBits > 64) {
                numBits = 64;
            }
            FtdiUsbDevice.WriteControlByteBuffer writeRegOpcodeMsg = m_UsbDevice.ControlBuffer;
            FtdiUsbDevice.ReadDataByteBuffer resultMsg = m_UsbDevice.ReadDataBuffer;

            resultMsg.Buffer[7] = 0;
            resultMsg.Buffer[6] = 0;
            resultMsg.Buffer[5] = 0;
            resultMsg.Buffer[4] = 0;
            resultMsg.Buffer[3] = 0;
            resultMsg.Buffer[2] = 0;
            resultMsg.Buffer[1] = 0;
            resultMsg.Buffer[0] = 0;

            writeRegOpcodeMsg.Buffer[0] = mc_ReadOpcode;
            writeRegOpcodeMsg.Buffer[1] = (byte)GetDeviceAddress();
            writeRegOpcodeMsg.Buffer[2] = 0;
            status = CommonRead(writeRegOpcodeMsg, 3, 17, resultMsg, 8, numBits);
            if (status != 0) throw new Exception("FT4232hToXilinxSpiAddress::vread: " + ErrorString(status));

            // Each byte is widened to ulong before the shift, so shifts of 32 and more are not
            // reduced modulo 32 as they would be on int.
            rtrn = ((ulong)resultMsg.Buffer[0] << 56) | ((ulong)resultMsg.Buffer[1] << 48) | ((ulong)resultMsg.Buffer[2] << 40) | ((ulong)resultMsg.Buffer[3] << 32) | ((ulong)resultMsg.Buffer[4] << 24) | ((ulong)resultMsg.Buffer[5] << 16) | ((ulong)resultMsg.Buffer[6] << 8) | resultMsg.Buffer[7];
        }
        /// <summary>
        /// A value narrower than the register width is widened and sent with a byte count that
        /// matches the width.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0) {
            // Registers wider than 16 bits take the 32-bit path, which in turn hands widths above
            // 32 to vwrite(ulong).
            if (GetWidth() > 16) {
                // Widening uses the non-virtual path, so derived overrides are not entered again.
                vwriteInternal(value);
            } else {
                uint status = 0;
                FtdiUsbDevice.WriteControlByteBuffer writeOpcodeMsg = m_UsbDevice.ControlBuffer;
                FtdiUsbDevice.WriteDataByteBuffer dataMsg = m_UsbDevice.WriteDataBuffer;

                writeOpcodeMsg.Buffer[0] = mc_WriteOpcode;
                writeOpcodeMsg.Buffer[1] = (byte)GetDeviceAddress();
                // For a 9- to 16-bit register the byte is sent as the low byte of a two-byte word
                // behind a leading zero, so 0xAB becomes 00 AB. For 8 bits or fewer it is sent
                // alone.
                if (GetWidth() > 8) {
                    dataMsg.Buffer[0] = 0;
                    dataMsg.Buffer[1] = value;
                    status = CommonWrite(writeOpcodeMsg, 2, 16, dataMsg, 2, GetWidth());
                } else {
                    dataMsg.Buffer[0] = value;
                    status = CommonWrite(writeOpcodeMsg, 2, 16, dataMsg, 1, GetWidth());
                }
                if (status != 0) throw new Exception("FT4232hToXilinxSpiAddress::vwrite: " + ErrorString(status));
            }
        }
        protected override void vwrite(ushort value, uint bitEnable = 0) {
            // Same widening rule as the byte overload. At 16 bits or fewer both bytes are sent,
            // even for a register of eight bits or less.
            if (GetWidth() > 16) {
                vwriteInternal(value);
            } else {
                uint status = 0;
                FtdiUsbDevice.WriteControlByteBuffer writeOpcodeMsg = m_UsbDevice.ControlBuffer;
                FtdiUsbDevice.WriteDataByteBuffer dataMsg = m_UsbDevice.WriteDataBuffer;

                writeOpcodeMsg.Buffer[0] = mc_WriteOpcode;
                writeOpcodeMsg.Buffer[1] = (byte)GetDeviceAddress();
                //End writeCommand
                byte lowByte = (byte) ((value) & 0xFF);
                byte highByte = (byte) ((value>>8) & 0xFF);
                // High byte first: 0x1234 goes out as 12 34.
                dataMsg.Buffer[0] = highByte;
                dataMsg.Buffer[1] = lowByte;
                status = CommonWrite(writeOpcodeMsg, 2, 16, dataMsg, 2, GetWidth());
                if (status != 0) throw new Exception("FT4232hToXilinxSpiAddress::vwrite: " + ErrorString(status));
            }
        }
        protected override void vwrite(uint value, uint bitEnable = 0) {
            vwriteInternal(value);
        }
        /// <summary>
        /// Non-virtual 32-bit write shared by vwrite(uint), the narrower overloads and the AD7888
        /// subclass. Widths above 32 go to the virtual vwrite(ulong).
        /// </summary>
        protected void vwriteInternal(uint value) {
            if (GetWidth() > 32) {
                vwrite((ulong)value, 0);
            } else {
                uint status = 0;
                FtdiUsbDevice.WriteControlByteBuffer writeOpcodeMsg = m_UsbDevice.ControlBuffer;
                FtdiUsbDevice.WriteDataByteBuffer dataMsg = m_UsbDevice.WriteDataBuffer;

                writeOpcodeMsg.Buffer[0] = mc_WriteOpcode;
                writeOpcodeMsg.Buffer[1] = (byte)GetDeviceAddress();
                //End writeCommand
                byte byte0 = (byte)((value & 0x000000FF));
                byte byte1 = (byte)((value & 0x0000FFFF) >> 8);
                byte byte2 = (byte)((value & 0x00FFFFFF) >> 16);
                byte byte3 = (byte)((value >> 24));
                // 0x12345678 is split so that byte3 is 0x12 and byte0 is 0x78, and it goes out as
                // 12 34 56 78.
                dataMsg.Buffer[0] = byte3;
                dataMsg.Buffer[1] = byte2;
                dataMsg.Buffer[2] = byte1;
                dataMsg.Buffer[3] = byte0;
                status = CommonWrite(writeOpcodeMsg, 2, 16, dataMsg, 4, GetWidth());
                if (status != 0) throw new Exception("FT4232hToXilinxSpiAddress::vwrite: " + ErrorString(status));
            }
        }
        /// <summary>
        /// Sends all eight data bytes and passes the register width unclamped. It is the end of the
        /// widening path taken by vwriteInternal.
        /// </summary>
        protected override void vwrite(ulong value, uint bitEnable = 0) {
            uint status = 0;
            FtdiUsbDevice.WriteControlByteBuffer writeOpcodeMsg = m_UsbDevice.ControlBuffer;
            FtdiUsbDevice.WriteDataByteBuffer dataMsg = m_UsbDevice.WriteDataBuffer;

            writeOpcodeMsg.Buffer[0] = mc_WriteOpcode;
            writeOpcodeMsg.Buffer[1] = (byte)GetDeviceAddress();
            //End writeCommand
            byte byte7 = (byte)((value & 0x00000000000000FF));
            // The mask applied before each shift has no effect on the result, because the byte
            // cast keeps only the low eight bits.
            byte byte6 = (byte)((value & 0x000000000000FFFF) >> 8);
            byte byte5 = (byte)((value & 0x0000000000FFFFFF) >> 16);
            byte byte4 = (byte)((value & 0x00000000FFFFFFFF) >> 24);
            byte byte3 = (byte)((value & 0x000000FFFFFFFFFF) >> 32);
            byte byte2 = (byte)((value & 0x0000FFFFFFFFFFFF) >> 40);
            byte byte1 = (byte)((value & 0x00FFFFFFFFFFFFFF) >> 48);
            byte byte0 = (byte)((value & 0xFFFFFFFFFFFFFFFF) >> 56);
            // For 0x0102030405060708 the data buffer holds 01 02 03 04 05 06 07 08.
            dataMsg.Buffer[0] = byte0;
            dataMsg.Buffer[1] = byte1;
            dataMsg.Buffer[2] = byte2;
            dataMsg.Buffer[3] = byte3;
            dataMsg.Buffer[4] = byte4;
            dataMsg.Buffer[5] = byte5;
            dataMsg.Buffer[6] = byte6;
            dataMsg.Buffer[7] = byte7;
            status = CommonWrite(writeOpcodeMsg, 2, 16, dataMsg, 8, GetWidth());
            if (status != 0) throw new Exception("FT4232hToXilinxSpiAddress::vwrite: " + ErrorString(status));
        }

    }
}
