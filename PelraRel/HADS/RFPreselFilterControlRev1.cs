/*
 * Fronts two preselector filter controllers, one conducted and one radiated, which Bind looks up
 * by name from the hardware manager. Each property forwards to whichever controller is present.
 * Step attenuation and diagnostic mode use only the radiated one, while hop RAM mode and preamp
 * state OR both paths. Before Bind both references are null, so getters give 0.0 or false and most
 * setters do nothing. The band and preamp setters skip hardware writes when the value is
 * unchanged, unless m_sync is set.
 */
#region Using directives
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using PelraRel.Physics.Logging;
using PelraRel.Physics;  
using System.Windows.Forms;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;
#endregion


namespace HADS
{
	public class RFPreselFilterControlRev1 : RFPreselFilterControl
	{
        /// <summary>
        /// Radiated-path controller. It stays null until Bind finds "RadiatedControlRev3", and it
        /// is the only source for step attenuation and diagnostic mode.
        /// </summary>
        private RadiatedFilterControlRev3 m_radiatedFilterControlRev3;
        /// <summary>
        /// Conducted-path controller. It stays null until Bind finds "ConductedControlRev3".
        /// </summary>
        private ConductedFilterControlRev3 m_conductedFilterControlRev3;

        public RFPreselFilterControlRev1()
            : base()
		{
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Information, "Constructing RFPreselFilterControlRev1 object");
			// Allocate this structure because the ui may try to send a command before we bind the model.
			m_rfPreselVarStepAttenTbl = new Dictionary<RFPreselectorBand, double>();

		}

		/// <summary>
		/// Setup Preselector Variable Step Attenuator
		/// </summary>
		override public double RFPreselVarStepAtt
		{
			get
			{
                // The conducted path has no say in attenuation, so without a radiated controller
                // this reads 0.0.
                if (m_radiatedFilterControlRev3 != null)
                {
                    return m_radiatedFilterControlRev3.RFPreselVarStepAtt;
                }
                else
                {
                    return 0.0;
                }
			}
			set
			{
                // Without a radiated controller the value is dropped and not cached, so a setting
                // made before Bind is lost.
                if (m_radiatedFilterControlRev3 != null)
                {
                    m_radiatedFilterControlRev3.RFPreselVarStepAtt = value;
                }
			}
		}
        /// <summary>
        /// Setup Preselector Filter Hop RAM mode
        /// </summary>
        override public bool RFPreselFilterHopRamMode
        {
            get
            {
                // Either bound path in hop RAM mode makes this true, e.g. conducted false and
                // radiated true gives true; with neither bound it is false.
                if ((m_conductedFilterControlRev3 != null) ||
                    (m_radiatedFilterControlRev3 != null))
                {
                    return ((m_conductedFilterControlRev3 != null && m_conductedFilterControlRev3.RFPreselFilterHopRamMode) ||
                        (m_radiatedFilterControlRev3 != null && m_radiatedFilterControlRev3.RFPreselFilterHopRamMode));
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // The cached field is updated even with no controllers, but the getter never reads
                // it.
                m_rfPreselFilterHopRamMode = value;
                if (m_conductedFilterControlRev3 != null)
                {
                    m_conductedFilterControlRev3.RFPreselFilterHopRamMode = value;
                }
                if (m_radiatedFilterControlRev3 != null)
                {
                    m_radiatedFilterControlRev3.RFPreselFilterHopRamMode = value;
                }
            }
        }
		/// <summary>
		/// Setup Preselector diagnostic state
		/// </summary>
		override public bool RFPreselDiagMode
		{
			get
			{
                if (m_radiatedFilterControlRev3 != null)
                {
                    return m_radiatedFilterControlRev3.RFPreselDiagMode;
                }
                else
                {
                    return false;
                }
			}
			set
			{
                if (m_radiatedFilterControlRev3 != null)
                {
                    m_radiatedFilterControlRev3.RFPreselDiagMode = value;
                }
			}
		}

		/// <summary>
		/// Setup PreAmp state.
		/// </summary>
		/// 
		override public bool RFPreselFilterPreampState
		{
			get
			{
                bool conductedPreampState = false;
                bool radiatedPreampState = false;
                if (m_conductedFilterControlRev3 != null)
                {
                    conductedPreampState = m_conductedFilterControlRev3.RFPreselFilterPreampState;
                }
                if (m_radiatedFilterControlRev3 != null)
                {
                    radiatedPreampState = m_radiatedFilterControlRev3.RFPreselFilterPreampState;
                }
                // Writes the OR of both paths back into the cache that the setter compares
                // against, so a read realigns the cache with the hardware; a missing controller
                // counts as off.
                return m_rfPreselFilterPreampState = (conductedPreampState || radiatedPreampState);    // Return the last known state!
			}
			set
			{
				// Ignore levels
				if (m_rfPreselFilterPreampState != value || m_sync)
				{
					m_rfPreselFilterPreampState = value;

                    if (m_conductedFilterControlRev3 != null)
                    {
                        m_conductedFilterControlRev3.RFPreselFilterPreampState = value;
                    }
                    if (m_radiatedFilterControlRev3 != null)
                    {
                        m_radiatedFilterControlRev3.RFPreselFilterPreampState = value;
                    }
				}
			}
		}

		/// <summary>
		/// Setup Filter Band
		/// </summary>
		/// 
		override public RFPreselectorBand BandSelect
		{
			get
			{
				return m_FilterBandSelected;
			}
			set
			{
				if (m_FilterBandSelected != value || m_sync)
				{
                    m_FilterBandSelected = value;

					// Put in the code to setup the filter bands
                    if (m_conductedFilterControlRev3 != null)
                    {
                        m_conductedFilterControlRev3.BandSelect = value;
                    }
                    if (m_radiatedFilterControlRev3 != null)
                    {
                        m_radiatedFilterControlRev3.BandSelect = value;
                    }

				}
                // Runs on every set, even when the band is unchanged, and re-applies that band's
                // table attenuation through RFPreselVarStepAtt, which reaches only the radiated
                // path. A band with no entry leaves attenuation as it was.
                if (m_rfPreselVarStepAttenTbl.ContainsKey(m_FilterBandSelected))
                {
                    RFPreselVarStepAtt = m_rfPreselVarStepAttenTbl[m_FilterBandSelected];
                }
			}
		}

		/// <summary>
		/// Bind hardware settings from the settings file (if one exists).
		/// </summary>
		/// 
		override public void Bind(HardwareManager hwMgr)
		{
            // The `as` casts give null when the hardware is absent or of another type, and the
            // properties then fall back to their defaults.
            m_conductedFilterControlRev3 = hwMgr.GetHardware("ConductedControlRev3") as ConductedFilterControlRev3;
            m_radiatedFilterControlRev3 = hwMgr.GetHardware("RadiatedControlRev3") as RadiatedFilterControlRev3;

			// Hook row changed event
			BasicCalFile thisCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselStepAttenuator") as BasicCalFile;
			// Each Bind call adds one more subscription to this cal file's ItemChanged event; if
			// the file is absent, nothing is hooked.
			if (thisCalFile != null)
			{
				thisCalFile.ItemChanged += RFPreselVarStepAttChanged;
			}
		}


		/// <summary>
		/// Initialize the Step Attenuators.
		/// </summary>
        /// 
        public override void Init()
        {
            // Adds nothing beyond the base initialization.
            base.Init();
        }

    }
}
