using PelraRel.Physics;

namespace PelraRel.SAPhysics.AssemblyUpdate
{
	/// <remarks>This class inherits from Physics.PhysicsResultShim because there is no desire to access data in it.</remarks>
	public class AssemblyUpdateShim : PhysicsResultShim
	{
		public static CompleteHandler Create( CompleteHandler target )
		{
			// Hands back the wrapper built by AssemblyUpdateShim1, which callers subscribe in
			// place of the target.
			return AssemblyUpdateShim1.Create( target );
		}
	}

}
