using System;
using System.Collections.Generic;

namespace HADS
{
	// Uses combination 2 Latch elements to 
	// control the attenuation on the DIF-40 attenuator
    //
	public class Dif40VarAttenuator : AifVarAttenuator
    {
        // Constants
        private const double MIN_ATTEN1_SETTING_DB = 2;
        private const double MAX_ATTEN1_SETTING_DB = 31.5;
        private const double MIN_ATTEN2_SETTING_DB = 2;
        private const double MAX_ATTEN2_SETTING_DB = 31.5;
        private const double ATTEN_DELTA = 6;

		public Latch ml_StepAtten1;
		public Latch ml_StepAtten2;
		
		// Constructor
		public Dif40VarAttenuator() 
			: base()
		{
			m_IndexToDBMap = new Dictionary<int,double>();
		}

        // Data elements
        private Dictionary<int, double> m_IndexToDBMap;

        #region Overridable Attenuator Properties
        /// <summary>
        /// This reports locked only when both step latches are present, bound and locked; with
        /// either latch missing, setting it has no effect.
        /// </summary>
        public override bool Locked
        {
            get
            {
                bool bLocked = false;
                if ( (ml_StepAtten1 != null) && (ml_StepAtten1.Bound)
                    && (ml_StepAtten2 != null) && (ml_StepAtten2.Bound) )
                {
                    bLocked = ml_StepAtten1.Lock && ml_StepAtten2.Lock;
                }
                return bLocked;
            }
            set
            {
                if ( (ml_StepAtten1!=null) && (ml_StepAtten1.Bound)
                    && (ml_StepAtten2 != null) && (ml_StepAtten2.Bound) )
                {
                    ml_StepAtten1.Lock = value;
                    ml_StepAtten2.Lock = value;
                }
            }
        }
        #endregion
        #region Overridable Implementations
        //
        // Bind
        //
        public override void Bind(HardwareManager hardwareManager)
        {
            ml_StepAtten1.Bind(hardwareManager);
            ml_StepAtten2.Bind(hardwareManager);

            // Calculate the number of points based on the
            // configured attenuation range.
            int iValueRange = (int)((MaxAttenInDB - MinAttenInDB) / AttenStepInDB);
            // One point is added so both ends are included; a 2 to 31.5 dB range in 0.5 dB steps
            // gives 59 / 1 + 1 = 60 points.
            ++iValueRange;

            // Map indices to DB to Latch settings.
            // Here we map latch.Key value to LatchSetting.
            // Type of atten value = double, type of table value = int
            
            double dAttenValue = MinAttenInDB;
            int iLatchValue = 0;

            // Calibration indices start at MinAttenInDB - 3, so a 2 dB minimum gives index -1 for
            // the first point, and each later index is one step higher.
            for (int iIndex = (int)(MinAttenInDB - 4 + 1), j = 0;
                    j < iValueRange;
                    ++iIndex, ++j, dAttenValue += AttenStepInDB)
            {
    
                // The latch value counts half-dB units, so 12.5 dB is latch value 25.
                iLatchValue = (int)(dAttenValue * 2);
                
                InitValueMap(dAttenValue, iLatchValue, true /* Default */ );
                // Dictionary.Add throws on a duplicate key, so Bind can only run once per
                // instance.
                InitIndexToDBMap(iIndex, dAttenValue);
            }
             
            // Set the default dB_Atten values based on the latch values:
            MinValueInDB = MinAttenInDB;
            MaxValueInDB = MaxAttenInDB;
            HwMinValueInDB = HwMinAttenInDB;
            HwMaxValueInDB = HwMaxAttenInDB;
            RefValueInDB = RefAttenInDB;
            StepValueInDB = AttenStepInDB;
        }

        //
        // Init - Initialize Hardware 
        //
        public override void Init()
        {
			// Sync over the next two commands only
			Sync = true;

			// Settling time
			SettlingInMilliSecs = 3;

			// End sync
			Sync = false;
		}

		public override int GetLatchValue()
		{
			int iLatchVal1 = 0;
            int iLatchVal2 = 0;
			int iLatchVal = 0;
			
			ml_StepAtten1.Get(ref iLatchVal1);
			ml_StepAtten2.Get(ref iLatchVal2);

			// This is the sum of the two half-dB latch codes, so it is read back as total
			// attenuation times two, which matches ConvertToLatchValue.
			iLatchVal = iLatchVal1 + iLatchVal2;
			return iLatchVal;
		}
		
