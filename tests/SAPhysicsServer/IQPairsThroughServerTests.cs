/*
 * Runs IQ pairs captures end to end through a server built by ServerConstruction on simulated
 * hardware. Each test writes a minimal hardware description into its own temporary directory,
 * prepares the capability table, points the registry values at that directory, builds and
 * initialises the server, and processes one IQPairsRequest whose point count is derived from the
 * acquisition time. The finally block clears the registry values so later tests do not pick up
 * this directory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ServerConstruction;
using Xunit;

namespace Tests.SAPhysicsServer
{
    /// <summary>
    /// Needs the MariaDB of .ci/run, as SweptBucketsThroughServerTests (whose hardware
    /// description and registry helpers it shares).
    /// </summary>
    [Collection("Shared hardware state")]
    public class IQPairsThroughServerTests
    {
        [Fact]
        public void IQPairsRequestThroughTheConstructedServerDeliversThePairsOfItsAcquisitionTime()
        {
            // A new GUID in the name keeps each run's hardware description apart from earlier
            // ones.
            string dir = Path.Combine(Path.GetTempPath(), "IQPairs026_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir + "KeyXml");
            File.WriteAllText(dir + "PhysicsHdw.Genova.xml",
                "<Physics><HardwareManager /><Keys><Key><Name>GenovaBase</Name><DefinitionFile>Genova.xml</DefinitionFile></Key></Keys></Physics>");
            File.WriteAllText(Path.Combine(dir + "KeyXml", "Genova.xml"), SweptBucketsThroughServerTests.KeyDefinitions);
            File.WriteAllText(dir + "simulatedDevices.Genova.xml", "<devices />");
            File.WriteAllText(dir + "GenovaHardwareDiscoveryManager.xml", "<GenovaHardwareDiscoveryManager />");
            SweptBucketsThroughServerTests.PrepareHwCapabilitiesTable();
            // Simulated hardware: the pairs come from the virtual instrument.
            SweptBucketsThroughServerTests.SetRegistryValues(new Hashtable { { "HardwarePath", dir }, { "SimulatedHardware", "1" } });
            try
            {
                // As CPAAnalyzer.StartHads builds it.
                PhysicsServer server = (PhysicsServer)new ServerConstruction().Construct(dir, "CPA", "Genova", new string[0], "",
                    new List<ConstructionSpecifier>(), 0);
                server.Init();

                // As CPAAnalyzerIQManager sets it up: points driven by the acquisition time, floats.
                IQPairsRequest request = (IQPairsRequest)new PhysicsRequestFactory(server).ConstructRequest("IQPairs");
                request.CenterFrequency = 1e9;
                request.IFBW = 1e6;
                request.AcquisitionTime = 1e-3;
                // Zero points lets the acquisition time decide the count: with a sample interval
                // of 1e-6 s, 1e-3 s gives Math.Round(1000) = 1000 points.
                request.AcquisitionPoints = 0;
                request.DataFormat = DataFormat.Float;
                request.DataSourceSimulationType = PelraRel.Physics.DataSource.SimulationType.CW;

                CompleteEventArgs preview = request.PreviewSettings();
                // The preview's sample interval has to be positive, and its sample rate must be at
                // least the actual IF bandwidth.
                Assert.True(preview.SampleInterval > 0 && 1.0 / preview.SampleInterval >= preview.ActualIFBW);

                ManualResetEvent completed = new ManualResetEvent(false);
                CompleteEventArgs result = null;
                request.Complete += EventShim.Create((sender, e) => { result = e as CompleteEventArgs; completed.Set(); });
                request.Process();

                Assert.True(completed.WaitOne(30000));
                // The processed result is expected to keep the interval the preview reported.
                Assert.Equal(preview.SampleInterval, result.SampleInterval);
                Assert.Equal((int)Math.Round(1e-3 / result.SampleInterval), result.AcquisitionPoints);
                // The floats are interleaved I, Q pairs, so 1000 points take 2000 values.
                Assert.Equal(2 * result.AcquisitionPoints, result.DataFloat.Length);
                // The virtual instrument's CW levels lie within -50 +/- 10 dBm.
                for (int i = 0; i < result.AcquisitionPoints; i++)
                {
                    double I = result.DataFloat[2 * i], Q = result.DataFloat[2 * i + 1];
                    // Each pair's level, computed by this expression, must fall within 10 of -50,
                    // with 0.01 of slack at each end.
                    Assert.InRange(10 * Math.Log10(I * I + Q * Q) + 10, -60.01, -39.99);
                }
            }
            finally
            {
                // An empty table resets the registry values set above, even when the capture
                // fails.
                SweptBucketsThroughServerTests.SetRegistryValues(new Hashtable());
            }
        }

        [Fact]
        public void IQPairsOfASimulatedPulseShorterThanTenMicrosecondsArrive()
        {
            string dir = Path.Combine(Path.GetTempPath(), "IQPairs026_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir + "KeyXml");
            File.WriteAllText(dir + "PhysicsHdw.Genova.xml",
                "<Physics><HardwareManager /><Keys><Key><Name>GenovaBase</Name><DefinitionFile>Genova.xml</DefinitionFile></Key></Keys></Physics>");
            File.WriteAllText(Path.Combine(dir + "KeyXml", "Genova.xml"), SweptBucketsThroughServerTests.KeyDefinitions);
            File.WriteAllText(dir + "simulatedDevices.Genova.xml", "<devices />");
            File.WriteAllText(dir + "GenovaHardwareDiscoveryManager.xml", "<GenovaHardwareDiscoveryManager />");
            SweptBucketsThroughServerTests.PrepareHwCapabilitiesTable();
            SweptBucketsThroughServerTests.SetRegistryValues(new Hashtable { { "HardwarePath", dir }, { "SimulatedHardware", "1" } });
            try
            {
                PhysicsServer server = (PhysicsServer)new ServerConstruction().Construct(dir, "CPA", "Genova", new string[0], "",
                    new List<ConstructionSpecifier>(), 0);
                server.Init();

                IQPairsRequest request = (IQPairsRequest)new PhysicsRequestFactory(server).ConstructRequest("IQPairs");
                request.CenterFrequency = 1e9;
                request.IFBW = 1e6;
                // 5e-6 s is below the 1e-5 bound that ActualAcqTime is checked against.
                request.AcquisitionTime = 5e-6;
                request.AcquisitionPoints = 0;
                request.DataFormat = DataFormat.Float;
                request.DataSourceSimulationType = PelraRel.Physics.DataSource.SimulationType.Pulse;

                ManualResetEvent completed = new ManualResetEvent(false);
                CompleteEventArgs result = null;
                request.Complete += EventShim.Create((sender, e) => { result = e as CompleteEventArgs; completed.Set(); });
                request.Process();

                Assert.True(completed.WaitOne(30000));
                Assert.True(result.ActualAcqTime < 1e-5);
                Assert.Equal(2 * result.AcquisitionPoints, result.DataFloat.Length);
                // The pulse levels are -10 and -60 dBm.
                for (int i = 0; i < result.AcquisitionPoints; i++)
                {
                    double I = result.DataFloat[2 * i], Q = result.DataFloat[2 * i + 1];
                    double level = 10 * Math.Log10(I * I + Q * Q) + 10;
                    // Every sample must sit within 0.01 of one of the two pulse levels; the
                    // failing level is passed as the assertion message.
                    Assert.True(Math.Abs(level + 10) < 0.01 || Math.Abs(level + 60) < 0.01, level.ToString());
                }
            }
            finally
            {
                SweptBucketsThroughServerTests.SetRegistryValues(new Hashtable());
            }
        }
    }
}
