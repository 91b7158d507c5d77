/*
 * Both Create overloads forward the handler to EventShim2.Create, and the one-argument form passes
 * index 0.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.BBIQ;

#pragma warning disable 1591

namespace PelraRel.SAPhysics.CapturePlayback
{
	public class EventShim : PhysicsResultShim
	{
		/// <summary>
		/// Create a typed shim around a CompleteEventHandler
		/// </summary>
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			return EventShim2.Create(target, 0);
		}

		public static CompleteEventHandler Create(CompleteEventHandler target, int index)
		{
			return EventShim2.Create(target, index);
		}
	}
}
