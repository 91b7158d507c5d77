using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{
    #region interface IFrequencyCountParams6 Declaration
    /// <summary>Defines the interface for frequency count. Adds using an external switch box etc. They use the EMISwitchbox.</summary>
    public interface IFrequencyCountParams6 : IFrequencyCountParams5
    {
        /// <summary>Use the external switch box.</summary>
        [RequestCategory("ExternalSwitchBox")]
        [RequestInitString("false")]
        bool UseExternalSwitchBox
        {
            // The switch box is off by default. ExternalRxInSwitch and ExternalRxPreampOn are
            // settings of that box.
            get;
            set;
        }

        /// <summary>Receiver input of the external switch box.</summary>
        [RequestCategory("ExternalSwitchBox")]
        [RequestInitString("ExternalSignalInput.RFInputOutput0")]
        ExternalSignalInput ExternalRxInSwitch
        {
            get;
            set;
        }

        /// <summary>Turns the receiver preamp of the external switch box on.</summary>
        [RequestCategory("ExternalSwitchBox")]
        [RequestInitString("false")]
        bool ExternalRxPreampOn
        {
            get;
            set;
        }
    } // interface IFrequencyCountParams6 Declaration
    #endregion // interface IFrequencyCountParams6 Declaration
}
