using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.HWCapability
{
    /// <summary>
    /// Builds the HWCapabilityAlgorithm; the capabilities it reports are the process-wide hardware
    /// ones, so every request may get its own instance.
    /// </summary>
    [Request("HWCapability")]
    public class HWCapabilityAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new HWCapabilityAlgorithm(server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            // args is ignored.
            return new HWCapabilityAlgorithm(server);
        }
    }
}
