/*
 * Tests that a CompatibleSources request validating a VISA address reports the approved source
 * found there. The test attaches a simulated instrument at a TCPIP address on the local host that
 * answers with the first approved source's manufacturer and model, runs the request on a server
 * holding only a placeholder alignment builder and the CompatibleSources builder, and checks the
 * single source that comes back. The finally block stops the server and detaches the instrument,
 * even when an assertion fails.
 */
using System;
using System.Collections;
using System.Net;
using System.Threading;
using Ivi.Visa.Interop;
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.CompatibleSources;
using PelraRel.SAPhysics.ExternalSourceDriver;
using Xunit;

namespace Tests.SAPhysicsServer
{
    /// <summary>
    /// The CompatibleSources request (the compatible-sources test controls' request), built by
    /// PhysicsRequestFactory over a running PhysicsServer, finds an approved source on the VISA bus.
    /// </summary>
    [Collection("Shared hardware state")]
    public class CompatibleSourcesRequestTests
    {
        private class NoAlignments : PhysicsAlignmentAlgorithmBuilder
        {
            /// <summary>
            /// Stands in for the "Alignment" entry the server expects, returning null from every
            /// construction method and empty collections from both lists.
            /// </summary>
            public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server, string s) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, string s, Hashtable args) { return null; }
            public override ArrayList GroupsList { get { return new ArrayList(); } }
            public override Hashtable AlignmentsHT { get { return new Hashtable(); } }
        }

        [Fact]
        public void ValidateVisaAddressListsTheApprovedSourceThere()
        {
            // The approved-sources list is read once from the physics path; the driver tests' one
            // entry is written there when no list is present.
            Tests.ExternalSource.EsgPsgMxgSourceDriverTests.EnsureApprovedSources();
            CompatibleSource approved = SourceInfoUtility.AllCompatibleSources[0];
            string address = "TCPIP0::" + Dns.GetHostName() + "::inst7::INSTR";
            // The reply is manufacturer, model, serial number and version separated by commas; the
            // test later expects the serial number "EX00012345" from it.
            SimulatedInstrument.Attach(address, approved.Manufacturer + "," + approved.Model + ",EX00012345,1.0", "");

            PhysicsServer server = new PhysicsServer(new Hashtable
            {
                { "Alignment", new NoAlignments() },
                { "CompatibleSources", new CompatibleSourcesAlgorithmBuilder() },
            });
            server.Init();
            try
            {
                CompatibleSourcesRequest request = (CompatibleSourcesRequest)new PhysicsRequestFactory(server).ConstructRequest("CompatibleSources");
                request.RequestType = CompatibleSourcesRequestType.ValidateVisaAddress;
                request.VisaAddress = address;
                ManualResetEvent completed = new ManualResetEvent(false);
                CompleteEventArgs result = null;
                request.Complete += (s, e) => { result = e as CompleteEventArgs; completed.Set(); };
                // Process returns before the event fires, so the wait below is what orders the
                // assertions after the result.
                request.Process();

                Assert.True(completed.WaitOne(10000), "no Complete event");
                // Assert.Single fails if the address yields no source or more than one.
                CompatibleSource source = Assert.Single(result.CompatibleSources);
                Assert.Equal(approved.Model, source.Model);
                Assert.Equal("EX00012345", source.SerialNumber);
                Assert.Equal(address, source.VisaAddress);
            }
            finally
            {
                server.Stop();
                SimulatedInstrument.Detach(address);
            }
        }
    }
}
