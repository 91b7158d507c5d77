using System;
using PelraRel.SAPhysics.BBIQ;
using HADS.SigAcq;
using PelraRel.Physics;
using static HADS.Preselector;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.MMRXInputDigitizer;
using System.Collections.Generic;
using PelraRel.SAPhysics.RealTimeSA;
using HADS;
namespace Roles
{
    /// <summary>
    /// Class definition for the SignalPathConfiguration data structure
    /// The main purpose of this strucure is to pass signal path configuration information
    /// initiated by UI code to the Signal Path Factory code. When the Signal Path Factory processes the
    /// SignalPathConfiguration, it populates all "shared" signal path parameters. The factory code also
    /// sets "analysis-specific" signal path parameters such as IFGain or SamplePeriod.
    /// </summary>
    public class SignalPathConfiguration
    {
        #region Private Variables
        private List<SignalPathComponents> m_SignalPathComponents;      // Generic list of signal path components; may not be used on all platforms
        private AIFSignalRouteConfig m_AnalogIfRouteConfiguration;      // Analog IF configuration
        private FESignalRouteConfig m_FrontEndRouteConfiguration;       // Front end configuration
        private TriggerOutConfig m_Trigger1OutputConfiguration;         // Configured trigger setting for Trigger1 out connector
        private TriggerOutConfig m_Trigger2OutputConfiguration;         // Configured trigger setting for Trigger2 out connector
        private TriggerOutConfig m_PxiTriggerOutputConfiguration;       // Configured trigger setting for PXI backplane
        private InputModeEnum[] m_BbiqInputMode;                        // Input mode for BBIQ port1, port2
        private InputConfigEnum[] m_BbiqInputConfiguration;             // BBNormal/BBInverted input configuration
        private InputImpedanceEnum[] m_BbiqInputImpedance;              // 50 ohms/Hi-Z input connection.
        private FrequencyReferenceType m_FrequencyReferenceSource;      // External / internal reference
        private double m_ExternalReferenceFrequency;                // External reference frequency.
        private ExternalReferenceLockBWType m_ExternalReferenceLockBandwidthSetting;                // Lock BW for external ref.
        private bool m_PreselectorEnabled;                  // Preselector enable control.
        private bool m_PreselectorLowNoiseEnabled;                  // Preselector uses Low Noise Mode instead
        private bool m_PreselectorParkEnabled;                  // Preselector should be parked or not
        private double m_PreselectorFrequencyOffset;                // Preselector width offset value.
        private PreselectorSweepAccuracyModeEnum m_PreselectorSweepAccuracySetting;                // Sweep mode, PreselectorSweepAccuracyModeEnum    
        private bool m_RfPreselectorEnabled;                             // RF Preselctor enable
        private bool m_uiRfPreselectorEnabled;                           // RF Preselctor enable from UI
        private double m_RfPreselectorTunedFrequency;                   // Tune Frequency of RF Preselector
        private double m_RfPreselectorDDSFrequency;                     // DDS Frequency of RF Preselector
        private RFPresel_CalPathEnum m_RfPreselectorCalibrationSignalSetting; // RF Preselctor Flat 50 Ohms/Flat LISN50hms
        private RFPreselectorBand m_RfPreselectorBandLockSetting;                 // RF Preselctor Band2..Band5 for Non Track/Sweep
        private RFPresel_Filter_Selection m_RfPreselectorFilterSelected;         // RF preselector filter selection;Bypass,Profile1..Profile7/ProfileAuto
        private int m_BandLockSetting;                             // Preselector band lock configuration

        private bool m_SweptSignalIdentificationEnabled;    // Track/Swept controller
        private bool m_SignalPathDependenciesEnabled;       // Signal path component dependency management enable

        private Guid m_ResourceHandle;                      // Server-based resource handle associated with this signal path component

        // new properties
        private IFPathSelection m_IfPathSelection;
        private ImageProtectMode m_ImageProtectMode;        // 0=No protection, 1 = Image transition protection
        private bool m_SecondaryRfInputHighIsolation;        // 0 = no filtering for secondary rf input (default), 1 = 45 dB LPF for when off port 4 is being used
        // for close in measurements or clipping.
        #region AcqeMon Variables

        /// <summary>
        /// Emulate old EN55022 setting for UI.
        /// </summary>
        protected bool m_DiagMode;

        /// <summary>
        /// LISN Type
        /// </summary>
        protected LISNType m_LISNType;

        /// <summary>
        /// Custom User Port for LISN816 1700 ?
        /// </summary>
        protected bool m_CustomUserPortEnabled;

        /// <summary>
        /// User Pori 1 Direction;
        /// </summary>
        protected LISNUserPortDirection m_UserPort1Direction;

        /// <summary>
        ///  User Port 2 Direction;
        /// </summary>
        protected LISNUserPortDirection m_UserPort2Direction;

        /// <summary>
        /// Transceiver 1 Mode;
        /// </summary>
        protected LISNTransceiverMode m_Transceiver1Mode;

        /// <summary>
        /// Transceiver 2 Mode;
        /// </summary>
        protected LISNTransceiverMode m_Transceiver2Mode;

        /// <summary>
        /// Protocol of User port.
        /// </summary>
        protected UserPortLine m_UserPortLine;

        /// <summary>
        /// PE Type.
        /// </summary>
        protected LISNPEarth m_ProtectiveEarthMode;

        /// <summary>
        /// HighPassFilter.
        /// </summary>
        protected bool m_HighPassFilterMode;



        /// <summary>
        /// Custom Output.
        /// </summary>
        protected int m_CustomOutput;

        #endregion

        #region Variables For Greenland
        private bool m_AdjustExternalRefPhase;
        private bool m_WideBandBctTrigger;
        #endregion
        private GainRangeSetting m_MMRXInputDigitizerGainSetting;
        private MMRXInputMode m_MMRXInputDigitizerInputMode;
        private bool m_MMRXInputADCDitherEnable;
        private bool m_MMRXInputDCCoupled;      // Set MMRX digitizer input DC coupled or AC coupled
        #endregion

        /// <summary>
        ///  Constructor (with initialization routine)
        /// </summary>
        public SignalPathConfiguration()
        {
            // Reset allocates every route, trigger and BBIQ object. The forwarding properties
            // dereference these without checks, so they must exist before any property is used.
            Reset();
        }

        #region Public Access Functions

        /// <summary>
        /// List of components in the signal path
        /// </summary>
        public List<SignalPathComponents> SignalPathComponents
        {
            get
            {
                // The live list is returned, so callers can add or remove components directly. A
                // null set here is replaced by a new list in CopyFrom when the source has one.
                return m_SignalPathComponents;
            }
            set
            {
                m_SignalPathComponents = value;
            }
        }

        /// <summary>
        /// 0 = no filtering for secondary rf input (default), 1 = 45 dB LPF for when off port 4 is being used for close in measurements or clipping.
        /// </summary>
        public bool SecondaryRfInputHighIsolation
        {
            get
            {
                return m_SecondaryRfInputHighIsolation;
            }
            set
            {
                m_SecondaryRfInputHighIsolation = value;
            }
        }

