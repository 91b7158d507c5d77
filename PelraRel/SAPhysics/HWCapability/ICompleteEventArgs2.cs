using PelraRel.Physics;

namespace PelraRel.SAPhysics.HWCapability
{
	#region Complete interface declaration
    /// <summary>
    /// Complete event interface for HW Capability.
    /// </summary>
    public interface ICompleteEventArgs2 : ICompleteEventArgs
	{
        #region Public properties

        /// <summary>Gets the maximum RF preamp frequency.</summary>
        /// <value>The max RF preamp freq.</value>
        double MaxRFPreampFreq
        {
            // This value is in Hz. It bounds the frequency at which the RF preamp can be used.
            get;
        }

        /// <summary>Gets the maximum microwave preamp frequency.</summary>
        /// <value>The max UW preamp freq.</value>
        double MaxUWPreampFreq
        {
            get;
        }

        /// <summary>Gets a value indicating whether this <see cref="ICompleteEventArgs2"/> instance has attenpresent.</summary>
        /// <value><c>true</c> if [has attenpresent]; otherwise, <c>false</c>.</value>
        bool ElecAttenPresent
        {
            // When this is false, MaxElecAttenFreq and the electronic attenuation limits have no
            // hardware behind them.
            get;
        }

        /// <summary>Gets the maximum electronic attenuator frequency.</summary>
        /// <value>The max elec atten freq.</value>
        double MaxElecAttenFreq
        {
            // This is the upper frequency limit for the electronic attenuator.
            get;
        }

        #endregion // Public properties

        /// <summary>Sets the max RF preampfreq.</summary>
        /// <exclude />
        void SetMaxRFPreampFreq(double arg);

        /// <summary>Sets the max UW preampfreq.</summary>
        /// <exclude />
        void SetMaxUWPreampFreq(double arg);

        /// <summary>Sets the has attenpresent.</summary>
        /// <exclude />
        void SetElecAttenPresent(bool arg);

        /// <summary>Sets the max elec attenfreq.</summary>
        /// <exclude />
        void SetMaxElecAttenFreq(double arg);
	}
	#endregion  // Complete interface declaration
}
