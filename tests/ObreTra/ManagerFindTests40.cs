using System.Threading;
using Newtonsoft.Json.Linq;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.Manager;
using Xunit;

namespace Tests.ObreTra
{
    /// <summary>
    /// The analyzer manager's sweep set-up, through TcpServerManager to the analyzer the program brings up
    /// (ProgramFixture).
    /// </summary>
    [Collection("Shared hardware state")]
    public class ManagerFindTests40
    {
        // 10 MHz span at 1 GHz, RBW = VBW = 10 kHz, automatic sweep time, normal detector, 101 points.
        const string SetJson = "{\"Code\":101,\"Data\":{\"Freq\":{\"Start\":995000000,\"Stop\":1005000000}," +
            "\"BandWidth\":{\"ResolutionBW\":10000,\"VideoBW\":10000,\"RBWFilterType\":0,\"VBWAverageType\":0}," +
            "\"Sweep\":{\"SweepTime\":0.01,\"AutoSweep\":1,\"AutoSweepTimeRule\":1,\"DataAmount\":101}," +
            "\"Trace\":{\"NumDetectors\":1,\"DetectorMode1\":4}}}";

        [Fact]
        public void Set_WhileAnAlignmentRuns_IsAnsweredWithThePreviewedSweepTimeOnceItEnds()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            AlignmentManager alignments = AlignmentManager.GetInstance();
            for (int i = 0; i < 600 && alignments.m_alignmentRunning; i++) Thread.Sleep(100);
            Assert.False(alignments.m_alignmentRunning);
            try
            {
                using (var c = new FrameClient())
                {
                    c.SendFrame(SetJson);
                    JObject idle = c.Expect(201, 20000);
                    Assert.NotNull(idle);
                    // The power-up batch: the Set's preview waits for its end, then previews the same settings.
                    c.SendFrame("{\"Code\":106,\"Data\":{\"Align\":127}}");
                    for (int i = 0; i < 200 && !alignments.m_alignmentRunning; i++) Thread.Sleep(50);
                    Assert.True(alignments.m_alignmentRunning);
                    c.SendFrame(SetJson);
                    JObject reply = c.Expect(201, 120000);
                    Assert.NotNull(reply);
                    Assert.Equal((double)idle["Data"]["AutoSweepTimeSec"], (double)reply["Data"]["AutoSweepTimeSec"]);
                    Assert.Equal((double)reply["Data"]["AutoSweepTimeSec"], DataManager.GetInstance().SweepTime, 9);
                }
            }
            finally
            {
                for (int i = 0; i < 600 && alignments.m_alignmentRunning; i++) Thread.Sleep(100);
            }
        }
    }
}
