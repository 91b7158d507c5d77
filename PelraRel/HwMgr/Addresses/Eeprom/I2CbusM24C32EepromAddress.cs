/*
 * Reads and writes an M24C32-style EEPROM through a bit-banged I2C master that Init chooses from
 * the device type. A serial device gets an I2CbusMasterILB on its write and read sub-addresses; a
 * PCI device gets an I2CbusMasterPCI on its write and read offsets. Init must run before read or
 * write, because both use the bus master it builds. Every transfer opens with SendWordAddress to
 * set the part's address pointer. Reads then restart in read mode, and writes send page-sized
 * chunks. On any bus error the bus is stopped and shut down before the exception goes on.
 */
using System;
using System.Threading;
using PelraRel.Physics.Timing;
using HwMgr.Addresses.I2C;
using HwMgr.Addresses.Pci;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
    /// <summary>
    /// M24C32 serial EEPROM (4 KB) on a bit-banged I2C bus: two address bytes, high first, after
    /// the device address 0xA0 with the chip-select bits; writes go a page at a time and wait for
    /// the part to acknowledge again before the next page.
    /// </summary>
    [XmlType("M24C32Eeprom")]
    [SimulationType(typeof(M24C32VirtualEepromAddress))]
    public class I2CbusM24C32EepromAddress : EepromAddress
    {
        /// <summary>
        /// OR-ed into the device byte; the chip-select bits land in bits 3..1 and the read flag in
        /// bit 0.
        /// </summary>
        const int AddressByteMask = 0xA0;
        const int ChipSelectMask = 0x07;
        /// <summary>
        /// MaxAddress is this minus one, so offsets run from 0 to 4095.
        /// </summary>
        const int MaxNumBytes = 4096;

        private I2CbusMaster m_I2Cbus;
        private HardwareDevice m_Device;
        /// <summary>
        /// Init turns this into a quarter period per line change, which is 625 ns at the default
        /// 400 kHz.
        /// </summary>
        private int m_BusFrequency = 400000;

        public I2CbusM24C32EepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            m_Device = devIn;
        }

        /// <summary>
        /// Used only when the device is a PciDevice.
        /// </summary>
        [XmlProperty("writeoffset")]
        public PciOffset WriteOffset { get; set; }

        [XmlProperty("readoffset")]
        public PciOffset ReadOffset { get; set; }

        /// <summary>
        /// Used only when the device is a SerialDevice.
        /// </summary>
        [XmlProperty("writeaddress")]
        public int WriteAddress { get; set; }

        [XmlProperty("readaddress")]
        public int ReadAddress { get; set; }

        [XmlProperty("busfreq")]
        public int BusFrequency { get { return m_BusFrequency; } set { m_BusFrequency = value; } }

        /// <summary>
        /// Chip-select pins (E2..E0) of the part.
        /// </summary>
        [XmlProperty("slaveaddress")]
        public int SlaveAddress { get; set; }

        public override int MaxAddress { get { return (MaxNumBytes - 1); } }

        /// <summary>
        /// Bytes one write may carry before it must stop at a page boundary.
        /// </summary>
        protected virtual int PageSize { get { return 32; } }

        public override void Init()
        {
            base.Init();
            if (m_Device is SerialDevice)
            {
                m_I2Cbus = new I2CbusMasterILB(m_SerialDevice, (ushort)WriteAddress, (ushort)ReadAddress,
                    (1.0 / (4.0 * m_BusFrequency)), false, m_SetSpeed, DevSpeed, m_AbortEvent);
            }
            else if (m_Device is PciDevice)
            {
                m_I2Cbus = new I2CbusMasterPCI(m_Device as PciDevice, (int)WriteOffset.Value, (int)ReadOffset.Value,
                    (1.0 / (4.0 * m_BusFrequency)), true, (int)Size);
            }
        }

        private byte DeviceByte(bool read)
        {
            // With SlaveAddress 5 and read set: 0xA0 | 0x0A | 1 = 0xAB. Bits of SlaveAddress above
            // the low three are masked off.
            return (byte)(AddressByteMask | I2CbusMaster.SlaveAddress(SlaveAddress & ChipSelectMask) | (read ? 1 : 0));
        }

        /// <summary>
        /// Sends the device byte in write mode, then the 16-bit offset high byte first (0x0123 goes
        /// as 0x01, 0x23). Each byte must be acknowledged, or ReceiveAck throws.
        /// </summary>
        private void SendWordAddress(int address)
        {
            m_I2Cbus.SendStart();
            m_I2Cbus.SendByte(DeviceByte(false));
            m_I2Cbus.ReceiveAck();
            m_I2Cbus.SendByte((byte)(address >> 8));
            m_I2Cbus.ReceiveAck();
            m_I2Cbus.SendByte((byte)address);
            m_I2Cbus.ReceiveAck();
        }

        public override void read(int byteCount, byte[] trgtPtr, int startOffset)
        {
            m_I2Cbus.SetupI2Cbus();
            try
            {
                SendWordAddress(startOffset);
                // A repeated start without a stop switches the part to read mode at the address
                // just set.
                m_I2Cbus.SendStart();
                m_I2Cbus.SendByte(DeviceByte(true));
                m_I2Cbus.ReceiveAck();
                // Every byte but the last is acknowledged so the part keeps sending; byteCount
                // must be at least one.
                for (var ndx = 0; ndx < byteCount - 1; ++ndx)
                {
                    trgtPtr[ndx] = m_I2Cbus.GetByte();
                    m_I2Cbus.SendAck();
                }
                trgtPtr[byteCount - 1] = m_I2Cbus.GetByte();
                // Leaving the last byte unacknowledged tells the part to stop sending before the
                // stop condition.
                m_I2Cbus.NullAck();
                m_I2Cbus.SendStop();
            }
            catch
            {
                // Returns the bus to idle before rethrowing, so the next transfer starts clean.
                m_I2Cbus.SendStop();
                m_I2Cbus.ShutdownI2Cbus();
                throw;
            }
            m_I2Cbus.ShutdownI2Cbus();
        }

        public override void write(int byteCount, byte[] srcPtr, int startOffset)
        {
            // The first chunk only reaches the next page boundary: offset 40 with 32-byte pages
            // gives 32 - 8 = 24 bytes.
            var sendCount = PageSize - (startOffset % PageSize);
            var srcStart = 0;
            m_I2Cbus.SetupI2Cbus();
            try
            {
                while (byteCount > 0)
                {
                    // Shortens the final chunk; for example, 50 bytes at offset 40 go out as 24
                    // then 26.
                    if (sendCount > byteCount)
                    {
                        sendCount = byteCount;
                    }
                    // Each chunk is its own addressed transaction, ended by the stop below.
                    SendWordAddress(startOffset);
                    for (var ndx = 0; ndx < sendCount; ++ndx)
                    {
                        m_I2Cbus.SendByte(srcPtr[srcStart + ndx]);
                        m_I2Cbus.ReceiveAck();
                    }
                    m_I2Cbus.SendStop();
                    srcStart += sendCount;
                    startOffset += sendCount;
                    byteCount -= sendCount;
                    // Later chunks start on a page boundary, so each may fill a whole page.
                    sendCount = PageSize;
                    // Blocks until the part answers again before the next chunk or before
                    // returning.
                    pollForAck();
                }
            }
            catch (Exception)
            {
                m_I2Cbus.SendStop();
                m_I2Cbus.ShutdownI2Cbus();
                throw;
            }
            m_I2Cbus.ShutdownI2Cbus();
        }

        /// <summary>
        /// The part does not acknowledge while it programs a page; the device byte is retried
        /// until it does or a second has gone.
        /// </summary>
        private void pollForAck()
        {
            var pollDelay = new DelayTimer(1.0);
            while (true)
            {
                try
                {
                    m_I2Cbus.SendStart();
                    m_I2Cbus.SendByte(DeviceByte(false));
                    m_I2Cbus.ReceiveAck();
                    m_I2Cbus.SendStop();
                    return;
                }
                catch
                {
                    // Failures within the second are swallowed and the poll is retried at once;
                    // after that the latest failure is rethrown.
                    if (pollDelay.DelayDone())
                    {
                        throw;
                    }
                }
            }
        }
    }
}
