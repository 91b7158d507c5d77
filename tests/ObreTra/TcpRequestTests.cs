using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using ObreTra.Manager;
using Xunit;

namespace Tests.ObreTra
{
    /// <summary>
    /// Framed JSON requests sent with a real TCP client to the program's own TcpServerManager
    /// (frame: "@CPA-FRAME#" + 9-digit ASCII JSON length + JSON). The port is the TcpServerPort
    /// setting (a free port, ProgramFixture); IsUsed=0 (tests/App.config) makes the replies go over TCP.
    /// </summary>
    [Collection("Shared hardware state")]
    public class TcpRequestTests
    {
        static readonly int Port = ProgramFixture.Port;

        static string Frame(string json) => ProgramFixture.Frame(json);

        [Fact]
        public void HeartBeat_IsAnsweredWith200AndNoData()
        {
            Assert.NotEqual(0, Port);
            using (var c = new FrameClient())
            {
                c.Send(Frame("{\"Code\":100,\"Data\":null}"));
                JObject reply = c.Expect(200, 5000);
                Assert.NotNull(reply);
                Assert.Equal(JTokenType.Null, reply["Data"].Type);
            }
        }

        [Fact]
        public void Status_IsAnsweredWith401CarryingTheCurrentStatusAndTheTemperaturesOfTheThreeThermometers()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            DataManager data = DataManager.GetInstance();
            Assert.False(data.IsSharedMemory);
            try
            {
                double[] readings = ProgramFixture.SetThermometerRegisters(1024, 2048, 0x1940);
                Assert.Equal(new[] { 62.5, 125.0, 25.25 }, readings);
                Assert.True(ProgramFixture.WaitForTemperatures(readings), "gathered: " + string.Join(", ", data.CPATemperature));
                using (var c = new FrameClient())
                {
                    // On connect the server broadcasts the status once.
                    Assert.NotNull(c.Expect(401, 5000));
                    c.OtherCodes(200);
                    c.Send(Frame("{\"Code\":301,\"Data\":null}"));
                    JObject reply = c.Expect(401, 2000);
                    Assert.True(reply != null, "no 401 after 301; status " + data.CpaStatus);
                    Assert.Equal(data.CpaStatus, (int)reply["Data"]["Status"]);
                    Assert.Equal(readings, reply["Data"]["Temperature"].ToObject<double[]>());
                }
            }
            finally
            {
                ProgramFixture.SetThermometerRegisters(0, 0, 0);
            }
        }

        [Fact]
        public void WrongHeader_GetsNoAnswer_AndItsBytesStayBufferedSoLaterFramesAreNotRead()
        {
            TcpServerManager server = TcpServerManager.GetInstance();
            using (var c = new FrameClient())
            {
                string bad = "#XYZ-FRAME#000000024{\"Code\":100,\"Data\":null}";
                c.Send(bad);
                Assert.Empty(c.OtherCodes(1500));
                Assert.True(server.receiveBuffers.TryGetValue(c.Address, out byte[] kept));
                Assert.Equal(bad, Encoding.ASCII.GetString(kept));
                // The bad bytes stay at the head of the client's buffer, so a good heartbeat after them is not answered.
                c.Send(Frame("{\"Code\":100,\"Data\":null}"));
                Assert.Empty(c.OtherCodes(1500));
            }
        }

        [Fact]
        public void LengthShorterThanTheJson_CutsTheJson_AndIsAnsweredWith504()
        {
            using (var c = new FrameClient())
            {
                c.Send("@CPA-FRAME#000000020{\"Code\":100,\"Data\":null}");
                Assert.Equal(new List<int> { 504 }, c.OtherCodes(2000));
            }
        }

        [Fact]
        public void LengthLongerThanTheData_WaitsForTheRest_ThenAnswers()
        {
            using (var c = new FrameClient())
            {
                c.Send("@CPA-FRAME#000000030{\"Code\":100,\"Data\":null}");
                Assert.Empty(c.OtherCodes(1000));
                c.Send("      ");
                Assert.Equal(new List<int> { 200 }, c.OtherCodes(2000));
            }
        }

        [Fact]
        public void MissingCode_IsAnsweredWith501()
        {
            using (var c = new FrameClient())
            {
                // Code defaults to 0, which names no request: the handler lookup throws and the server answers 501.
                c.Send(Frame("{\"Data\":null}"));
                Assert.Equal(new List<int> { 501 }, c.OtherCodes(2000));
            }
        }

        [Fact]
        public void UnknownCode_IsAnsweredWith501_AndTheNextFrameIsAnswered()
        {
            using (var c = new FrameClient())
            {
                // The answered frame leaves the client's buffer, so the heartbeat after it is read.
                c.SendFrame("{\"Code\":999,\"Data\":null}");
                Assert.NotNull(c.Expect(501, 2000));
                c.SendFrame("{\"Code\":100,\"Data\":null}");
                Assert.Equal(new List<int> { 200 }, c.OtherCodes(2000));
            }
        }
    }
}
