using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalMixing
{

    #region interface IMixerSetupParams Declaration
    /// <summary>Defines the interface for external mixer setup.</summary>
    public interface IMixerSetupParams
    {
        /// <summary>
        /// Gets / Sets the IF Type of Mixer Setup
        /// </summary>
        /// <seealso cref="IFTypes"/>
        [RequestInitString("PelraRel.Physics.IFTypes.AutoIF")]
        IFTypes IFType 
        {
            // The default is AutoIF.
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the MixerSetup Object.
        /// </summary>
        [RequestCategory("ExternalMixing")]
        [RequestInitString("new PelraRel.SAPhysics.ExternalMixing.MixerSetup()")]
        MixerSetup MixerSetup
        {
            // The default builds a new MixerSetup for each request, so requests do not share one
            // default instance.
            get; 
            set; 
        }
    }
    #endregion  // interface IMixerSetupParams Declaration
}
