/*
 * Input modes; Normal is an alias with the same value, 0, as MMRXInput.
 */
namespace PelraRel.SAPhysics.MMRXInputDigitizer
{
	public enum MMRXInputMode
	{
		MMRXInput,
		MMRXInputCalibrator,
        Normal = MMRXInput, // SignalPathConfiguration
    }
}
