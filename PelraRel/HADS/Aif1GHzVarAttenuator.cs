using System.Collections.Generic;
using System.Linq;

namespace HADS
{
    #region Using directives

    #endregion

    /// <summary>
    /// 1GHz XSeries AIF Variable Attenuator.
    /// 
    /// This class extends the AifVarAttenuator class to provide passband selection for the 1GHz passband.
    /// </summary>
    public class Aif1GHzVarAttenuator : AifVarAttenuator
    {
        #region Public Properties

        /// <summary>
        /// Indicate whether atten latch is locked.
        /// </summary>
        public override bool Locked
        {
            // Reads as unlocked, and ignores writes, while the value latch is null or not yet
            // bound.
            get
            {
                bool locked = false;

                if (ValueLatch != null && ValueLatch.Bound == true)
                {
                    locked = ValueLatch.Lock;
                }

                return locked;
            }

            set
            {
                if (ValueLatch != null && ValueLatch.Bound == true)
                {
                    ValueLatch.Lock = value;
                }
            }
        }

        public override void Bind(HardwareManager hardwareManager)
        {
            BindBaseLatches(hardwareManager);

            // Example: min 0, max 31.5 and step 0.5 give 31.5 / 0.5 + 1 = 64 map entries, both
            // ends included. The int cast truncates, so a span that is not a whole number of steps
            // loses the last partial step.
            int count = (int)((HwMaxAttenInDB - HwMinAttenInDB) / AttenStepInDB) + 1;

            //
            // Create the value mappings from the control values to the latch settings
            //
            double pt = HwMinAttenInDB;
            int setting = 0;

            // pt is advanced by repeated addition, so the keys stay exact only while the step is
            // exactly representable in binary, as 0.5 is.
            for (int i = 0; i < count; pt += AttenStepInDB, ++i)
            {
                setting = ConvertToLatchValue(pt);

                InitValueMap(pt, setting, true);
            }

            //set the attenuation in dB limit
            MinValueInDB = MinAttenInDB;
            MaxValueInDB = MaxAttenInDB;
            HwMinValueInDB = HwMinAttenInDB;
            HwMaxValueInDB = HwMaxAttenInDB;
            RefValueInDB = RefAttenInDB;
            StepValueInDB = AttenStepInDB;
        }

        /// <summary>
        /// Two latch counts per dB, truncated toward zero: 7.5 dB gives 15, and 7.7 dB (15.4) also
        /// gives 15.
        /// </summary>
        protected override int ConvertToLatchValue(double valueInDB)
        {
            // 0.5dB/lsb. Casting to integer
            return (int)(valueInDB * 2);

        }

        #endregion
    }

    /// <summary>
    /// AIF Variable Attenuator. This class sets the AIF attenuator.
    /// </summary>
    public class AifVarAttenuatorLite2 : AifVarAttenuator
    {
        #region Public Methods

        /// <summary>
        /// Binds to the hardware latches
        /// </summary>
        /// <param name="hardwareManager"></param>
        public override void Bind(HardwareManager hardwareManager)
        {
            // Each latch value from 0 to 15 appears exactly once in the map below, so
            // GetValueMapping finds a single dB value for every in-range latch.
            BindBaseLatches(hardwareManager);

            //
            // Create the value mappings from the control values to the latch settings
            //
            InitValueMap(15.0, 0, true);
            InitValueMap(14.0, 8, true);
            InitValueMap(13.0, 4, true);
            InitValueMap(12.0, 12, true);
            InitValueMap(11.0, 2, true);
            InitValueMap(10.0, 10, true);
            InitValueMap(9.0, 6, true);
            InitValueMap(8.0, 14, true);
            InitValueMap(7.0, 1, true);
            InitValueMap(6.0, 9, true);
            InitValueMap(5.0, 5, true);
            InitValueMap(4.0, 13, true);
            InitValueMap(3.0, 3, true);
            InitValueMap(2.0, 11, true);
            InitValueMap(1.0, 7, true);
            InitValueMap(0.0, 15, true);
            //set the attenuation in dB limit
            MinValueInDB = MinAttenInDB;
            MaxValueInDB = MaxAttenInDB;
            HwMinValueInDB = HwMinAttenInDB;
            HwMaxValueInDB = HwMaxAttenInDB;
            RefValueInDB = RefAttenInDB;
            StepValueInDB = AttenStepInDB;
        }
        /// <summary>
        /// Given a latch value, returns its corresponding dB value.
        /// If the latch is outside the range of values, max or min are returned.
        /// If value(s) can not be found, max or min are returned.
        /// </summary>
        /// <param name="latchValue">Latch value</param>
        /// <returns>dB value</returns>
        public override double GetValueMapping(int latchValue)
        {
            // An in-range latch value with no map entry falls through and returns 0.0, not a
            // limit.
            double ret = 0.0;

            // Check if outside min bounds
            if (latchValue < m_MinLatchSetting)
            {
                ret = m_MinValueInDB;
            }
            // Check if outside max bounds
            else if (latchValue > m_MaxLatchSetting)
            {
                ret = m_MaxValueInDB;
            }
            else
            {
                // Since we don't have a 2 way map, we should iterate over every value till
                // we find a match
                foreach (KeyValuePair<double, int> pair in m_ValueMap)
                {
                    // Reverse lookup by linear search over the 16 entries.
                    if (pair.Value == latchValue)
                    {
                        ret = pair.Key;
                        break;
                    }
                }
            }

            return ret;
        }

        #endregion
    }
}
