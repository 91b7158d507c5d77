/*
 * Two-value Auto or Manual choice for reference selection.
 */
namespace HADS
{
	public enum ConfigureRefSelect
	{
		Auto,
		Manual
	}
}
