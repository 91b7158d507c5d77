/*
 * Two enums with implicit values. In ResetHardwareStats, None has the value 2, not 0, so a default
 * or zeroed value reads as AttA.
 */
namespace PelraRel.SAPhysics.PhysicsHardwareStatistics
{
	public enum HardwareStatsAction
	{
		Store,
		Read,
		Default
	}

	public enum ResetHardwareStats
	{
		AttA,
		AttB,
		None,
		FullRange
	}
}
