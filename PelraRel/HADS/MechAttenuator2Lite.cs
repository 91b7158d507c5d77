namespace HADS
{
    /// <summary>
    /// Class MechAttenuator2Lite.
    /// </summary>
    /// <seealso cref="HADS.Gain" />
    public class MechAttenuator2Lite : Gain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MechAttenuator2Lite"/> class.
        /// </summary>
        public MechAttenuator2Lite()
        {
            // A single switched 2 dB section: latch 1 means 2 dB in, 0 means bypass.
            InitValueMap(0, 0, true);
            InitValueMap(2, 1, true);
            MaxValueInDB = 2;
            MinValueInDB = 0;
            StepValueInDB = 2;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Init()
        {
            // m_sync forces the first write so the hardware matches the 0 dB cache.
            m_sync = true;
            CurrentValueInDB = 0;
            m_sync = false;

            // This is enabled after Init, so later GetLatchValue calls read the hardware instead
            // of the cache.
            ReadLatchValue = true;
        }
    }
}
