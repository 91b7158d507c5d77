
namespace HADS
{
	//
	// Class for IFMux Attenuator
	//
    public class IFMuxAttenuator : Gain
    {
        public IFMuxAttenuator()
        {
			// Populate the HashMap with Latch Values 
			for (int latchValue = 0; latchValue <= 31; latchValue++)
			{
				// The latch code equals the dB value, covering 0 to 31 dB in 1 dB steps, which
				// fits in five bits.
				InitValueMap( latchValue, latchValue, true );	
			}

			// Other settings
			MinValueInDB = 0;
			MaxValueInDB = 31;
			StepValueInDB = 1;
            
        }

        //
        // Init - Initialize Hardware 
        //
        public override void Init()
        {
            // Mark as (synchronizing)
            Sync = true;

            // Set IFMux Attenuator to Middle Value
            CurrentValueInDB = 15;

            // Settling time
            SettlingInMilliSecs = 3;

            // Unmark synchronizing
            Sync = false; 
        }
    }
}
