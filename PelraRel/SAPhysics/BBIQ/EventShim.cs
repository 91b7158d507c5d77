#region Using directives

using PelraRel.Physics;

#endregion

namespace PelraRel.SAPhysics.BBIQ
{
	/// <remarks>This class inherits from Physics.PhysicsResultShim because there is no desire to access data in it.</remarks>
	public class EventShim : PhysicsResultShim
	{
		/// <summary>
		/// Wraps the given handler through EventShim1, so callers subscribe with the returned
		/// delegate rather than the original target.
		/// </summary>
		public static CompleteEventHandler Create( CompleteEventHandler target )
		{
			return EventShim1.Create( target );
		}

	}

}
