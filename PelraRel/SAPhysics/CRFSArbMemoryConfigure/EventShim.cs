namespace PelraRel.SAPhysics.CRFSArbMemoryConfigure
{
	public class EventShim : PelraRel.Physics.PhysicsResultShim
	{
		/// <summary>
		/// Wraps the handler through EventShim1 before it is handed to the algorithm.
		/// </summary>
		public static CompleteEventHandler Create(CompleteEventHandler target)
		{
			return EventShim1.Create(target);
		}
	}
}
