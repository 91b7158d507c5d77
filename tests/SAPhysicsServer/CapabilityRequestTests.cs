/*
 * Tests the SourceCapability request against a PhysicsServer that each test instance builds from a
 * builder table and stops in Dispose. The request is constructed through PhysicsRequestFactory,
 * processed, and the test waits for its Complete event before inspecting the args.
 */
using System;
using System.Collections;
using System.Threading;
using HADS;
using PelraRel.Physics;
using PelraRel.SAPhysics.HWCapability;
using PelraRel.SAPhysics.SourceCapability;
using Xunit;

namespace Tests.SAPhysicsServer
{
    /// <summary>
    /// The SourceCapability request, built by PhysicsRequestFactory over a
    /// running PhysicsServer whose builders include its own.
    /// </summary>
    [Collection("Shared hardware state")]
    public class CapabilityRequestTests : IDisposable
    {
        // The server needs an "Alignment" builder to build its alignments list.
        private class NoAlignments : PhysicsAlignmentAlgorithmBuilder
        {
            /// <summary>
            /// Every construction method returns null and both lists are empty, so the server has
            /// an "Alignment" entry with nothing to run.
            /// </summary>
            public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server, string s) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, string s, Hashtable args) { return null; }
            public override ArrayList GroupsList { get { return new ArrayList(); } }
            public override Hashtable AlignmentsHT { get { return new Hashtable(); } }
        }

        private readonly PhysicsServer m_Server;
        private readonly PhysicsRequestFactory m_Factory;

        public CapabilityRequestTests()
        {
            m_Server = new PhysicsServer(new Hashtable
            {
                { "Alignment", new NoAlignments() },
                { "HWCapability", new HWCapabilityAlgorithmBuilder() },
                { "SourceCapability", new SourceCapabilityAlgorithmBuilder() },
            });
            // Init runs before the factory is created, and Dispose stops the server after each
            // test.
            m_Server.Init();
            m_Factory = new PhysicsRequestFactory(m_Server);
        }

        public void Dispose()
        {
            m_Server.Stop();
        }

        /// <summary>Processes the request and waits for the args its Complete event brings.</summary>
        private static T Run<T>(IPhysicsRequest request, Action<Action<object>> subscribe) where T : class
        {
            // The handler may fire on another thread; the event lets this thread block until args
            // has been stored.
            ManualResetEvent completed = new ManualResetEvent(false);
            object args = null;
            // The caller attaches a handler of the event's own delegate type and forwards its args
            // to this callback.
            subscribe(e => { args = e; completed.Set(); });
            request.Process();
            // Gives up after 10 seconds with a message instead of hanging the test run.
            Assert.True(completed.WaitOne(10000), "no Complete event");
            return Assert.IsType<T>(args);
        }

        [Fact]
        public void SourceCapabilityReportsThatNoSourceIsConnected()
        {
            SourceCapabilityRequest request = (SourceCapabilityRequest)m_Factory.ConstructRequest("SourceCapability");
            // With no source selected, the result is expected to carry a "no external source is
            // connected" text and a maximum frequency of 0.
            request.SelectedSource = null;
            var result = Run<PelraRel.SAPhysics.SourceCapability.CompleteEventArgs>(request,
                done => request.Complete += (s, e) => done(e));

            Assert.Contains(result.ResultInformation, i => i.OptionalText != null && i.OptionalText.Contains("no external source is connected"));
            Assert.Equal(0.0, result.FrequencyMaximum);
        }
    }
}
