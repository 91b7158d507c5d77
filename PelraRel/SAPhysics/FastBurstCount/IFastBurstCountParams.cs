using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.FastBurstCount
{
	#region interface IFastBurstCountParams Declaration
	/// <summary>Defines the interface for fast burst count.</summary>
	public interface IFastBurstCountParams
	{
        /// <summary>
        /// Gets / Sets the center frequency of the measurement.
        /// </summary>
        [RequestInitString("3e9")]
        double CenterFrequency
        {
            // This value is in Hz. 3e9 is 3 GHz.
            get; 
            set;
        }


        /// <summary>
        /// This parameter configures options of the front end and supported 
        /// front-end setup types for this class of measurement.
        /// </summary>
        [RequestInitString("null")]
        IFrontEndSetup FrontEndSetup
        { 
            // The default is null, so code that reads this must handle a request with no front-end
            // setup.
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the trigger level of the measurement in dBm.
        /// </summary>
        double BurstTriggerLevel
        { 
            // This value is in dBm. It has no RequestInitString, so it starts at 0.0.
            get; 
            set; 
        }

        /// <summary>
        /// Gets / Sets the number of bursts to count.
        /// </summary>
        [RequestInitString("1")]
        int NumberOfBursts
        { 
            get; 
            set; 
        }

        /// <summary>
        /// Gets / Sets the maximum number of packets to count per burst.
        /// </summary>
        [RequestInitString("1")]
        int MaxPacketsPerBurst
        { 
            get; 
            set; 
        }

        /// <summary>Gets/Sets frequency reference source.</summary>
        FrequencyReferenceType FrequencyReferenceSource
        {
            // This has no RequestInitString here, unlike FrequencyCount, so it starts at the
            // enum's default value.
            get; 
            set;
        }

        /// <summary>Gets/Sets frequency of external reference.</summary>
        [RequestInitString("10e6")]
        double ExternalReferenceFrequency
        {
            // 10e6 is 10 MHz. It matters only when an external reference source is selected.
            get; 
            set;
        }
    }
    #endregion
}
