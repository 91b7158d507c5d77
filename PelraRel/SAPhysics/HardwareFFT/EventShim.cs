namespace PelraRel.SAPhysics.HardwareFFT
{
	/// <summary>
	/// Shims for repackageing complete event arguments.
	/// </summary>
	public class EventShim : PelraRel.Physics.PhysicsResultShim
	{
		/// <summary>
		/// Returns a new repacking <see cref="EventShim.CompleteEventHandler"/>.
		/// </summary>
		/// <param name="target">A <see cref="EventShim.CompleteEventHandler"/>.
		/// </param>
		/// <returns>A new <see cref="EventShim.CompleteEventHandler"/>.
		/// </returns>
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			// The repacking wrapper is built by EventShim1; this class only exposes it under the
			// EventShim name.
			return EventShim1.Create(target);
		}
	}
}
