using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using HADS;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using Newtonsoft.Json.Linq;
using PelraRel.Physics;
using PelraRel.SAPhysics.ServerConstruction;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.Manager;
using Tests.SAPhysicsServer;
using Xunit;

namespace Tests.ObreTra
{
    /// <summary>
    /// The program in the test process, for tests in [Collection("Shared hardware state")]:
    /// Port starts the program's TcpServerManager once; Analyzer brings up the analyzer once as
    /// Main.LoadAnalyzer does (over the shipped Basicsconfig/HardwareInfo; needs the MariaDB of
    /// .ci/run for the HWCapabilities cal file) and waits until its registrations have run.
    /// The TCP and remoting ports are free ones of this machine, so that test runs and running
    /// programs do not collide.
    /// </summary>
    public static class ProgramFixture
    {
        /// <summary>The errors the program logs (LogHelper, log4net), kept for the failure messages.</summary>
        static readonly MemoryAppender log = new MemoryAppender { Threshold = Level.Error };

        public static readonly int Port = StartServer();

        static CPAAnalyzer analyzer;
        static HADS.HardwareManager hardware;

        static int StartServer()
        {
            BasicConfigurator.Configure(log);
            SetAppSetting("TcpServerPort", FreePort().ToString());
            SetAppSetting("Port", FreePort().ToString());
            TcpServerManager.GetInstance().Start();
            return Convert.ToInt32(LocalConfigManager.GetAppSettingValue("TcpServerPort"));
        }

        /// <summary>
        /// Mono builds ConfigurationManager.AppSettings anew from its cached configuration at each read,
        /// so the value goes into that configuration.
        /// </summary>
        static void SetAppSetting(string key, string value)
        {
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Configuration config = (Configuration)system.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(system);
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// The analyzer, started on first use. Other tests of the collection construct their own
        /// hardware into the same singletons and reset the registry cache: each use puts the program's
        /// registry values back and, when the hardware was rebuilt meanwhile, builds the program's
        /// hardware again as CPAAnalyzer.CreatePhysics does.
        /// </summary>
        public static CPAAnalyzer Analyzer
        {
            get
            {
                lock (typeof(ProgramFixture))
                {
                    Assert.NotEqual(0, Port);
                    string hardwareInfo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Basicsconfig", "HardwareInfo") + Path.DirectorySeparatorChar;
                    SweptBucketsThroughServerTests.SetRegistryValues(new Hashtable { { "HardwarePath", hardwareInfo } });
                    if (analyzer == null)
                    {
                        SweptBucketsThroughServerTests.PrepareHwCapabilitiesTable();
                        // As Main.LoadAnalyzer: local, physics server built here, no JSON transport.
                        string hadshwpath = RegistryAccess.Instance.GetStringSAPhysicsRegistryValue("HardwarePath");
                        CPAAnalyzer started = new CPAAnalyzer(false, hadshwpath, "localHost", true, false);
                        Thread creation = (Thread)typeof(CPAAnalyzer).GetField("thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(started);
                        Assert.True(creation.Join(TimeSpan.FromMinutes(3)), "the analyzer's start did not end");
                        Assert.True(started == CPAAnalyzerManager.GetInstance().CPAAnalyzerDevice, "the analyzer's registrations did not run: " +
                            string.Join(Environment.NewLine, log.GetEvents().Select(e => e.RenderedMessage)));
                        analyzer = started;
                        hardware = HardwareFactory.Instance.HardwareManager;
                    }
                    else if (HardwareFactory.Instance.HardwareManager != hardware)
                    {
                        // CreatePhysics' options, sorted; "CPA" is of the family of its model number.
                        SAHardwareControlFactory.Instance.Construct(hardwareInfo, "CPA", "Genova", new[] { "526", "B25", "EP2", "P26", "PFR" }, 0);
                        hardware = HardwareFactory.Instance.HardwareManager;
                    }
                    return analyzer;
                }
            }
        }

        public static string Frame(string json) => "@CPA-FRAME#" + json.Length.ToString("D9") + json;

        /// <summary>
        /// Puts raw readings into the device registers of the description's three thermometers and returns
        /// their temperatures in the order the status lists them: ByfaThermometer first, the reading the
        /// radiated alignments follow (ThermometerSet.ThermometerNames.RfPreselectorFilterThermometer).
        /// </summary>
        public static double[] SetThermometerRegisters(uint byfa, uint aif, uint digitalIf)
        {
            HADS.HardwareManager hw = HardwareFactory.Instance.HardwareManager;
            var thermometers = new[] { "ByfaThermometer", "AifThermometer", "DigitalIfThermometer" }.Select(n => (Thermometer)hw.GetHardware(n)).ToArray();
            ((AnalogThermometer)thermometers[0]).TempDataLatch.Set(byfa, true);
            ((AifAnalogThermometer)thermometers[1]).TempDataLatch.Set(aif, true);
            ((DigitalThermometer)thermometers[2]).TempDataLatch.Set(digitalIf, true);
            return thermometers.Select(t => t.TemperatureReading).ToArray();
        }

        /// <summary>
        /// True once the program's status poll (PhysicsStatusManager, every 500 ms while no alignment runs, so
        /// after the start's power-up run) has gathered these temperatures.
        /// </summary>
        public static bool WaitForTemperatures(double[] temperatures)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(60);
            while (!temperatures.SequenceEqual(DataManager.GetInstance().CPATemperature ?? new double[0]) && DateTime.UtcNow < end)
                Thread.Sleep(100);
            return temperatures.SequenceEqual(DataManager.GetInstance().CPATemperature);
        }
    }

    /// <summary>A framed-JSON TCP client of the program's TcpServerManager (ProgramFixture.Port).</summary>
    public sealed class FrameClient : IDisposable
    {
        readonly TcpClient tcp = new TcpClient();
        readonly List<byte> buffer = new List<byte>();

        public FrameClient()
        {
            tcp.Connect("127.0.0.1", ProgramFixture.Port);
        }

        /// <summary>The key the server gives this client ("ip:port").</summary>
        public string Address => tcp.Client.LocalEndPoint.ToString();

        public void Send(string raw)
        {
            byte[] b = Encoding.ASCII.GetBytes(raw);
            tcp.Client.Send(b);
        }

        /// <summary>Sends the JSON in a frame.</summary>
        public void SendFrame(string json) => Send(ProgramFixture.Frame(json));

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
}