        /// <summary>
        /// Contains the analog IF configuration
        /// </summary>
        public AIFSignalRouteConfig AnalogIfRouteConfiguration
        {
            get
            {
                return m_AnalogIfRouteConfiguration;
            }
            set
            {
                // This stores the caller's object itself, so later writes through the forwarding
                // properties change that same object. Assigning null makes every analog IF
                // forwarding property throw.
                m_AnalogIfRouteConfiguration = value;
            }
        }

        /// <summary>
        /// Pre-filter bandwidth setting (Analog IF)
        /// </summary>
        public PreFilterEnable AnalogIfPrefilterSetting
        {
            get
            {
                // Like the other forwarding properties, this reads through
                // m_AnalogIfRouteConfiguration. It throws NullReferenceException if that object
                // was set to null through AnalogIfRouteConfiguration.
                return m_AnalogIfRouteConfiguration.PrefilterMode;
            }
            set
            {
                m_AnalogIfRouteConfiguration.PrefilterMode = value;
            }
        }

        /// <summary>
        /// Pre-filter bandwidth setting (Analog IF)
        /// </summary>
        public double AnalogIfPrefilterBandwidth
        {
            get
            {
                return m_AnalogIfRouteConfiguration.PrefilterBW;
            }
            set
            {
                m_AnalogIfRouteConfiguration.PrefilterBW = value;
            }
        }

        /// <summary>
        /// IF/AUX IF in wideband mode (spectrum analysis mode only)
        /// </summary>
        public bool AnalogIfWideBandPathEnabled
        {
            get
            {
                return m_AnalogIfRouteConfiguration.IFWide;
            }
            set
            {
                m_AnalogIfRouteConfiguration.IFWide = value;
            }
        }

        /// <summary>
        /// IF ACP filter insertion (spectrum analysis mode only)
        /// </summary>
        public bool AnalogIfAcpFilterEnabled
        {
            get
            {
                return m_AnalogIfRouteConfiguration.IFACPFilter;
            }
            set
            {
                m_AnalogIfRouteConfiguration.IFACPFilter = value;
            }
        }

        /// <summary>
        /// Retune to avoid spurs (in CR, always true)
        /// </summary>
        public bool AnalogIfDodgeSpurs
        {
            get
            {
                return m_AnalogIfRouteConfiguration.DodgeSpurs;
            }
            set
            {
                m_AnalogIfRouteConfiguration.DodgeSpurs = value;
            }
        }

        /// <summary>
        /// ADC shift frequency.
        /// </summary>
        public ImageShiftFrequency AnalogIfImageShiftType
        {
            get
            {
                return m_AnalogIfRouteConfiguration.ImageShiftType;
            }
            set 
            { 
                m_AnalogIfRouteConfiguration.ImageShiftType = value;
            }
        }

        /// <summary>
        /// ADC shift frequency for custom.
        /// </summary>
        public double AnalogIfImageShiftCustom  
        {
            get
            {
                return m_AnalogIfRouteConfiguration.ImageShiftCustom;
            }
            set 
            { 
                m_AnalogIfRouteConfiguration.ImageShiftCustom = value;
            }
        }

        /// <summary>
        /// Signal path IF path selection
        /// </summary>
        public IFTypes IfType
        {
            get
            {
                return m_AnalogIfRouteConfiguration.IFType;
            }
            set 
            { 
                m_AnalogIfRouteConfiguration.IFType = value;
                // The IF type is written to both the analog IF and the front-end route objects so
                // the two agree. The getter reads only the analog IF copy, so replacing
                // FrontEndRouteConfiguration afterwards can leave them different.
                m_FrontEndRouteConfiguration.IFType = value;
            }
        }

        /// <summary>
        /// If BW
        /// </summary>
        public double Ifbw
        {
            get
            {
                return m_AnalogIfRouteConfiguration.IFBW;
            }
            set 
            {
                m_AnalogIfRouteConfiguration.IFBW = value;
            }
        }

        /// <summary>
        /// IF shape
        /// </summary>
        public RBWType IfbwShape 
        {
            get
            {
                return m_AnalogIfRouteConfiguration.IFBWShape;
            }
            set 
            { 
                m_AnalogIfRouteConfiguration.IFBWShape = value;
            }
        }

        /// <summary>
        /// Dual IF setting
        /// </summary>
        public AIFSignalRouteConfig.DualIFConfiguration DualIFSetting
        {
            get { return m_AnalogIfRouteConfiguration.DualIFSetting;}
            set { m_AnalogIfRouteConfiguration.DualIFSetting = value;}
        }

        /// <summary>
        /// IF sample period (synthesizer settle and stabilization)
        /// </summary>
        public double SamplePeriod
        {
            get
            {
                return m_AnalogIfRouteConfiguration.SamplePeriod;
            }
            set 
            { 
                m_AnalogIfRouteConfiguration.SamplePeriod = value;
            }
        }

        /// <summary>
        /// IF gain setting (first IF path only)
        /// </summary>
        public double IfGain
        {
            get 
            {
                return m_AnalogIfRouteConfiguration.IFGain;
            }
            set
            {
                m_AnalogIfRouteConfiguration.IFGain = value;
            }
        }

        /// <summary>
        /// IF gain offset setting
        /// </summary>
        public int IFGainOffset
        {
            get
            {
                return m_AnalogIfRouteConfiguration.IFGainOffset;
            }
            set
            {
                m_AnalogIfRouteConfiguration.IFGainOffset = value;
            }
        }

        /// <summary>
        /// ADC dither setting
        /// </summary>
        public ADCDitherMode AdcDitherSetting
        {
            get
            {
                return m_AnalogIfRouteConfiguration.DitherMode;
            }
            set 
            {
                m_AnalogIfRouteConfiguration.DitherMode = value;
            }
        }

        /// <summary>
        /// special IF mode for CISPR compliance (time-domain based CR1/4 detectors)
        /// </summary>
        public bool EMCTimeDomainMode
        {
            get
            {
                return m_AnalogIfRouteConfiguration.EMCTimeDomainMode;
            }
            set 
            { 
                m_AnalogIfRouteConfiguration.EMCTimeDomainMode = value;
            }
        }

        /// <summary>
        /// FFT window type
        /// </summary>
        public FFTWindowType FFTWindowType 
        {
            get
            {
                return m_AnalogIfRouteConfiguration.FFTWindowType;
            }
            set 
            {
                m_AnalogIfRouteConfiguration.FFTWindowType = value;
            }
        }

        /// <summary>
        /// FFT window length
        /// </summary>
        public int FFTWindowLength
        {
            get
            {
                return m_AnalogIfRouteConfiguration.FFTWindowLength;
            }
            set 
            {
                m_AnalogIfRouteConfiguration.FFTWindowLength = value;
            }
        }

        /// <summary>
        /// Signal acquisition type
        /// </summary>
        public SacqReqTypes SacqType
        {
            get
            {
                return m_AnalogIfRouteConfiguration.SacqType;
            }

            set
            {
                m_AnalogIfRouteConfiguration.SacqType = value;
            }
        }

