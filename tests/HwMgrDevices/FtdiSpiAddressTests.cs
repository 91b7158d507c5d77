/*
 * Creates a simulated FT4232H bridge device, connected through its device string, and reads and
 * writes Xilinx SPI registers through address objects on it. The first test shows that a value
 * written at device address 5 is read back by a different address object at 5, while address 6
 * stays 0. The second shows that a field register shifts its data once into a wider register.
 */
using System.Xml.Linq;
using HwMgr.Addresses;
using HwMgr.Addresses.Usb;
using HwMgr.Devices;
using Xunit;

namespace Tests.HwMgrDevices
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
            // Init is called after Size, Access and DeviceAddress are set, as every address here
            // does.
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
            // Address 6 was never written and reads 0.
            Assert.Equal(0u, other);
        }

        [Fact]
        public void ByteWrittenToAWiderShiftedRegisterIsShiftedOnce()
        {
            FtdiUsbDevice device = new FtdiUsbDevice("Bridge", "Bridge",
                new XElement("device", new XElement("deviceid", "VID_0403&PID_6011")), ".");
            device.ForceSimulationMode();
            device.ConnectToUsbDevice(DeviceString.Construct("USB\\VID_0403&PID_6011\\ftdi0"));

            FT4232hToXilinxSpiRegAddress reg = new FT4232hToXilinxSpiRegAddress(device);
            reg.Size = 2;
            reg.DeviceAddress = 7;
            reg.DataStart = 4;
            reg.DataWidth = 8;
            reg.Init();
            // With DataStart 4 and DataWidth 8, 0x0A becomes 0x0A << 4 = 0x00A0 in the 16-bit
            // register; 0x0A00 would mean a second shift.
            reg.write(0x0A);

            FT4232hToXilinxSpiAddress plain = new FT4232hToXilinxSpiAddress(device);
            plain.Size = 2;
            plain.Access = AccessType.ReadWrite;
            plain.DeviceAddress = 7;
            plain.Init();
            ushort written;
            plain.read(out written);
            Assert.Equal((ushort)0x00A0, written);
        }
    }
}
