/*
 * PLL detector mode, with PFD as 0 and XOR as 1.
 */
namespace HADS
{
	public enum PLLMode
	{
		PFD = 0,
		XOR = 1
	} // PLLMode
}
