using System.Xml.Linq;
using HwMgr.Addresses;
using HwMgr.Addresses.Usb;
using HwMgr.Devices;
using Xunit;

namespace Tests.HwMgrPart
{
    [Collection("Shared hardware state")]
    public class FtdiSpiAddressTests
    {
        private static FT4232hToXilinxSpiAddress Register(FtdiUsbDevice device, uint deviceAddress)
        {
            FT4232hToXilinxSpiAddress address = new FT4232hToXilinxSpiAddress(device);
            address.Size = 4;
            address.Access = AccessType.ReadWrite;
            address.DeviceAddress = deviceAddress;
            address.Init();
            return address;
        }

        [Fact]
        public void XilinxSpiRegisterWrittenThroughTheBridgeReadsBackByItsDeviceAddress()
        {
            FtdiUsbDevice device = new FtdiUsbDevice("Bridge", "Bridge",
                new XElement("device", new XElement("deviceid", "VID_0403&PID_6011")), ".");
            device.ForceSimulationMode();
            device.ConnectToUsbDevice(DeviceString.Construct("USB\\VID_0403&PID_6011\\ftdi0"));

            Register(device, 5).write(0x11223344u);

            uint same, other;
            Register(device, 5).read(out same);
            Register(device, 6).read(out other);
            Assert.Equal(0x11223344u, same);
            Assert.Equal(0u, other);
        }
    }
}
