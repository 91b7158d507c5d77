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
            int commandsSent = instrument.Commands.Count;
            driver.SetupComb(comb, false, false);
            Assert.Equal(commandsSent, instrument.Commands.Count);

            driver.SetupCw(cw, false, false);
            Assert.Equal("0", instrument.Setting("OUTPUT:COMB"));
            Assert.Equal("1000000000", instrument.Setting("FREQ"));
        }
    }
}
