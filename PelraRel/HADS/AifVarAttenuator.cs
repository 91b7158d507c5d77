/*
 * Attenuator on top of Gain whose limits, hardware limits, reference and step come from public
 * fields. Bind turns those fields into a value map of truncated dB latch codes and then copies
 * them into Gain's properties. Init moves the attenuator to the reference value. SetLatchNoSWLimit
 * lets a write go past the software maximum, up to the hardware maximum.
 */
namespace HADS
{
    using System;

    using PelraRel.Physics;

    public class AifVarAttenuator : Gain
    {
        public Double MinAttenInDB;
        public Double MaxAttenInDB;
        public Double HwMinAttenInDB;
        public Double HwMaxAttenInDB;
        public Double RefAttenInDB;
        public Double AttenStepInDB;


        public override void Bind(HardwareManager hardwareManager)
        {
            BindBaseLatches(hardwareManager);

            // Counts the grid points including both ends: with Min 0, Max 70 and Step 10 this is 7
            // + 1 = 8 entries (0, 10, … 70).
            int numberOfAttenuatorSteps = (int)((MaxAttenInDB - MinAttenInDB) / AttenStepInDB)+1;
            double valueInDB = MinAttenInDB;
            int latchValue = 0;

            for (int stepNumber = 0; stepNumber < numberOfAttenuatorSteps; stepNumber++, valueInDB+=AttenStepInDB )
            {
                // The dB value is truncated toward zero, so with a 0.5 dB step both 10 and 10.5
                // get latch code 10.
                latchValue = (int) valueInDB;
                InitValueMap(valueInDB, latchValue, true);
            }

            // This must follow the map loop, because Gain's MinValueInDB and MaxValueInDB setters
            // look up the matching latch codes in the map.
            MinValueInDB = MinAttenInDB;
            MaxValueInDB = MaxAttenInDB;
            HwMinValueInDB = HwMinAttenInDB;
            HwMaxValueInDB = HwMaxAttenInDB;
            RefValueInDB = RefAttenInDB;
            StepValueInDB = AttenStepInDB;
        }

        public override void Init()
        {
            Sync = true;
            CurrentValueInDB = RefValueInDB;
            Sync = false;
        }

        /// <summary>
        /// Does not check Locked, does not use the value map and does not settle. It writes
        /// ConvertToLatchValue of the clamped value straight through SetLatch.
        /// </summary>
        public virtual void SetLatchNoSWLimit(double valueInDB)
        {
            // The upper clamp is the hardware maximum and the lower clamp is the software minimum.
            // With Max 60 and HwMax 70, a request for 65 is written as 65.
            if (valueInDB > HwMaxValueInDB)
            {
                valueInDB = HwMaxValueInDB;
            }
            else if (valueInDB < MinValueInDB)
            {
                valueInDB = MinValueInDB;
            }

            SetLatch(ConvertToLatchValue(valueInDB));
        }

        protected virtual int ConvertToLatchValue(double valueInDB)
        {
            int LatchValue = (int) valueInDB;
            
            return (LatchValue);
        }
    }
}
