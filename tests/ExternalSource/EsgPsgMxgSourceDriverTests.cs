/*
 * Tests EsgPsgMxgSourceDriver against a SimulatedInstrument. They cover the capability read at
 * connection, CW setup with read-back, instrument errors surfacing as exceptions, Release
 * restoring the frequency found at connect and returning the source to local, and list sweep
 * programming. EnsureApprovedSources is also called from CombSourceDriverTests. It points
 * PhysicsPath at a temporary folder when no path is set and writes a one-entry ApprovedSources.xml
 * there if none exists. AttachSource and Connect build the instrument and driver from the same
 * maker, model and serial, so both sides describe the same source.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Ivi.Visa.Interop;
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.ExternalSourceDriver;
using PelraRel.SAPhysics.SourceControl;
using Xunit;

namespace Tests.ExternalSource
{
    public class EsgPsgMxgSourceDriverTests
    {
        /// <summary>
        /// Maker and Model feed the identification answer, the approved-source entry and the
        /// CompatibleSource, so all three agree.
        /// </summary>
        private const string Maker = "Test Instruments";
        private const string Model = "N5181A";

        /// <summary>
        /// The driver reads its approved-source list from PhysicsPath; one entry for the model
        /// is written there when the file is not present.
        /// </summary>
        internal static void EnsureApprovedSources()
        {
            // An existing path is kept; only an unset one is replaced by a folder under the temp
            // directory.
            if (PhysicsPath.Instance.Path == null)
            {
                // The trailing separator is needed because the file name is appended by plain
                // concatenation below.
                string dir = Path.Combine(Path.GetTempPath(), "ExternalSource010") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(dir);
                PhysicsPath.Instance.Path = dir;
            }
            string file = PhysicsPath.Instance.Path + "ApprovedSources.xml";
            // An existing file is not overwritten, so whatever list is already there is what the
            // driver reads.
            if (!File.Exists(file))
            {
                SourceInfo info = new SourceInfo();
                info.Manufacturer = Maker;
                info.Model = Model;
                info.SourceType = "Analog";
                info.VisaInterfaceTypes = new[] { "TCPIP" };
                // Frequency 100e3 to 3e9 and amplitude -110 to 13 match the limit answers
                // AttachSource gives.
                info.FreqMin = 100e3;
                info.FreqMax = 3e9;
                info.AmplMin = -110;
                info.AmplMax = 13;
                info.StepSweep = true;
                info.ListSweep = true;
                using (StreamWriter writer = new StreamWriter(file))
                {
                    // Serialized as a SourceInfo array holding one element.
                    new XmlSerializer(typeof(SourceInfo[])).Serialize(writer, new[] { info });
                }
            }
        }

        private static SimulatedInstrument AttachSource(string address)
        {
            EnsureApprovedSources();
            // Identification is maker, model, serial and firmware joined by commas; the options
            // answer "UNZ,1EA" later shows up unchanged as SourceOptions.
            SimulatedInstrument instrument = SimulatedInstrument.Attach(address, Maker + "," + Model + ",MY4800123,A.01.80", "UNZ,1EA");
            instrument.SetAnswer("FREQ? MIN", "100000");
            instrument.SetAnswer("FREQ? MAX", "3000000000");
            instrument.SetAnswer("POW? MIN", "-110");
            instrument.SetAnswer("POW? MAX", "13");
            return instrument;
        }

        private static EsgPsgMxgSourceDriver Connect(string address)
        {
            return new EsgPsgMxgSourceDriver(new CompatibleSource(Maker, Model, "Analog", address, "MY4800123"));
        }

        [Fact]
        public void CwSetupProgramsTheSourceAndReadsBackWhatItHolds()
        {
            SimulatedInstrument instrument = AttachSource("TCPIP0::localhost::inst0::INSTR");
            EsgPsgMxgSourceDriver driver = Connect(instrument.Address);

            // The capability comes from the connection: the 3 GHz maximum and the options string
            // as the instrument answered it.
            Assert.Equal(3e9, driver.SourceCapability.FrequencyMaximum);
            Assert.Equal("UNZ,1EA", driver.SourceCapability.SourceOptions);

            SetupCwData setup = new SetupCwData();
            setup.Frequency = 1.5e9;
            setup.Amplitude = -20;
            setup.RfOutputOn = true;
            // With true as the third argument, SetupCw returns the values read back from the
            // instrument, compared below with 1.5 GHz and -20.
            SetupCwData actual = driver.SetupCw(setup, false, true);

            Assert.Equal(1.5e9, actual.Frequency);
            Assert.Equal(-20, actual.Amplitude);
            Assert.Equal("ON", instrument.Setting("OUTP"));
        }

        [Fact]
        public void AnErrorTheSourceReportsDuringSetupIsThrown()
        {
            SimulatedInstrument instrument = AttachSource("TCPIP0::localhost::inst1::INSTR");
            EsgPsgMxgSourceDriver driver = Connect(instrument.Address);

            // From here on the instrument refuses POW with error -222.
            instrument.Reject("POW", -222, "Data out of range");
            SetupCwData setup = new SetupCwData();
            setup.Frequency = 1e9;
            setup.Amplitude = 40;

            Exception error = Assert.Throws<Exception>(() => driver.SetupCw(setup, false, false));
            // The exception message carries the error text the instrument reported.
            Assert.Contains("Data out of range", error.Message);
        }

        [Fact]
        public void ReleaseRecallsTheStateFoundAtConnectAndReturnsTheSourceToLocal()
        {
            SimulatedInstrument instrument = AttachSource("GPIB0::19::INSTR");
            // A separate VISA session sets 2.5E9 and closes before the driver connects, so this is
            // the state the driver finds at connect.
            IMessage session = (IMessage)new ResourceManager().Open(instrument.Address, AccessMode.NO_LOCK, 2000, "");
            session.WriteString("FREQ 2.5E9");
            session.Close();
            EsgPsgMxgSourceDriver driver = Connect(instrument.Address);

            SetupCwData setup = new SetupCwData();
            setup.Frequency = 1e9;
            driver.SetupCw(setup, false, false);
            // The setup writes the frequency as the integer text "1000000000".
            Assert.Equal("1000000000", instrument.Setting("FREQ"));

            driver.Release(true, true);

            // After Release the frequency reads back as the exact text "2.5E9" set before
            // connecting, and the instrument is no longer in remote.
            Assert.Equal("2.5E9", instrument.Setting("FREQ"));
            Assert.False(instrument.Remote);
        }

        [Fact]
        public void ListSweepSetupBeforeAnyStepSweepProgramsTheList()
        {
            SimulatedInstrument instrument = AttachSource("TCPIP0::localhost::inst2::INSTR");
            EsgPsgMxgSourceDriver driver = Connect(instrument.Address);

            SetupListSweepData setup = new SetupListSweepData();
            setup.Frequency = new double[] { 1e9, 2e9 };
            setup.Amplitude = new double[] { -20, -10 };
            // This driver has run no step sweep before the list sweep.
            driver.SetupListSweep(setup, false, false);

            // The two amplitudes are written as one comma-separated list, and continuous
            // initiation is turned off.
            Assert.Equal("-20,-10", instrument.Setting("LIST:POW"));
            Assert.Equal("OFF", instrument.Setting("INIT:CONT"));
        }
    }
}
