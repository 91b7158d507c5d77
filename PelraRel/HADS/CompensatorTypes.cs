/*
 * Declares two enums: which compensation stage a list covers, with AllCompensation last, and
 * whether hardware or software implements it.
 */
namespace HADS
{
	public enum CompensatorListTypes
	{
		RFCompensation,
		IFCompensation,
		GainCompensation,
		DelayCompensation,
		TransformCompensation,
		ExternalMixCompensation,
		AdcCompensation,
		ExternalUsbPreampCompensation,
		SwitchSettlingCompensation,
		AllCompensation
	};


	public enum CompensatorListImplementationTypes
	{
		HardwareCompensation,
		SoftwareCompensation
	};


}
