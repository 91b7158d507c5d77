/*
 * Two-value Auto or Manual choice for configuring loop gain.
 */
namespace HADS
{
	public enum ConfigureLoopGain
	{
		Auto,
		Manual
	}
}
