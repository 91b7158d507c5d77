/*Mechanical Attenuator in SL350 synth with Rev.2 board - Uses two latches now, uses 4 wires (bits 0-3) for mech latch 
 * and 2 wires for electronic latch (bits 4 and 5)
 */

namespace HADS
{
    /// <summary>
    /// Class MechAttenuatorLiteRev2.
    /// </summary>
    /// <seealso cref="HADS.MechAttenuatorLiteRev1" />
    public class MechAttenuatorLiteRev2 : MechAttenuatorLiteRev1 {
        /// <summary>
        /// Initializes a new instance of the <see cref="MechAttenuatorLiteRev2"/> class.
        /// </summary>
        public MechAttenuatorLiteRev2() {

            // Writes the 0 to 50 dB keys again, after the Rev1 constructor has already written
            // them. 20 to 50 dB now map to the dB value plus 12 (35 dB gives code 47), and 0 to 19
            // dB map to the same number, so codes 20 to 31 go unused.
            InitValueMap(50, 62, true);
            InitValueMap(49, 61, true);
            InitValueMap(48, 60, true);
            InitValueMap(47, 59, true);
            InitValueMap(46, 58, true);
            InitValueMap(45, 57, true);
            InitValueMap(44, 56, true);
            InitValueMap(43, 55, true);
            InitValueMap(42, 54, true);
            InitValueMap(41, 53, true);
            InitValueMap(40, 52, true);
            InitValueMap(39, 51, true);
            InitValueMap(38, 50, true);
            InitValueMap(37, 49, true);
            InitValueMap(36, 48, true);
            InitValueMap(35, 47, true);
            InitValueMap(34, 46, true);
            InitValueMap(33, 45, true);
            InitValueMap(32, 44, true);
            InitValueMap(31, 43, true);
            InitValueMap(30, 42, true);
            InitValueMap(29, 41, true);
            InitValueMap(28, 40, true);
            InitValueMap(27, 39, true);
            InitValueMap(26, 38, true);
            InitValueMap(25, 37, true);
            InitValueMap(24, 36, true);
            InitValueMap(23, 35, true);
            InitValueMap(22, 34, true);
            InitValueMap(21, 33, true);
            InitValueMap(20, 32, true);
            InitValueMap(19, 19, true);
            InitValueMap(18, 18, true);
            InitValueMap(17, 17, true);
            InitValueMap(16, 16, true);
            InitValueMap(15, 15, true);
            InitValueMap(14, 14, true);
            InitValueMap(13, 13, true);
            InitValueMap(12, 12, true);
            InitValueMap(11, 11, true);
            InitValueMap(10, 10, true);
            InitValueMap(9, 9, true);
            InitValueMap(8, 8, true);
            InitValueMap(7, 7, true);
            InitValueMap(6, 6, true);
            InitValueMap(5, 5, true);
            InitValueMap(4, 4, true);
            InitValueMap(3, 3, true);
            InitValueMap(2, 2, true);
            InitValueMap(1, 1, true);
            InitValueMap(0, 0, true);
            // The range and step are set again with m_sync raised, since the base constructor
            // already set them while the Rev1 table was in place.
            m_sync = true;
            MaxValueInDB = 50;
            MinValueInDB = 0;
            StepValueInDB = 2;
            m_sync = false;
        }

        /// <summary>
        /// Gets or sets the current value in dB
        /// </summary>
        /// <value>The current value in dB.</value>
        public override double CurrentValueInDB
        {
            get {
                return m_CurrentValueInDB;
            }
            set {
                // Same sequence as the Rev1 setter. With this table a code below 20 always means a
                // dB value below 20, so the threshold test compares old and new on one scale. For
                // example, if the latch reads code 10 (10 dB) and 30 is requested, one switch is
                // counted.
                int currentLatchValue = GetLatchValue();
                int newLatchValue = 0;
                if (value > 50) {
                    value = 50;
                }
                // Handed to the Gain base with settleNow false; the clamped request is then kept
                // for the getter.
                base.SetCurrentValueInDB(value, false);
                m_CurrentValueInDB = value;
                newLatchValue = (int)value;
                if ((currentLatchValue >= 20 && newLatchValue < 20) || (currentLatchValue < 20 && newLatchValue >= 20)) {
                    m_hardwareStatistics.IncrementFixedAtten();
                }
            }
        }

        /// <summary>
        /// Gets or sets the electronic value in DB.
        /// </summary>
        /// <value>The electronic value in DB.</value>
        public override double ElecValueInDB
        {
            set {
                int currentLatchValue = GetLatchValue();
                int newLatchValue = 0;
                if (value > 50) {
                    value = 50;
                }
                // Odd whole parts drop by one before the write, so 21 dB is written as 20 (code
                // 32); the stored current value is not changed by this setter.
                if ((int)value % 2 != 0) {
                    base.SetCurrentValueInDB(value - 1, false);
                }
                else {
                    base.SetCurrentValueInDB(value, false);
                }
                // The threshold test uses the value before the odd-value decrement, so a request
                // of 21 is compared as 21.
                newLatchValue = (int)value;
                if ((currentLatchValue >= 20 && newLatchValue < 20) || (currentLatchValue < 20 && newLatchValue >= 20)) {
                    m_hardwareStatistics.IncrementFixedAtten();
                }
            }
        }

        /// <summary>
        /// Binds to hardware manager.
        /// </summary>
        /// <param name="hwMgr">The hardware manager.</param>
        public override void Bind(HardwareManager hwMgr) {
            // Replaces Rev1's Bind instead of calling it. The electronic attenuator is looked up
            // under the same name but cast to ElecAttenuatorLiteRev2, so an object that is not
            // that type leaves the field null.
            m_ElecAttenLite = hwMgr.GetHardware("ElecAttenuator") as ElecAttenuatorLiteRev2;
            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;
            // The latches are bound after both lookups, in the same order Rev1 uses.
            BindBaseLatches(hwMgr);
        }
    }
}
