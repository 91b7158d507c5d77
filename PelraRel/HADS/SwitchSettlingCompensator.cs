using System;

namespace HADS
{
    /// <summary>
    /// Supplies the settling time queued after the front end switches to another mix band; while
    /// it is off, the front end queues its own switch settling time instead.
    /// </summary>
    [CompensatorType(HADS.CompensatorAttributeType.CompensatorType.SwitchSettlingCompensator,
        HADS.CompensatorAttributeType.CompensatorImplementationType.HardwareCompensation)]
    public class SwitchSettlingCompensator : Compensator
    {
        private double m_SettlingTimeInMilliSec;

        /// <summary>
        /// The compensator drives no latch of its own: the front end writes the switches.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
        }

        /// <summary>
        /// Settling time in milliseconds after a band change.
        /// </summary>
        public double SettlingTimeInMilliSec
        {
            get { return m_SettlingTimeInMilliSec; }
            set { m_SettlingTimeInMilliSec = value; }
        }
    }
}
