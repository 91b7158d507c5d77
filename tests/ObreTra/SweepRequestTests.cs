using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using ObreTra.Manager;
using Xunit;

namespace Tests.ObreTra
{
    /// <summary>
    /// The sweep requests (Set 101, Data 102) through TcpServerManager to the analyzer the program
    /// brings up (ProgramFixture). The sweeps run on the program's hardware over the stand-in device
    /// (no SimulatedHardware); its capture memory holds zero samples, so the traces' levels are not asserted.
    /// </summary>
    [Collection("Shared hardware state")]
    public class SweepRequestTests
    {
        // 10 MHz span at 1 GHz, RBW = VBW = 10 kHz, automatic sweep time by the accuracy rule,
        // normal detector, 101 points.
        const string SetJson = "{\"Code\":101,\"Data\":{\"Freq\":{\"Start\":995000000,\"Stop\":1005000000}," +
            "\"BandWidth\":{\"ResolutionBW\":10000,\"VideoBW\":10000,\"RBWFilterType\":0,\"VBWAverageType\":0}," +
            "\"Sweep\":{\"SweepTime\":0.01,\"AutoSweep\":1,\"AutoSweepTimeRule\":1,\"DataAmount\":101}," +
            "\"Trace\":{\"NumDetectors\":1,\"DetectorMode1\":4}}}";

        [Fact]
        public void Set_IsAnsweredWith201CarryingTheSweepTimeComputedFromTheRequest()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            using (var c = new FrameClient())
            {
                c.SendFrame(SetJson);
                JObject reply = c.Expect(201, 20000);
                Assert.NotNull(reply);
                // The swept buckets policy's equation: span/RBW^2 * sqrt((0.4229 + 0.304 (RBW/VBW)^2) / 0.04)
                // (0.04 dB: normal detector, accuracy rule), rounded up to the 100/15 MHz quantum of 101 points.
                double expected = 10e6 / (10e3 * 10e3) * Math.Sqrt((0.4229 + 0.304) / 0.04);
                Assert.InRange((double)reply["Data"]["AutoSweepTimeSec"], expected, expected + 100 / 15e6);
                Assert.Equal(1.056, (double)reply["Data"]["RBWNoiseBandwidth"], 6);
                // AutoSweep = 1: the previewed time becomes the sweep time of the stored settings.
                Assert.Equal((double)reply["Data"]["AutoSweepTimeSec"], DataManager.GetInstance().SweepTime, 9);
            }
        }

        [Fact]
        public void Data_AfterSet_SendsATraceOfTheRequestedPointsStampedWithTheRequestID()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            using (var c = new FrameClient())
            {
                c.SendFrame(SetJson);
                Assert.NotNull(c.Expect(201, 20000));
                c.SendFrame("{\"Code\":102,\"Data\":{\"ID\":4711}}");
                JObject reply = c.Expect(202, 20000);
                Assert.NotNull(reply);
                Assert.Equal(4711, (long)reply["Data"]["ID"]);
                Assert.Equal(0, (int)reply["Data"]["Index"]);
                Assert.Equal(101, (int)reply["Data"]["Length"]);
                double[] trace = reply["Data"]["ReturnData"][0]["FrameData"].ToObject<double[]>();
                Assert.Equal(101, trace.Length);
                // The trace is the sweep's, not the empty client buffer.
                Assert.Contains(trace, v => v != 0);
            }
        }

        [Fact]
        public void Data_WithoutABody_StillSweeps_AndKeepsTheStampOfTheEarlierRequest()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            using (var c = new FrameClient())
            {
                c.SendFrame(SetJson);
                Assert.NotNull(c.Expect(201, 20000));
                c.SendFrame("{\"Code\":102,\"Data\":{\"ID\":815}}");
                Assert.NotNull(c.Expect(202, 20000));
                c.SendFrame("{\"Code\":102,\"Data\":null}");
                JObject reply = c.Expect(202, 20000);
                Assert.NotNull(reply);
                Assert.Equal(815, (long)reply["Data"]["ID"]);
                Assert.Equal(101, reply["Data"]["ReturnData"][0]["FrameData"].Count());
            }
        }
    }
}
