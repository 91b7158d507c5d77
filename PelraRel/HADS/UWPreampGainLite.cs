using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics.Timing;

namespace HADS
{
    /// <summary>
    /// Lighter variant with a 20 dB on-state that skips the calibration memory entirely. Bind never
    /// binds the memory latches, and the cal file overrides are empty.
    /// </summary>
    public class UWPreampGainLite : UWPreampGain
    {
        /// <summary>
        /// The field only caches the last value set or read. The getter always takes its value from
        /// the base.
        /// </summary>
        protected double m_CurrentValueInDB;
        protected double tempValue;
        private FECapabilitiesContainer m_FECapabilitiesContainer;
        private FrontEndCapabilityHandler m_FrontEndCapabilityDelegate;

        public UWPreampGainLite()
            : base()
        {
            // The base constructor's 0/35 entries are cleared first, leaving only the 0/20 map
            // below.
            m_ValueMap.Clear();

            // Valid combinations of gain values; 0=Off, 1=On.
            InitValueMap(0, (int)GainValue.Off, true);
            InitValueMap(20, (int)GainValue.On, true);
            // These limits are unknown at this time
            MaxValueInDB = 20;
            MinValueInDB = 0;
            StepValueInDB = 20;
        }
        /*********************************************************************/
        public override double CurrentValueInDB
        {
            get
            {
                // Reading the property also refreshes the cached field as a side effect.
                return (m_CurrentValueInDB = base.CurrentValueInDB);
            }
            set
            {
                // A new request goes straight to the base with the normal settling time.
                if (value != tempValue)
                {
                    base.CurrentValueInDB = value;
                }
                else // value equal
                {
                    // A repeated request is rewritten only if the hardware reads back differently.
                    // That rewrite uses a 0.05 ms settling time, after which the settling time is
                    // restored to 600 ms.
                    if (CurrentValueInDB != value)
                    {
                        SettlingInMilliSecs = 0.05;
                        base.CurrentValueInDB = value;
                        // This always sets 600, overwriting any settling time configured before.
                        SettlingInMilliSecs = 600; // this is the HW settling time
                    }
                }
                m_CurrentValueInDB = value;
                tempValue = value;
            }
        }
        // <summary>
        /// Binds latches with hardwaremanager.  Overrides
        /// deviceobject class
        /// </summary>
        /// <param name="hardwareManager">
        /// </param>
        public override void Bind(HardwareManager hwMgr)
        {
            // bind state latches
            BindBaseLatches(hwMgr);
            m_FECapabilitiesContainer = (FECapabilitiesContainer)hwMgr.GetHardware("FECapabilitiesContainer");
            if (m_FECapabilitiesContainer != null)
            {
                m_FrontEndCapabilityDelegate = new FrontEndCapabilityHandler(m_FECapabilitiesContainer.AddFrontEndCapability);
            }
        }
        // <summary>
        /// Initializes object
        /// </summary>
        public override void Init()
        {
            // This sets the m_sync field directly, where the base class uses the Sync property.
            m_sync = true;
            // Set gain to minimum
            CurrentValueInDB = 0;
            // set initial alignment data
            // Preamp up until CertFE. 
            if (m_FrontEndCapabilityDelegate != null)
            {
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampMaxGain, MaxValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampMinGain, MinValueInDB);
                m_FrontEndCapabilityDelegate(FrontEndCapabilityEnum.UWavePreampStepInDB, StepValueInDB);
            }
            m_sync = false;
            // This is set after the initial write, so the start-up value is not read back from the
            // latch.
            ReadLatchValue = true;
        }
        // <summary>
        /// Write contents of alignmentfile to device if
        /// available
        /// </summary>
        /// <param name="file">Entity describing alignmentfile
        /// </param>		
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {
        }
        // <summary>
        /// Read contents of alignment file from device if available
        /// </summary>
        /// <param name="file">entity of deviceobject alignmentfile</param>
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {

        }
    }
}
