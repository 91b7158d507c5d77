using System;
using System.Threading;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;

namespace HwMgr.Addresses.I2C
{
    /// <summary>
    /// ADM1178 power monitor on a bit-banged I2C bus. A write sends one command byte (which
    /// conversions to run); a read returns the three bytes the part sends, first byte highest:
    /// voltage bits 11..4, current bits 11..4, then voltage bits 3..0 and current bits 3..0.
    /// </summary>
    [XmlType("I2CbusADM1178")]
    public class I2CbusADM1178Address : SerialAddress
    {
        private I2CbusMaster m_I2Cbus;

        public I2CbusADM1178Address(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            BusFreq = 100000;
        }

        /// <summary>
        /// Local-bus sub-addresses of the registers that drive and read back the I2C lines.
        /// </summary>
        [XmlProperty("writeaddress")]
        public int WriteAddress { get; set; }

        [XmlProperty("readaddress")]
        public int ReadAddress { get; set; }

        /// <summary>
        /// I2C clock in Hz.
        /// </summary>
        [XmlProperty("busfreq")]
        public int BusFreq { get; set; }

        /// <summary>
        /// 7-bit I2C address of the part.
        /// </summary>
        [XmlProperty("slaveaddress")]
        public int SlaveAddress { get; set; }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadWrite; }
        }

        public override void Init()
        {
            base.Init();
            if (m_SerialDevice != null)
            {
                // A quarter of the bus period per line change, e.g. 2.5 microseconds at 100 kHz.
                m_I2Cbus = new I2CbusMasterILB(m_SerialDevice, (ushort)WriteAddress, (ushort)ReadAddress,
                    (1.0 / (4.0 * BusFreq)), false, m_SetSpeed, DevSpeed, m_AbortEvent);
            }
        }

        private byte AddressByte(bool read)
        {
            return (byte)(I2CbusMaster.SlaveAddress(SlaveAddress) | (read ? 1 : 0));
        }

        /// <summary>
        /// Runs one bus transaction; on a failure the bus is stopped and released before the error
        /// goes on.
        /// </summary>
        private void Transaction(Action body)
        {
            m_I2Cbus.SetupI2Cbus();
            try
            {
                body();
            }
            catch
            {
                m_I2Cbus.SendStop();
                m_I2Cbus.ShutdownI2Cbus();
                throw;
            }
            m_I2Cbus.ShutdownI2Cbus();
        }

        private void SendCommand(byte command)
        {
            Transaction(() =>
            {
                m_I2Cbus.SendStart();
                m_I2Cbus.SendByte(AddressByte(false));
                m_I2Cbus.ReceiveAck();
                m_I2Cbus.SendByte(command);
                m_I2Cbus.ReceiveAck();
                m_I2Cbus.SendStop();
            });
        }

        private uint ReadConversion()
        {
            uint result = 0;
            Transaction(() =>
            {
                m_I2Cbus.SendStart();
                m_I2Cbus.SendByte(AddressByte(true));
                m_I2Cbus.ReceiveAck();
                for (int i = 0; i < 3; ++i)
                {
                    result = (result << 8) | m_I2Cbus.GetByte();
                    if (i < 2)
                        m_I2Cbus.SendAck();
                }
                m_I2Cbus.NullAck();
                m_I2Cbus.SendStop();
            });
            return result;
        }

        protected override void vread(out byte rtrn) { rtrn = (byte)ReadConversion(); }
        protected override void vread(out ushort rtrn) { rtrn = (ushort)ReadConversion(); }
        protected override void vread(out uint rtrn) { rtrn = ReadConversion(); }
        protected override void vread(out ulong rtrn) { rtrn = ReadConversion(); }

        protected override void vwrite(byte value, uint bitEnable = 0) { SendCommand(value); }
        protected override void vwrite(ushort value, uint bitEnable = 0) { SendCommand((byte)value); }
        protected override void vwrite(uint value, uint bitEnable = 0) { SendCommand((byte)value); }
        protected override void vwrite(ulong value, uint bitEnable = 0) { SendCommand((byte)value); }
    }
}
