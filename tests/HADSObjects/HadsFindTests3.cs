/*
 * Checks three board objects against latches on a one-board device set that the constructor builds
 * for each test. The constructor writes a latch file with six 4-byte Sb2 registers at subaddresses
 * 1 to 6, plus a devices file that points at it. It then runs Build on the shared HardwareManager
 * instance. Each test wraps the registers it needs with LatchFor, writes through the object under
 * test, and reads back through the same latches. Dispose deletes the per-test folder.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using HADS;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// xUnit runs tests in one collection one after another, so the tests that all rebuild the same
    /// HardwareManager singleton never run in parallel.
    /// </summary>
    [Collection("Shared hardware state")]
    public class HadsFindTests3 : IDisposable
    {
        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;

        public HadsFindTests3()
        {
            // The "N" format gives 32 hex digits without hyphens, so each test instance writes to
            // its own folder.
            m_Dir = Path.Combine(Path.GetTempPath(), "hadsfind3-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            // A front end switch register and the SRQ, clear, status and edge enable registers of
            // a frequency reference board.
            string latches = "";
            string[] names = { "FESW", "SRQEN", "INTCLR", "STATUS", "VALEN", "INVALEN" };
            for (int i = 0; i < names.Length; i++)
            {
                // One address element per name gives one latch each: FESW at subaddress 1, through
                // to INVALEN at 6.
                latches += "<address type=\"Sb2\"><size>4</size><subaddress>" + (i + 1) + "</subaddress>" +
                           "<latch><name>" + names[i] + "</name></latch></address>";
            }
            // The devices file names board.xml without a folder, so the latch file is written
            // beside it.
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
            // Build runs again on the shared instance in every test constructor, so each test's
            // latches come from this folder's files.
            m_Manager.Build(devices, new string[0], true, null, 0);
        }

        public void Dispose()
        {
            Directory.Delete(m_Dir, true);
        }

        /// <summary>
        /// The test asks the manager for each latch under its name plus "_0", and wraps that entry
        /// in a Latch of the same name.
        /// </summary>
        private Latch LatchFor(string name)
        {
            return new Latch(name + "_0", m_Manager.GetLatch(name + "_0"));
        }

        private class MicrowaveFrontEnd : uWaveSAFrontEnd2
        {
            public void KeepRouteBits()
            {
                // GetUninitializedObject runs no constructor or field initializer, so this
                // protected mask stays zero unless it is set here.
                m_clearAttenBits = 0x3F03;
            }
        }

        [Fact]
        public void MicrowaveBandsReadBackFromTheirOwnLatchWord()
        {
            // Built without its constructor, which needs the model options.
            MicrowaveFrontEnd frontEnd = (MicrowaveFrontEnd)FormatterServices.GetUninitializedObject(typeof(MicrowaveFrontEnd));
            // This must run before any route word is built, because the mask is still zero until
            // then.
            frontEnd.KeepRouteBits();
            frontEnd.SwitchControlAllLatch = LatchFor("FESW");
            // With this set, the test expects MixFreqBandRoute to come back from the FESW word
            // just written.
            frontEnd.ReadLatchValue = true;
            MixFreqBandRouteSelectEnum[] bands = { MixFreqBandRouteSelectEnum.UWBand1, MixFreqBandRouteSelectEnum.UWBand2,
                                                   MixFreqBandRouteSelectEnum.UWBand3, MixFreqBandRouteSelectEnum.UWBand4 };
            foreach (MixFreqBandRouteSelectEnum band in bands)
            {
                // The route word goes into the latch directly, not through a band setter, so each
                // read-back depends only on that word.
                frontEnd.SwitchControlAllLatch.Set(frontEnd.GetFERouteLatchSetting(FESignalRoute.ECalRouteSelectEnum.FEInput,
                    FESignalRoute.PreampRouteSelectEnum.PreampBypass, FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass, band));
                Assert.Equal(band, frontEnd.MixFreqBandRoute);
            }
        }

        private class ReferenceLite : GenovaFrequencyReferenceLite
        {
            public void ArmForDetected()
            {
                // Both members are protected, so the subclass sets them; after this the test
                // expects the SRQ enable latch to read 1.
                CurrentReference = DetectedRefSource.None;
                InterruptEnableMask = 0x100;
            }

            public void Srq(uint status)
            {
                HandleSRQ(status);
            }
        }

        [Fact]
        public void LiteStaysArmedAfterADetectionGlitch()
        {
            // Each of the five latches has its own subaddress, so a write to one does not show up
            // in another.
            ReferenceLite reference = new ReferenceLite();
            reference.SRQ_EnableLatch = LatchFor("SRQEN");
            reference.InterruptsClearLatch = LatchFor("INTCLR");
            reference.StatusLatch = LatchFor("STATUS");
            reference.ExtRefValidEnableLatch = LatchFor("VALEN");
            reference.ExtRefInValidEnableLatch = LatchFor("INVALEN");
            reference.ArmForDetected();
            Assert.Equal(1UL, reference.SRQ_EnableLatch.Value);

            // The detected edge fires, but the live status still shows no external reference.
            reference.Srq(0x101);
            // After the glitch, both the SRQ enable and the valid-edge enable still read 1, so the
            // board keeps waiting for a detection.
            Assert.Equal(1UL, reference.SRQ_EnableLatch.Value);
            Assert.Equal(1UL, reference.ExtRefValidEnableLatch.Value);
        }

        [Fact]
        public void HighBandPreampAloneAddsNoLowNoisePreampGain()
        {
            LowNoiseInputSwitch inputSwitch = new LowNoiseInputSwitch();
            inputSwitch.LowNoisePreamp = LowNoiseInputSwitch.LowNoisePreampOnOff.OffHighBandPreampOn;
            // The high band preamp alone adds nothing here; only the low noise preamp being On
            // gives the 15 dB checked below.
            Assert.Equal(0.0, inputSwitch.LowNoisePreampRouteGain);

            inputSwitch.LowNoisePreamp = LowNoiseInputSwitch.LowNoisePreampOnOff.On;
            Assert.Equal(15.0, inputSwitch.LowNoisePreampRouteGain);
        }
    }
}
