using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{
    #region interface IFrequencyCountParams7 Declaration
    /// <summary>Defines the interface for frequency count. Adds extra parameters for the FE attenuator and preamp.</summary>
    public interface IFrequencyCountParams7 : PelraRel.SAPhysics.FrequencyCount.IFrequencyCountParams6
    {
        /// <summary>Variable preamplifier gain in dB.</summary>
        [RequestInitString("0.0")]
        double VarPreampGain
        {
            // This value is in dB.
            get;
            set;
        }

        /// <summary>Electronic attenuation in dB</summary>
        [RequestInitString("0.0")]
        double FeElectAttenuation
        {
            get;
            set;
        }

        /// <summary>Whether to use auto front-end gain or not.</summary>
        [RequestInitString("false")]
        bool AutoFeGainMode
        {
            get;
            set;
        }

        /// <summary>The gain to be used if auto front end gain is off, or the desired amplitude if on.</summary>
        [RequestInitString("-10.0")]
        double AutoFeGain
        {
            // When AutoFeGainMode is off this is a gain. When it is on, it is a target amplitude.
            // The default is −10.0.
            get;
            set;
        }
    } // interface IFrequencyCountParams7 Declaration
    #endregion // interface IFrequencyCountParams7 Declaration
}
