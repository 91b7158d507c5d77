/*
 * Sends the limit (105) and version (107) requests to the program's analyzer as framed JSON, and
 * checks each reply against values read directly from the same hardware objects. Reading
 * ProgramFixture.Analyzer first starts the analyzer, and rebuilds the program's hardware if other
 * tests replaced it, so the later lookups see the program's objects.
 */
using System;
using System.Linq;
using HADS;
using Newtonsoft.Json.Linq;
using ObreTra.Device.CPAAnalyzer;
using Xunit;

namespace Tests.ObreTra
{
    /// <summary>
    /// Requests answered from the analyzer that the program brings up (ProgramFixture), through
    /// TcpServerManager.
    /// </summary>
    [Collection("Shared hardware state")]
    public class AnalyzerRequestTests
    {
        [Fact]
        public void Limit_IsAnsweredWith205CarryingTheLargestIQPointCountOfTheDigitalIFs()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            // Read after the Analyzer check, so that the hardware manager is the one the fixture
            // rebuilt.
            HWCapabilitiesContainer capabilities = (HWCapabilitiesContainer)HardwareFactory.Instance.HardwareManager.GetHardware("HWCapabilitiesContainer");
            Assert.NotNull(capabilities);
            // Max throws on an empty sequence, so at least one digital IF must exist; for IFs of
            // 4096 and 8192 points the reply must carry 8192.
            int expected = capabilities.GetDifCapabilitiesContainers().Max(d => d.MaxIQPoints);
            Assert.True(expected > 0);
            using (var c = new FrameClient())
            {
                c.SendFrame("{\"Code\":105,\"Data\":null}");
                // Expect skips other frames, such as status broadcasts, and returns null if no 205
                // comes within 5 s.
                JObject reply = c.Expect(205, 5000);
                Assert.NotNull(reply);
                Assert.Equal(expected, (int)reply["Data"]["MaxIQPoint"]);
            }
        }

        [Fact]
        public void Version_IsAnsweredWith206CarryingTheServerAndTheBoardHeaderOfTheDigitalIF()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            // The header the digital IF board's header latch gives (built from its FPGA version register):
            // "HWId,BoardRev,PartName,SerialNum,MaterialRev,OFRev,AssemblyName".
            Assert.True(HwMgr.HardwareManager.Instance.EeHeaderRead("DigitalIf.Header_0", out string header));
            // The split follows the header's order: index 1 is BoardRev, 2 PartName, 3 SerialNum
            // and 6 AssemblyName.
            string[] fields = header.Split(',');
            using (var c = new FrameClient())
            {
                c.SendFrame("{\"Code\":107,\"Data\":null}");
                JObject reply = c.Expect(206, 10000);
                Assert.NotNull(reply);
                JToken data = reply["Data"];
                Assert.Equal(typeof(VersionInfoManager).Assembly.GetName().Version.ToString(), (string)data["Server"]);
                Assert.Equal(VersionInfoManager.GetInstance().SerialNumber, (string)data["SN"]);
                // Assert.Single also requires exactly one board in the reply.
                JToken board = Assert.Single((JArray)data["Versions"]);
                Assert.Equal(fields[6], (string)board["AssemblyName"]);
                Assert.Equal(fields[2], (string)board["PartName"]);
                Assert.Equal(fields[3], (string)board["SerialNum"]);
                Assert.Equal(fields[1], (string)board["BoardRev"]);
            }
        }
    }
}
