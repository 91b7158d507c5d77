using System;

namespace HADS
{
    /// <summary>
    /// Switch on the RF input port: it opens the port for the hardware upconverter input and
    /// closes it otherwise. It is a plain one-latch switch, so the position handling is the
    /// BasicSwitch one.
    /// </summary>
    public class RFInputPort : BasicSwitch
    {
        /// <summary>
        /// Port states; OPEN is the switch's Opened position, CLOSED its Closed position.
        /// </summary>
        public enum PortValue
        {
            OPEN = 0,
            CLOSED = 1
        }

        public RFInputPort()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets the port state through the switch position.
        /// </summary>
        public PortValue portValue
        {
            get
            {
                return (SwitchPosition == PositionEnum.Opened) ? PortValue.OPEN : PortValue.CLOSED;
            }
            set
            {
                SwitchPosition = (value == PortValue.OPEN) ? PositionEnum.Opened : PositionEnum.Closed;
            }
        }
    }
}
