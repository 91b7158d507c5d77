/*
 * Measurement modes, numbered implicitly: Normal 0, ExtCal 1, EstFreq 2.
 */
namespace PelraRel.SAPhysics.MMRXInputDigitizer
{
	public enum MMRXInputMeasurementMode
	{
		Normal,
		ExtCal,
		EstFreq
	}
}
