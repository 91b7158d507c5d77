using System;

namespace HADS
{
    /// <summary>
    /// Class AifVarGain. The AIF VarGain is the attenuator used on the IF board in the ACD products
    /// </summary>
    /// <seealso cref="HADS.Gain" />
    public class AifVarGain : Gain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AifVarGain"/> class.
        /// </summary>
        public AifVarGain()
        {
            // build the variable gain
            double gain = 20.0 * Math.Log10(192 / 1370.88);
            // This entry holds latch 0's own gain, so i = 0 below writes the same key.
            InitValueMap(gain, 0, true);
            for (int i = 0; i <= 255; i++)
            {
                // Gain for latch code i from the network formula. Example: i = 0 gives
                // 20·log10(192/1370.88), about -17.1 dB. Equal doubles from different i keep only
                // the last latch.
                gain = 20.0 * Math.Log10((i * 7.14 + i * .41 + 192) / (i * 7.14 * .41 + 1370.88));
                InitValueMap(gain, i, true);
                // Min and max start at the first computed gain, not at the base defaults.
                if (i == 0)
                {
                    MinValueInDB = gain;
                    MaxValueInDB = gain;
                }
                if (gain < MinValueInDB)
                {
                    MinValueInDB = gain;
                }

                if (gain > MaxValueInDB)
                {
                    MaxValueInDB = gain;
                }
            }
        }

        /// <summary>
        /// Gets or sets the step value in dB. Set to 0 here since this a variable attenuator
        /// </summary>
        /// <value>The step value in dB.</value>
        public override double StepValueInDB
        {
            get
            {
                // A 0 step marks this as continuous; writes are ignored.
                return 0;
            }

            set
            {
            }
        }
    }
}
