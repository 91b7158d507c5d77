namespace HADS
{
    /// <summary>
    /// Class MechAttenuator8Lite.
    /// </summary>
    /// <seealso cref="HADS.Gain" />
    public class MechAttenuator8Lite : Gain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MechAttenuator8Lite"/> class.
        /// </summary>
        public MechAttenuator8Lite()
        {
            // A single switched 8 dB section: latch 1 means 8 dB in.
            InitValueMap(0, 0, true);
            InitValueMap(8, 1, true);
            MaxValueInDB = 8;
            MinValueInDB = 0;
            StepValueInDB = 8;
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
