/*
 * Drives CombSourceDriver, EsgPsgMxgSourceDriver and RSSMRDriver against a SimulatedInstrument
 * reached by its VISA address. Each test first makes sure the approved-source file exists. It then
 * attaches a simulated N5181A that answers identification, options and frequency and power limit
 * queries. One test shows that an identical comb setup is sent only once and that a CW setup turns
 * the comb off. The others show that a setup retried with the same data after a failure fails
 * again instead of being skipped as unchanged.
 */
using System;
using Ivi.Visa.Interop;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.DirectSourceControl;
using PelraRel.SAPhysics.ExternalSourceDriver;
using PelraRel.SAPhysics.SourceControl;
using Xunit;

namespace Tests.ExternalSource
{
    public class CombSourceDriverTests
    {
        [Fact]
        public void CwAfterCombTurnsTheCombOffAndARepeatedCombIsSkipped()
        {
            EsgPsgMxgSourceDriverTests.EnsureApprovedSources();
            SimulatedInstrument instrument = SimulatedInstrument.Attach("TCPIP0::localhost::inst7::INSTR",
                "Test Instruments,N5181A,MY4800123,A.01.80", "UNZ,1EA");
            // These limits, 100 kHz to 3 GHz and -110 to 13, match the entry EnsureApprovedSources
            // writes for this model.
            instrument.SetAnswer("FREQ? MIN", "100000");
            instrument.SetAnswer("FREQ? MAX", "3000000000");
            instrument.SetAnswer("POW? MIN", "-110");
            instrument.SetAnswer("POW? MAX", "13");
            CombSourceDriver driver = new CombSourceDriver(new CompatibleSource("Test Instruments", "N5181A", "Analog", instrument.Address, "MY4800123"));

            SetupCwData cw = new SetupCwData();
            cw.Frequency = 1e9;
            cw.Preset = false;
            SetupCombData comb = new SetupCombData();
            comb.CenterFrequency = 2e9;
            comb.NumberOfTones = 3;

            driver.SetupCw(cw, false, false);
            driver.SetupComb(comb, false, false);
            // The count taken after the first comb setup must stay the same across an identical
            // second one, so an unchanged comb setup sends no commands.
            int commandsSent = instrument.Commands.Count;
            driver.SetupComb(comb, false, false);
            Assert.Equal(commandsSent, instrument.Commands.Count);

            driver.SetupCw(cw, false, false);
            // After the CW setup, the comb output setting reads "0" and the frequency holds the CW
            // value, 1 GHz written as "1000000000".
            Assert.Equal("0", instrument.Setting("OUTPUT:COMB"));
            Assert.Equal("1000000000", instrument.Setting("FREQ"));
        }

        /// <summary>
        /// Same attachment as the first test, with the address passed in so each test gets its own
        /// simulated instrument address.
        /// </summary>
        private static SimulatedInstrument AttachSource(string address)
        {
            EsgPsgMxgSourceDriverTests.EnsureApprovedSources();
            SimulatedInstrument instrument = SimulatedInstrument.Attach(address,
                "Test Instruments,N5181A,MY4800123,A.01.80", "UNZ,1EA");
            instrument.SetAnswer("FREQ? MIN", "100000");
            instrument.SetAnswer("FREQ? MAX", "3000000000");
            instrument.SetAnswer("POW? MIN", "-110");
            instrument.SetAnswer("POW? MAX", "13");
            return instrument;
        }

        [Fact]
        public void ASetupRetriedWithTheSameDataAfterAFailureFailsAgain()
        {
            SimulatedInstrument instrument = AttachSource("TCPIP0::localhost::inst8::INSTR");
            CombSourceDriver driver = new CombSourceDriver(new CompatibleSource("Test Instruments", "N5181A", "Analog", instrument.Address, "MY4800123"));
            // the frequency is refused: the comb setup does not read it back, the CW read-back times out
            instrument.Reject("FREQ", -222, "Data out of range");
            SetupCombData comb = new SetupCombData();
            comb.CenterFrequency = 2e9;
            comb.NumberOfTones = 3;
            // No assertion wraps this call, so the comb setup returns even though FREQ is refused.
            driver.SetupComb(comb, false, false);

            SetupCwData cw = new SetupCwData();
            cw.Frequency = 1e9;
            cw.Preset = false;
            // Both calls carry identical data and both must throw, so a failed setup is not
            // treated as already applied.
            Assert.Throws<Exception>(() => driver.SetupCw(cw, false, true));
            Assert.Throws<Exception>(() => driver.SetupCw(cw, false, true));

            // the session is closed after that failure, so a new comb setup fails, and so does its retry
            comb.CenterFrequency = 3e9;
            Assert.Throws<Exception>(() => driver.SetupComb(comb, false, false));
            Assert.Throws<Exception>(() => driver.SetupComb(comb, false, false));
        }

        [Fact]
        public void ACwSetupRetriedAfterAReportedErrorFailsAgainOnTheOtherDrivers()
        {
            SimulatedInstrument instrument = AttachSource("TCPIP0::localhost::inst9::INSTR");
            instrument.Reject("POW", -222, "Data out of range");
            SetupCwData cw = new SetupCwData();
            cw.Frequency = 1e9;
            // 40 is above the 13 maximum, and POW is rejected in any case.
            cw.Amplitude = 40;
            cw.Preset = false;
            CompatibleSource source = new CompatibleSource("Test Instruments", "N5181A", "Analog", instrument.Address, "MY4800123");
            BaseSourceDriver[] drivers = { new EsgPsgMxgSourceDriver(source), new RSSMRDriver(source) };

            // The same retry rule is checked on both driver types, which share one
            // CompatibleSource and one simulated instrument.
            foreach (BaseSourceDriver driver in drivers)
            {
                Assert.Throws<Exception>(() => driver.SetupCw(cw, false, false));
                Assert.Throws<Exception>(() => driver.SetupCw(cw, false, false));
            }
        }
    }
}
