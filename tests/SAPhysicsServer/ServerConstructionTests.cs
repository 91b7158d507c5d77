/*
 * Builds a throwaway hardware directory whose key definition adds a CalSignals object that
 * requires a board that is not there. It points the library's registry cache at that directory
 * with simulated hardware, then constructs a server the way the swept-buckets tests do. The test
 * checks that construction still returns a server that initialises, while the construction marks
 * the hardware unverified and names the failing object among its errors. The cache is emptied in
 * finally so that other tests in the shared collection do not inherit this path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PelraRel.Physics;
using PelraRel.SAPhysics.ServerConstruction;
using Tests.SAPhysicsServer;
using Xunit;

namespace Tests.SAPhysicsServer
{
    /// <summary>
    /// Needs the MariaDB of .ci/run, as SweptBucketsThroughServerTests (whose hardware
    /// description and registry helpers it shares).
    /// </summary>
    [Collection("Shared hardware state")]
    public class ServerConstructionTests
    {
        [Fact]
        public void HardwareThatFailsItsRequirementsStillGivesAServerThatReportsNoLocalHardware()
        {
            // A fresh Guid makes the directory unique per run, and the trailing separator is
            // needed because the following paths are joined with plain string concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "ServerConstruct028_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir + "KeyXml");
            File.WriteAllText(dir + "PhysicsHdw.Genova.xml",
                "<Physics><HardwareManager /><Keys><Key><Name>GenovaBase</Name><DefinitionFile>Genova.xml</DefinitionFile></Key></Keys></Physics>");
            // One object needs a board that is not installed: its verification fails.
            File.WriteAllText(Path.Combine(dir + "KeyXml", "Genova.xml"), SweptBucketsThroughServerTests.KeyDefinitions.Replace("</GenovaBase>",
                "<CalSignals><Name>MissingBoardCalSignals</Name><Requires>NoSuchBoard</Requires></CalSignals></GenovaBase>"));
            File.WriteAllText(dir + "simulatedDevices.Genova.xml", "<devices />");
            File.WriteAllText(dir + "GenovaHardwareDiscoveryManager.xml", "<GenovaHardwareDiscoveryManager />");
            // The HWCapabilities table has to exist in MariaDB before construction; the helper
            // only creates it if it is missing.
            SweptBucketsThroughServerTests.PrepareHwCapabilitiesTable();
            SweptBucketsThroughServerTests.SetRegistryValues(new Hashtable { { "HardwarePath", dir }, { "SimulatedHardware", "1" } });
            try
            {
                // As CPAAnalyzer.StartHads builds it: the server is served, and "No Local Hardware" shown.
                ServerConstruction construction = new ServerConstruction();
                // Same arguments as SweptBucketsThroughServerTests, so the only difference from
                // the passing construction is the extra object that needs the missing board.
                PhysicsServer server = (PhysicsServer)construction.Construct(dir, "CPA", "Genova", new string[0], "",
                    new List<ConstructionSpecifier>(), 0);

                Assert.NotNull(server);
                // Init must also succeed on unverified hardware, so the server can still be served
                // and report that it has no local hardware.
                server.Init();
                Assert.False(construction.HardwareVerified);
                Assert.Contains("MissingBoardCalSignals", construction.ConstructionErrors);
            }
            finally
            {
                // An empty Hashtable replaces the cache, so later tests see neither HardwarePath
                // nor SimulatedHardware.
                SweptBucketsThroughServerTests.SetRegistryValues(new Hashtable());
            }
        }
    }
}
