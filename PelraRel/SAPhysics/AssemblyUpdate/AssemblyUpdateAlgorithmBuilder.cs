using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AssemblyUpdate
{
    /// <summary>
    /// Builds the AssemblyUpdateAlgorithm; each call returns a new instance.
    /// </summary>
    [Request("AssemblyUpdate")]
    public class AssemblyUpdateAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new AssemblyUpdateAlgorithm(server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            // args is ignored.
            return new AssemblyUpdateAlgorithm(server);
        }
    }
}
