namespace HADS
{
    /// <summary>
    /// Class LCStepGain.
    /// </summary>
    /// <seealso cref="HADS.Gain" />
    public class LCStepGain : Gain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LCStepGain"/> class.
        /// </summary>
        public LCStepGain()
            : base()
        {
            // A two-state 10 dB section: latch 1 means 10 dB in.
            InitValueMap(0, 0, true);
            InitValueMap(10, 1, true);
            MaxValueInDB = 10;
            MinValueInDB = 0;
            StepValueInDB = 10; // only one atten step
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Init()
        {
            Sync = true;
            // The forced write selects bypass at start-up.
            CurrentValueInDB = 0;   // bypass
            Sync = false;
            // Latch reads come from the hardware only after Init has done the first write.
            ReadLatchValue = true;
        }
    }
}
