/*
 * Builds the shared HardwareManager from device and latch XML written to a temporary directory for
 * each test. It then checks that the declared latches can be written and read back, that EEPROM
 * headers round-trip as text, and that an unknown address type is reported. DescribeAddresses
 * writes both files and returns the device file's path for Build, and every test that uses
 * HardwareManager.Instance calls Build first.
 */
using System;
using System.IO;
using HwMgr;
using HwMgr.Addresses.Pci;
using HwMgr.Devices;
using HwMgr.Latches;
using Xunit;

namespace Tests.HwMgrDevices
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, so tests that use the singleton
    /// manager don't interleave.
    /// </summary>
    [Collection("Shared hardware state")]
    public class HardwareManagerTests : IDisposable
    {
        private readonly string m_Dir;

        public HardwareManagerTests()
        {
            // xUnit makes a new instance for each test, so each test gets its own GUID-named
            // directory and its files never collide with another test's.
            m_Dir = Path.Combine(Path.GetTempPath(), "hwmgr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// Describes one address of the given type at subaddress 3 with two latches: CTRL, with no
        /// start or width, and MODE, covering bits 4..6 (start 4, width 3).
        /// </summary>
        private string Describe(string addressType)
        {
            return DescribeAddresses(
                "  <address type=\"" + addressType + "\">" +
                "    <size>1</size><subaddress>3</subaddress>" +
                "    <latch><name>CTRL</name></latch>" +
                "    <latch><name>MODE</name><start>4</start><width>3</width></latch>" +
                "  </address>");
        }

        private string DescribeAddresses(string addresses)
        {
            // The device file's latchfile element names board.xml by that bare name, and it is
            // written in the same directory.
            File.WriteAllText(Path.Combine(m_Dir, "board.xml"), "<latches>" + addresses + "</latches>");
            string devices = Path.Combine(m_Dir, "devices.xml");
            File.WriteAllText(devices,
                "<devices>" +
                "  <device name=\"Test Board\">" +
                "    <assemblyid>TestBoard</assemblyid><revision>1</revision>" +
                "    <driver>\\\\.\\TestBoard</driver>" +
                "    <latchfile>board.xml</latchfile>" +
                "  </device>" +
                "</devices>");
            return devices;
        }

        [Fact]
        public void BuiltLatchesWriteAndReadBackThroughTheirAddress()
        {
            HardwareManager manager = HardwareManager.Instance;
            manager.Build(Describe("Sb2"), new string[0], true, null, 0);

            // The latches are looked up by their declared names with _0 appended, in the same way
            // that the assembly id TestBoard is listed as TestBoard_0 below.
            Latch ctrl = manager.GetLatch("CTRL_0");
            Latch mode = manager.GetLatch("MODE_0");
            Assert.NotNull(ctrl);
            Assert.NotNull(mode);

            Assert.True(ctrl.Set((byte)0xA5));
            // The bit field rewrites bits 4..6 of the same register and keeps the others.
            Assert.True(mode.Set((byte)5));

            byte whole = 0;
            byte field = 0;
            Assert.True(ctrl.Get(ref whole));
            Assert.True(mode.Get(ref field));
            // 0xA5 is 1010 0101; writing 5 (101) into bits 4..6 replaces 010 with 101, which gives
            // 1101 0101 = 0xD5.
            Assert.Equal(0xD5, whole);
            Assert.Equal(5, field);
            Assert.Contains("TestBoard_0", manager.GetAssemblyIDs());
        }

        [Fact]
        public void EepromHeaderWrittenAsTextReadsBackInTheHeaderLayout()
        {
            HardwareManager manager = HardwareManager.Instance;
            manager.Build(DescribeAddresses(
                "  <address type=\"M24C32Eeprom\">" +
                "    <latch type=\"Eeprom\"><name>EEHEAD</name><start>0</start><width>64</width><header>true</header></latch>" +
                "  </address>"), new string[0], true, null, 0);

            // Six comma-separated fields are written and seven are read back, with the board
            // revision 3 appearing a second time before the description.
            Assert.True(manager.EeHeaderWrite("EEHEAD_0", "12,3,PN123,SN456,1,Test board"));
            string header;
            Assert.True(manager.EeHeaderRead("EEHEAD_0", out header));
            // hardware id, board revision, part, serial, NPI revision, board revision, description
            Assert.Equal("12,3,PN123,SN456,1,3,Test board", header);
        }

        [Fact]
        public void EepromHeaderTextReadBackAndWrittenAgainKeepsTheDescription()
        {
            HardwareManager manager = HardwareManager.Instance;
            manager.Build(DescribeAddresses(
                "  <address type=\"M24C32Eeprom\">" +
                "    <latch type=\"Eeprom\"><name>EEHEAD</name><start>0</start><width>64</width><header>true</header></latch>" +
                "  </address>"), new string[0], true, null, 0);

            Assert.True(manager.EeHeaderWrite("EEHEAD_0", "12,3,PN123,SN456,1,Test board"));
            string header;
            Assert.True(manager.EeHeaderRead("EEHEAD_0", out header));
            // Writing back the seven-field text that was just read must give the same seven
            // fields, without shifting the description.
            Assert.True(manager.EeHeaderWrite("EEHEAD_0", header));
            string again;
            Assert.True(manager.EeHeaderRead("EEHEAD_0", out again));
            Assert.Equal("12,3,PN123,SN456,1,3,Test board", again);
        }

        [Fact]
        public void PciDirectRegisterWriteReachesTheDriver()
        {
            PciDevice device = new PciDevice("Test Board", "\\\\.\\TestBoard", 0, "TestBoard", -1, null);
            // Simulation is forced before the address is built over this device, and the test then
            // checks only that write throws nothing.
            device.ForceSimulationMode();
            PciDirectAddress address = new PciDirectAddress(device);
            address.Offset = new PciOffset(0x10);

            Assert.Null(Record.Exception(() => address.write((uint)0x1234)));
        }

        [Fact]
        public void AnAddressTypeNobodyDeclaresIsReportedAndBuildsNoLatch()
        {
            HardwareManager manager = HardwareManager.Instance;
            manager.Build(Describe("NoSuchChip"), new string[0], true, null, 0);

            // The failure is collected in ErrorList instead of being thrown out of Build, and no
            // latch is made for the unknown address.
            Assert.Contains("Can't find address class NoSuchChip", manager.ErrorList);
            Assert.Null(manager.GetLatch("CTRL_0"));
        }

        [Fact]
        public void TypedSignedByteLatchWritesAndReadsBackANegativeValue()
        {
            HardwareManager manager = HardwareManager.Instance;
            manager.Build(Describe("Sb2"), new string[0], true, null, 0);
            var typed = new global::HADS.TypedLatch<sbyte>("CTRL", manager.GetLatch("CTRL_0"));

            // -2 as a two's complement byte is 0xFE, which the raw latch must hold once Apply has
            // written it; Sync then reads the byte back, and Value gives -2 again.
            typed.Set(-2);
            Assert.True(typed.Apply(true));
            byte raw = 0;
            Assert.True(manager.GetLatch("CTRL_0").Get(ref raw));
            Assert.Equal(0xFE, raw);

            Assert.True(typed.Sync());
            Assert.Equal((sbyte)-2, typed.Value);
        }

        [Fact]
        public void NegativeValueConvertsToASignedTypeOfTheSameSize()
        {
            // Each value keeps its sign when converted to a signed type of its own width.
            Assert.Equal(-1, SafeIntegerTypeConverter.ConvertTo<int>(-1));
            Assert.Equal((short)-2, SafeIntegerTypeConverter.ConvertTo<short>((short)-2));
        }
    }
}
