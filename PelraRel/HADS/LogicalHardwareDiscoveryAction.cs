/*
 * Kinds of action reported through ILogicalHardwareDiscovery.NewAction: add, remove, sort.
 */
namespace HADS
{
	public enum LogicalHardwareDiscoveryAction
	{
		Add,
		Remove,
		Sort
	}
}
