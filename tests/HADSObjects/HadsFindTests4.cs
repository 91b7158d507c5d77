/*
 * Checks diagnostics interrupts, second LO tune mode, two economy attenuator revisions and a DDS
 * pretune alignment against latches on a one-board device set. The constructor writes eighteen
 * 4-byte Sb2 registers at subaddresses 1 to 18, then builds the shared HardwareManager from a
 * devices file that points at them. Each test wraps the registers it needs with LatchFor. Some
 * objects take helpers through protected fields set by small subclasses, or through a private base
 * field set by reflection. Dispose clears the reporter's over-temperature flag and deletes the
 * per-test folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using HADS;
using PelraRel.Physics.Logging;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// Sharing this collection keeps these tests from running at the same time as the other tests
    /// that rebuild the HardwareManager singleton.
    /// </summary>
    [Collection("Shared hardware state")]
    public class HadsFindTests4 : IDisposable
    {
        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;

        public HadsFindTests4()
        {
            m_Dir = Path.Combine(Path.GetTempPath(), "hadsfind4-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            // Plain registers for the boards below: diagnostics interrupts, second LO tune mode,
            // electronic attenuator and preamp switches, and the DDS synthesizer's pretune path.
            string latches = "";
            // Names map in order to subaddresses 1 to 18, so STATUS is at 1 and SCDSTROBE at 18.
            string[] names = { "STATUS", "CLEAR", "SRQEN", "INTEN", "STEER", "DACEN", "EATT", "EATT16", "PRELOW", "PREHIGH",
                               "SSMEN", "STROBE", "PDOPEN", "PLLSHORT", "INTGOUT", "PTOFFSET", "PTSLOPE", "SCDSTROBE" };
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
            m_Manager.Build(devices, new string[0], true, null, 0);
        }

        public void Dispose()
        {
            // StatusReporter is a singleton. The over-temperature test leaves its flag true, and
            // clearing it here keeps that flag out of later tests.
            StatusReporter.Instance.SetModuleOverTemperatureStatus(false);
            Directory.Delete(m_Dir, true);
        }

        private Latch LatchFor(string name)
        {
            return new Latch(name + "_0", m_Manager.GetLatch(name + "_0"));
        }

        [Fact]
        public void OverTemperatureSeenAtInitStaysReported()
        {
            SAFecDiagnosticsEconUWRev2 diagnostics = new SAFecDiagnosticsEconUWRev2();
            diagnostics.InterruptsStatusLatch = LatchFor("STATUS");
            diagnostics.InterruptsClearLatch = LatchFor("CLEAR");
            diagnostics.SRQEnableLatch = LatchFor("SRQEN");
            diagnostics.InterruptsEnableLatch = LatchFor("INTEN");
            // The over-temperature bit is latched when Init runs.
            diagnostics.InterruptsStatusLatch.Set(0x2);

            // Init runs with status bit 0x2 already set in the latch, and the test expects that
            // bit to be reported at once.
            diagnostics.Init();

            Assert.True(StatusReporter.Instance.GetModuleOverTemperatureStatus());
        }

        [Fact]
        public void SecondLOTuneModeChangesToTheRequestedOne()
        {
            SecondLOPerf secondLO = new SecondLOPerf();
            // The two tune-mode registers get their own latches, so the test can switch StaticTune
            // and InternalPLL back and forth and read each one back.
            secondLO.REFDB_2400MPLLSteeringDisableLatch = LatchFor("STEER");
            secondLO.REFDB_2400MPLLDACEnableLatch = LatchFor("DACEN");

            secondLO.DROTuneSelection = SecondLO.DROTuneSource.StaticTune;
            Assert.Equal(SecondLO.DROTuneSource.StaticTune, secondLO.DROTuneSelection);

            secondLO.DROTuneSelection = SecondLO.DROTuneSource.InternalPLL;
            Assert.Equal(SecondLO.DROTuneSource.InternalPLL, secondLO.DROTuneSelection);
        }

        /// <summary>
        /// Each attenuator gets its own preamp object, but both objects wrap the same PRELOW and
        /// PREHIGH registers.
        /// </summary>
        private EconomyRFPreampGainRev1 Preamp()
        {
            EconomyRFPreampGainRev1 preamp = new EconomyRFPreampGainRev1();
            preamp.LowSwitchLatch = LatchFor("PRELOW");
            preamp.HighSwitchLatch = LatchFor("PREHIGH");
            return preamp;
        }

        private class EAttRev1 : EconomyElectronicAttenuatorRev1
        {
            /// <summary>
            /// m_RFPreampGain is protected, so this subclass hands in the preamp that the
            /// attenuator would otherwise have to get elsewhere.
            /// </summary>
            public EAttRev1(EconomyRFPreampGainRev1 preamp) { m_RFPreampGain = preamp; }
        }

        private class EAttRev2 : EconomyElectronicAttenuatorRev2
        {
            public EAttRev2(EconomyRFPreampGainRev1 preamp) { m_RFPreampGain = preamp; }
        }

        [Fact]
        public void EconomyElectronicAttenuatorsSetAndReadEachStep()
        {
            EAttRev1 rev1 = new EAttRev1(Preamp());
            rev1.LowBandElecAttLatch = LatchFor("EATT");
            EAttRev2 rev2 = new EAttRev2(Preamp());
            // Rev1 and rev2 share the EATT register. Each step asserts rev1 before rev2 writes, so
            // the sharing does not hide a wrong word.
            rev2.LowBandElecAttLatch = LatchFor("EATT");
            // Only rev2 takes the extra 16 dB latch. It is given one here, so rev2 can be used at
            // all.
            rev2.LowBandElecAtt16dBLatch = LatchFor("EATT16");
            // dB requested, then the low latch word: bit 1 is the 2 dB step, bit 2 the 4 dB step
            // and bit 0 the 8 dB step.
            double[] steps = { 2, 0, 4, 6, 8, 0 };
            // For example, 6 dB is 2 + 4, so bits 1 and 2 give 0x6; 8 dB is bit 0 alone, giving
            // 0x1.
            ulong[] words = { 0x2, 0x0, 0x4, 0x6, 0x1, 0x0 };
            // The sequence goes back to 0 dB twice, which checks that earlier step bits are
            // cleared and not just added to.
            for (int i = 0; i < steps.Length; i++)
            {
                rev1.CurrentValueInDB = steps[i];
                Assert.Equal(words[i], rev1.LowBandElecAttLatch.Value);
                Assert.Equal(steps[i], rev1.CurrentValueInDB);

                rev2.CurrentValueInDB = steps[i];
                Assert.Equal(words[i], rev2.LowBandElecAttLatch.Value);
                Assert.Equal(steps[i], rev2.CurrentValueInDB);
            }
        }

        private class PretuneSynth : DDSSynthesizerRev0
        {
            /// <summary>
            /// m_DDSControl is protected, so this constructor supplies the DDS control built with
            /// the SSMEN and STROBE latches.
            /// </summary>
            public PretuneSynth(GriffinDDSControl control) { m_DDSControl = control; }
            // The sweep machinery is not set up here; the pretune search only needs the latches.
            public override void Tune(double freq) { }
        }

        [Fact]
        public void PretuneAlignmentWithinLimitsPassesWhileInformationIsTraced()
        {
            GriffinDDSControl control = new GriffinDDSControl();
            control.ml_CtrlSSMEn = LatchFor("SSMEN");
            control.ml_Strobe = LatchFor("STROBE");
            DDSSynthMainADC adc = new DDSSynthMainADC();
            adc.ml_MBCtrlPdPfdOpen = LatchFor("PDOPEN");
            adc.ml_MBCtrlPLLShort = LatchFor("PLLSHORT");
            adc.ml_LoopIntgOutVolt = LatchFor("INTGOUT");
            // 2000 counts calibrate the ADC offset so that the same reading is 0 V at the
            // integrator output: every pretune guess is already zeroed.
            adc.ml_LoopIntgOutVolt.Set(2000);
            PretuneSynth synth = new PretuneSynth(control);
            // m_MainADC is private to DDSSynthesizerRev0, so the field has to be looked up on that
            // type; a lookup on PretuneSynth would not find it.
            typeof(DDSSynthesizerRev0).GetField("m_MainADC", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(synth, adc);
            synth.ml_PretuneOffset = LatchFor("PTOFFSET");
            synth.ml_PretuneSlope = LatchFor("PTSLOPE");
            synth.ml_SCDtoSCLStrobe = LatchFor("SCDSTROBE");

            // TraceLevel is static, so the old level is saved and put back in finally, even if the
            // assert fails.
            SourceLevels level = PhysicsTrace.TraceLevel;
            PhysicsTrace.TraceLevel = SourceLevels.Information;
            try
            {
                // Raising the level to Information makes the information traces run during the
                // alignment; the first result is expected to be 1.0.
                Assert.Equal(1.0, synth.AlignYTOPretuneDAC()[0]);
            }
            finally
            {
                PhysicsTrace.TraceLevel = level;
            }
        }
    }
}
