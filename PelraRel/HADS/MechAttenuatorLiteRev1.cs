/*
 * Drives a 0 to 50 dB attenuator through a table that maps each whole dB to a latch code, and
 * counts fixed-attenuator switches in a HardwareStatistics object fetched by name. The dB setter
 * clamps requests above 50 and passes the value to the Gain base with settleNow false. It also
 * keeps the request in a field that the getter returns, and compares the old latch code and the
 * new dB against 20 to decide whether to count. The electronic setter follows the same steps, but
 * lowers odd whole values by one and leaves the stored request alone. Bind has to run before Init,
 * because Init's 10 dB write can reach the statistics object.
 */
namespace HADS
{
    /// <summary>
    /// Class MechAttenuatorLiteRev1.
    /// </summary>
    /// <seealso cref="HADS.Gain" />
    public class MechAttenuatorLiteRev1 : Gain
    {
        /// <summary>
        /// The m_ electronic atten lite
        /// </summary>
        protected ElecAttenuatorLiteRev1 m_ElecAttenLite;
        /// <summary>
        /// The m_hardware statistics
        /// </summary>
        protected HardwareStatistics m_hardwareStatistics;
        /// <summary>
        /// The m_ current value in dB
        /// </summary>
        protected double m_CurrentValueInDB;

        /// <summary>
        /// Initializes a new instance of the <see cref="MechAttenuatorLiteRev1"/> class.
        /// </summary>
        public MechAttenuatorLiteRev1()
        {
            // 50 to 20 dB take codes 30 down to 0, one code per dB, and 19 to 0 dB take codes 51
            // down to 32, so code 31 is never assigned; for example, 25 dB gives code 5 and 5 dB
            // gives code 37.
            InitValueMap(50, 30, true);
            InitValueMap(49, 29, true);
            InitValueMap(48, 28, true);
            InitValueMap(47, 27, true);
            InitValueMap(46, 26, true);
            InitValueMap(45, 25, true);
            InitValueMap(44, 24, true);
            InitValueMap(43, 23, true);
            InitValueMap(42, 22, true);
            InitValueMap(41, 21, true);
            InitValueMap(40, 20, true);
            InitValueMap(39, 19, true);
            InitValueMap(38, 18, true);
            InitValueMap(37, 17, true);
            InitValueMap(36, 16, true);
            InitValueMap(35, 15, true);
            InitValueMap(34, 14, true);
            InitValueMap(33, 13, true);
            InitValueMap(32, 12, true);
            InitValueMap(31, 11, true);
            InitValueMap(30, 10, true);
            InitValueMap(29, 9, true);
            InitValueMap(28, 8, true);
            InitValueMap(27, 7, true);
            InitValueMap(26, 6, true);
            InitValueMap(25, 5, true);
            InitValueMap(24, 4, true);
            InitValueMap(23, 3, true);
            InitValueMap(22, 2, true);
            InitValueMap(21, 1, true);
            InitValueMap(20, 0, true);
            InitValueMap(19, 51, true);
            InitValueMap(18, 50, true);
            InitValueMap(17, 49, true);
            InitValueMap(16, 48, true);
            InitValueMap(15, 47, true);
            InitValueMap(14, 46, true);
            InitValueMap(13, 45, true);
            InitValueMap(12, 44, true);
            InitValueMap(11, 43, true);
            InitValueMap(10, 42, true);
            InitValueMap(9, 41, true);
            InitValueMap(8, 40, true);
            InitValueMap(7, 39, true);
            InitValueMap(6, 38, true);
            InitValueMap(5, 37, true);
            InitValueMap(4, 36, true);
            InitValueMap(3, 35, true);
            InitValueMap(2, 34, true);
            InitValueMap(1, 33, true);
            InitValueMap(0, 32, true);
            m_sync = true;
            MaxValueInDB = 50;
            MinValueInDB = 0;
            StepValueInDB = 2;
            m_sync = false;
        }

        /// <summary>
        /// Gets or sets the current value of the atten in dB
        /// </summary>
        /// <value>The current value in dB.</value>
        public override double CurrentValueInDB
        {
            get
            {
                return m_CurrentValueInDB;
            }

            set
            {
                int currentLatchValue = GetLatchValue();
                int newLatchValue = 0;
                // Only the top of the range is clamped here: 60 becomes 50, and negative requests
                // reach the base as given.
                if (value > 50)
                {
                    value = 50;
                }

                base.SetCurrentValueInDB(value, false);
                // The getter returns this stored request rather than a hardware read, so writes
                // made through ElecValueInDB do not show in it.
                m_CurrentValueInDB = value;
                newLatchValue = (int)value;
                // currentLatchValue is the code read before the write, while newLatchValue is the
                // truncated dB request; the counter rises when the two lie on opposite sides of
                // 20.
                if ((currentLatchValue >= 20 && newLatchValue < 20) || (currentLatchValue < 20 && newLatchValue >= 20))
                {
                    m_hardwareStatistics.IncrementFixedAtten();
                }
            }
        }

        /// <summary>
        /// Gets or sets the electronic value in decibels.
        /// </summary>
        /// <value>The electronic value in decibels.</value>
        public virtual double ElecValueInDB
        {
            set
            {
                int currentLatchValue = GetLatchValue();
                int newLatchValue = 0;
                if (value > 50)
                {
                    value = 50;
                }

                // An odd whole part drops by one, so 33 is written as 32 and 33.5 as 32.5; the
                // statistics check below still uses the value before that decrement.
                if ((int)value % 2 != 0)
                {
                    base.SetCurrentValueInDB(value - 1, false);
                }
                else
                {
                    base.SetCurrentValueInDB(value, false);
                }

                newLatchValue = (int)value;
                if ((currentLatchValue >= 20 && newLatchValue < 20) || (currentLatchValue < 20 && newLatchValue >= 20))
                {
                    m_hardwareStatistics.IncrementFixedAtten();
                }
            }
        }

        /// <summary>
        /// Binds to hardware manager.
        /// </summary>
        /// <param name="hwMgr">The hardware manager.</param>
        public override void Bind(HardwareManager hwMgr)
        {
            // Both lookups use as, so an object of another type registered under that name leaves
            // the field null; MechAttenuatorLiteRev3 reads m_ElecAttenLite when it builds its
            // total.
            m_ElecAttenLite = hwMgr.GetHardware("ElecAttenuator") as ElecAttenuatorLiteRev1;
            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;

            BindBaseLatches(hwMgr);
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Init()
        {
            m_sync = true;
            CurrentValueInDB = 10;    // arbitrary
            m_sync = false;
        }
    }
}
