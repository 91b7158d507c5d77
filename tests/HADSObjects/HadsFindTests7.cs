/*
 * Checks the second LO's 4800 MHz diagnostic readings, the burst trigger level on the wide IF, and
 * the DDS lock-error interrupt against latches on a one-board device set. The constructor writes
 * nine 4-byte Sb2 registers at subaddresses 1 to 9 and builds the shared HardwareManager from
 * them. The burst trigger gets its private DAC, compensator, route and tables by reflection. The
 * interrupt test calls the private status handler directly after setting the status latches.
 * Dispose deletes the per-test folder.
 */
using System;
using System.IO;
using System.Reflection;
using HADS;
using PelraRel.Physics;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// Sharing this collection keeps these tests from running alongside the other tests that
    /// rebuild the HardwareManager singleton.
    /// </summary>
    [Collection("Shared hardware state")]
    public class HadsFindTests7 : IDisposable
    {
        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;

        public HadsFindTests7()
        {
            m_Dir = Path.Combine(Path.GetTempPath(), "hadsfind7-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            // Plain registers for the boards below: the second LO diagnostics mux and ADC, the
            // burst trigger level DAC, and the DDS synthesizer's interrupt registers.
            string latches = "";
            // Names map in order to subaddresses 1 to 9, so DIAGMUX is at 1 and SEGCNTR at 9.
            string[] names = { "DIAGMUX", "DIAGADC0", "TRIGDAC", "SRQSTAT", "SRQEN", "INTSTAT", "INTEN", "INTCLR", "SEGCNTR" };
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
            Directory.Delete(m_Dir, true);
        }

        private Latch LatchFor(string name)
        {
            return new Latch(name + "_0", m_Manager.GetLatch(name + "_0"));
        }

        [Fact]
        public void SecondLO4800MHzReadingsSelectTheirOwnMuxChannel()
        {
            SecondLOPerf secondLO = new SecondLOPerf();
            secondLO.DiagMuxLatch = LatchFor("DIAGMUX");
            secondLO.DiagADCChan0Latch = LatchFor("DIAGADC0");
            // Both readings below take this one ADC count of 1000, so the two differ only in the
            // mux value written and the scaling used.
            secondLO.DiagADCChan0Latch.Set(1000);

            double rf = secondLO.Lo4800RFDetectorVoltage;
            Assert.Equal((ulong)SecondLOPerf.DiagMuxLo4800RFLatchValue, secondLO.DiagMuxLatch.Value);
            // The RF detector voltage is 1000 counts times the count-to-volt factor and the
            // detector scaling, compared to 9 decimal places.
            Assert.Equal(1000 * SecondLO.DiagADCCountToVoltScaling * SecondLO.DiagMuxMultDetVoltageScaling, rf, 9);

            double alc = secondLO.Lo4800ALCDriveVoltage;
            Assert.Equal((ulong)SecondLOPerf.DiagMuxLo4800ALCLatchValue, secondLO.DiagMuxLatch.Value);
            // The ALC drive reading uses a multiplier of 3.15 in place of the detector scaling.
            Assert.Equal(1000 * SecondLO.DiagADCCountToVoltScaling * 3.15, alc, 9);
        }

        private class WideIFRoute : IFMuxSignalRoute
        {
            /// <summary>
            /// m_IFOutputType is protected, so this subclass fixes the route on the wide band
            /// output, which makes the trigger take the WB255 tables.
            /// </summary>
            public WideIFRoute() { m_IFOutputType = IFMuxOutput.WideBandOut; }
        }

        private static void SetField(object target, string name, object value)
        {
            // The field is looked up on RFBurstTrigger itself, so only fields declared there can
            // be set this way.
            typeof(RFBurstTrigger).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        [Fact]
        public void BurstTriggerLevelOnTheWideIFUsesTheWB255Settings()
        {
            Dac12Bit dac = new Dac12Bit();
            dac.DacLatch = LatchFor("TRIGDAC");
            RFBurstTrigger trigger = new RFBurstTrigger();
            SetField(trigger, "m_BctTriggerLevelDac", dac);
            SetField(trigger, "m_GainCompensator", new SAGainCompensatorLite());
            SetField(trigger, "m_IFMuxSigRt", new WideIFRoute());
            // Settings rows: [1] reference level, [2] step in dB, [3] last table index. The main
            // table has 10 dB steps up to index 2, the WB255 table 1 dB steps up to index 10.
            double[] settings = new double[81];
            // Row 1, the reference level, stays 0 in both tables, so the level asked for is
            // measured from 0 dB.
            settings[2] = 10;
            settings[3] = 2;
            double[] wb255Settings = new double[81];
            wb255Settings[2] = 1;
            wb255Settings[3] = 10;
            int[] wb255Dac = new int[81];
            // The WB255 DAC table runs 0, 100, … 1000 for indexes 0 to 10, so each index maps to
            // its own value.
            for (int i = 0; i <= 10; i++)
                wb255Dac[i] = 100 * i;
            SetField(trigger, "m_RFBurstTriggerSettings", settings);
            SetField(trigger, "m_RFBurstWB255TriggerSettings", wb255Settings);
            SetField(trigger, "m_RFBurstWB255TriggerDacValues", wb255Dac);

            // -5 dB below the reference is index 5 of the WB255 table.
            trigger.SetRFBurstTriggerLevel(-5);

            // Worked through: -5 dB below a 0 dB reference with 1 dB steps gives index 5, and
            // wb255Dac[5] is 500.
            Assert.Equal(500, dac.CurrentDacValue);
        }

        private class InterruptSynth : DDSSynthesizerRev0
        {
            /// <summary>
            /// InterruptEnableMask is protected, so this subclass sets it; the test enables only
            /// bit 0x0004, the lock error.
            /// </summary>
            public void EnableLockError() { InterruptEnableMask = 0x0004; }
        }

        [Fact]
        public void LockErrorInterruptWithoutTheLogFolderStaysInTheHandler()
        {
            // No sweep is set up and the unlock log folder (C:\temp) does not exist, so both the
            // unlock record and its error note cannot be written.
            InterruptSynth synth = new InterruptSynth();
            synth.ml_SRQStatus = LatchFor("SRQSTAT");
            synth.ml_SRQEnable = LatchFor("SRQEN");
            synth.ml_InterruptsStatus = LatchFor("INTSTAT");
            synth.ml_InterruptsEnable = LatchFor("INTEN");
            synth.ml_InterruptsClear = LatchFor("INTCLR");
            synth.ml_SegCntr = LatchFor("SEGCNTR");
            synth.EnableLockError();
            // SRQ status 1 and interrupt status 0x0004 leave the handler a pending lock error that
            // is enabled.
            synth.ml_SRQStatus.Set(1);
            synth.ml_InterruptsStatus.Set(0x0004);

            // StatusInterrupt is a private handler, so it is called through reflection with a null
            // sender and empty event arguments.
            typeof(DDSSynthesizerRev0).GetMethod("StatusInterrupt", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(synth, new object[] { null, EventArgs.Empty });

            // Relock is now watched for instead of the lock error.
            Assert.Equal(0x0002UL | 0x0001UL, synth.ml_InterruptsEnable.Value);
        }
    }
}
