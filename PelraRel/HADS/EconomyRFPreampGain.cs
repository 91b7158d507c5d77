/*
 * Two-state RF preamp gain on DoubleSwitchPreampGain: 0 dB maps to latch value 1 and 20 dB maps to
 * latch value 2. Bind looks up the front-end capabilities container. Init turns the preamp off
 * and, when the container was found, reports the maximum, minimum and step through its
 * AddFrontEndCapability delegate.
 */
namespace HADS
{
    public class EconomyRFPreampGain : DoubleSwitchPreampGain
    {
        /// <summary>
        /// Static, so every instance shares the same on/off codes.
        /// </summary>
        private static uint EnablePALatchValue = 2;
        private static uint DisablePALatchValue = 1; 
        FECapabilitiesContainer m_FECapabilitiesContainer = null;
        FrontEndCapabilityHandler m_FrontEndCapabilityDelegate = null;
        
        

        public EconomyRFPreampGain()
            : base()
        {
            // The map is filled before the limits are set because Gain's limit setters look up the
            // matching latch codes in it, giving 2 for the 20 dB maximum and 1 for the 0 dB
            // minimum.
            InitValueMap(0, (int)DisablePALatchValue);
            InitValueMap(20, (int)EnablePALatchValue);

            MaxValueInDB = 20;
            MinValueInDB = 0;
            StepValueInDB = 20;
        }

        public override void Bind(HardwareManager hdwMgr)
        {
            base.Bind(hdwMgr);
            // When no container is registered, the delegate stays null and Init skips reporting.
            m_FECapabilitiesContainer = (FECapabilitiesContainer) hdwMgr.GetHardware("FECapabilitiesContainer");

            if (m_FECapabilitiesContainer != null)
            {
                m_FrontEndCapabilityDelegate = new FrontEndCapabilityHandler(m_FECapabilitiesContainer.AddFrontEndCapability);
            }
        }

        public override void Init()
        {
            m_sync = true;

            CurrentValueInDB = 0; // Inline Preamp disabled

            // The values reported are 20, 0 and 20 dB unless they were changed after construction.
            if (m_FrontEndCapabilityDelegate != null)
            {
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.RFPreampMaxGain, MaxValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.RFPreampMinGain, MinValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.RFPreampStepInDB, StepValueInDB);
            }

            m_sync = false;
            ReadLatchValue = true;
        }
    }
}
