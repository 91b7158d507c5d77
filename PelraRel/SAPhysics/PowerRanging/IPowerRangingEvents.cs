/*
 * Declares the single completion event that power ranging exposes.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerRanging
{
	public interface IPowerRangingEvents
	{
		event CompleteEventHandler Complete;
	}
}
