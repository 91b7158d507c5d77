using HwMgr.Devices;

namespace HwMgr.Addresses.I2C
{
    /// <summary>
    /// I2C master whose lines are a register in a PCI device's register window: driven at the
    /// write offset, read back at the read offset.
    /// </summary>
    public class I2CbusMasterPCI : I2CbusMaster
    {
        private readonly PciDevice m_Device;
        private readonly int m_WriteOffset;
        private readonly int m_ReadOffset;

        /// <param name="releaseOnSetup">As given by the address that builds the master; kept with
        /// the master.</param>
        /// <param name="size">Byte size of the addressing EEPROM behind the bus.</param>
        public I2CbusMasterPCI(PciDevice device, int writeOffset, int readOffset, double quarterPeriodSeconds, bool releaseOnSetup, int size)
            : base(quarterPeriodSeconds)
        {
            m_Device = device;
            m_WriteOffset = writeOffset;
            m_ReadOffset = readOffset;
            ReleaseOnSetup = releaseOnSetup;
            Size = size;
        }

        public bool ReleaseOnSetup { get; private set; }
        public int Size { get; private set; }

        protected override void WriteLines(uint lines)
        {
            m_Device.MemWriteInt(lines, m_WriteOffset);
        }

        protected override uint ReadLines()
        {
            return (uint)m_Device.MemReadInt(m_ReadOffset);
        }
    }
}
