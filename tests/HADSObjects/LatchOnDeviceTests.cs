using System;
using System.IO;
using Cypress_USB_LIB;
using HADS;
using HADS.SigAcq;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// The overload latches of the digital IF board built on the real (not simulated) hardware
    /// path: a PCI register window reached through the Cypress USB stand-in, function 1, address
    /// area 1. The stand-in's register image is checked through EndPointManager directly.
    /// </summary>
    [Collection("Shared hardware state")]
    public class LatchOnDeviceTests : IDisposable
    {
        private const int DigitalIfFunction = 1;
        private const int WindowArea = 1;
        private const uint ClearOffset = 0x300;
        private const uint RequestOffset = 0x304;

        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;
        private readonly EndPointManager m_Usb;

        public LatchOnDeviceTests()
        {
            // EndPointManager takes the USB device index from BaseDirectory\Basicsconfig\systemInfo.config.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(baseDir, "Basicsconfig"));
            File.WriteAllText(Path.Combine(baseDir, "Basicsconfig", "systemInfo.config"),
                "<configuration><usbInfo><index value=\"0\" /></usbInfo></configuration>");
            m_Usb = EndPointManager.GetInstance();

            m_Dir = Path.Combine(Path.GetTempPath(), "latchdev-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            File.WriteAllText(Path.Combine(m_Dir, "difboard.xml"),
                "<latches>" +
                "  <address type=\"PciRegion\"><size>4</size><offset>0x300</offset>" +
                "    <elementSize>4</elementSize><numElements>1</numElements><access>ReadWrite</access>" +
                "    <latch><name>OVLCLR</name></latch></address>" +
                "  <address type=\"PciRegion\"><size>4</size><offset>0x304</offset>" +
                "    <elementSize>4</elementSize><numElements>1</numElements><access>ReadWrite</access>" +
                "    <latch><name>OVLREQ</name></latch></address>" +
                "</latches>");
            string devices = Path.Combine(m_Dir, "devices.xml");
            // Revision -1: no EEPROM revision check for the board.
            File.WriteAllText(devices,
                "<devices>" +
                "  <device name=\"Toronado Digital IF\">" +
                "    <assemblyid>DigitalIF</assemblyid><revision>-1</revision>" +
                "    <driver>\\\\.\\DigitalIF</driver>" +
                "    <latchfile>difboard.xml</latchfile>" +
                "  </device>" +
                "</devices>");
            m_Manager = HwMgr.HardwareManager.Instance;
            m_Manager.Build(devices, new string[0], false, null, 0);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        private int DeviceRegister(uint offset)
        {
            int value = -1;
            Assert.True(m_Usb.getLatches(offset, ref value, DigitalIfFunction, WindowArea));
            return value;
        }

        [Fact]
        public void OverloadLatchesWorkOnTheDeviceRegisters()
        {
            Assert.NotNull(m_Manager.GetLatch("OVLCLR_0"));
            Assert.NotNull(m_Manager.GetLatch("OVLREQ_0"));
            OverloadDetector detector = new OverloadDetector();
            detector.ml_OverloadIntClear = new Latch("OVLCLR_0", m_Manager.GetLatch("OVLCLR_0"));
            detector.ml_OverloadIntRequest = new Latch("OVLREQ_0", m_Manager.GetLatch("OVLREQ_0"));

            // The clear written by the detector lands in the device's register.
            Assert.True(m_Usb.setLatches(ClearOffset, 0, DigitalIfFunction, WindowArea, 0));
            detector.Arm();
            Assert.Equal(1, DeviceRegister(ClearOffset));

            // The device raises its overload request; the detector reads it through its latch.
            Assert.True(m_Usb.setLatches(RequestOffset, 1, DigitalIfFunction, WindowArea, 0));
            detector.ReportStatus();
            Assert.True(detector.Overloaded);

            Assert.True(m_Usb.setLatches(RequestOffset, 0, DigitalIfFunction, WindowArea, 0));
            detector.ReportStatus();
            Assert.False(detector.Overloaded);

            // A value set through the HADS latch reads back from the device.
            Assert.True(detector.ml_OverloadIntRequest.Set(0x5A5A));
            Assert.Equal(0x5A5A, DeviceRegister(RequestOffset));
            int back = 0;
            Assert.True(detector.ml_OverloadIntRequest.Get(ref back));
            Assert.Equal(0x5A5A, back);
        }
    }
}
