
namespace HADS
{
    //
    // Class for LCBox Attenuator - Electronic Attenuator
    //
    public class LCElecAttenuator : Gain
    {
        public LCElecAttenuator()
        {
	           // No value map is filled in here, and Init writes no attenuation, so this class
	           // only declares a 0 to 70 dB range in 1 dB steps.
	           MinValueInDB = 0;
	           MaxValueInDB = 70;
	           StepValueInDB = 1;
	    }

        //
        // Init - Initialize Hardware
        //
        public override void Init()
        {
            // Mark as (synchronizing)
            Sync = true; 
            
            // Unmark synchronizing
            Sync = false;
        }
    }
}
