/*
 * Checks that a value written to an AD9954 register address comes back unchanged from the
 * following read. It first writes a USB index file into the base directory, then builds a local
 * serial bus and a board in slot 1 over a PCI helper that the using block disposes. Finally it
 * configures the register's access, position and field widths before Init.
 */
using System;
using System.IO;
using HwMgr.Addresses;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;
using Xunit;

namespace Tests.HwMgrDevices
{
    [Collection("Shared hardware state")]
    public class AD9954AddressTests
    {
        [Fact]
        public void ReadAfterWriteReturnsTheValueWrittenToAShiftedDataField()
        {
            // EndPointManager takes the USB device index from BaseDirectory\Basicsconfig\systemInfo.config.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            // CreateDirectory does nothing when the folder exists, and WriteAllText replaces any
            // earlier file, so the test can run repeatedly.
            Directory.CreateDirectory(Path.Combine(baseDir, "Basicsconfig"));
            File.WriteAllText(Path.Combine(baseDir, "Basicsconfig", "systemInfo.config"),
                "<configuration><usbInfo><index value=\"0\" /></usbInfo></configuration>");

            using (PciDeviceAddressHelper helper = new PciDeviceAddressHelper())
            {
                SerialBusDevice bus = new SerialBusDevice("Instrument Local Bus", @"\\.\InstrumentLocalBus", 0, "SPIEbusCtrl", -1, 0, helper);
                SerialDevice board = new SerialDevice("slot1", bus, 1, string.Empty);
                board.SubAddress = 0;
                AD9954Address register = new AD9954Address(board, null);
                register.Access = AccessType.WriteRead;
                register.Register = 3;
                register.RegStart = 24;
                register.RegWidth = 8;
                register.DataStart = 8;
                // 0x1234 needs 13 bits, so it fits the 16-bit data width set here.
                register.DataWidth = 16;
                // Init is called only after every layout property has been set.
                register.Init();

                register.write(0x1234u);
                uint value;
                register.read(out value);
                Assert.Equal(0x1234u, value);
            }
        }
    }
}
