using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CompatibleSources
{
    /// <summary>
    /// Builds the CompatibleSourcesAlgorithm; each call returns a new instance.
    /// </summary>
    [Request("CompatibleSources")]
    public class CompatibleSourcesAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new CompatibleSourcesAlgorithm(server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            // args is ignored.
            return new CompatibleSourcesAlgorithm(server);
        }
    }
}