        /// <summary>
        /// Contains the front-end configuration
        /// </summary>
        public FESignalRouteConfig FrontEndRouteConfiguration
        {
            get
            {
                return m_FrontEndRouteConfiguration;
            }

            set
            {
                // This stores the caller's object. All front-end forwarding properties, and the
                // mirrored writes in IfType, PreampSetting, AuxiliaryIfOutputSetting and
                // IfPathSelection, go to it. A null value makes them throw.
                m_FrontEndRouteConfiguration = value;
            }
        }

        /// <summary>
        /// Signal input type, RF IN, RFIO, 10 MHz out, etc.
        /// </summary>
        public SignalInput SignalInput
        {
            get
            {
                return m_FrontEndRouteConfiguration.SignalInput;
            }
            set 
            {
                m_FrontEndRouteConfiguration.SignalInput = value;
            }
        }

        /// <summary>
        /// If SignalInput = RFIO, which RFIO(s) to configure?
        /// </summary>
        public SignalInput[] RfioSignalInputs
        {
            get
            {
                return m_FrontEndRouteConfiguration.RfioSignalInputs;
            }
            set 
            {
                m_FrontEndRouteConfiguration.RfioSignalInputs = value;
            }
        }

        /// <summary>
        /// If SignalInput = RFIO, configure same/different output sources for 2 RFIO ports
        /// </summary>
        public QUAVIRIXSourceRFIO[] RfioSignalOutputs
        {            
            get
            {
                return m_FrontEndRouteConfiguration.RfioSignalOutputs;
            }
            set 
            {
                m_FrontEndRouteConfiguration.RfioSignalOutputs = value;
            }
        }

        /// <summary>
        /// Is sequenced input enabled?
        /// </summary>
        public bool SequencedInputEnabled 
        {
            get
            {
                return m_FrontEndRouteConfiguration.SequencedInput;
            }
            set
            {
                m_FrontEndRouteConfiguration.SequencedInput = value;
            }
        }

        /// <summary>
        /// Is sequenced output enabled?
        /// </summary>
        public bool SequencedOutputEnabled
        {
            get
            {
                return m_FrontEndRouteConfiguration.SequencedOutput;
            }
            set
            {
                m_FrontEndRouteConfiguration.SequencedOutput = value;
            }
        }

        /// <summary>
        /// DC coupling enable/disable setting
        /// </summary>
        public bool DCCouplingEnabled
        {
            get
            {
                return m_FrontEndRouteConfiguration.DCCoupled;
            }
            set 
            {
                m_FrontEndRouteConfiguration.DCCoupled = value;
            }
        }

        /// <summary>
        /// RF input mechanical attenuator setting
        /// </summary>
        public double MechanicalAttenuationSetting
        {
            get
            {
                return m_FrontEndRouteConfiguration.MechAttenSetting;
            }
            set 
            { 
                m_FrontEndRouteConfiguration.MechAttenSetting = value;
            }
        }

        /// <summary>
        /// RF input mechanical attenuator bypass setting
        /// </summary>
        public bool MechanicalAttenuationBypassEnabled
        {
            get
            {
                return m_FrontEndRouteConfiguration.MechanicalAttenBypass;
            }
            set 
            { 
                m_FrontEndRouteConfiguration.MechanicalAttenBypass = value;
            }
        }

        /// <summary>
        /// Electronic attenuator setting (includes preamp on/off setting)
        /// </summary>
        public double ElectronicAttenuationSetting
        {
            get
            {
                return m_FrontEndRouteConfiguration.EAttenSetting;
            }
            set 
            { 
               m_FrontEndRouteConfiguration.EAttenSetting = value;
            }
        }
        
        /// <summary>
        /// Electronic attenuator enable/disable setting
        /// </summary>
        public bool ElectronicAttenuationEnabled
        {
            get
            {
                return m_FrontEndRouteConfiguration.EAtten;
            }
            set 
            { 
               m_FrontEndRouteConfiguration.EAtten = value;
            }
        }

        /// <summary>
        /// (2-8) GHz input mechanical attenuator setting
        /// </summary>
        public double SecondInputMechanicalAttenuatorSetting
        {
           get { return m_FrontEndRouteConfiguration.SecondInputMechanicalAttenSetting; }
           set { m_FrontEndRouteConfiguration.SecondInputMechanicalAttenSetting = value; }
        }

        /// <summary>
        /// Low band switch bypass setting
        /// </summary>
        public bool LowBandSwitchBypassEnabled
        {
            get
            {
                return m_FrontEndRouteConfiguration.LowBandSwitchBypass;
            }
            set 
            { 
               m_FrontEndRouteConfiguration.LowBandSwitchBypass = value;
            }
        }

        /// <summary>
        /// Electronic attenuator preamp attenuation setting
        /// </summary>
        public PreampSetting PreampSetting
        {
            get
            {
                return m_FrontEndRouteConfiguration.Preamp;
            }
            set 
            { 
                m_FrontEndRouteConfiguration.Preamp = value;
                // Preamp is stored in both route objects; the getter reads the front-end one.
                m_AnalogIfRouteConfiguration.Preamp = value;
            }
        }

        /// <summary>
        /// Applies only to external mixing paths (using external mixer). x dB internal attenuator
        /// Range: 0 - 59 dB (in 1 dB steps, typ)
        /// </summary>
        public double FrontEndAttenSetting
        {
            get { return m_FrontEndRouteConfiguration.FrontEndAttenSetting; }
            set { m_FrontEndRouteConfiguration.FrontEndAttenSetting = value; }
        }

        /// <summary>
        /// Applies only to external mixing paths (using external mixer). x dB external attenuator
        /// </summary>
        public bool AutoFEGainEnabled
        {
            get { return m_FrontEndRouteConfiguration.AutoFEGainEnabled; }
            set { m_FrontEndRouteConfiguration.AutoFEGainEnabled = value; }
        }

        /// <summary>
        /// Applies only to external mixing paths (using external mixer). x dB external attenuator
        /// </summary>
        public double AutoFEGain
        {
            get { return m_FrontEndRouteConfiguration.AutoFEGain; }
            set { m_FrontEndRouteConfiguration.AutoFEGain = value; }
        }
        
        /// <summary>
        /// IF mux input selection
        /// </summary>
        public IFMuxInput IfMuxInput
        {
            get
            {
                return m_FrontEndRouteConfiguration.IFMuxInput;
            }
            set 
            {
                m_FrontEndRouteConfiguration.IFMuxInput = value;
            }
        }

        /// <summary>
        /// IF mux output selection
        /// </summary>
        public IFMuxOutput IfMuxOutput
        {
            get
            {
                return m_FrontEndRouteConfiguration.IFMuxOutput;
            }
            set 
            { 
                m_FrontEndRouteConfiguration.IFMuxOutput = value;
            }
        }

