/*
 * Two-state RF preamp gain mapping 0 dB to latch 0 and 20 dB to latch 1. Bind binds the base
 * latches and looks up the front-end capabilities container. Init turns the preamp off and reports
 * the RF maximum, minimum and step when the container was found.
 */
namespace HADS
{
    public class RFPreampGain: Gain
    {
        FECapabilitiesContainer m_FrontEndCapabilitiesContainer = null;
        FrontEndCapabilityHandler m_FrontEndCapabilityDelegate = null;
        
        public RFPreampGain()
            : base()
        {
            InitValueMap(0, 0, true);  // Inline Preamp disabled
            InitValueMap(20, 1, true); // Inline Preamp enabled

            // Set after the map is built, so the cached codes become 1 for the maximum and 0 for
            // the minimum.
            MaxValueInDB = 20;
            MinValueInDB = 0;
            StepValueInDB = 20;
        }

        public override void Bind(HardwareManager hardwareManager)
        {
            BindBaseLatches(hardwareManager);
            // If nothing is registered under this name, the delegate stays null and Init reports
            // nothing.
            m_FrontEndCapabilitiesContainer = (FECapabilitiesContainer)hardwareManager.GetHardware("FECapabilitiesContainer");

            if (m_FrontEndCapabilitiesContainer != null)
            {
                m_FrontEndCapabilityDelegate = new FrontEndCapabilityHandler(m_FrontEndCapabilitiesContainer.AddFrontEndCapability);
            }

        }

        public override void Init()
        {
            Sync = true;
            // Sync is raised around the initial off write so that the Sync-aware setters store
            // their values during init.
            CurrentValueInDB = 0; // Inline Preamp disabled

            if (m_FrontEndCapabilityDelegate != null)
            {
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.RFPreampMaxGain, MaxValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.RFPreampMinGain, MinValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.RFPreampStepInDB, StepValueInDB);
            }

            Sync = false;
            ReadLatchValue = true;
        }
    }
}
