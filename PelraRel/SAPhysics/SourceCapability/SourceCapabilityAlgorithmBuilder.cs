using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SourceCapability
{
    /// <summary>
    /// Builds the SourceCapabilityAlgorithm; each call returns a new instance.
    /// </summary>
    [Request("SourceCapability")]
    public class SourceCapabilityAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new SourceCapabilityAlgorithm(server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            // args is ignored.
            return new SourceCapabilityAlgorithm(server);
        }
    }
}
