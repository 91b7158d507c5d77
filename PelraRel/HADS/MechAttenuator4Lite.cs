namespace HADS
{
    /// <summary>
    /// Class MechAttenuator4Lite.
    /// </summary>
    /// <seealso cref="HADS.Gain" />
    public class MechAttenuator4Lite : Gain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MechAttenuator4Lite"/> class.
        /// </summary>
        public MechAttenuator4Lite()
        {
            // A single switched 4 dB section: latch 1 means 4 dB in.
            InitValueMap(0, 0, true);
            InitValueMap(4, 1, true);
            MaxValueInDB = 4;
            MinValueInDB = 0;
            StepValueInDB = 4;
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
