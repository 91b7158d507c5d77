using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{
    /// <summary>
    /// Builds the FrequencyCountAlgorithm; each request gets its own instance.
    /// </summary>
    [Request("FrequencyCount")]
    public class FrequencyCountAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new FrequencyCountAlgorithm(server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            // args is ignored.
            return new FrequencyCountAlgorithm(server);
        }
    }
}
