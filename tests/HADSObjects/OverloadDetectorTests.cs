/*
 * Before each test the constructor writes a latch file with two one-byte Sb2 registers, OVLCLR at
 * subaddress 5 and OVLREQ at subaddress 6. It also writes a devices file naming one Digitizer that
 * uses those latches, then builds the shared HardwareManager from them; Dispose deletes the
 * directory. MakeDetector connects an OverloadDetector to those latches. The preselector test does
 * not use the manager.
 */
using System;
using System.IO;
using HADS;
using HADS.SigAcq;
using Xunit;

namespace Tests.HADSObjects
{
    /// <summary>
    /// Runs in the shared collection because HardwareManager.Instance is a single shared instance
    /// that the constructor builds anew.
    /// </summary>
    [Collection("Shared hardware state")]
    public class OverloadDetectorTests : IDisposable
    {
        private readonly string m_Dir;
        private readonly HwMgr.HardwareManager m_Manager;

        public OverloadDetectorTests()
        {
            m_Dir = Path.Combine(Path.GetTempPath(), "sytatra-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_Dir);
            // The overload clear and overload request registers of a digitizer board on the
            // Cypress USB stand-in.
            File.WriteAllText(Path.Combine(m_Dir, "board.xml"),
                "<latches>" +
                "  <address type=\"Sb2\"><size>1</size><subaddress>5</subaddress>" +
                "    <latch><name>OVLCLR</name></latch></address>" +
                "  <address type=\"Sb2\"><size>1</size><subaddress>6</subaddress>" +
                "    <latch><name>OVLREQ</name></latch></address>" +
                "</latches>");
            string devices = Path.Combine(m_Dir, "devices.xml");
            File.WriteAllText(devices,
                "<devices>" +
                "  <device name=\"Digitizer\">" +
                "    <assemblyid>Digitizer</assemblyid><revision>1</revision>" +
                "    <driver>\\\\.\\Digitizer</driver>" +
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

        private OverloadDetector MakeDetector()
        {
            OverloadDetector detector = new OverloadDetector();
            // OVLCLR_0 and OVLREQ_0 are the names under which the manager returns the file's two
            // latches.
            detector.ml_OverloadIntClear = new Latch("OVLCLR_0", m_Manager.GetLatch("OVLCLR_0"));
            detector.ml_OverloadIntRequest = new Latch("OVLREQ_0", m_Manager.GetLatch("OVLREQ_0"));
            return detector;
        }

        [Fact]
        public void InHardwareModeTheSoftwareFlagIsIgnored()
        {
            OverloadDetector detector = MakeDetector();

            // A new detector works from hardware, so the software flag is ignored and OVLREQ
            // reports no overload.
            detector.UpdatedStatus = true;
            detector.ReportStatus();
            Assert.False(detector.Overloaded);

            // With UseHardware off, the flag set before ReportStatus is what makes the detector
            // overloaded.
            detector.UseHardware = false;
            detector.UpdatedStatus = true;
            detector.ReportStatus();
            Assert.True(detector.Overloaded);
            detector.UpdatedStatus = false;
            detector.ReportStatus();
        }

        [Fact]
        public void APreselectorBandWithoutATemperatureSlopeRowKeepsItsOverloadDac()
        {
            RFPreselOverload overload = new RFPreselOverload();
            RFPreselectorBand band = new RFPreselectorBand(PelraRel.Physics.RFPresel_BandLockEnum.ConductedThru2M_30M);

            // The ConductedThru2M_30M band has no temperature slope row, so the DAC value comes
            // back as 255 unchanged.
            Assert.Equal(255, overload.CalculatedOverloadDacValueWithTempCoeff(band, 2e6, 30e6,
                RFPreselOverload.InputPortSelectEnum.RFInput1, 1e3, band));
        }
    }
}
