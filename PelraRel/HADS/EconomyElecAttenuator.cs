/*
 * Drives an electronic attenuator whose 0 to 30 dB range, in 2 dB steps, is set by one 8-bit
 * pattern spread across three latches: bits 0-3 in LowBandElecAttLatch, bits 4-5 in
 * HighBandElecAtt2And16Latch and bits 6-7 in HighBandElecAtt4And8Latch. GetLatchMapping rounds a
 * request in dB down to a table entry. That entry is compared with the pattern read back from the
 * three latches and, if it differs, is split by mask and shift and written to each latch.
 * GetSettlingTime picks the longest per-bit settling time among the bits that change, and that
 * delay is queued with the shared settling service. Reading CurrentValueInDB rebuilds the pattern
 * from the latches and looks it up in reverse.
 */
using System;
using System.Collections.Generic;

namespace HADS
{
    //
    // Class for Economy Box Attenuators - Electronic Attenuator
    //
    public class EconomyElecAttenuator : Gain
    {
        // Public Data
        public Latch LowBandElecAttLatch;
        /// <summary>
        /// The three latch fields are never created here; they must be assigned before Bind, which
        /// calls Bind on each, and every Get and Set below expects them to be present.
        /// </summary>
        public Latch HighBandElecAtt2And16Latch;
        public Latch HighBandElecAtt4And8Latch;

        /// <summary>
        /// The three group masks (0x0F, 0x30, 0xC0) cut the combined pattern into the slices the
        /// latches hold; the eight single-bit masks let GetSettlingTime test each bit on its own.
        /// </summary>
        private enum AttenLatchBitsValue
        {
            EnableHighEatt4And8Bits = 0xC0,          
            EnableHighEatt2And16Bits = 0x30,        
            EnableLowEattAllBits = 0x0F,            
            EnableHighEatt2Bits = 0x20,             
            EnableHighEatt4Bits = 0x80,             
            EnableHighEatt8Bits = 0x40,             
            EnableHighEatt16Bits = 0x10,             
            EnableLowEatt2Bits = 0x08,               
            EnableLowEatt4Bits = 0x04,          
            EnableLowEatt8Bits = 0x01,              
            EnableLowEatt16Bits = 0x02,           
            HighEatt4And8Shift = 6,                 
            HighEatt2And16Shift = 4,                
            LowEattShift = 0,                       
        }

        /// <summary>
        /// Settling times in milliseconds for each switched bit; they stay zero until set through
        /// the properties below, and a bit whose time is zero adds no wait.
        /// </summary>
        protected double m_SettlingInMilliSecsLowBandAtt2dB;
        protected double m_SettlingInMilliSecsLowBandAtt4dB;
        protected double m_SettlingInMilliSecsLowBandAtt8dB;
        protected double m_SettlingInMilliSecsLowBandAtt16dB;
        protected double m_SettlingInMilliSecsHighBandAtt2dB;
        protected double m_SettlingInMilliSecsHighBandAtt4dB;
        protected double m_SettlingInMilliSecsHighBandAtt8dB;
        protected double m_SettlingInMilliSecsHighBandAtt16dB;
		
        // Constants
        private const uint m_maxLatchSetting = 0xFF;
        private const uint m_minLatchSetting = 0;

        /// <summary>
        /// 0x66 is not among the sixteen table patterns, and SetAttValueInDBToHw rejects a mapping
        /// equal to it without touching the latches.
        /// </summary>
        private const uint InvalidLatchValue = 0x66;

        /// <summary>
        /// The sixteen entries run from 0 to 30 dB in 2 dB steps, matching the Min, Max and Step
        /// values set at the end, so every multiple of the step in range has a pattern.
        /// </summary>
        public EconomyElecAttenuator() 
			: base()
		{
            // Map indices to DB ellements
            InitValueMap(30.0, 0xFF, true);
            InitValueMap(28.0, 0xD7, true);
            InitValueMap(26.0, 0x7B, true);
			InitValueMap(24.0, 0x53, true);
			
			InitValueMap(22.0, 0xBE, true);
			InitValueMap(20.0, 0x96, true);
			InitValueMap(18.0, 0x3A, true);
			InitValueMap(16.0, 0x12, true);
			
			InitValueMap(14.0, 0xED, true);
			InitValueMap(12.0, 0xC5, true);
			InitValueMap(10.0, 0x69, true);
			InitValueMap(8.0, 0x41, true);
			
			InitValueMap(6.0, 0xAC, true);
			InitValueMap(4.0, 0x84, true);
			InitValueMap(2.0, 0x28, true);
            InitValueMap(0.0, 0x00, true);

            MaxValueInDB = 30;
            MinValueInDB = 0;
            StepValueInDB = 2;
		}
		
