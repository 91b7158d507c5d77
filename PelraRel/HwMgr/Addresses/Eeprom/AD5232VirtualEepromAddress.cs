using System;
using System.Threading;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
    /// <summary>
    /// Simulator of the AD5232 potentiometer's non-volatile wiper store: one byte, reached only
    /// as a single byte at offset 0, like the part itself.
    /// </summary>
    public class AD5232VirtualEepromAddress : EepromAddress
    {
        private byte m_Stored;

        public AD5232VirtualEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        { }

        [XmlProperty("register")]
        public int Register { get; set; }

        public override int MaxAddress
        {
            get { return new AD5232Info(Register, true).MaxByteAdrs; }
        }

        /// <exception cref="System.ArgumentException"></exception>
        public override void write(int byteCount, byte[] srcPtr, int startOffset)
        {
            if ((byteCount != 1) || (startOffset != 0))
                throw (new ArgumentException("AD5232VirtualEepromAddress::write"));
            m_Stored = srcPtr[0];
        }

        /// <exception cref="System.ArgumentException"></exception>
        public override void read(int byteCount, byte[] trgtPtr, int startOffset)
        {
            if ((byteCount != 1) || (startOffset != 0))
                throw (new ArgumentException("AD5232VirtualEepromAddress::read"));
            trgtPtr[0] = m_Stored;
        }
    }
}
