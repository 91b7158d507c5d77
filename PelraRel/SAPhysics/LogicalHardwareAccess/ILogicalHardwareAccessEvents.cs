/*
 * Declares a single Complete event, of type CompleteEventHandler, for logical hardware access.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.LogicalHardwareAccess
{
	public interface ILogicalHardwareAccessEvents
	{
		event CompleteEventHandler Complete;
	}
}