        /// <summary>
        /// Selects between raw1,2 or cal1,2 auxiliary IF output
        /// </summary>
        public AuxIFOutType AuxiliaryIfOutputSetting
        {
            get
            {
                return m_FrontEndRouteConfiguration.AuxIFOutType;
            }
            set 
            { 
                m_FrontEndRouteConfiguration.AuxIFOutType = value;
                // The aux IF output type is mirrored into the analog IF route object; the getter
                // reads the front-end one.
                m_AnalogIfRouteConfiguration.AuxIFOutType = value;
            }
        }

        /// <summary>
        /// Frequency for arbitrary VSA type auxiliary IF output
        /// </summary>
        public double ArbitraryIfOutputFrequency
        {
            get
            {
                return m_FrontEndRouteConfiguration.ArbIFOutFreq;
            }
            set 
            { 
                m_FrontEndRouteConfiguration.ArbIFOutFreq = value;
            }
        }

        /// <summary>
        /// Trigger 1 Out configuration object
        /// </summary>
        public TriggerOutConfig Trigger1OutputConfiguration
        {
          get { return m_Trigger1OutputConfiguration; }
          // This stores the caller's object. The Trigger1 forwarding properties and Trigger1Source
          // then act on it, and a null value makes them throw.
          set { m_Trigger1OutputConfiguration = value; }
        }

        /// <summary>
        /// Trigger 2 Out configuration object
        /// </summary>
        public TriggerOutConfig Trigger2OutputConfiguration
        {
            get { return m_Trigger2OutputConfiguration; }
            set { m_Trigger2OutputConfiguration = value; }
        }

        /// <summary>
        /// PXI trigger out configuration object
        /// </summary>
        public TriggerOutConfig PxiTriggerOutputConfiguration
        {
            get { return m_PxiTriggerOutputConfiguration; }
            set { m_PxiTriggerOutputConfiguration = value; }
        }

        /// <summary>
        /// The internal reference this signal path's trigger output BNC connector
        /// </summary>
        public TriggerSource Trigger1Source
        {
            get
            {
                return m_Trigger1OutputConfiguration.TriggerSourceSetting;
            }
            set 
            {
                m_Trigger1OutputConfiguration.TriggerSourceSetting = value;
                // Trigger 1's source is also recorded in the analog IF route object.
                // Trigger2Source does not do this.
                m_AnalogIfRouteConfiguration.TriggerSourceSetting = value;
            }
        }

        /// <summary>
        /// The trigger signal that will be internally generated and put out trigger out BNC connector
        /// </summary>
        public TriggerSource Trigger2Source
        {
            set 
            {
                m_Trigger2OutputConfiguration.TriggerSourceSetting = value;
            }
            get
            {
                return m_Trigger2OutputConfiguration.TriggerSourceSetting;
            }
        }

        /// <summary>
        /// The type of signal put out from trigger1 out connector
        /// </summary>
        public TriggerOutType Trigger1OutputType
        {
            get
            {
                return m_Trigger1OutputConfiguration.TriggerOutSetting;
            }
            set 
            { 
                m_Trigger1OutputConfiguration.TriggerOutSetting = value;
            }
        }
    
        /// <summary>
        /// The type of signal put out from trigger2 out connector
        /// </summary>
        public TriggerOutType Trigger2OutputType
        {
            get
            {
                return m_Trigger2OutputConfiguration.TriggerOutSetting;
            }
            set 
            { 
                m_Trigger2OutputConfiguration.TriggerOutSetting = value;
            }
        }

        /// <summary>
        /// The type of signal put out from PXI TrigOut connector
        /// </summary>
        public TriggerOutType PxiTriggerOutputType
        {
            get
            {
                return m_PxiTriggerOutputConfiguration.TriggerOutSetting;
            }
            set { m_PxiTriggerOutputConfiguration.TriggerOutSetting = value; }
        }

        /// <summary>
        /// PXI_TrigOut index number
        /// </summary>
        public int PxiTriggerOutputIndex
        {
            get { return m_PxiTriggerOutputConfiguration.PxiTriggerOutputIndex;}
            set { m_PxiTriggerOutputConfiguration.PxiTriggerOutputIndex = value;}
        }

        /// <summary>
        /// The state of signal to put out from trigger1 out connector
        /// </summary>
        public TriggerOutConfig.TriggerOutDataType Trigger1OutputDataType
        {
            get
            {
                return m_Trigger1OutputConfiguration.TriggerOutDataSetting;
            }
            set 
            { 
                m_Trigger1OutputConfiguration.TriggerOutDataSetting = value;
            }
        }
        
        /// <summary>
        /// The state of signal to put out from trigger2 out connector
        /// </summary>
        public TriggerOutConfig.TriggerOutDataType Trigger2OutputDataType
        {
            get
            {
                return m_Trigger2OutputConfiguration.TriggerOutDataSetting;
            }
            set 
            { 
                m_Trigger2OutputConfiguration.TriggerOutDataSetting = value;
            }
        }

        /// <summary>
        /// The state of signal to put out from PXI TrigOut connector
        /// </summary>
        public TriggerOutConfig.TriggerOutDataType PxiTriggerOutputDataType
        {
            get
            {
                return m_PxiTriggerOutputConfiguration.TriggerOutDataSetting;
            }
            set { m_PxiTriggerOutputConfiguration.TriggerOutDataSetting = value; }
        }

        /// <summary>
        /// The trigger1 out polarity
        /// </summary>
        public TriggerOutPolarity Trigger1OutputPolarity
        {
            get
            {
                return m_Trigger1OutputConfiguration.TriggerOutPolaritySetting;
            }
            set 
            { 
                m_Trigger1OutputConfiguration.TriggerOutPolaritySetting = value;
            }
        }

        /// <summary>
        /// The trigger2 out polarity
        /// </summary>
        public TriggerOutPolarity Trigger2OutputPolarity
        {
            get
            {
                return m_Trigger2OutputConfiguration.TriggerOutPolaritySetting;
            }
            set 
            { 
                m_Trigger2OutputConfiguration.TriggerOutPolaritySetting = value;
            }
        }

        /// <summary>
        /// The PXI trigger out polarity
        /// </summary>
        public TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get
            {
                return m_PxiTriggerOutputConfiguration.TriggerOutPolaritySetting;
            }
            set { m_PxiTriggerOutputConfiguration.TriggerOutPolaritySetting = value;}
        }

        /// <summary>
        /// The gate trigger signal source
        /// </summary>
        public GateSource GateTrigSource
        {
            get
            {
                return m_AnalogIfRouteConfiguration.GateTrigSource;
            }
            set 
            { 
                m_AnalogIfRouteConfiguration.GateTrigSource = value;
            }
        }

        /// <summary>
        /// The period trigger signal sync source
        /// </summary>
        public PeriodTrigSyncSource PeriodTrigSyncSource
        {
            get
            {
                return m_AnalogIfRouteConfiguration.PeriodTrigSyncSource;
            }
            set 
            { 
                m_AnalogIfRouteConfiguration.PeriodTrigSyncSource = value;
            }
        }

