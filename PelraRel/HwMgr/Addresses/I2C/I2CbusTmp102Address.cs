using System;
using System.Threading;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;

namespace HwMgr.Addresses.I2C
{
    /// <summary>
    /// TMP102 temperature sensor on a bit-banged I2C bus. A read returns the temperature register
    /// (pointer 0) as its two bytes, most significant first: the 12-bit reading sits in the top
    /// bits, 0.0625 degree C per step. The part is only read.
    /// </summary>
    [XmlType("I2CbusTmp102")]
    public class I2CbusTmp102Address : SerialAddress
    {
        private I2CbusMaster m_I2Cbus;

        public I2CbusTmp102Address(HardwareDevice devIn, EventWaitHandle abortHandle)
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
            get { return AccessType.ReadOnly; }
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

        private const byte TemperatureRegister = 0x00;

        private ushort ReadTemperature()
        {
            ushort result = 0;
            Transaction(() =>
            {
                m_I2Cbus.SendStart();
                m_I2Cbus.SendByte(AddressByte(false));
                m_I2Cbus.ReceiveAck();
                m_I2Cbus.SendByte(TemperatureRegister);
                m_I2Cbus.ReceiveAck();
                m_I2Cbus.SendStart();
                m_I2Cbus.SendByte(AddressByte(true));
                m_I2Cbus.ReceiveAck();
                byte msb = m_I2Cbus.GetByte();
                m_I2Cbus.SendAck();
                byte lsb = m_I2Cbus.GetByte();
                m_I2Cbus.NullAck();
                m_I2Cbus.SendStop();
                result = (ushort)((msb << 8) | lsb);
            });
            return result;
        }

        protected override void vread(out byte rtrn) { rtrn = (byte)(ReadTemperature() >> 8); }
        protected override void vread(out ushort rtrn) { rtrn = ReadTemperature(); }
        protected override void vread(out uint rtrn) { rtrn = ReadTemperature(); }
        protected override void vread(out ulong rtrn) { rtrn = ReadTemperature(); }

        protected override void vwrite(byte value, uint bitEnable = 0) { throw new HardwareManagerException("I2CbusTmp102Address is read only"); }
        protected override void vwrite(ushort value, uint bitEnable = 0) { throw new HardwareManagerException("I2CbusTmp102Address is read only"); }
        protected override void vwrite(uint value, uint bitEnable = 0) { throw new HardwareManagerException("I2CbusTmp102Address is read only"); }
        protected override void vwrite(ulong value, uint bitEnable = 0) { throw new HardwareManagerException("I2CbusTmp102Address is read only"); }
    }
}
