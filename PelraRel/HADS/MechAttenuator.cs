namespace HADS
{
    using System;
    using PelraRel.SAPhysics.AlignData.CalFiles;

    /// <summary>
    /// Class for TG/DT40 family Products MechAttenuator.
    /// Instead of code reuse, had to introduce this class since the MechAttenuator supports 4
    /// different frequency ranges using 3 GPIO pins to support each range.
    /// </summary>
    public class MechAttenuator : Gain
    {
        /// <summary>
        /// Each member is one attenuator section's bit in the value latch; a bit whose state
        /// differs between the old and new latch word counts as one switching of that section.
        /// </summary>
        private enum AttenLatchValue
        {
            attenA2dB = 0x01,
            attenB2dB = 0x02,
            atten6dB = 0x08,
            atten10dB = 0x04,
            atten20dB = 0x10,
            atten30dB = 0x20,
        }

        private enum FreqRangeValue
        {
            freq26_5GHz = 0x00,
            freq50GHz = 0x01,
            freqAuto = 0x02
        }

        private FreqRangeValue m_FreqRangeValue;
        private HardwareStatistics m_HardwareStatistics;

        /// <summary>
        /// The frequency range latch
        /// </summary>
        public Latch FreqRangeLatch;

        /// <summary>
        /// Initializes a new instance of the <see cref="MechAttenuator"/> class.
        /// </summary>
        public MechAttenuator()
        {
            // Assume max freq range
            m_FreqRangeValue = FreqRangeValue.freqAuto;

            // mapping for 26.5 GHz
            InitValueMap(70, 63, true);   // 70 total atten:      FC1:100000  FC2:111111
            // Latch words here are not in dB order (58 dB maps to 58, 60 dB to 52), so a table
            // entry can only be checked against the section bits, never by its neighbours.
            InitValueMap(68, 62, true);
            InitValueMap(66, 60, true);
            InitValueMap(64, 55, true);
            InitValueMap(62, 53, true);
            InitValueMap(60, 52, true);
            InitValueMap(58, 58, true);
            InitValueMap(56, 56, true);
            InitValueMap(54, 51, true);
            InitValueMap(52, 49, true);
            InitValueMap(50, 48, true);
            InitValueMap(48, 46, true);
            InitValueMap(46, 44, true);
            InitValueMap(44, 39, true);
            InitValueMap(42, 37, true);
            InitValueMap(40, 36, true);
            InitValueMap(38, 42, true);
            InitValueMap(36, 40, true);
            InitValueMap(34, 35, true);
            InitValueMap(32, 33, true);
            InitValueMap(30, 32, true);
            InitValueMap(28, 26, true);
            InitValueMap(26, 24, true);
            InitValueMap(24, 19, true);
            InitValueMap(22, 17, true);
            InitValueMap(20, 16, true);
            InitValueMap(18, 14, true);
            InitValueMap(16, 12, true);
            InitValueMap(14, 7, true);   // 14 total atten:      FC1:000111  FC2:000111
            InitValueMap(12, 5, true);
            InitValueMap(10, 4, true);
            InitValueMap(8, 10, true);
            InitValueMap(6, 8, true);
            InitValueMap(4, 3, true);
            InitValueMap(2, 1, true);
            InitValueMap(0, 0, true);    //  0 total atten:      FC1:000000  FC2:000000 - 26.5 GHz mode

            // mapping for 43 GHz
            InitValueMap(43, 2, true);   // FC1:000010  FC2:000000 - 43 GHz mode

            // mapping for 50 GHz
            InitValueMap(299, 6, true);  // FC1:000110  FC2:000000 - 50 GHz mode

            // mapping for 80 GHz
            InitValueMap(779, 20, true); // FC1:010100  FC2:000000 - 80 GHz mode

            // Values 43, 299 and 779 lie outside 0..70 and act only as range selectors in the map;
            // this range decides which requested dB values reach the table at all.
            MinValueInDB = 0;
            MaxValueInDB = 70;
            StepValueInDB = 2;
        }

        /// <summary>
        /// Gets or sets the frequency range.
        /// </summary>
        /// <value>
        /// The frequency range.
        /// </value>
        public ushort FreqRange
        {
            get
            {
                return (ushort)m_FreqRangeValue;
            }

            set
            {
                // Any value other than 0 or 1 becomes freqAuto (2), so the getter can return
                // something other than what was written.
                if (value == 0)
                {
                    m_FreqRangeValue = FreqRangeValue.freq26_5GHz;
                }
                else if (value == 1)
                {
                    m_FreqRangeValue = FreqRangeValue.freq50GHz;
                }
                else
                {
                    m_FreqRangeValue = FreqRangeValue.freqAuto;
                }

                // Before Bind the range is only stored; Init writes it to hardware later by
                // assigning the property to itself.
                if (FreqRangeLatch != null && FreqRangeLatch.Bound)
                {
                    FreqRangeLatch.Set((ushort)m_FreqRangeValue, false);
                }
            }
        }

        /// <summary>
        /// Binds to HardwareManager.
        /// </summary>
        /// <param name="hardwareManager">hardwareManager.</param>
        public override void Bind(HardwareManager hardwareManager)
        {
            BindBaseLatches(hardwareManager);
            // The statistics object is only looked up here, so SetCurrentValueInDB needs Bind to
            // have run before any latch change.
            m_HardwareStatistics = hardwareManager.GetHardware("HardwareStatistics") as HardwareStatistics;

            if (FreqRangeLatch != null)
            {
                FreqRangeLatch.Bind(hardwareManager);
            }

            // Row 1 of this cal file overrides the settling time whenever it changes; no value is
            // read at bind time, so the base default holds until an edit arrives.
            BasicCalFile file = this.m_AlignDataFactory.GetCalFile("MechanicalAttenuatorSettlingTime") as BasicCalFile;
            if (file != null)
            {
                file.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.MechanicalAttenuatorSettlingTimeRowChanged);
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Init()
        {
            // Sync forces the writes even when the cached value already matches, so hardware state
            // agrees with the cache after power-up; Init starts at full 70 dB attenuation.
            Sync = true;
            CurrentValueInDB = 70;
            // Self-assignment pushes the stored range through the setter onto the now-bound latch.
            FreqRange = FreqRange;
            Sync = false;
        }

        /// <summary>
        /// Sets the current value of the mechanical attenuator in dB.
        /// </summary>
        /// <param name="valueInDB">value to set</param>
        /// <param name="settleNow">if set to <c>true</c> [settle now].</param>
        public override void SetCurrentValueInDB(double valueInDB, bool settleNow)
        {
            // get latch values
            int currentLatchValue = GetLatchValue();
            // Values that fall between map entries keep the current latch word, so an unmapped
            // request makes no change and counts nothing.
            int newLatchValue = GetLatchMapping(valueInDB);

            // Statistics are only counted after a real latch change; each section is checked on
            // its own, so one change can count several sections. Example: 0x07 to 0x04 switches
            // A2dB and B2dB but not the 10 dB section.
            if (currentLatchValue != newLatchValue)
            {
                // store new latch value and settle as needed
                SetLatchValue(newLatchValue, settleNow);

                // update hardware statistics
                if (CheckAttenCards(currentLatchValue, newLatchValue, (int)AttenLatchValue.attenA2dB))
                {
                    m_HardwareStatistics.Increment2dBAttenA();
                }

                if (CheckAttenCards(currentLatchValue, newLatchValue, (int)AttenLatchValue.attenB2dB))
                {
                    m_HardwareStatistics.Increment2dBAttenB();
                }

                if (CheckAttenCards(currentLatchValue, newLatchValue, (int)AttenLatchValue.atten6dB))
                {
                    m_HardwareStatistics.Increment6dBAtten();
                }

                if (CheckAttenCards(currentLatchValue, newLatchValue, (int)AttenLatchValue.atten10dB))
                {
                    m_HardwareStatistics.Increment10dBAtten();
                }

                if (CheckAttenCards(currentLatchValue, newLatchValue, (int)AttenLatchValue.atten20dB))
                {
                    m_HardwareStatistics.Increment20dBAtten();
                }

                if (CheckAttenCards(currentLatchValue, newLatchValue, (int)AttenLatchValue.atten30dB))
                {
                    m_HardwareStatistics.Increment30dBAtten();
                }
            }
        }

        // current latch value bitwise AND the AttenLatchValue is set, and
        // new latch value bitwise AND the AttenLatchValue is not set, or
        // current latch value bitwise AND the AttenLatchValue is not set, and
        // new latch value bitwise AND the AttenLatchValue is set
        private bool CheckAttenCards(int currentLatchValue, int newLatchValue, int attenLatchValue)
        {
            // The local names are swapped relative to their sources; the test is symmetric, so the
            // result is still true exactly when the bit differs.
            int newValue = currentLatchValue & attenLatchValue;
            int currentValue = newLatchValue & attenLatchValue;

            if (newValue != 0 && currentValue == 0)
            {
                return true;
            }
            else if (newValue == 0 && currentValue != 0)
            {
                return true;
            }

            return false;
        }

        // MechanicalAttenuatorSettlingTime attenuator settling row has changed
        private void MechanicalAttenuatorSettlingTimeRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // CalFile row index
            var rowIndex = e.Index;

            // INDEX 0-%u	The file can have any number of rows (up to a maximum of 2147483647 rows). The index of each row is 0 for the first row, and thereafter incrementing by 1 for each row.
            if (rowIndex != 1)
            {
                // Only row 1 holds the settling time; other rows are ignored.
                return;
            }

            // CalFile item value
            var itemValue = e.Value;

            // set value of MechanicalAttenuatorSettlingTime
            SettlingInMilliSecs = itemValue * 1000;
        }
    }

}
