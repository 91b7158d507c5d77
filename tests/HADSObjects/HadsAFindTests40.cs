/*
 * Checks how RFPreselInputControlRev3 sets its frequency divider when the CW generator frequency
 * changes. The constructor writes a latch file with one size-4 Sb2 address per name, at
 * subaddresses 1 upward, and a device file pointing at it. It then builds the shared
 * HardwareManager singleton from them, and Dispose deletes the folder. The test reads latch values
 * back after each frequency assignment.
 */
using System;
using System.IO;
using HADS;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, which matters because each of
    /// them rebuilds HardwareManager.Instance.
    /// </summary>
    [Collection("Shared hardware state")]
    public class HadsAFindTests40 : IDisposable
    {
        private static readonly string[] LatchNames =
            { "WBC0", "WBC1", "WBC2", "WBC3", "WBC4", "WBC5", "FDEN", "FDCFG", "FDINT", "FDLSB", "FDMSB" };

        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;

        public HadsAFindTests40()
        {
            // A fresh GUID gives each test instance its own folder, so Dispose removes only that
            // one.
            m_Dir = Path.Combine(Path.GetTempPath(), "hadsafind40-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            // The CW generator's six control registers and the frequency divider's registers.
            string latches = "";
            for (int i = 0; i < LatchNames.Length; i++)
            {
                // Subaddresses follow the name order: WBC0 at 1 through FDMSB at 11.
                latches += "<address type=\"Sb2\"><size>4</size><subaddress>" + (i + 1) + "</subaddress>" +
                           "<latch><name>" + LatchNames[i] + "</name></latch></address>";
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
            // Latches are looked up by name plus "_0", and the Latch wrapper takes that same name.
            return new Latch(name + "_0", m_Manager.GetLatch(name + "_0"));
        }

        [Fact]
        public void CwGeneratorAtZeroHertzLeavesTheDividerOffAndUnwritten()
        {
            RFPreselInputControlRev3 control = new RFPreselInputControlRev3();
            control.m_rfpCalSignalSwitch = new BasicSwitch();
            // This latch is created from a name alone, with no hardware latch behind it.
            control.WBSynthesizerRFOutputLatch = new Latch("WBRF");
            control.WBSynthesizerControl0 = LatchFor("WBC0");
            control.WBSynthesizerControl1 = LatchFor("WBC1");
            control.WBSynthesizerControl2 = LatchFor("WBC2");
            control.WBSynthesizerControl3 = LatchFor("WBC3");
            control.WBSynthesizerControl4 = LatchFor("WBC4");
            control.WBSynthesizerControl5 = LatchFor("WBC5");
            control.FreqDividerEnableLatch = LatchFor("FDEN");
            control.FreqDividerDSMConfig = LatchFor("FDCFG");
            control.FreqDividerIntegerSetPoint = LatchFor("FDINT");
            control.FreqDividerFractionalLSB = LatchFor("FDLSB");
            control.FreqDividerFractionalMSB = LatchFor("FDMSB");

            // 10 MHz divides 1267 MHz by 126.7.
            control.WBSynthesizerFrequency = 10e6;
            Assert.Equal(1UL, control.FreqDividerEnableLatch.Value);
            // 126 is the whole part of the 126.7 ratio.
            Assert.Equal(126UL, control.FreqDividerIntegerSetPoint.Value);

            // 0 Hz, and a negative request clamped to it, have no divide ratio.
            foreach (double hz in new[] { 0.0, -5e6 })
            {
                // A negative request behaves like 0 Hz: the divider is disabled.
                control.WBSynthesizerFrequency = hz;
                Assert.Equal(0UL, control.FreqDividerEnableLatch.Value);
                // The integer set point still holds 126 from the 10 MHz step, so a zero frequency
                // does not write it.
                Assert.Equal(126UL, control.FreqDividerIntegerSetPoint.Value);
            }
        }
    }
}
