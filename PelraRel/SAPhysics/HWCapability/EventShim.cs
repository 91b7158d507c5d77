/*
 * Hands a completion handler to EventShim1.Create and returns whatever handler that call builds.
 */
namespace PelraRel.SAPhysics.HWCapability
{
	public class EventShim : PelraRel.Physics.PhysicsResultShim
    {
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return EventShim1.Create(target);
        }
	}
}
