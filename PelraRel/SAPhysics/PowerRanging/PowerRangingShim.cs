/*
 * Wraps a CompleteEventHandler by passing it to EventShim1.Create and returning the handler that
 * call builds.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.PowerAcquisition;

namespace PelraRel.SAPhysics.PowerRanging
{
    public class PowerRangingShim : PelraRel.Physics.PhysicsResultShim
    {
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return EventShim1.Create(target);
        }
    }
}
