/*
 * Holds execution arguments built from physics parameters, plus a settable band lock that each
 * instance starts at -1.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics
{
    public class PhysicsFixedTunedInternalExecuteArguments : InternalExecuteArguments
    {
        public PhysicsFixedTunedInternalExecuteArguments(IPhysicsParameters paramsIn)
            : base (paramsIn)
        {
            BandLock = -1;
        }

        public int BandLock { get; set; }
    }
}
