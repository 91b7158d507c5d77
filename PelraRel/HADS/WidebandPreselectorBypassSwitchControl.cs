/*
 * Drives the wideband preselector bypass as a BasicSwitch and reads an FPGA status latch to set
 * PreselectorBypass. Bind must come before Init, because Init reads BypassStatus. Init forces
 * writes with m_sync, cycles the switch Opened then Closed, samples the status while Closed, and
 * leaves the switch Opened. WidebandFilterRouted is a stored flag that nothing here sets.
 */
using System;
using System.Linq;
using PelraRel.SAPhysics;

namespace HADS
{
    /// <summary>
    /// Measles, P-Series, 500MHz, range is slightly different from side A configuration
    /// </summary>
    //Using Data from W2011
    public class WidebandPreselectorBypassSwitchControl : BasicSwitch
	{

        private enum WidebandSwitchControl
        {
            Preselector = 0,
            PreselectorBypass = 0x01,
            Preselector500MHz = 0x02,
            PreselectorBypass500MHz = 0x03
        }
		/// <summary>
		/// The value 3 means both low status bits are set, and Init compares the masked status
		/// against it.
		/// </summary>
		private enum SwitchState
		{
			ByassConnected = 3,
		}
		public Latch BypassStatus;
        private bool m_PreselectorBypassConnected;
        private bool m_500MHzFilterRouted;

        public WidebandPreselectorBypassSwitchControl()
		{
			m_PreselectorBypassConnected = false;
            //Bypass default open
            SwitchLogic = SenseEnum.Negative;
		}

        public bool PreselectorBypass
        {
            get { return m_PreselectorBypassConnected; }
        }

        /// <summary>
        /// True only while the switch reads Opened; Closed or any other position gives false.
        /// </summary>
        public bool BypassRouted
        {
            get
            {
                bool result = false;
                if (SwitchPosition == PositionEnum.Opened)
                {
                    result = true;
                }
                return result;
            }
        }
        public bool WidebandFilterRouted
        {
            get { return m_500MHzFilterRouted; }
            set { m_500MHzFilterRouted = value; }
        }


        public override void Bind(HardwareManager hdwMgr)
		{
			base.Bind(hdwMgr);
			BypassStatus.Bind(hdwMgr);
		}

		public override void Init()
		{
            base.Init();
            UInt32 value = 0;
            m_sync = true;
            // Because m_sync is set just above, SetSwitchPosition acts even when the requested
            // position matches the current one.
            SwitchPosition = PositionEnum.Opened;
            SwitchPosition = PositionEnum.Closed;
			//FPGA status
			BypassStatus.Get(ref value);
			// Both of the two low status bits must be set for the bypass to count as connected.
			if ((value & 0x03) == (UInt32)SwitchState.ByassConnected)
			{
				// For example, a status of 0x07 masks to 3 and lands here, while 0x02 masks to 2
				// and takes the else branch.
				m_PreselectorBypassConnected = true;
			}
			else
			{
				m_PreselectorBypassConnected = false;
			}
            // Init ends with the switch Opened, and clearing m_sync next makes SetSwitchPosition
            // skip unchanged positions again.
            SwitchPosition = PositionEnum.Opened;
            m_sync = false;
		}

        /// <summary>
        /// Does nothing when the hardware is invalid or the latch is locked. Otherwise it opens or
        /// closes the switch, passing settleNow on, but only if the position changes or m_sync
        /// forces the write.
        /// </summary>
        public override void SetSwitchPosition(PositionEnum arg, bool settleNow)
		{
			if (m_ValidHardware)
			{
				//Validate Switch status
				if (SwitchLatch.Lock) return; //Switch cannot be changed
				else
				{
                    PositionEnum currentPosition = SwitchPosition;
                    if ((arg != currentPosition) || m_sync)
					{
                        if (arg == PositionEnum.Opened)
						{
							Open(settleNow);
						}
						else
						{
							Close(settleNow);
						}
					}
				}
			}
		}
	}
}