		// This method is used for calibrations functions.
		public override double GetAttenuatorSettingFromIndex(int index)
		{
			double ret = -1;
			// An unknown index leaves ret at 0, because TryGetValue sets the out value to the
			// default on a miss; the -1 above is never returned.
			m_IndexToDBMap.TryGetValue(index, out ret);
			return ret;
		}
        #endregion
        #region private members


		//
		// Set latch
		//
		protected override void SetLatch(int latchValue)
        {
			// This undoes the doubling in ConvertToLatchValue, so latch value 41 becomes 20.5 dB.
			double valueInDB = (double)latchValue / 2;
			ComputeAndSetAttenuation(valueInDB);
		}
		
		//
		// Get Latchvalue
		//
		protected override int ConvertToLatchValue(double valueInDB)
        {
			// The incoming value is already in db,
			// This method is just a place holder for GetLatchValue.
			return (int)(valueInDB * 2);
		}

		// Split the two attenuators to minimize crossing over
		// the 0dB Att delta transition value: 
		// Example: for a total of 20dB and attenuation 
		// of 10dB on each card. 
		// When total atten is 20dB,
		// crossing over 0dB will force 12dB on one and 
		// 8dB on the onther card.
        private void ComputeAndSetAttenuation(double valueInDB)
        {
            double partialAttenVal1 = 0;
            double partialAttenVal2 = 0;
            int iLatchVal1 = 0;
            int iLatchVal2 = 0;

            // A split happens only when the request exceeds both minimums plus the delta, that is
            // above 10 dB; at exactly 10 dB, attenuator 1 takes 8 dB and attenuator 2 takes 2 dB.
            bool needSplit = (valueInDB - (MIN_ATTEN1_SETTING_DB + MIN_ATTEN2_SETTING_DB) > ATTEN_DELTA);

            if (!needSplit)
            {
                // If attenuator setting is within one attenuator rating
                // can use attenuator1 only
               
                partialAttenVal2 = MIN_ATTEN2_SETTING_DB;
                // Below 4 dB this leaves attenuator 1 below its 2 dB minimum, or negative, because
                // this branch applies no limits.
                partialAttenVal1 = valueInDB - partialAttenVal2;
            }
            else
            {
                // If the attenuator is larger than one attenuator rating
                // we will split the request two-way
               
                partialAttenVal1 = (valueInDB / 2) + (ATTEN_DELTA / 2);

                // Apply the limits
                partialAttenVal1 = Math.Min(MAX_ATTEN1_SETTING_DB, partialAttenVal1);
                // Attenuator 1 takes half the total plus 3 dB, so 20 dB gives 13 dB on attenuator
                // 1 and 7 dB on attenuator 2.
                partialAttenVal1 = Math.Max(MIN_ATTEN1_SETTING_DB, partialAttenVal1);

                // Adjust to the 0.5dB step
                partialAttenVal1 = 0.5 * (Math.Floor((partialAttenVal1 * 2) + 0.5));

                partialAttenVal2 = valueInDB - partialAttenVal1;

                // Apply the limits
                partialAttenVal2 = Math.Min(MAX_ATTEN2_SETTING_DB, partialAttenVal2);
                // Once either side reaches its 31.5 dB ceiling, the two settings no longer add up
                // to the request; 70 dB gives 31.5 + 31.5.
                partialAttenVal2 = Math.Max(MIN_ATTEN2_SETTING_DB, partialAttenVal2);

                // Adjust to the 0.5dB step
                partialAttenVal2 = 0.5 * (Math.Floor((partialAttenVal2 * 2) + 0.5));
            }
            // A value left at an odd quarter dB is truncated here, so 3.75 dB becomes latch value
            // 7.
            iLatchVal1 = (int)(partialAttenVal1 * 2);
            iLatchVal2 = (int)(partialAttenVal2 * 2);

            // Attenuator 1 is always written before attenuator 2, with false passed as the second
            // argument of Set.
            ml_StepAtten1.Set(iLatchVal1, false);
            ml_StepAtten2.Set(iLatchVal2, false);
        }
        private void InitIndexToDBMap(int index, double valueInDB)
        {
            m_IndexToDBMap.Add(index, valueInDB);
        }
        #endregion
    }
}
