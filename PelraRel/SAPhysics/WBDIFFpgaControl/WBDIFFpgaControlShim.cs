/*
 * Static helper that passes a CompleteEventHandler to EventShim1.Create and returns its result.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.WBDIFFpgaControl
{	
	public class WBDIFFpgaControlShim : PhysicsResultShim
	{
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
			return EventShim1.Create(target);
        }
	}
}
