/*
 * Raises NewAction with an add, remove or sort action plus a string.
 */
namespace HADS
{
	public interface ILogicalHardwareDiscovery
	{
		event System.Action<LogicalHardwareDiscoveryAction, string> NewAction;
	}
}
