/*
 * Passes a completion handler to EventShim1.Create and returns the handler it yields.
 */
using PelraRel.Physics;


namespace PelraRel.SAPhysics.LatchAccess
{
	public class EventShim : PhysicsResultShim
	{
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
          return EventShim1.Create(target);
		}
	}
}
