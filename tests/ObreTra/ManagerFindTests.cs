using Newtonsoft.Json.Linq;
using ObreTra.Device.CPAAnalyzer;
using Xunit;

namespace Tests.ObreTra
{
    /// <summary>
    /// The analyzer managers' sweep and count jobs, through TcpServerManager to the analyzer the program
    /// brings up (ProgramFixture).
    /// </summary>
    [Collection("Shared hardware state")]
    public class ManagerFindTests
    {
        // 10 MHz span at 1 GHz, RBW = VBW = 10 kHz, automatic sweep time, 101 points; {0} is the detector.
        const string SetJson = "{{\"Code\":101,\"Data\":{{\"Freq\":{{\"Start\":995000000,\"Stop\":1005000000}}," +
            "\"BandWidth\":{{\"ResolutionBW\":10000,\"VideoBW\":10000,\"RBWFilterType\":0,\"VBWAverageType\":0}}," +
            "\"Sweep\":{{\"SweepTime\":0.01,\"AutoSweep\":1,\"AutoSweepTimeRule\":1,\"DataAmount\":101}}," +
            "\"Trace\":{{\"NumDetectors\":1,\"DetectorMode1\":{0}}}}}}}";

        [Fact]
        public void FreqCount_WithASpanNeedingTwoZooms_NarrowsTheSecondZoomAroundThePeakOfTheFirst()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            using (var c = new FrameClient())
            {
                c.SendFrame(string.Format(SetJson, 4));
                Assert.NotNull(c.Expect(201, 20000));
                // Span / RBW = 10^4 needs two zooms: the first over the sweep's points around 1 GHz, the second over
                // 4001 points and about 1% of the first's span around its peak. The stand-in's flat traces peak at
                // each window's first point.
                int points = CPAAnalyzerManager.GetInstance().m_sweptbuckets_request.DataAmount;
                int firstSpan = (int)(2 * 1e7 * (0.005 + 1.0 / points));
                int secondSpan = (int)(2 * firstSpan * (0.005 + 0.5 / 4001));
                c.SendFrame("{\"Code\":108,\"Data\":{\"Freq\":1000000000,\"RBW\":1000,\"Gate\":0.1,\"Span\":10000000}}");
                JObject reply = c.Expect(207, 60000);
                Assert.NotNull(reply);
                Assert.Equal(1e9 - firstSpan / 2.0 - secondSpan / 2.0, (double)reply["Data"]["FreqCount"]);
            }
        }

        [Fact]
        public void Set_WhoseSweepCannotBeSetUp_LeavesNoSweepMarkedExecuting()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            using (var c = new FrameClient())
            {
                try
                {
                    // A detector the analyzer does not know: the preview sweep's set-up fails (logged). A sweep left
                    // marked as executing would keep every later Data request (102) of every client from starting.
                    c.SendFrame(string.Format(SetJson, 99));
                    Assert.NotNull(c.Expect(201, 20000));
                    Assert.False(CPAAnalyzerManager.GetInstance().IsExecuting);
                }
                finally
                {
                    c.SendFrame(string.Format(SetJson, 4));
                    Assert.NotNull(c.Expect(201, 20000));
                }
            }
        }
    }
}
