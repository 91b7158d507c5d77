using System;

namespace PelraRel.Physics.Roles
{
    /// <summary>
    /// Time and temperatures of the instrument's thermometer set at one moment (the time of an
    /// alignment, or the moment an alignment's need is checked).
    /// </summary>
    [Serializable]
    public class TimeTemperatureSetStamp : TimeTemperatureStamp
    {
        public TimeTemperatureSetStamp()
        {
            Time = DateTime.MinValue;
            Temperature = new double[0];
        }

        /// <summary>
        /// Copies another stamp's time and temperatures.
        /// </summary>
        public TimeTemperatureSetStamp(ITimeTemperatureStamp stamp)
            : this()
        {
            if (stamp != null)
            {
                Time = stamp.Time;
                if (stamp.Temperature != null)
                    Temperature = (double[])stamp.Temperature.Clone();
            }
        }
    }
}
