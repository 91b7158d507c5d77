
namespace HADS
{
    //This class is derived from Gain
	//This is a base class for governing the algorithms of mapping electronic attenuators
	//for each of the hardware platforms. This class must be derived upon for instantiation.
    public class ElecAttenuator : Gain
    {                 
        /// <summary>
        /// Init drives the attenuator to MaxValueInDB, so a subclass has to set that maximum before
        /// Init runs.
        /// </summary>
        public ElecAttenuator()
        {
        }             

        // This method is designed to initiate the settings of the attenuator to a pre-defined state
        public override void Init()
        {
            // Mark as (synchronizing)
            Sync = true;

			//Set attenuation to maximum value
            CurrentValueInDB = MaxValueInDB;

            // Unmark synchronizing
            Sync = false;
        }
    }
}
