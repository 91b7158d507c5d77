/*
 * Drives the conducted RF preselector path through three pieces of hardware: a preamp switch
 * looked up by name, a filter-select latch that takes codes 0 to 3, and an optional hop-RAM mode
 * latch. Bind must run before any property is set, because it resolves the switch and binds both
 * latches. Init then resets the cached band, preamp and hop state and opens the preamp switch. The
 * band and preamp setters write hardware only when the request differs from the cached state.
 * After each write they queue a settling delay so later measurements wait for the switches.
 */
namespace HADS
{
    using System.Diagnostics;
    using PelraRel.Physics;
    using PelraRel.Physics.Logging;
    using HADS;
    // -----------------------------------------------------------------------------------
    // Define a class to control the RF pre-selector Filters.
    // -----------------------------------------------------------------------------------
    public class ConductedFilterControlRev3 : ConductedFilterControl
    {
        /// <summary>
        /// Resolved in Bind with an "as" cast, so it is null when the named hardware is missing or
        /// of another type. Init checks for null before using it.
        /// </summary>
        BasicSwitch m_conductedPreampSwitch;
        public Latch RFPreselConductedFilterSelectLatch;
        public Latch RFPreselCondHopRamModeSelectLatch;

        private RFPreselectorBand filterBandSelect;
        private bool m_rfpreselCondPreampOn;
        private bool m_rfPreselFilterHopRamMode;
        /// <summary>
        /// Latch code last written for the band: 0 is low pass, 1 preselected, 2 bypass and 3 any
        /// other band. Init sets it to -1, meaning nothing has been written yet.
        /// </summary>
        private int filterBandNum;


        public ConductedFilterControlRev3()
        {
            PhysicsTrace.Trace(TraceEventType.Information,
              "Constructing RFPreselFilterControl object");
        }

        // -----------------------------------------------------------------------------------
        // Define a property to read and write the state of the RFPreSel amplifier.
        // -----------------------------------------------------------------------------------
        public bool RFPreselFilterPreampState
        {
            get
            {
                return m_rfpreselCondPreampOn;
            }
            set
            {
                // Repeating the current state writes nothing and queues no settling time.
                if (value != m_rfpreselCondPreampOn)
                {
                    m_rfpreselCondPreampOn = value;

                    if (m_rfpreselCondPreampOn)
                    {
                        m_conductedPreampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    }
                    else
                    {
                        m_conductedPreampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    }
                    // 20 µs of settling is queued after every preamp switch change, in either
                    // direction.
                    HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20u);
                }
            }
        }


        // -----------------------------------------------------------------------------------
        // Define a property to read and write the RFPreSel Filter Bank Switch.
        // -----------------------------------------------------------------------------------
        public override RFPreselectorBand BandSelect
        {
            get
            {
                return filterBandSelect;
            }
            set
            {
                // && binds tighter than ||, so this is three alternatives. A conducted band is
                // compared with the cached band object, but radiated and bypass requests are
                // compared only with the latch code. For example, a radiated band requested while
                // code 3 is latched is skipped even if it differs from the cached band, and the
                // cached band stays as it was.
                if (value.IsConductedBand && value != filterBandSelect
                  || value.IsRadiatedBand && filterBandNum != 3
                  || value.IsBypassBand && filterBandNum != 2)
                {
                    filterBandSelect = value;
                    // Any band value not named below, radiated ones included, falls to code 3.
                    switch (filterBandSelect.EnumeratedValue)
                    {
                        case RFPresel_BandLockEnum.Bypass:
                            RFPreselConductedFilterSelectLatch.Set(2);
                            filterBandNum = 2;
                            break;

                        case RFPresel_BandLockEnum.LowPass:
                            RFPreselConductedFilterSelectLatch.Set(0);
                            filterBandNum = 0;
                            break;

                        case RFPresel_BandLockEnum.Preselected:
                            RFPreselConductedFilterSelectLatch.Set(1);
                            filterBandNum = 1;
                            break;

                        default:
                            RFPreselConductedFilterSelectLatch.Set(3);
                            filterBandNum = 3;
                            break;
                    }
                    // 5 µs of settling follows every filter latch write.
                    HadsHardwareSettling.Instance.QueueSettlingTimeuSec(5u);
                }
            }
        }

        public bool RFPreselFilterHopRamMode
        {
            get
            {
                return m_rfPreselFilterHopRamMode;
            }
            set
            {
                // When m_sync is true the latch is rewritten even if the value is unchanged.
                if (m_rfPreselFilterHopRamMode != value || m_sync)
                {
                    // Without a hop-RAM latch the request is dropped and the cached flag keeps its
                    // value, so the getter never reports a mode that was not written.
                    if (RFPreselCondHopRamModeSelectLatch != null)
                    {
                        m_rfPreselFilterHopRamMode = value;
                        RFPreselCondHopRamModeSelectLatch.Set(value ? 1 : 0);
                    }
                }
            }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            m_conductedPreampSwitch = hwMgr.GetHardware("INBPreampAllSwitch") as BasicSwitch;
            RFPreselConductedFilterSelectLatch.Bind(hwMgr);
            // The hop-RAM latch is optional; the filter-select latch is bound unconditionally.
            if (RFPreselCondHopRamModeSelectLatch != null)
            {
                RFPreselCondHopRamModeSelectLatch.Bind(hwMgr);
            }
        }

        public override void Init()
        {
            // Init does not write the filter latch. The Undefined band and the -1 code below only
            // make the next BandSelect request pass the change check and be written.
            filterBandSelect = new RFPreselectorBand(RFPresel_BandLockEnum.Undefined);
            m_rfPreselFilterHopRamMode = false;
            m_rfpreselCondPreampOn = false;
            if (m_conductedPreampSwitch != null)
            {
                m_conductedPreampSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20u);
            }
            filterBandNum = -1; // shouldn't be out of range...
        }
    }

}
