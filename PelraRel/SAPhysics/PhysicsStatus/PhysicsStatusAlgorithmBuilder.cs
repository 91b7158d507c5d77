using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{
    /// <summary>
    /// Builds the PhysicsStatusAlgorithm; the status it reports is the process-wide hardware
    /// status, so every request may get its own instance.
    /// </summary>
    [Request("PhysicsStatus")]
    public class PhysicsStatusAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new PhysicsStatusAlgorithm(server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            // args is ignored.
            return new PhysicsStatusAlgorithm(server);
        }
    }
}
