/*
 * Reads and writes a 2048-byte I2C EEPROM through an I2CbusMaster that Init picks by device type.
 * Bits 8-10 of the byte address go into the device-select byte and the low 8 bits are sent as the
 * word address. Reads use a single random-read sequence for the whole count. Writes are split into
 * pieces that never cross a 16-byte page, and each piece is followed by acknowledge polling. Read
 * and write both set up the bus first and shut it down afterwards; on an exception they send a
 * stop and shut down, then rethrow.
 */
using System;
using System.Threading;
using PelraRel.Physics.Timing;
using HwMgr.Addresses.I2C;
using HwMgr.Addresses.Pci;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom {
    [XmlType("M24AA16Eeprom")]
    [SimulationType(typeof(M24AA16VirtualEepromAddress))]
    class I2CbusM24AA16EepromAddress : EepromAddress {
        const int HighAddressMask = 0x07;
        const int WritePageByteLen = 16;
        const int AddressByteMask = 0xA0;
        const int MaxNumBytes = 2048;

        private PciOffset m_WriteOffset;
        private PciOffset m_ReadOffset;
        private int m_WriteAddress;
        private int m_ReadAddress;
        /// <summary>
        /// Init passes 1/(4*BusFrequency) to the bus master, which is 6.25e-7 at the default of
        /// 400000.
        /// </summary>
        private int m_BusFrequency = 400000;

        private I2CbusMaster m_I2Cbus;
        private HardwareDevice m_Device;

        public I2CbusM24AA16EepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle) {
            m_Device = devIn;
        }

        [XmlProperty("writeoffset")]
        public PciOffset WriteOffset { get { return m_WriteOffset; } set { m_WriteOffset = value;}}

        [XmlProperty("readoffset")]
        public PciOffset ReadOffset { get { return m_ReadOffset; } set { m_ReadOffset = value; } }

        [XmlProperty("writeaddress")]
        public int WriteAddress { get { return m_WriteAddress; } set { m_WriteAddress = value; } }

        [XmlProperty("readaddress")]
        public int ReadAddress { get { return m_ReadAddress; } set { m_ReadAddress = value; } }

        [XmlProperty("busfreq")]
        public int BusFrequency { get { return m_BusFrequency; } set { m_BusFrequency = value; } }

        public override int MaxAddress { get { return (MaxNumBytes - 1); } }

        /// <summary>
        /// A SerialDevice gets a master built from the write and read addresses, and a PciDevice
        /// one built from the write and read offsets. Any other device leaves m_I2Cbus unset, yet
        /// read and write both need it.
        /// </summary>
        public override void Init() {
            base.Init();
            if (m_Device is SerialDevice) {
                m_I2Cbus = new I2CbusMasterILB(m_SerialDevice, 
                                            (ushort)m_WriteAddress, 
                                            (ushort)m_ReadAddress, 
                                            (1.0 / (4.0 * m_BusFrequency)), 
                                            false, 
                                            m_SetSpeed, 
                                            DevSpeed,
                                            m_AbortEvent);
            } else if(m_Device  is PciDevice) {
                m_I2Cbus = new I2CbusMasterPCI(m_Device as PciDevice,
                                                (int)m_WriteOffset.Value,
                                                (int)m_ReadOffset.Value,
                                                (1.0 / (4.0 * m_BusFrequency)),
                                                true,
                                                (int)Size);
            }
        }

        public override void read(int byteCount, byte[] trgtPtr, int startOffset) {
            m_I2Cbus.SetupI2Cbus();
            try {
                m_I2Cbus.SendStart();
                // Dummy write of the word address: the device byte with R/W bit 0 carries address
                // bits 8-10 through SlaveAddress, then the low address byte follows. For example,
                // 0x3A5 gives bits 3 and byte 0xA5.
                m_I2Cbus.SendByte((byte)(AddressByteMask | I2CbusMaster.SlaveAddress((startOffset>>8 & HighAddressMask)) | 0));
                m_I2Cbus.ReceiveAck();
                m_I2Cbus.SendByte((byte)startOffset);
                m_I2Cbus.ReceiveAck();
                // Repeated start, then the same device byte with bit 0 set for reading.
                m_I2Cbus.SendStart();
                m_I2Cbus.SendByte((byte)(AddressByteMask | I2CbusMaster.SlaveAddress((startOffset>>8 & HighAddressMask)) | 1));
                m_I2Cbus.ReceiveAck();
                // Every byte but the last is acknowledged so the part keeps sending, and the last
                // gets NullAck before the stop. byteCount must be at least 1, since index
                // byteCount-1 is always written.
                for(var ndx = 0; ndx< byteCount-1; ++ndx){
                    trgtPtr[ndx] = m_I2Cbus.GetByte();
                    m_I2Cbus.SendAck();
                }
                trgtPtr[byteCount-1] = m_I2Cbus.GetByte();
                m_I2Cbus.NullAck();
                m_I2Cbus.SendStop();
            }catch {
                m_I2Cbus.SendStop();
                m_I2Cbus.ShutdownI2Cbus();
                throw;
            }
            m_I2Cbus.ShutdownI2Cbus();
        }

        public override void write(int byteCount, byte[] srcPtr, int startOffset) {
            // The first piece ends at the page boundary. startOffset 28 gives 16 - 28%16 = 4, so
            // 30 bytes go out as 4 (28-31), 16 (32-47) and 10 (48-57).
            var sendCount = WritePageByteLen - (startOffset % WritePageByteLen);
            var srcStart = 0;
            m_I2Cbus.SetupI2Cbus();
            try {
                while (byteCount > 0) {
                    if (sendCount > byteCount ) { // fit to remainder of buffer
                        sendCount = byteCount;
                    }
                    doWrite(new ArraySegment<byte>(srcPtr, srcStart, sendCount), (ushort)startOffset);
                    srcStart += sendCount;
                    startOffset += sendCount;
                    byteCount -= sendCount;
                    sendCount = WritePageByteLen;
                    // Waits for the part before the next piece, building the device byte from the
                    // next start address.
                    pollForAck((ushort)startOffset);
                }
            } catch (Exception) {
                m_I2Cbus.SendStop();
                m_I2Cbus.ShutdownI2Cbus();
                throw;
            }
            m_I2Cbus.ShutdownI2Cbus();
        }

        /// <summary>
        /// One page write: start, device byte with the write bit, low address byte, each data byte
        /// with its acknowledge, then stop.
        /// </summary>
        private void doWrite(ArraySegment<byte> srcPtr, ushort startAddress) {
            m_I2Cbus.SendStart();
            m_I2Cbus.SendByte((byte)((AddressByteMask | I2CbusMaster.SlaveAddress((ushort)(startAddress >> 8 & HighAddressMask))) | 0));
            m_I2Cbus.ReceiveAck();
            m_I2Cbus.SendByte((byte)startAddress);
            m_I2Cbus.ReceiveAck();
            var srcOfst = 0;
            for (var ndx = 0; ndx < srcPtr.Count; ++ndx) {
                m_I2Cbus.SendByte(srcPtr.Array[srcOfst++ + srcPtr.Offset]);
                m_I2Cbus.ReceiveAck();
            }
            m_I2Cbus.SendStop();
        }

        /// <summary>
        /// Repeats start plus device byte until ReceiveAck stops throwing. Once DelayTimer(1.0)
        /// reports done, one more attempt is made; if that also fails, the loop ends without
        /// throwing.
        /// </summary>
        private void pollForAck(ushort startAddress) {
            bool reTry;
            var pollDone = false;
            var pollDelay = new DelayTimer(1.0);
            /* do i2c write and wait for ack */
            do {
                reTry = false;
                try {
                    m_I2Cbus.SendStart();
                    m_I2Cbus.SendByte((byte)((AddressByteMask | I2CbusMaster.SlaveAddress((ushort)(startAddress >> 8 & HighAddressMask))) | 0));
                    m_I2Cbus.ReceiveAck();
                } catch {
                    if (!pollDone) {
                        reTry = true;
                    }
                    if (pollDelay.DelayDone()) {
                        pollDone = true;
                    }
                }
            } while (reTry);
        }
    }
}
