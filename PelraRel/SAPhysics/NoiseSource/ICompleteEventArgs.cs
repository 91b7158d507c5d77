using System.Collections;

namespace PelraRel.SAPhysics.NoiseSource
{
	/// <summary>
	/// Each getter has a paired Set method, so the event args stay read-only to consumers.
	/// </summary>
	public interface ICompleteEventArgs
	{
		// attempt to read module either failed or succeded?
		bool ValidHardware
		{
			get;
		}

		void SetValidHardware(bool arg);

		double Temperature
		{
			get;
		}

		void SetTemperature(double arg);

		Hashtable EepromData
		{
			get;
		}

		void SetEepromData(Hashtable arg);
	}
}
