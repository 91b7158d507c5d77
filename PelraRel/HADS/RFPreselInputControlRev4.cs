/*
 * Adapts the preselector control to a board that adds a DDS and a DC-offset DAC and has no
 * frequency divider. The generator is always tuned directly through the inherited
 * ProgramCwGenerator, with requests clamped to 35–3600 MHz. The cal-signal switch is Closed when
 * the generator powers on and Opened when the DDS powers on. Bind attaches the DDS and DC-offset
 * latches in place of the divider ones. Init, run with m_sync true, cycles the DDS on then off,
 * disables interrupts and sets the DC-offset DAC to 2048.
 */
namespace HADS
{
    public class RFPreselInputControlRev4 : RFPreselInputControlRev3
    {
        #region Constructors
        public RFPreselInputControlRev4()
        {
            // housekeeping
            m_WBSynthesizerFrequency = 0.0;
        }
        #endregion

        #region Properties

        public override bool WBSynthesizerPowerOn
        {
            get { return m_WBSynthesizerPowerOn; }
            set
            {
                // Unlike the base revision, power-off leaves the divider enable latch alone; Bind
                // in this class never binds it.
                if (m_WBSynthesizerPowerOn != value || m_sync)
                {
                    m_WBSynthesizerPowerOn = value;
                    if (m_WBSynthesizerPowerOn)
                    {
                        WBSynthesizerEnableLatch.Set(1);
                        // Closing the switch matches the position the base revision uses for
                        // direct generator output at 35 MHz and up.
                        m_rfpCalSignalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec(300);
                    }
                    else
                    {
                        WBSynthesizerEnableLatch.Set(0);
                        WBSynthesizerRFOutputLatch.Set(0);
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec(300);
                    }
                }
            }
        }


        public override double WBSynthesizerFrequency
        {
            get { return m_WBSynthesizerFrequency; }
            set
            {
                m_WBSynthesizerFrequency = value;
                double synFreqMHz = (double)(m_WBSynthesizerFrequency / 1000000.0);
                double minFreqMHz = 35.0;
                double maxFreqMHz = 3600.0;
                // Example: 20 MHz becomes 35 and 5000 MHz becomes 3600, while the field keeps the
                // unclamped request in Hz. The divider flag is always false here.
                if (synFreqMHz < minFreqMHz)
                {
                    synFreqMHz = minFreqMHz;
                }
                else if (synFreqMHz > maxFreqMHz)
                {
                    synFreqMHz = maxFreqMHz;
                }
                ProgramCwGenerator(synFreqMHz, false);
                HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20);
            }
        }


        public override bool DDSPowerOn
        {
            get { return m_DDSPowerOn; }
            set
            {
                // Power-on opens the cal switch and powers the DDS, queues a 300 µs settle, and
                // only then resets and configures it. Power-off just drops the power latch.
                if (m_DDSPowerOn != value || m_sync)
                {
                    m_DDSPowerOn = value;
                    if (m_DDSPowerOn)
                    {
                        m_rfpCalSignalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        DDSPowerUpLatch.Set(1);
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec(300);
                        ResetDDS();
                        ConfigureDDS();
                    }
                    else
                    {
                        DDSPowerUpLatch.Set(0);
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec(300);
                    }
                }
            }
        }
        #endregion


        #region IBindableHardware Member Functions
        /// <summary>
        /// The divider latches are left unbound here; none of this class's overrides touches them.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {

            m_rfpCalSignalSwitch = hwMgr.GetHardware("RFPreselCalSignalSwitch") as BasicSwitch;

            m_conductedOverloadDacLatch = hwMgr.GetHardware("ConductedOverloadDacLatch") as Dac12Bit;

            m_radiatedOverloadDacLatch = hwMgr.GetHardware("RadiatedOverloadDacLatch") as Dac12Bit;

            Reset_OVLD_Conducted.Bind(hwMgr);

            Reset_OVLD_Radiated.Bind(hwMgr);

            InterruptsStatusLatch.Bind(hwMgr);

            SRQ_StatusLatch.Bind(hwMgr);

            InterruptsEnableLatch.Bind(hwMgr);

            SRQ_EnableLatch.Bind(hwMgr);

            InterruptsClearLatch.Bind(hwMgr);

            DDSPowerUpLatch.Bind(hwMgr);

            DDSResetLatch.Bind(hwMgr);

            DDSControlFunction1.Bind(hwMgr);

            DDSControlFunction2.Bind(hwMgr);

            DDSFrequencyTuning.Bind(hwMgr);

            DDSIOUpdate.Bind(hwMgr);

            WBSynthesizerEnableLatch.Bind(hwMgr);

            WBSynthesizerRFOutputLatch.Bind(hwMgr);

            WBSynthesizerControl5.Bind(hwMgr);

            WBSynthesizerControl4.Bind(hwMgr);

            WBSynthesizerControl3.Bind(hwMgr);

            WBSynthesizerControl2.Bind(hwMgr);

            WBSynthesizerControl1.Bind(hwMgr);

            WBSynthesizerControl0.Bind(hwMgr);

            DACDCOffsetSoftwareDataReset.Bind(hwMgr);

            DACDCOffsetSoftwareFullReset.Bind(hwMgr);

            DACDCOffsetControl.Bind(hwMgr);

            DACDCOffsetWriteUpdateDAC = hwMgr.GetHardware("DACDCOffsetWriteUpdateDAC") as Dac12Bit;


        }
        #endregion

        #region IBindableHardware Member Functions
        public override void Init()
        {
            m_InterruptErrorRegister = new bool[3];

            m_PreviousInterruptErrorRegister = new bool[3];

            m_sync = true;

            // set all according to what operation the App intends
            WBSynthesizerPowerOn = false;

            // With m_sync set, both writes run: the DDS is powered, reset and configured, then
            // powered down again.
            DDSPowerOn = true;
            DDSPowerOn = false;

            DisableInterrupts();

            ConfigureDCOffsetDAC();

            m_sync = false;
        }
        #endregion IBindableHardware Member Functions

        #region IRFPreselInputControl Member Functions
        public override void ConfigureDCOffsetDAC()
        {
            DACDCOffsetSoftwareFullReset.Set(0);
            DACDCOffsetControl.Set(0x0228); // the lower 4 bits are not don't cares
            // The value goes through the DCOffsetDACWriteUpdateDAC property, which Rev5 overrides
            // with an alignment gate. 2048 is the midpoint of the 0–4095 codes of a 12-bit value.
            DCOffsetDACWriteUpdateDAC = 2048;
        }
        #endregion
    }
}
