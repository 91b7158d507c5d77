/*
 * Create passes the target handler to EventShim1.Create and returns what that call returns.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerServo
{
    public class EventShim : PhysicsResultShim
    {
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return EventShim1.Create(target);
        }
    }
}
