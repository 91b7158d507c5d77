/*
 * Builds a CompleteEventHandler for a target by delegating to EventShim1.Create.
 */
using System.Runtime.Remoting;

namespace PelraRel.SAPhysics.CRFSSelfTest
{
	public class EventShim : PelraRel.Physics.PhysicsResultShim
	{
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			return EventShim1.Create(target);
		}
	}
}
