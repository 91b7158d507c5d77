using PelraRel.Physics;

namespace PelraRel.SAPhysics.ProbeSetup
{
	/// <summary>
	/// Summary description for ProbeSetupShim.
	/// </summary>
	public class ProbeSetupShim : PhysicsResultShim
	{
		public static CompleteEventHandler Create( CompleteEventHandler target )
		{
			return EventShim1.Create( target );
		}
	}
}
