/*
 * Declares a single Complete event for hardware statistics requests.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsHardwareStatistics
{
	public interface IPhysicsHardwareStatisticsEvents
    {
        event CompleteEventHandler Complete;
    }
}
