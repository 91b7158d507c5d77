/*
 * Represents a PCI device of serial-bus type that owns a serial address buffer manager sized by a
 * bus buffer factor and lets callers set the bus baud rate. SetBaudRate clamps the rate and
 * records it on the device and in SerialAddress's static BusBaudRate. Unless the hardware is
 * simulated, it then sends the rate to the driver with the SpieBusBaud control code.
 */
using HwMgr.Addresses.Serial;

namespace HwMgr.Devices
{
    public class SerialBusDevice : PciDevice
    {
        private uint m_BusBaudRate;
        private SerialAddressBufferMgr m_BufferManager;

        /// <summary>
        /// These are control codes for DeviceIoControl on this device; only SpieBusBaud is used
        /// here.
        /// </summary>
        public const uint SpieWrite     = 0x0022A004;
        public const uint SpieRead      = 0x00226008;
        public const uint SpieLSrqWait  = 0x0022600F;
        public const uint SpieLSrqSet   = 0x0022A010;
        public const uint SpieLSrqGo    = 0x0022A017;
        public const uint SpieBusBaud   = 0x0022A018;
        public const uint SpieReport    = 0x0022A000;
        public const uint SpieClock     = 0x0022A01C;
        public const uint SpieDsckl     = 0x0022A020;
        public const uint SpieDtl       = 0x0022A024;
        public const uint SpieLoopQ     = 0x0022A028;

        public const uint SpieRevision  = 0x0022602C;
        public const uint SpieStatus    = 0x00226030;
        public const uint SpieSimulation = 0x00226034;
        public const uint SpieId        = 0x00226038;

        /// <summary>
        /// busBufferFactor goes only to the buffer manager, which also receives this device as its
        /// owner.
        /// </summary>
        public SerialBusDevice(string nameIn, string devicePathIn, uint instanceIn, string assemblyIdIn, int revisionIn, int busBufferFactor, PciDeviceAddressHelper addHelper) :
            base(nameIn, devicePathIn, instanceIn, assemblyIdIn, revisionIn, addHelper)
        {
            // This marks the device as a serial bus after the base PCI setup has run.
            m_DeviceType = HardwareDevice.DeviceType.SerialBus;
            m_BufferManager = new SerialAddressBufferMgr(this, busBufferFactor);
        }

        public SerialAddressBufferMgr SerialBufferManager
        {
            get { return m_BufferManager; }
        }

        public void SetBaudRate(uint baudRate)
        {
            // The value stored and sent is the limited one, not the caller's input.
            baudRate = SerialBusSpeed.LimitSerialBusSpeed(baudRate);
            
            m_BusBaudRate = baudRate;

            // store local reference
            SerialAddress.BusBaudRate = baudRate;

            // In simulation the rate is still recorded locally, but nothing is sent to the driver.
            if (!m_SimulatedHardware)
            {
                // Write to the driver.
                DeviceIoControl(SpieBusBaud, m_BusBaudRate, (uint)(System.Runtime.InteropServices.Marshal.SizeOf(typeof(uint))), null, 0, -1);
            }
        }
    }
}
