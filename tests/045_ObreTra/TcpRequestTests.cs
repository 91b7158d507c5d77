using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;
using ObreTra.Manager;
using Xunit;

namespace Tests.ObreTra045
{
    /// <summary>
    /// Framed JSON requests sent with a real TCP client to the program's own TcpServerManager
    /// (frame: "@CPA-FRAME#" + 9-digit ASCII JSON length + JSON). The port is the TcpServerPort
    /// setting (tests/App.config); IsUsed=0 makes the replies go over TCP.
    /// </summary>
    [Collection("Shared hardware state")]
    public class TcpRequestTests
    {
        static readonly int Port = StartServer();

        static int StartServer()
        {
            TcpServerManager.GetInstance().Start();
            return Convert.ToInt32(LocalConfigManager.GetAppSettingValue("TcpServerPort"));
        }

        static string Frame(string json) => "@CPA-FRAME#" + json.Length.ToString("D9") + json;

        sealed class Client : IDisposable
        {
            readonly TcpClient tcp = new TcpClient();
            readonly List<byte> buffer = new List<byte>();

            public Client()
            {
                tcp.Connect("127.0.0.1", Port);
            }

            /// <summary>The key the server gives this client ("ip:port").</summary>
            public string Address => tcp.Client.LocalEndPoint.ToString();

            public void Send(string raw)
            {
                byte[] b = Encoding.ASCII.GetBytes(raw);
                tcp.Client.Send(b);
            }

            /// <summary>Next whole frame's JSON, or null when none comes within the time.</summary>
            public JObject Next(int ms)
            {
                DateTime end = DateTime.UtcNow.AddMilliseconds(ms);
                while (true)
                {
                    if (buffer.Count >= 20)
                    {
                        Assert.Equal("@CPA-FRAME#", Encoding.ASCII.GetString(buffer.Take(11).ToArray()));
                        int n = int.Parse(Encoding.ASCII.GetString(buffer.Skip(11).Take(9).ToArray()));
                        if (buffer.Count >= 20 + n)
                        {
                            string json = Encoding.ASCII.GetString(buffer.Skip(20).Take(n).ToArray());
                            buffer.RemoveRange(0, 20 + n);
                            return JObject.Parse(json);
                        }
                    }
                    int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0 || !tcp.Client.Poll(left * 1000, SelectMode.SelectRead)) return null;
                    byte[] chunk = new byte[4096];
                    int count = tcp.Client.Receive(chunk);
                    if (count == 0) return null;
                    buffer.AddRange(chunk.Take(count));
                }
            }

            /// <summary>First frame with the code within the time (other frames are skipped), or null.</summary>
            public JObject Expect(int code, int ms)
            {
                DateTime end = DateTime.UtcNow.AddMilliseconds(ms);
                JObject f;
                while ((f = Next(Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds))) != null)
                {
                    if ((int)f["Code"] == code) return f;
                }
                return null;
            }

            /// <summary>Codes of every frame except the status broadcast (401) within the time.</summary>
            public List<int> OtherCodes(int ms)
            {
                var codes = new List<int>();
                DateTime end = DateTime.UtcNow.AddMilliseconds(ms);
                JObject f;
                while ((f = Next(Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds))) != null)
                {
                    if ((int)f["Code"] != 401) codes.Add((int)f["Code"]);
                }
                return codes;
            }

            public void Dispose() => tcp.Close();
        }

        [Fact]
        public void HeartBeat_IsAnsweredWith200AndNoData()
        {
            Assert.NotEqual(0, Port);
            using (var c = new Client())
            {
                c.Send(Frame("{\"Code\":100,\"Data\":null}"));
                JObject reply = c.Expect(200, 5000);
                Assert.NotNull(reply);
                Assert.Equal(JTokenType.Null, reply["Data"].Type);
            }
        }

        [Fact]
        public void Status_IsAnsweredWith401CarryingTheCurrentStatusAndTemperatures()
        {
            DataManager data = DataManager.GetInstance();
            Assert.False(data.IsSharedMemory);
            double[] saved = data.CPATemperature;
            try
            {
                using (var c = new Client())
                {
                    // On connect the server broadcasts the status once.
                    Assert.NotNull(c.Expect(401, 5000));
                    data.CPATemperature = new[] { 25.5, 31.25, 40.0 };
                    c.OtherCodes(200);
                    c.Send(Frame("{\"Code\":301,\"Data\":null}"));
                    JObject reply = c.Expect(401, 2000);
                    Assert.NotNull(reply);
                    Assert.Equal(data.CpaStatus, (int)reply["Data"]["Status"]);
                    Assert.Equal(data.CPATemperature, reply["Data"]["Temperature"].ToObject<double[]>());
                }
            }
            finally
            {
                data.CPATemperature = saved;
            }
        }

        [Fact]
        public void WrongHeader_GetsNoAnswer_AndItsBytesStayBufferedSoLaterFramesAreNotRead()
        {
            TcpServerManager server = TcpServerManager.GetInstance();
            using (var c = new Client())
            {
                string bad = "#XYZ-FRAME#000000024{\"Code\":100,\"Data\":null}";
                c.Send(bad);
                Assert.Empty(c.OtherCodes(1500));
                Assert.True(server.dic.TryGetValue(c.Address, out byte[] kept));
                Assert.Equal(bad, Encoding.ASCII.GetString(kept));
                // The bad bytes stay at the head of the client's buffer, so a good heartbeat after them is not answered.
                c.Send(Frame("{\"Code\":100,\"Data\":null}"));
                Assert.Empty(c.OtherCodes(1500));
            }
        }

        [Fact]
        public void LengthShorterThanTheJson_CutsTheJson_AndIsAnsweredWith504()
        {
            using (var c = new Client())
            {
                c.Send("@CPA-FRAME#000000020{\"Code\":100,\"Data\":null}");
                Assert.Equal(new List<int> { 504 }, c.OtherCodes(2000));
            }
        }

        [Fact]
        public void LengthLongerThanTheData_WaitsForTheRest_ThenAnswers()
        {
            using (var c = new Client())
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
            using (var c = new Client())
            {
                // Code defaults to 0, which names no request: the handler lookup throws and the server answers 501.
                c.Send(Frame("{\"Data\":null}"));
                Assert.Equal(new List<int> { 501 }, c.OtherCodes(2000));
            }
        }
    }
}
