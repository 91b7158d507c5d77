using System;
using Newtonsoft.Json.Linq;
using PelraRel.Physics;
using Xunit;

namespace Tests.ObreTra
{
    /// <summary>
    /// IQ set (103) and IQ data (104) requests through TcpServerManager to the analyzer that the
    /// program brings up (ProgramFixture), on the real path over the device stand-in (no
    /// SimulatedHardware). The stand-in's capture memory holds zero samples (no signal input), so
    /// the pairs' levels are not asserted, only their count and the request's ID.
    /// </summary>
    [Collection("Shared hardware state")]
    public class IQRequestTests
    {
        static string IQSet(double ifbw, int points) =>
            "{\"Code\":103,\"Data\":{\"Common\":{\"CenterFreq\":1000000000.0,\"IFBW\":" + ifbw + ",\"SamplingTime\":0.001,\"SamplingCount\":" + points +
            "},\"Trigger\":{},\"Signal\":{}}}";

        [Fact]
        public void IQSet_IsAnsweredWith203CarryingThePreviewOfTheRequestedBandwidth()
        {
            // The preview runs on the program's hardware objects (the IQ generator's digital IF).
            Assert.NotNull(ProgramFixture.Analyzer);
            using (var c = new FrameClient())
            {
                c.SendFrame(IQSet(100e3, 0));
                JObject reply = c.Expect(203, 20000);
                Assert.NotNull(reply);
                Assert.Equal(100e3, (double)reply["Data"]["ActualIFBW"]);
                double interval = (double)reply["Data"]["SampleInterval"];
                Assert.True(interval > 0 && 1.0 / interval >= 100e3);
            }
        }

        [Fact]
        public void IQData_IsAnsweredWith204CarryingTheRequestedNumberOfPairs()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            using (var c = new FrameClient())
            {
                c.SendFrame(IQSet(1e6, 500));
                JObject preview = c.Expect(203, 20000);
                Assert.NotNull(preview);
                c.SendFrame("{\"Code\":104,\"Data\":{\"ID\":77}}");
                JObject reply = c.Expect(204, 20000);
                Assert.NotNull(reply);
                JToken data = reply["Data"];
                Assert.Equal(77, (long)data["ID"]);
                Assert.Equal(500, (int)data["Length"]);
                Assert.Equal(500, ((JArray)data["IData"]).Count);
                Assert.Equal(500, ((JArray)data["QData"]).Count);
                Assert.Equal((double)preview["Data"]["SampleInterval"], (double)data["SampleInterval"]);
                Assert.Equal(500 * (double)data["SampleInterval"], (double)data["ActualAcqTime"], 12);
            }
        }
    }
}