		#region Gain Overrides

        //
        // Settling Time (properties)
        //
        public virtual double SettlingInMilliSecsLowBandAtt2dB 
        {
            // These eight properties only expose their fields; values are in milliseconds and are
            // turned into microseconds only when queued.
            get { return m_SettlingInMilliSecsLowBandAtt2dB; }
            set{m_SettlingInMilliSecsLowBandAtt2dB = value;}
        }

        public virtual double SettlingInMilliSecsLowBandAtt4dB
        {
            get { return m_SettlingInMilliSecsLowBandAtt4dB; }
            set { m_SettlingInMilliSecsLowBandAtt4dB = value; }
        }

        public virtual double SettlingInMilliSecsLowBandAtt8dB
        {
            get { return m_SettlingInMilliSecsLowBandAtt8dB; }
            set { m_SettlingInMilliSecsLowBandAtt8dB = value; }
        }

        public virtual double SettlingInMilliSecsLowBandAtt16dB
        {
            get { return m_SettlingInMilliSecsLowBandAtt16dB; }
            set { m_SettlingInMilliSecsLowBandAtt16dB = value; }
        }

        public virtual double SettlingInMilliSecsHighBandAtt2dB
        {
            get { return m_SettlingInMilliSecsHighBandAtt2dB; }
            set { m_SettlingInMilliSecsHighBandAtt2dB = value; }
        }

        public virtual double SettlingInMilliSecsHighBandAtt4dB
        {
            get { return m_SettlingInMilliSecsHighBandAtt4dB; }
            set { m_SettlingInMilliSecsHighBandAtt4dB = value; }
        }

        public virtual double SettlingInMilliSecsHighBandAtt8dB
        {
            get { return m_SettlingInMilliSecsHighBandAtt8dB; }
            set { m_SettlingInMilliSecsHighBandAtt8dB = value; }
        }

        public virtual double SettlingInMilliSecsHighBandAtt16dB
        {
            get { return m_SettlingInMilliSecsHighBandAtt16dB; }
            set { m_SettlingInMilliSecsHighBandAtt16dB = value; }
        }

        //
        // Current Att Value
        //
		public override double CurrentValueInDB
		{
			// The getter keeps no copy of the last request; it derives the value from what the
			// three latches report, so a refused set leaves it unchanged.
			get
			{
				double valueInDB = 0;
				uint ctlLatchByteHighEatt = 0;
					
				HighBandElecAtt2And16Latch.Get(ref ctlLatchByteHighEatt);
                uint ctlLatchByteHighEatt4And8Bits = 0;

                HighBandElecAtt4And8Latch.Get(ref ctlLatchByteHighEatt4And8Bits);

				// The rebuild below expects each latch to report only its own slice, the low latch
				// at most 0x0F and the other two at most 3, otherwise the shifted fields overlap.
				uint ctlLatchByteLowEatt = 0;
				LowBandElecAttLatch.Get(ref ctlLatchByteLowEatt);
				
				// Calculate latch value from high and low latch values
				uint ctlLatchByte = ctlLatchByteHighEatt4And8Bits << 6 | ctlLatchByteHighEatt << 4 | ctlLatchByteLowEatt;
				
				// Find table value corresponding to latch value
				foreach( KeyValuePair<double, int> kvp in m_ValueMap )
				{
					// Linear reverse search of the value map; a rebuilt pattern such as 3 << 6 | 0
					// << 4 | 5 = 0xC5 gives 12.0 dB.
					if( (uint)kvp.Value == ctlLatchByte)
					{
						valueInDB = kvp.Key;
						break;
					}
				}
				
				// A pattern with no table entry falls through and reads as 0 dB, the same as a
				// real 0 dB setting.
				return valueInDB;
            }
            set
            {
                // The bool from SetAttValueInDBToHw is dropped, so a locked or rejected request
                // made through this property leaves the hardware as it was and raises no error.
                SetAttValueInDBToHw(value);
            }
        }
        //
        // Bind
        //
        public override void Bind(HardwareManager hwMgr)
        {
			// Binds all three latches; call it before Init or any read or write of
			// CurrentValueInDB.
			LowBandElecAttLatch.Bind(hwMgr);
			HighBandElecAtt2And16Latch.Bind(hwMgr);
            HighBandElecAtt4And8Latch.Bind(hwMgr);
        }

