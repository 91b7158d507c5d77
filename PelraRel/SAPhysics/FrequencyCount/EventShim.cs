/*
 * Exposes a static factory that passes a completion handler to EventShim1.Create and returns its
 * result unchanged.
 */
namespace PelraRel.SAPhysics.FrequencyCount
{
	public class EventShim : PelraRel.Physics.PhysicsResultShim
	{
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			return EventShim1.Create(target);
		}

		public EventShim()
		{
		}
	}
}
