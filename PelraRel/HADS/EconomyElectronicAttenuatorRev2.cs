/*
 * Drives an electronic step attenuator whose code is split across two latches: the low byte of a
 * combined code goes to one latch, and the bits above it go to a separate 16 dB latch. A dB
 * request is rounded down to the nearest table entry. When the combined code differs from the
 * current one, both parts are written and a settling delay, taken from the bits that changed, is
 * queued. The constructor builds the dB-to-code table and the 8-bit split. Bind must run before
 * Init or any set, because it binds both latches and finds the RF preamp that the set path calls.
 * Init writes 0 dB, then records the FSA-dependent capability and the maximum frequency in the
 * HWCapabilities cal row.
 */
using System;
using System.Collections.Generic;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public class EconomyElectronicAttenuatorRev2 : Gain
    {
        #region constants
        // latch value bit for enabling electronic atten steps
        private enum AttenLatchBitsValue
        {
            EnableEatt0d5Bits = 0x8,
            EnableLowEatt1Bits = 0x10,
            EnableLowEatt2Bits = 0x2,
            EnableLowEatt4Bits = 0x4,
            EnableLowEatt8Bits = 0x1,
            /// <summary>
            /// The 16 dB bit sits at 0x100, just above the 8-bit low field, so shifting right by
            /// ShiftBits moves it into the second latch.
            /// </summary>
            EnableLowEatt16Bits = 0x100,
            EnableLowEattAllBits = EnableLowEatt16Bits | EnableLowEatt8Bits | EnableLowEatt4Bits | 
                                    EnableLowEatt2Bits | EnableLowEatt1Bits | EnableEatt0d5Bits
            //No bit shifts, 16dB bits placed after 8dB bits in the 32-bit latchword sent to electronics. 
        }

        // Largest latch setting 
        private const uint m_maxLatchSetting = 0x100;
        // smallest latch setting 
        private const uint m_minLatchSetting = 0x0;
        // Invalid value for Eatt latch
        private const uint InvalidLatchValue = 0x200;
        // Maximun frequency supported in EAtten		
        private const double mc_EAttenMaxFreq = 7500e6;
        /// <summary>
        /// Width of the low latch field: the combined code is the 16 dB latch shifted left by 8,
        /// ORed with the low latch.
        /// </summary>
        private int ShiftBits;
        /// <summary>
        /// Keeps only the low 8 bits when a combined code is split for the low latch.
        /// </summary>
        private int MaskBits;

        #endregion

        #region Public Properties

        // latch for electronic atten latch used on testbed
        public Latch LowBandElecAttLatch;
        // latch for electronic atten 16dB latch which valid when low bit set
        public Latch LowBandElecAtt16dBLatch;
        /// <summary>
        /// Found by name in Bind with an as-cast; every set calls it, so Bind must come first.
        /// </summary>
        protected EconomyRFPreampGainRev1 m_RFPreampGain;

        /// <summary>
        /// Per-bit settling times in milliseconds, zero by default; after a write, the largest time
        /// among the changed bits, including the 16 dB bit, is queued.
        /// </summary>
        protected double m_SettlingInMilliSecsLowBandAtt0d5dB = 0.0;
        protected double m_SettlingInMilliSecsLowBandAtt1dB = 0.0;
        protected double m_SettlingInMilliSecsLowBandAtt2dB = 0.0;
        protected double m_SettlingInMilliSecsLowBandAtt4dB = 0.0;
        protected double m_SettlingInMilliSecsHighBandAtt8dB = 0.0;
        protected double m_SettlingInMilliSecsHighBandAtt16dB = 0.0;
        #endregion


        #region Constructors
        /// <summary>
        /// The table holds 0, 2, 4, 6, 8 and 16 dB. 10, 12 and 14 dB have no entry, so
        /// GetLatchMapping steps them down to 8 dB. The 16 dB code 0x100 has an empty low byte, so
        /// setting 16 dB also clears the low latch.
        /// </summary>
        public EconomyElectronicAttenuatorRev2()
        {
            m_sync = true;
            InitValueMap(0, 0, true);
            InitValueMap(2, 2, true);
            InitValueMap(4, 4, true);
            InitValueMap(6, 6, true);
            InitValueMap(8, 1, true);

            // 16 dB atten
            InitValueMap(16, (int)AttenLatchBitsValue.EnableLowEatt16Bits, true);

            MaxValueInDB = 16.0;
            MinValueInDB = 0.0;
            StepValueInDB = 2.0;
            // At reset for bit field positions.
            ShiftBits = 8;
            MaskBits = 0xFF;
            m_sync = false;
        }
        #endregion

        #region Public Properties
        // value ideal attenuation
        public override double CurrentValueInDB
        {
            // Rebuilds the combined code from both latches and searches the table; for example,
            // low 0 and high 1 give 0x100, which reads as 16 dB. Any combination not in the table
            // reads as 0 dB.
            get
            {
            	double ret = 0;
                int lsbBits = 0;
                int msbBits = 0;
                int totalVal = 0;
                LowBandElecAttLatch.Get(ref lsbBits);
                LowBandElecAtt16dBLatch.Get(ref msbBits);

                totalVal = msbBits << ShiftBits | lsbBits;

                foreach (KeyValuePair<double, int> pair in m_ValueMap)
                {
                    if (totalVal == pair.Value)
                    {
                        ret = pair.Key;
                        break;
                    }
                }

                return ret;
            }
            set
            {
                // The set result is discarded, so a refused request leaves the hardware unchanged
                // with no signal to the caller.
                SetAttValueInDBToHw(value);
            }
        }
        public virtual double SettlingInMilliSecsLowBandAtt0d5dB
        {
            get { return m_SettlingInMilliSecsLowBandAtt0d5dB; }
            set { m_SettlingInMilliSecsLowBandAtt0d5dB = value; }
        }
        public virtual double SettlingInMilliSecsLowBandAtt1dB
        {
            get { return m_SettlingInMilliSecsLowBandAtt1dB; }
            set { m_SettlingInMilliSecsLowBandAtt1dB = value; }
        }
        public virtual double SettlingInMilliSecsLowBandAtt2dB
        {
            get { return m_SettlingInMilliSecsLowBandAtt2dB; }
            set { m_SettlingInMilliSecsLowBandAtt2dB = value; }
        }
        public virtual double SettlingInMilliSecsLowBandAtt4dB
        {
            get { return m_SettlingInMilliSecsLowBandAtt4dB; }
            set { m_SettlingInMilliSecsLowBandAtt4dB = value; }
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
        #endregion

        #region Public Methods
        /// <summary>
        ///  bind method used to bind to harware 
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            LowBandElecAttLatch.Bind(hwMgr);
            LowBandElecAtt16dBLatch.Bind(hwMgr);
            m_RFPreampGain = hwMgr.GetHardware("RFPreampGain") as EconomyRFPreampGainRev1;

           
        }

        /// <summary>
        /// Writing 0 dB uses the full set path, so both latches and the preamp must already be
        /// bound by Bind.
        /// </summary>
        public override void Init()
        {
            m_sync = true;
            CurrentValueInDB = 0.0;
            m_sync = false;

            // Set HwCapabilities Eatt to true/false based on option FSA
            HwCapabilitiesCalFile hwCapabilitiesCalFile =
				m_AlignDataFactory.GetCalFile("HWCapabilities") as HwCapabilitiesCalFile;
			HwCapabilitiesCalFile.HwCapabilitiesRow hwCapabilitiesRow = null;
			PathModelOptions options = PathModelOptions.Instance;

			if (hwCapabilitiesCalFile != null)
			{
			    // The row is edited only when the cal file exists and its row is found; otherwise
			    // Init leaves the capability row unchanged.
			    if (hwCapabilitiesCalFile.GetRow().RowFound == true)
			    {
			        hwCapabilitiesRow = hwCapabilitiesCalFile.GetRow();
						// EAtten follows the FSA option on every Init, and the 7.5 GHz limit below
						// is stored either way.
						if (options.IsOption("FSA") == true)
						{
							hwCapabilitiesRow.EAtten = true;
						}
						else
						{
							hwCapabilitiesRow.EAtten = false;
						}

						hwCapabilitiesRow.EAttenMaxFreq = mc_EAttenMaxFreq;
							hwCapabilitiesCalFile.SetRow(hwCapabilitiesRow);
					}
				}
        }
        /// <param name="arg">dBm required from attenuator</param>
        /// <returns>atten value in latch bits</returns>
	    public override int GetLatchMapping(double arg)
	    {
		    int retVal = (int)EconomyElectronicAttenuatorRev2.InvalidLatchValue;
		    // Requests at or above 16 dB clamp to 0x100, and requests at or below 0 dB clamp to
		    // code 0.
		    if (arg >= m_MaxValueInDB)
		    {
			    retVal = (int)EconomyElectronicAttenuatorRev2.m_maxLatchSetting;
		    }
		    else if (arg <= m_MinValueInDB)
		    {
			    retVal = (int)EconomyElectronicAttenuatorRev2.m_minLatchSetting;
		    }
		    else
		    {
			    // Rounds down to a multiple of the 2 dB step: 6.5 dB becomes key 6 and latch 6.
			    int temp = (int)Math.Floor(arg / m_StepValueInDB);
			    // Steps down until a key exists. For 12 dB the index starts at 6; keys 12 and 10
			    // are absent, so index 4 picks key 8 and code 1. A request of 15.9 dB likewise
			    // ends on 8 dB.
			    while (temp > 0 && !m_ValueMap.ContainsKey(m_StepValueInDB * temp))
			    {
				    temp--;
			    }
			    // An index of 0 falls back to the minimum code, which is also the code of the 0 dB
			    // entry.
			    retVal = (temp > 0) ? m_ValueMap[m_StepValueInDB * temp] : (int)EconomyElectronicAttenuatorRev2.m_minLatchSetting;
		    }

		    return retVal;
	    }

	    #endregion

	    #region Protected Methods

        //least count of electronic atten is 2dB, hence resolution becomes 2
        /// <summary>
        /// Main set function to set electronic attenuator's value
        /// </summary>
        protected bool SetAttValueInDBToHw(double arg)
        {
            // Only the low latch's lock is checked, and a lock there blocks writes to both
            // latches.
            if (LowBandElecAttLatch.Lock == true)
            {
                return false;
            }
            // to set U500 7,6,5,3:1
            m_RFPreampGain.SetLatchValueForEATT_CAL(13);

				// The preamp call runs before mapping and before the change check, so it happens
				// even when nothing is written.
				uint attVal = (uint)GetLatchMapping(arg);

            // If invalid latchValue, return value here.
				if (attVal == InvalidLatchValue)
            {
                return false;
            }
            uint oldSetting = 0;
            LowBandElecAttLatch.Get(ref oldSetting);
            uint msbBits = 0;
            LowBandElecAtt16dBLatch.Get(ref  msbBits);
            // Uses the same layout as the getter: the high latch shifted left by 8, ORed with the
            // low latch.
            uint totalVal = msbBits << ShiftBits | oldSetting;
            // check if electronic atten bits changed(if 16 dB bit changed then also there is change in atten)

            if (attVal != totalVal)
            {
                // Example: going from 8 dB (0x001) to 16 dB (0x100) changes bits 0x1 and 0x100, so
                // the delay is the larger of the 8 dB and 16 dB times; the low latch then gets 0
                // and the high latch gets 1.
                double settlingTimeInMilliSecs = (double)GetSettlingTime(totalVal, attVal);
                int temp = (int)attVal & MaskBits;
                // The low latch is written before the 16 dB latch, each with only the part of the
                // code its field holds.
                LowBandElecAttLatch.Set(temp, false);
                temp = (int)attVal >> ShiftBits;
                LowBandElecAtt16dBLatch.Set(temp, false);
                if (settlingTimeInMilliSecs > 0)
                {
                    // Milliseconds become microseconds for the settling queue, so 1.5 ms queues
                    // 1500; any fraction is dropped by the cast.
                    HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(settlingTimeInMilliSecs * 1000));
                }
            }
           

            return true;
        }
        /// <summary>
        ///  Method to calculate and return settling time 
        /// </summary>
        protected double GetSettlingTime(uint oldLatchSetting, uint newLatchSetting)
        {
            // Checks six bits, starting with 16 dB, and returns the largest settling time among
            // those that changed, or 0 if none did.
            double maxSettlingTime = 0;
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, (uint)AttenLatchBitsValue.EnableLowEatt16Bits, 
				                                     maxSettlingTime, m_SettlingInMilliSecsHighBandAtt16dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, (uint)AttenLatchBitsValue.EnableLowEatt8Bits, 
				                                    maxSettlingTime, m_SettlingInMilliSecsHighBandAtt8dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, (uint)AttenLatchBitsValue.EnableLowEatt4Bits, 
				                                    maxSettlingTime, m_SettlingInMilliSecsLowBandAtt4dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, (uint)AttenLatchBitsValue.EnableLowEatt2Bits, 
				                                    maxSettlingTime, m_SettlingInMilliSecsLowBandAtt2dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, (uint)AttenLatchBitsValue.EnableLowEatt1Bits, 
				                                    maxSettlingTime, m_SettlingInMilliSecsLowBandAtt1dB);
            maxSettlingTime = CompareSettlingTime(oldLatchSetting, newLatchSetting, (uint)AttenLatchBitsValue.EnableEatt0d5Bits, 
				                                    maxSettlingTime, m_SettlingInMilliSecsLowBandAtt0d5dB);
            return maxSettlingTime;
        }
        /// <summary>
        ///  Method to call to compare settling times
        /// </summary>
        protected double CompareSettlingTime(uint oldLatchSetting, uint newLatchSetting, 
				                                        uint enableLatchBits, double maxSettlingTime, 
				                                        double currAttBitSettlingTime)
        {
	        // A bit contributes only when it differs between the two combined codes; equal bits
	        // leave the maximum untouched.
	        if ((oldLatchSetting & enableLatchBits) != (newLatchSetting & enableLatchBits))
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
