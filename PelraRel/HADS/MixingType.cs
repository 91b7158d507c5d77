/*
 * Mixing sign, with negative as 0 and positive as 1.
 */
namespace HADS
{
	public enum MixingType
	{
		NegativeMixing = 0,
		PositiveMixing = 1
	} // MixingType;
}
