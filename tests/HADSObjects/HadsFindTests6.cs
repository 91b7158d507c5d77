/*
 * Checks preselector input controls of three revisions and the RF front end route words. The
 * constructor builds the shared HardwareManager from a board with six 4-byte Sb2 registers, WBC0
 * to WBC5, and only the CW generator test uses them. The preselector Init tests give every latch a
 * bare name with no board behind it, and bind to a fresh HardwareManager. The front end test needs
 * no latches at all, because it only compares the computed route words. Dispose deletes the
 * per-test folder.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using HADS;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// This collection keeps these tests apart from the other tests that rebuild the same
    /// HardwareManager singleton.
    /// </summary>
    [Collection("Shared hardware state")]
    public class HadsFindTests6 : IDisposable
    {
        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;

        public HadsFindTests6()
        {
            m_Dir = Path.Combine(Path.GetTempPath(), "hadsfind6-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            // The six control registers of a preselector's CW generator.
            string latches = "";
            // Latch names WBC0 to WBC5 take subaddresses 1 to 6.
            for (int i = 0; i < 6; i++)
            {
                latches += "<address type=\"Sb2\"><size>4</size><subaddress>" + (i + 1) + "</subaddress>" +
                           "<latch><name>WBC" + i + "</name></latch></address>";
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

        /// <summary>The latches Bind needs, none of them on a board, and no preamp latches.</summary>
        private static void GiveLatchesWithoutPreamps(RFPreselInputControl control)
        {
            // These latches are made from a name alone, so nothing is written to a board.
            control.NoiseSourceLatch = new Latch("NOISE");
            control.DDSPowerUpLatch = new Latch("DDSPWR");
            control.DDSResetLatch = new Latch("DDSRST");
            control.DDSControlFunction1 = new Latch("DDSCF1");
            control.DDSControlFunction2 = new Latch("DDSCF2");
            control.DDSFrequencyTuning = new Latch("DDSFTW");
            control.DDSIOUpdate = new Latch("DDSIOU");
            control.InterruptsStatusLatch = new Latch("INTSTAT");
            control.SRQ_StatusLatch = new Latch("SRQSTAT");
            control.InterruptsEnableLatch = new Latch("INTEN");
            control.SRQ_EnableLatch = new Latch("SRQEN");
            control.InterruptsClearLatch = new Latch("INTCLR");
            control.Reset_OVLD_Conducted = new Latch("RSTCOND");
            control.Reset_OVLD_Radiated = new Latch("RSTRAD");
        }

        [Fact]
        public void PreselectorInitsWithoutTheOptionalPreampLatches()
        {
            RFPreselInputControl control = new RFPreselInputControl();
            GiveLatchesWithoutPreamps(control);
            // Bind gets a new, empty HardwareManager here, not the shared HwMgr instance.
            control.Bind(new HardwareManager());

            // Record.Exception returns null when the call does not throw, so this checks that Init
            // runs through without the preamp latches.
            Assert.Null(Record.Exception(() => control.Init()));
            Assert.False(control.RFPreselPreampState);
        }

        [Fact]
        public void Rev2PreselectorInitsWithItsPreampSwitchAndNoPreampLatches()
        {
            HardwareManager hwMgr = new HardwareManager();
            BasicSwitch preampAll = new BasicSwitch();
            preampAll.Name = "INBPreampAllSwitch";
            // Rev2's Bind looks for a switch named INBPreampAllSwitch, so one is registered before
            // Bind is called.
            hwMgr.AddHardware(new LogicalMeasHW[] { preampAll }, new StringBuilder());
            RFPreselInputControlRev2 control = new RFPreselInputControlRev2();
            GiveLatchesWithoutPreamps(control);
            control.Bind(hwMgr);

            Assert.Null(Record.Exception(() => control.Init()));
            Assert.False(control.RFPreselPreampState);
        }

        [Fact]
        public void CwGeneratorAtItsTopFrequencyDividesByOne()
        {
            RFPreselInputControlRev3 control = new RFPreselInputControlRev3();
            // The divider and RF output latches get bare names. Only the six WBC words are read
            // back.
            control.m_rfpCalSignalSwitch = new BasicSwitch();
            control.FreqDividerEnableLatch = new Latch("FDEN");
            control.WBSynthesizerRFOutputLatch = new Latch("WBRF");
            control.WBSynthesizerControl0 = LatchFor("WBC0");
            control.WBSynthesizerControl1 = LatchFor("WBC1");
            control.WBSynthesizerControl2 = LatchFor("WBC2");
            control.WBSynthesizerControl3 = LatchFor("WBC3");
            control.WBSynthesizerControl4 = LatchFor("WBC4");
            control.WBSynthesizerControl5 = LatchFor("WBC5");

            // 2200 MHz up to the top is the divide-by-one band; its output divider select is 0.
            control.WBSynthesizerFrequency = 4399e6;
            // Bits 16 to 23 of control word 4 hold 0x82 both just below the top frequency and at
            // it.
            Assert.Equal(0x82UL, (control.WBSynthesizerControl4.Value >> 16) & 0xFF);

            control.WBSynthesizerFrequency = 4400e6;
            Assert.Equal(0x82UL, (control.WBSynthesizerControl4.Value >> 16) & 0xFF);
            // P1 = 4400 / 10 = 440, split as 440 >> 1 in the second byte and its bit 0 above N.
            Assert.Equal(220UL, (control.WBSynthesizerControl0.Value >> 16) & 0xFF);

            // A request above the top is clamped to it.
            control.WBSynthesizerFrequency = 5000e6;
            // A request of 5000 MHz gives the same divider byte as 4400 MHz.
            Assert.Equal(0x82UL, (control.WBSynthesizerControl4.Value >> 16) & 0xFF);
        }

        [Fact]
        public void LowBandRoutesWithTheFrontEndPreampWriteThePreampKeyword()
        {
            // Built without its constructor, which needs the model options.
            RFSAFrontEnd frontEnd = (RFSAFrontEnd)FormatterServices.GetUninitializedObject(typeof(RFSAFrontEnd));
            // This reference word is the Preamp route on RFBand0 with the attenuator bypassed.
            uint preamp = frontEnd.GetFERouteLatchSetting(FESignalRoute.ECalRouteSelectEnum.FEInput,
                FESignalRoute.PreampRouteSelectEnum.Preamp, FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass,
                MixFreqBandRouteSelectEnum.RFBand0);

            // Both combined preamp routes must give the same word as Preamp alone, whether the
            // electronic attenuator is bypassed or in use.
            foreach (FESignalRoute.PreampRouteSelectEnum route in new[] {
                FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp, FESignalRoute.PreampRouteSelectEnum.MaxGain })
            {
                Assert.Equal(preamp, frontEnd.GetFERouteLatchSetting(FESignalRoute.ECalRouteSelectEnum.FEInput,
                    route, FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass, MixFreqBandRouteSelectEnum.RFBand0));
                Assert.Equal(preamp, frontEnd.GetFERouteLatchSetting(FESignalRoute.ECalRouteSelectEnum.FEInput,
                    route, FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten, MixFreqBandRouteSelectEnum.RFBand0));
            }
            // The low noise preamp alone leaves the front end preamp out.
            Assert.NotEqual(preamp, frontEnd.GetFERouteLatchSetting(FESignalRoute.ECalRouteSelectEnum.FEInput,
                FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp, FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass,
                MixFreqBandRouteSelectEnum.RFBand0));
        }
    }
}