        //
        // Init - Initialize Hardware 
        //
        public override void Init()
        {
            // Mark as (synchronizing)
            m_sync = true;

            //Set attenuation to minimum value
            CurrentValueInDB = 0;
            // Unmark synchronizing
            m_sync = false;
		}
		
		/// <summary>
		/// Values at or above the maximum map to 0xFF and values at or below the minimum map to 0,
		/// which are the 30 dB and 0 dB table patterns; anything between is rounded down to the
		/// step below.
		/// </summary>
		public override int GetLatchMapping(double arg)
		{	
			int latchValue = (int)InvalidLatchValue;
			
			// If value is greater than maximum setting then use max value
			// to get this latch value
			if(arg >= m_MaxValueInDB)
			{
				latchValue = (int)m_maxLatchSetting;
			}
			// If value is less than minimum setting then use minimum value
			// to get latch value            	
			else if(arg <= m_MinValueInDB)
			{
				latchValue = (int)m_minLatchSetting;
            }
			else
			{	
				// Example with a 2 dB step: 13 gives Floor(6.5) = 6, key 12.0, pattern 0xC5, and
				// 29.9 gives 14, key 28.0. The product has to land exactly on a map key, which
				// holds while the step is 2 and the table is unchanged.
				int numSteps = (int)Math.Floor((double)arg/m_StepValueInDB);
				
				// Lookup the latch setting for setting value
				latchValue = m_ValueMap[m_StepValueInDB * numSteps];
			}	
			return latchValue;	
		}
		
		#endregion
		#region Protected Methods

        /// <summary>
        /// Returns false when any latch is locked or the mapping is 0x66, and true otherwise,
        /// including when the pattern is already in place and nothing is written.
        /// </summary>
        protected bool SetAttValueInDBToHw(double arg)
        {
            // The lock test comes before any write, so the three latches are changed together or
            // not at all.
            if (LowBandElecAttLatch.Lock || HighBandElecAtt2And16Latch.Lock  || HighBandElecAtt4And8Latch.Lock)
            {
                return false;
            }

			// Get latch value
			uint newLatchSetting = (uint)GetLatchMapping(arg);

			if (newLatchSetting == EconomyElecAttenuator.InvalidLatchValue)
			{
				return false;
			}
			
			// Get existing latch settings for Atten High Band
            uint oldHighLatchSettingEatt2or16 = 0;
            HighBandElecAtt2And16Latch.Get(ref oldHighLatchSettingEatt2or16);
            uint oldHighLatchSettingEatt4or8 = 0;
            HighBandElecAtt4And8Latch.Get(ref oldHighLatchSettingEatt4or8);

			// Get existing latch setting for Atten Low Band
            uint oldLowLatchSettingEatt = 0;
			LowBandElecAttLatch.Get(ref oldLowLatchSettingEatt);
			// Combine existing latch settings
            uint oldLatchSetting = 0x00;
            // The old pattern is rebuilt the same way as in the getter, so the comparison below
            // covers the full 8 bits.
            oldLatchSetting = oldHighLatchSettingEatt4or8 << 6 | oldHighLatchSettingEatt2or16 << 4 | oldLowLatchSettingEatt;

			// Check whether new latch setting differs from old latch setting
            if (newLatchSetting != oldLatchSetting )
			{
                // Settling is computed before the writes, from the old and new patterns.
                double settlingTime = GetSettlingTime(oldLatchSetting, newLatchSetting);

                // Get Atten low band setting
                uint newLatchSettingLowEatt = newLatchSetting & (uint)AttenLatchBitsValue.EnableLowEattAllBits;
                // Example for 0xC5: the low slice is 0xC5 & 0x0F = 0x05, the next is (0xC5 & 0x30)
                // >> 4 = 0, and the last is (0xC5 & 0xC0) >> 6 = 3.
                LowBandElecAttLatch.Set(newLatchSettingLowEatt, false);

                // Get Atten high band 2 and 16 setting
                uint newLatchSettingHighEatt = (newLatchSetting & (uint)AttenLatchBitsValue.EnableHighEatt2And16Bits) >> 4;
                HighBandElecAtt2And16Latch.Set(newLatchSettingHighEatt, false);
        
                // Get Atten high band 4 and 8 setting
                uint newLatchSettingHighEatt4And8 = (newLatchSetting & (uint)AttenLatchBitsValue.EnableHighEatt4And8Bits) >> 6;
                HighBandElecAtt4And8Latch.Set(newLatchSettingHighEatt4And8, false);

                if (settlingTime > 0)
                {
                    // Milliseconds times 1000 gives microseconds, truncated by the uint cast, so
                    // 1.5 ms queues 1500.
                    HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(settlingTime * 1000.0));
                }
			}
			
