/*
 * Passes each completion or new-data handler to EventShim1.Create and returns what it produces,
 * with the overload chosen by delegate type.
 */
using PelraRel.SAPhysics.SweptBuckets;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptBuckets {

public class EventShim: PhysicsResultShim  {

	public static CompleteEventHandler Create(CompleteEventHandler target) {
		return EventShim1.Create(target);
	}
	public static NewDataEventHandler Create(NewDataEventHandler target) {
		return EventShim1.Create(target);
	}
}
}
