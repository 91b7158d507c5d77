using System;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics.Timing;

namespace HADS
{
    /// <summary>
    /// Bypass switch with negative logic. At Init it detects from the status latch whether the low
    /// band switch bypass is wired.
    /// </summary>
    public class InputSwitchBypass : BasicSwitch
    {
        // latch bits
        // Factory setting for SW27
        // On GPIC, GPOC conectors JP18
        /* Note: this switch uses two SPDT switch but since it connected in series
         * if one (or both) switch is in A state the switch circuit is in A position and
         * if one (or both) switch is in B state the switch circuit is in B position */
        private enum SwitchState : int
        {
            /// <summary>
            /// Bits 4 and 5 of the status latch. The value 0x30 means both bits are set.
            /// </summary>
            SwitchStateA=0x10,
            SwitchStateB = 0x20,
            NotConnected = 0x30
        }
        private const UInt64 SwitchStateA = (UInt64)SwitchState.SwitchStateA;
        private const UInt64 SwitchStateB = (UInt64)SwitchState.SwitchStateB;
        private const UInt64 SwitchNotConnected = (UInt64)SwitchState.NotConnected;


        // latch to read the bypass status
        public Latch BypassStatus;

        FrontEndComponentHandler m_FrontEndComponentDelegate;
        FECapabilitiesContainer m_FECapabilitiesContainer;
        bool m_LowBandSwitchBypassConnected;

        /*********************************************************************/
        public InputSwitchBypass()
            : base()
        {
            m_LowBandSwitchBypassConnected = false;
            SwitchLogic = SenseEnum.Negative;
        }
        /*********************************************************************/
        // <summary>
        /// Binds latches with hardwaremanager
        /// </summary>
        /// <param name="hardwareManager">

        public override void Bind(HardwareManager hdwMgr)
        {
            // base.Bind comes first so the base switch latches are bound before the status latch.
            base.Bind(hdwMgr);
            // latch
            BypassStatus.Bind(hdwMgr);

            m_FECapabilitiesContainer = hdwMgr.GetHardware("FECapabilitiesContainer") as FECapabilitiesContainer;
            if (m_FECapabilitiesContainer != null)
            {
                m_FrontEndComponentDelegate = new FrontEndComponentHandler(m_FECapabilitiesContainer.AddFrontEndCapability);
            }
            // Add a handler for settling time changes
            BasicCalFile CalFile = AlignDataFactory.Instance.GetCalFile("MechanicalAttenuatorSettlingTime") as BasicCalFile;
            if (CalFile != null)
            {
                CalFile.ItemChanged += LNPSettlingTimeRowChanged;
            }
        }
        /*********************************************************************/
        // <summary>
        /// Sets board into initial state
        /// </summary>
        public override void Init()
        {
            // Connect latch values to data members, latch has 4 bit width
            Byte LatchValue = 0;

            // The status is read before base.Init drives the switch, so it reflects the wiring at
            // start-up.
            BypassStatus.Get(ref LatchValue);

          
            base.Init();
            // Check if LowBand switch is connected
            if ((LatchValue & SwitchStateA) != 0 &&
                 (LatchValue & SwitchStateB) != 0) /* SW27=AB, SW31=AB,
                only when SW31 is in AB state we have low band switch */
            {
                // Both A and B set (0x30) means not connected. Exactly one bit set means
                // connected, and neither bit set means not connected.
                m_LowBandSwitchBypassConnected = false;
            }
            else if ((LatchValue & SwitchStateA) != 0)
            {
                m_LowBandSwitchBypassConnected = true;
            }
            else if ((LatchValue & SwitchStateB) != 0)
            {
                m_LowBandSwitchBypassConnected = true;
            }
            else
            {
                m_LowBandSwitchBypassConnected = false;
            }
            if (m_FrontEndComponentDelegate != null)
            {
                // This is published only when a capabilities container was found in Bind.
                m_FrontEndComponentDelegate(FrontEndCapabilityEnum.LowBandSwitchBypass, m_LowBandSwitchBypassConnected);
            }
        }
        // <summary>
        /// Queries the state of the low band switch bypass
        /// </summary>
        public bool LowBandSwitchBypass
        {
            get
            {
                return m_LowBandSwitchBypassConnected;
            }
        }

        public bool BypassRouted
        {
            get
            {
                bool status=false;
                // With negative logic, the Opened position is the one that routes the bypass.
                if (SwitchPosition == PositionEnum.Opened)
                {
                    status = true;
                }
                return status;
            }
        }
        public bool SwitchStateValid()
        {
            bool status = true;
            // Only bits 4 to 7 count. A zero nibble means no switch state was sensed.
            UInt32 mask = 0xf0,latchContent=0;
            BypassStatus.Get(ref latchContent);
            latchContent&=mask;
            if (latchContent == 0)
            {
                status = false;
            }
            return status;
        }
        // Handler for changes to Settling Time cal file
        private void LNPSettlingTimeRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int row = e.Index; // row in db correspondind to this cal file
            // Only row 5 of MechanicalAttenuatorSettlingTime applies. Its value is multiplied by
            // 1000 on the way in, for example 0.02 becomes 20 ms.
            if (row != 5) // PreampDriver
                return;

            double settlingTimeInMillis = e.Value;
            SettlingInMilliSecs = settlingTimeInMillis*1000;
        }
    }
}
