using System;
using System.IO;
using HwMgr.Addresses.I2C;
using HwMgr.Devices;
using Xunit;

namespace Tests.HwMgrDevices
{
    [Collection("Shared hardware state")]
    public class I2CbusMasterILBTests
    {
        /// <summary>
        /// A fan-controller register written over the power board's bit-banged I2C bus (lines
        /// driven at local-bus register 0x14 and sensed at 0x15, as the measurement control
        /// addresses them) reads back: the read of the sensing register reaches the bus.
        /// </summary>
        [Fact]
        public void RegisterWrittenOverLocalBusI2CReadsBack()
        {
            // EndPointManager takes the USB device index from BaseDirectory\Basicsconfig\systemInfo.config.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(baseDir, "Basicsconfig"));
            File.WriteAllText(Path.Combine(baseDir, "Basicsconfig", "systemInfo.config"),
                "<configuration><usbInfo><index value=\"0\" /></usbInfo></configuration>");

            using (PciDeviceAddressHelper helper = new PciDeviceAddressHelper())
            {
                SerialBusDevice bus = new SerialBusDevice("Instrument Local Bus", @"\\.\InstrumentLocalBus", 0, "SPIEbusCtrl", -1, 0, helper);
                SerialDevice board = new SerialDevice("slot1", bus, 1, string.Empty);
                board.SubAddress = 0;
                I2CbusLTC1840Address fan = new I2CbusLTC1840Address(board, null);
                fan.WriteAddress = 0x14;
                fan.ReadAddress = 0x15;
                fan.SlaveAddress = 2;
                fan.RegisterAddress = 0x03;
                fan.Init();

                fan.write(0x5A);
                byte value;
                fan.read(out value);
                Assert.Equal(0x5A, value);
            }
        }
    }
}
