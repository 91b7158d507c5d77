using System;
using PelraRel.Physics.Timing;

namespace HwMgr.Addresses.I2C
{
    /// <summary>
    /// An I2C master made by driving the two bus lines from a register: bit 0 is SDA and bit 1 is
    /// SCL, as on the analyzer's other bit-banged I2C lines, and SDA is read back from bit 0 of
    /// another register. Each line change is held for a quarter of the bus period. Bytes go most
    /// significant bit first; a missing acknowledge throws.
    /// </summary>
    public abstract class I2CbusMaster
    {
        protected const uint SdaHigh = 0x1;
        protected const uint SclHigh = 0x2;

        private readonly double m_QuarterPeriod;

        protected I2CbusMaster(double quarterPeriodSeconds)
        {
            m_QuarterPeriod = quarterPeriodSeconds;
        }

        /// <summary>
        /// Drives both lines (true is released/high).
        /// </summary>
        protected abstract void WriteLines(uint lines);

        /// <summary>
        /// Reads the lines back; bit 0 is SDA.
        /// </summary>
        protected abstract uint ReadLines();

        /// <summary>
        /// The 7-bit slave address placed above the read/write bit of an address byte.
        /// </summary>
        public static int SlaveAddress(int address)
        {
            return (address & 0x7F) << 1;
        }

        private void Drive(bool sda, bool scl)
        {
            WriteLines((sda ? SdaHigh : 0) | (scl ? SclHigh : 0));
            SystemTimer.Tarry(m_QuarterPeriod);
        }

        private bool SampleSda()
        {
            return (ReadLines() & SdaHigh) != 0;
        }

        /// <summary>
        /// Leaves both lines released (bus idle).
        /// </summary>
        public virtual void SetupI2Cbus()
        {
            Drive(true, true);
        }

        public virtual void ShutdownI2Cbus()
        {
            Drive(true, true);
        }

        /// <summary>
        /// SDA falls while SCL is high (also a repeated start), then SCL goes low.
        /// </summary>
        public void SendStart()
        {
            Drive(true, false);
            Drive(true, true);
            Drive(false, true);
            Drive(false, false);
        }

        /// <summary>
        /// SDA rises while SCL is high.
        /// </summary>
        public void SendStop()
        {
            Drive(false, false);
            Drive(false, true);
            Drive(true, true);
        }

        public void SendByte(byte value)
        {
            for (int bit = 7; bit >= 0; --bit)
            {
                bool sda = ((value >> bit) & 1) != 0;
                Drive(sda, false);
                Drive(sda, true);
                Drive(sda, false);
            }
        }

        /// <summary>
        /// The slave acknowledges by holding SDA low during the ninth clock.
        /// </summary>
        public void ReceiveAck()
        {
            Drive(true, false);
            Drive(true, true);
            bool nack = SampleSda();
            Drive(true, false);
            if (nack)
            {
                throw new HardwareManagerException("I2C: no acknowledge from slave");
            }
        }

        public byte GetByte()
        {
            int value = 0;
            Drive(true, false);
            for (int bit = 0; bit < 8; ++bit)
            {
                Drive(true, true);
                value = (value << 1) | (SampleSda() ? 1 : 0);
                Drive(true, false);
            }
            return (byte)value;
        }

        /// <summary>
        /// Acknowledges a received byte, so the slave sends the next one.
        /// </summary>
        public void SendAck()
        {
            Drive(false, false);
            Drive(false, true);
            Drive(false, false);
            Drive(true, false);
        }

        /// <summary>
        /// Leaves the last received byte unacknowledged, ending the read.
        /// </summary>
        public void NullAck()
        {
            Drive(true, false);
            Drive(true, true);
            Drive(true, false);
        }
    }
}
