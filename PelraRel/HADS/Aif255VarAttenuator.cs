namespace HADS
{
    using System;
    using PelraRel.Physics;

  



    public class Aif255VarAttenuator : AifVarAttenuator
    {
        /// <summary>
        /// Reads and writes go through the 3-byte IF write latch unless SignalPathOnly is set.
        /// </summary>
        public Latch ml_IFAttenuationWrite;           // This is the IF latch that is under IFLord control. To bypass this protection use the ml_SignalPathAttenuationWrite, or APM SIGNALattenuationWrite API.
        public Latch ml_SignalPathAttenuationQuery;   // This is not the IF latch under IFLord control. Unfortunately it has to be involved in initialization. This is why it appears before ml_SignalPathAttenuationWrite in AifVarAttenuator.xml.
        public Latch ml_SignalPathAttenuationWrite;
        public Latch ml_SignalPathAttenuationPlan;
        public Latch ml_SignalPathAttenuationSafeMinimum;


        public override bool Locked
        {
            get
            {
                bool lA = false;

                if (ml_IFAttenuationWrite != null && ml_IFAttenuationWrite.Bound)
                {
                    lA = ml_IFAttenuationWrite.Lock;
                }

                return lA;
            }
            set
            {
                if (ml_IFAttenuationWrite != null && ml_IFAttenuationWrite.Bound)
                {
                    ml_IFAttenuationWrite.Lock = value;
                }
            }
        }

		public Aif255AttenuationPlans AttenuationPlan
		{
			get
			{
				// If the latch read leaves the value unchanged, the result is NoPlan.
				byte value = (byte)Aif255AttenuationPlans.NoPlan;

                ml_SignalPathAttenuationPlan.Get(ref value);

				return ((Aif255AttenuationPlans) value);
			}
			set
			{
                byte newValue = (byte)value;

                ml_SignalPathAttenuationPlan.Set( newValue, false );
			}
		}
		
		public Boolean SignalPathOnly
		{
		    get;
		    set;
		}

        
        public override void Bind(HardwareManager hardwareManager)
        {
            //This is not the IF latch under IFLord control. Unfortunately it has to be involved in initialization.
            //This is why it appears before ml_SignalPathAttenuationWrite in AifVarAttenuator.xml.
            ml_SignalPathAttenuationQuery.Bind(hardwareManager);

            ml_IFAttenuationWrite.Bind(hardwareManager);
            ml_SignalPathAttenuationWrite.Bind(hardwareManager);

            ml_SignalPathAttenuationPlan.Bind(hardwareManager);
            ml_SignalPathAttenuationSafeMinimum.Bind(hardwareManager);

            // Quarter-dB codes: for example, 0 to 31.75 dB in 0.25 dB steps gives 128 entries with
            // codes 0-127, and 10.5 dB maps to 42. The map spans the hardware range, so the
            // software limits below can find their codes.
            int numberOfAttenuatorSteps = (int)((HwMaxAttenInDB - HwMinAttenInDB) / AttenStepInDB)+1;
            double valueInDB = HwMinAttenInDB;
            int latchValue = 0;

            for (int stepNumber = 0; stepNumber < numberOfAttenuatorSteps; valueInDB+=AttenStepInDB, stepNumber++)
            {
                latchValue = (int)(valueInDB * 4);
                InitValueMap(valueInDB, latchValue, true);

            }

            // Set after the map is filled, so the limit latch settings resolve to real codes.
            MinValueInDB = MinAttenInDB;
            MaxValueInDB = MaxAttenInDB;
            HwMinValueInDB = HwMinAttenInDB;
            HwMaxValueInDB = HwMaxAttenInDB;
            RefValueInDB = RefAttenInDB;
            StepValueInDB = AttenStepInDB;

        }


        public override void Init()
        {
            AttenuationPlan = Aif255AttenuationPlans.Full;
        }
 
        public override int GetLatchValue()
        {
            byte currentLatchValue = 0;

            if (SignalPathOnly)
            {
                ml_SignalPathAttenuationQuery.Get(ref currentLatchValue);
            }
            else
            {

                // RF Atten - IF Atten read from ml_IFAttenuationWrite
                byte[] temp = new byte[3];
                ml_IFAttenuationWrite.Get(temp); // For the ml_IFAttenuationWrite latch set, all 3 bytes must be supplied! Read return value is third way around [byte0 is IF, byte1 is RF, byte2 is APM].
                // Only the RF byte of the 3-byte read is used.
                currentLatchValue = temp[1]; //we only want RF attenuation value.
            }

            return (currentLatchValue);
        }

        protected override void SetLatch(int latchValue)
        {
            if (SignalPathOnly)
            {
                // Atten - write through to preselector both IF and RF Attenuation
                ml_SignalPathAttenuationWrite.Set(latchValue, false); //querry is the first latch. Unfortunately it is ml_SignalPathAttenuationWrite that is associated in the hardware headers!
            }
            else
            {
                // APM and IF Atten - RF and IF Atten written to ml_IFAttenuationWrite address
                byte[] valueBuffer = new byte[3];
                // The buffer is laid out as IF, RF, APM. Only the RF byte carries the new code;
                // the other two bytes are fixed.
                valueBuffer[0] = 0x00;
                valueBuffer[1] = (byte)latchValue; //multiplies by four anyway, since its a byte manipulation.
                valueBuffer[2] = 0xFF;
                ml_IFAttenuationWrite.Set(valueBuffer);
            }
        }

        protected override int ConvertToLatchValue(double valueInDB)
        {
            // Quarter-dB codes, matching the map built in Bind.
            int LatchValue = (int) (valueInDB * 4);

            return (LatchValue);
        }
    }
}
