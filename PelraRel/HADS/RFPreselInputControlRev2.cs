using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// This (interim) class is a part of the Hamlet software suite. Generally, software within
    /// HADS is responsible for telling the firmware, typically thru HWMgr and various 
    ///  HardwareDevices, what to do, when, and with what program setting.
    ///  
    /// RFPreselInputControlRev2.cs covers Water+ and Field Hardware.
    /// 
    ///  RFPreselInputControlRev2 is responsible for coordinating over the hardware state changes and
    ///  variables within HADS for the RF Preselector band pass overload limit control.
    ///  
    ///  Since the overload status signals from the hardware are IRQ sensitive logic inputs,
    ///  this object is responsible for catching the SPM EXT_IRQ, and and pulling the status, and
    ///  translating it into key terms for HADS, and possibly SystemManager.
    /// </summary>
    public class RFPreselInputControlRev2 : RFPreselInputControl
    {
        Dac12Bit m_conductedOverloadDacLatch;
        Dac12Bit m_radiatedOverloadDacLatch;
        private BasicSwitch m_preampAllSwitch;
        public Latch RFPreselINBHopRamModeSelectLatch;

        protected bool m_rfPreselPreampState;
        protected bool m_rfPreselFilterHopRamMode;
      
        /// <summary>
        /// Bit positions of the Rev2 interrupt status register. Bit 0 is not examined.
        /// </summary>
        private enum OverloadStatusBitsRegisterRev2
        {
            ConductedOverloadINT = 1 << 1,
            RadiatedOverloadINT = 1 << 2,
            BypassSWErrorINT = 1 << 3,
            RF2SWErrorINT = 1 << 4,
        };

        public RFPreselInputControlRev2():base()
        {
            
        }

        public override int RadiatedOverloadThreshold
        {
            get 
            {
                return m_RadOvdDac;
            }
            set 
            {
                if (m_radiatedOverloadDacLatch != null)
                {
                    // Pending interrupt status is cleared before the threshold changes, so flags
                    // latched under the old threshold are not read as new ones.
                    InterruptStatusClear();
                    m_radiatedOverloadDacLatch.CurrentDacValue = value;
                    // The cached threshold changes only when the DAC was found in Bind. Otherwise
                    // the assignment is silently ignored.
                    m_RadOvdDac = value;
                };
            }
        }
        public override int ConductedOverloadThreshold
        {
            get 
            {
                return m_CondOvdDac;
            }
            set 
            {
                if (m_conductedOverloadDacLatch != null)
                {
                    InterruptStatusClear();
                    m_conductedOverloadDacLatch.CurrentDacValue = value;
                    m_CondOvdDac  = value;
                }
            }
        }

        
        /// <summary>
        /// This property is not virtual and hides any base member with the same name. Its mode is
        /// driven through the INB latch.
        /// </summary>
        public bool RFPreselFilterHopRamMode
        {
            get
            {
                return m_rfPreselFilterHopRamMode;
            }
            set
            {
                if ((m_rfPreselFilterHopRamMode != value) || m_sync)
                {
                    if (RFPreselINBHopRamModeSelectLatch != null)
                    {
                        m_rfPreselFilterHopRamMode = value;
                        RFPreselINBHopRamModeSelectLatch.Set(value ? 1 : 0);

                    }
                }
            }
        }
        
        public override bool RFPreselPreampState
        {
            get
            {
                return m_rfPreselPreampState;
            }
            set
            {
                if ((m_rfPreselPreampState != value) || m_sync)
                {
                    m_rfPreselPreampState = value;
                    // The cached state is updated even when the switch is missing. In that case
                    // the conducted and radiated preamp latches are not written either.
                    if (m_preampAllSwitch != null)
                    {
                        if (m_rfPreselPreampState)
                        {
                            m_preampAllSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                            if (CondPreampLatch != null)
                                CondPreampLatch.Set(1);
                            if (RadPreampLatch != null)
                                RadPreampLatch.Set(1);
                        }
                        else
                        {
                            m_preampAllSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            if (CondPreampLatch != null)
                                CondPreampLatch.Set(0);
                            if (RadPreampLatch != null)
                                RadPreampLatch.Set(0);
                        }
                    }
                    
                    // 20 ms settling wait, taken whether or not the switch was present.
                    SystemTimer.Tarry(0.02);
                }
            }
        }
        /// <summary>
        /// Connects the local control Eeprom based skeleton of the preselector switch to the Hardware Manager
        /// and build-in model of the preselector filter skeleton.
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Base binding runs first; the DAC and switch lookups below may yield null, and the
            // setters check for that.
            base.Bind(hwMgr);
            if (RFPreselINBHopRamModeSelectLatch != null)
            {
                RFPreselINBHopRamModeSelectLatch.Bind(hwMgr);
            }
           
            m_conductedOverloadDacLatch = hwMgr.GetHardware("ConductedOverloadDacLatch") as Dac12Bit;
            m_radiatedOverloadDacLatch = hwMgr.GetHardware("RadiatedOverloadDacLatch") as Dac12Bit;
            m_preampAllSwitch = hwMgr.GetHardware("INBPreampAllSwitch") as BasicSwitch;
        }

        /// <summary>
        /// Resets the error registers and preamp state, toggles the DDS power and disables interrupts.
        /// </summary>
        public override void Init()
        {
            // Both error arrays are replaced with three cleared flags, indexed by
            // ErrorInterruptBits. Any previous error history is discarded.
            m_InterruptErrorRegister = new bool[3];
            m_PreviousInterruptErrorRegister = new bool[3];
            m_sync = true;
            
            // Hop RAM mode is cleared in the cache and written to the latch when it is present.
            m_rfPreselFilterHopRamMode = false;
            RFPreselFilterHopRamMode = false;
            RFPreselPreampState = false;

            // DDS power is switched on and then off, so it always ends up off, as a full on-to-off
            // cycle.
            DDSPowerOn = true;
            DDSPowerOn = false;
            DisableInterrupts();
            // Sync is set to false rather than restored to its prior value.
            m_sync = false;
        }

        /// <summary>
        /// Reads the interrupt status register and records overload and switch errors.
        /// </summary>
        public override void QueryRFPreselOverloadStatus()
        {
            uint status = InterruptStatusRegister;
           
            // Either overload source sets the same single filter-overload error.
            if (((status & (uint)OverloadStatusBitsRegisterRev2.ConductedOverloadINT) != 0) || ((status & (uint)OverloadStatusBitsRegisterRev2.RadiatedOverloadINT) != 0))
            {
                m_InterruptErrorRegister[(int)ErrorInterruptBits.RFPreselFilterOverload] = true;
                // RFPreselectorOverloaded follows the current status on every query, while the
                // error register entries are only ever set and stay latched until Init.
                RFPreselectorOverloaded = true;
            }
            else 
            {
                RFPreselectorOverloaded = false;
            }
            if ((status & (uint)OverloadStatusBitsRegisterRev2.BypassSWErrorINT) != 0)
            {
                m_InterruptErrorRegister[(int)ErrorInterruptBits.RFPreselSwBypass] = true;
            }
            if ((status & (uint)OverloadStatusBitsRegisterRev2.RF2SWErrorINT) != 0)
            {
                m_InterruptErrorRegister[(int)ErrorInterruptBits.RFPreselSwPath] = true;
            }
        }
       
    }
}