        /// <summary>
        /// Selects whether to use the internal 10 MHz source or external source
        /// </summary>
        public FrequencyReferenceType FrequencyReferenceSource
        {
          get { return m_FrequencyReferenceSource; }
          set { m_FrequencyReferenceSource = value; }
        }


        /// <summary>
        /// External frequency reference frequency
        /// </summary>
        public double ExternalReferenceFrequency
        {
          get { return m_ExternalReferenceFrequency; }
          set { m_ExternalReferenceFrequency = value; }
        }

        /// <summary>
        /// Locking bandwidth setting for external 10MHz reference
        /// </summary>
        public ExternalReferenceLockBWType ExternalReferenceLockBandwidthSetting
        {
          get { return m_ExternalReferenceLockBandwidthSetting; }
          set { m_ExternalReferenceLockBandwidthSetting = value; }
        }

        /// <summary>
        /// Turn preselector enable.
        /// </summary>
        public bool PreselectorEnabled
        {
            get { return m_PreselectorEnabled; }
            set { m_PreselectorEnabled = value; }
        }

        /// <summary>
        /// Turn preselector low noise mode enable.
        /// </summary>
        public bool PreselectorLowNoiseEnabled
        {

            get { return m_PreselectorLowNoiseEnabled; }
            set { m_PreselectorLowNoiseEnabled = value; }
        }


        /// <summary>
        /// Turn preselector Park on/off.
        /// </summary>
        public bool PreselectorParkEnabled
        {

            get { return m_PreselectorParkEnabled; }
            set { m_PreselectorParkEnabled = value; }
        }


        /// <summary>
        /// Preselctor Frequency offset value 
        /// Used only in ETsi app preselctor corrections
        /// Other apps should ignore
        /// </summary>
        public double PreselectorFrequencyOffset
        {
            get { return m_PreselectorFrequencyOffset; }
            set { m_PreselectorFrequencyOffset = value; }
        }

        /// <summary>
        /// Preselctor Sweep mode
        /// KeepSameMode,ChangeToAccurateMode,ChangeToSweptMode,AlwaysSwept
        /// </summary>
        public PreselectorSweepAccuracyModeEnum PreselectorSweepAccuracySetting
        {
            get { return m_PreselectorSweepAccuracySetting; }
            set { m_PreselectorSweepAccuracySetting = value; }
        }



        /// <summary>
        /// UI does not control preselector enable
        /// </summary>
        public bool UiRfPreselectorEnabled
        {
            get { return m_uiRfPreselectorEnabled; }
            set { m_uiRfPreselectorEnabled = value; }
        }

        /// <summary>
        /// UI does not control preselector enable
        /// </summary>
        public bool RfPreselectorEnabled
        {
            // RfPreselectorEnabled and UiRfPreselectorEnabled are separate fields. Nothing in this
            // class links one to the other.
            get { return m_RfPreselectorEnabled; }
            set { m_RfPreselectorEnabled = value; }
        }


        /// <summary>
        /// PreselctorBandLock Selection
        /// </summary>
        public RFPreselectorBand RfPreselectorBandLockSetting
        {
            get { return m_RfPreselectorBandLockSetting; }
            set { m_RfPreselectorBandLockSetting = value; }
        }


        /// <summary>
        /// RF Preselctor Calibration signal path selection
        /// </summary>
        public RFPresel_CalPathEnum RfPreselectorCalibrationSignalSetting
        {
            get { return m_RfPreselectorCalibrationSignalSetting; }
            set { m_RfPreselectorCalibrationSignalSetting = value; }
        }

        /// <summary>
        /// Preselctor DDS Frequency value (applies only to manual mode)
        /// </summary>
        public double RfPreselectorDDSFrequency
        {
            get { return m_RfPreselectorDDSFrequency; }
            set { m_RfPreselectorDDSFrequency = value; }
        }

        /// <summary>
        /// Preselctor Center Frequency value (applies only to manual mode)
        /// </summary>
        public double RfPreselectorTunedFrequency
        {
            get { return m_RfPreselectorTunedFrequency; }
            set { m_RfPreselectorTunedFrequency = value; }
        }

        /// <summary>
        /// RF preselector filter selection
        /// </summary>
        public RFPresel_Filter_Selection RfPreselectorFilterSelected
        {
            get { return m_RfPreselectorFilterSelected; }
            set { m_RfPreselectorFilterSelected = value; }
        }

        /// <summary>
        /// Turn Emc diag bit On/off.
        /// </summary>
        public bool DiagnosticMode
        {

            get { return m_DiagMode; }
            set { m_DiagMode = value; }
        }

        /// <summary>
        /// LISN Type.
        /// </summary>
        public LISNType LISNType
        {

            get { return m_LISNType; }
            set { m_LISNType = value; }
        }

        /// <summary>
        /// Custom User Port for LISN816 1700 ?.
        /// </summary>
        public bool CustomUserPortEnabled
        {

            get { return m_CustomUserPortEnabled; }
            set { m_CustomUserPortEnabled = value; }
        }

        /// <summary>
        /// User Port 1 Direction.
        /// </summary>
        public LISNUserPortDirection UserPort1Direction
        {

            get { return m_UserPort1Direction; }
            set { m_UserPort1Direction = value; }
        }

        /// <summary>
        /// User Port 2 Direction.
        /// </summary>
        public LISNUserPortDirection UserPort2Direction
        {

            get { return m_UserPort2Direction; }
            set { m_UserPort2Direction = value; }
        }

        /// <summary>
        /// Transceiver 1 Mode.
        /// </summary>
        public LISNTransceiverMode Transceiver1Mode
        {

            get { return m_Transceiver1Mode; }
            set { m_Transceiver1Mode = value; }
        }

        /// <summary>
        /// Transceiver 2 Mode.
        /// </summary>
        public LISNTransceiverMode Transceiver2Mode
        {

            get { return m_Transceiver2Mode; }
            set { m_Transceiver2Mode = value; }
        }

        /// <summary>
        /// User Port Data.
        /// </summary>
        public UserPortLine UserPortLine
        {

            get { return m_UserPortLine; }
            set { m_UserPortLine = value; }
        }

        /// <summary>
        /// PE Type.
        /// </summary>
        public LISNPEarth ProtectiveEarthMode
        {

            get { return m_ProtectiveEarthMode; }
            set { m_ProtectiveEarthMode = value; }
        }

        /// <summary>
        /// HighPassFilter.
        /// </summary>
        public bool HighPassFilterMode
        {

            get { return m_HighPassFilterMode; }
            set { m_HighPassFilterMode = value; }
        }

        /// <summary>
        /// Custom Output.
        /// </summary>
        public int IOBCustomOutput
        {

            get { return m_CustomOutput; }
            set { m_CustomOutput = value; }
        }

        /// <summary>
        /// BbiqInputConfiguration to select differential or single ended.
        /// </summary>
        public InputConfigEnum[]  BbiqInputConfiguration
        {
            // The getter returns the live array, so element writes by a caller change this
            // configuration directly. The setter stores the caller's array without copying it or
            // checking its length.
            get
            {
                return m_BbiqInputConfiguration;
            }

            set
            {
                m_BbiqInputConfiguration = value;
            }
        }

