/*
 * Provides a front-end signal route that keeps the calibration route fixed and passes preamp and
 * center-frequency settings to the shared front-end object. Bind must run first: it binds eight
 * diagnostic ADC latches and looks up an optional frequency multiplier. SetupFESignalRoute turns a
 * configuration into coupling, automatic gain and attenuator settings. During sweep setup, the
 * multiplier's second LO is programmed before the base route setup runs.
 */
using System;

using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics;


namespace HADS
{
    public class SAFecSignalRouteCube : SAFecSignalRoute
    {
        #region Public Properties
        /// <summary>
        /// The calibration route is always FEInput here; assignments are accepted and discarded.
        /// </summary>
        public override FESignalRoute.ECalRouteSelectEnum ECalRoute
        {
            get { return FESignalRoute.ECalRouteSelectEnum.FEInput; }
            set { }
        }
        /// <summary>
        /// Reads and writes go to m_FrontEnd, so this route keeps no preamp state of its own.
        /// </summary>
        public override FESignalRoute.PreampRouteSelectEnum PreampRoute
        {
            get
            {
                return m_FrontEnd.PreampRoute;
            }
            set
            {
                m_FrontEnd.PreampRoute = value;
            }
        }
        #endregion

        #region Public Variables
        /// <summary>
        /// Each of these latches must be assigned before Bind, because Bind calls Bind on every one
        /// of them.
        /// </summary>
        public Latch DiagAdcPort0Latch;
        public Latch DiagAdcPort1Latch;
		public Latch DiagAdcPort2Latch;
        public Latch DiagAdcPort3Latch;
        public Latch DiagAdcPort4Latch;
        public Latch DiagAdcPort5Latch;
        public Latch DiagAdcPort6Latch;
        public Latch DiagAdcPort7Latch;
        #endregion

        #region Protected Variables
        protected Multiplier m_Multiplier;
        #endregion

        #region Public functions
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            DiagAdcPort0Latch.Bind(hwMgr);
            DiagAdcPort1Latch.Bind(hwMgr);
            DiagAdcPort2Latch.Bind(hwMgr);
            DiagAdcPort3Latch.Bind(hwMgr);
            DiagAdcPort4Latch.Bind(hwMgr);
            DiagAdcPort5Latch.Bind(hwMgr);
            DiagAdcPort6Latch.Bind(hwMgr);
            DiagAdcPort7Latch.Bind(hwMgr);

            // Stays null when no hardware named "Multiplier" is available as a Multiplier;
            // SetupSignalRoute checks for that.
            m_Multiplier = hwMgr.GetHardware("Multiplier") as Multiplier;
        }

        /// <summary>
        /// Coupling and auto-gain are always applied. The attenuators are set only when auto gain
        /// is off. An electronic attenuation of 0 selects bypass, a positive value sets the level
        /// before selecting the attenuated path, and a negative value leaves the electronic
        /// attenuator as it was.
        /// </summary>
        public override void SetupFESignalRoute(FESignalRouteConfig feConfig)
        {
            if (feConfig.DCCoupled)
            {
                CouplingRoute = CouplingRouteSelectEnum.DC;
            }
            else
            {
                CouplingRoute = CouplingRouteSelectEnum.AC;
            }
            this.AutoFEGainEnabled = feConfig.AutoFEGainEnabled;
            this.AutoFEGainValueInDB = feConfig.AutoFEGain;
            if (!this.AutoFEGainEnabled)
            {
                this.MechAttenValueInDB = feConfig.MechAttenSetting;
				this.FrontEndAttenValueInDB = feConfig.FrontEndAttenSetting;
                if (feConfig.EAttenSetting == 0)
                {
                    ElecAttenRoute = ElecAttenRouteSelectEnum.ElecAttenBypass;
                }
                else if (feConfig.EAttenSetting > 0)
                {
                    this.ElecAttenValueInDB = feConfig.EAttenSetting;
                    ElecAttenRoute = ElecAttenRouteSelectEnum.ElecAtten;
                }
            }
        }

        /// <summary>
        /// Writes straight to the front end instead of a route-local field.
        /// </summary>
        public override void  SetCenterFreq(double centerFreq)
        {
            //we are updating the FrontEnd Object for programmable MixFreqCenterFrequency
            //rather than just this FecRoute'sCenterFrequncy.
            m_FrontEnd.CenterFrequency = centerFreq;
        }

        public override bool IsProgramable()
        {
            return(true);
        }
        #endregion

        #region protected / private functions
        /// <summary>
        /// The second LO is programmed before base.SetupSignalRoute, so the base setup runs after
        /// the multiplier has its frequency. With no multiplier, only the base setup runs.
        /// </summary>
        protected override void SetupSignalRoute(SweepSegmentInfo segment)
        {
            //in preparation for the A866 since it has a multiplier for the first LO we should only
            //call this when the multiplier is actually there
            if (m_Multiplier != null)
            {
                m_Multiplier.SetupSecondLOFreq(segment.VariableSecondLOFreq);
            }
            
            //need to call the Base Method "SetupSignalRoute"
            base.SetupSignalRoute(segment);
        }
        #endregion
    }
}
