/*
 * Read-only flag reporting whether an object's corrections are valid.
 */
namespace HADS
{
	public interface IValidCorrections
	{
		bool ValidCorrections { get; }
	}
}