        /// <summary>
        /// BbiqInputMode.
        /// </summary>

        public InputModeEnum[] BbiqInputMode
        {
            get
            {
                return m_BbiqInputMode;
            }

            set
            {
                m_BbiqInputMode = value;
            }
        }

        /// <summary>
        /// BbiqInputImpedance.
        /// </summary>
        public InputImpedanceEnum[] BbiqInputImpedance
        {
            get
            {
                return m_BbiqInputImpedance;
            }

            set
            {
                m_BbiqInputImpedance = value;
            }
        }

        /// <summary>
        /// Alias name for ImageShiftType
        /// </summary>
        public ImageShiftFrequency ImageShiftType
        {
            // This reads and writes the front-end object's ImageShiftType. AnalogIfImageShiftType
            // uses the analog IF object's field instead, and nothing here keeps the two equal.
            get { return m_FrontEndRouteConfiguration.ImageShiftType; }
            set { m_FrontEndRouteConfiguration.ImageShiftType = value; }
        }

        public ImageProtectMode ImageProtectMode
        {
            get { return m_ImageProtectMode; }
            set { m_ImageProtectMode = value; }
        }

        public int BandLockSetting
        {
            get { return (m_BandLockSetting); }
            set 
            {
                m_BandLockSetting = value;
            }
        }
        /// <summary>
        ///  Is this a track/sweep signal path?
        /// </summary>
        public bool SweptSignalIdentificationEnabled
        {
            get 
            {
                return m_SweptSignalIdentificationEnabled;
            }
            set
            {
                m_SweptSignalIdentificationEnabled = value;
            }
        }

        /// <summary>
        /// If configuring an existing signal path, wait until the entire signal path configuration was received
        /// before updating hardware. If signal path does not exist, this setting is ignored.
        /// </summary>
        public bool SignalPathDependenciesEnabled
        {
            get
            {
                return m_SignalPathDependenciesEnabled;
            }
            set 
            {
                m_SignalPathDependenciesEnabled = value;
            }
        }

        /// <summary>
        /// Resource handle of logical/tranparent signal path
        /// </summary>
        public Guid ResourceHandle
        {
            get
            {
                return m_ResourceHandle;
            }
            set 
            {
                m_ResourceHandle = value;
            }
        }

        /// <summary>
        /// External mixer selector: internal, or external A11 (through 325)
        /// </summary>
        public MixerSetup ExternalMixerSetup
        {
            get
            {
                return m_FrontEndRouteConfiguration.ExternalMixerSetup;
            }
            set
            {
                m_FrontEndRouteConfiguration.ExternalMixerSetup = value;
            }
        }

        /// <summary>
        /// Wide band BCT trigger enable
        /// </summary>
        public bool WideBandBctTrigger
        {
            get
            {
                return m_WideBandBctTrigger;
            }
            set
            {
                m_WideBandBctTrigger = value;
            }
        }

        /// <summary>
        /// Instructs the signal path factory to not use the internal passive switching path (analog IF path)
        /// </summary>
        public bool UseExternalSwitchBox
        {
            get { return m_FrontEndRouteConfiguration.UseExternalSwitchBox; }
            set { m_FrontEndRouteConfiguration.UseExternalSwitchBox = value; }
        }


        /// <summary>
        /// This property is redundant with RFEs array count settings.
        /// To simplify implementation on the low-level code we have been allocating
        /// dynamically been allocating arrays all sized 1-core member memory accodingly
        /// taking a pass on the other routines that are calling this.
        /// </summary>
        public bool ExternalSwitchBoxSequenced
        {
            // Read-only here; the value comes from the front-end route object.
            get { return m_FrontEndRouteConfiguration.ExternalSwitchBoxSequenced; }
        }

        /// <summary>
        /// This routine gives us the Rx input switch settings for signal path.
        /// Actually the Property is deprecated to make this signal path compliant with
        /// extended external mixing use cases, sequences.
        /// * Internal, External.
        /// Current limitation
        /// Code that is calling this low-level routine has added the
        /// filters to put one member in the list for frontens reducing everyting to the former case.
        /// </summary>
        public ExternalSignalInput[] ExternalRxInSwitchSequence
        {
            get { return m_FrontEndRouteConfiguration.ExternalRxInSwitch; }
            set { m_FrontEndRouteConfiguration.ExternalRxInSwitch = value; }
        }

        /// <summary>
        /// Actually the Property is deprecated to make this signal path compliant with
        /// extended external mixing use cases, sequences.
        /// </summary>
        public bool[] ExternalRxPreampOnSequence
        {
          get { return m_FrontEndRouteConfiguration.ExternalRxPreampOn;  }
          set{ m_FrontEndRouteConfiguration.ExternalRxPreampOn = value; }
        }

        /// <summary>
        /// Setter overload for ExternalRxInSwitchSequence.
        /// Single value setting uses 1 core for array memebers.
        /// This member is part of the current implementation in
        /// place that is using the external rxinswitch and
        /// the external preamp on feature.
        /// </summary>
        public ExternalSignalInput ExternalRxInSwitch
        {
          // Write-only. Any earlier sequence is replaced by a new one-element array holding just
          // this value. Read it back through ExternalRxInSwitchSequence.
          set { 
            var stubExternalRxInSwitchSequence = new ExternalSignalInput[1];
            stubExternalRxInSwitchSequence[0] = value;
              
            this.ExternalRxInSwitchSequence   =  stubExternalRxInSwitchSequence;
          }
        }


        /// <summary>
        /// This routine gives us the state Rx preampon settings per receiver
        /// configuration/hardware design.
        /// Current implementation uses member as single value.
        /// </summary>
        public bool ExternalRxPreampOn
        {
          // Write-only. Any earlier sequence is replaced by a one-element array, so setting true
          // yields { true }. Read it back through ExternalRxPreampOnSequence.
          set
          {
            var stubExternalRxPreampOn = new bool[1];
            stubExternalRxPreampOn[0] = value;

            this.ExternalRxPreampOnSequence = stubExternalRxPreampOn;
          }
        }

        /// <summary>
        /// This setter writes the front-end route object too, so the front-end configuration must
        /// exist when it is called.
        /// </summary>
        public IFPathSelection IfPathSelection
        {
            get { return m_IfPathSelection; }
            set
            {
                // The value is kept both here and in the front-end route object. The getter
                // returns only the local field, so replacing FrontEndRouteConfiguration later does
                // not change what this returns.
                m_IfPathSelection = value;
                m_FrontEndRouteConfiguration.IFPathSelection = value;
            }
        }

        /// <summary>
        /// This bool adjusts the phase of the external reference. This may need to be false. 
        /// When true it will synchronize the Phase Lock Loops (PLL) of different boxes when using the BCD in free run mode.
        /// </summary>
        public bool AdjustExternalRefPhase
        {
            get { return m_AdjustExternalRefPhase; }
            set { m_AdjustExternalRefPhase = value; }
        }

