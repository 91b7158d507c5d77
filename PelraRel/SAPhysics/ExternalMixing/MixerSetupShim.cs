using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalMixing
{
	/// <summary>
	/// This class provides a compatibility layer between different revisions of 
    /// the persistent interfaces.
	/// </summary>
    public class MixerSetupShim : PhysicsResultShim
	{
		/// <summary>
		/// This method returns a shimmed Complete event for the PelraRel.SAPhysics.ExternalMixing.ICompleteEventArgs interface.
		/// </summary>
		/// <param name="target">The target delegate that the event is to be shimmed for.</param>
		/// <returns>The shimmed delegate created by MixerSetupShim1.</returns>
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			// The work is handed to MixerSetupShim1, so the shim behaviour lives there.
			return MixerSetupShim1.Create(target);
		}
	}
}
