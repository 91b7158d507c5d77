/*
 * Declares the ranging results: arrays of success flags and front-end setups, plus maximum,
 * minimum and step peak-power values, each set through its own method. ICompleteEventArgs2 adds a
 * noise-floor array and merges in a second completion contract.
 */
namespace PelraRel.SAPhysics.PowerRanging
{
	public interface ICompleteEventArgs
	{
		bool[] Success { get; }
		void SetSuccess(bool[] arg);
		IFrontEndSetup[] Result { get; }
		void SetResult(IFrontEndSetup[] arg);
		double MaxPeakPower { get; }
		void SetMaxPeakPower(double arg);
		double MinPeakPower { get; }
		void SetMinPeakPower(double arg);
		double PeakPowerStep { get; }
		void SetPeakPowerStep(double arg);
	}
	public interface ICompleteEventArgs2 : ICompleteEventArgs1, ICompleteEventArgs
	{
		double[] NoiseFloor { get; }
		void SetNoiseFloor(double[] arg);
	}
}
