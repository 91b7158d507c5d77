using System;

namespace HADS
{
	//
	// Class for Economy Box Attenuators - Mechanical Attenuator
	//
    public class EconomyMechAttenuator : Gain
    {
        public Latch MechAtt10Latch;
        public Latch MechAtt20Latch;

        private enum AttenLatchBitsValue
        {
            EnableMatt10Bits = 0x02,
            /// <summary>
            /// The 20 dB stage is bit 0 and the 10 dB stage is bit 1, so code 2 means 10 dB and
            /// code 1 means 20 dB, matching the value map.
            /// </summary>
            EnableMatt20Bits = 0x01,
            Matt10Shift = 1,
            Matt20Shift = 0
        }

        protected double m_SettlingInMilliSecsFixedAtt10dB;
        protected double m_SettlingInMilliSecsFixedAtt20dB;

        // Constants
        private const uint m_maxLatchSetting = 3;
        private const uint m_minLatchSetting = 0;

        /// <summary>
        /// 15 is used as a "no mapping" result; it lies outside the 0 to 3 code range.
        /// </summary>
        private const uint InvalidLatchValue = 15;

        /// <summary>
        /// This stays null until Bind runs; any write that changes a stage before Bind dereferences
        /// it when counting switch cycles.
        /// </summary>
        private HardwareStatistics m_hardwareStatistics = null;

        public EconomyMechAttenuator()
            : base()
        {
            // Map indices to DB ellements
            InitValueMap(30.0, 3, true);
            InitValueMap(20.0, 1, true);
            InitValueMap(10.0, 2, true);
            InitValueMap(0.0, 0, true);

            MaxValueInDB = 30;
            MinValueInDB = 0;
            StepValueInDB = 10;
            m_hardwareStatistics = null;
        }

        #region Gain Overrides

        //
        // Settling Time (properties)
        //
        public virtual double SettlingInMilliSecsFixedAtt10dB
        {
            get { return m_SettlingInMilliSecsFixedAtt10dB; }
            set { m_SettlingInMilliSecsFixedAtt10dB = value; }
        }

        public virtual double SettlingInMilliSecsFixedAtt20dB
        {
            get { return m_SettlingInMilliSecsFixedAtt20dB; }
            set { m_SettlingInMilliSecsFixedAtt20dB = value; }
        }

        //
        // Current Att Value
        //
        public override double CurrentValueInDB
        {
            get
            {
                double valueInDB = 0;
                uint ctlLatchByteMechAtt10 = 0;

                MechAtt10Latch.Get(ref ctlLatchByteMechAtt10);
                uint ctlLatchByteMechAtt20 = 0;

                MechAtt20Latch.Get(ref ctlLatchByteMechAtt20);
                uint ctlLatchByte = 0;
                // A code read back that is not in the table returns 0 dB.
                ctlLatchByte = ctlLatchByteMechAtt10 << 1 | ctlLatchByteMechAtt20;

                // Find table value corresponding to latch value
                foreach (System.Collections.Generic.KeyValuePair<double, int> kvp in m_ValueMap)
                {
                    if ((uint)kvp.Value == ctlLatchByte)
                    {
                        valueInDB = kvp.Key;
                        break;
                    }
                }

                return valueInDB;
            }
            set
            {
                SetAttValueInDBToHw(value);
            }
        }

        //
        // Bind - Runs once per program run to get the latch objects
        // 
        public override void Bind(HardwareManager hwMgr)
        {
			MechAtt10Latch.Bind(hwMgr);
			MechAtt20Latch.Bind(hwMgr);  

            // needed for statistic counts
            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;
        }

        //
        // Init - Initialize Hardware 
        //
        public override void Init()
        {
            m_sync = true;
            // Init puts the attenuator at 10 dB rather than at the 0 dB minimum.
            CurrentValueInDB = 10;
            m_sync = false;
        }

        public override int GetLatchMapping(double arg)
        {
            int latchValue = (int)InvalidLatchValue;

            // If value is greater than maximum setting then use max value
            // to get this latch value
            if (arg >= m_MaxValueInDB)
            {
                latchValue = (int)m_maxLatchSetting;
            }
            // If value is less than minimum setting then use minimum value
            // to get latch value            	
            else if (arg <= m_MinValueInDB)
            {
                latchValue = (int)m_minLatchSetting;
            }
            else
            {
                // A request of 15 dB is rounded down to the 10 dB entry.
                int numSteps = (int)Math.Floor((double)arg / m_StepValueInDB);

                // Lookup the latch setting for setting value
                latchValue = m_ValueMap[m_StepValueInDB * numSteps];
            }
            return latchValue;
        }

