using System;

namespace HADS
{
    /// <summary>
    /// Preselector (YTF) bypass switch SW101, "YtfBypassSwitch" of uWaveYtf. Negative logic as
    /// the other bypass switches: Opened routes the bypass path, Closed routes the YTF. At Init it
    /// reads from the status latch whether the bypass path is fitted.
    /// </summary>
    public class PreselectorBypassSwitch : BasicSwitch
    {
        /// <summary>
        /// Status latch bit that reads set when the bypass path is fitted (bit 0, chosen as the
        /// low status bit of WidebandPreselectorBypassSwitchControl).
        /// </summary>
        private const UInt32 BypassConnectedMask = 0x01;

        public Latch BypassStatus;
        private bool m_PreselectorBypassConnected;

        public PreselectorBypassSwitch()
        {
            m_PreselectorBypassConnected = false;
            //Bypass default open
            SwitchLogic = SenseEnum.Negative;
        }

        /// <summary>
        /// Is the bypass path fitted (read at Init)?
        /// </summary>
        public bool PreselectorBypass
        {
            get { return m_PreselectorBypassConnected; }
        }

        public override void Bind(HardwareManager hdwMgr)
        {
            base.Bind(hdwMgr);
            BypassStatus.Bind(hdwMgr);
        }

        public override void Init()
        {
            UInt32 value = 0;

            // base.Init leaves the switch Opened (bypass routed).
            base.Init();
            BypassStatus.Get(ref value);
            m_PreselectorBypassConnected = ((value & BypassConnectedMask) != 0);
        }
    }
}
