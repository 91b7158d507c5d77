/*
 * Completion data for hardware statistics: an ArrayList of output, plus high and low temperature
 * extremes that are both set together from one double array.
 */
using System.Collections;

namespace PelraRel.SAPhysics.PhysicsHardwareStatistics
{
	public interface ICompleteEventArgs
	{
		ArrayList OutputData
		{
			get;
		}

		void SetOutputData(ArrayList arg);

		double GetHighTemperatureExtreme
		{
			get;
		}

		double GetLowTemperatureExtreme
		{
			get;
		}

		void SetTemperatureExtremes(double[] arg);
	}
}