        public GainRangeSetting MMRXInputDigitizerGainSetting
        {
            get { return m_MMRXInputDigitizerGainSetting; }
            set { m_MMRXInputDigitizerGainSetting = value; }
        }

        public MMRXInputMode MMRXInputDigitizerInputMode
        {
            get { return m_MMRXInputDigitizerInputMode; }
            set { m_MMRXInputDigitizerInputMode = value; }
        }


        public bool MMRXInputADCDitherEnable
        {
            get { return m_MMRXInputADCDitherEnable; }
            set { m_MMRXInputADCDitherEnable = value; }
        }

        public bool MMRXInputDCCoupled
        {
          get { return m_MMRXInputDCCoupled; }
          set { m_MMRXInputDCCoupled = value; }
        }

        #endregion

        #region CopyRoutines
        /// <summary>
        /// Resets all structure values and sub-structures to their defaults.
        /// </summary>
        public void Reset()
        {
            // Data structures
            m_SignalPathComponents = new List<SignalPathComponents>(); // Generic list of signal path components
            // Fresh objects are created instead of clearing the old ones. Objects handed out
            // earlier by the getters stay with their holders but are no longer part of this
            // configuration.
            m_AnalogIfRouteConfiguration = new AIFSignalRouteConfig();
            m_FrontEndRouteConfiguration = new FESignalRouteConfig();
            m_Trigger1OutputConfiguration = new TriggerOutConfig();
            m_Trigger2OutputConfiguration = new TriggerOutConfig();
            m_PxiTriggerOutputConfiguration = new TriggerOutConfig();

            // Common basic types
            m_BbiqInputMode = new InputModeEnum[2];
            m_BbiqInputConfiguration = new InputConfigEnum[2];
            m_BbiqInputImpedance = new InputImpedanceEnum[2];
            // Enumerations reset to 0 take the enum's zero value, whether or not that is a named
            // member.
            m_FrequencyReferenceSource = 0;
            m_ExternalReferenceFrequency = 0;
            m_ExternalReferenceLockBandwidthSetting = 0;
            m_PreselectorEnabled = false;
            m_PreselectorLowNoiseEnabled = false;
            m_PreselectorParkEnabled = false;
            m_PreselectorFrequencyOffset = 0;
            m_PreselectorSweepAccuracySetting = 0;
            m_RfPreselectorEnabled = false;
            m_uiRfPreselectorEnabled = false;
            m_RfPreselectorTunedFrequency = 0;
            m_RfPreselectorDDSFrequency = 0;
            // The calibration path starts at the mask value of the enum rather than a specific
            // path.
            m_RfPreselectorCalibrationSignalSetting = 
              RFPresel_CalPathEnum.RFPresel_CalPathNum_Mask;
            // Band lock starts from the NEGATIVEONE mask, in step with m_BandLockSetting being -1
            // below.
            m_RfPreselectorBandLockSetting = new RFPreselectorBand(RFPresel_BandLockEnum.RFPresel_NEGATIVEONE_Mask);
            m_RfPreselectorFilterSelected = 0;
            m_BandLockSetting = -1;                                     // -1 is the default  
            m_SweptSignalIdentificationEnabled = false;                     // Prepare for signal path overwriting.
            m_SignalPathDependenciesEnabled = false;                        // Signal path overwriting for single parameter calls
            m_ResourceHandle = new Guid();                                  // Signal path overwrite & resource handle association
            // Only the local IF path selection is cleared. The new front-end object keeps whatever
            // IFPathSelection its own constructor gives it.
            m_IfPathSelection = null;
            m_SecondaryRfInputHighIsolation = false;
            m_DiagMode = false;

            m_LISNType = LISNType.None;
            m_CustomUserPortEnabled = false;
            m_UserPort1Direction = LISNUserPortDirection.Uninitialized;
            m_UserPort2Direction = LISNUserPortDirection.Uninitialized;
            m_Transceiver1Mode = LISNTransceiverMode.None;
            m_Transceiver2Mode = LISNTransceiverMode.None;
            m_UserPortLine = UserPortLine.None;
            m_ProtectiveEarthMode = LISNPEarth.NONE;
            m_HighPassFilterMode = false;
            // The custom output does not reset to 0 like most fields; it resets to 0x1f.
            m_CustomOutput = 0x1f;

            // Greenland stuff
            m_AdjustExternalRefPhase = false;
            m_WideBandBctTrigger = false;

            //MMRX Stuff
            m_MMRXInputDigitizerGainSetting = GainRangeSetting.GainNeg10dBm;
            m_MMRXInputDigitizerInputMode = MMRXInputMode.Normal;
            m_MMRXInputADCDitherEnable = false;
        }

