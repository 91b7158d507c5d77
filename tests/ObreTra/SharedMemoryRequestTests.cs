using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Linq;
using Newtonsoft.Json.Linq;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.Manager;
using ObreTra.Utils;
using Xunit;

namespace Tests.ObreTra
{
    /// <summary>
    /// Set/Data, Status and IQSet/IQData through TcpServerManager to the program's analyzer (ProgramFixture)
    /// with DataManager in shared-memory mode (IsUsed = 1). The test is the client: a second mapping
    /// of the block's file, where it writes the parameters and reads the results at DataManager's offsets.
    /// </summary>
    [Collection("Shared hardware state")]
    public class SharedMemoryRequestTests
    {
        static void AsClient(Action<MemoryMappedViewAccessor, FrameClient, DataManager> run)
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            SharedMemoryManager.GetInstance().Init();
            DataManager data = DataManager.GetInstance();
            data.IsSharedMemory = true;
            try
            {
                // No map name: Mono registers a named map once per process, and the program holds it.
                using (var file = MemoryMappedFile.CreateFromFile(Path.Combine(Path.GetTempPath(), SharedMemoryManager.MapName), FileMode.Open, null, 0, MemoryMappedFileAccess.ReadWrite))
                using (var block = file.CreateViewAccessor())
                using (var c = new FrameClient())
                {
                    run(block, c, data);
                }
            }
            finally
            {
                data.IsSharedMemory = false;
            }
        }

        static void Write<T>(MemoryMappedViewAccessor block, long position, T value) where T : struct
        {
            byte[] bytes = ByteUtil.StructToBytes(value);
            block.WriteArray(position, bytes, 0, bytes.Length);
        }

        [Fact]
        public void SetThenData_PutsTheTraceOfTheRequestedPointsIntoTheBlock()
        {
            AsClient((block, c, data) =>
            {
                // 10 MHz span at 1 GHz, RBW = VBW = 10 kHz, accuracy rule, one AutoPeak detector, 101 points.
                Write(block, data.SARequest, new SwParamInMemory { StartFrequency = 995e6, StopFrequency = 1005e6, SweepTime = 0.01, DataAmount = 101,
                    SweepTimeRule = 1, ResolutionBW = 10e3, VideoBW1 = 10e3, VideoBW2 = 10e3, VideoBW3 = 10e3, NumDetectors = 1, Detector1 = 4 });
                block.WriteArray(data.Data, new double[101 * 4], 0, 101 * 4);
                c.SendFrame("{\"Code\":101,\"Data\":null}");
                Assert.NotNull(c.Expect(201, 20000));
                Assert.Equal(1.056, block.ReadDouble(data.SAPreview + 16), 6);
                c.SendFrame("{\"Code\":102,\"Data\":{\"ID\":4711}}");
                JObject reply = c.Expect(202, 20000);
                Assert.NotNull(reply);
                Assert.Equal(101, (int)reply["Data"]["Length"]);
                // Four doubles a point, the detector's value in the first.
                double[] points = new double[101 * 4];
                block.ReadArray(data.Data, points, 0, points.Length);
                double[] trace = points.Where((v, i) => i % 4 == 0).ToArray();
                Assert.DoesNotContain(0.0, trace);
                Assert.Equal(reply["Data"]["ReturnData"][0]["FrameData"].ToObject<double[]>(), trace);
            });
        }

        [Fact]
        public void Status_PutsTheStatusAndTheTemperaturesOfTheThreeThermometersIntoTheBlock()
        {
            AsClient((block, c, data) =>
            {
                try
                {
                    double[] readings = ProgramFixture.SetThermometerRegisters(1024, 2048, 0x1940);
                    Assert.True(ProgramFixture.WaitForTemperatures(readings));
                    block.WriteArray(data.Status, new double[4], 0, 4);
                    c.SendFrame("{\"Code\":301,\"Data\":null}");
                    // No TCP reply on this path: the status block is written.
                    DateTime end = DateTime.UtcNow.AddSeconds(5);
                    while (block.ReadUInt32(data.Status) == 0 && DateTime.UtcNow < end)
                        System.Threading.Thread.Sleep(50);
                    Assert.Equal((uint)data.CpaStatus, block.ReadUInt32(data.Status));
                    double[] temperatures = new double[3];
                    block.ReadArray(data.Status + 8, temperatures, 0, 3);
                    Assert.Equal(readings, temperatures);
                }
                finally
                {
                    ProgramFixture.SetThermometerRegisters(0, 0, 0);
                }
            });
        }

        [Fact]
        public void IQSetThenIQData_PutsTheRequestedPairsIntoTheBlock()
        {
            AsClient((block, c, data) =>
            {
                // 500 pairs at 1 GHz, IF bandwidth 1 MHz, pre-filter auto, fixed-tune LO.
                Write(block, data.IQRequest, new IqReqInMemory { CenterFrequency = 1e9, AcquisitionPoints = 500, AcquisitionTime = 0.001, IFBW = 1e6,
                    PreFilterEnable = 2, LOMode = 1 });
                block.WriteArray(data.Data, Enumerable.Repeat(double.NaN, 1000).ToArray(), 0, 1000);
                c.SendFrame("{\"Code\":103,\"Data\":null}");
                Assert.NotNull(c.Expect(203, 20000));
                Assert.Equal(1e6, block.ReadDouble(data.IQPreview + 8));
                double interval = block.ReadDouble(data.IQPreview + 16);
                Assert.True(interval > 0 && 1.0 / interval >= 1e6);
                c.SendFrame("{\"Code\":104,\"Data\":{\"ID\":77}}");
                JObject reply = c.Expect(204, 20000);
                Assert.NotNull(reply);
                Assert.Equal(77, (long)reply["Data"]["ID"]);
                Assert.Equal(500, (int)reply["Data"]["Length"]);
                // I and Q of each pair, all 500 written over the marker.
                double[] pairs = new double[1000];
                block.ReadArray(data.Data, pairs, 0, pairs.Length);
                Assert.DoesNotContain(pairs, double.IsNaN);
            });
        }
    }
}
