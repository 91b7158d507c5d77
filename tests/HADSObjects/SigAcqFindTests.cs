/*
 * Runs three checks on the capture hardware objects. The first builds the server from the shipped
 * hardware description, configures the IQ generator for a free-run capture and reads back the
 * trigger's post-trigger delay. The second checks which channels a segmented capture enables. The
 * third feeds a hand-made SPD byte table to the memory controller, whose register fields are bound
 * by reflection to latches from the shared hardware manager. The constructor builds that manager
 * from a temporary board description, and Dispose removes it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using HADS;
using HADS.SigAcq;
using PelraRel.Physics;
using PelraRel.SAPhysics.ServerConstruction;
using Tests.SAPhysicsServer;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// xUnit runs the classes of one named collection one after another, never in parallel, which
    /// these tests need because they share HardwareManager.Instance, the registry values and the
    /// base directory.
    /// </summary>
    [Collection("Shared hardware state")]
    public class SigAcqFindTests : IDisposable
    {
        /// <summary>
        /// Each entry is used twice, so the list's order and spelling matter: index i becomes latch
        /// subaddress i + 1 in board.xml, and "ml_MemCtrl_" + name must be a public field of
        /// ToronadoMemoryController, or GetField returns null and SetValue throws.
        /// </summary>
        private static readonly string[] MemCtrlNames =
        {
            "tRAS", "tRCD", "tRRD", "tRP", "tRC", "tRFC", "tMRD", "CASlat", "CASlat2", "BurstLen",
            "DriveSt", "tWR", "tWTR", "ColBits", "RowBits", "RegDIMM", "ResetDelay", "RefPeriod", "Init"
        };

        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;

        public SigAcqFindTests()
        {
            // The "N" format gives 32 hex digits with no hyphens, and xUnit creates a new instance
            // for each test, so every test writes into its own directory.
            m_Dir = Path.Combine(Path.GetTempPath(), "sigacqfind-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            // The timing, geometry, refresh and init registers of a capture memory controller.
            string latches = "";
            for (int i = 0; i < MemCtrlNames.Length; i++)
            {
                // For i = 0 this emits a four-byte Sb2 address at subaddress 1 holding the latch
                // TRAS; the test later fetches each one as the upper-cased name plus "_0".
                latches += "<address type=\"Sb2\"><size>4</size><subaddress>" + (i + 1) + "</subaddress>" +
                           "<latch><name>" + MemCtrlNames[i].ToUpperInvariant() + "</name></latch></address>";
            }
            // devices.xml names this file only by its relative name, so it is written into the
            // same directory.
            File.WriteAllText(Path.Combine(m_Dir, "board.xml"), "<latches>" + latches + "</latches>");
            string devices = Path.Combine(m_Dir, "devices.xml");
            File.WriteAllText(devices,
                "<devices>" +
                "  <device name=\"Board\">" +
                "    <assemblyid>Board</assemblyid><revision>1</revision>" +
                "    <driver>\\\\.\\Board</driver>" +
                "    <latchfile>board.xml</latchfile>" +
                "  </device>" +
                "</devices>");
            m_Manager = HwMgr.HardwareManager.Instance;
            // Build runs on the process-wide singleton, so whatever it loads here is visible to
            // every other test in the shared collection.
            m_Manager.Build(devices, new string[0], true, null, 0);
        }

        public void Dispose()
        {
            // The recursive delete also removes both XML files written by the constructor.
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// An IQ capture on the program's shipped hardware description (through the Cypress USB
        /// stand-in), free run, 1 ms after the trigger, without the aux trigger delay.
        /// </summary>
        [Fact]
        public void IQCaptureKeepsThePositiveTriggerDelayWithoutAuxDelay()
        {
            // The trailing separator is appended because the path is passed on as a directory
            // prefix, both to the registry value and to Construct.
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Basicsconfig", "HardwareInfo") + Path.DirectorySeparatorChar;
            SweptBucketsThroughServerTests.PrepareHwCapabilitiesTable();
            SweptBucketsThroughServerTests.SetRegistryValues(new Hashtable { { "HardwarePath", dir } });
            try
            {
                new ServerConstruction().Construct(dir, "CPA", "Genova", new string[0], "", new List<ConstructionSpecifier>(), 0);
                HardwareManager hwMgr = HardwareFactory.Instance.HardwareManager;
                SacqToronadoIQGenerator generator = (SacqToronadoIQGenerator)hwMgr.GetHardware("SacqIQGenerator");
                SacqIQConfig config = new SacqIQConfig();
                config.IfBw = 1e6;
                config.AcquisitionPoints = 1000;
                // The expected latch value is Math.Ceiling(1e-3 * SampleClockRate) sample clocks;
                // at a 100 MHz rate that would be 100000, and a fractional product is rounded up,
                // never down.
                config.TriggerDelaySec = 1e-3;
                config.TriggerConfig.TriggerType = TriggerSource.Free;
                SacqIQResult result = new SacqIQResult();
                result.Signal = new PelraRel.SAPhysics.DSPSignal.IQSignal(1000);
                // EarlyConfigure receives the config and result, and LateConfigure runs after it;
                // the trigger delay is only read once both have returned true.
                Assert.True(generator.EarlyConfigure(config, result));
                Assert.True(generator.LateConfigure(null));

                ToronadoTrigger trigger = (ToronadoTrigger)hwMgr.GetHardware("ToronadoTrigger");
                Assert.Equal((ulong)Math.Ceiling(1e-3 * ToronadoDigitalIf.SampleClockRate), trigger.ml_PostTrigDelay.Value);
            }
            finally
            {
                // The finally block restores the empty registry values even when an assertion
                // fails, so later tests in the collection do not see this HardwarePath.
                SweptBucketsThroughServerTests.SetRegistryValues(new Hashtable());
            }
        }

        [Fact]
        public void SegmentedCaptureEnablesTheSecondChannelThroughActiveChannels()
        {
            SegmentedCaptureInfo info = new SegmentedCaptureInfo();
            info.ActiveChannels = 2;

            Assert.True(info.IsChannelEnabled(1));
            Assert.True(info.IsChannelEnabled(3));
        }

        /// <summary>An SPD EEPROM that holds the given bytes.</summary>
        private class SpdEeprom : HwMgr.Latches.EepromLatch
        {
            /// <summary>
            /// The array is stored as passed, not copied, so changes the caller makes later show
            /// through Get.
            /// </summary>
            private readonly byte[] m_Bytes;

            /// <summary>
            /// The base size is the array's length, with no EEPROM addresses and start 0, so the
            /// latch reports exactly the bytes given.
            /// </summary>
            public SpdEeprom(byte[] bytes)
                : base("SPD", new HwMgr.Addresses.Eeprom.IEepromAddress[0], 0, (uint)bytes.Length, Header.False, null)
            {
                m_Bytes = bytes;
            }

            public override bool Get(int byteCount, byte[] trgtPtr, int startOffset = 0)
            {
                // Reads always start at byte 0 of the table whatever the caller wants; Array.Copy
                // throws if byteCount exceeds the table or the target room past startOffset.
                Array.Copy(m_Bytes, 0, trgtPtr, startOffset, byteCount);
                return true;
            }
        }

        [Fact]
        public void MemoryControllerTakesItsSizeAndTimingFromTheSpdEeprom()
        {
            // A two bank module of 256 MB parts, CAS latency 2.
            byte[] spd = new byte[64];
            spd[3] = 0x0d;
            spd[4] = 0x0a;
            spd[5] = 2;
            spd[18] = 0x04;
            spd[21] = 0x20;
            spd[27] = 0x50;
            spd[28] = 0x3c;
            spd[29] = 0x50;
            spd[30] = 45;
            spd[31] = 0x40;
            spd[41] = 65;
            spd[42] = 75;
            // Byte 63 becomes the sum of bytes 0 to 62 modulo 256, because compound addition on a
            // byte wraps on overflow.
            for (int i = 0; i < 63; i++)
            {
                spd[63] += spd[i];
            }

            ToronadoMemoryController controller = new ToronadoMemoryController();
            // The hand-made latch is wrapped in an EepromLatch named SPD, the object the
            // controller reads its table through.
            controller.mel_SpdTable = new EepromLatch("SPD", new SpdEeprom(spd));
            foreach (string name in MemCtrlNames)
            {
                string latch = name.ToUpperInvariant() + "_0";
                // Each controller field is bound to the manager's latch of the same name, so the
                // values the controller writes land in latches the asserts can read.
                typeof(ToronadoMemoryController).GetField("ml_MemCtrl_" + name).SetValue(controller, new Latch(latch, m_Manager.GetLatch(latch)));
            }

            controller.SetupMemoryController(0.0);

            Assert.Equal(512u, controller.SDRAMSize);
            Assert.Equal(2UL, controller.ml_MemCtrl_CASlat.Value);
            Assert.Equal(5UL, controller.ml_MemCtrl_tRAS.Value);
        }
    }
}
