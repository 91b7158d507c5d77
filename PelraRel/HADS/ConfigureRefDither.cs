/*
 * Two-value Auto or Manual choice for reference dither.
 */
namespace HADS
{
	public enum ConfigureRefDither
	{
		Auto,
		Manual
	}
}
