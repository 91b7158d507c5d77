namespace HADS
{
    /// <summary>
    /// Class MechAttenuator20Lite.
    /// </summary>
    /// <seealso cref="HADS.Gain" />
    public class MechAttenuator20Lite : Gain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MechAttenuator20Lite"/> class.
        /// </summary>
        public MechAttenuator20Lite()
        {
            // A single switched 20 dB section: latch 1 means 20 dB in.
            InitValueMap(0, 0, true);
            InitValueMap(20, 1, true);
            MaxValueInDB = 20;
            MinValueInDB = 0;
            StepValueInDB = 20;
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
