using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
    #region interface IExternalAmpCorSetupParams2 Declaration 
    /// <summary>Defines the interface for external amp-cor setup.</summary>
    public interface IExternalAmpCorSetupParams2 : IExternalAmpCorSetupParams
    {
        /// <summary>Gets/Sets the phase correction array for the external device (if used).</summary>
        [RequestInitString("null")]
        double[] Phase
        {
            // Unlike Amplitude, this defaults to null instead of an empty array. Readers must
            // handle null before using Length.
            get; 
            set;
        }
    }
    #endregion // interface IExternalAmpCorSetupParams2 Declaration
}
