/*
 * Lists four acquisition modes. With no explicit values, they number 0 to 3 in declared order.
 */
namespace PelraRel.SAPhysics.PowerServo
{
	public enum AcquisitionMode
	{
		SoftwareFFT,
		IQAcquisition,
		HardwareFFT,
		PowerAccumulation
	}
}
