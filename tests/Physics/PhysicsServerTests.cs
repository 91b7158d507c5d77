/*
 * Builds a PhysicsServer from a table of algorithm builders. It checks that the server creates the
 * Batch algorithm by name, and that Stop returns while the server's queue is paused.
 */
using System.Collections;
using System.Threading;
using PelraRel.Physics;
using PelraRel.Physics.Batch;
using Xunit;

namespace Tests.Physics
{
    public class PhysicsServerTests
    {
        // The server needs an "Alignment" builder to build its alignments list.
        private class NoAlignments : PhysicsAlignmentAlgorithmBuilder
        {
            /// <summary>
            /// Every construction returns null and both lists are empty, so the server gets its
            /// Alignment entry without any alignments.
            /// </summary>
            public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server, string s) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, string s, Hashtable args) { return null; }
            public override ArrayList GroupsList { get { return new ArrayList(); } }
            public override Hashtable AlignmentsHT { get { return new Hashtable(); } }
        }

        [Fact]
        public void ServerBuildsTheBatchAlgorithmAndNamesItsRequest()
        {
            var server = new PhysicsServer(new Hashtable { { "Alignment", new NoAlignments() } });
            // "Batch" yields a BatchAlgorithm whose request name maps back to "Batch", while an
            // unknown name yields null.
            IPhysicsAlgorithm batch = server.InitializeAlgorithm("Batch");
            Assert.IsType<BatchAlgorithm>(batch);
            Assert.Equal("Batch", server.GetRequestName(batch));
            Assert.Null(server.InitializeAlgorithm("NoSuchRequest"));
        }

        [Fact]
        public void StopWhilePausedEndsTheQueueWorker()
        {
            var server = new PhysicsServer(new Hashtable { { "Alignment", new NoAlignments() } });
            server.Init();
            server.PauseAndWait();
            // Stop runs on a background thread, so a hang fails the 10-second Join instead of
            // blocking the test run.
            var stopper = new Thread(server.Stop) { IsBackground = true };
            stopper.Start();
            Assert.True(stopper.Join(10000), "Stop hung on a paused queue");
        }
    }
}