			return true;
		}
		
		// Analyze each bit of the model to determine the maximum settling time
		// of all the changes in the model.
		protected double GetSettlingTime(uint oldLatchSetting, uint newLatchSetting)
		{
			// The result is the largest time among the changed bits, not a sum. Going from 0x00 to
			// 0x28, only bits 0x20 and 0x08 differ, so the result is the larger of the high band 2
			// dB and low band 2 dB times; unchanged bits contribute nothing.
			double maxSettlingTime = 0;
			maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, 
												  (uint)AttenLatchBitsValue.EnableHighEatt2Bits, maxSettlingTime,
                                                  m_SettlingInMilliSecsHighBandAtt2dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, 
												  (uint)AttenLatchBitsValue.EnableHighEatt4Bits, maxSettlingTime,
												  m_SettlingInMilliSecsHighBandAtt4dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, 
												  (uint)AttenLatchBitsValue.EnableHighEatt8Bits, maxSettlingTime,
												  m_SettlingInMilliSecsHighBandAtt8dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, 
												  (uint)AttenLatchBitsValue.EnableHighEatt16Bits, maxSettlingTime,
												  m_SettlingInMilliSecsHighBandAtt16dB);

            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, 
                                                  (uint)AttenLatchBitsValue.EnableLowEatt2Bits, maxSettlingTime,
                                                  m_SettlingInMilliSecsLowBandAtt2dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting,                                                   
                                                  (uint)AttenLatchBitsValue.EnableLowEatt4Bits, maxSettlingTime, 
												  m_SettlingInMilliSecsLowBandAtt4dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, 
												  (uint)AttenLatchBitsValue.EnableLowEatt8Bits, maxSettlingTime, 
												  m_SettlingInMilliSecsLowBandAtt8dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, 
												  (uint)AttenLatchBitsValue.EnableLowEatt16Bits, maxSettlingTime, 
												  m_SettlingInMilliSecsLowBandAtt16dB);
			return maxSettlingTime;
		}
		
		/// <summary>
		/// Takes the running maximum in and returns it, raised to currAttBitSettlingTime only when
		/// the masked bits differ between old and new; starting from zero, a negative time never
		/// wins.
		/// </summary>
		protected double CompareSettlingTime(uint oldLatchSetting, uint newLatchSetting, uint enableLatchBits, double maxSettlingTime, 
												double currAttBitSettlingTime)
		{
			// Mask old latch setting with bits
			uint oldMaskedSetting = oldLatchSetting & enableLatchBits;
			
			// Mask new latch setting with bits
			uint newMaskedSetting = newLatchSetting & enableLatchBits;
			
			// If current bit setting in old latch is not the same as 
			// current bit setting in new latch then
			if( oldMaskedSetting != newMaskedSetting )
			{
                
                    if (maxSettlingTime < currAttBitSettlingTime)
                    {
                        maxSettlingTime = currAttBitSettlingTime;
                    }
                
			}
			
			return maxSettlingTime;
		}
	
		#endregion
	}
}
