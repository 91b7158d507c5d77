/*
 * Builder for the request name ParallelBatch, which PhysicsServer also registers itself; both
 * factory methods return a new ParallelBatchAlgorithm for the server and ignore args.
 */
namespace PelraRel.Physics.ParallelBatch
{
    [Request("ParallelBatch")]
    public class ParallelBatchAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new ParallelBatchAlgorithm(server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, System.Collections.Hashtable args)
        {
            return new ParallelBatchAlgorithm(server);
        }
    }
}
