/*
 * Supplies a static Create that forwards the completion handler to EventShim1.Create.
 */
using PelraRel.Physics;


namespace PelraRel.SAPhysics.AudioGenerator
{
	public class EventShim : PhysicsResultShim
	{
		public new static CompleteEventHandler Create( CompleteEventHandler target )
		{
			return EventShim1.Create( target );
		}
	}
}
