/*
 * Opens an AD7888Address on a serial bus card and reads values through it. The constructor builds
 * a chain of objects: the bus device, then the slot device at cardAddr, then the address object.
 * readValue passes each read straight to that address object.
 */
using HwMgr.Devices;
using HwMgr.Addresses;
using HwMgr.Addresses.Serial;
using System.Threading;
using System.IO.Ports;
namespace Cypress_USB
{
    public class SerialAccess
    {
        private SerialBusDevice busDevice;
        private SerialDevice device;
        private AD7888Address ad7788Address;
        public SerialAccess(int cardAddr, int subAddr, uint slaveAddr, int Register = 0)
        {
            // The helper is disposed when the constructor ends, after the devices that were built
            // with it already exist.
            using (PciDeviceAddressHelper pciDeviceAddressHelper = new PciDeviceAddressHelper())
            {
                this.busDevice = new SerialBusDevice("Instrument Local Bus", "\\\\.\\InstrumentLocalBus", 0U, "SPIEbusCtrl", -1, 0, pciDeviceAddressHelper);
                this.device = new SerialDevice("slot1", this.busDevice, cardAddr, "");
                this.device.SubAddress = subAddr;
                this.ad7788Address = new AD7888Address(device, null);
                this.ad7788Address.Register = Register;
                // Register is assigned before Init, and the slave sub-address is set only after
                // Init returns.
                this.ad7788Address.Init();
                this.ad7788Address.SubAddress = slaveAddr;
            }
        }

        public void readValue(out uint value)
        {
            this.ad7788Address.read(out value, false);
        }
    }
}
