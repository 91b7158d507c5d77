
namespace HADS
{
    public class Attenuator : Gain
    {
        #region Abstraction/HL mechanical attenuator fields

        public double MinAttenInDB;
        public double MaxAttenInDB;
        public double HwMinAttenInDB;
        public double HwMaxAttenInDB;
        public double RefAttenInDB;
        public double AttenStepInDB;

        #endregion

        #region public methods

        /// <summary>
        /// Initializes the gain service after all Services have been created.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
            BindBaseLatches(hardwareManager);

            // Builds one map entry per step, with the latch value being the dB value truncated.
            // Example: min 0, max 70, step 10 gives 8 entries from 0 to 70.
            int numSteps = (int)((MaxAttenInDB - MinAttenInDB) / AttenStepInDB) + 1;

            double currAttenInDB = MinAttenInDB;
            int currAttenValueInLatch = 0;
            for (int i = 0; i < numSteps; i++, currAttenInDB += AttenStepInDB)
            {
                currAttenValueInLatch = (int)currAttenInDB;
                InitValueMap(currAttenInDB, currAttenValueInLatch, false);
            }

            MinValueInDB = MinAttenInDB;
            MaxValueInDB = MaxAttenInDB;
            HwMinValueInDB = HwMinAttenInDB;
            HwMaxValueInDB = HwMaxAttenInDB;
            RefValueInDB = RefAttenInDB;
            StepValueInDB = AttenStepInDB;
        }

        /// <summary>
        /// Initializes the gain service after all the services have been created and configured (one by one)
        /// </summary>
        public override void Init()
        {
            // Sync on makes this first set reach the hardware even though no earlier state is
            // known.
            Sync = true;
            base.CurrentValueInDB = RefValueInDB;
            Sync = false;
        }

        #endregion

        #region private methods

        /// <summary>
        /// No conversion needed.
        /// </summary>
        protected virtual int ConvertToLatchValue(double valueInDB)
        {
            int latchValue;

            latchValue = (int)valueInDB;
            return latchValue;
        }
        #endregion
    }		//end class Attenuator
}
