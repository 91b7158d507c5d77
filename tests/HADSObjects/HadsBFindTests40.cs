/*
 * Tests HADS frequency reference and synthesizer classes against plain latches on a temporary
 * board, built the same way as the other hardware test classes. Small subclasses open up protected
 * members: the SRQ mask, HandleSRQ, the bus controller field and a DisableSSM that throws. The
 * tests cover the mux input chosen for a voltage reading, which lock edge is armed after an unlock
 * event, and that a programming failure passes out of InitializeFullSweep when unlock reporting is
 * suppressed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using HADS;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// Same collection as the other classes that rebuild HardwareManager.Instance, so these tests
    /// do not run alongside them.
    /// </summary>
    [Collection("Shared hardware state")]
    public class HadsBFindTests40 : IDisposable
    {
        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;

        public HadsBFindTests40()
        {
            m_Dir = Path.Combine(Path.GetTempPath(), "hadsbfind40-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            // Plain registers for the frequency reference, the multiplier's analog mux, the
            // synthesizer's interrupt and control registers and the bus controller.
            string latches = "";
            // Fourteen registers, placed at subaddresses 1 to 14 in this order.
            string[] names = { "ANAMUX", "ADC7", "SRQEN", "INTCLR", "INTSTAT", "STATUS",
                               "DETEN", "UNDETEN", "VALIDEN", "INVALIDEN", "UNLOCKEN", "LOCKEN",
                               "MLTRESET", "ILBSYNC" };
            for (int i = 0; i < names.Length; i++)
            {
                latches += "<address type=\"Sb2\"><size>4</size><subaddress>" + (i + 1) + "</subaddress>" +
                           "<latch><name>" + names[i] + "</name></latch></address>";
            }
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
            // The manager is rebuilt from this folder's device file for every test instance.
            m_Manager.Build(devices, new string[0], true, null, 0);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        private Latch LatchFor(string name)
        {
            return new Latch(name + "_0", m_Manager.GetLatch(name + "_0"));
        }

        /// <summary>
        /// Gives access to the Cube reference's protected parts: the multiplier it reads through,
        /// the SRQ mask field and the SRQ handler.
        /// </summary>
        private class CubeReference : GenovaFrequencyReferenceCube
        {
            public CubeReference(Multiplier multiplier) { m_Multiplier = multiplier; }
            public uint Mask { get { return m_SRQnMaskLite; } }
            public void Handle(uint status) { HandleSRQ(status); }
        }

        [Fact]
        public void TwelveVoltReadingSelectsItsOwnMuxInput()
        {
            MultiplierCubeRev0 multiplier = new MultiplierCubeRev0();
            multiplier.AnalogMuxLatch = LatchFor("ANAMUX");
            CubeReference reference = new CubeReference(multiplier);
            reference.DiagADCChan7Latch = LatchFor("ADC7");

            // The voltage values themselves are not checked; the test compares the mux selection
            // each reading leaves behind.
            double hmc = reference.HMC704Ps5pt5V;
            ulong hmcInput = multiplier.AnalogMuxLatch.Value;
            double cro = reference.CroPs12V;

            Assert.NotEqual(hmcInput, multiplier.AnalogMuxLatch.Value);
            // The 12 V reading leaves input 11 selected, different from the input the 5.5 V
            // reading chose.
            Assert.Equal(11UL, multiplier.AnalogMuxLatch.Value);
        }

        private class LiteP2Reference : GenovaFrequencyReferenceLiteP2
        {
            /// <summary>
            /// Reading returns the mask field, while writing goes through the InterruptEnableMask
            /// property.
            /// </summary>
            public uint Mask { get { return m_SRQnMaskLite; } set { InterruptEnableMask = value; } }
            public void Handle(uint status) { HandleSRQ(status); }
        }

        /// <summary>
        /// These three interrupt latches are used by both reference types and by the synthesizers
        /// below.
        /// </summary>
        private void BindInterruptLatches(GenovaFrequencyReference reference)
        {
            reference.SRQ_EnableLatch = LatchFor("SRQEN");
            reference.InterruptsClearLatch = LatchFor("INTCLR");
            reference.InterruptsStatusLatch = LatchFor("INTSTAT");
        }

        // Status: the external reference has just appeared (0x100) and the VCXO has unlocked
        // (0x1000, real-time unlocked 0x4000); SRQ bit 0 set.
        private const uint DetectedAndUnlocked = 0x1 | 0x100 | 0x1000;

        [Fact]
        public void LiteP2LockEventPendingWithDetectionIsHandled()
        {
            LiteP2Reference reference = new LiteP2Reference();
            BindInterruptLatches(reference);
            reference.StatusLatch = LatchFor("STATUS");
            reference.ExtRefDetectedEnableLatch = LatchFor("DETEN");
            reference.ExtRefUnDetectedEnableLatch = LatchFor("UNDETEN");
            reference.ExtRefValidEnableLatch = LatchFor("VALIDEN");
            reference.ExtRefInValidEnableLatch = LatchFor("INVALIDEN");
            reference.PllUnlockEnableLatch = LatchFor("UNLOCKEN");
            reference.PllLockEnableLatch = LatchFor("LOCKEN");
            // The status register shows the same condition in real time: 0x4000 unlocked plus
            // 0x100 external reference present.
            reference.StatusLatch.Set(0x4100);
            // Only the detection edge (0x100) and the unlock edge (0x1000) are enabled beforehand.
            reference.Mask = 0x100 | 0x1000;

            reference.Handle(DetectedAndUnlocked);

            // The unlock was seen, so the lock edge is now the one armed.
            Assert.Equal(0x2000u, reference.Mask & 0x3000);
        }

        [Fact]
        public void CubeLockEventPendingWithDetectionIsHandled()
        {
            // No multiplier is needed because no voltage reading is made.
            CubeReference reference = new CubeReference(null);
            BindInterruptLatches(reference);
            reference.StatusLatch = LatchFor("STATUS");
            reference.ExtRefDetectedEnableLatch = LatchFor("DETEN");
            reference.ExtRefUnDetectedEnableLatch = LatchFor("UNDETEN");
            reference.ExtRefValidEnableLatch = LatchFor("VALIDEN");
            reference.ExtRefInValidEnableLatch = LatchFor("INVALIDEN");
            reference.PllUnlockEnableLatch = LatchFor("UNLOCKEN");
            reference.PllLockEnableLatch = LatchFor("LOCKEN");
            reference.StatusLatch.Set(0x4100);
            // This class offers no setter of its own, so the non-public InterruptEnableMask
            // property is set by reflection to 0x1100, the same mask as the LiteP2 test.
            typeof(GenovaFrequencyReferenceCube).GetProperty("InterruptEnableMask",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(reference, 0x100u | 0x1000u);

            reference.Handle(DetectedAndUnlocked);

            Assert.Equal(0x2000u, reference.Mask & 0x3000);
        }

        /// <summary>
        /// Puts the bus controller and the debug log path into protected fields, and makes
        /// DisableSSM throw as a failed bus write would.
        /// </summary>
        private class FailingCrusher : CrusherVCOSynthesizer
        {
            public FailingCrusher(ILBControl bus, string logFile)
            {
                m_BusCtrl = bus;
                m_DebugLogFileName = logFile;
            }

            // A bus write that fails while the controller is being programmed.
            public override void DisableSSM()
            {
                throw new Exception("Bus write failed");
            }
        }

        [Fact]
        public void CrusherProgrammingFailureWithUnlockReportingSuppressedIsPassedOn()
        {
            ILBControl bus = new ILBControl();
            bus.IlbSyncLatch = LatchFor("ILBSYNC");
            // The log file sits in the test folder, so Dispose removes it with everything else.
            FailingCrusher synth = new FailingCrusher(bus, Path.Combine(m_Dir, "debugLog.txt"));
            synth.ControlPretuneMltReset = LatchFor("MLTRESET");
            synth.SRQ_EnableLatch = LatchFor("SRQEN");
            synth.InterruptsClearLatch = LatchFor("INTCLR");
            synth.InterruptsStatusLatch = LatchFor("INTSTAT");
            synth.SuppressUnlockReporting = true;

            // ThrowsAny also accepts derived exception types, so the check rests only on the
            // message keeping the bus failure's text.
            Exception e = Assert.ThrowsAny<Exception>(() => synth.InitializeFullSweep(new List<SweepSegmentInfo>()));
            Assert.Contains("Bus write failed", e.Message);
        }

        // The same failure in the other synthesizers that retry their sweep set-up.
        private class FailingVCO : VCOSynthesizer
        {
            /// <summary>
            /// Only this synthesizer gets a bus controller; the two below are built with their
            /// defaults.
            /// </summary>
            public FailingVCO(ILBControl bus) { m_BusCtrl = bus; }
            public override void DisableSSM() { throw new Exception("Bus write failed"); }
        }

        private class FailingLite : DoubleVCOLiteSynthesizer
        {
            public override void DisableSSM() { throw new Exception("Bus write failed"); }
        }

        private class FailingCube : DoubleVCOSynthesizerCubeRev0
        {
            public override void DisableSSM() { throw new Exception("Bus write failed"); }
        }

        /// <summary>
        /// Creates the latch through its parameterless constructor, then places the hardware latch
        /// in Latch's private m_InternalLatch field by reflection; the name lookup adds "_0" as
        /// LatchFor does.
        /// </summary>
        private T FastLatchFor<T>(string name) where T : Latch, new()
        {
            T latch = new T();
            typeof(Latch).GetField("m_InternalLatch", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(latch, m_Manager.GetLatch(name + "_0"));
            return latch;
        }

        /// <summary>
        /// The Lite synthesizers take LatchIncreaseSpeed latches for the enable and clear
        /// registers, while the status register stays a plain Latch; existing register names are
        /// reused for the lock error, fail-to-lock and relock enables.
        /// </summary>
        private void BindLiteInterruptLatches(VCOLiteBaseSynthesizer synth)
        {
            synth.SRQ_EnableLatch = FastLatchFor<LatchIncreaseSpeed>("SRQEN");
            synth.LockError_EnableLatch = FastLatchFor<LatchIncreaseSpeed>("DETEN");
            synth.FailToLockError_EnableLatch = FastLatchFor<LatchIncreaseSpeed>("UNDETEN");
            synth.Relock_EnableLatch = FastLatchFor<LatchIncreaseSpeed>("LOCKEN");
            synth.InterruptsClearLatch = FastLatchFor<LatchIncreaseSpeed>("INTCLR");
            synth.InterruptsStatusLatch = LatchFor("INTSTAT");
        }

        [Fact]
        public void OtherSynthesizersPassOnAProgrammingFailureWithUnlockReportingSuppressed()
        {
            ILBControl bus = new ILBControl();
            bus.IlbSyncLatch = LatchFor("ILBSYNC");
            FailingVCO vco = new FailingVCO(bus);
            vco.ControlPretuneMltReset = LatchFor("MLTRESET");
            vco.SRQ_EnableLatch = LatchFor("SRQEN");
            vco.InterruptsClearLatch = LatchFor("INTCLR");
            vco.InterruptsStatusLatch = LatchFor("INTSTAT");
            FailingLite lite = new FailingLite();
            BindLiteInterruptLatches(lite);
            FailingCube cube = new FailingCube();
            BindLiteInterruptLatches(cube);

            // All three synthesizer types must pass the same failure out under the same setting.
            foreach (Synthesizer synth in new Synthesizer[] { vco, lite, cube })
            {
                synth.SuppressUnlockReporting = true;
                Exception e = Assert.ThrowsAny<Exception>(() => synth.InitializeFullSweep(new List<SweepSegmentInfo>()));
                Assert.Contains("Bus write failed", e.Message);
            }
        }
    }
}
