using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using HADS;
using MySql.Data.MySqlClient;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.ServerConstruction;
using PelraRel.SAPhysics.SweptBuckets;
using Xunit;

namespace Tests.SAPhysicsServer
{
    /// <summary>
    /// Needs the MariaDB of .ci/run: PathModelOptions.Init writes the HWCapabilities cal file
    /// (listed in AlignData/AlignData.xml beside the tests).
    /// </summary>
    [Collection("Shared hardware state")]
    public class SweptBucketsThroughServerTests
    {
        // The hardware objects the signal path role needs (FESignalRoute, AifSignalRoute,
        // FrequencyReference, CalSignals, TriggerOutManager, Synthesizer), the preselector, the
        // bucket generator of the sweep and the option map, under the names they are looked up by. The
        // synthesizer names its band-break cal file as the shipped description does: the first synthesizer
        // bound in the process subscribes the band tables all synthesizers share.
        internal const string KeyDefinitions =
            "<HardwareBuilder><GenovaBase>" +
            "<OptionMap><Name>OptionMap</Name></OptionMap>" +
            "<SacqToronadoBucketGenerator><Name>SacqBucketGenerator</Name></SacqToronadoBucketGenerator>" +
            "<VCOSynthesizer><Name>Synthesizer</Name><NarrowIFBandBreaksCalFile>VCONarrowIFBandBreaks</NarrowIFBandBreaksCalFile></VCOSynthesizer>" +
            "<SAFecSignalRoute><Name>FESignalRoute</Name></SAFecSignalRoute>" +
            "<SAAifSignalRoute><Name>AifSignalRoute</Name></SAAifSignalRoute>" +
            "<GenovaFrequencyReferenceP2><Name>FrequencyReference</Name></GenovaFrequencyReferenceP2>" +
            "<CalSignals><Name>CalSignals</Name></CalSignals>" +
            "<TriggerOutManager><Name>TriggerOutManager</Name></TriggerOutManager>" +
            "<uWaveYtf><Name>Preselector</Name></uWaveYtf>" +
            "</GenovaBase></HardwareBuilder>";

        /// <summary>The registry values the library reads, through a fresh RegistryAccess cache.</summary>
        internal static void SetRegistryValues(Hashtable values)
        {
            RegistryAccess access = new RegistryAccess();
            typeof(RegistryAccess).GetField("m_saPhysicsRegKeys", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(access, values);
            typeof(RegistryAccess).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, access);
        }

        /// <summary>The HWCapabilities table in the columns of its row (index "Default").</summary>
        internal static void PrepareHwCapabilitiesTable()
        {
            List<string> columns = new List<string> { "`Index` VARCHAR(255) NOT NULL PRIMARY KEY" };
            foreach (PropertyInfo column in typeof(HwCapabilitiesCalFile.HwCapabilitiesRow).GetProperties())
            {
                if (column.CanWrite)
                    columns.Add("`" + column.Name + "` " + (column.PropertyType == typeof(double) ? "DOUBLE" : column.PropertyType == typeof(bool) ? "TINYINT(1)" : "INT") + " NOT NULL");
            }
            using (MySqlConnection connection = new MySqlConnection(AlignDataFactory.MainDataConnectionString))
            {
                connection.Open();
                new MySqlCommand("CREATE TABLE IF NOT EXISTS `HWCapabilities` (" + string.Join(", ", columns) + ")", connection).ExecuteNonQuery();
            }
        }

