/*
 * Drives an electronic step attenuator through a single latch. A dB request is rounded down onto a
 * 2 dB table of latch codes and written to the latch, and a settling delay is then queued, sized
 * by the attenuator bits that changed. The constructor fills the dB-to-code table and the limits.
 * Bind must run before Init or any set, because it binds the latch and looks up the RF preamp that
 * the set path calls first. Init writes 0 dB, then records in the HWCapabilities cal row whether
 * the electronic attenuator is present and its maximum frequency.
 */
using System;
using System.Collections.Generic;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    public class EconomyElectronicAttenuatorRev1 : Gain
    {
        #region constants
        // latch value bit for enabling electronic atten steps
        private enum AttenLatchBitsValue
        {
            /// <summary>
            /// Each enable value is one bit of the latch word, and a table code is the OR of the
            /// bits it turns on: 6 dB is 0x4 | 0x2, and 8 dB is 0x1 alone.
            /// </summary>
            EnableEatt0d5Bits = 0x8,
            EnableLowEatt1Bits = 0x10,
            EnableLowEatt2Bits = 0x2,
            EnableLowEatt4Bits = 0x4,
            EnableLowEatt8Bits = 0x1,
            /// <summary>
            /// Mask of all five enable bits (0x1F); the set path clears any bit outside it before
            /// writing the latch.
            /// </summary>
            EnableLowEattAllBits = (EnableLowEatt8Bits | EnableLowEatt4Bits | EnableLowEatt2Bits 
                                    | EnableLowEatt1Bits | EnableEatt0d5Bits),

            /// <summary>
            /// Each shift is the bit position of the matching enable bit above; for example, 1
            /// &lt;&lt; 4 is 0x10, the 1 dB bit.
            /// </summary>
            Eatt1dBShift = 4,
            Eatt0d5dBShift = 3,
            Eatt4dBShift = 2,
            Eatt2dBShift = 1,
            Eatt8dBShift = 0,

            Eatt8dB = 80,
            Eatt4dB = 40,
            Eatt2dB = 20,
            Eatt1dB = 10,
            Eatt0d5dB = 5, 

        }

        // Latch setting for the largest attenuation
        private const uint m_maxLatchSetting = 0x1;
        // smallest latch setting 
        private const uint m_minLatchSetting = 0x0;
        // Invalid value for Eatt latch is 0x20 for 36dB
        private const uint InvalidLatchValue = 0x20;
        // Maximun frequency supported in EAtten		
        private const double mc_EAttenMaxFreq = 7500e6;
        #endregion

        #region Public Properties

       
        // latch for electronic atten latch used on testbed
        public Latch LowBandElecAttLatch;
        /// <summary>
        /// Found by name in Bind with an as-cast; the set path calls it on every set, so Bind has
        /// to run before Init or any write of CurrentValueInDB.
        /// </summary>
        protected EconomyRFPreampGainRev1 m_RFPreampGain;

        /// <summary>
        /// Per-bit settling times in milliseconds, zero by default. After a write, the largest time
        /// among the bits that changed is queued; if all are zero, no delay is queued.
        /// </summary>
        protected double m_SettlingInMilliSecsLowBandAtt0d5dB = 0.0;
        protected double m_SettlingInMilliSecsLowBandAtt1dB = 0.0;
        protected double m_SettlingInMilliSecsLowBandAtt2dB = 0.0;
        protected double m_SettlingInMilliSecsLowBandAtt4dB = 0.0;
        protected double m_SettlingInMilliSecsHighBandAtt8dB = 0.0;
        #endregion

        #region Constructors
        /// <summary>
        /// Keys are dB and values are latch codes: 0, 2, 4 and 6 dB use the same number as their
        /// code, while 8 dB uses code 1. The 0 to 8 dB limits and the 2 dB step bound
        /// GetLatchMapping.
        /// </summary>
        public EconomyElectronicAttenuatorRev1()
        {
            m_sync = true;
            InitValueMap(0, 0, true);
            InitValueMap(2, 2, true);
            InitValueMap(4, 4, true);
            InitValueMap(6, 6, true);
            InitValueMap(8, 1, true);

	        MaxValueInDB = 8d;
	        MinValueInDB = 0d;
	        StepValueInDB = 2d;
            m_sync = false;
        }
        #endregion

        #region Public Properties
        // value ideal attenuation
        public override double CurrentValueInDB
        {
            // Reads the latch and searches the table linearly for the entry holding that code; a
            // code that is not in the table reads back as 0 dB.
            get
            {
            	double ret = 0;
                uint outValue = 0x0;

                LowBandElecAttLatch.Get(ref outValue);
                foreach (KeyValuePair<double, int> pair in m_ValueMap)
                {
                    if (outValue == pair.Value)
                    {
                        ret = pair.Key;
                        break;
                    }
                }

                return ret;
            }
            set
            {
                // The bool result is discarded, so a refused request, such as one against a locked
                // latch, leaves the setter with no effect and no signal to the caller.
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
        #endregion

        #region Public Methods
        /// <summary>
        ///  bind method used to bind to harware 
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            LowBandElecAttLatch.Bind(hwMgr);

            // To access RFPreampGain Hardware Bandstop setting 
            m_RFPreampGain = hwMgr.GetHardware("RFPreampGain") as EconomyRFPreampGainRev1;

            
        }

        /// <summary>
        /// Writing 0 dB goes through the full set path, so Bind must already have run. The cal row
        /// is changed only when the HWCapabilities file exists and its row is found; otherwise
        /// nothing is recorded.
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
			    if (hwCapabilitiesCalFile.GetRow().RowFound == true)
			    {
			        hwCapabilitiesRow = hwCapabilitiesCalFile.GetRow();
						// EAtten follows the FSA option on every Init, overwriting whatever the
						// row held before.
						if (options.IsOption("FSA") == true)
						{
							hwCapabilitiesRow.EAtten = true;
						}
						else
						{
							hwCapabilitiesRow.EAtten = false;
						}

						// The maximum frequency is stored whether or not the option is present,
						// and SetRow writes the edited row back.
						hwCapabilitiesRow.EAttenMaxFreq = mc_EAttenMaxFreq;
							hwCapabilitiesCalFile.SetRow(hwCapabilitiesRow);
					}
				}
        }
        /// <param name="arg">dBm required from attenuator</param>
        /// <returns>atten value in latch bits</returns>
	    public override int GetLatchMapping(double arg)
	    {
		    // Requests at or above 8 dB clamp to code 1, and requests at or below 0 dB clamp to
		    // code 0; for example, 10 dB gives code 1 and -3 dB gives code 0.
		    int retVal = (int)EconomyElectronicAttenuatorRev1.InvalidLatchValue;
		    if (arg >= m_MaxValueInDB)
		    {
			    retVal = (int)EconomyElectronicAttenuatorRev1.m_maxLatchSetting;
		    }
		    else if (arg <= m_MinValueInDB)
		    {
			    retVal = (int)EconomyElectronicAttenuatorRev1.m_minLatchSetting;
		    }
		    else
		    {
			    // Rounds down to the step: 5.9 dB gives floor(2.95) = 2, which is key 4 dB and
			    // latch 4.
			    int temp = (int)Math.Floor(arg / m_StepValueInDB);
			    // For requests strictly between 0 and 8 dB the index is 0 to 3, giving keys 0 to 6
			    // dB, all of which are in the table.
			    retVal = m_ValueMap[m_StepValueInDB * temp];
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
            // A locked latch refuses the request and returns false before any hardware is touched,
            // including the preamp call below.
            if (LowBandElecAttLatch.Lock == true)
            {
                return false;
            }
            // to set U500 7,5,3:1
            m_RFPreampGain.SetLatchValueForEATT_CAL(10);
				// The preamp call has already happened at this point, even when the mapped code
				// turns out equal to the current one.
				uint attVal = (uint)GetLatchMapping(arg);

            // If invalid latchValue, return value here.
				if (attVal == InvalidLatchValue)
            {
                return false;
            }
            uint oldSetting = 0;
            LowBandElecAttLatch.Get(ref oldSetting);
            // When the latch already holds the code, both the write and the settling delay are
            // skipped, but the method still returns true.
            if (oldSetting != attVal)
            {
                // Example: going from 6 dB (0x6) to 8 dB (0x1) changes bits 0x4, 0x2 and 0x1, so
                // the delay is the largest of the 4 dB, 2 dB and 8 dB settling times.
                double settlingTimeInMilliSecs = (double)GetSettlingTime(oldSetting, attVal);
                uint temp = attVal & (uint)EconomyElectronicAttenuatorRev1.AttenLatchBitsValue.EnableLowEattAllBits;
                LowBandElecAttLatch.Set(temp, false);
                if (settlingTimeInMilliSecs > 0)
                {
                    // Milliseconds are converted to microseconds for the settling queue, so 0.25
                    // ms queues 250; any fraction of a microsecond is dropped by the cast.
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
            // Folds all five enable bits through CompareSettlingTime, starting from 0, so the
            // result is the largest time among the changed bits, or 0 when none changed.
            double maxSettlingTime = 0;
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
	        // Only a bit that differs between the old and new codes can raise the running maximum;
	        // an unchanged bit leaves it as it was.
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
