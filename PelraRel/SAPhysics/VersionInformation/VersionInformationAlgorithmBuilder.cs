using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.VersionInformation
{
    /// <summary>
    /// Builds the VersionInformationAlgorithm; each call returns a new instance.
    /// </summary>
    [Request("VersionInformation")]
    public class VersionInformationAlgorithmBuilder : PhysicsAlgorithmBuilder
    {
        public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server)
        {
            return new VersionInformationAlgorithm(server);
        }

        public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args)
        {
            // args is ignored.
            return new VersionInformationAlgorithm(server);
        }
    }
}
