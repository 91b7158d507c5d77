/*
 * Two-value Auto or Manual choice for configuring the LO band.
 */
namespace HADS
{
	public enum ConfigureLOBand
	{
		Auto,
		Manual
	}
}
