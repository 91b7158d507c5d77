/*
 * Declares power channel results as a chain of getter and Set pairs: power, sample rate and actual
 * acquisition time, then a PowerRequestFunction with its value, then a float array of power
 * values. No member has an init string.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.Power
{
	public interface IChannelResults
	{
		double Power 
		{
			get;
		}

		void SetPower(double arg);

		double SampleRate
		{
			get;
		}
		void SetSampleRate(double arg);

		double ActualAcqTime
		{
			get;
		}
		void SetActualAcqTime(double arg);
	}

	public interface IChannelResults2 : IChannelResults
	{
		PowerRequestFunction Function
		{
			get;
		}
		void SetFunction(PowerRequestFunction arg);
		
		double FunctionValue
		{
			get;
		}
		void SetFunctionValue(double arg);
	}

	public interface IChannelResults3 : IChannelResults2
	{
		float[] PowerArray
		{
			get;
		}
		void SetPowerArray(float[] arg);
	}
}
