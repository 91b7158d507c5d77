/*
 * Provides Create overloads for the completion and new-data handler types, each delegating to
 * EventShim1.Create.
 */
using System.Runtime.Remoting;

namespace PelraRel.SAPhysics.SteppedBuckets
{
	public class EventShim : PelraRel.Physics.PhysicsResultShim
	{
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			return EventShim1.Create(target);
		}
		public static NewDataEventHandler Create(NewDataEventHandler target)
		{
			return EventShim1.Create(target);
		}
	}
}
