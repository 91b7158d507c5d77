
//IMPORTANT: do not include any physics namespaces

namespace PelraRel.SAPhysics.CRFSPlay
{
	public class EventShim : PelraRel.Physics.PhysicsResultShim
	{
		// Creates a CompleteEventHandler wrapping the target
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			// The handler is wrapped by EventShim1.Create.
			return EventShim1.Create(target);
		}
		
	}
}
