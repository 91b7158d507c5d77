using PelraRel.Physics;
using PelraRel.Physics.DataSource;
using PelraRel.SAPhysics.ExternalMixing;

namespace PelraRel.SAPhysics.FrequencyCount
{
	#region interface IFrequencyCountParams4 Declaration
	/// <summary>Defines the interface for frequency count. Adds MixerSetup to this measurement.</summary>
    public interface IFrequencyCountParams4 : IFrequencyCountParams3
	{
		#region Public Properties

        /// <summary>Gets / Sets the mixer setup.</summary>
        [RequestCategory("ExternalMixing")]
        [RequestInitString("new PelraRel.SAPhysics.ExternalMixing.MixerSetup()")]
        MixerSetup MixerSetup
		{
			// The default is a fresh MixerSetup for each request, the same as in
			// IMixerSetupParams.
			get ; 
			set ;
		}
        
        #endregion // Public Properties
    } // interface IFrequencyCountParams4 Declaration
    #endregion // interface IFrequencyCountParams4 Declaration
}
