/*
 * Forwards both handler kinds to EventShim1's factories, offering only the overloads without
 * caller-supplied buffers.
 */
using System.Runtime.Remoting;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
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
