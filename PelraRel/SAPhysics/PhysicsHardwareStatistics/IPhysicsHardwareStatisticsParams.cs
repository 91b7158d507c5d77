/*
 * Selects the statistics action (init string Read) and which statistics to reset (init string
 * ResetHardwareStats.None).
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsHardwareStatistics
{
	public interface IPhysicsHardwareStatisticsParams
	{
		[RequestInitString("HardwareStatsAction.Read")]
		HardwareStatsAction Mode
		{
			get;
			set;
		}

		[RequestInitString("ResetHardwareStats.None")]
		ResetHardwareStats Defaults
		{
			get;
			set;
		}
	}
}
