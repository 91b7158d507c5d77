using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
    #region interface IExternalAmpCorSetupParams Declaration 
    /// <summary>Defines the interface for external amp-cor setup.</summary>
    public interface IExternalAmpCorSetupParams
    {
        /// <summary>Gets/Sets the ID - or name - for the external device (if used).</summary>
        [RequestInitString("\"\"")]
        string ID
        {
            // The default is an empty string, not null.
            get; 
            set;
        }

        /// <summary>Gets/Sets the description for the external device (if used).</summary>
        [RequestInitString("\"\"")]
        string Description
        {
            get; 
            set;
        }

        /// <summary>Gets/Sets the center frequency or RF and LO frequencies for the external device (if used).</summary>
        [RequestInitString("new double[0]")]
        double[] Frequency
        {
            // The default is an empty array, not null, so callers can read Length without a null
            // check.
            get; 
            set;
        }

        /// <summary>Gets/Sets the amplitude correction array for the external device (if used).</summary>
        [RequestInitString("new double[0]")]
        double[] Amplitude
        {
            // The default is an empty array. The shown code does not require it to be the same
            // length as Frequency.
            get; 
            set;
        }

        /// <summary>Gets/Sets the layered ID for this external amp-cor setup.</summary>
        [RequestInitString("System.Guid.Empty")]
        Guid GUID
        {
            // The default is Guid.Empty, so an unset setup can be told apart by comparing against
            // Guid.Empty.
            get; 
            set;
        }

        /// <summary>Gets/Sets the source parameters of this external amp-cor setup.</summary>
        ExtAmpCorRequestMode RequestMode
        {
            // This has no RequestInitString, so it starts at the enum's default value rather than
            // a stated value.
            get; 
            set;
        }
    }
    #endregion // interface IExternalAmpCorSetupParams Declaration
}