        [Fact]
        public void SweptBucketsRequestThroughTheConstructedServerCompletes()
        {
            string dir = Path.Combine(Path.GetTempPath(), "SweptBuckets026_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir + "KeyXml");
            File.WriteAllText(dir + "PhysicsHdw.Genova.xml",
                "<Physics><HardwareManager /><Keys><Key><Name>GenovaBase</Name><DefinitionFile>Genova.xml</DefinitionFile></Key></Keys></Physics>");
            File.WriteAllText(Path.Combine(dir + "KeyXml", "Genova.xml"), KeyDefinitions);
            File.WriteAllText(dir + "simulatedDevices.Genova.xml", "<devices />");
            File.WriteAllText(dir + "GenovaHardwareDiscoveryManager.xml", "<GenovaHardwareDiscoveryManager />");
            PrepareHwCapabilitiesTable();
            // The sweep runs on the simulated hardware: the swept buckets algorithm then takes its
            // trace from the virtual instrument.
            SetRegistryValues(new Hashtable { { "HardwarePath", dir }, { "SimulatedHardware", "1" } });
            try
            {
                // As CPAAnalyzer.StartHads builds it.
                ServerConstruction construction = new ServerConstruction();
                PhysicsServer server = (PhysicsServer)construction.Construct(dir, "CPA", "Genova", new string[0], "",
                    new List<ConstructionSpecifier>(), 0);
                server.Init();
                Assert.True(Roles.SignalPathRole.Instance.ValidHardware);

                SweptBucketsRequest request = (SweptBucketsRequest)new PhysicsRequestFactory(server).ConstructRequest("SweptBuckets");
                request.CenterFrequency = 1e9;
                request.Span = 10e6;
                request.ResolutionBW = 100e3;
                request.SweepTime = 0.01;
                request.DataAmount = 101;
                request.NumDetectors = 1;
                request.DataSourceSimulationType = PelraRel.Physics.DataSource.SimulationType.CW;

                ManualResetEvent completed = new ManualResetEvent(false);
                double[] trace = null;
                object completeArgs = null;
                request.NewData += EventShim.Create((NewDataEventHandler)((sender, e) => trace = ((NewDataEventArgs)e).Data1));
                request.Complete += EventShim.Create((PelraRel.SAPhysics.SweptBuckets.CompleteEventHandler)((sender, e) => { completeArgs = e; completed.Set(); }));
                request.Process();

                Assert.True(completed.WaitOne(30000));
                Assert.IsType<PelraRel.SAPhysics.SweptBuckets.CompleteEventArgs>(completeArgs);
                Assert.Equal(101, trace.Length);
            }
            finally
            {
                SetRegistryValues(new Hashtable());
            }
        }

        /// <summary>
        /// The real (not simulated) path over the program's shipped hardware description
        /// (Basicsconfig/HardwareInfo beside the tests) and the Cypress USB stand-in: the sweep path's
        /// objects bind to their latch maps, the synthesizer's band tables reach it from the cal files,
        /// the role programs the LO, and the bucket generator triggers, captures and reads the buckets
        /// from the device, so the request gets its trace and its complete event.
        /// </summary>
        [Fact]
        public void SweptBucketsRequestOnTheRealPathThroughTheStandInDeviceCompletes()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Basicsconfig", "HardwareInfo") + Path.DirectorySeparatorChar;
            PrepareHwCapabilitiesTable();
            SetRegistryValues(new Hashtable { { "HardwarePath", dir } });
            try
            {
                ServerConstruction construction = new ServerConstruction();
                PhysicsServer server = (PhysicsServer)construction.Construct(dir, "CPA", "Genova", new string[0], "",
                    new List<ConstructionSpecifier>(), 0);
                server.Init();
                Assert.True(Roles.SignalPathRole.Instance.ValidHardware);

                SweptBucketsRequest request = (SweptBucketsRequest)new PhysicsRequestFactory(server).ConstructRequest("SweptBuckets");
                request.CenterFrequency = 1e9;
                request.Span = 10e6;
                request.ResolutionBW = 100e3;
                request.SweepTime = 0.01;
                request.DataAmount = 101;
                request.NumDetectors = 1;

                ManualResetEvent completed = new ManualResetEvent(false);
                double[] trace = null;
                request.NewData += EventShim.Create((NewDataEventHandler)((sender, e) => trace = ((NewDataEventArgs)e).Data1));
                request.Complete += EventShim.Create((PelraRel.SAPhysics.SweptBuckets.CompleteEventHandler)((sender, e) => completed.Set()));
                request.Process();

                Assert.True(completed.WaitOne(30000));
                Assert.NotNull(trace);
                Assert.Equal(101, trace.Length);
                Assert.All(trace, point => Assert.False(double.IsNaN(point)));
            }
            finally
            {
                SetRegistryValues(new Hashtable());
            }
        }
    }
}
