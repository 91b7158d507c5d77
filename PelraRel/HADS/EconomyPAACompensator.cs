/*
 * Declares a compensator with an empty constructor, adding nothing to the inherited CompensatorHw
 * behaviour.
 */
using System.Runtime.CompilerServices;

namespace HADS
{
	public class EconomyPAACompensator : CompensatorHw
	{
		#region Construction

		public EconomyPAACompensator()
		{
		}

		#endregion
	}
}
