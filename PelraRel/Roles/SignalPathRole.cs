/*
 * A singleton that holds the instrument's signal-path hardware objects and drives them through
 * sweep planning and setup. Bind looks each part up by name. The Setup, Update, Cleanup and
 * Preview methods walk the component list of a SignalPathConfiguration in order, stop at the first
 * failure, and copy the configuration into the stored one only when every step succeeded.
 * PreviewFullSweep splits a requested span into per-band SweepSegmentInfo entries from a
 * synthesizer's band-break table; prediction requests use a parallel set of preview-settings
 * objects instead of the live ones. A sweep runs as PreviewFullSweep, PostPreviewFullSweep,
 * InitializeFullSweep, SetupSweep and Launch, which Tune performs in that order. SetupSweep
 * records the active synthesizer for Launch, and AcquisitionComplete clears it.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

using HADS;
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using System.Runtime.Serialization;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.ResourceLock;

namespace Roles
{
    /// <summary>
    /// Provides functions for managing the signal path.
    /// </summary>
    public class SignalPathRole : Role
    {
        #region Fields
        // The frequency unit by divides when the CAL signal is used
        public const double CalDivideByNFrequency = 20E6;

        // The band passed when no band is known (UpdateSignalPath without a segment): the front end is
        // left as it is. No MixFreqBandRouteSelectEnum member means it, and a new member would change
        // the names the enum's values print as (Synthesizer.MapBandEnumToBandNumber reads them), so it
        // is a value outside the enum's, chosen here.
        private const MixFreqBandRouteSelectEnum ResetBand = (MixFreqBandRouteSelectEnum)(-98);

        /// <summary>
        /// Live front-end route. Most setup, sweep and alignment methods go through it. Several
        /// read-only properties return a default value, such as Unknown, 0 or true, when it is
        /// null.
        /// </summary>
        private FESignalRoute m_FrontEndSignalRoute = null;
        /// <summary>
        /// Narrow-band analog IF route. Bind fetches it under the same name as m_AifSignalRoute, so
        /// both fields hold the same registered object.
        /// </summary>
        private SAAifSignalRoute m_NarrowBandAnalogIfSignalRoute = null;
        private IFMuxSignalRoute m_IfMuxSignalRoute = null;
        private InputSwitchBypass m_InputBypassSwitch = null;
        /// <summary>
        /// Frequency reference hardware. Bind requires it for ValidHardware, and
        /// FrequencyReferenceSource and ExternalReferenceFrequency read it.
        /// </summary>
        private GenovaFrequencyReference m_FrequencyReference = null;
        private CalSignals m_CalibrationSignals = null;
        private Preselector m_Preselector = null;
        private RFPreselector m_RfPreselector = null;
        /// <summary>
        /// Preview-settings copy of the RF preselector. SetRFPreselPredictSettingParams configures
        /// this copy, so predictions can change its route, UI flags, band lock and filter without
        /// changing the live RF preselector.
        /// </summary>
        private RFPreselector m_PreviewSettingsRfPreselector = null;
        private RFPreselInputControl m_RfPreselectorInputControl = null;
        private RFPreselLISNControl m_RfPreselLISNControl = null;
        private RFInputPort m_RfInputPort = null;
        private TriggerOutManager m_TriggerOutputManager = null;
        /// <summary>
        /// Swept synthesizer, used for every IF type except DirectIF. Bind requires it for
        /// ValidHardware, and GetSynthesizer falls back to it when a segment list is empty.
        /// </summary>
        private Synthesizer m_SweepSynthesizer = null;
        /// <summary>
        /// Preview-settings swept synthesizer, chosen when a request has PredictSettings set and is
        /// not DirectIF. MaximumSweepRate, CurrentPreviewBandBreaks and GetInactiveSynthesizers use
        /// it directly, so these callers expect it to be bound.
        /// </summary>
        private Synthesizer m_PreviewSettingsSweepSynthesizer = null;
        /// <summary>
        /// Synthesizer chosen for IFTypes.DirectIF requests, or for segments whose first LO segment
        /// is a DirectLODataAcqSegment. It does not affect ValidHardware.
        /// </summary>
        private Synthesizer m_DirectSynthesizer = null;
        private Synthesizer m_PreviewDirectSynthesizer = null;
        /// <summary>
        /// Synthesizer picked for the segment being set up. SetupSweep and GetActiveSynthesizer
        /// write it, Launch re-arms its sweep state machine, and AcquisitionComplete sets it to
        /// null. A Launch after a completed acquisition therefore skips the synthesizer until the
        /// next SetupSweep.
        /// </summary>
        private Synthesizer m_ActiveSynthesizer = null;
        private AutoLeveler m_AutoLeveler = null;
        private NoiseSourceManager m_NoiseSourceControl = null;
        private HADS.SigAcq.PAASwitchingGain m_PAASwitchingGain = null;
        /// <summary>
        /// Optional route. PreviewFullSweep treats a DDS synthesizer's hyrax band as a list sweep
        /// only when this object was bound.
        /// </summary>
        private VWFeSignalRoute m_vwFrontEndRoute = null;
        /// <summary>
        /// Policy attached to each request's software preselection config in PreviewFullSweep.
        /// ComputeBandBreaks uses it to look up preselection bands in mixed LO mode.
        /// </summary>
        private SoftwarePreselectionPolicy m_SoftwarePreselectionPolicy;
        /// <summary>
        /// Hop RAM. When it is bound and enabled, it takes part in full-sweep setup, in measurement
        /// preparation for the first segment of an algorithm launch, and in front-end cleanup.
        /// </summary>
        protected VWCarrierHopRam m_VWHopRam = null;
        private Multiplier m_Multiplier;
        private SAAifSignalRoute m_AifSignalRoute;
        /// <summary>
        /// Lock object held while the single instance is created in Instance.
        /// </summary>
        private static object m_SyncRoot = new object();
        /// <summary>
        /// Volatile, so a thread that finds a non-null reference in the unlocked first check also
        /// sees a fully constructed object.
        /// </summary>
        private static volatile SignalPathRole m_Instance;

        /// <summary>
        /// Private, so the only instance is the one Instance creates. It allocates the
        /// configuration holders, the preamp band list and the preview lock before Bind runs, so
        /// later methods can use them before any hardware is bound.
        /// </summary>
        private SignalPathRole()
        { 
            m_SignalPathConfiguration = new SignalPathConfiguration();
            m_SavedSignalPathConfiguration = new SignalPathConfiguration();
            m_PreampEnabled = new ArrayList();
            m_PreviewFullSweepLock = new object();
            m_InternalTGInformation = new InternalTGInformation();
            m_CalSourceTgState = false;
        }

        /// <summary>
        /// Configuration the hardware is currently set to. The setup methods copy a new
        /// configuration into it only after all their component steps succeeded. PreampSetting,
        /// SetupSweep, PrepareSynthesizer and Launch read it.
        /// </summary>
        private SignalPathConfiguration m_SignalPathConfiguration;
        /// <summary>
        /// Snapshot filled by SaveRoleState and copied back into m_SignalPathConfiguration by
        /// RecallRoleState.
        /// </summary>
        private SignalPathConfiguration m_SavedSignalPathConfiguration;

        /// <summary>
        /// Stored input selection exposed through SignalPathInput. Unlike the SignalInput property,
        /// it is not read back from the front end.
        /// </summary>
        private PelraRel.Physics.SignalInput m_signalInput = PelraRel.Physics.SignalInput.Unknown;
        private uint m_DIFInvQ;

        private ILBControl m_BusCtrl;
        /// <summary>
        /// When true, SetupPreselector and AlignmentSetPreselectorSweepAccuracy leave the
        /// preselector's sweep accuracy mode as it is.
        /// </summary>
        private bool m_LockPreselectorSweepAccuracySetting = false;
        /// <summary>
        /// Public first-IF value. GetSynthesizerFirstIFFrequency returns it unchanged, and the
        /// park-LO path of SetupSweep loads it into the synthesizer as its IF.
        /// </summary>
        public double m_dFirstIFFreq;

        private TrackingGeneratorLite m_TrackingGeneratorLite = null;
        private GainCompensator m_GainCompensator = null;
        private SweepRateLimiter m_SweepRateLimiter = null;
        private ToronadoAnalogDemodControl m_ToronadoAnalogDemodControl = null;
        private HWCapabilitiesContainer m_HwCapabilities = null;
        /// <summary>
        /// Preview-settings preselector. MaximumSweepRate sets its band lock and park flag, and
        /// ClampSweepRate asks it for a sweep-rate limit.
        /// </summary>
        private Preselector m_PreviewSettingsPreselector = null;
        private FESignalRoute m_PreviewSettingsFrontEndSignalRoute = null;
        /// <summary>
        /// Limit found by the last ClampSweepRate call, or -1 when neither the preselector nor the
        /// synthesizer supplied one.
        /// </summary>
        private double m_MaximumSweepRateInHzPerSecs;

        /// <summary>
        /// Mixing bands whose preamp option is installed, loaded from the front end by Init.
        /// EnablePreampByOption looks bands up here.
        /// </summary>
        private ArrayList m_PreampEnabled;
        /// <summary>
        /// Serializes PreviewFullSweep and PredictBandBreaks, which both rewrite shared
        /// synthesizer, preselector and software-preselection settings while they compute.
        /// </summary>
        private object m_PreviewFullSweepLock;
        /// <summary>
        /// Set at the end of PreviewFullSweep when the plan has more than one segment and the first
        /// carries hardware list-sweep points. SetupSweep reads it to choose between InitNewSweep
        /// and a one-segment InitializeFullSweep.
        /// </summary>
        private bool m_HWAccListSweepWithPreselector;

        /// <summary>
        /// Park-LO mode and frequency from setParkLOMode. SetupSweep either sweeps normally
        /// (PRLONormalLO) or holds the LO at the user center (PRLOCenter) or at m_parkLOFrequency.
        /// </summary>
        private PelraRel.Physics.ParkLOMode m_parkLO;
        private double m_parkLOFrequency;

        /// <summary>
        /// Kept here and also pushed to the preselector by the property setters, so a missing
        /// preselector does not lose the value.
        /// </summary>
        private double m_UserCenterFrequencyInHz;
        private double m_UserSpanInHz;

        /// <summary>
        /// TG settings copied into segments and into the tracking generator. PrepareTG replaces it
        /// with a new object if it was set to null.
        /// </summary>
        private InternalTGInformation m_InternalTGInformation;

        /// <summary>
        /// Written from each PreviewFullSweep request's LO mode and captured by SaveRoleState.
        /// </summary>
        private LOMode m_UserLOMode;

        /// <summary>
        /// Values captured by SaveRoleState. RecallRoleState reads the preamp mode, LO mode and
        /// start center frequency back from RoleState.
        /// </summary>
        private PreAmpMode m_SavedPreAmpMode;
        private PelraRel.Physics.LOMode m_SavedUserLOMode;
        private double m_SavedUserStartCenterFrequency;
        private double m_SavedAuxIFOutAtten;

        /// <summary>
        /// When true, PrepareTG turns the synthesizer's TG state on regardless of
        /// InternalTGInformation. PreviewFullSweep then sizes band segments from the plain bucket
        /// count, with a minimum of one bucket.
        /// </summary>
        private bool m_CalSourceTgState;


        /// <summary>
        /// Handler given to both synthesizers by the CurrentAbortHandler setter.
        /// </summary>
        private AbortHandler m_CurrentAbortHandler;

        /// <summary>
        /// LO and IF outputs copied from the multiplier after SetupMultiplier tunes it to the user
        /// center frequency.
        /// </summary>
        private double m_LO1stOutput;
        private double m_LO2ndOutput;
        private double m_IF;

        #endregion

        #region Static

        /// <summary>
        /// Returns the singleton instance.
        /// </summary>
        static public SignalPathRole Instance
        {
            get
            {
                // Double-checked locking. The unlocked test avoids taking the lock once the
                // instance exists. The second test inside the lock stops two threads that both saw
                // null from each creating an instance.
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new SignalPathRole();
                        }
                    }
                }
                return m_Instance;
            }
        }
        #endregion

        #region Read-only properties

        /// <summary>
        /// Returns the current signal input connector.
        /// </summary>
        public PelraRel.Physics.SignalInput SignalInput
        {
            get
            {
                // Unknown is returned when no front-end route is bound.
                PelraRel.Physics.SignalInput input = PelraRel.Physics.SignalInput.Unknown;

                if (m_FrontEndSignalRoute != null)
                {
                    input = m_FrontEndSignalRoute.SignalInput;
                }

                return input;
            }
        }

        /// <summary>
        /// Gets the current preview acquisition band breaks
        /// </summary>
        public Dictionary<int, BandBreakInfo> CurrentPreviewBandBreaks
        {
            get
            {
                // Band breaks of the preview-settings swept synthesizer, as its last band-table
                // computation left them.
                return m_PreviewSettingsSweepSynthesizer.BandBreaks;
            }
        }

        /// <summary>
        /// Returns the current IF reference bandwidth.
        /// </summary>
        public double ReferenceIfBandwidth
        {
            get
            {
                // Reads 0 when the narrow-band analog IF route is absent.
                double refIfBw = 0.0;

                if (m_NarrowBandAnalogIfSignalRoute != null)
                {
                    refIfBw = m_NarrowBandAnalogIfSignalRoute.ReferenceIFBWInHz;
                }

                return refIfBw;
            }
        }

        /// <summary>
        /// Returns the current reference frequency source.
        /// </summary>
        public PelraRel.Physics.FrequencyReferenceType FrequencyReferenceSource
        {
            get
            {
                PelraRel.Physics.FrequencyReferenceType frequencyReferenceSource =
                    PelraRel.Physics.FrequencyReferenceType.Internal;

                if (m_FrequencyReference != null)
                {
                    // Each hardware timebase maps to the FrequencyReferenceType of the same name.
                    // Any other timebase value, and a missing reference, read as Internal.
                    switch (m_FrequencyReference.TimebaseSelection)
                    {
                        case GenovaFrequencyReference.TimebaseSource.COMB:
                            frequencyReferenceSource = PelraRel.Physics.FrequencyReferenceType.Comb;
                            break;
                        case GenovaFrequencyReference.TimebaseSource.Internal:
                            frequencyReferenceSource = PelraRel.Physics.FrequencyReferenceType.Internal;
                            break;
                        case GenovaFrequencyReference.TimebaseSource.External:
                            frequencyReferenceSource = PelraRel.Physics.FrequencyReferenceType.External;
                            break;
                        case GenovaFrequencyReference.TimebaseSource.WaveGuide:
                            frequencyReferenceSource = PelraRel.Physics.FrequencyReferenceType.WaveGuide;
                            break;
                        default:
                            frequencyReferenceSource = FrequencyReferenceType.Internal;
                            break;
                    }
                }

                return frequencyReferenceSource;
            }
        }


        /// <summary>
        /// Gets the current external reference frequency.
        /// </summary>
        public double ExternalReferenceFrequency
        {
            get
            {
                double externalReferenceFrequency = 0.0;

                if (m_FrequencyReference != null)
                {
                    externalReferenceFrequency = m_FrequencyReference.ExternalReferenceFrequency;
                }

                return externalReferenceFrequency;
            }
        }

        /// <summary>
        /// Gets the current mechanical attenuation setting.
        /// </summary>
        public double MechanicalAttenuationSetting
        {
            get
            {
                double attenuation = 0.0;

                if (m_FrontEndSignalRoute != null)
                {
                    attenuation = m_FrontEndSignalRoute.MechAttenValueInDB;
                }

                return attenuation;
            }
        }

        /// <summary>
        /// Gets the current state of the low band bypass switch.
        /// </summary>
        public bool LowBandSwitchBypassEnabled
        {
            get
            {
                bool state = false;

                if (m_InputBypassSwitch != null)
                {
                    state = m_InputBypassSwitch.BypassRouted;
                }

                return state;
            }
        }

        /// <summary>
        /// Returns the current DC coupling enable state.
        /// </summary>
        public bool DCCouplingEnabled
        {
            get
            {
                // Reads true unless the front end reports the AC coupling route, so a missing
                // front end also reads as DC coupled.
                bool dcCouplingEnabled = true;

                if (m_FrontEndSignalRoute != null)
                {
                    dcCouplingEnabled = (m_FrontEndSignalRoute.CouplingRoute ==
                                         FESignalRoute.CouplingRouteSelectEnum.AC)
                                            ? false
                                            : true;
                }

                return dcCouplingEnabled;
            }
        }

        /// <summary>
        /// Returns the current preselector sweep accuracy setting
        /// </summary>
        public Preselector.PreselectorSweepAccuracyModeEnum PreselectorSweepAccuracySetting
        {
            get
            {
                Preselector.PreselectorSweepAccuracyModeEnum current_setting =
                    Preselector.PreselectorSweepAccuracyModeEnum.Normal;

                if (m_Preselector != null)
                {
                    current_setting = m_Preselector.PreselectorSweepAccuracyMode;
                }

                return current_setting;
            }
        }

        /// <summary>
        /// Indicates if the preselector sweep accaracy mode setting is being locked.
        /// </summary>
        public bool LockPreselectorSweepAccuracySetting
        {
            get { return m_LockPreselectorSweepAccuracySetting; }
            set { m_LockPreselectorSweepAccuracySetting = value;}
        }

        /// <summary>
        /// Disables software preselection
        /// </summary>
        public void DisableSoftwarePreselection()
        {
            if (m_SweepSynthesizer != null)
            {
                // Each synthesizer that is bound gets a newly constructed
                // SoftwarePreselectionConfig in place of whatever request it held; the direct and
                // swept synthesizers are handled alike.
                m_SweepSynthesizer.SoftwarePreselection = new HADS.SigAcq.SoftwarePreselectionConfig();
            }

            if (m_DirectSynthesizer != null)
            {
                m_DirectSynthesizer.SoftwarePreselection = new HADS.SigAcq.SoftwarePreselectionConfig();
            }
        }
        /// <summary>
        /// Returns the current Trigger 1 output configuration.
        /// </summary>
        public TriggerOutConfig Trigger1OutputConfiguration
        {
            get
            {
                TriggerOutConfig config = null;
                
                if (m_TriggerOutputManager != null)
                {
                    config = m_TriggerOutputManager.CurrentTrigger1OutConfig;
                }

                return config;
            }
        }
         
        /// <summary>
        /// Returns the current Trigger 2 output configurations.
        /// </summary>
        public TriggerOutConfig Trigger2OutputConfiguration
        {
            get
            {
                TriggerOutConfig config = null;
            
                if (m_TriggerOutputManager != null)
                {
                    config = m_TriggerOutputManager.CurrentTrigger2OutConfig;
                }

                return config;
            }
        }


        /// <summary>
        /// Indicates if the preselection is available.
        /// </summary>
        public bool IsPreselectorPresent
        {
            get
            {
                bool result = false;
                if(this.m_Preselector != null)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Indicates if the preselection bypass route exists.
        /// </summary>
        public bool IsPreselectorBypassPresent
        {
            get
            {
                bool result = false;
                if (this.m_Preselector != null)
                {
                    // Without a preselector the bypass reads as absent. AlignmentSetPreselector
                    // relies on this to keep the preselector in path when no bypass exists.
                    result = this.m_Preselector.PreselectorBypassPresent;
                }
                return result;
            }
        }

        /// <summary>
        /// Indicates if the RF preselector is available.
        /// </summary>
        public bool IsRfPreselectorPresent
        {
            get
            {
                bool result = false;
                if (this.m_RfPreselector != null)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Indicates whether or not the RF Presel IOB hardware is available
        /// </summary>
        public bool IsRfPreselLISNControlPresent
        {   
            get
            {
                bool result = false;
                if (this.m_RfPreselLISNControl != null)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Indicates whether or not the RF input port hardware is available
        /// </summary>
        public bool IsRfInputPortPresent
        {
            get
            {
                bool result = false;
                if (this.m_RfInputPort != null)
                {
                    result = true;
                }
                return result;
            }
        }

        /// <summary>
        /// Returns the Current Analog Mux Control configuration
        /// </summary>
        public byte AnalogMuxControl { get; set; }
        
        /// <summary>
        /// Returns the current LNA line setting.
        /// </summary>
        public bool RfLNA { get; set; }

        /// <summary>
        /// Returns the current maximum sweep rate.
        /// </summary>
        public double MaximumSweepRateInHzPerSecs
        {
            get { return m_MaximumSweepRateInHzPerSecs; }
        }

        /// <summary>
        /// Gets and Sets the Synthesizer's Accuracy Mode
        /// </summary>
        public bool SynthSweepAccuracyMode
        {
            get
            {
                bool accuracyMode = false;
                // Reads false and ignores writes when no sweep synthesizer is bound. The direct
                // synthesizer's accuracy mode is not touched in either direction.
                if (m_SweepSynthesizer != null)
                {
                    accuracyMode = m_SweepSynthesizer.SweepAccuracyMode;
                }
                return accuracyMode;

            }
            set
            {
                if (m_SweepSynthesizer != null)
                {
                    m_SweepSynthesizer.SweepAccuracyMode = value;
                }
            }
        }

        #endregion

        #region Role interface

        /// <summary>
        /// Binds the role to the hardware.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // Each part is fetched under its registered name. The direct casts throw
            // InvalidCastException if the object found has another type, while the "as" lookups
            // yield null in that case. A null result stays null either way.
            m_FrontEndSignalRoute = (FESignalRoute)hwMgr.GetHardware("FESignalRoute");
            m_NarrowBandAnalogIfSignalRoute = (SAAifSignalRoute)hwMgr.GetHardware("AifSignalRoute");
            m_IfMuxSignalRoute = (IFMuxSignalRoute)hwMgr.GetHardware("IFMuxSignalRoute");
            m_InputBypassSwitch = (InputSwitchBypass)hwMgr.GetHardware("InputSwitchBypass");
            m_FrequencyReference = (GenovaFrequencyReference)hwMgr.GetHardware("FrequencyReference");
            m_CalibrationSignals = (CalSignals)hwMgr.GetHardware("CalSignals");
            m_Preselector = (Preselector)hwMgr.GetHardware("Preselector");
            m_RfPreselector = (RFPreselector)hwMgr.GetHardware("RFPreselector");
            m_RfPreselLISNControl = (RFPreselLISNControl)hwMgr.GetHardware("RFPreselLISNControl");
            m_RfPreselectorInputControl = (RFPreselInputControl)hwMgr.GetHardware("InputControl");
            m_RfInputPort = (RFInputPort)hwMgr.GetHardware("RFInputPort");
            m_TriggerOutputManager = (TriggerOutManager)hwMgr.GetHardware("TriggerOutManager");
            m_SweepSynthesizer = (Synthesizer)hwMgr.GetHardware("Synthesizer");
            m_DirectSynthesizer = (Synthesizer)hwMgr.GetHardware("ScarletDirectDigitizerSynthesizer");
            m_PreviewDirectSynthesizer = (Synthesizer)hwMgr.GetHardware("PredictScarletDirectDigitizerSynthesizer");
            m_PreviewSettingsSweepSynthesizer = (Synthesizer)hwMgr.GetHardware("PredictSettingsSynthesizer");
            m_AutoLeveler = (AutoLeveler)hwMgr.GetHardware("AutoLeveler");
            m_NoiseSourceControl = hwMgr.GetHardware("NoiseSourceManager") as NoiseSourceManager;
            m_PAASwitchingGain = hwMgr.GetHardware("PAASwitchingGain") as HADS.SigAcq.PAASwitchingGain;
            m_SoftwarePreselectionPolicy = hwMgr.GetHardware("SoftwarePreselectionPolicy") as SoftwarePreselectionPolicy;
            m_vwFrontEndRoute = hwMgr.GetHardware("VWFeSignalRoute") as VWFeSignalRoute;
            m_VWHopRam = hwMgr.GetHardware("VWHopRam") as VWCarrierHopRam;
            m_Multiplier = hwMgr.GetHardware("Multiplier") as Multiplier;
            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;

            // Only these six parts decide ValidHardware. Every other lookup, including those below
            // this line, leaves it unaffected.
            ValidHardware = (m_FrontEndSignalRoute != null) &&
                            (m_NarrowBandAnalogIfSignalRoute != null) &&
                            (m_FrequencyReference != null) &&
                            (m_CalibrationSignals != null) &&
                            (m_TriggerOutputManager != null) &&
                            (m_SweepSynthesizer != null);

            m_TrackingGeneratorLite = (TrackingGeneratorLite)hwMgr.GetHardware("TrackingGenerator");
            m_GainCompensator = (GainCompensator)hwMgr.GetHardware("GainCompensator");
            m_SweepRateLimiter = (SweepRateLimiter)hwMgr.GetHardware("SweepRateLimiter");
            m_ToronadoAnalogDemodControl = (ToronadoAnalogDemodControl)hwMgr.GetHardware("ToronadoAnalogDemodControl");
            m_HwCapabilities = (HWCapabilitiesContainer)hwMgr.GetHardware("HWCapabilitiesContainer");
            m_PreviewSettingsFrontEndSignalRoute = (FESignalRoute)hwMgr.GetHardware("PredictSettingsFESignalRoute");
            m_PreviewSettingsPreselector = (Preselector)hwMgr.GetHardware("PredictSettingsPreselector");
            m_PreviewSettingsRfPreselector = (RFPreselector)hwMgr.GetHardware("PredictSettingsRFPreselector");
            m_BusCtrl = hwMgr.GetHardware("ILBControl") as ILBControl;
        }

        public void ReBind(HardwareManager hwMgr)
        {
        }

        /// <summary>
        /// Loads the preamp-enabled band list from the front end. Bind must have run first, or the
        /// front end is missing and the loss is reported.
        /// </summary>
        public override void Init()
        {
            InitializePreampByOptions();
        }

        public override void Shutdown()
        {
        }

        /// <summary>
        /// Saves the current signal path state.
        /// </summary>
        public override void SaveRoleState()
        {
            // The snapshot is reset and then filled from the current configuration.
            // RecallRoleState copies it back the same way.
            m_SavedSignalPathConfiguration.Reset();
            m_SavedSignalPathConfiguration.CopyFrom(m_SignalPathConfiguration);

            // A new SerializationInfo replaces any earlier saved state. Values are stored under
            // keys prefixed with the class name, and RecallRoleState reads them back with the same
            // keys and types.
            RoleState = new SerializationInfo(typeof(SignalPathRole), new FormatterConverter());

            m_SavedPreAmpMode = PreampSetting;
            RoleState.AddValue("SignalPathRole+m_SavedPreAmpMode", m_SavedPreAmpMode);

            m_SavedUserLOMode = UserLOMode;
            RoleState.AddValue("SignalPathRole+m_SavedUserLOMode", m_SavedUserLOMode);

            // The synthesizer start frequencies and the auxiliary IF attenuation are stored only
            // when their hardware is bound, so these keys can be absent from the saved state.
            if (m_SweepSynthesizer != null)
            {
                m_SavedUserStartCenterFrequency = m_SweepSynthesizer.UserStartCenterFreq;
                RoleState.AddValue("SignalPathRole+m_SavedUserStartCenterFrequency", m_SavedUserStartCenterFrequency);
            }

            if (m_DirectSynthesizer != null)
            {
                RoleState.AddValue("SignalPathRole+m_SavedUserDirectStartCenterFrequency", m_DirectSynthesizer.UserStartCenterFreq);
            }

            if (m_IfMuxSignalRoute != null)
            {
                m_SavedAuxIFOutAtten = m_IfMuxSignalRoute.AuxIFOutAtten;
                RoleState.AddValue("SignalPathRole+m_SavedAuxIFOutAtten", m_SavedAuxIFOutAtten);
            }
        }

        /// <summary>
        /// Restores the saved signal path state.
        /// </summary>
        public override void RecallRoleState()
        {
            // The configuration is restored first because the PreampSetting setter below reads
            // m_SignalPathConfiguration.RfPreselectorEnabled to choose between RF-preselector and
            // conventional preamp routing.
            m_SignalPathConfiguration.Reset();
            m_SignalPathConfiguration.CopyFrom(m_SavedSignalPathConfiguration);

            PreampSetting = (PreAmpMode)RoleState.GetValue("SignalPathRole+m_SavedPreAmpMode", typeof(PreAmpMode));
            m_SavedUserLOMode = (LOMode)RoleState.GetValue("SignalPathRole+m_SavedUserLOMode", typeof(LOMode));
            m_SavedUserStartCenterFrequency = (double)RoleState.GetValue("SignalPathRole+m_SavedUserStartCenterFrequency", typeof(double));

            // Setting the center frequency also hands it to the preselector. SetupSignalPath then
            // reapplies every configured component. Tune previews, sets up and launches a
            // single-frequency segment at the saved frequency, with the saved LO mode, input, IF
            // type and preamp.
            UserCenterFrequencyInHz = m_SavedUserStartCenterFrequency;
            SetupSignalPath(m_SignalPathConfiguration);
            Tune(m_SavedUserStartCenterFrequency, m_SavedUserLOMode,
                 m_SavedSignalPathConfiguration.SignalInput, m_SavedSignalPathConfiguration.IfType,
                 new PreampSetting(m_SavedPreAmpMode));
        }

        /// <summary>
        /// Copies the current signal path configuration.
        /// </summary>
        public void CopyConfiguration(SignalPathConfiguration config)
        {
            // Fills the caller's object through CopyFrom from the configuration that the last
            // fully successful setup call committed.
            config.CopyFrom(m_SignalPathConfiguration);
        }

        #endregion

        #region Read-write properties

        /// <summary>
        /// Gets and Sets the user center frequency in Hz.
        /// </summary>
        public double UserCenterFrequencyInHz
        {
            get
            {
                return this.m_UserCenterFrequencyInHz;
            }
            set
            {
                // The value is kept even when no preselector is bound. Only the forwarding is
                // skipped, and the missing part is reported.
                this.m_UserCenterFrequencyInHz = value;
                if (m_Preselector != null)
                {
                    m_Preselector.UserCenterFrequencyInHz = value;
                }
                else
                {
                    ReportMissingHardware("SignalPathRole.UserCenterFrequencyInHz()", "Preselector");
                }
            }
        }

        /// <summary>
        /// Gets and Sets the user span in Hz.
        /// </summary>
        public double UserSpanInHz
        {
            get
            {
                return this.m_UserSpanInHz;
            }
            set
            {
                // Same pattern as the center frequency: stored locally and forwarded to the
                // preselector if present.
                this.m_UserSpanInHz = value;
                if (m_Preselector != null)
                {
                    m_Preselector.UserSpanInHz = value;
                }
                else
                {
                    ReportMissingHardware("SignalPathRole.UserSpanInHz()", "Preselector");
                }
            }
        }

        /// <summary>
        /// Gets and Sets the abort handler used when running an acquisition.
        /// </summary>
        public AbortHandler CurrentAbortHandler
        {
            get
            {
                return this.m_CurrentAbortHandler;
            }
            set
            {
                // The handler is stored and given to each synthesizer that is bound, so whichever
                // one SetupSweep later makes active already holds it.
                this.m_CurrentAbortHandler = value;
                if (m_SweepSynthesizer != null)
                {
                    m_SweepSynthesizer.CurrentAbortHandler = value;
                }
                if (m_DirectSynthesizer != null)
                {
                    m_DirectSynthesizer.CurrentAbortHandler = value;
                }
            }
        }

        /// <summary>
        /// Gets and Sets the Tracking Generator Information.
        /// </summary>
        public InternalTGInformation InternalTGInformation
        {
            get
            {
                return m_InternalTGInformation;
            }
            set
            {
                m_InternalTGInformation = value;
            }
        }

        public bool CalSourceTgState
        {
            get
            {
                return m_CalSourceTgState;
            }
            set
            {
                m_CalSourceTgState = value;
            }
        }

        private LOMode UserLOMode
        {
            get
            {
                return m_UserLOMode;
            }
            set
            {
                m_UserLOMode = value;
            }
        }

        /// <summary>
        /// Gets and Sets the automatic FE Gain Mode
        /// </summary>
        public bool AutoFEGainEnabled { get; set; }

        /// <summary>
        /// Gets and Sets the automatic FE gain
        /// </summary>
        public double AutoFEGain { get; set; }

        /// <summary>
        /// Gets and Sets the Pre-Amplifier Setting
        /// </summary>
        public PreAmpMode PreampSetting
        {
            get
            {
                PelraRel.Physics.PreAmpMode preAmpMode = PelraRel.Physics.PreAmpMode.None;

                if (m_FrontEndSignalRoute != null)
                {
                    // Maps the front-end preamp route back to a mode. A route with no case here
                    // reads as None, and so does a missing front end.
                    switch (m_FrontEndSignalRoute.PreampRoute)
                    {
                        case FESignalRoute.PreampRouteSelectEnum.Both:
                            preAmpMode = PelraRel.Physics.PreAmpMode.LowNoiseAndHighGain;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.High:
                            preAmpMode = PelraRel.Physics.PreAmpMode.High;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.Bypass:
                            preAmpMode = PelraRel.Physics.PreAmpMode.None;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.Low:
                            preAmpMode = PelraRel.Physics.PreAmpMode.Low;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.Ultra:
                            preAmpMode = PelraRel.Physics.PreAmpMode.UltraBroadband;
                            break;
                        case FESignalRoute.PreampRouteSelectEnum.DoubleLow:
                            preAmpMode = PelraRel.Physics.PreAmpMode.DoubleLow;
                            break;
                        default:
                            break;
                    }
                }
                return preAmpMode;
            }
            set
            {
                if (m_FrontEndSignalRoute != null)
                {
                    // With an RF preselector present and enabled in the stored configuration, the
                    // preamp is steered according to the RF preselector's design instead of
                    // through the conventional front-end mapping.
                    if ((m_RfPreselector != null)
                        && (m_SignalPathConfiguration.RfPreselectorEnabled == true))
                    {
                        // On RF preselectors with the ULNP path, only None and High change the
                        // front-end route. Any other mode leaves the route as it was.
                        if (m_RfPreselector.supportUlnpPath())
                        {
                            switch (value)
                            {
                                // no preamp
                                case PreAmpMode.None:
                                    // set preamp to bypass
                                    m_FrontEndSignalRoute.PreampRoute = FESignalRoute.PreampRouteSelectEnum.Bypass;
                                    break;
                                // high gain
                                case PreAmpMode.High:
                                    m_FrontEndSignalRoute.PreampRoute = FESignalRoute.PreampRouteSelectEnum.High;
                                    break;
                            }
                        }
                        else // fallback to old RFPresel design
                        {
                            // set preamp to bypass
                            m_FrontEndSignalRoute.PreampRoute = FESignalRoute.PreampRouteSelectEnum.Bypass;

                            // Without that path, the front-end preamp is always bypassed, and the
                            // requested mode only switches the RF preselector's own preamp. None
                            // turns it off, Low and LowNoiseAndHighGain turn it on, and other
                            // modes leave it unchanged.
                            switch (value)
                            {
                                // disable RF preselector preamp
                                case PreAmpMode.None:
                                    m_RfPreselector.RFPreselPreampState = false;
                                    break;                                
                                // turn on low noise filter preamp
                                case PreAmpMode.Low:
                                case PreAmpMode.LowNoiseAndHighGain:
                                    m_RfPreselector.RFPreselPreampState = true;
                                    break;
                            }
                        }                        
                    }
                    else
                    {
                        // conventional preamp conditioning
                        switch (value)
                        {
                            // Each mode maps one to one onto a front-end route. A mode with no
                            // case here leaves the route unchanged, and without a front end the
                            // setter does nothing.
                            case PelraRel.Physics.PreAmpMode.High:
                                m_FrontEndSignalRoute.PreampRoute = FESignalRoute.PreampRouteSelectEnum.High;
                                break;
                            case PelraRel.Physics.PreAmpMode.Low:
                                m_FrontEndSignalRoute.PreampRoute = FESignalRoute.PreampRouteSelectEnum.Low;
                                break;
                            case PelraRel.Physics.PreAmpMode.None:
                                m_FrontEndSignalRoute.PreampRoute = FESignalRoute.PreampRouteSelectEnum.Bypass;
                                break;
                            case PelraRel.Physics.PreAmpMode.LowNoiseAndHighGain:
                                m_FrontEndSignalRoute.PreampRoute = FESignalRoute.PreampRouteSelectEnum.Both;
                                break;
                            case PelraRel.Physics.PreAmpMode.UltraBroadband:
                                m_FrontEndSignalRoute.PreampRoute = FESignalRoute.PreampRouteSelectEnum.Ultra;
                                break;
                            case PelraRel.Physics.PreAmpMode.DoubleLow:
                                m_FrontEndSignalRoute.PreampRoute = FESignalRoute.PreampRouteSelectEnum.DoubleLow;
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Role support methods

        /// <summary>
        /// Get the first IF frequency of synthesizer.
        /// </summary>
        /// <returns>First IF frequency, if synthesizer is not available, return 0.</returns>
        public double GetSynthesizerFirstIFFrequency()
        {
            // Returns the public field as it stands; the synthesizer is not asked.
            return m_dFirstIFFreq;
        }

        private void InitializePreampByOptions()
        {
            // The list is cleared before it is refilled, so repeated Init calls do not pile up
            // bands. If the front end throws, the error is reported instead of propagated and the
            // list stays empty. EnablePreampByOption then allows high-band preamps only while
            // aligning.
            if (m_FrontEndSignalRoute != null)
            {
                try
                {
                    m_PreampEnabled.Clear();
                    m_PreampEnabled.AddRange(m_FrontEndSignalRoute.GetPreampEnabledBandList());
                }
                catch (Exception e)
                {
                    ReportMissingHardware(e.Message, "SAFE");
                }
            }
            else
            {
                ReportMissingHardware("SignalPathRole.InitializePreampByOptions()", "FESignalRoute");
            }
        }

        /// <summary>
        /// Push to the hardware synthesizer the new output mixer mapping, if any.  
        /// This only happens on supports external mixing.
        /// </summary>
        private void CheckExternalMixerSetup(SignalPathConfiguration config)
        {
            // Synthesizers without external-mixing support are skipped. Otherwise the mixer
            // parameters are pushed only when external mixing has to switch on or off, or when it
            // stays on and the configured mixer setup differs from the synthesizer's.
            if (m_SweepSynthesizer != null && m_SweepSynthesizer.ExternalMixingSupported)
            {
                if ((PelraRel.Physics.SignalInput.ExternalMixing == config.SignalInput) != m_SweepSynthesizer.ExternalMixingEnabled ||
                    (m_SweepSynthesizer.ExternalMixingEnabled && m_SweepSynthesizer.ExternalMixerSetup != null &&
                     !config.ExternalMixerSetup.Equals(m_SweepSynthesizer.ExternalMixerSetup)))
                {
                    m_SweepSynthesizer.SetMixerParameters(config.SignalInput, config.ExternalMixerSetup, config.SweptSignalIdentificationEnabled);
                }
            }
        }

        /// <summary>
        /// Returns the minimum frequency.
        /// </summary>
        public double MinFreq(bool PredictSettings, SignalPathConfiguration config)
        {
            double minFreq = 0.0;

            Synthesizer activeSynth;
            // With PredictSettings, the preview synthesizer matching the IF type is used and no
            // live hardware is touched. Otherwise the live synthesizer is first brought in line
            // with the configuration's external mixer, so ExternalMixingEnabled below reflects the
            // request.
            if (PredictSettings)
            {
                activeSynth = (config.IfType != IFTypes.DirectIF) ? m_PreviewSettingsSweepSynthesizer : m_PreviewDirectSynthesizer;
            }
            else
            {
                activeSynth = (config.IfType != IFTypes.DirectIF) ? m_SweepSynthesizer : m_DirectSynthesizer;
                CheckExternalMixerSetup(config);
            }
            // With external mixing on, the limit is the mixer's clip range. Otherwise it comes
            // from the hardware capabilities. With no synthesizer, or no capabilities when mixing
            // is off, the result stays 0.
            if (activeSynth != null)
            {
                if (activeSynth.ExternalMixingEnabled)
                {
                    minFreq = activeSynth.ExternalMixerSetup.ClipMinFreq;
                }
                else if (m_HwCapabilities != null)
                {
                    minFreq = m_HwCapabilities.MinFreq;
                }
            }
            return minFreq;
        }


        /// <summary>
        /// Returns the maximum frequency.
        /// </summary>
        public double MaxFreq(bool PredictSettings, SignalPathConfiguration config)
        {
            double maxFreq = 0.0;
            Synthesizer activeSynth;
            // Mirror of MinFreq: the same synthesizer choice and mixer check, reading the upper
            // clip or capability limit instead, with 0 when neither source exists.
            if (PredictSettings)
            {
                activeSynth = (config.IfType != IFTypes.DirectIF) ? m_PreviewSettingsSweepSynthesizer : m_PreviewDirectSynthesizer;
            }
            else
            {
                activeSynth = (config.IfType != IFTypes.DirectIF) ? m_SweepSynthesizer : m_DirectSynthesizer;
                CheckExternalMixerSetup(config);
            }
            if (activeSynth != null)
            {
                if (activeSynth.ExternalMixingEnabled)
                {
                    maxFreq = activeSynth.ExternalMixerSetup.ClipMaxFreq;
                }
                else if (m_HwCapabilities != null)
                {
                    maxFreq = m_HwCapabilities.MaxFreq;
                }
            }
            return maxFreq;
        }

        /// <summary>
        /// Gets the maximum sweep rate.
        /// </summary>
        public double MaximumSweepRate(System.Int32 bandLock, ParkLOMode parkLO, double parkLOFreq, bool parkPreselector, bool usePreselector, double startBucketCenterFreq, double stopBucketCenterFreq, double sweepTime, int nBuckets, PelraRel.Physics.GateMethod gateMethod, bool accMode, LOMode loMode, GateType gateType, PelraRel.Physics.SignalInput signalInput, HADS.SigAcq.SoftwarePreselectionConfig softwarePreselectionConfig)
        {
            // The band lock and park flag go only to the preview-settings objects, so this
            // estimate leaves the live hardware configuration alone.
            m_PreviewSettingsSweepSynthesizer.BandLock = bandLock;
            if (m_PreviewSettingsPreselector != null)
            {
                m_PreviewSettingsPreselector.BandLock = bandLock;
                m_PreviewSettingsPreselector.ParkPreselector = parkPreselector;
            }

            if (m_PreviewSettingsFrontEndSignalRoute != null)
            {
                m_PreviewSettingsFrontEndSignalRoute.BandLock = bandLock;
            }

            // A prediction request for the whole span with automatic LO band lock (-1), no gate
            // duration and no hardware list. PreviewFullSweep builds the segments that the rate
            // limits are computed from.
            PreviewSweepParameters parameters = new PreviewSweepParameters();

            parameters.PredictSettings = true;
            parameters.StartBucketFreq = startBucketCenterFreq;
            parameters.StopBucketFreq = stopBucketCenterFreq;
            parameters.SweepTime = sweepTime;
            parameters.NBuckets = nBuckets;
            parameters.LOMode = loMode;
            parameters.LOBandLock = -1;
            parameters.GateMethod = gateMethod;
            parameters.GateDurationInSecs = 0.0;
            parameters.GateType = gateType;
            parameters.HWAccListSweep = null;
            parameters.InputSelection = signalInput;
            parameters.SoftwarePreselection = softwarePreselectionConfig;
                       
            IList<SweepSegmentInfo> segments = PreviewFullSweep(parameters);

            // accurateMode is true whenever any gating method is used. It is passed to the rate
            // limiter separately from the caller's accMode.
            bool accurateMode = ((gateMethod == PelraRel.Physics.GateMethod.None) ? false : true);
            double maxSweepRateInHzPerSec;
            if (m_SweepRateLimiter != null && segments != null)
            {
                maxSweepRateInHzPerSec = m_SweepRateLimiter.GetMaximumSweepRateInHzPerSec(segments, bandLock, accMode, accurateMode, usePreselector);
            }
            else
            {
                ReportMissingHardware("SignalPathRole.MaximumSweepRate()", "SweepRateLimiter");
                // Without a rate limiter, or without segments, the estimate falls back to 5E10
                // Hz/s. When segments exist, the synthesizer's own limit below can still lower it.
                maxSweepRateInHzPerSec = 5E10;
            }

            if (segments != null)
            {
                // The result is the smaller of the two rates; for example, 2E9 and 8E8 Hz/s give
                // 8E8 Hz/s.
                maxSweepRateInHzPerSec = Math.Min(maxSweepRateInHzPerSec, m_PreviewSettingsSweepSynthesizer.MaximumSweepRate(segments));
            }

            return maxSweepRateInHzPerSec;
        }

        private bool EnablePreampByOption(MixFreqBandRouteSelectEnum mixBandArg)
        {
            PathModelOptions pathModelOptions = PathModelOptions.Instance;
            StatusReporter reporter = StatusReporter.Instance;
            bool isPreampEnabled = true;

            // Verify Preamp option installed if not checking Low band
            switch (mixBandArg)
            {
                // The low band and the invalid band need no option, so the preamp is always
                // allowed there. Any other band must be in the option list loaded by Init. A band
                // missing from that list is allowed only while the StatusReporter reports that
                // alignment is running.
                case MixFreqBandRouteSelectEnum.RFBand0:
                case MixFreqBandRouteSelectEnum.InvalidBand:
                    break;
                default:
                    if (!m_PreampEnabled.Contains(mixBandArg))
                    {
                        isPreampEnabled = reporter.GetAligning();
                    }
                    break;
            }

            return isPreampEnabled;
        }

        /// <summary>
        /// Sets RF Preselector Predict setting parameter.
        /// </summary>
        public void SetRFPreselPredictSettingParams(
            bool useRFPreselector, RFPreselectorBand rfpreselBandLock,
            bool isTDSRunning, RFPresel_Filter_Selection rfpreselFilterSelected = RFPresel_Filter_Selection.Auto)
        {
            // The live RF preselector's presence is checked, but only the preview-settings copy is
            // configured. Enabling routes the copy through the estimation path and sets both UI
            // flags; disabling picks the bypass path and clears them. Band lock and filter apply
            // in both cases.
            if (m_RfPreselector != null)
            {
                m_PreviewSettingsRfPreselector.IsTDSRunning = isTDSRunning;
                if (useRFPreselector == true)
                {
                    m_PreviewSettingsRfPreselector.RFPreselectorRoute =
                        RFPreselector.RFPreselectorRouteSelectEnum.OutBuildEstimationPath;
                    m_PreviewSettingsRfPreselector.RFPreselUIState = true;
                    m_PreviewSettingsRfPreselector.UiRFPreselEnabled = true;
                }
                else
                {
                    m_PreviewSettingsRfPreselector.RFPreselectorRoute =
                        RFPreselector.RFPreselectorRouteSelectEnum.BypassPath;
                    m_PreviewSettingsRfPreselector.RFPreselUIState = false;
                    m_PreviewSettingsRfPreselector.UiRFPreselEnabled = false;
                }

                m_PreviewSettingsRfPreselector.RFPreselBandLock = rfpreselBandLock;
                m_PreviewSettingsRfPreselector.RFPreselFilterSelected = rfpreselFilterSelected;
            }
        }

        /// <summary>
        /// Set the parkLOMode and the ParkLO frequency when the parkLOMode == USER.
        /// </summary>
        public void setParkLOMode(PelraRel.Physics.ParkLOMode parkLO, double parkLOFrequency)
        {
            // The frequency is stored for every mode. SetupSweep uses it only when the mode is
            // neither PRLONormalLO nor PRLOCenter.
            m_parkLO = parkLO;
            m_parkLOFrequency = parkLOFrequency;
        }

        /// <summary>
        /// Determine whether currently supports crusher LO
        /// </summary>
        public bool HasCrusherLO
        {
            get
            {
                // Reads the sweep synthesizer's list of required parts. The same "Crusher" test
                // decides whether InitializeFullSweep and SetupSweep initialize the synthesizer
                // for the whole plan.
                LogicalMeasHW lmHw = m_SweepSynthesizer;
                return lmHw.Requires.Contains("Crusher");
            }
        }
           
        public bool PAAAlignmentFinished
        {
            get
            {
                // Reads false and ignores writes when the switching-gain part is absent.
                if (m_PAASwitchingGain != null)
                {
                    return m_PAASwitchingGain.PAAAlignmentFinished;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                if (m_PAASwitchingGain != null)
                {
                    m_PAASwitchingGain.PAAAlignmentFinished = value;
                }
            }
        }


        /// <summary>
        /// Initializes the setup for a full sweep based on a collection of segments.
        /// </summary>
        /// <param name="segmentCollection">The segment collection.</param>
        public void InitializeFullSweep(SynthesizerSegmentCollection segmentCollection)
        {
            // Each synthesizer's segment list is initialized in turn. A null list is reported as
            // missing synthesizer hardware and skipped, and the loop goes on with the next list.
            foreach (IList<SweepSegmentInfo> segments in segmentCollection)
            {
                if (segments != null)
                {
                    InitializeFullSweep(segments);
                }
                else
                {
                    ReportMissingHardware("SignalPathRole.InitializeFullSweep()", "Synthesizer");
                }
            }
        }

        /// <summary>
        /// Initializes the setup for a full sweep based on the given segments data.
        /// </summary>
        /// <param name="segments">The segments.</param>
        public void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            // The front end, hop RAM, synthesizer, preselector, tracking generator, RF preselector
            // and noise source are prepared in that order from the same segment list.
            CallStackTimer.StartSegment("SignalPathRole::InitializeFullSweep");

            if (m_FrontEndSignalRoute != null)
            {
                m_FrontEndSignalRoute.InitializeFullSweep(segments);
            }

            if (m_VWHopRam != null)
            {
                if (m_VWHopRam.HopRamEnabled)
                {
                   m_VWHopRam.SetupFullSweep(segments);
                }
            }

            // The synthesizer is chosen from the first segment's LO data, so a direct-digitizer
            // plan initializes the direct synthesizer.
            Synthesizer activeSynth = GetSynthesizer(segments);
            if (activeSynth != null)
            {
                if (segments.Count > 0)
                {
                    SweepSegmentInfo firstSegment = segments[0];
                    
                    // The full-sweep setup is skipped for a synthesizer that gates with SSM and
                    // lacks the Crusher part, unless the first segment carries hardware list-sweep
                    // points. In that skipped case, SetupSweep initializes the synthesizer one
                    // segment at a time instead.
                    if (!(activeSynth.GateMethod == GateMethod.SSM &&
                          !activeSynth.Requires.Contains("Crusher")) ||
                        (firstSegment.HWAccListSweep != null && firstSegment.HWAccListSweep.Count > 0))
                    {
                        // When an analog demodulation control is bound, initialization is also
                        // skipped while demodulation is on and not synchronized.
                        if (m_ToronadoAnalogDemodControl == null ||
                           (!m_ToronadoAnalogDemodControl.GetDemodStatus() || m_ToronadoAnalogDemodControl.ADemodSync))
                           activeSynth.InitializeFullSweep(segments);
                    }
                }
            }
            else
            {
                ReportMissingHardware("SignalPathRole.InitializeFullSweep()", "Synthesizer");
            }

            if ((m_Preselector != null))
            {
                m_Preselector.InitializeFullSweep(segments);
            }
            else
            {
                ReportMissingHardware("SignalPathRole.InitializeFullSweep()", "Preselector");
            }

            // The tracking generator is initialized only when both the role's TG information and
            // the generator itself report the TG as on.
            if (InternalTGInformation.InternalTGState)
            {
                if (m_TrackingGeneratorLite != null)
                {
                    if (m_TrackingGeneratorLite.InternalTGState)
                    {
                        m_TrackingGeneratorLite.InitializeFullSweep(segments);
                    }
                }
            }

            // for RFPreselector
            if  ((m_RfPreselector != null)
                && (m_RfPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.OutBuildEstimationPath)
                && (m_RfPreselector.RFPreselUIState == true))
            {
                // Only when the RF preselector is routed through its estimation path and enabled
                // in the UI, matching the test PreviewFullSweep uses before previewing it.
                m_RfPreselector.InitializeFullSweep(segments);
            }

            if (m_NoiseSourceControl != null)
            {
                // The noise source settles according to the first segment's start frequency, so
                // the list must not be empty here.
                m_NoiseSourceControl.SettleAdditionalBasedOnFreq(segments[0].StartFreq);
            }
            CallStackTimer.StopSegment("SignalPathRole::InitializeFullSweep");
        }

        public PelraRel.Physics.SignalInput SignalPathInput
        {
            get { return m_signalInput; }
            set { m_signalInput = value; }
        }

        /// <summary>
        /// Given the setting returns the IF frequencies of each segment.
        /// </summary>
        /// <param name="parameters">The preview sweep parameters.</param>
        public List<Tuple<MixFreqBandRouteSelectEnum, BandBreakInfo>> PredictBandBreaks(PreviewSweepParameters parameters)
        {
            List<Tuple<MixFreqBandRouteSelectEnum, BandBreakInfo>> bands = new List<Tuple<MixFreqBandRouteSelectEnum, BandBreakInfo>>();

            lock (m_PreviewFullSweepLock)
            {
                // Only prediction requests are accepted, so GetSynthesizer below returns one of
                // the preview-settings synthesizers whose settings this method then rewrites.
                if (!parameters.PredictSettings)
                {
                    throw new ArgumentException("PredictSettings must be true");
                }

                Synthesizer activeSynth = GetSynthesizer(parameters);

                PrepareSynthesizer(activeSynth, m_PreviewSettingsRfPreselector, parameters);
                // The synthesizer's first IF is set from the request's IF type before the band
                // breaks are computed.
                activeSynth.CurrentIFreq = MapIfTypeToFirstIfFrequency(parameters.IFType);

                // Prepare the TG by setting up characteristics.
                PrepareTG(activeSynth);

                // If DDS synth, let it know if in hyrax band
                if (activeSynth is DDSSynthesizer)
                {
                    if (parameters.InputSelection == PelraRel.Physics.SignalInput.HW_Upconverter_Input)
                    {
                        ((DDSSynthesizer)activeSynth).HyraxBand = true;
                    }
                    else
                    {
                        ((DDSSynthesizer)activeSynth).HyraxBand = false;
                    }
                }

                // Predicted segments
                var bandBreaks = ComputeBandBreaks(parameters);
                // Each break's LO band is mapped to a harmonic band and then to a front-end mixing
                // band. The pair of mixing band and the synthesizer's BandBreakInfo for that LO
                // band is added once. Breaks sharing an LO band look up the same BandBreakInfo, so
                // Tuple equality collapses them into one entry.
                Dictionary<int, BandBreakInfo> segments = activeSynth.BandBreaks;

                foreach (var bandBreak in bandBreaks)
                {
                    MixFreqBandRouteSelectEnum bandCode = m_FrontEndSignalRoute.GetMixFreqBandRoute(activeSynth.MapLOBandToHarmonicBand(bandBreak.LOBand));

                    var band = new Tuple<MixFreqBandRouteSelectEnum, BandBreakInfo>(bandCode, segments[bandBreak.LOBand]);
                    if (!bands.Contains(band))
                    {
                        bands.Add(band);
                    }
                }
            }
            return bands;
        }

        /// <summary>
        /// Generates preview sweep segments.
        /// </summary>
        /// <param name="parameters">The preview sweep parameters.</param>
        public IList<SweepSegmentInfo> PreviewFullSweep(PreviewSweepParameters parameters)
        {
            // The list is returned empty when a range check fails or an abort is requested.
            // Otherwise it holds one entry per band portion of the sweep, followed by any TG
            // amplitude clones and extra software-preselection segments.
            List<SweepSegmentInfo> segments = new List<SweepSegmentInfo>();

            // The whole computation runs under the preview lock because it changes shared
            // synthesizer, preselector and software-preselection settings. PredictBandBreaks takes
            // the same lock.
            lock (m_PreviewFullSweepLock)
            {
                // EMI timing inputs. A non-zero filter precharge time makes segments start earlier
                // by a whole number of buckets, turns on the EMI detector fields and pads the
                // bucket counts.
                double   emiFPT = parameters.EMIFilterPrechargeTime;
                double   emiEDT = parameters.EMIEffectiveDelayTime;
                int      emiDF  = parameters.EMIDecimationFactor;
                int      nTotalBucketsForFPTEDT = 0;
                double   totalFPTEDT = 0.0;
                int      nBucketsSoFar = 0;

                // The software preselection request gets this role's policy and starts with no
                // re-evaluation pending. Segmenting sets SweepEvaluationRequired when it shortens
                // a segment that would otherwise have finished the sweep.
                parameters.SoftwarePreselection.Policy = m_SoftwarePreselectionPolicy;
                parameters.SoftwarePreselection.SweepEvaluationRequired = false;

                // Bucket width is the spacing of bucket centers. For example, 1 to 2 GHz with 1001
                // buckets gives 1E9 / 1000 = 1 MHz. A single bucket takes the whole span as its
                // width, and a zero span gives zero width.
                double span = parameters.StopBucketFreq - parameters.StartBucketFreq;
                double bucketWidth = 0.0;
                if (parameters.NBuckets > 1)
                {
                    bucketWidth = span / (parameters.NBuckets - 1);
                }
                else
                {
                    bucketWidth = span;
                }
                // The request's LO mode becomes the role's user LO mode, which SaveRoleState later
                // captures.
                UserLOMode = parameters.LOMode;

                FESignalRoute feSignalRoute = m_FrontEndSignalRoute;
                Synthesizer activeSynth;
                Preselector preselector = m_Preselector;
                RFPreselector rfPreselector = m_RfPreselector;

                // GetSynthesizer picks preview or live, swept or direct, from the request's
                // PredictSettings and IF type. PrepareSynthesizer and PrepareTG then load the
                // request into it before any band math.
                activeSynth = GetSynthesizer(parameters);

                PrepareSynthesizer(activeSynth, rfPreselector, parameters);

                // Prepare the TG by setting up characteristics.
                PrepareTG(activeSynth);


                bool accurateMode;
                // Bucket counts that leave remainder 3 when divided by 4 start with accurate mode
                // off; 1003 buckets give false and 1001 give true. accurateMode then seeds each
                // segment's FirstBucketOdd flag.
                if (3 == parameters.NBuckets % 4)
                {
                    // force the 1st attempt with the NBuckets not divisible by 4 
                    // to use SSM even though the accMode is specified.
                    accurateMode = false;
                }
                else
                {
                    accurateMode = true;
                }

                if ((preselector != null) || (activeSynth != null) || (feSignalRoute != null))
                {
                    // The request's software preselection config is attached to the synthesizer
                    // before the band table is computed.
                    activeSynth.SoftwarePreselection = parameters.SoftwarePreselection;

                    // If DDS synth, let it know if in hyrax band
                    if (activeSynth is DDSSynthesizer)
                    {
                        // A DDS synthesizer is told whether the hardware upconverter input is in
                        // use. With the VW front-end route bound, this hyrax-band flag also makes
                        // the band loop below use list-sweep handling.
                        if (parameters.InputSelection == PelraRel.Physics.SignalInput.HW_Upconverter_Input)
                        {
                            ((DDSSynthesizer)activeSynth).HyraxBand = true;
                        }
                        else
                        {
                            ((DDSSynthesizer)activeSynth).HyraxBand = false;
                        }
                    }

                    // The table holds band-break frequencies with their LO bands, and each pair of
                    // consecutive entries bounds one band. Its minimum and maximum are the limits
                    // for the range checks below.
                    BandBreakTable bandBreaks = ComputeBandBreaks(parameters);

                    double meshMaxFreq = bandBreaks.MaxFreq;
                    double meshMinFreq = bandBreaks.MinFreq;
                    double startFreq;
                    double stopFreq;

                    double dTotalSpan = parameters.StopBucketFreq - parameters.StartBucketFreq;
                    // Sweep rate in Hz per second across the whole request; for example, 1 GHz in
                    // 0.5 s is 2E9 Hz/s. A zero span gives a rate of zero, which later steps test
                    // for.
                    double dSweepRate = dTotalSpan / parameters.SweepTime;

                    if (parameters.NBuckets > 1)
                    {
                        // With more than one bucket, the sweep edges lie half a bucket outside the
                        // first and last bucket centers. For example, 1 to 2 GHz with 1 MHz
                        // buckets sweeps 999.5 MHz to 2000.5 MHz.
                        stopFreq = parameters.StopBucketFreq + (bucketWidth / 2.0);
                        startFreq = parameters.StartBucketFreq - (bucketWidth / 2.0);
                    }
                    else
                    {
                        stopFreq = parameters.StopBucketFreq;
                        startFreq = parameters.StartBucketFreq;
                    }

                    // bandLock is true when the LO band is automatic in both the request and the
                    // stored configuration, that is, -1 in each. The range checks apply only then.
                    bool bandLock = (parameters.LOBandLock == -1);

                    if (m_SignalPathConfiguration != null)
                    {
                        bandLock = bandLock && 
                                   m_SignalPathConfiguration.BandLockSetting == -1; // or the setting would be AUTO.
                    }


                    // The range checks also require no external mixing and a non-null but empty
                    // hardware list; a null list skips them. The stop may exceed the table's top
                    // by up to one bucket width before it is rejected.
                    if (bandLock && !activeSynth.ExternalMixingEnabled && parameters.HWAccListSweep != null && parameters.HWAccListSweep.Length == 0)
                    {
                        if (parameters.StopBucketFreq > meshMaxFreq + bucketWidth)
                        {
                            HadsErrorBuilder.Instance.insertError(ReportEnumType.PE_INVALID_PARAMETER,
                                "Stop frequency above maximum frequency of RF/LO band table");
                            // A failed range check records a parameter error and returns the empty
                            // list before anything is pushed to the preselector or front end.
                            return segments;
                        }

                        if (parameters.StartBucketFreq < meshMinFreq)
                        {
                            HadsErrorBuilder.Instance.insertError(ReportEnumType.PE_INVALID_PARAMETER,
                                "Start frequency below minimum frequency of RF/LO band table");
                            return segments;
                        }
                    }

                    if (parameters.HWAccListSweep != null && parameters.HWAccListSweep.Length > 0)
                    {
                        // Hardware-accelerated list sweeps are grouped per band by
                        // PreviewHWAccListSweep instead of the span segmenting below; the later
                        // steps then run on those groups.
                        PreviewHWAccListSweep(segments, activeSynth, bandBreaks, parameters, dSweepRate, feSignalRoute, bucketWidth);
                    }
                    else
                    {
                        // State carried across bands: bucketCount counts buckets already placed,
                        // and segmentIndex numbers the emitted segments. dRequestedStartFreq is
                        // where the next segment begins, and stopCalculation ends the band loop
                        // once every bucket is placed.
                        int bucketCount = 0;
                        int segmentIndex = 0;
                        bool stopCalculation = false;
                        // Stays false until the band holding the sweep start is reached. Once set
                        // it stays true, so every later band is segmented as well.
                        bool hyraxBand_HighNB_Enabled = false;
                        
                        double dPrevSegmentLastBucketFreq = 0.0;
                        double dRequestedStartFreq = parameters.StartBucketFreq;

                        IEnumerator<BandBreakTable.BandBreakEntry> bandBreakEnumerator = bandBreaks.GetEnumerator();
                        while (bandBreakEnumerator.MoveNext())
                        {
                            BandBreakTable.BandBreakEntry bandBreak = bandBreakEnumerator.Current;

                            // The last table entry only closes the band before it, so it never
                            // starts a segment.
                            if (stopCalculation || bandBreak.IsLast())
                            {
                                break;
                            }

                            BandBreakTable.BandBreakEntry nextBandBreak = bandBreak.NextBreak;

                            // Merge any sub-breaks
                            while (MergeSubBands(bandBreak, nextBandBreak) == true)
                            {
                                // Merging also advances the outer enumerator, so an absorbed break
                                // is not visited again as its own band. nextBandBreak moves
                                // forward until merging stops or the table ends.
                                bandBreakEnumerator.MoveNext();
                                if (!nextBandBreak.IsLast())
                                {
                                    nextBandBreak = nextBandBreak.NextBreak;
                                }
                                else
                                {
                                    break;
                                }
                            }

                            bool listSweep = false;
                            // listSweep is true only for a DDS synthesizer on the hyrax band with
                            // the VW front-end route bound.
                            if (activeSynth is DDSSynthesizer)
                            {
                                if (m_vwFrontEndRoute != null)
                                {
                                    listSweep = ((DDSSynthesizer)activeSynth).HyraxBand;
                                }
                            }

                            bool preemptiveSegmentation = true;


                            // This loop normally runs once per band. Software preselection sets
                            // preemptiveSegmentation when it shortens a segment, and the same band
                            // is then segmented again from where the shortened segment stopped.
                            while (preemptiveSegmentation == true)
                            {
                                preemptiveSegmentation = false;

                                double freqStart = bandBreak.Frequency;
                                double freqEnd = nextBandBreak.Frequency;

                                // An abort request during planning discards everything built so
                                // far and returns a new empty list.
                                if (parameters.AbortHandler != null)
                                {
                                    if (parameters.AbortHandler.abortRequested())
                                    {
                                        return new List<SweepSegmentInfo>();
                                    }
                                }

                                // currentSegBand uses the LO sub-band mapping. The band codes used
                                // for routing and preamp rules below use MapLOBandToHarmonicBand
                                // instead.
                                MixFreqBandRouteSelectEnum currentSegBand = feSignalRoute.GetMixFreqBandRoute(
                                    activeSynth.MapLoSubBandToHarmonicBand(bandBreak.LOBand));

                                // Enable bandlock at start of highband when preselector track feature enables.
                                if (listSweep &&
                                    activeSynth.BandLock != -1 &&
                                    ((currentSegBand == MixFreqBandRouteSelectEnum.UWBand7) ||
                                     (currentSegBand == MixFreqBandRouteSelectEnum.UWBand8)))
                                {
                                    // In the hyrax high bands with a band lock, segmenting starts
                                    // only in the locked band. It also needs the request's start
                                    // to lie below this band's end, a zero span exactly at the
                                    // end, or this to be the last real band.
                                    if (!hyraxBand_HighNB_Enabled)
                                    {
                                        if ((((parameters.StartBucketFreq < freqEnd) ||
                                              ((parameters.StartBucketFreq == freqEnd) &&
                                               (parameters.StopBucketFreq == freqEnd))) ||
                                             bandBreak.IsSecondLast()))
                                        {
                                            if ((int)currentSegBand == activeSynth.BandLock)
                                            {
                                                hyraxBand_HighNB_Enabled = true;
                                            }
                                        }
                                    }
                                }
                                else // NON-Hyrax or listSweep disabled.
                                {

                                    // In every other case, segmenting starts at the band that
                                    // contains the request's start, by the same test. With the
                                    // low-band bypass switch on, RFBand0 never starts it, so the
                                    // first higher band takes the start.
                                    MixFreqBandRouteSelectEnum bandCode = feSignalRoute.GetMixFreqBandRoute(activeSynth.MapLOBandToHarmonicBand(bandBreak.LOBand));

                                    double vbwStart = parameters.StartBucketFreq;
                                    double vbwStop = parameters.StopBucketFreq;

                                    if (hyraxBand_HighNB_Enabled == false &&
                                        (((vbwStart < freqEnd) || ((vbwStart == freqEnd) && (vbwStop == freqEnd))) || bandBreak.IsSecondLast()))
                                    {
                                        if (parameters.LowBandSwitchBypassEnabled)
                                        {
                                            if (bandCode > MixFreqBandRouteSelectEnum.RFBand0)
                                            {
                                                hyraxBand_HighNB_Enabled = true;
                                            }
                                        }
                                        else // Include the Low Band segment
                                        {
                                            hyraxBand_HighNB_Enabled = true;
                                        }
                                    }
                                }

                                // Segment the bands.

                                if (hyraxBand_HighNB_Enabled == true)
                                {
                                    SweepSegmentInfo segmentInfo = new SweepSegmentInfo();

                                    double dFirstBucketFreq;

                                    // The first segment starts at the sweep's lower edge. Later
                                    // ones continue from the previous segment's requested stop, so
                                    // consecutive segments share their boundary frequency.
                                    if (segmentIndex == 0)
                                    {
                                        dFirstBucketFreq = startFreq;

                                        segmentInfo.RequestedStartFreq = dFirstBucketFreq;

                                        // Without EMI precharge, the hardware start equals the
                                        // requested start.
                                        if (emiFPT == 0.0)
                                        {
                                            segmentInfo.StartFreq = dFirstBucketFreq;
                                        }
                                        else
                                        {
                                            // With EMI precharge, the hardware start moves down by
                                            // the precharge time expressed in whole buckets. For
                                            // example, 2.5 ms at 1E9 Hz/s over 1 MHz buckets is
                                            // 2.5 buckets, rounded up to 3, so the segment starts
                                            // 3 MHz early while the detector still starts at the
                                            // requested frequency.
                                            nTotalBucketsForFPTEDT = (int)Math.Ceiling((emiFPT * dSweepRate) / bucketWidth);
                                            totalFPTEDT = nTotalBucketsForFPTEDT * bucketWidth;

                                            // turn on EMI control bits
                                            segmentInfo.EMIDetector = true;

                                            // recalculate actual start freq for sweep segment
                                            segmentInfo.EMIDetectorStart = dFirstBucketFreq;
                                            segmentInfo.StartFreq = dFirstBucketFreq - totalFPTEDT;
                                        }
                                        // The first segment's odd-bucket flag is the accurate-mode
                                        // choice made from the bucket count.
                                        segmentInfo.FirstBucketOdd = accurateMode;
                                    }
                                    else
                                    {
                                        dFirstBucketFreq = dRequestedStartFreq;

                                        segmentInfo.RequestedStartFreq = dFirstBucketFreq;

                                        if (emiFPT == 0.0)
                                        {
                                            segmentInfo.StartFreq = dFirstBucketFreq;
                                        }
                                        else
                                        {
                                            nTotalBucketsForFPTEDT = (int)Math.Ceiling((emiFPT * dSweepRate) / bucketWidth);
                                            totalFPTEDT = nTotalBucketsForFPTEDT * bucketWidth;

                                            // turn on EMI control bits
                                            segmentInfo.EMIDetector = true;

                                            // recalculate actual start freq for sweep segment
                                            segmentInfo.EMIDetectorStart = segmentInfo.RequestedStartFreq;
                                            segmentInfo.StartFreq = dRequestedStartFreq - totalFPTEDT;
                                        }
                                        // Alternate accurate/inacurate to force both types in segment
                                        if (((bucketCount % 2) == 0))
                                        {
                                            // An even count of buckets already placed keeps the
                                            // accurate-mode choice, and an odd count inverts it;
                                            // after 997 buckets the flag is the opposite of
                                            // accurateMode.
                                            segmentInfo.FirstBucketOdd = accurateMode;
                                        }
                                        else
                                        {
                                            segmentInfo.FirstBucketOdd = !accurateMode;
                                        }
                                    }

                                    // When the signal segmentation is performed in the middle of the segment, both the bandbreaks 
                                    // to the left and the right of the segmentation frequency need to be the same value so the 
                                    // start/stop frequency calculations work out properly.
                                    if (startFreq < freqStart)
                                    {
                                        bandBreak.Frequency = segmentInfo.RequestedStartFreq;
                                    }

                                    double bwPlotEndMinusBucketForRate = 0.0;
                                    bool specialCase = false;
                                    // With the low-band preamp and EMI decimation above 1, the fit
                                    // test uses the top edge pulled in by half of DF buckets. For
                                    // example, a 30 MHz stop with 10 kHz buckets and DF 4 gives
                                    // 30.005 MHz minus 20 kHz, that is 29.985 MHz.
                                    if ((parameters.LowBandPreamp) && (parameters.EMIDecimationFactor > 1))
                                    {
                                        bwPlotEndMinusBucketForRate = parameters.StopBucketFreq + bucketWidth / 2.0;
                                        // The subtraction cancels, so EMIAdjustment equals
                                        // bucketWidth times the decimation factor.
                                        double EMIAdjustment = bwPlotEndMinusBucketForRate - (bwPlotEndMinusBucketForRate - bucketWidth * parameters.EMIDecimationFactor);
                                        bwPlotEndMinusBucketForRate -= (EMIAdjustment / 2.0);
                                       
                                        specialCase = true;
                                    }

                                    // Can the whole sweep fit in the band, if yes do not segment further.
                                    if ((parameters.StopBucketFreq <= freqEnd) ||
                                       (specialCase == true && bwPlotEndMinusBucketForRate <= freqEnd))
                                    {
                                        // The rest of the sweep fits in this band, so this segment
                                        // takes every remaining bucket unless software
                                        // preselection limits it.
                                        int bucketsLeft = parameters.NBuckets - bucketCount;

                                        // Perform Preselector software preselection adjustment
                                        if (parameters.SoftwarePreselection != null)
                                        {
                                            segmentInfo.MixFreqBandRoute = feSignalRoute.GetMixFreqBandRoute(activeSynth.MapLOBandToHarmonicBand(bandBreak.LOBand));

                                            // When software preselection allows fewer buckets than
                                            // remain, the segment is cut to that count and the
                                            // request is flagged for re-evaluation. The band loop
                                            // then runs again for the remainder.
                                            int preSelLimitBuckets = parameters.SoftwarePreselection.LimitBuckets(segmentInfo, bucketsLeft);
                                            if (preSelLimitBuckets != bucketsLeft)
                                            {
                                                parameters.SoftwarePreselection.SweepEvaluationRequired = true;
                                                bucketsLeft = preSelLimitBuckets;
                                                preemptiveSegmentation = true;
                                            }
                                        }

                                        // Stops are start plus bucket count times width; for
                                        // example, 500 buckets of 1 MHz from 1.2 GHz stop at 1.7
                                        // GHz. With zero buckets requested, the sweep's upper edge
                                        // is used.
                                        if (parameters.NBuckets > 0)
                                        {
                                            segmentInfo.StopFreq = segmentInfo.StartFreq +
                                                                   (bucketsLeft*bucketWidth);
                                            segmentInfo.RequestedStopFreq = segmentInfo.RequestedStartFreq +
                                                                            (bucketsLeft*bucketWidth);
                                        }
                                        else
                                        {
                                            segmentInfo.StopFreq = stopFreq;
                                            segmentInfo.RequestedStopFreq = stopFreq;
                                        }

                                        // Last bucket
                                        if ((bucketsLeft + bucketCount) >= parameters.NBuckets)
                                        {
                                            stopCalculation = true;
                                        }

                                        // ApplyEMITrueSpan recomputes the bucket count and stops
                                        // from the span. Without precharge, fewer than one bucket
                                        // or under 1 Hz of span returns false. The segment is then
                                        // not emitted, although its bucket count is still added to
                                        // bucketCount.
                                        if (ApplyEMITrueSpan(parameters, segmentInfo,
                                                           bucketWidth, dSweepRate, 
                                                           nBucketsSoFar, bucketCount,
                                                           emiFPT, emiDF, emiEDT, bucketsLeft) == false)
                                        {
                                            // Have bucket count corresond to requesting buckets for segment.
                                            bucketCount += segmentInfo.NBuckets;
                                            continue;
                                        }

                                        bucketCount += segmentInfo.NBuckets;

                                        // If the requested stop ran past the band end, the next
                                        // break moves up to it, so the following band starts where
                                        // this segment ends.
                                        if (segmentInfo.RequestedStopFreq > freqEnd)
                                        {
                                            // Notice this part is different from the requested start freq adjustment as we have just one bandbreak for the left side of the segment.
                                            bandBreakEnumerator.Current.NextBreak.Frequency = segmentInfo.RequestedStopFreq;
                                        }
                                    }
                                    else
                                    {
                                        // Bandbreak touched in LSR so that the startfreq and FPT are set up
                                        // this bandbreak evaluation is extensive, set dirty and perform at final stage.
                                        double deltaFreq1 = freqEnd - segmentInfo.RequestedStartFreq;

                                        // Number of buckets that fits in band
                                        int nBucketsForSegment = parameters.NBuckets;

                                        // Otherwise only the buckets that fit before the band end
                                        // are taken; for example, 349 MHz left with 1 MHz buckets
                                        // gives 349. With a zero bucket width, the count stays at
                                        // the full request.
                                        if (bucketWidth != 0.0)
                                        {
                                            double numBuckets = (Math.Floor((deltaFreq1)/bucketWidth));

                                            if ((emiDF == 1) || CalSourceTgState)
                                            {
                                                nBucketsForSegment = (int)numBuckets;
                                            }
                                            else
                                            {
                                                // With EMI decimation, the count becomes a multiple
                                                // of the decimation factor if that multiple ends
                                                // between 100 MHz below and 25 MHz above the band
                                                // end. For example, 349 buckets with DF 4 round to
                                                // 87 groups, or 348 buckets, ending 1 MHz before the
                                                // break, so 348 is used.
                                                int deltaBucketsToNextSetPoint = (int)(Math.Round((numBuckets)/emiDF));

                                                double bandBreakHighEdge = freqEnd + 25E6; // 25 MHz beyond end of band
                                                double bandBreakLowEdge = freqEnd - 100E6; // 100 MHz before end of band

                                                double testFreq = segmentInfo.RequestedStartFreq +
                                                                  (deltaBucketsToNextSetPoint*emiDF*bucketWidth);

                                                if ((testFreq >= bandBreakLowEdge) && (testFreq <= bandBreakHighEdge))
                                                {
                                                    nBucketsForSegment = deltaBucketsToNextSetPoint*emiDF;
                                                }
                                                else
                                                {
                                                    nBucketsForSegment = (int)numBuckets;
                                                }
                                            }
                                        }

                                        // Does rset of sweep fit within this band?
                                        if (parameters.NBuckets == (bucketCount + nBucketsForSegment))
                                        {
                                            stopCalculation = true; // yes exit while loop after adjusting start/stop freqs
                                        }

                                        // With the calibration-source TG, a segment keeps at least
                                        // one bucket.
                                        if (CalSourceTgState)
                                        {
                                            if (nBucketsForSegment < 1)
                                            {
                                                nBucketsForSegment = 1;
                                            }
                                        }
                                        else if (!parameters.RFPreselStepMode &&
                                                 !InternalTGInformation.InternalTGState)
                                        {
                                            // Outside RF-preselector step mode and the internal
                                            // TG, no segment except the last may leave fewer than
                                            // four buckets behind or hold fewer than four. For
                                            // example, with 1001 requested, none placed and 999
                                            // fitting, the segment shrinks to 997 so four remain;
                                            // a segment of 2 grows to 4.
                                            if (((parameters.NBuckets - bucketCount - nBucketsForSegment) < 4) &&
                                                !stopCalculation)
                                            {
                                                nBucketsForSegment = nBucketsForSegment -
                                                                     (4 -
                                                                      (parameters.NBuckets - bucketCount -
                                                                       nBucketsForSegment));
                                            }
                                            else if ((nBucketsForSegment < 4) && !stopCalculation)
                                            {
                                                nBucketsForSegment = 4;
                                            }

                                            if (nBucketsForSegment < 1)
                                            {
                                                // A count below one after that adjustment ends this
                                                // band without emitting a segment.
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            if (nBucketsForSegment < 1)
                                            {
                                                // In step or TG mode, an empty segment is skipped.
                                                // preemptiveSegmentation is still false here, so
                                                // continue leaves the band.
                                                continue;
                                            }
                                        }

                                        // Perform Preselector software preselection adjustment
                                        if (parameters.SoftwarePreselection != null)
                                        {
                                            // Software preselection may cut the segment further.
                                            // The band is then segmented again from where the cut
                                            // segment stops, and the band end stays where it is.
                                            segmentInfo.MixFreqBandRoute = feSignalRoute.GetMixFreqBandRoute(activeSynth.MapLOBandToHarmonicBand(bandBreak.LOBand));
                                            int preSelLimitBuckets = parameters.SoftwarePreselection.LimitBuckets(segmentInfo, nBucketsForSegment);
                                            if (preSelLimitBuckets != nBucketsForSegment)
                                            {
                                                nBucketsForSegment = preSelLimitBuckets;
                                                preemptiveSegmentation = true;
                                            }
                                        }
                                        // NBucketsSoFar records where this segment's buckets start
                                        // within the whole sweep, before this segment's count is
                                        // added.
                                        segmentInfo.NBucketsSoFar = bucketCount;
                                        bucketCount += nBucketsForSegment;
                                        segmentInfo.RequestedNBuckets = nBucketsForSegment;

                                        // Sets the stops and bucket count, with EMI settling
                                        // buckets added when a precharge time is given.
                                        ApplyEMIAdjustment(segmentInfo,
                                                          emiFPT, nBucketsForSegment,
                                                          bucketWidth, dSweepRate, nTotalBucketsForFPTEDT,
                                                          emiEDT, emiDF);

                                        // Band break at end of band cannot be changed if doing resegmentation
                                        if (preemptiveSegmentation == false) 
                                        {
                                            // The next break moves to this segment's requested
                                            // stop, so the following band starts exactly where
                                            // this one ends.
                                            bandBreakEnumerator.Current.NextBreak.Frequency = segmentInfo.RequestedStopFreq;
                                        }
                                    }

                                    // The boundary is carried into the next segment as its
                                    // requested start.
                                    dRequestedStartFreq = segmentInfo.RequestedStopFreq;
                                    dPrevSegmentLastBucketFreq = segmentInfo.StopFreq;

                                    // nSegmentTotalBuckets holds the segment's hardware span in
                                    // Hz. Dividing it by the rate gives the segment's time; for
                                    // example, 200 MHz at 2E9 Hz/s is 0.1 s. A zero overall span
                                    // keeps the full sweep time, since the rate is then zero.
                                    double nSegmentTotalBuckets = segmentInfo.StopFreq - segmentInfo.StartFreq;

                                    if (span == 0.0)
                                    {
                                        segmentInfo.SweepTime = parameters.SweepTime;
                                    }
                                    else
                                    {
                                        segmentInfo.SweepTime = nSegmentTotalBuckets / dSweepRate;
                                    }
                                    // Index is taken before the increment, so emitted segments are
                                    // numbered 0, 1, 2 in order. SegmentCount is the number of
                                    // table entries, not of segments.
                                    segmentInfo.Index = segmentIndex++;
                                    segmentInfo.LOMode = parameters.LOMode;
                                    segmentInfo.LODitherOn = parameters.LODitherOn;
                                    segmentInfo.IQPairs = parameters.IQPairs;
                                    segmentInfo.SegmentCount = bandBreaks.Count;

                                    // The band-break index comes from the synthesizer unless the
                                    // internal TG is on, in which case the LO band is used as is.
                                    // The mixing band route and both LO multipliers are then
                                    // derived from that index.
                                    AdjustBandbreakForTG(activeSynth, segmentInfo, bandBreak.LOBand);

                                    segmentInfo.MixFreqBandRoute = feSignalRoute.GetMixFreqBandRoute(
                                        activeSynth.MapLOBandToHarmonicBand(segmentInfo.BandBreakIndex));

                                    segmentInfo.FirstLOMultiplier =
                                        activeSynth.GetFirstLOMultiplierSetting(segmentInfo.BandBreakIndex);
                                    segmentInfo.VDubbyMultiplier =
                                        activeSynth.GetVDubbyaMultiplierSetting(segmentInfo.BandBreakIndex);

                                    segmentInfo.VWBandStepGain = parameters.VWIFStepGain;
                                    segmentInfo.WidebandIFOut = parameters.WidebandIFOut;
                                    segmentInfo.ImageShiftType = parameters.ImageShiftType;
                                    segmentInfo.SoftwarePreselectionBandwidth = MapSWPreselectionBandwidth(parameters.SoftwarePreselectedBandwidth);

                                    // Outside the hyrax band, a COMB_MOD image shift is reset to
                                    // no shift.
                                    if (!segmentInfo.IsHyraxBand())  // we can use Comb harmonick Synth point.
                                    {
                                        if(segmentInfo.ImageShiftType == ImageShiftFrequency.COMB_MOD)
                                        {
                                            segmentInfo.ImageShiftType = ImageShiftFrequency.NO_SHIFT;
                                        }
                                    }

                                    segmentInfo.GateLengthSecs = parameters.GateDurationInSecs;
                                    segmentInfo.PreAmpModeSetting = parameters.PreampSetting;
                                    // A break without a sub-band (-1) takes the next break's
                                    // sub-band for the input attenuator and has no next band.
                                    // Otherwise the next break's sub-band, or -1 at the end of the
                                    // table, is recorded as the next band.
                                    if (bandBreak.SubBand == -1)
                                    {
                                        segmentInfo.VWInputAttenuatorBand = bandBreak.NextBreak.SubBand;
                                        segmentInfo.VWInputAttenuatorNextBand = -1;
                                    }
                                    else
                                    {
                                        segmentInfo.VWInputAttenuatorBand = bandBreak.SubBand;
                                        if (nextBandBreak != null)
                                        {
                                            segmentInfo.VWInputAttenuatorNextBand = nextBandBreak.SubBand;
                                        }
                                        else
                                        {
                                            segmentInfo.VWInputAttenuatorNextBand = -1;
                                        }
                                    }

                                    // for wideband
                                    if (parameters.PreampSetting.LowNoiseEnabled)
                                    {
                                        segmentInfo.LowNoisePreAmpState = true;
                                    }
                                    else
                                    {
                                        segmentInfo.LowNoisePreAmpState = false;
                                    }

                                    // The ultra broadband preamp cannot be used in the low band.
                                    if ((segmentInfo.PreAmpModeSetting.Mode == PreAmpMode.UltraBroadband) &&
                                        (segmentInfo.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0))
                                    {
                                        segmentInfo.PreAmpModeSetting = new PreampSetting(PreAmpMode.High);
                                    }

                                    // A high-band preamp falls back to None in bands without the
                                    // installed option, except while aligning. A Low request falls
                                    // back to None outside the low band, UWBand1 and the invalid
                                    // band.
                                    if ((segmentInfo.PreAmpModeSetting.HighBandPreampEnabled) &&
                                        (!EnablePreampByOption(segmentInfo.MixFreqBandRoute)))

                                    {
                                        segmentInfo.PreAmpModeSetting = new PreampSetting(PreAmpMode.None);
                                    }
                                    else if ((parameters.PreampSetting.Mode == PreAmpMode.Low) &&
                                        (segmentInfo.MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0) &&
                                        (segmentInfo.MixFreqBandRoute != MixFreqBandRouteSelectEnum.UWBand1) &&
                                        (segmentInfo.MixFreqBandRoute != MixFreqBandRouteSelectEnum.InvalidBand))
                                    {
                                        segmentInfo.PreAmpModeSetting = new PreampSetting(PreAmpMode.None);
                                    }

                                    // ApplyRFPreselectorAdjustment may then rewrite the preamp
                                    // choice for the RF preselector; the auto FE gain values are
                                    // copied as they are.
                                    ApplyRFPreselectorAdjustment(segmentInfo, rfPreselector);
                                    segmentInfo.AutoFEGainEnabled = AutoFEGainEnabled;
                                    segmentInfo.AutoFEGain = AutoFEGain;

                                    // TG fields are copied only when the internal TG is on.
                                    // Otherwise they stay as the new segment has them.
                                    if (InternalTGInformation.InternalTGState == true)
                                    {
                                        segmentInfo.InternalTGRFOn = InternalTGInformation.InternalTGRFOn;
                                        segmentInfo.InternalTGState = InternalTGInformation.InternalTGState;
                                        segmentInfo.InternalTGStartAmpl = InternalTGInformation.InternalTGStartAmpl;
                                        segmentInfo.InternalTGStopAmpl = InternalTGInformation.InternalTGStopAmpl;
                                        segmentInfo.InternalTGStartFreq = InternalTGInformation.InternalTGStartFreq;
                                        segmentInfo.InternalTGStopFreq = InternalTGInformation.InternalTGStopFreq;
                                    }


                                    // With IQ pairs and no wideband IF output, the IF type chooses
                                    // the path, and NB picks MediumIF only when the synthesizer's
                                    // first IF is exactly 750E6; unlisted IF types leave the path
                                    // as it was. Wideband IF output always uses FlexIfBw, and
                                    // other non-IQ requests use NarrowBand.
                                    if (parameters.IQPairs == true)
                                    {
                                        if (parameters.WidebandIFOut == false)
                                        {
                                            switch (parameters.IFType)
                                            {
                                                case IFTypes.FC21:
                                                case IFTypes.BC21:
                                                case IFTypes.NB_EX:
                                                    segmentInfo.IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.NarrowBand;
                                                    break;
                                                case IFTypes.WB:
                                                    segmentInfo.IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.WideBandDecEnabled;
                                                    break;
                                                case IFTypes.NB:
                                                    if (activeSynth.CurrentIFreq == 750E6)
                                                    {
                                                        segmentInfo.IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.MediumIF;
                                                    }
                                                    else
                                                    {
                                                        segmentInfo.IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.NarrowBand;
                                                    }
                                                    break;
                                                case IFTypes.WB_DD:
                                                    segmentInfo.IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.WideBandDecBypassed;
                                                    break;
                                                case IFTypes.FlexIFBW:
                                                    segmentInfo.IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.FlexIfBw;       
                                                    break;
                                            }
                                        }
                                        else
                                        {
                                            segmentInfo.IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.FlexIfBw;
                                        }
                                    }
                                    else
                                    {
                                        if (parameters.WidebandIFOut == false)
                                            segmentInfo.IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.NarrowBand;
                                        else
                                            segmentInfo.IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.FlexIfBw;
                                    }

                                    // Applies the software preselection's LO mode policy to the
                                    // finished segment before it is added.
                                    segmentInfo.ApplyLOModePolicy(parameters.SoftwarePreselection);

                                    // Zero Span Step Segment ?
                                    segmentInfo.ZeroSpanStepSegment = parameters.ZeroSpanStepSegment;

                                    segments.Add(segmentInfo);
                                }
                            }
                        }
                    }

                    // Handle The internal tracking generator sweep.
                    PreviewInternalTGSweep(segments, bandBreaks);

                    // After TG cloning, the list is rebuilt so that each software-preselected
                    // segment is followed by the extra segments the policy builds for it, remapped
                    // by the synthesizer. Index is renumbered across the whole new list.
                    List<SweepSegmentInfo> updatedsegments = new List<SweepSegmentInfo>();

                    int updatedBucketCount = 0;

                    parameters.SoftwarePreselection.Policy = m_SoftwarePreselectionPolicy;

                    for (int si = 0; si < segments.Count; si++)
                    {
                        SweepSegmentInfo segmentInfo = segments[si];
                        segmentInfo.Index = updatedBucketCount++;
                        updatedsegments.Add(segmentInfo);
                        if (parameters.SoftwarePreselection.SoftwarePreselectedSegment(segmentInfo))
                        {
                            foreach (SweepSegmentInfo sw_seg in parameters.SoftwarePreselection.BuildSoftwarePreselectionSegments(segmentInfo))
                            {
                                activeSynth.RemapSegment(sw_seg, bucketWidth);
                                sw_seg.Index = updatedBucketCount++;
                                updatedsegments.Add(sw_seg);
                            }
                        }
                    }

                    segments = updatedsegments;


                    try
                    {
                        if (activeSynth != null)
                        {
                            if (parameters.IQPairs == true)
                            {
                                // With IQ pairs on the WB_DD path and spur dodging or the best
                                // image setting, only the first segment is shifted by the custom
                                // image offset before the synthesizer previews it.
                                if ((parameters.DodgeSpurs || parameters.ImageShiftType == ImageShiftFrequency.BEST_SETTING) && (parameters.IFType == IFTypes.WB_DD))
                                {
                                    segments[0].StartFreq += parameters.ImageShiftCustom;
                                    segments[0].StopFreq += parameters.ImageShiftCustom;
                                }
                            }
                                
                            // The synthesizer's preview pass runs on the final list before bucket
                            // counts are renormalized and the other parts preview it.
                            activeSynth.PreviewFullSweep(segments, parameters.PredictSettings);
                        }
                    }
                    catch (Exception ex)
                    {
                        // If the sweeptime is zero, the actual sweep rate is calculated to 0 and an unexpected exception is raised.
                        if (parameters.SweepTime != 0.0) 
                        {
                            throw ex;
                        }
                            
                    }

                    // Renormalize with number of buckets taking into account 
                    // mesh run over in the last segment.
                    int nBucketsCounted = 0;

                    // It is a legacy implicit that the last mixing band has buckets run over.
                    int nLastBandIndex = segments.Count - 1;

                    // Without EMI precharge, the last non-retrace segment gets whatever buckets
                    // remain, so the total matches the request; 1001 requested with 600 counted
                    // before it gives 401. Retrace segments directly before it get the same count,
                    // and retrace segments never add to the total.
                    for(int nSegment = 0; nSegment < segments.Count; nSegment++)
                    {
                        SweepSegmentInfo segmentInfo = segments[nSegment];
                        // for the software preselection, one request of the user can generate extra segments with LO
                        // frequency changes only. In such cases the bucket numbers need not be fixed
                        if (segmentInfo.BucketRetraceSegment == true)
                        {
                            continue;
                        }

                        if (nSegment == nLastBandIndex && emiFPT == 0.0)
                        {
                            int nBucketsForSeg = parameters.NBuckets - nBucketsCounted;
                            segmentInfo.NBuckets = nBucketsForSeg;
                            segmentInfo.RequestedNBuckets = nBucketsForSeg;
                            nLastBandIndex--;

                            // for the software preselection, one request of the user can generate extra segments with LO
                            // frequency changes only. In such cases the bucket numbers need not be fixed
                            while (nLastBandIndex >= 0)
                            {
                                if (segments[nLastBandIndex].BucketRetraceSegment == false)
                                {
                                    break;
                                }
                                else
                                {
                                    segments[nLastBandIndex].NBuckets = nBucketsForSeg;
                                    segments[nLastBandIndex].RequestedNBuckets = nBucketsForSeg;
                                    nLastBandIndex--;
                                }
                            }
                        }
                       
                        nBucketsCounted += segmentInfo.NBuckets;
                    }

                    // Setup Preselector
                    if ((preselector != null) && (activeSynth != null) &&
                       (!(preselector is mmWaveYtf) ||
                      (parameters.InputSelection != SignalInput.HW_Upconverter_Input) || !(segments[0].IsHyraxBand())))
                    {
                        // Prepare external mixing SA700 switch settings
                        preselector.ExternalMixingBypass =
                            (PelraRel.Physics.SignalInput.ExternalMixing == m_SignalPathConfiguration.SignalInput);
                        // The preselector is skipped only for a mmWave YTF on the upconverter
                        // input whose first segment is on the hyrax band. Its external-mixing
                        // bypass follows the stored configuration's input, not the request's.
                        preselector.PreviewFullSweep(segments);
                        preselector.UserStartFrequency = activeSynth.UserStartCenterFreq;
                        preselector.UserStopFrequency = activeSynth.UserStopCenterFreq;
                    }


                    // preview settings for the FrontEndSignalRoute
                    if (feSignalRoute != null)
                    {
                        feSignalRoute.PreviewFullSweep(segments);
                    }

                    // Preview settings of the InternalTGSweep.
                    if (InternalTGInformation.InternalTGState)
                    {
                        if (m_TrackingGeneratorLite != null)
                        {
                            if (m_TrackingGeneratorLite.InternalTGState)
                            {
                                m_TrackingGeneratorLite.PreviewFullSweep(segments);
                            }
                        }
                    }

                    // RFPreselector settings for the InternalTGSweep.
                    if ((rfPreselector != null) &&
                        (rfPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.OutBuildEstimationPath) &&
                        (rfPreselector.RFPreselUIState == true))
                    {
                        // The RF preselector gets the list plus the request's start, span, IF
                        // type, resolution bandwidth and band lock. As in InitializeFullSweep,
                        // this happens only on its estimation path with the UI enabled.
                        rfPreselector.PreviewFullSweep(segments, parameters.StartBucketFreq, span, 
                                                      parameters.IFType,  parameters.ResBW,
                                                      parameters.RFPreselectorBandLock.EnumeratedValue);
                    }

                    // For a CW Internal TG sweep, create one segment per regime.
                    for (int si = 0; si < segments.Count; si++)
                    {
                        SweepSegmentInfo segmentInfo = segments[si];

                        if (segmentInfo.InternalTGState && segmentInfo.InternalTGRFOn &&
                            (segmentInfo.InternalTGStartFreq == segmentInfo.InternalTGStopFreq) &&
                            segmentInfo.InternalTGStartAmpl != segmentInfo.InternalTGStopAmpl)
                        {
                            // For a CW TG amplitude sweep (equal start and stop frequency,
                            // different amplitudes), each segment takes its bucket count and sweep
                            // time from its first TG segment.
                            InternalTGSegment tgSegment = (InternalTGSegment)segmentInfo.InternalTGSegments[0];
                            segmentInfo.NBuckets = tgSegment.InternalTGBuckets;
                            segmentInfo.RequestedNBuckets = tgSegment.InternalTGBuckets;
                            segmentInfo.SweepTime = tgSegment.InternalTGSweepTime;
                        }
                    }

                    {
                        SweepSegmentInfo firstSegment = segments[0];
                        // Remembered for SetupSweep: more than one segment, with list points in
                        // the first, means a list sweep split into several band groups.
                        m_HWAccListSweepWithPreselector = (segments.Count > 1)
                                                          && firstSegment.HWAccListSweep != null
                                                          && firstSegment.HWAccListSweep.Count > 0;
                    }
                }
                else
                {
                    segments = new List<SweepSegmentInfo>();
                }
            }

            return segments;
        }

        public Synthesizer GetActiveSynthesizer(SweepSegmentInfo segment)
        {
            // Picks the synthesizer from this one segment's LO data and records it as active for
            // Launch.
            Synthesizer synth = GetSynthesizer(new List<SweepSegmentInfo>() { segment });
            m_ActiveSynthesizer = synth;
            return m_ActiveSynthesizer;
        }

        private Synthesizer GetSynthesizer(PreviewSweepParameters parameter)
        {
            // PredictSettings chooses between the preview and live families, and DirectIF chooses
            // the direct member, giving four possible synthesizers.
            if (parameter.PredictSettings)
            {
                if (parameter.IFType == IFTypes.DirectIF)
                {
                    return m_PreviewDirectSynthesizer;
                }
                else
                {
                    return m_PreviewSettingsSweepSynthesizer;
                }
            }
            else
            {
                if (parameter.IFType == IFTypes.DirectIF)
                {
                    return m_DirectSynthesizer;
                }
                else
                {
                    return m_SweepSynthesizer;
                }
            }
        }

        private Synthesizer GetSynthesizer(IList<SweepSegmentInfo> segments, bool usePreview = false)
        {
            // An empty list yields the live sweep synthesizer, even when usePreview is set.
            // Otherwise only the first LO segment of the first segment decides between direct and
            // swept.
            if (segments.Count == 0)
            {
                return m_SweepSynthesizer;
            }

            if (segments[0].LOSegments.Count > 0)
            {
                if (segments[0].LOSegments[0] is DirectLODataAcqSegment)
                {
                    if (usePreview)
                    {
                        return m_PreviewDirectSynthesizer;
                    }
                    return m_DirectSynthesizer;
                }
            }
            if (usePreview)
            {
                return m_PreviewSettingsSweepSynthesizer;
            }
            return m_SweepSynthesizer;
        }

        private IList<Synthesizer> GetInactiveSynthesizers(Synthesizer activeSynthesizer, bool usePreview = false)
        {
            // Lists the synthesizers of the chosen family, preview or live, other than the active
            // one. SetupSweep calls SetActive(false) on each.
            List<Synthesizer> inactiveSynthesizers = new List<Synthesizer>();

            if (usePreview)
            {
                if (activeSynthesizer != m_PreviewSettingsSweepSynthesizer)
                {
                    inactiveSynthesizers.Add(m_PreviewSettingsSweepSynthesizer);
                }

                if (m_PreviewDirectSynthesizer != null && activeSynthesizer != m_PreviewDirectSynthesizer)
                {
                    inactiveSynthesizers.Add(m_PreviewDirectSynthesizer);
                }
            }
            else
            {
                if (activeSynthesizer != m_SweepSynthesizer)
                {
                    inactiveSynthesizers.Add(m_SweepSynthesizer);
                }

                if (m_DirectSynthesizer != null && activeSynthesizer != m_DirectSynthesizer)
                {
                    inactiveSynthesizers.Add(m_DirectSynthesizer);
                }

            }

            return inactiveSynthesizers;
        }

        private BandBreakTable ComputeBandBreaks(PreviewSweepParameters parameters)
        {
            Synthesizer activeSynth = GetSynthesizer(parameters);

            if (parameters.SoftwarePreselection != null)
            {
                parameters.SoftwarePreselection.ActiveSegment = null;
            }

            // Update IF Frequency Band Break information if the active IF type or the 
            // Wideband IF Output setting changed
            if (activeSynth.CurrentIFType != parameters.IFType)
            {
                // Changing the IF type or the wideband output marks the synthesizer's band table
                // stale, so the capability call below rebuilds it for the new setting.
                activeSynth.CurrentIFType = parameters.IFType;
                activeSynth.SetBandTableStale();
            }

            if (activeSynth.WidebandIFOut != parameters.WidebandIFOut)
            {
                activeSynth.WidebandIFOut = parameters.WidebandIFOut;
                activeSynth.SetBandTableStale();
            }
           
            // Capability is computed for the request's LO mode and preamp. Each item becomes a
            // table entry of its frequency and key.
            IList<CapabilityItem> items = activeSynth.CalculateCapability(
                parameters.LOMode, parameters.PreampSetting);
            BandBreakTable bandBreaks = new BandBreakTable();

            for (int i = 0; i < items.Count; ++i)
            {
                bandBreaks.Add(items[i].Frequency, items[i].Key);
            }

            // software preselection enabled with no specified LO mode and error in the used LO band.
            if (parameters.SoftwarePreselection != null && parameters.SoftwarePreselection.MixedLoMode)
            {
                // In mixed LO mode, each alternate LO band table is scanned. Where the policy has
                // more than one preselection choice for a band, and the band ignores the hardware
                // preselector or the request bypasses it, the table is split at that band's stop
                // so a segment ends there.
                System.Collections.Generic.List<System.Collections.Generic.Dictionary<int, BandBreakInfo>> alternateLoBands = activeSynth.GetAlternateBands();

                foreach(Dictionary<int, BandBreakInfo> bandsDict in alternateLoBands)
                {
                    if(bandsDict != null)
                    {
                        // Entries are read by position i, so each alternate dictionary is expected
                        // to have keys 0 to Count-1.
                        for (int i = 0; i < bandsDict.Count; ++i)
                        {
                            SoftwarePreselectionPolicy.SoftwarePreselectionBand band = m_SoftwarePreselectionPolicy.FindBand(m_FrontEndSignalRoute.GetMixFreqBandRoute(activeSynth.MapLOBandToHarmonicBand(i)), MapSWPreselectionBandwidth(parameters.SoftwarePreselectedBandwidth));
                            if (band != null && band.PreselectionList.Count > 1)
                            {
                                if (band.IgnorePreselector == true)
                                {
                                    bandBreaks.SplitLOBand(bandsDict[i].Stop);
                                }
                                else
                                {
                                    if (band.IgnorePreselector == false && parameters.SoftwarePreselection.BypassHwPreselector)
                                    {
                                        bandBreaks.SplitLOBand(bandsDict[i].Stop);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return bandBreaks;
        }

        private SoftwarePreselectionPolicy.SoftwarePreselectionBandwidthEnum MapSWPreselectionBandwidth(PelraRel.Physics.SWPreselectedBandwidth bwSetting)
        {
            // WideBw maps to WideBw; every other setting maps to NormalBw.
            return (bwSetting == PelraRel.Physics.SWPreselectedBandwidth.WideBw ?
                SoftwarePreselectionPolicy.SoftwarePreselectionBandwidthEnum.WideBw :
                    SoftwarePreselectionPolicy.SoftwarePreselectionBandwidthEnum.NormalBw);
        }

        private bool MergeSubBands(BandBreakTable.BandBreakEntry bandBreak,
                                      BandBreakTable.BandBreakEntry nextBandBreak)
        {
            // Two breaks can merge only when they share an LO band and both name a sub-band. The
            // front-end route then decides whether those sub-bands may merge.
            if ((bandBreak.LOBand == nextBandBreak.LOBand) &&
                (bandBreak.SubBand != -1) &&
                (nextBandBreak.SubBand != -1))
            {
                return m_FrontEndSignalRoute.CanMergeBandBreak(bandBreak.SubBand, nextBandBreak.SubBand);
            }
            return false;
           
        }

        private void PrepareSynthesizer(Synthesizer synth, RFPreselector rfPreselector, PreviewSweepParameters parameters)
        {
            // The IF bandwidth starts at 0 and stays there when no analog IF route or
            // configuration is available. IQ requests use the configured IF bandwidth, and others
            // use the analog route's predicted bandwidth.
            synth.UserIFBW = 0.0;
            if (parameters.IQPairs == true)
            {
                synth.UserIFBW = m_SignalPathConfiguration.Ifbw;
            }
            else
            {
                if (m_SignalPathConfiguration != null && m_SignalPathConfiguration.IfPathSelection != null)
                {
                    SAAifSignalRoute analogIfSignalRoute = m_SignalPathConfiguration.IfPathSelection.AnalogIFSignalRoute as SAAifSignalRoute;

                    if (analogIfSignalRoute != null)
                    {
                        synth.UserIFBW = analogIfSignalRoute.PreviewAIFBW(m_SignalPathConfiguration.AnalogIfRouteConfiguration);
                    }
                }
            }

            synth.UserStartCenterFreq = parameters.StartBucketFreq;
            synth.UserStopCenterFreq = parameters.StopBucketFreq;
            synth.LOBandLock = parameters.LOBandLock;
            synth.GateMethod = parameters.GateMethod;
            synth.GateType = parameters.GateType;
            synth.TGState = parameters.TGState;

            // A list sweep is any request with at least one hardware list point.
            synth.ListSweepState = parameters.HWAccListSweep != null && parameters.HWAccListSweep.Length > 0;

            synth.RFPreselStepMode = parameters.RFPreselStepMode;

            synth.SpecifyLOFreqs = false;
            if (rfPreselector != null)
            {
                synth.RFPreselUserState = rfPreselector.UiRFPreselEnabled;
            }
            else
            {
                synth.RFPreselUserState = false;
            }

            // Used to turn off Psynth freqs if using individual BW/number of buckets settings.
            if ((rfPreselector != null) &&
                (rfPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.OutBuildEstimationPath) &&
                (rfPreselector.RFPreselBandLock == RFPresel_BandLockEnum.Auto))
            {
                // PS frequencies are specified only on the estimation path with automatic RF band
                // lock. The WB TDS variant also needs the StrongSignal or Normal filter.
                synth.SpecifyPSFreqs = true;

                if ((rfPreselector.RFPreselFilterSelected == RFPresel_Filter_Selection.StrongSignal) ||
                    (rfPreselector.RFPreselFilterSelected == RFPresel_Filter_Selection.Normal))
                {
                    synth.SpecifyPSFreqsForWBTDS = true;
                }
                else
                {
                    synth.SpecifyPSFreqsForWBTDS = false;
                }
            }
            else
            {
                synth.SpecifyPSFreqs = false;
                synth.SpecifyPSFreqsForWBTDS = false;
            }
        }

        private void PrepareTG(Synthesizer synth)
        {
            // Prepare the internal TG
            if (InternalTGInformation == null)
            {
                InternalTGInformation = new InternalTGInformation();
            }

            // The calibration-source TG forces the synthesizer's TG state on. Otherwise the state
            // follows InternalTGInformation.
            if (CalSourceTgState == true)
            {
                synth.InternalTGState = CalSourceTgState;
            }
            else
                synth.InternalTGState = InternalTGInformation.InternalTGState;

            if (synth.InternalTGState == true)
            {
                // Without tracking-generator hardware, the TG is switched off both on the
                // synthesizer and in InternalTGInformation, so later planning treats it as off.
                if (m_TrackingGeneratorLite == null)
                {
                    InternalTGInformation.InternalTGState = false;
                    synth.InternalTGState = false;
                }
                else
                {
                    synth.UserStartCenterAmpl = InternalTGInformation.InternalTGStartAmpl;
                    synth.UserStopCenterAmpl = InternalTGInformation.InternalTGStopAmpl;

                    // The generator receives the synthesizer's frequency and amplitude range, plus
                    // band lock, temperature gain switch, track delay and frequency offset from
                    // InternalTGInformation.
                    m_TrackingGeneratorLite.InternalTGState = synth.InternalTGState;
                    m_TrackingGeneratorLite.UserStartCenterFreq = synth.UserStartCenterFreq;
                    m_TrackingGeneratorLite.UserStopCenterFreq = synth.UserStopCenterFreq;
                    m_TrackingGeneratorLite.UserStartCenterAmpl = synth.UserStartCenterAmpl;
                    m_TrackingGeneratorLite.UserStopCenterAmpl = synth.UserStopCenterAmpl;
                    m_TrackingGeneratorLite.InternalTGBandLock = InternalTGInformation.InternalTGBandLock;
                    m_TrackingGeneratorLite.InternalTGTemperatureGainSwitch = InternalTGInformation.InternalTGTemperatureGainSwitch;
                    m_TrackingGeneratorLite.ManualTrackDelayTime = InternalTGInformation.ManualTrackDelayTime;
                    m_TrackingGeneratorLite.FreqOffset = InternalTGInformation.TGFreqOffset;
                }
            }
            else
            {
                if (m_TrackingGeneratorLite != null)
                {
                    // With the TG off, the generator's RF output and state are turned off if they
                    // were on.
                    if (m_TrackingGeneratorLite.InternalTGRFOn == true)
                    {
                        m_TrackingGeneratorLite.InternalTGRFOn = false;
                    }
                    if (m_TrackingGeneratorLite.InternalTGState == true)
                    {
                        m_TrackingGeneratorLite.InternalTGState = InternalTGInformation.InternalTGState;
                    }
                }
            }
        }

        private void AdjustBandbreakForTG(Synthesizer synth, SweepSegmentInfo sweepSegmentInfo, int i)
        {
            // Bandbreaks adjust for external or direct. if not done, set bandbreakindex to I.
            if (!InternalTGInformation.InternalTGState)
            {
                sweepSegmentInfo.BandBreakIndex = synth.GetBandBreakIndex(sweepSegmentInfo, i);
            }
            else
            {
                sweepSegmentInfo.BandBreakIndex = i;
            }
        }

        private void PreviewInternalTGSweep(IList<SweepSegmentInfo> segments, BandBreakTable bandBreaks)
        {
            // Handle The internal tracking generator sweep.
            if (InternalTGInformation.InternalTGState && InternalTGInformation.InternalTGRFOn)
            {
                // Only a CW TG sweep (same start and stop frequency, different amplitudes) is
                // expanded. The amplitude list holds the start, each attenuator step strictly
                // between start and stop, and the stop.
                if (InternalTGInformation.InternalTGStartFreq == InternalTGInformation.InternalTGStopFreq &&
                    InternalTGInformation.InternalTGStartAmpl != InternalTGInformation.InternalTGStopAmpl)
                {
                    IList<double> attenuatorCapability = m_TrackingGeneratorLite.CalculateAttenuatorCapability();
                    ArrayList tgAmplitudesList = new ArrayList();

                    tgAmplitudesList.Add(InternalTGInformation.InternalTGStartAmpl);

                    for (int c = 0; c < attenuatorCapability.Count; c++)
                    {
                        double tgCapability = (double)attenuatorCapability[c];
                        if (InternalTGInformation.InternalTGStartAmpl > InternalTGInformation.InternalTGStopAmpl)
                        {
                            if (tgCapability > InternalTGInformation.InternalTGStopAmpl
                                && tgCapability < InternalTGInformation.InternalTGStartAmpl)
                            {
                                tgAmplitudesList.Add(tgCapability);
                            }
                        }
                        else
                            if (InternalTGInformation.InternalTGStartAmpl < InternalTGInformation.InternalTGStopAmpl)
                            {
                                if (tgCapability > InternalTGInformation.InternalTGStartAmpl
                                    && tgCapability < InternalTGInformation.InternalTGStopAmpl)
                                {
                                    tgAmplitudesList.Add(tgCapability);
                                }
                            }
                    }

                    tgAmplitudesList.Add(InternalTGInformation.InternalTGStopAmpl);

                    // For example, start -10 dBm, stop -30 dBm and steps -5, -15, -20, -25, -35
                    // give -10, -15, -20, -25, -30 after the descending sort. A rising sweep is
                    // not sorted, so its steps keep the attenuator list's order.
                    if (InternalTGInformation.InternalTGStartAmpl > InternalTGInformation.InternalTGStopAmpl)
                    {
                        tgAmplitudesList.Sort();
                        tgAmplitudesList.Reverse();
                    }
                    
                    double[] tgAmplitudes = (double[])tgAmplitudesList.ToArray(typeof(double));
                    SweepSegmentInfo[] copyOfSegmentsArray = segments.ToArray();
                    SweepSegmentInfo segmentInfo = copyOfSegmentsArray[0];

                    // One clone of the first segment is added for each amplitude interval after
                    // the first. The five amplitudes above give three clones, four segments in
                    // all, with the clones indexed 1, 2 and 3.
                    for (int t = 0; t < tgAmplitudes.Length - 1; t++)
                    {
                        if (t != 0)
                        {
                            SweepSegmentInfo cloneSegmentInfo = new SweepSegmentInfo();
                            cloneSegmentInfo = (SweepSegmentInfo)segmentInfo.Clone();
                            cloneSegmentInfo.Index = t;
                            segments.Add(cloneSegmentInfo);
                        }
                    }
                }
            }
        }

        private bool ApplyEMITrueSpan(PreviewSweepParameters parameters, SweepSegmentInfo sweepSegmentInfo,
                                    double bucketWidth, double sweepRate, 
                                    int quantizedTotalSettlingBuckets, int nTotalBucketsSoFar, 
                                    double FilterPrechargeTime, 
                                    int DecimationFactor, double EffectiveDelayTime, int zeroSpanBuckets)
        {
            // With a non-zero width, the requested count is the span rounded up to whole buckets;
            // for example, 350.5 MHz at 1 MHz is 351.
            double spanForSegment = sweepSegmentInfo.RequestedStopFreq - sweepSegmentInfo.RequestedStartFreq;

            if (bucketWidth != 0.0)
            {
                sweepSegmentInfo.RequestedNBuckets = (int)Math.Ceiling(spanForSegment / bucketWidth);

                // Without precharge, the hardware stop follows the bucket count, and a TG request
                // takes every bucket not yet placed. The segment is rejected with false below one
                // bucket or below 1 Hz of span.
                if (FilterPrechargeTime == 0.0)
                {
                    sweepSegmentInfo.NBucketsSoFar = nTotalBucketsSoFar;
                    if (parameters.TGState == true)
                    {
                        sweepSegmentInfo.NBuckets = parameters.NBuckets - nTotalBucketsSoFar;
                    }
                    else
                    {
                        sweepSegmentInfo.NBuckets = (int)Math.Ceiling(spanForSegment / bucketWidth);
                    }

                    sweepSegmentInfo.StopFreq = sweepSegmentInfo.StartFreq + (sweepSegmentInfo.NBuckets * bucketWidth);
                    sweepSegmentInfo.RequestedStopFreq = sweepSegmentInfo.RequestedStartFreq + (sweepSegmentInfo.NBuckets * bucketWidth);

                    if (sweepSegmentInfo.NBuckets < 1 || spanForSegment < 1.0) // 1 Hz  is defined as min RBW filter in BasicAna
                    {
                        return false;
                    }
                }
                else
                {
                    // With precharge, settling time (precharge plus delay) is converted to whole
                    // buckets at the sweep rate and added. The total is rounded up to a multiple
                    // of the decimation factor, then raised to the next multiple of ten above it.
                    // For example, 351 + 3 = 354, DF 4 gives 356, and then 360; a total of 40
                    // becomes 50.
                    quantizedTotalSettlingBuckets = (int)Math.Ceiling(((FilterPrechargeTime + EffectiveDelayTime) * sweepRate) / bucketWidth);
                    sweepSegmentInfo.NBuckets = sweepSegmentInfo.RequestedNBuckets + quantizedTotalSettlingBuckets;
                    sweepSegmentInfo.NBuckets = (int)(Math.Ceiling(sweepSegmentInfo.NBuckets / (double)DecimationFactor) * DecimationFactor);
                    sweepSegmentInfo.NBuckets += 10 - (sweepSegmentInfo.NBuckets % 10); //rounding

                    sweepSegmentInfo.EMIDetector = true;
                    sweepSegmentInfo.StopFreq = sweepSegmentInfo.StartFreq + (sweepSegmentInfo.NBuckets * bucketWidth);
                    sweepSegmentInfo.EMIDetectorStop = sweepSegmentInfo.StopFreq;
                }
            }
            else
            {
                // A zero bucket width means a zero span. The count comes from the caller's
                // remaining buckets, and the detector window collapses to its start.
                sweepSegmentInfo.NBuckets = zeroSpanBuckets;
                sweepSegmentInfo.RequestedNBuckets = zeroSpanBuckets;
                sweepSegmentInfo.EMIDetectorStop = sweepSegmentInfo.EMIDetectorStart;
            }
            return true;
        }

        private void ApplyEMIAdjustment(SweepSegmentInfo sweepSegmentInfo, 
                                     double FilterPrechargeTime, int nBucketsForSegment, double bucketWidth, double sweepRate, 
                                     int quantizedTotalSettlingBuckets, double EffectiveDelayTime, int DecimationFactor)
        {
            // Same arithmetic as ApplyEMITrueSpan, for a fixed count. With precharge, the hardware
            // stop covers the padded count, while the requested stop and detector stop cover only
            // the requested buckets.
            if (FilterPrechargeTime == 0.0)
            {
                sweepSegmentInfo.NBuckets = nBucketsForSegment;
                sweepSegmentInfo.StopFreq = sweepSegmentInfo.StartFreq + (nBucketsForSegment * bucketWidth);
                sweepSegmentInfo.RequestedStopFreq = 
                    sweepSegmentInfo.RequestedStartFreq + (nBucketsForSegment * bucketWidth);
            }
            else
            {
                quantizedTotalSettlingBuckets = (int)Math.Ceiling(((FilterPrechargeTime + EffectiveDelayTime) * sweepRate) / bucketWidth);
                sweepSegmentInfo.NBuckets = nBucketsForSegment + quantizedTotalSettlingBuckets;
                sweepSegmentInfo.NBuckets = (int)(Math.Ceiling(sweepSegmentInfo.NBuckets / (double)DecimationFactor) * DecimationFactor);
                sweepSegmentInfo.NBuckets += 10 - (sweepSegmentInfo.NBuckets % 10); //rounding

                sweepSegmentInfo.StopFreq = sweepSegmentInfo.StartFreq + (sweepSegmentInfo.NBuckets * bucketWidth);
                sweepSegmentInfo.RequestedStopFreq = 
                    sweepSegmentInfo.RequestedStartFreq + (nBucketsForSegment * bucketWidth);
                sweepSegmentInfo.EMIDetector = true;
                sweepSegmentInfo.EMIDetectorStop = sweepSegmentInfo.RequestedStopFreq;
            }
        } 
        private void ApplyRFPreselectorAdjustment(SweepSegmentInfo sweepSegmentInfo, RFPreselector rfPreselector)
        {
            if (rfPreselector != null)
            {
                // Applies only when a preamp is requested and the RF preselector is on its
                // estimation path, either in the low band with its UI enabled or in the invalid
                // band regardless of the UI flag.
                if ((sweepSegmentInfo.PreAmpModeSetting.Mode != PreAmpMode.None)
                    && (((sweepSegmentInfo.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
                         && (rfPreselector.RFPreselectorRoute ==
                             RFPreselector.RFPreselectorRouteSelectEnum.OutBuildEstimationPath)
                         && (rfPreselector.UiRFPreselEnabled == true))
                        || ((sweepSegmentInfo.MixFreqBandRoute == MixFreqBandRouteSelectEnum.InvalidBand)
                         && (rfPreselector.RFPreselectorRoute ==
                             RFPreselector.RFPreselectorRouteSelectEnum.OutBuildEstimationPath))))
                {
                    switch (sweepSegmentInfo.PreAmpModeSetting.Mode)
                    {
                        // Low-noise requests move the gain to the RF preselector's own preamp and
                        // turn the RF preselector preamp on. High and ultra broadband become a
                        // High front-end preamp with the RF preselector preamp off.
                        case PreAmpMode.Low:
                        case PreAmpMode.LowNoiseAndHighGain:
                            {
                                if ((sweepSegmentInfo.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0) ||
                                    (sweepSegmentInfo.MixFreqBandRoute == MixFreqBandRouteSelectEnum.InvalidBand))
                                {
                                    sweepSegmentInfo.PreAmpModeSetting = new PreampSetting(PreAmpMode.None);
                                }
                                else
                                {
                                    sweepSegmentInfo.PreAmpModeSetting = new PreampSetting(PreAmpMode.Low);
                                }
                                sweepSegmentInfo.RfPreselPreAmpState = true;
                            }
                            break;
                        case PreAmpMode.High:
                        case PreAmpMode.UltraBroadband:
                            sweepSegmentInfo.PreAmpModeSetting = new PreampSetting(PreAmpMode.High);
                            sweepSegmentInfo.RfPreselPreAmpState = false;
                            break;
                    }
                }
            }
        }

        private void PreviewHWAccListSweep(IList<SweepSegmentInfo> segments, Synthesizer synth, BandBreakTable bandBreaks, PreviewSweepParameters parameters, double sweepRate, FESignalRoute feSignalRoute, double bucketWidth)
        {
            // Groups consecutive list points that fall in the same band into one segment. seg
            // collects the points in hwSegments until the next point lies in another band or the
            // list ends; the segment is then finished and a new one begun.
            int si = 0;

            SweepSegmentInfo seg = new SweepSegmentInfo();

            ArrayList hwSegments = new ArrayList();

            bool defaultPrealignmentSegmentsWithOneBucketGenerated = false;

            for (int si_hw = 0; si_hw < parameters.HWAccListSweep.Length; si_hw++)
            {
                HWAccListInfo listSweepInfo;

                // For the list sweep types that carry measurement specific parameters perform a deep copy.
                if (parameters.HWAccListSweep[si_hw].GetType() == typeof(HWAccListSweepInfoForLS))
                {
                    // LS sweep and IQ types are cloned, and their measurement fields are copied
                    // explicitly, so MixingBand below is written to the copy. Other types are used
                    // as they are.
                    listSweepInfo = new HWAccListSweepInfoForLS();
                    listSweepInfo = (HWAccListSweepInfoForLS)parameters.HWAccListSweep[si_hw].Clone();
                    ((HWAccListSweepInfoForLS)listSweepInfo).NBuckets = ((HWAccListSweepInfoForLS)(parameters.HWAccListSweep[si_hw])).NBuckets;
                    ((HWAccListSweepInfoForLS)listSweepInfo).PreAmpMode = ((HWAccListSweepInfoForLS)(parameters.HWAccListSweep[si_hw])).PreAmpMode;
                    ((HWAccListSweepInfoForLS)listSweepInfo).AutoFEGain = ((HWAccListSweepInfoForLS)(parameters.HWAccListSweep[si_hw])).AutoFEGain;
                    ((HWAccListSweepInfoForLS)listSweepInfo).AutoFEGainMode = ((HWAccListSweepInfoForLS)(parameters.HWAccListSweep[si_hw])).AutoFEGainMode;
                }
                else if (parameters.HWAccListSweep[si_hw].GetType() == typeof(HWAccListIQInfoForLS))
                {
                    listSweepInfo = new HWAccListIQInfoForLS();
                    listSweepInfo = (HWAccListIQInfoForLS)parameters.HWAccListSweep[si_hw].Clone();
                    ((HWAccListIQInfoForLS)listSweepInfo).PreAmpMode = ((HWAccListIQInfoForLS)(parameters.HWAccListSweep[si_hw])).PreAmpMode;
                    ((HWAccListIQInfoForLS)listSweepInfo).EAttenBypass = ((HWAccListIQInfoForLS)(parameters.HWAccListSweep[si_hw])).EAttenBypass;
                    ((HWAccListIQInfoForLS)listSweepInfo).MixingBand = ((HWAccListIQInfoForLS)(parameters.HWAccListSweep[si_hw])).MixingBand;
                    ((HWAccListIQInfoForLS)listSweepInfo).AutoFEGain = ((HWAccListIQInfoForLS)(parameters.HWAccListSweep[si_hw])).AutoFEGain;
                    ((HWAccListIQInfoForLS)listSweepInfo).AutoFEGainMode = ((HWAccListIQInfoForLS)(parameters.HWAccListSweep[si_hw])).AutoFEGainMode;
                }
                else
                {
                    listSweepInfo = parameters.HWAccListSweep[si_hw];
                }

                HWAccListInfo hwAccListSweepNext;

                // The next point, or null for the last one, decides whether the current segment
                // closes.
                if (si_hw < parameters.HWAccListSweep.Length - 1)
                {
                    hwAccListSweepNext = parameters.HWAccListSweep[si_hw + 1];
                }
                else
                {
                    hwAccListSweepNext = null;
                }

                foreach (BandBreakTable.BandBreakEntry band in bandBreaks)
                {
                    if (band.IsLast())
                    {
                        continue;
                    }
                    double freqStart = band.Frequency;
                    double freqEnd = band.NextBreak.Frequency;
                    // A point belongs to the band whose range holds it, start excluded and end
                    // included. The last real band also accepts any point that no earlier band
                    // took, since the search stops at the first match.
                    if (listSweepInfo.Frequency > freqStart && listSweepInfo.Frequency <= freqEnd || band.IsSecondLast())
                    {
                        int numPointsTotal = 0;
                        int numPointsForSeg = 0;
                        double segmentStart;

                        // numPointsTotal and numPointsForSeg start anew for each point, so a
                        // closed segment's bucket count is that of its closing point. With no
                        // buckets requested, the count is zero.
                        if (parameters.NBuckets != 0)
                        {
                            numPointsForSeg = ((HWAccListSweepInfo)listSweepInfo).NBuckets;
                        }

                        // Applies here in the case of HWAccListSweeps
                        segmentStart = listSweepInfo.Frequency;

                        // The first point of a group sets the segment start, and every point moves
                        // the stop, so a group spans its first to its last point frequency.
                        if (!defaultPrealignmentSegmentsWithOneBucketGenerated)
                        {
                            seg.StartFreq = segmentStart;
                            seg.RequestedStartFreq = segmentStart;
                            defaultPrealignmentSegmentsWithOneBucketGenerated = true;
                        }
                        // Needed to update based on new Output Format for many LS measurements. w.r.t HW does not require
                        if (parameters.HWAccListSweep[si_hw].GetType() == typeof(HWAccListSweepInfoForLS))
                        {
                            ((HWAccListSweepInfoForLS)listSweepInfo).MixingBand = (int)feSignalRoute.GetMixFreqBandRoute(synth.MapLOBandToHarmonicBand(band.LOBand));
                        }
                        else if (parameters.HWAccListSweep[si_hw].GetType() == typeof(HWAccListIQInfoForLS))
                        {
                            ((HWAccListIQInfoForLS)listSweepInfo).MixingBand = (int)feSignalRoute.GetMixFreqBandRoute(synth.MapLOBandToHarmonicBand(band.LOBand));
                        }
                        // End update
                        seg.StopFreq = segmentStart;
                        seg.RequestedStopFreq = segmentStart;

                        hwSegments.Add(listSweepInfo);

                        numPointsTotal += numPointsForSeg;

                        // Last bucket
                        if (si_hw == parameters.HWAccListSweep.Length - 1 ||
                            !(hwAccListSweepNext.Frequency > freqStart && hwAccListSweepNext.Frequency <= freqEnd))
                        {
                            seg.NBuckets = numPointsTotal;

                            // Sweep time is the bucket count times the width, divided by the sweep
                            // rate. A zero rate uses the whole sweep time.
                            if (0.0 == sweepRate)
                            {
                                seg.SweepTime = parameters.SweepTime;
                            }
                            else
                            {
                                seg.SweepTime = Math.Abs((bucketWidth * numPointsTotal) / sweepRate);
                            }

                            seg.HWAccListSweep = hwSegments;
                            hwSegments = new ArrayList();
                            seg.Index = si++;
                            seg.LOMode = parameters.LOMode;
                            seg.SegmentCount = bandBreaks.Count;
                            seg.BandBreakIndex = band.LOBand;

                            seg.MixFreqBandRoute = feSignalRoute.GetMixFreqBandRoute(
                            synth.MapLOBandToHarmonicBand(seg.BandBreakIndex));

                            seg.GateLengthSecs = parameters.GateDurationInSecs;
                            seg.PreAmpModeSetting = parameters.PreampSetting;

                            // for wideband
                            if (parameters.PreampSetting.LowNoiseEnabled)
                            {
                                seg.LowNoisePreAmpState = true;
                            }
                            else
                            {
                                seg.LowNoisePreAmpState = false;
                            }

                            // Same preamp rules as span segments, except that a Low request is
                            // kept only in the low band.
                            if ((seg.PreAmpModeSetting.HighBandPreampEnabled) &&
                            (!EnablePreampByOption(seg.MixFreqBandRoute)))
                            {
                                seg.PreAmpModeSetting = new PreampSetting(PreAmpMode.None);
                            }
                            else if ((parameters.PreampSetting.Mode == PreAmpMode.Low) &&
                                (seg.MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0))
                            {
                                seg.PreAmpModeSetting = new PreampSetting(PreAmpMode.None);
                            }

                            seg.AutoFEGainEnabled = AutoFEGainEnabled;
                            seg.AutoFEGain = AutoFEGain;

                            segments.Add(seg);


                            // A fresh segment and point list start the next group.
                            seg = new SweepSegmentInfo();
                            defaultPrealignmentSegmentsWithOneBucketGenerated = false;
                            hwSegments = new ArrayList();
                        }

                        // Once a point has found its band, the band search for it stops.
                        break;
                    }
                }

            }
        }

        /// <summary>
        /// Post stitching process to finish up the stitching.
        /// </summary>
        /// <param name="segments">The segments.</param>
        public void PostPreviewFullSweep(IList<SweepSegmentInfo> segments)
        {
            // The synthesizer chosen from the segments' LO data finishes the plan. In the
            // collection overload, null lists are reported and skipped.
            Synthesizer activeSynth = GetSynthesizer(segments);
            if (activeSynth != null)
            {
                activeSynth.PostPreviewFullSweep(segments);
            }
            else
            {
                ReportMissingHardware("SignalPathRole.PostPreviewFullSweep()", "Synthesizer");
            }
        }

        /// <summary>
        /// Post stitching process to finish up the stitching.
        /// </summary>
        /// <param name="segmentCollection">The segment collection.</param>
        public void PostPreviewFullSweep(SynthesizerSegmentCollection segmentCollection)
        {
            foreach (IList<SweepSegmentInfo> segments in segmentCollection)
            {
                if (segments != null)
                {
                    PostPreviewFullSweep(segments);
                }
                else
                {
                    ReportMissingHardware("SignalPathRole.PostPreviewFullSweep()", "Synthesizer");
                }
            }

        }

        /// <summary>
        /// Set up the subsystem states according to the given SweepSegmentInfo.
        /// </summary>
        /// <param name="segment">A sweep segment.</param>
        public void SetupSweep(SweepSegmentInfo segment)
        {
            // Per-segment setup order: RF preselector, front end, gain compensation and IF mux,
            // then the synthesizer (made active, with the others set inactive), and finally the
            // tracking generator.
            CallStackTimer.StartSegment("SignalPathRole::SetupSweep");

            if (m_RfPreselector != null && m_SignalPathConfiguration.RfPreselectorEnabled)
            {
                // A zero-span carry point reaches the RF preselector only for its first
                // acquisition. Segments with a span always do.
                bool isZeroSpanCarryPoint = segment.StartFreq == segment.StopFreq;

                // sometimes this is called for the carry point with zero span ... 
                // do not set if not the 1st acquisition point
                if ((isZeroSpanCarryPoint && m_RfPreselector.IsFirstAcquisition) || !isZeroSpanCarryPoint)
                {
                    m_RfPreselector.SetupSweep(segment);
                }
            } 

            if (m_FrontEndSignalRoute != null)
            {
                // Before its own setup, the front end learns whether the RF preselector is on and,
                // if so, the RF preselector's LO nulling and last band-break indexes.
                m_FrontEndSignalRoute.SetRFPreselEnabled(m_SignalPathConfiguration.RfPreselectorEnabled);
                if ((m_RfPreselector != null) && (m_SignalPathConfiguration.RfPreselectorEnabled))
                {
                    m_FrontEndSignalRoute.SetRFPreselLONullingIndex(m_RfPreselector.RFPreselLONullingIndex);
                    m_FrontEndSignalRoute.SetRFPreselLastBandBreakIndex(m_RfPreselector.RFPreselLastBandBreakIndex);
                }

                m_FrontEndSignalRoute.SetupSweep(segment);
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupSweep()", "FESignalRoute");
            }

            if (m_GainCompensator != null)
            {
                m_GainCompensator.IFType = m_SignalPathConfiguration.IfType;
                m_GainCompensator.DualIFSetting = m_SignalPathConfiguration.DualIFSetting;
                // For DirectIF, gain compensation treats dual IF with the front-end preamp as dual
                // IF without it.
                if ((m_SignalPathConfiguration.IfType == IFTypes.DirectIF) &&
                    (m_SignalPathConfiguration.DualIFSetting == AIFSignalRouteConfig.DualIFConfiguration.DualIFWithEPreAmp))
                {
                    m_GainCompensator.DualIFSetting = AIFSignalRouteConfig.DualIFConfiguration.DualIFWithoutEPreAmp;
                }
                m_GainCompensator.SetupSweep(segment);
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupSweep()", "GainCompensator");
            }

            if (m_IfMuxSignalRoute != null)
            {
                // The aux IF attenuator is active when an aux IF output is on or the wideband
                // trigger is used, except with the CFlexIfBw output.
                m_IfMuxSignalRoute.AuxIFAttenuatorActive =
                    ((m_SignalPathConfiguration.AuxiliaryIfOutputSetting != AuxIFOutType.Off) ||
                     m_SignalPathConfiguration.WideBandBctTrigger) &&
                    (m_SignalPathConfiguration.AuxiliaryIfOutputSetting != AuxIFOutType.CFlexIfBw);

                m_IfMuxSignalRoute.SetupSweep(segment);
            }

            Synthesizer activeSynth = GetSynthesizer(
                new List<SweepSegmentInfo>() { segment });
            m_ActiveSynthesizer = activeSynth;

            if (activeSynth != null)
            {
                activeSynth.SetActive(true);
                if (m_parkLO == ParkLOMode.PRLONormalLO)
                {
                    bool hasUniquePreselUserPath = false;
                    // A list-mode LO segment with the RF preselector enabled counts as a unique
                    // preselector path, which forces the one-segment full-sweep initialization
                    // below.
                    if ((m_RfPreselector != null) && (m_SignalPathConfiguration.RfPreselectorEnabled))
                    {
                        for (int i = 0; i < segment.LOSegments.Count; i++)
                        {
                            LODataAcqSegment lodas = (LODataAcqSegment)segment.LOSegments[i];
                            if (lodas.SweepMode == LOSweepMode.ListMode)
                            {
                                hasUniquePreselUserPath = true;
                            }
                        }
                    }

                    if ((m_RfPreselector != null && !m_SignalPathConfiguration.RfPreselectorEnabled))
                    {
                        // An RF preselector that is present but disabled is set up for bypass.
                        m_RfPreselector.SetupSweepBypass(segment);
                    }
                                        
                    // InitNewSweep is used unless the synthesizer gates with SSM without Crusher
                    // and no list sweep confined to one band group applies, or a unique
                    // preselector path exists. Those cases get a one-segment InitializeFullSweep.
                    if (((activeSynth.GateMethod != GateMethod.SSM) ||
                         activeSynth.Requires.Contains("Crusher") ||
                         (segment.HWAccListSweep != null && segment.HWAccListSweep.Count > 0 &&
                          !m_HWAccListSweepWithPreselector)) &&
                        !hasUniquePreselUserPath)
                    {
                        activeSynth.InitNewSweep(segment);
                    }
                    else
                    {
                        SweepSegmentInfo[] st = new SweepSegmentInfo[] { segment };

                        activeSynth.InitializeFullSweep(st);
                    }
                }
                else
                {
                 
                    // if PRLOUserLOFreq is selected then segment launch is now done in LSR and so no SSM required
                    SweepSegmentInfo[] stSegArray;
                    // Park LO: a zero-span segment at the user center (PRLOCenter) or at the park
                    // frequency borrows time, buckets, band and LO mode from the real segment. The
                    // synthesizer previews it, post-processes it, initializes it and starts it, in
                    // that order, with the first IF from GetSynthesizerFirstIFFrequency.
                    SweepSegmentInfo parkLoSeg = new SweepSegmentInfo();
                    if (m_parkLO == ParkLOMode.PRLOCenter)
                    {
                        parkLoSeg.StartFreq = UserCenterFrequencyInHz;
                        parkLoSeg.StopFreq = UserCenterFrequencyInHz;
                    }
                    else
                    {
                        parkLoSeg.StartFreq = m_parkLOFrequency;
                        parkLoSeg.StopFreq = m_parkLOFrequency;
                    }
                    parkLoSeg.SweepTime = segment.SweepTime;
                    parkLoSeg.NBuckets = segment.NBuckets;
                    parkLoSeg.RequestedNBuckets = segment.RequestedNBuckets;
                    parkLoSeg.Index = 0;
                    parkLoSeg.SegmentCount = segment.SegmentCount;
                    parkLoSeg.LOMode = segment.LOMode;
                    parkLoSeg.MixFreqBandRoute = segment.MixFreqBandRoute;
                    parkLoSeg.BandBreakIndex = segment.BandBreakIndex;
                    List<SweepSegmentInfo> seg_list = new List<SweepSegmentInfo>();
                    seg_list.Add(parkLoSeg);
                    activeSynth.CurrentIFreq = GetSynthesizerFirstIFFrequency();
                    activeSynth.SpecifyLOFreqs = false;
                    activeSynth.PreviewFullSweep(seg_list);
                    stSegArray = seg_list.ToArray();
                    activeSynth.PostPreviewFullSweep(stSegArray);

                    activeSynth.InitializeFullSweep(stSegArray);
                    activeSynth.InitNewSweep(parkLoSeg);
                }

                // Disable inactives
                foreach (Synthesizer inactiveSynth in GetInactiveSynthesizers(activeSynth))
                {
                    inactiveSynth.SetActive(false);
                }
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupSweep()", "Synthesizer");
            }
            
            if (InternalTGInformation.InternalTGState)
            {
                if (m_TrackingGeneratorLite != null)
                {
                    if (m_TrackingGeneratorLite.InternalTGState)
                    {
                        m_TrackingGeneratorLite.SetupSweep(segment);
                    }
                }
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupSweep");
        }

        public bool ClampSweepRate(SweepSegmentInfo[] segments, ref double trueSweepRate)
        {
            // -1 means no limit. The lower of the preselector's and synthesizer's limits applies,
            // or whichever one exists; with neither, nothing is clamped.
            double maxSweepRateInHzPerSec = -1.0;
            double preselectorRateLimit = -1.0;

            if (m_PreviewSettingsPreselector != null)
            {
                preselectorRateLimit = m_PreviewSettingsPreselector.MaximumSweepRate(segments);
            }
            // The synthesizer limit comes from the preview family, chosen from the first segment's
            // LO data.
            Synthesizer activeSynth = GetSynthesizer(segments, true);
            double synthesizerRateLimit = activeSynth.MaximumSweepRate(segments);

            if (preselectorRateLimit != -1.0 &&
                synthesizerRateLimit != -1.0)
            {
                maxSweepRateInHzPerSec = Math.Min(preselectorRateLimit, synthesizerRateLimit);
            }
            else if (preselectorRateLimit != -1.0 && synthesizerRateLimit == -1.0)
            {
                // Leave it be, cannot limit because synthesizer could not calculate a value
                maxSweepRateInHzPerSec = preselectorRateLimit;
            }
            else if (synthesizerRateLimit != -1.0 && preselectorRateLimit == -1.0)
            {
                // Leave it be, cannot limit because preselector could not calculate a value
                maxSweepRateInHzPerSec = synthesizerRateLimit;
            }

            SweepSegmentInfo zeroSpanCarrierPt = segments[0];
            bool wasClamped = false;
            // The rate comes from the first segment's span and time; for example, 1 GHz over 0.5 s
            // is 2E9 Hz/s. A 1E9 limit clamps it, and every segment's time becomes its span over
            // 1E9, so that segment takes 1 s.
            trueSweepRate = (zeroSpanCarrierPt.StopFreq - zeroSpanCarrierPt.StartFreq) / zeroSpanCarrierPt.SweepTime;

            if (-1.0 != maxSweepRateInHzPerSec && trueSweepRate > maxSweepRateInHzPerSec)
            {
                trueSweepRate = maxSweepRateInHzPerSec;
                wasClamped = true;

                for (int i = 0; i < segments.Length; i++)
                {
                    SweepSegmentInfo cur = segments[i];
                    cur.SweepTime = (cur.StopFreq - cur.StartFreq) / trueSweepRate;
                }
            }
            // The limit is stored even when nothing was clamped, so MaximumSweepRateInHzPerSecs
            // reflects the last check.
            m_MaximumSweepRateInHzPerSecs = maxSweepRateInHzPerSec;
            return wasClamped;
        }

        /// <summary>
        /// This function is used for alignment algorithms so that they don't need to have individual
        /// implementation for each type of algorithm.
        /// </summary>
        public IList<SweepSegmentInfo> Tune(double freq, LOMode loMode, PreampSetting preamp)
        {
            // The short form uses the current front-end input and the MB IF type.
            return Tune(freq, loMode, this.SignalInput, IFTypes.MB, preamp);
        }

        /// <summary>
        /// This function is used for alignment algorithms so that they don't need to have individual
        /// implementation for each type of algorithm.
        /// </summary>
        public IList<SweepSegmentInfo> Tune(
            double freq, LOMode loMode, PelraRel.Physics.SignalInput signalInput, 
            IFTypes ifType, PreampSetting preamp)
        {
            // A single-frequency request, with start and stop both at freq, runs through the whole
            // sequence of preview, post-preview, initialize, setup and launch in one call. Nothing
            // is set up when the preview yields no segment.
            PreviewSweepParameters parameters = new PreviewSweepParameters();
            parameters.StartBucketFreq = freq;
            parameters.StopBucketFreq = freq;
            parameters.LOMode = loMode;
            parameters.InputSelection = signalInput;
            parameters.IFType = ifType;
            parameters.PreampSetting = preamp;

            IList<SweepSegmentInfo> segments = PreviewFullSweep(parameters);
            PostPreviewFullSweep(segments);
            if (segments.Count > 0)
            {
                InitializeFullSweep(segments);
                SetupSweep(segments[0]);
                this.LaunchFromAlignment(segments[0]);
            }
            return segments;
        }

        /// <summary>
        /// Override for role interface.
        /// </summary>
        public void LaunchFromAlignment(SweepSegmentInfo segment)
        {
            Launch(segment);            
        }

        /// <summary>
        /// Override for role interface.
        /// </summary>
        public void LaunchFromAlgorithm(SweepSegmentInfo segment, bool isMultiSegment)
        {
            // A null segment raises an exception. The hop RAM is prepared only for the first
            // segment, when it is bound and enabled.
            if (segment == null)
            {
                throw new Exception("Tried to Launch but no segment was generated.");
            }
            if (segment.Index == 0 && m_VWHopRam != null && m_VWHopRam.HopRamEnabled)
            {
                m_VWHopRam.PrepareForMeasurement(segment, isMultiSegment);
            }
            this.Launch(segment);
        }

        public void Launch(SweepSegmentInfo segment)
        {
            // The active synthesizer's SSM is re-armed (forced reset cleared, start counter reset,
            // enabled) before the front end and the configured analog IF route launch.
            if (m_ActiveSynthesizer != null)
            {
                m_ActiveSynthesizer.ForceResetSSM = false;
                m_ActiveSynthesizer.ResetStartCounter();
                m_ActiveSynthesizer.EnableSSM();
            }


            if (m_FrontEndSignalRoute != null)
            {
                m_FrontEndSignalRoute.Launch(segment);
            }

            if (m_SignalPathConfiguration != null && m_SignalPathConfiguration.IfPathSelection != null)
            {
                AifSignalRoute analogIfSignalRoute =
                    m_SignalPathConfiguration.IfPathSelection.AnalogIFSignalRoute;
                if (analogIfSignalRoute != null)
                {
                    analogIfSignalRoute.Launch(segment);
                }
            }
        }

        /// <summary>
        /// Acquisition has terminated, for whatever reason.
        /// Give roles an opportunity to do any cleanup.  Aborted will
        /// be true if the algorithm was aborted.
        /// </summary>
        public void AcquisitionComplete(bool aborted)
        {
            // After an abort, the synthesizer's SSM and the preselector's state machine are
            // disabled. In every case the active synthesizer is forgotten.
            if ((aborted) && (m_ActiveSynthesizer != null))
            {
                m_ActiveSynthesizer.DisableSSM();
            }
            m_ActiveSynthesizer = null;
            if ((aborted) && (m_Preselector != null))
            {
                m_Preselector.DisableStateMachine();
            }
        }

        /// <summary>
        /// Perform a segment check for LSR based on the step size during pre-run.
        /// </summary>
        /// <param name="sweepSegs">Segments for LSR</param>
        public bool CheckInvalidLOStepSize(IList<SweepSegmentInfo> sweepSegs)
        {
            // Reads false when no synthesizer is found for the segments.
            bool invalidStepError = false;
            Synthesizer activeSynth = GetSynthesizer(sweepSegs);

            if (activeSynth != null)
            {
                invalidStepError = activeSynth.CheckInvalidLOStepSize(sweepSegs);
            }

            return invalidStepError;
        }

        public uint DIFInvQ
        {
            get
            {
                // The front-end type decides the value. On EconomyUWaveSAFrontEndRev2, RFBand0,
                // UWBand1 and UWBand7 give 1 and other bands 0. On SAFrontEndLiteRev2, UWBand4 to
                // UWBand6 give 0 and other bands 1. Any other front end gives 2, and if both type
                // tests matched, the later one wins.
                FrontEndType fe = FrontEndType.OtherType;
                SAFecSignalRoute safe = m_FrontEndSignalRoute as SAFecSignalRoute;

                if (safe != null)
                {
                    if (safe.FrontEnd as EconomyUWaveSAFrontEndRev2 != null)
                    {
                        fe = FrontEndType.EconomyUWaveSAFrontEndRev2;
                    }

                    if (safe.FrontEnd as SAFrontEndLiteRev2 != null)
                    {
                        fe = FrontEndType.SAFrontEndLiteRev2;
                    }
                }

                if (fe == FrontEndType.EconomyUWaveSAFrontEndRev2)
                {
                    if ((m_FrontEndSignalRoute.MixFreqBandRoute != MixFreqBandRouteSelectEnum.RFBand0) &&
                        (m_FrontEndSignalRoute.MixFreqBandRoute != MixFreqBandRouteSelectEnum.UWBand1) &&
                        (m_FrontEndSignalRoute.MixFreqBandRoute != MixFreqBandRouteSelectEnum.UWBand7))
                    {
                        m_DIFInvQ = 0;
                    }
                    else
                    {
                        m_DIFInvQ = 1;
                    }
                }
                else if (fe == FrontEndType.SAFrontEndLiteRev2)
                {
                    // RF bands 5 to 7 are Q=0 frequency plan 
                    if ((m_FrontEndSignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand4) ||
                        (m_FrontEndSignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand5) ||
                        (m_FrontEndSignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand6))
                    {
                        m_DIFInvQ = 0;
                    }
                    else
                    {
                        m_DIFInvQ = 1;
                    }
                }
                else
                {
                    m_DIFInvQ = 2;                  // needs to be set for all other FE
                }

                return m_DIFInvQ;
            }
        }

        /// <summary>
        /// Fires an ILB software trigger
        /// </summary>
        public void FireIlbEvent()
        {
            if (m_BusCtrl != null)
            {
                m_BusCtrl.SqrnProcess();
            }
        }

        #endregion
        #region Alignment support methods

        /// <summary>
        /// Calculates the optimum signal path
        /// </summary>
        /// <param name="rangingMode"></param>
        /// <param name="maxPower"></param>
        /// <param name="frequency"></param>
        /// <param name="useExternalSwitchBox"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public SignalPathReturnCode CalculateOptimumPath(PowerRangingMode rangingMode, double maxPower, double frequency, bool useExternalSwitchBox, ref IFrontEndSetup results)
        {
            RangingMode autoLevelerRangingMode;
            // Maximize dynamic range maps to the leveler's SNHP mode, and minimize noise maps to
            // MinimizeNoise. Any other mode fails with null results.
            switch (rangingMode)
            {
                case PowerRangingMode.MaximizeDynamicRange:
                    autoLevelerRangingMode = RangingMode.SNHP;
                    break;
                case PowerRangingMode.MinimizeNoise:
                    autoLevelerRangingMode = RangingMode.MinimizeNoise;
                    break;
                default:
                    {
                        results = null;
                        return SignalPathReturnCode.Failure;
                    }
            }

            // The inputs are stored in the table beside the leveler's results, and the filled
            // table is wrapped as an ExtCFrontEndSetup for the caller.
            Hashtable hashResults = new Hashtable();
            hashResults["RangingMode"] = rangingMode;
            hashResults["CenterFrequency"] = frequency;
            hashResults["PeakPower"] = maxPower;
            hashResults["UseExternalSwitchBox"] = useExternalSwitchBox;

            SignalPathReturnCode sprc = CalculateOptimumPath(autoLevelerRangingMode, maxPower, frequency, useExternalSwitchBox, ref hashResults);

            //Containerize the data
            results = new ExtCFrontEndSetup(hashResults);

            return sprc;
        }
        /// <summary>
        /// Calculates the optimum signal path
        /// </summary>
        /// <param name="rangingMode"></param>
        /// <param name="maxPower"></param>
        /// <param name="frequency"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        public SignalPathReturnCode CalculateOptimumPath(AutoRangingMode rangingMode, double maxPower, double frequency, ref Hashtable results)
        {
            RangingMode autoLevelerRangingMode;
            bool useExtSwitchBox;
            // Auto with the signal switch box and Maximum both use SNHP, Maximum without the box.
            // Manual minimizes noise without the box.
            switch (rangingMode)
            {
                case AutoRangingMode.Auto_SignalSwitchBox:    // AUTO + EXT
                    autoLevelerRangingMode = RangingMode.SNHP;
                    useExtSwitchBox = true;
                    break;
                case AutoRangingMode.Maximum:           // Maximum position of Atten. + RF Input Direct
                    autoLevelerRangingMode = RangingMode.SNHP;
                    useExtSwitchBox = false;
                    break;
                case AutoRangingMode.Manual:      // RF Input Direct
                    autoLevelerRangingMode = RangingMode.MinimizeNoise;
                    useExtSwitchBox= false;
                    break;
                default:
                    {
                        results = null;
                        return SignalPathReturnCode.Failure;
                    }
            }

            return CalculateOptimumPath(autoLevelerRangingMode, maxPower, frequency, useExtSwitchBox, ref results);
        }

        /// <summary>
        /// Calculates the optimum signal path
        /// </summary>
        /// <param name="rangingMode"></param>
        /// <param name="maxPower"></param>
        /// <param name="frequency"></param>
        /// <param name="useExternalSwitchBox"></param>
        /// <param name="results"></param>
        /// <returns></returns>
        private SignalPathReturnCode CalculateOptimumPath(
            RangingMode rangingMode, double maxPower, 
            double frequency, bool useExternalSwitchBox,
            ref Hashtable results)
        {
            if(m_AutoLeveler != null)
            {
                // The leveler fills the table. Its NoiseFigure entry plus the thermal floor
                // becomes NoiseFloor; for example, 20 gives -153.9752.
                bool foundPath = m_AutoLeveler.Level(
                    maxPower, frequency, rangingMode, useExternalSwitchBox,
                    ref results);

                // NFLoss = NFThermalFloor1Hz + 10Log(RBW) - NFetm + DeltaNF -- all in log domain
                const double thermalNoiseFloor1Hz = -173.9752; // 10*Log(kT)=10Log(1.38E-23 J/k * 304.3(K)) NF:Noise Floor
                double nf = (double)results["NoiseFigure"]; // 10log(res_bw) included
                double nfThermal = nf + thermalNoiseFloor1Hz;
                results["NoiseFloor"] = nfThermal;
                
                return (foundPath ? SignalPathReturnCode.Success : SignalPathReturnCode.Failure);
            }
            else
            {
                // Notate an empty hash table.
                results.Clear();
                // Without a leveler, the caller's table is emptied and ResourceMissing is
                // returned.
                ReportMissingHardware("SignalPathRole.CalculateOptimumLevels()", "Autoleveler");
                return SignalPathReturnCode.ResourceMissing;
            }
        }

        /// <summary>
        /// Gets the power range that can be used on this signal path
        /// </summary>
        /// <param name="config"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public SignalPathReturnCode GetPathPowerRange(IFrontEndSetup config, out double min, out double max, out double step)
        {
            // NaN marks the outputs as unset when the call fails.
            min = double.NaN;
            max = double.NaN;
            step = double.NaN;

            if (config == null)
            {
                return SignalPathReturnCode.Failure;
            }

            switch (config.RangingMode)
            {
                case PowerRangingMode.MinimizeNoise:
                case PowerRangingMode.MaximizeDynamicRange:
                    
                    const double AUTOLEVELING_STEP_SIZE = 2;

                    bool usingExtAtten = true;
                    step = AUTOLEVELING_STEP_SIZE;
                    // The leveler's limits with external attenuation are rounded to the 2 dB step;
                    // for example, -53.7 becomes -54 and 23.4 becomes 24.
                    min = step * Math.Round(m_AutoLeveler.GetMinPower(usingExtAtten) / step);
                    max = step * Math.Round(m_AutoLeveler.GetMaxPower(usingExtAtten) / step);
                    break;
                default:
                    return SignalPathReturnCode.Failure;
            }
            
            return SignalPathReturnCode.Success;
        }
        #endregion

        #region Alignment methods

        public SignalPathReturnCode AlignmentSetSignalPathDependencies(bool enabled)
        {
            // Like the other alignment setters, this returns Success whether or not its hardware
            // is bound.
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;
            
            if (m_FrontEndSignalRoute != null)
            {
                m_FrontEndSignalRoute.SignalPathDependencies = enabled;
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetElectronicAttenuationBypass(bool enabled)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_FrontEndSignalRoute != null)
            {
                // true puts the electronic attenuator in the path, and false bypasses it.
                m_FrontEndSignalRoute.ElecAttenRoute = enabled ?
                    FESignalRoute.ElecAttenRouteSelectEnum.AttenuationInPath : FESignalRoute.ElecAttenRouteSelectEnum.AttenuationBypass;
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetPreselector(bool enabled)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_Preselector != null)
            {
                // In the low band the preselector stays in path. Elsewhere it is bypassed only
                // when disabled and a bypass exists.
                if (m_FrontEndSignalRoute.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    m_Preselector.PreselectorRoute = Preselector.PreselectorRouteSelectEnum.InBuildEstimationPath;
                }
                else
                {
                    m_Preselector.PreselectorRoute = (enabled || !IsPreselectorBypassPresent)
                                                     ? Preselector.PreselectorRouteSelectEnum.InBuildEstimationPath
                                                     : Preselector.PreselectorRouteSelectEnum.BypassPath;
                }
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetRFPreselector(bool enabled)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_RfPreselector != null)
            {
                // force routing to RF Input!
                m_RfPreselector.ForceRFPreselectorRouteforAlignment = true;
                m_RfPreselector.RFPreselectorRoute =
                    enabled ? RFPreselector.RFPreselectorRouteSelectEnum.OutBuildEstimationPath : RFPreselector.RFPreselectorRouteSelectEnum.BypassPath;


                // Added as a precaution for alignments since they are the only ones that do not enter state 
                // machines within prc s
                if (m_RfPreselector.RfSignalInput2Selected)
                {
                    m_RfPreselector.RfSignalInput2Selected = false;
                }
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetPreselectorPark(bool enabled)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_Preselector != null)
            {
                m_Preselector.ParkPreselector = enabled;
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetPreselectorFrequencyOffset(double offset)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_Preselector != null)
            {
                m_Preselector.PreselectorAdjustInHz = offset;
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetPreselectorSweepAccuracy(Preselector.PreselectorSweepAccuracyModeEnum setting)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_Preselector != null)
            {
                // A locked accuracy setting is left untouched.
                if (!m_LockPreselectorSweepAccuracySetting)
                {
                    m_Preselector.PreselectorSweepAccuracyMode = setting;
                }
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetSignalInput(PelraRel.Physics.SignalInput input)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Acts only when both the front end and the calibration signals are bound. The RF
            // preselector's second-input flag follows whether RF_INPUT_2 is chosen.
            if (m_FrontEndSignalRoute != null && m_CalibrationSignals != null)
            {
                if (m_RfPreselector != null)
                {
                    m_RfPreselector.RfSignalInput2Selected =
                        ((input == PelraRel.Physics.SignalInput.RF_INPUT_2) ? true : false);
                }
                
                m_FrontEndSignalRoute.SignalInput = input;            
 
                switch (input)
                {
                    // ECAL channels turn a calibration signal on and set the ECal route. Some also
                    // switch the input route to the external bypass.
                    case PelraRel.Physics.SignalInput.ECALInput_Channel_1:
                        m_CalibrationSignals.CalSignalState = true;
                        m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Wideband;
                        m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Disconnect;
                        m_FrontEndSignalRoute.InputRoute = FESignalRoute.InputRouteSelectEnum.ExternalBypass;
                        break;
                    // This input also retunes the multiplier and front end to 22.5E6, routes the
                    // IF through the unswitched direct input and forces the low band.
                    case PelraRel.Physics.SignalInput.ECALCombined_Channel_2:
                        m_CalibrationSignals.CalSignalState = true;
                        m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.FW350MHZUWQDRIVE;
                        m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Normal;
                        // Change the center frequency to an artificial IF
                        m_Multiplier.SetupCenterFrequency(22.5E6);
                        m_AifSignalRoute.IFInputRoute = HADS.AifSignalRouteEnums.IFInputRouteSelectEnum.Direct_UnSwitched_Input;
                        m_FrontEndSignalRoute.SetCenterFreq(22.5E6);
                        m_FrontEndSignalRoute.MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
                        break;
                    case PelraRel.Physics.SignalInput.ECALInput_Channel_6:
                        m_CalibrationSignals.CalSignalState = true;
                        m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.FW350MHZUWQDRIVE;
                        m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Normal;
                        break;
                    // Channels 2 and 3 do the same at 50E6, with a 4E9 second LO and the Crusher
                    // LO direct IF route.
                    case PelraRel.Physics.SignalInput.ECALInput_Channel_2:
                    case PelraRel.Physics.SignalInput.ECALInput_Channel_3:
                        m_CalibrationSignals.CalSignalState = true;
                        m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Narrowband;
                        m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Normal;
                        // Change the center frequency to an artificial IF
                        m_Multiplier.SetupCenterFrequency(50E6);
                        m_Multiplier.SetupSecondLOFreq(4E9);
                        m_AifSignalRoute.IFInputRoute = HADS.AifSignalRouteEnums.IFInputRouteSelectEnum.Direct_CrusherLO;
                        m_FrontEndSignalRoute.SetCenterFreq(50E6);
                        m_FrontEndSignalRoute.MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
                        break;
                    case PelraRel.Physics.SignalInput.ECALInput_Channel_4:
                        m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Combined2;
                        m_CalibrationSignals.CalSignalState = true;
                        m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Disconnect;
                        m_FrontEndSignalRoute.InputRoute = FESignalRoute.InputRouteSelectEnum.ExternalBypass;
                        break;
                    case PelraRel.Physics.SignalInput.ECALInput_Channel_5:
                        m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Combined3;
                        m_CalibrationSignals.CalSignalState = true;
                        m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Disconnect;
                        m_FrontEndSignalRoute.InputRoute = FESignalRoute.InputRouteSelectEnum.ExternalBypass;
                        break;
                    // RF input 2 and CAL_OUT switch calibration off and take the external bypass
                    // with ECal disconnected. External mixing only switches calibration off.
                    case PelraRel.Physics.SignalInput.RF_INPUT_2:
                        m_CalibrationSignals.CalSignalState = false;
                        m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Off;
                        m_FrontEndSignalRoute.InputRoute = FESignalRoute.InputRouteSelectEnum.ExternalBypass;
                        m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Disconnect;
                        break;
                    case PelraRel.Physics.SignalInput.CAL_OUT:
                        m_CalibrationSignals.CalSignalState = false;
                        m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Off;
                        m_FrontEndSignalRoute.InputRoute = FESignalRoute.InputRouteSelectEnum.ExternalBypass;
                        m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Disconnect;
                        break;
                    case PelraRel.Physics.SignalInput.ExternalMixing:
                        m_CalibrationSignals.CalSignalState = false;
                        break;
                    default:
                        m_CalibrationSignals.CalSignalState = false;
                        m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Off;
                        m_FrontEndSignalRoute.InputRoute = FESignalRoute.InputRouteSelectEnum.Normal;
                        // Any other input restores the normal input and IF routes and retunes the
                        // front end and multiplier to the user center frequency, replacing the
                        // artificial IF set by the ECAL cases.
                        m_AifSignalRoute.IFInputRoute = HADS.AifSignalRouteEnums.IFInputRouteSelectEnum.Normal_Result;
                        m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Disconnect;
                        if (m_FrontEndSignalRoute != null)
                        {
                            m_FrontEndSignalRoute.SetCenterFreq(UserCenterFrequencyInHz);
                        }
                        m_Multiplier.SetupCenterFrequency(UserCenterFrequencyInHz);
                        break;
                }
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetTrigger1OutputConfiguration(TriggerOutConfig config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_TriggerOutputManager != null)
            {
                m_TriggerOutputManager.SetupTrigger1Out(config);
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetTrigger2OutputConfiguration(TriggerOutConfig config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_TriggerOutputManager != null)
            {
                m_TriggerOutputManager.SetupTrigger2Out(config);
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetAdcDither(ADCDitherMode setting)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_NarrowBandAnalogIfSignalRoute != null)
            {
                m_NarrowBandAnalogIfSignalRoute.AifDitherMode = setting;
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetBandLocking(System.Int32 setting)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // The same lock goes to both synthesizers, the front end, the preselector and the RF
            // preselector, wherever each is bound.
            if (m_SweepSynthesizer != null)
            {
                m_SweepSynthesizer.BandLock = setting;
            }

            if (m_DirectSynthesizer != null)
            {
                m_DirectSynthesizer.BandLock = setting;
            }

            if (m_FrontEndSignalRoute != null)
            {
                m_FrontEndSignalRoute.BandLock = setting;
            }

            if (m_Preselector != null)
            {
                m_Preselector.BandLock = setting;
            }

            if (m_RfPreselector != null)
            {
                m_RfPreselector.BandLock = setting;
            }

            return retCode;
        }

        public SignalPathReturnCode AlignmentSetExternalMixing(
            MixerSetup setup, PelraRel.Physics.SignalInput input, IFTypes ifType, bool sigId)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            MixerSetup setup2Set;

            if (setup == null)
            {
                // Turn off
                setup2Set = new MixerSetup();
            }
            else
            {
                setup2Set = setup;
            }

            if (m_SweepSynthesizer != null)
            {
                if (m_RfPreselector != null)
                {
                    // With the RF preselector bypassed, the synthesizer stops specifying PS
                    // frequencies. Its first IF follows the IF type before the mixer parameters
                    // are set.
                    if (m_RfPreselector.RFPreselectorRoute ==
                        RFPreselector.RFPreselectorRouteSelectEnum.BypassPath)
                    {
                        m_SweepSynthesizer.SpecifyPSFreqs = false;
                        m_SweepSynthesizer.SpecifyPSFreqsForWBTDS = false;
                    }
                }

                m_SweepSynthesizer.CurrentIFreq = MapIfTypeToFirstIfFrequency(ifType);

                // Configure internal mixing / external mixing based on Mixerid
                m_SweepSynthesizer.SetMixerParameters(input, setup2Set, sigId);
            }

            // USB MODE, CONFIGURE THE USB MIXER
            ConfigureExternalMixerUSB(setup2Set);

            return retCode;
        }

        public double MapIfTypeToFirstIfFrequency(PelraRel.Physics.IFTypes ifType)
        {
            return MapIfTypeToFirstIfFrequency(ifType, false);
        }

        public double MapIfTypeToFirstIfFrequency(PelraRel.Physics.IFTypes ifType, bool mapToHighestIfFreq)
        {
            double firstIfFreq = 0.0;

            // Returns 0 when the capabilities have no path for that IF type. mapToHighestIfFreq
            // picks the path's highest first IF instead of its nominal one.
            IFPathSelection ifPathSel = m_HwCapabilities.GetIFPathSelection(ifType);
            
            if (ifPathSel != null)
            {
                if (mapToHighestIfFreq)
                {
                    firstIfFreq = ifPathSel.HighestFirstIFFrequency;
                }
                else
                {
                    firstIfFreq = ifPathSel.FirstIFFrequency;
                }
            }
            
            return firstIfFreq;
        }
        #endregion

        #region Signal path methods

        public SignalPathReturnCode PreviewSignalPath(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Only the external-mixing component acts during preview, on the preview synthesizer.
            // The loop stops at the first failure, and the stored configuration is never changed.
            foreach (SignalPathComponents component in config.SignalPathComponents)
            {
                switch (component)
                {
                    case SignalPathComponents.ExternalMixing:
                        retCode = PreviewExternalMixing(config);
                        break;
                    case SignalPathComponents.SignalPathDependencies:
                    case SignalPathComponents.FrontEnd:
                    case SignalPathComponents.BbiqFrontEnd:
                    case SignalPathComponents.If:
                    case SignalPathComponents.Preselector:
                    case SignalPathComponents.RfPreselector:
                    case SignalPathComponents.FrequencyReference:
                    case SignalPathComponents.CalibrationSignals:
                    case SignalPathComponents.RfInputPort:
                    case SignalPathComponents.TriggerOutputs:
                    case SignalPathComponents.BandLocking:
                    case SignalPathComponents.MMRXInputDigitizer:
                        // Do nothing here
                        break;
                }
                if (retCode != SignalPathReturnCode.Success)
                {
                    break; // Stop because something did not work.
                }
            }

            return retCode;
        }

        public SignalPathReturnCode SetupIFSignalPathDependencies(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Only the dependency component acts in this loop. The synthesizer step follows it,
            // and the configuration is committed only when both succeeded.
            foreach (SignalPathComponents component in config.SignalPathComponents)
            {
                switch (component)
                {
                    case SignalPathComponents.SignalPathDependencies: 
                        retCode = SetupSignalPathDependencies(config);
                        break;
                    case SignalPathComponents.FrontEnd:
                    case SignalPathComponents.BbiqFrontEnd:
                    case SignalPathComponents.If:
                    case SignalPathComponents.Preselector:
                    case SignalPathComponents.RfPreselector:
                    case SignalPathComponents.LISNControl:
                    case SignalPathComponents.FrequencyReference:
                    case SignalPathComponents.CalibrationSignals:
                    case SignalPathComponents.RfInputPort:
                    case SignalPathComponents.TriggerOutputs:
                    case SignalPathComponents.BandLocking:
                    case SignalPathComponents.ExternalMixing:
                    case SignalPathComponents.MMRXInputDigitizer:
                        // Do nothing here
                        break;
                }
                if (retCode != SignalPathReturnCode.Success)
                {
                    break; // Stop because something did not work.
                }
            }

            // Do the synth last since it depends on analog IF being setup
            if (retCode == SignalPathReturnCode.Success)
            {
                retCode = SetupSynthesizerDependencies(config);
            }
            
            if (retCode == SignalPathReturnCode.Success)
            {
                m_SignalPathConfiguration.CopyFrom(config);
            }

            return retCode;
        }


        public SignalPathReturnCode SetupSignalPath(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Components are applied in the order the configuration lists them, and components
            // with no case here are ignored. The first non-Success code ends the loop and skips
            // the commit, while components already set stay changed.
            foreach (SignalPathComponents component in config.SignalPathComponents)
            {
                switch (component)
                {
                    case SignalPathComponents.MUL:
                        retCode = SetupMultiplier(config);
                        break;

                    case SignalPathComponents.SignalPathDependencies:
                        retCode = SetupSignalPathDependencies(config);
                        break;
                    case SignalPathComponents.FrontEnd:
                        retCode = SetupFrontEnd(config);
                        break;
                    case SignalPathComponents.BbiqFrontEnd:
                        retCode = SetupBbiqFrontEnd(config);
                        break;
                    case SignalPathComponents.If:
                        retCode = SetupIf(config);
                        break;
                    case SignalPathComponents.Preselector:
                        retCode = SetupPreselector(config);
                        break;
                    case SignalPathComponents.RfPreselector:
                        retCode = SetupRfPreselector(config);
                        break;
                    case SignalPathComponents.LISNControl:
                        retCode = SetupRfPreselLISNControl(config);
                        break;
                    case SignalPathComponents.FrequencyReference:
                        retCode = SetupFrequencyReference(config);
                        break;
                    case SignalPathComponents.CalibrationSignals:
                        retCode = SetupCalibrationSignals(config);
                        break;
                    case SignalPathComponents.RfInputPort:
                        retCode = SetupRfInputPort(config);
                        break;
                    case SignalPathComponents.TriggerOutputs:
                        retCode = SetupTriggerOutputs(config);
                        break;
                    case SignalPathComponents.BandLocking:
                        retCode = SetupBandLocking(config);
                        break;
                    case SignalPathComponents.ExternalMixing:
                        retCode = SetupExternalMixing(config);
                        break;
                }
                if (retCode != SignalPathReturnCode.Success)
                {
                    break; // Stop because something did not work.
                }
            }
            
            if (retCode == SignalPathReturnCode.Success)
            {
                m_SignalPathConfiguration.CopyFrom(config);
            }
            
            return retCode;
        }
        

        public SignalPathReturnCode UpdateSignalPath(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // ResetBand makes UpdateFrontEnd skip the front end, while the frequency reference is
            // still updated.
            UpdateSignalPath(config, ResetBand);

            return retCode;
        }

        public SignalPathReturnCode UpdateSignalPath(SignalPathConfiguration config, SweepSegmentInfo segment)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // After the update for the segment's band, the analog IF is set for the configured
            // input and path. The multiplier and front end are tuned to the segment's center; for
            // example, 1.0 to 1.2 GHz gives 1.1 GHz.
            UpdateSignalPath(config, segment.MixFreqBandRoute);

            if (m_AifSignalRoute != null)
            {
                m_AifSignalRoute.SetSignalInput(config.SignalInput);
                m_AifSignalRoute.SetupIFSignalPath(config.IfPathSelection, config.AnalogIfRouteConfiguration);
            }
            m_Multiplier.SetupCenterFrequencyEx((segment.StartFreq + segment.StopFreq) / 2, segment);
            m_FrontEndSignalRoute.SetCenterFreq((segment.StartFreq + segment.StopFreq) / 2);
            m_FrontEndSignalRoute.MixFreqBandRoute = segment.MixFreqBandRoute;

            return retCode;
        }

        public SignalPathReturnCode UpdateSignalPath(SignalPathConfiguration config, MixFreqBandRouteSelectEnum band)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Only the front end, for the given band, and the frequency reference are updated.
            // Other components keep their earlier setup.
            foreach (SignalPathComponents component in config.SignalPathComponents)
            {
                switch (component)
                {
                    case SignalPathComponents.SignalPathDependencies:
                        // Do nothing here
                        break;
                    case SignalPathComponents.FrontEnd:
                        retCode = UpdateFrontEnd(config, band);
                        break;
                    case SignalPathComponents.BbiqFrontEnd:
                    case SignalPathComponents.If:
                        // Do nothing here
                        break;
                    case SignalPathComponents.Preselector:
                    case SignalPathComponents.RfPreselector:
                        // Do nothing here
                        break;
                    case SignalPathComponents.FrequencyReference:
                        retCode = UpdateFrequencyReference(config);
                        break;
                    case SignalPathComponents.CalibrationSignals:
                    case SignalPathComponents.RfInputPort:
                    case SignalPathComponents.TriggerOutputs:
                    case SignalPathComponents.BandLocking:
                    case SignalPathComponents.ExternalMixing:
                    case SignalPathComponents.MMRXInputDigitizer:
                        // Do nothing here
                        break;
                }
                if (retCode != SignalPathReturnCode.Success)
                {
                    break; // Stop because something did not work.
                }
            }

            return retCode;
        }

        public SignalPathReturnCode CleanupSignalPath(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Only the front end has cleanup work.
            foreach (SignalPathComponents component in config.SignalPathComponents)
            {
                switch (component)
                {
                    case SignalPathComponents.SignalPathDependencies:
                        // Do nothing here
                        break;
                    case SignalPathComponents.FrontEnd:
                        retCode = CleanupFrontEnd(config);
                        break;
                    case SignalPathComponents.BbiqFrontEnd:
                    case SignalPathComponents.If:
                    case SignalPathComponents.Preselector:
                    case SignalPathComponents.RfPreselector:
                    case SignalPathComponents.FrequencyReference:
                    case SignalPathComponents.CalibrationSignals:
                    case SignalPathComponents.RfInputPort:
                    case SignalPathComponents.TriggerOutputs:
                    case SignalPathComponents.BandLocking:
                    case SignalPathComponents.ExternalMixing:
                    case SignalPathComponents.MMRXInputDigitizer:
                        // Do nothing here
                        break;
                }
                if (retCode != SignalPathReturnCode.Success)
                {
                    break; // Stop because something did not work.
                }
            }

            return retCode;
        }

        /// <summary>
        /// Returns the preselector scan up time for the given tracking generator frequency range.
        /// </summary>
        public double GetScanUpTimeForESCInSecs(double tgFrequencyStart, double tgFrequencyStop)
        {
            double scanUpTime = 0.0;

            // Reads 0 when no preselector is bound.
            if (m_Preselector != null)
            {
                scanUpTime = m_Preselector.GetScanUpTimeForESCInSecs(tgFrequencyStart, tgFrequencyStop);
            }

            return scanUpTime;
        }

        #endregion

        #region Private methods

        private bool IsSignalPathComponentEnabled(List<SignalPathComponents> components, SignalPathComponents component)
        {
            // Linear search that stops at the first match.
            bool isEnabled = false;
            for (int c = 0; c < components.Count; c++)
            {
                
                if (component == components[c])
                {
                    isEnabled = true;
                    break;
                }
            }
            return isEnabled;
        }

        private SignalPathReturnCode PreviewExternalMixing(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            PelraRel.SAPhysics.ExternalMixing.MixerSetup setup2Set;
            
            if (config.ExternalMixerSetup == null)
            {
                // Turn off
                setup2Set = new MixerSetup();
            }
            else
            {
                setup2Set = config.ExternalMixerSetup;
            }

            if (m_PreviewSettingsSweepSynthesizer != null)
            {
                // The first IF comes from the configuration's IF path when set, otherwise from its
                // IF type. The preview synthesizer then takes the mixer parameters, and a missing
                // preview synthesizer gives ResourceMissing.
                if (config.IfPathSelection != null)
                {
                    m_PreviewSettingsSweepSynthesizer.CurrentIFreq = config.IfPathSelection.FirstIFFrequency;
                }
                else
                {
                    m_PreviewSettingsSweepSynthesizer.CurrentIFreq = MapIfTypeToFirstIfFrequency(config.IfType);
                }
                m_PreviewSettingsSweepSynthesizer.SetMixerParameters(
                    config.SignalInput, setup2Set, config.SweptSignalIdentificationEnabled);
            }
            else
            {
                ReportMissingHardware("SignalPathRole.PreviewExternalMixing()", "Preview settings synthesizer");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            return retCode;
        }

        private SignalPathReturnCode SetupSignalPathDependencies(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupSignalPathDependencies");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Perform the front end signal route signal path dependency, if configured.
            if (m_FrontEndSignalRoute != null)
            {
                m_FrontEndSignalRoute.SignalPathDependencies = config.SignalPathDependenciesEnabled;
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupSignalPathDependencies()", "Front end signal route");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            // Setup the analog IF signal route signal path.

            if (retCode == SignalPathReturnCode.Success)
            {
                // The analog IF step runs only after the front-end step succeeded.
                // config.IfPathSelection must be set for it.
                AifSignalRoute analogIfSignalRoute = config.IfPathSelection.AnalogIFSignalRoute;
                if (analogIfSignalRoute != null)
                {
                    analogIfSignalRoute.SetupIFPathDependencies(config.IfPathSelection, config.AnalogIfRouteConfiguration);
                }
                else
                {
                    ReportMissingHardware("SignalPathRole.SetupIf()", "Analog IF signal route");
                    retCode = SignalPathReturnCode.ResourceMissing;
                }
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupSignalPathDependencies");
            return retCode;
        }

        private SignalPathReturnCode SetupMultiplier(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupMultiplier");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Setup multiplier center frequency
            if (m_Multiplier != null)
            {
                // The multiplier is tuned to the user center frequency, and its LO and IF outputs
                // are copied into the role. A false return becomes Failure, but the outputs are
                // copied either way.
                bool retVal = m_Multiplier.SetupCenterFrequency(UserCenterFrequencyInHz);
                m_LO1stOutput = m_Multiplier.LO1stOutput;
                m_LO2ndOutput = m_Multiplier.LO2ndOutput;
                m_IF = m_Multiplier.IF;


                if (!retVal)
                    retCode = SignalPathReturnCode.Failure;
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupMultiplier()", "Multiplier signal route");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupMultiplier");
            return retCode;
        }

        private SignalPathReturnCode SetupFrontEnd(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupFrontEnd");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_FrontEndSignalRoute != null)
            {
                m_FrontEndSignalRoute.SetupFESignalRoute(config.FrontEndRouteConfiguration);

                // For the Aux IF output to work, lock the resource
                SAFecSignalRoute safe = m_FrontEndSignalRoute as SAFecSignalRoute;
                if ((safe != null) && (safe.AuxIFOutType != AuxIFOutType.Off))
                {
                    // Aux IF output needs the OCXO resource. It passes when this configuration's
                    // handle holds the lock, or during alignment when the resource is free.
                    // Otherwise an abort error is recorded and Failure is returned, after the
                    // route has already been set.
                    if (!(StatusReporter.Instance.GetAligning() && ResourceManager.Instance.IsResourceAvailable(ResourcesToAcquireEnum.OCXO, Guid.Empty)) &&
                        !ResourceManager.Instance.IsResourceLockedByThisHandle(ResourcesToAcquireEnum.OCXO, config.ResourceHandle))
                    {
                        HadsErrorBuilder.Instance.insertError(ReportEnumType.PE_ABORT_ALGORITHM, "Aux IF Out cannot be used unless the resource has been locked.");
                        retCode = SignalPathReturnCode.Failure;
                    }
                }
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupFrontEnd()", "Front end signal route");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupFrontEnd");
            return retCode;
        }

        private SignalPathReturnCode SetupBbiqFrontEnd(SignalPathConfiguration config)
        {
            return SignalPathReturnCode.Success;
        }

        private SignalPathReturnCode SetupIf(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupIf");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // The analog IF route from the configuration's IF path gets the signal input before
            // its path setup.
            AifSignalRoute analogIfSignalRoute = config.IfPathSelection.AnalogIFSignalRoute;
            if (analogIfSignalRoute != null)
            {
                analogIfSignalRoute.SetSignalInput(config.SignalInput);
                analogIfSignalRoute.SetupIFSignalPath(config.IfPathSelection, config.AnalogIfRouteConfiguration);
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupIf()", "Analog IF signal route");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupIf");
            return retCode;
        }

        private SignalPathReturnCode SetupPreselector(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupPreselector");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Preselector
            if (m_Preselector != null)
            {
                // Bypass is used only when the hardware has one and the configuration disables the
                // preselector. Offset, low noise and park are always applied; accuracy is applied
                // only when not locked.
                m_Preselector.PreselectorRoute = (m_Preselector.PreselectorBypassPresent && !config.PreselectorEnabled)
                         ? Preselector.PreselectorRouteSelectEnum.BypassPath
                         : Preselector.PreselectorRouteSelectEnum.InBuildEstimationPath;

                m_Preselector.PreselectorAdjustInHz = config.PreselectorFrequencyOffset;
                m_Preselector.PreselectorLowNoise = config.PreselectorLowNoiseEnabled;
                m_Preselector.ParkPreselector = config.PreselectorParkEnabled;

                if (!m_LockPreselectorSweepAccuracySetting)
                {
                    m_Preselector.PreselectorSweepAccuracyMode = config.PreselectorSweepAccuracySetting;
                }
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupPreselector()", "Preselector");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupPreselector");
            return retCode;
        }

        private SignalPathReturnCode SetupRfPreselector(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupRfPreselector");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // RF Preselector
            if ((m_RfPreselector != null) && (m_RfPreselectorInputControl != null))
            {
                // Needs both the RF preselector and its input control. All configured
                // RF-preselector settings go to the preselector in one call.
                m_RfPreselector.SetupRfPreselectorSignalPath(
                    config.SignalInput,
                    config.UiRfPreselectorEnabled,
                    config.RfPreselectorEnabled,
                    config.RfPreselectorCalibrationSignalSetting,
                    config.RfPreselectorDDSFrequency,
                    config.RfPreselectorBandLockSetting,
                    config.PreampSetting,
                    config.RfPreselectorTunedFrequency,
                    config.RfPreselectorFilterSelected,
                    config.IfType);
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupRfPreselector()", "RF preselector");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupRfPreselector");
            return retCode;
        }

        private SignalPathReturnCode SetupRfPreselLISNControl(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // RF Presel IOB
            if (m_RfPreselLISNControl != null)
            {
                m_RfPreselLISNControl.DiagnosticMode = config.DiagnosticMode;
                m_RfPreselLISNControl.LISNType = config.LISNType;
                m_RfPreselLISNControl.CustomUserPortEnabled = config.CustomUserPortEnabled;
                m_RfPreselLISNControl.UserPort1Direction = config.UserPort1Direction;
                m_RfPreselLISNControl.UserPort2Direction = config.UserPort2Direction;
                m_RfPreselLISNControl.Transceiver1Mode = config.Transceiver1Mode;
                m_RfPreselLISNControl.Transceiver2Mode = config.Transceiver2Mode;
                m_RfPreselLISNControl.UserPortLine = config.UserPortLine;
                m_RfPreselLISNControl.ProtectiveEarthMode = config.ProtectiveEarthMode;
                m_RfPreselLISNControl.HighPassFilterMode = config.HighPassFilterMode;
                m_RfPreselLISNControl.CustomOutput = config.IOBCustomOutput;
                // ProcessOutput is called only after every LISN property has been assigned.
                m_RfPreselLISNControl.ProcessOutput();
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupRfPreselLISNControl()", "RF Presel IOB");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            return retCode;
        }

        private SignalPathReturnCode SetupFrequencyReference(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupFrequencyReference");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Frequency Reference
            if (m_FrequencyReference != null)
            {
                // Unknown sources fall back to the internal timebase.
                switch (config.FrequencyReferenceSource)
                {
                    case PelraRel.Physics.FrequencyReferenceType.Internal:
                        m_FrequencyReference.TimebaseSelection = GenovaFrequencyReference.TimebaseSource.Internal;
                        break;

                    case PelraRel.Physics.FrequencyReferenceType.External:
                        m_FrequencyReference.TimebaseSelection = GenovaFrequencyReference.TimebaseSource.External;
                        break;

                    case PelraRel.Physics.FrequencyReferenceType.WaveGuide:
                        m_FrequencyReference.TimebaseSelection = GenovaFrequencyReference.TimebaseSource.WaveGuide;
                        break;

                    case PelraRel.Physics.FrequencyReferenceType.Comb:
                        m_FrequencyReference.TimebaseSelection = GenovaFrequencyReference.TimebaseSource.COMB;
                        break;

                    default:
                        m_FrequencyReference.TimebaseSelection = GenovaFrequencyReference.TimebaseSource.Internal;
                        break;
                }

                // Lock bandwidth Low, Medium and High select the 50 Hz, 700 Hz and 7000 Hz loop.
                // Unknown values select the 50 Hz loop.
                switch (config.ExternalReferenceLockBandwidthSetting)
                {
                    case ExternalReferenceLockBWType.Low:
                        m_FrequencyReference.Ref100MHZPLLAmpMode = GenovaFrequencyReference.Vcxo100MHzPLLMode.Loop50Hz;
                        break;
                    case ExternalReferenceLockBWType.Medium:
                        m_FrequencyReference.Ref100MHZPLLAmpMode = GenovaFrequencyReference.Vcxo100MHzPLLMode.Loop700Hz;
                        break;
                    case ExternalReferenceLockBWType.High:
                        m_FrequencyReference.Ref100MHZPLLAmpMode = GenovaFrequencyReference.Vcxo100MHzPLLMode.Loop7000Hz;
                        break;
                    default:
                        m_FrequencyReference.Ref100MHZPLLAmpMode = GenovaFrequencyReference.Vcxo100MHzPLLMode.Loop50Hz;
                        break;
                }

                m_FrequencyReference.ExternalReferenceFrequency = config.ExternalReferenceFrequency;
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupFrequencyReference()", "Frequency reference");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupFrequencyReference");
            return retCode;
        }

        private SignalPathReturnCode SetupCalibrationSignals(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupCalibrationSignals");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Calibration Signals
            if (m_FrontEndSignalRoute == null)
            {
                ReportMissingHardware("SignalPathRole.SetupCalibrationSignals()", "Front end signal route");
                retCode = SignalPathReturnCode.ResourceMissing;
            }
            else if (m_CalibrationSignals == null)
            {
                ReportMissingHardware("SignalPathRole.SetupCalibrationSignals()", "Calibration signal");
                retCode = SignalPathReturnCode.ResourceMissing;
            }
            else
            {
                // The front end's input is set first. High isolation on the secondary input
                // overrides the per-input calibration selection.
                m_FrontEndSignalRoute.SignalInput = config.SignalInput;
                if (config.SecondaryRfInputHighIsolation)
                {
                    retCode = SetupHighInputPathIsolation();
                }
                else
                {
                    switch (config.SignalInput)
                    {
                        // Each ECAL channel selects its calibration signal type and turns it on.
                        // RF_INPUT_2 gets the high-isolation setup, and any other input switches
                        // calibration off without touching routes.
                        case PelraRel.Physics.SignalInput.ECALInput_Channel_2:
                            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Narrowband;
                            m_CalibrationSignals.CalSignalState = true;
                            break;
                        case PelraRel.Physics.SignalInput.ECALInput_Channel_1:
                            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Wideband;
                            m_CalibrationSignals.CalSignalState = true;
                            break;
                        case PelraRel.Physics.SignalInput.ECALCombined_Channel_2:
                            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Combined;
                            m_CalibrationSignals.CalSignalState = true;
                            break;
                        case PelraRel.Physics.SignalInput.ECALInput_Channel_3:
                            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Combined1;
                            m_CalibrationSignals.CalSignalState = true;
                            break;
                        case PelraRel.Physics.SignalInput.ECALInput_Channel_4:
                            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Combined2;
                            m_CalibrationSignals.CalSignalState = true;
                            break;
                        case PelraRel.Physics.SignalInput.ECALInput_Channel_5:
                            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Combined3;
                            m_CalibrationSignals.CalSignalState = true;
                            break;
                        case PelraRel.Physics.SignalInput.ECALInput_Channel_6:
                            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.FW350MHZUWQDRIVE;
                            m_CalibrationSignals.CalSignalState = true;
                            break;
                        case PelraRel.Physics.SignalInput.RF_INPUT_2:
                            retCode = SetupHighInputPathIsolation();
                            break;
                        case PelraRel.Physics.SignalInput.CAL_OUT:
                            m_CalibrationSignals.CalSignalState = false;
                            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Off;
                            if (m_FrontEndSignalRoute != null)
                            {
                                m_FrontEndSignalRoute.InputRoute = FESignalRoute.InputRouteSelectEnum.ExternalBypass;
                                m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Disconnect;
                            }
                            else
                            {
                                ReportMissingHardware("SignalPathRole.SetupCalibrationSignals()", "Front end signal route");
                                retCode = SignalPathReturnCode.ResourceMissing;
                            }
                            break;
                        default:
                            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Off;
                            m_CalibrationSignals.CalSignalState = false;
                            break;
                    }
                }
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupCalibrationSignals");
            return retCode;
        }
        private SignalPathReturnCode SetupHighInputPathIsolation()
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Calibration off, then the external bypass with ECal disconnected.
            m_CalibrationSignals.CalSignalState = false;
            m_CalibrationSignals.CalSignalSelection = CalSignals.CalSignalTypes.Off;
            if (m_FrontEndSignalRoute != null)
            {
                m_FrontEndSignalRoute.InputRoute = FESignalRoute.InputRouteSelectEnum.ExternalBypass;
                m_FrontEndSignalRoute.ECalRoute = FESignalRoute.ECalRouteSelectEnum.Disconnect;
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupCalibrationSignals()", "Front end signal route");
                retCode = SignalPathReturnCode.ResourceMissing;
            }
            return retCode;
        }

        private SignalPathReturnCode SetupRfInputPort(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupRfInputPort");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // RF Input Port
            if (m_RfInputPort != null)
            {
                // The port is open only for the hardware upconverter input.
                m_RfInputPort.portValue = ((config.SignalInput == PelraRel.Physics.SignalInput.HW_Upconverter_Input) 
                    ? RFInputPort.PortValue.OPEN : RFInputPort.PortValue.CLOSED);
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupRfInputPort()", "RF input port");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupRfInputPort");
            return retCode;
        }

        private SignalPathReturnCode SetupTriggerOutputs(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupTriggerOutputs");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Trigger Outputs
            if (m_TriggerOutputManager != null)
            {
                m_TriggerOutputManager.SetupTrigger1Out(config.Trigger1OutputConfiguration);
                m_TriggerOutputManager.SetupTrigger2Out(config.Trigger2OutputConfiguration);
                // The PXI trigger is set up only when the capabilities report support.
                if (m_HwCapabilities.PxiTriggerSuppported)
                {
                    m_TriggerOutputManager.SetupPxiTriggerOut(config.PxiTriggerOutputConfiguration);
                }
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupTriggerOutputs()", "Trigger output");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupTriggerOutputs");
            return retCode;
        }


        private SignalPathReturnCode SetupBandLocking(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupBandLocking");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Band Locking
            bool hasPreselector = IsSignalPathComponentEnabled(config.SignalPathComponents, SignalPathComponents.Preselector);
            // The preselectors get the lock only when their components are in the configuration. A
            // missing required part sets ResourceMissing, but the remaining parts are still
            // locked.
            bool hasRFPreselector = IsSignalPathComponentEnabled(config.SignalPathComponents, SignalPathComponents.RfPreselector);

            if (m_SweepSynthesizer != null)
            {
                m_SweepSynthesizer.BandLock = config.BandLockSetting;
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupBandLocking()", "Synthesizer");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            if (m_DirectSynthesizer != null)
            {
                m_DirectSynthesizer.BandLock = config.BandLockSetting;
            }

            if (m_FrontEndSignalRoute != null)
            {
                m_FrontEndSignalRoute.BandLock = config.BandLockSetting;
            }
            else
            {
                ReportMissingHardware("SignalPathRole.SetupBandLocking()", "Front end signal route");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            if (hasPreselector)
            {
                if (m_Preselector != null)
                {
                    m_Preselector.BandLock = config.BandLockSetting;
                }
                else
                {
                    ReportMissingHardware("SignalPathRole.SetupBandLocking()", "Preselector");
                    retCode = SignalPathReturnCode.ResourceMissing;
                }
            }

            if (hasRFPreselector)
            {
                if (m_RfPreselector != null)
                {
                    m_RfPreselector.BandLock = config.BandLockSetting;
                }
                else
                {
                    ReportMissingHardware("SignalPathRole.SetupBandLocking()", "RF preselector");
                    retCode = SignalPathReturnCode.ResourceMissing;
                }
            }

            CallStackTimer.StopSegment("SignalPathRole::SetupBandLocking");
            return retCode;
        }

        private SignalPathReturnCode SetupExternalMixing(SignalPathConfiguration config)
        {
            CallStackTimer.StartSegment("SignalPathRole::SetupExternalMixing");

            SignalPathReturnCode retCode = SignalPathReturnCode.Success;
            PelraRel.SAPhysics.ExternalMixing.MixerSetup setup2Set;

            if (config.ExternalMixerSetup == null)
            {
                // Turn off
                setup2Set = new MixerSetup();
            }
            else
            {
                setup2Set = config.ExternalMixerSetup;
            }

            // The synthesizer's first IF is refreshed before the mixer parameters. The USB mixer
            // is configured even without a synthesizer, and the result is always Success.
            if (m_SweepSynthesizer != null)
            {
                SetupSynthesizerDependencies(config);
                m_SweepSynthesizer.SetMixerParameters(config.SignalInput, setup2Set, config.SweptSignalIdentificationEnabled);
            }
            ConfigureExternalMixerUSB(setup2Set);

            CallStackTimer.StopSegment("SignalPathRole::SetupExternalMixing");
            return retCode;
        }

        private SignalPathReturnCode SetupSynthesizerDependencies(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_SweepSynthesizer != null)
            {
                // The IF path's first IF is preferred, otherwise the IF type mapping. A missing
                // synthesizer is not an error.
                if (config.IfPathSelection != null)
                {
                    m_SweepSynthesizer.CurrentIFreq = config.IfPathSelection.FirstIFFrequency;
                }
                else
                {
                    m_SweepSynthesizer.CurrentIFreq = MapIfTypeToFirstIfFrequency(config.IfType);
                }
            }

            return retCode;
        }

        private void ConfigureExternalMixerUSB(PelraRel.SAPhysics.ExternalMixing.MixerSetup mixerSetup)
        {
            // A MixerID of 0 skips the USB mixer. Otherwise the mixer is changed only in IF or RF
            // mode, and only to an IF path it supports, with its PLL on only for the IF_3_9GHZ
            // path.
            if (mixerSetup.MixerID != 0)
            {
                if (ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.IF_MODE ||
                     ExternalMixerUSB.ExtMixState == ExternalMixerUSB.ExternalMixerState.RF_MODE)
                {
                    ExternalMixerUSB eu = ExternalMixerUSB.Instance;

                    if (eu.SupportedIFPaths.Contains(mixerSetup.IFPath))
                    {
                        eu.IFPath = mixerSetup.IFPath;
                        if (eu.HasPLL)
                        {
                            bool PLLActive = (mixerSetup.IFPath == ExternalMixerIFPath.IF_3_9GHZ);
                            eu.PLLEnabled = PLLActive;
                        }
                    }
                }
            }
        }

        private SignalPathReturnCode UpdateFrontEnd(SignalPathConfiguration config, MixFreqBandRouteSelectEnum band)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_FrontEndSignalRoute != null)
            {
                // ResetBand leaves the front end untouched.
                if (band != ResetBand)
                {
                    m_FrontEndSignalRoute.UpdateFESignalRoute(config.FrontEndRouteConfiguration, band);
                }
            }

            return retCode;
        }

        // Disusing this function due to SSM overhead when updating IF route within Sweep
        private SignalPathReturnCode UpdateIFRoute(SignalPathConfiguration config, SweepSegmentInfo segment)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if ((segment.MixFreqBandRoute > MixFreqBandRouteSelectEnum.UWBand6) && segment.VWBandStepGain > 0.0)
            {
                SAAifSignalRoute saif = config.IfPathSelection.AnalogIFSignalRoute as SAAifSignalRoute;
                saif.UpdateIFSignalPath(segment);
            }

            return retCode;
        }

        private SignalPathReturnCode UpdateFrequencyReference(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            if (m_FrequencyReference != null)
            {
                // The external reference state is refreshed on every update. The phase is aligned
                // to the backplane 10 MHz when requested; otherwise the delta phase returns to its
                // default.
                m_FrequencyReference.UpdateExternalReferenceState();

                if (config.AdjustExternalRefPhase)
                {
                    m_FrequencyReference.AdjustInternalRefWithBackplane10MHz();
                }
                else
                {
                    m_FrequencyReference.SetRefPrestoDeltaPhaseToDefault();
                }
            }
            else
            {
                ReportMissingHardware("SignalPathRole.UpdateFrequencyReference()", "Frequency reference");
                retCode = SignalPathReturnCode.ResourceMissing;
            }

            return retCode;
        }

        private SignalPathReturnCode CleanupFrontEnd(SignalPathConfiguration config)
        {
            SignalPathReturnCode retCode = SignalPathReturnCode.Success;

            // Aux IF output is turned off unless this configuration's handle still holds the OCXO
            // lock. The hop RAM is cleaned up when enabled.
            if (!ResourceManager.Instance.IsResourceLockedByThisHandle(ResourcesToAcquireEnum.OCXO, config.ResourceHandle))
            {
                SAFecSignalRoute safe = m_FrontEndSignalRoute as SAFecSignalRoute;
                if (safe != null)
                {
                    safe.AuxIFOutType = PelraRel.Physics.AuxIFOutType.Off;
                }
            }

            if (m_VWHopRam != null)
            {
                if (m_VWHopRam.HopRamEnabled)
                {
                    m_VWHopRam.CleanupHopRam();
                }
            }

            return retCode;
        }

        #endregion

    }
}