        #endregion
        #region Protected Methods

        protected bool SetAttValueInDBToHw(double arg)
        {
            // A locked latch stops the whole write, so no switch cycle is counted.
            if (MechAtt10Latch.Lock || MechAtt20Latch.Lock)
            {
                return false;
            }

            // Get latch value
            uint newLatchSetting = (uint)GetLatchMapping(arg);

            if (newLatchSetting == EconomyMechAttenuator.InvalidLatchValue)
            {
                return false;
            }
			
			// Get existing latch setting for Mech10 latch
            uint oldHighLatchSettingMech = 0;
            MechAtt10Latch.Get(ref oldHighLatchSettingMech);
			// Get existing latch setting for Mech20 latch
            uint oldLowLatchSettingMech = 0;
            MechAtt20Latch.Get(ref oldLowLatchSettingMech);
			// Get existing latch setting for Mech atten 
            uint oldLatchSetting = 0x00;
            oldLatchSetting = oldHighLatchSettingMech << 1 | oldLowLatchSettingMech;

			// Check for new latch setting mech atten is different from old latch setting mech atten
            if (newLatchSetting != oldLatchSetting)
            {
                double settlingTime = GetSettlingTime(oldLatchSetting, newLatchSetting);

                // Get Mech20 setting
                uint newLatchSettingMech = newLatchSetting & (uint)AttenLatchBitsValue.EnableMatt20Bits;
                // The 20 dB latch is written before the 10 dB latch.
                MechAtt20Latch.Set(newLatchSettingMech, false);

                // Get Mech10 setting
                newLatchSettingMech = (newLatchSetting & (uint)AttenLatchBitsValue.EnableMatt10Bits) >> 1;
                MechAtt10Latch.Set(newLatchSettingMech, false);


                // do settling
                if (settlingTime > 0)
                {
                    // The settling time is queued before the statistics are updated, so both
                    // happen only when the code changes.
                    HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(settlingTime * 1000.0));
                }

                // Mech atten validation 
                //
                if (CheckAttenCards(oldLatchSetting, newLatchSetting, (uint)AttenLatchBitsValue.EnableMatt10Bits))
                {
                    m_hardwareStatistics.Increment10dBAtten();
                }


				if( CheckAttenCards(oldLatchSetting, newLatchSetting, (uint)AttenLatchBitsValue.EnableMatt20Bits))
				{
					m_hardwareStatistics.Increment20dBAtten();	
				}
            }

            return true;
        }

        // Analyze each bit of the model to determine the maximum settling time
        // of all the changes in the model.
        protected double GetSettlingTime(uint oldLatchSetting, uint newLatchSetting)
        {
            double maxSettlingTime = 0;
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting,
                                                  (uint)AttenLatchBitsValue.EnableMatt10Bits, maxSettlingTime,
                                                  m_SettlingInMilliSecsFixedAtt10dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting,
                                                  (uint)AttenLatchBitsValue.EnableMatt20Bits, maxSettlingTime,
                                                  m_SettlingInMilliSecsFixedAtt20dB);
            return maxSettlingTime;
        }

        protected double CompareSettlingTime(uint oldLatchSetting, uint newLatchSetting, uint enableLatchBits, double maxSettlingTime,
                                                double currAttBitSettlingTime)
        {
            // Mask old latch setting with bits
            uint oldMaskedSetting = oldLatchSetting & enableLatchBits;

            // Mask new latch setting with bits
            uint newMaskedSetting = newLatchSetting & enableLatchBits;

            // If current bit setting in old latch is not the same as 
            // current bit setting in new latch then
            if (oldMaskedSetting != newMaskedSetting)
            {
                if (maxSettlingTime < currAttBitSettlingTime)
                {
                    maxSettlingTime = currAttBitSettlingTime;
                }

            }

            return maxSettlingTime;
        }

        protected bool CheckAttenCards(uint oldLatchSetting, uint newLatchSetting, uint enableLatchBits)
        {
 			// Mask old latch setting with bits
            uint oldMaskedSetting = oldLatchSetting & enableLatchBits;

            // Mask new latch setting with bits
            uint newMaskedSetting = newLatchSetting & enableLatchBits;
			
			// If current bit setting in old latch is not the same as 
			// current bit setting in new latch then
			if( oldMaskedSetting == newMaskedSetting )
			{
				// Not changed
				return false;
			}
			return true;
        }
		
	#endregion
	}	
	
}
