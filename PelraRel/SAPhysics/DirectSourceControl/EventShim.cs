using PelraRel.Physics;

using PelraRel.SAPhysics.SourceControl;

using PelraRel.SAPhysics;

namespace PelraRel.SAPhysics.DirectSourceControl
{
	#region EventShim Class

	/// <summary>
	/// Wraps handlers for the DirectSourceControl Complete event.
	/// </summary>
	public class EventShim : PhysicsResultShim
	{

		/// <summary>
		/// Wrap a CompleteEventHandler.
		/// </summary>
		/// <param name="target">The CompleteEventHandler method to wrap</param>
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			// All wrapping is done by EventShim1; this class only exposes it under the EventShim
			// name.
			return PelraRel.SAPhysics.DirectSourceControl.EventShim1.Create(target);
		}



	}

	#endregion
	
}
