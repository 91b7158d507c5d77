using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{
    #region interface IFrequencyCountParams5 Declaration
    /// <summary>Defines the interface for frequency count. Adds various properties for ASD.</summary>
    public interface IFrequencyCountParams5 : IFrequencyCountParams4
    {
        #region Public Properties

        /// <summary>Gets / Sets using the preselector.</summary>
        [RequestInitString("true")]
        bool UsePreselector
        {
            // The preselector is on by default. Both bypass flags below default to false.
            get;
            set;
        }

        /// <summary>Gets / Sets low band switch bypass.</summary>
        [RequestInitString("false")]
        bool LowBandSwitchBypass
        {
            get;
            set;
        }

        /// <summary>Gets / Sets mechanical attenuation basypass.</summary>
        [RequestInitString("false")]
        bool MechanicalAttenuatorBypass
        {
            get;
            set;
        }

        #endregion // Public Properties

    } // interface IFrequencyCountParams5 Declaration
    #endregion // interface IFrequencyCountParams5 Declaration
}
