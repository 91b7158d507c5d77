/*
 * Two-value Auto or Manual choice for modulus selection.
 */
namespace HADS
{
	public enum ConfigureModulusSelect
	{
		Auto,
		Manual
	}
}
