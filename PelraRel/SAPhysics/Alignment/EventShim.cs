using PelraRel.Physics;

namespace PelraRel.SAPhysics.Alignment
{
	public class EventShim : PhysicsResultShim
	{
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			// Forwards target unchanged to EventShim1.Create and returns whatever it produces.
			return EventShim1.Create(target);
		}
	}
}
