namespace HADS
{
    /// <summary>
    /// Class AifStepGain. The AIF StepGain is the attenuator used on the IF
    /// board in the ACD products
    /// </summary>
    /// <seealso cref="HADS.Gain" />
    public class AifStepGain : Gain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AifStepGain"/> class.
        /// </summary>
        public AifStepGain()
        {
            // A two-state 10 dB section: latch 1 means 10 dB in, 0 means bypass.
            InitValueMap(0, 0, true);
            InitValueMap(10, 1, true);
            MinValueInDB = 0;
            MaxValueInDB = 10;
            StepValueInDB = 10;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Init()
        {
            // Sync forces the 0 dB write at start-up even though the cache already holds 0.
            Sync = true;
            CurrentValueInDB = 0;
            Sync = false;
        }
    }
}
