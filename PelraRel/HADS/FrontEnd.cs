using System.Collections;

using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Base for front ends: keeps the selected routes, the reported attenuation and the tuned
    /// center frequency, and leaves hardware behaviour to subclasses through virtual members that
    /// default to no-ops or zero.
    /// </summary>
    public abstract class FrontEnd : LogicalMeasHW
    {
        /// <summary>
        /// Flag to indicate that we need preamp low during sweeps that are in the low band.
        /// </summary>
        public bool PreAmpLowFlag = false;
        
        #region Fields

        /// <summary>
        /// Electrical attenuation value setting (dB) that the HW sends back.
        /// 
        /// In case if the HW can not set the attenuation to the exact value the 
        /// value we tell it to, it will return the value it is set to in this field and be sent
        /// back with the request. This is normal physics landlord HW behavior.
        /// 
        /// Note: does not have a default value because if something is wrong with 
        /// the hardware - this will be the value that shows.
        /// </summary>
        protected double m_ElecAttenValueInDB;
        /// <summary>
        /// Route defaults used until a caller sets them: attenuator in path, RF preamp only, signal
        /// from the front end input, mixing band 0 and normal variable IF.
        /// </summary>
        protected FESignalRoute.ElecAttenRouteSelectEnum m_ElecAttenRoute = FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten;
        protected FESignalRoute.PreampRouteSelectEnum m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.RFPreampOnly;
        protected FESignalRoute.ECalRouteSelectEnum m_ECalRoute = FESignalRoute.ECalRouteSelectEnum.FEInput;
        protected MixFreqBandRouteSelectEnum m_MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
        protected VariableIFRoutingEnum m_variableIFRoute = VariableIFRoutingEnum.Normal;

        /// <summary>
        /// Frequency that the Preselector is tuned to.
        /// </summary>
        protected double m_CenterFrequency;

        /// <summary>
        /// List of Mixing Frequency Bands where the preamps are enabled.
        /// </summary>
        protected static ArrayList m_PreampEnabledBandList;
        #endregion

        #region Public Properties

        /// <summary>
        /// The electrical attenuator route selection for electrical attenuator bypass.
        /// </summary>
        public virtual FESignalRoute.ElecAttenRouteSelectEnum ElecAttenRoute
        {
            get { return m_ElecAttenRoute; }
            set { m_ElecAttenRoute = value; }
        }
        
        /// <summary>
        /// Gets or sets the electrical attenuation value (dB) measured.
        /// Important: the physics landlord decides what the setting is and might 
        /// not exactly be what the physics request set it to.
        /// </summary>
        public virtual double ElecAttenValueInDB
        {
            // Holds whatever the hardware reported back, which may differ from the value that was
            // requested.
            get { return m_ElecAttenValueInDB; }
            set { m_ElecAttenValueInDB = value; }
        }

        public virtual FESignalRoute.PreampRouteSelectEnum PreampRoute
        {
            get { return m_PreampRoute; }
            set { m_PreampRoute = value; }
        }

        public virtual FESignalRoute.ECalRouteSelectEnum ECalRoute
        {
            get { return m_ECalRoute; }
            set { m_ECalRoute = value; }
        }

        public virtual VariableIFRoutingEnum FirstIFRoute
        {
            get { return m_variableIFRoute; }
            set { m_variableIFRoute = value; }
        }

        public virtual MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            get { return m_MixFreqBandRoute; }
            set { m_MixFreqBandRoute = value; }
        }
        
        public virtual double CenterFrequency
        {
            get { return m_CenterFrequency; }
            set { m_CenterFrequency = value; }
        }

        /// <summary>
        /// Gets the center of the firstIF range in Hz.
        /// </summary>
        /// <value>The FirstIF center frequency in Hz</value>
        public virtual double FirstIFFreq
        {
            get
            {
                // Zero means no first IF center is known; subclasses that have an IF range
                // override this.
                return 0;
            }
        }

        #endregion
        /// <summary>
        /// Return the system delay through the front end signal conditioning
        /// </summary>
        /// <returns>delay in nanoseconds</returns>
        public virtual double GetSystemDelay(MixFreqBandRouteSelectEnum band, FESignalRoute.ElecAttenRouteSelectEnum eAtten, FESignalRoute.PreampRouteSelectEnum preamp)
        {
            // Zero delay is the default for any band, attenuator and preamp route; subclasses that
            // add delay override this.
            return 0;
        }

        public virtual void ResetSweep()
        {
        }

        public virtual ArrayList GetPreampEnabledBandList()
        {
            // Returns the static list as is, so a null list stays null; the list is shared by
            // every front end instance because the field is static.
            return (m_PreampEnabledBandList != null) ? m_PreampEnabledBandList : null; 
        }

        /// <summary>
        /// Empty by default, so the shared band list stays null unless a subclass fills it.
        /// </summary>
        public virtual void SetPreampEnabledBandList ()
        {
        }

        /// <summary>
        /// Turn on the low noise preamp in the FE that corresponds to the given Mixing Band
        /// </summary>
        /// <param name="mixBand">Mixing Band interested in</param>

        public virtual void SetLowNoiseSignalRoute(MixFreqBandRouteSelectEnum mixBand)
        {
        }
    }
}
