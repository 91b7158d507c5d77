/*
 * Declares one detector's settings, the element type of TDSDetectorInfoConfig: a mode starting at
 * Peak, a dwell time of 50e-3, a buffer size with no init string, and an enable flag.
 */
namespace PelraRel.SAPhysics.TDSBuckets
{

	[PelraRel.Physics.AutoGenerateClassFromInterface("TDSDetectorInfo")]
	public interface ITDSDetectorInfoInterface
	{
		[PelraRel.Physics.RequestInitString("EMIDetector.Peak")]
		PelraRel.Physics.EMIDetector DetectorMode { get; set; }

		[PelraRel.Physics.RequestInitString("50e-3")]
		double DwellTime { get; set; }

		double DetectorBufferSize { get; set; }

		[PelraRel.Physics.RequestInitString("True")]
		bool DetectorEnabled { get; set; }
	}
}
