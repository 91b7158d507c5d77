using System.Threading;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;

namespace HwMgr.Addresses.I2C
{
    /// <summary>
    /// I2C master whose lines are a register of an assembly on the instrument local bus: the
    /// lines are driven by writing the register at the write sub-address and read back from the
    /// register at the read sub-address.
    /// </summary>
    public class I2CbusMasterILB : I2CbusMaster
    {
        private readonly Sb2Address m_LineWrite;
        private readonly Sb2Address m_LineRead;

        /// <param name="releaseOnSetup">As given by the address that builds the master (false on
        /// the local bus, true on PCI); kept with the master.</param>
        /// <param name="setSpeed">Bus clock the address asked for explicitly, 0 for none.</param>
        /// <param name="devSpeed">The address's bus clock.</param>
        public I2CbusMasterILB(SerialDevice device, ushort writeAddress, ushort readAddress, double quarterPeriodSeconds,
            bool releaseOnSetup, uint setSpeed, uint devSpeed, EventWaitHandle abortEvent)
            : base(quarterPeriodSeconds)
        {
            ReleaseOnSetup = releaseOnSetup;
            m_LineWrite = LineRegister(device, writeAddress, setSpeed != 0 ? setSpeed : devSpeed, abortEvent);
            m_LineRead = LineRegister(device, readAddress, setSpeed != 0 ? setSpeed : devSpeed, abortEvent);
            // A register is write-only by default, and a write-only read answers its shadow, not the lines.
            m_LineRead.Access = AccessType.ReadOnly;
        }

        public bool ReleaseOnSetup { get; private set; }

        private static Sb2Address LineRegister(SerialDevice device, ushort subAddress, uint speed, EventWaitHandle abortEvent)
        {
            Sb2Address register = new Sb2Address(device, abortEvent);
            register.Speed = new SerialBusSpeed(speed);
            register.Init();
            register.SubAddress = subAddress;
            return register;
        }

        protected override void WriteLines(uint lines)
        {
            m_LineWrite.write((byte)lines, true);
        }

        protected override uint ReadLines()
        {
            byte lines;
            m_LineRead.read(out lines);
            return lines;
        }
    }
}