        /// <summary>
        /// Copy or clone all structure values and sub-structures from one instance to 
        /// another.
        /// </summary>
        /// <param name="sourceConfig"></param>
        public void CopyFrom(SignalPathConfiguration sourceConfig)
        {
            // Null source
            if (sourceConfig == null)
            {
            }
            else
            {

                #region Copy_Data_Structures

                // Reached only with a non-null source; a null source leaves every field of this
                // instance unchanged. A null source list keeps this instance's list as it was.
                if (sourceConfig.m_SignalPathComponents != null)
                {
                    if (m_SignalPathComponents == null)
                    {
                        m_SignalPathComponents = new List<SignalPathComponents>();
                    }

                    // The list is emptied before filling, so earlier entries are not kept
                    // alongside the copied ones.
                    m_SignalPathComponents.Clear();

                    foreach (SignalPathComponents spc in sourceConfig.m_SignalPathComponents)
                    {
                        // Only the list is new; the SignalPathComponents entries are added by
                        // reference, so both configurations point at the same component objects.
                        m_SignalPathComponents.Add(spc);
                    }
                }

                if (sourceConfig.m_AnalogIfRouteConfiguration != null)
                {
                    if (m_AnalogIfRouteConfiguration == null)
                    {
                        m_AnalogIfRouteConfiguration = new AIFSignalRouteConfig();
                    }
                    // The source's analog IF settings are copied into this instance's existing
                    // object rather than by swapping the reference. Anyone holding the object
                    // returned by AnalogIfRouteConfiguration therefore sees the new values. A new
                    // object is made only when this side is null.
                    m_AnalogIfRouteConfiguration.CopyFrom(
                        sourceConfig.m_AnalogIfRouteConfiguration);
                }

                if (sourceConfig.m_FrontEndRouteConfiguration != null)
                {
                    if (m_FrontEndRouteConfiguration == null)
                    {
                        m_FrontEndRouteConfiguration = new FESignalRouteConfig();
                    }
                    // The front-end settings are copied into the existing object, as for the
                    // analog IF settings. A null source object leaves this side's front-end
                    // settings as they were.
                    m_FrontEndRouteConfiguration.CopyFrom(
                        sourceConfig.m_FrontEndRouteConfiguration);
                }

                if (sourceConfig.m_Trigger1OutputConfiguration != null)
                {
                    if (m_Trigger1OutputConfiguration == null)
                    {
                        m_Trigger1OutputConfiguration = new TriggerOutConfig();
                    }
                    // Copied in place as with the route objects. Note the lower-case copyFrom on
                    // TriggerOutConfig.
                    m_Trigger1OutputConfiguration.copyFrom(
                        sourceConfig.m_Trigger1OutputConfiguration);
                }

                if (sourceConfig.m_Trigger2OutputConfiguration != null)
                {
                    if (m_Trigger2OutputConfiguration == null)
                    {
                        m_Trigger2OutputConfiguration = new TriggerOutConfig();
                    }
                    m_Trigger2OutputConfiguration.copyFrom(
                        sourceConfig.m_Trigger2OutputConfiguration);
                }

                if (sourceConfig.m_PxiTriggerOutputConfiguration != null)
                {
                    if (m_PxiTriggerOutputConfiguration == null)
                    {
                        m_PxiTriggerOutputConfiguration = new TriggerOutConfig();
                    }
                    m_PxiTriggerOutputConfiguration.copyFrom(
                        sourceConfig.m_PxiTriggerOutputConfiguration);
                }

                #endregion


                // The BBIQ arrays are reallocated only when missing or of a different length.
                // Otherwise the source elements are copied into the current array in place, so a
                // caller holding that array sees the change. Either way the two configurations
                // never share one array.
                if (sourceConfig.m_BbiqInputMode != null)
                {
                  if (m_BbiqInputMode == null || m_BbiqInputMode.Length != sourceConfig.m_BbiqInputMode.Length)
                  {
                    m_BbiqInputMode = new InputModeEnum[sourceConfig.m_BbiqInputMode.Length];
                  }

                  System.Array.Copy(sourceConfig.m_BbiqInputMode, m_BbiqInputMode, sourceConfig.m_BbiqInputMode.Length);
                }

                if (sourceConfig.m_BbiqInputConfiguration != null)
                {
                  if (m_BbiqInputConfiguration == null || 
                    m_BbiqInputConfiguration.Length != sourceConfig.m_BbiqInputConfiguration.Length)
                  {
                    m_BbiqInputConfiguration = new InputConfigEnum[sourceConfig.m_BbiqInputConfiguration.Length];
                  }

                  System.Array.Copy(sourceConfig.m_BbiqInputConfiguration, 
                    m_BbiqInputConfiguration, sourceConfig.m_BbiqInputConfiguration.Length);
                }

                if (sourceConfig.m_BbiqInputImpedance != null)
                {
                  if (m_BbiqInputImpedance == null || 
                    m_BbiqInputImpedance.Length != sourceConfig.m_BbiqInputImpedance.Length)
                  {
                    m_BbiqInputImpedance = new InputImpedanceEnum[sourceConfig.m_BbiqInputImpedance.Length];
                  }
                  System.Array.Copy(sourceConfig.m_BbiqInputImpedance, 
                    m_BbiqInputImpedance, sourceConfig.m_BbiqInputImpedance.Length);
                }
                // Basic data types & enumerations
                m_FrequencyReferenceSource = sourceConfig.m_FrequencyReferenceSource;
                m_ExternalReferenceFrequency = sourceConfig.m_ExternalReferenceFrequency;
                m_ExternalReferenceLockBandwidthSetting = sourceConfig.m_ExternalReferenceLockBandwidthSetting;
                m_PreselectorEnabled = sourceConfig.m_PreselectorEnabled;
                m_PreselectorLowNoiseEnabled = 
                    sourceConfig.m_PreselectorLowNoiseEnabled;      
                m_PreselectorParkEnabled = 
                    sourceConfig.m_PreselectorParkEnabled;         
                m_PreselectorFrequencyOffset = sourceConfig.m_PreselectorFrequencyOffset;
                m_PreselectorSweepAccuracySetting = 
                    sourceConfig.m_PreselectorSweepAccuracySetting;   // Preselctor Sweep mode

                m_RfPreselectorEnabled = sourceConfig.m_RfPreselectorEnabled;
                m_uiRfPreselectorEnabled = sourceConfig.m_uiRfPreselectorEnabled;
                m_RfPreselectorTunedFrequency = sourceConfig.m_RfPreselectorTunedFrequency;
                m_RfPreselectorDDSFrequency = sourceConfig.m_RfPreselectorDDSFrequency;
                m_RfPreselectorCalibrationSignalSetting = 
                    sourceConfig.m_RfPreselectorCalibrationSignalSetting;
                // Assigned directly, not through a CopyFrom call as the route and trigger objects
                // are.
                m_RfPreselectorBandLockSetting = sourceConfig.m_RfPreselectorBandLockSetting;
                m_RfPreselectorFilterSelected = sourceConfig.m_RfPreselectorFilterSelected;
                m_BandLockSetting = sourceConfig.m_BandLockSetting;

                m_SweptSignalIdentificationEnabled = sourceConfig.m_SweptSignalIdentificationEnabled;
                m_SignalPathDependenciesEnabled = sourceConfig.m_SignalPathDependenciesEnabled;  
                // Both configurations then carry the same resource handle, so both are associated
                // with the same server-side signal path.
                m_ResourceHandle = sourceConfig.m_ResourceHandle;    
                // This is a plain field assignment, not the IfPathSelection setter, so it does not
                // write into the front-end route configuration.
                m_IfPathSelection = sourceConfig.m_IfPathSelection;
                m_ImageProtectMode = sourceConfig.m_ImageProtectMode;

                m_SecondaryRfInputHighIsolation =  sourceConfig.m_SecondaryRfInputHighIsolation;

                #region AcqeMon Variables

                m_DiagMode = sourceConfig.m_DiagMode;
                m_LISNType = sourceConfig.m_LISNType;
                m_CustomUserPortEnabled = sourceConfig.m_CustomUserPortEnabled;
                m_UserPort1Direction = sourceConfig.m_UserPort1Direction;
                m_UserPort2Direction = sourceConfig.m_UserPort2Direction;
                m_Transceiver1Mode = sourceConfig.m_Transceiver1Mode;
                m_Transceiver2Mode = sourceConfig.m_Transceiver2Mode;
                m_UserPortLine = sourceConfig.m_UserPortLine;
                m_ProtectiveEarthMode = sourceConfig.m_ProtectiveEarthMode;
                m_HighPassFilterMode = sourceConfig.m_HighPassFilterMode;
                m_CustomOutput = sourceConfig.m_CustomOutput;
                #endregion
  
                #region Greenland Stuff
                m_AdjustExternalRefPhase = sourceConfig.m_AdjustExternalRefPhase;
                m_WideBandBctTrigger = sourceConfig.m_WideBandBctTrigger;
                #endregion

                #region MMRX Stuff
                m_MMRXInputDigitizerGainSetting = sourceConfig.m_MMRXInputDigitizerGainSetting;
                m_MMRXInputDigitizerInputMode = sourceConfig.m_MMRXInputDigitizerInputMode;
                m_MMRXInputADCDitherEnable = sourceConfig.m_MMRXInputADCDitherEnable;
                m_MMRXInputDCCoupled = sourceConfig.m_MMRXInputDCCoupled;
                #endregion
            }
        }
        #endregion
    }
}
