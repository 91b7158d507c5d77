using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ResourceLock
{
    /// <summary>
    /// Builds the ResourceLockAlgorithm. The lock table lives in the resource manager, so every
    /// request may get its own instance.
    /// </summary>
    [Request("ResourceLock")]
    public class ResourceLockAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new ResourceLockAlgorithm(server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            // args is ignored.
            return new ResourceLockAlgorithm(server);
        }
    }
}
