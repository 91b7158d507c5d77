namespace HADS
{
    /// <summary>
    /// Class MechAttenuator16Lite.
    /// </summary>
    /// <seealso cref="HADS.Gain" />
    public class MechAttenuator16Lite : Gain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MechAttenuator16Lite"/> class.
        /// </summary>
        public MechAttenuator16Lite()
        {
            // A single switched 16 dB section; its settling time is set by MechAttenuatorLiteRev3
            // before each switch.
            InitValueMap(0, 0, true);
            InitValueMap(16, 1, true);
            MaxValueInDB = 16;
            MinValueInDB = 0;
            StepValueInDB = 16;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Init()
        {
            // The forced write puts the section in bypass at start-up.
            m_sync = true;
            CurrentValueInDB = 0;
            m_sync = false;

            // From here on the latch state is read back from the hardware.
            ReadLatchValue = true;
        }
    }
}
