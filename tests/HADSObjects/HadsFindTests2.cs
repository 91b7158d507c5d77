/*
 * Three unrelated checks on a two-register frequency reference board, built into the shared
 * HardwareManager. The gain compensator's low-band reference mechanical attenuation is 10 dB above
 * the nominal value, while the high band uses the nominal value. The Lite reference's differential
 * output writes only its own latch. Preselector switch errors show up in StatusReporter and are
 * cleared once the register no longer reports them.
 */
using System;
using System.IO;
using HADS;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// Shares its collection with the other classes that rebuild HardwareManager.Instance, so they
    /// run one after another.
    /// </summary>
    [Collection("Shared hardware state")]
    public class HadsFindTests2 : IDisposable
    {
        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;

        public HadsFindTests2()
        {
            m_Dir = Path.Combine(Path.GetTempPath(), "hadsfind2-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            // The 100 MHz aux out A and differential out registers of a frequency reference board.
            File.WriteAllText(Path.Combine(m_Dir, "board.xml"),
                "<latches>" +
                "  <address type=\"Sb2\"><size>1</size><subaddress>1</subaddress>" +
                "    <latch><name>AUXA</name></latch></address>" +
                "  <address type=\"Sb2\"><size>1</size><subaddress>2</subaddress>" +
                "    <latch><name>AUXDIF</name></latch></address>" +
                "</latches>");
            string devices = Path.Combine(m_Dir, "devices.xml");
            File.WriteAllText(devices,
                "<devices>" +
                "  <device name=\"Frequency Reference\">" +
                "    <assemblyid>FreqRef</assemblyid><revision>1</revision>" +
                "    <driver>\\\\.\\FreqRef</driver>" +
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

        [Fact]
        public void HighBandReferenceMechAttenIsTheNominalOne()
        {
            SAGainCompensator comp = new SAGainCompensator();
            double nominal = comp.ReferenceMechAttenValueInDB;

            // Low band is the nominal value plus 10 dB.
            Assert.Equal(nominal + 10, comp.GetReferencePreampMechanicalAttenuation(GainCompensator.ReferenceMechanicalAttenuationState.LowBand));
            Assert.Equal(nominal, comp.GetReferencePreampMechanicalAttenuation(GainCompensator.ReferenceMechanicalAttenuationState.HighBand));
        }

        [Fact]
        public void LiteDifferentialOutputDrivesItsOwnLatch()
        {
            GenovaFrequencyReferenceLite reference = new GenovaFrequencyReferenceLite();
            reference.Ref100MHZAuxOutALatch = new Latch("AUXA_0", m_Manager.GetLatch("AUXA_0"));
            reference.Ref100MHZAuxOutDifLatch = new Latch("AUXDIF_0", m_Manager.GetLatch("AUXDIF_0"));
            // Aux out A is set to 1 first, so the final check shows the differential output never
            // writes it.
            reference.Ref100MHZAuxOutALatch.Set(1);

            reference.Ref100MHZDifOutput = true;
            Assert.Equal(1UL, reference.Ref100MHZAuxOutDifLatch.Value);

            reference.Ref100MHZDifOutput = false;
            Assert.Equal(0UL, reference.Ref100MHZAuxOutDifLatch.Value);
            // Aux out A keeps its own state.
            Assert.Equal(1UL, reference.Ref100MHZAuxOutALatch.Value);
        }

        /// <summary>
        /// Sets entries 1 and 2 of the protected interrupt error register, the bypass and RF2
        /// switch errors.
        /// </summary>
        private class ReportedSwitchErrors : RFPreselInputControl
        {
            public void Raise(bool bypass, bool rf2)
            {
                m_InterruptErrorRegister[1] = bypass;
                m_InterruptErrorRegister[2] = rf2;
            }
        }

        [Fact]
        public void PreselectorSwitchErrorsAreClearedWhenTheyGo()
        {
            ReportedSwitchErrors control = new ReportedSwitchErrors();
            control.Raise(true, true);
            // Reporting copies both raised errors into the StatusReporter singleton, where they
            // read true.
            control.ReportRFPreselOverloadStatus();
            Assert.True(StatusReporter.Instance.GetRFPreselBypassSwitchError());
            Assert.True(StatusReporter.Instance.GetRFPreselRF2SwitchError());

            // The next report sees neither error any more.
            control.ReportRFPreselOverloadStatus();
            // Both flags read false again after the second report, so the reporter follows the
            // current errors rather than keeping earlier ones.
            Assert.False(StatusReporter.Instance.GetRFPreselBypassSwitchError());
            Assert.False(StatusReporter.Instance.GetRFPreselRF2SwitchError());
        }
    }
}
