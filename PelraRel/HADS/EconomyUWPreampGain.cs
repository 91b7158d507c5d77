/*
 * Two-state microwave preamp gain whose on/off latch codes are fields, 3 and 0 by default. They
 * only reach the value map when Bind runs, so they must be set before Bind. Init turns the preamp
 * off and reports the UWave maximum, minimum and step when a capabilities container was found. The
 * DataTable and BasicCalFile calibration-file overloads do nothing, so reads and writes of those
 * types for this assembly are silent.
 */
namespace HADS
{
    using System.Data;
    using PelraRel.SAPhysics.AlignData.CalFiles;

    public class EconomyUWPreampGain : DoubleSwitchPreampGain
    {
        protected FECapabilitiesContainer m_FECapabilitiesContainer = null;
        protected FrontEndCapabilityHandler m_FrontEndCapabilityDelegate = null;
        protected uint m_EnablePALatchValue;
        protected uint m_DisablePALatchValue;

        public EconomyUWPreampGain()
            : base()
        {
            // Default polarity: enabled is 3 and disabled is 0. The P2 subclass swaps these.
            m_EnablePALatchValue = 3;
            m_DisablePALatchValue = 0;

            MaxValueInDB = 20;
            MinValueInDB = 0;
            StepValueInDB = 20;
        }

        /// <summary>
        /// Changing this after Bind does not touch the value map, which holds the codes present
        /// when Bind ran.
        /// </summary>
        public virtual uint EnablePALatchValue
        {
            get { return m_EnablePALatchValue; }
            set { m_EnablePALatchValue = value; }
        }

        public virtual uint DisablePALatchValue
        {
            get { return m_DisablePALatchValue; }
            set { m_DisablePALatchValue = value; }
        }

        public override void Bind(HardwareManager hdwMgr)
        {

            // The entries are added before base.Bind, using the latch codes in place at that
            // moment. For P2, 0 dB maps to 3 and 20 dB maps to 0.
            InitValueMap(0, (int)m_DisablePALatchValue);  // Inline Preamp disabled
            InitValueMap(20, (int)m_EnablePALatchValue);  // Inline Preamp enabled
            
            base.Bind(hdwMgr);
            m_FECapabilitiesContainer = (FECapabilitiesContainer)hdwMgr.GetHardware("FECapabilitiesContainer");

            if (m_FECapabilitiesContainer != null)
            {
                m_FrontEndCapabilityDelegate = new FrontEndCapabilityHandler(m_FECapabilitiesContainer.AddFrontEndCapability);
            }
        }

        public override void Init()
        {
            m_sync = true;

            // Sync is raised around this write so that the initial off state is applied during
            // init.
            CurrentValueInDB = 0; // Inline Preamp disabled

            if (m_FrontEndCapabilityDelegate != null)
            {
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampMaxGain, MaxValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampMinGain, MinValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampStepInDB, StepValueInDB);
            }

            m_sync = false;
            ReadLatchValue = true;
        }

        /// <summary>
        /// Deliberately empty: a write request returns without touching hardware and raises no
        /// error.
        /// </summary>
        public override void WriteCalFile(int calFileNumber, DataTable calFile)
        {
            return;
        }

        public override void WriteCalFile(int calFileNumber, BasicCalFile calFile)
        {
            return;
        }

        /// <summary>
        /// Empty read: the caller's table is left as it was passed in.
        /// </summary>
        public override void ReadCalFile(int calFileNumber, DataTable calFile)
        {
            return;
        }

        public override void ReadCalFile(int calFileNumber, BasicCalFile calFile)
        {
            return;
        }
    }
}
