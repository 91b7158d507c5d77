using PelraRel.Physics;

using PelraRel.SAPhysics.SourceControl;

using PelraRel.SAPhysics;

namespace PelraRel.SAPhysics.AudioAcquisition
{
	#region EventShim Class

	/// <summary>
	/// Wraps handlers for the AudioAcquisition Complete event and passes them to EventShim1.
	/// </summary>
	public class EventShim : PhysicsResultShim
	{

		/// <summary>
		/// Wrap a CompleteEventHandler.
		/// </summary>
		/// <param name="target">The CompleteEventHandler method to wrap</param>
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			return PelraRel.SAPhysics.AudioAcquisition.EventShim1.Create(target);
		}



	}

	#endregion
	
}
