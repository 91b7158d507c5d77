namespace HADS
{
    /// <summary>
    /// Class BBIQGain. The BBIQGain is for the Baseband Gain of I and Q signals before they
    /// are sent into the MXR on the RB1 board.
    /// </summary>
    /// <seealso cref="HADS.GainRatio" />
    public class BBIQGain : GainRatio
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BBIQGain"/> class.
        /// </summary>
        public BBIQGain()
            :base()
        {
            // The gain doubles with each latch code (1, 2, 4, 8 for 0..3), matching Multiplier 2.
            InitValueMap(1, 0);
            InitValueMap(2, 1);
            InitValueMap(4, 2);
            InitValueMap(8, 3);
            MinValue = 1;
            MaxValue = 8;
            Multiplier = 2;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Init()
        {
            // Sync forces the unity-gain write at start-up.
            Sync = true;
            CurrentValue = 1;
            Sync = false;
        }
    }
}
