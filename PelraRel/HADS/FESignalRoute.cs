using System;
using System.Collections;
using System.Collections.Generic;

using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Default signal route: every setter discards its value and every getter returns a fixed
    /// default, so a subclass must override both halves of a property for a setting to persist.
    /// </summary>
    public class FESignalRoute : SweptLogicalMeasHW
    {
        #region Constructor
        /// <summary>
        /// The empty constructor of the FESignalRoute class
        /// </summary>
        public FESignalRoute()
        {
        }

        #endregion

        #region Input Route

        public enum InputRouteSelectEnum
        {
            /// <summary>
            /// The front end user input
            /// </summary>
            UserInput,
            /// <summary>
            /// The front end secondary user input
            /// </summary>
            UserInput2,
            /// <summary>
            /// The front end calibrator input
            /// </summary>
            Cal,
            Normal = UserInput, ExternalBypass = 3, // SignalPathRole names (the ECal switch out of the path = front end input; ExternalBypass: nothing above means it)
        }

        /// <summary>
        /// The render will set the input route (DC Coupled versus Mech Atten versus ECAL) to be used during a SetupSweep.
        /// </summary>
        /// <value>
        /// InputRouteSelectEnum
        /// </value>
        public virtual InputRouteSelectEnum InputRoute
        {
            get
            {
                // Always reports the user input, whatever was last set.
                return FESignalRoute.InputRouteSelectEnum.UserInput;
            }
            set
            {
            }
        }

        /// <summary>
        /// The input route options supported by the HW
        /// </summary>
        /// <value>
        /// InputRouteSelectEnum array
        /// </value>
        public virtual InputRouteSelectEnum[] InputRouteOptions
        {
            get
            {
                // Null means the hardware lists no options; callers must test for null, not for an
                // empty array.
                return null;
            }
        }

        #endregion

        #region Coupling Route

        public enum CouplingRouteSelectEnum
        {
            /// <summary>
            /// DC coupled
            /// </summary>
            DC,
            /// <summary>
            /// AC coupled
            /// </summary>
            AC	
        }

        /// <summary>
        /// The render will set the Coupling Route (DC Coupled versus Mech Atten versus ECAL) to be used during a SetupSweep.
        /// </summary>
        /// <value>
        /// CoupleSelectEnum
        /// </value>
        public virtual CouplingRouteSelectEnum CouplingRoute
        {
            get
            {
                // Always reports AC coupling because the setter stores nothing.
                return FESignalRoute.CouplingRouteSelectEnum.AC;
            }
            set
            {
            }
        }

        /// <summary>
        /// The coupling route options supported by the HW
        /// </summary>
        /// <value>
        /// CoupleSelectEnum array
        /// </value>
        public virtual CouplingRouteSelectEnum[] CouplingRouteOptions
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region Mechanical Attenuation
        /// <summary>
        /// The mechanical attenuation target in dB
        /// </summary>
        public virtual double MechAttenValueInDB
        {
            get
            {
                // Always reports 0 dB; the set value is dropped.
                return 0;
            }
            set
            {
            }
        }
        /// <summary>
        /// The mechanical attenuation target in dB
        /// </summary>
        public virtual double SecondInputMechAttenValueInDB
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }
        #endregion

        #region Electrical Attenuation

        public enum ElecAttenRouteSelectEnum
        {
            /// <summary>
            /// Electrical Attenuator route
            /// </summary>
            ElecAtten,
            /// <summary>
            /// Electrical Attenuator route bypass
            /// </summary>
            ElecAttenBypass,
            AttenuationInPath = ElecAtten, AttenuationBypass = ElecAttenBypass, // SignalPathRole names
        }

        /// <summary>
        /// The render will set the electrical attenuator route selection for electrical attenuator bypass.
        /// </summary>
        public virtual ElecAttenRouteSelectEnum ElecAttenRoute
        {
            // The base reports the attenuator as bypassed, unlike FrontEnd, whose route defaults
            // to ElecAtten.
            get { return FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass; }
            set { }
        }

        /// <summary>
        /// The electrical attenuator route options supported by the HW
        /// </summary>
        public virtual ElecAttenRouteSelectEnum[] ElecAttenRouteOptions
        {
            get { return null; }
        }

		/// <summary>
		/// The render will set the electrical attenuator target in dB
		/// This is the FE Gain 
		/// </summary>
		public virtual double ElecAttenValueInDB
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

        /// <summary>
        /// What the FE Gain will be set to if Auto FE Gain Enabled was true.
        /// </summary>
        public virtual double AutoFEGainValueInDB
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Whether the FE Gain should be automatically optimized. This mode is intended
        /// for use in external mixing.
        /// </summary>
        public virtual bool AutoFEGainEnabled
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

#endregion        
        #region Direct Conversion Path Bypass
        /// <summary>
        /// To enable/disable direct conversion path bypass
        /// </summary>
        public virtual bool DirectConversionPathEnabled
        {
            get { return false; }
            set { }
        }

        #endregion

		#region HW Acc List Mech Atten
		/// <summary>
		/// Write-only and empty here, so any assigned value is discarded.
		/// </summary>
		public virtual double HWAccListElecAttenValuesInDB
		{
			set
			{
			}
		}
		#endregion

        #region Preamp

        public enum PreampRouteSelectEnum
        {
            RFPreampOnly,
            Preamp,
            PreampBypass,
            LowNoisePreamp,
            LowNoiseAndFrontEndPreamp,
            MaxGain,
            FrontEndPreamp = RFPreampOnly, // the front end (RF) preamp only (uWaveSAFrontEnd2)
            Bypass = PreampBypass, High = Preamp, Low = RFPreampOnly, Both = LowNoiseAndFrontEndPreamp, Ultra = 6, DoubleLow = 7, // SignalPathRole names: Low = RF (low band) preamp only, High = the preamp, Both = low noise and front end; Ultra/DoubleLow: nothing above means them
        }

        /// <summary>
        /// The render will set the preamp to be used during the SetupSweep
        /// </summary>
        public virtual PreampRouteSelectEnum PreampRoute
        {
            // The base reports the preamp bypassed, while FrontEnd's route defaults to
            // RFPreampOnly.
            get { return FESignalRoute.PreampRouteSelectEnum.PreampBypass; }
            set { }
        }

        /// <summary>
        /// The preamp route options supported by the HW
        /// </summary>
        public virtual PreampRouteSelectEnum[] PreampRouteOptions
        {
            get { return null; }
        }

        #endregion

        #region ECal

        public enum ECalRouteSelectEnum
        {
            FEInput,
            ECal,
            Normal = FEInput, Disconnect = FEInput, // SignalPathRole names (the ECal switch out of the path = front end input; ExternalBypass: nothing above means it)
        }

        /// <summary>
        /// The render will set the ECal Route, (FEInput versus ECal) to be used during the SetupSweep
        /// </summary>
        public virtual ECalRouteSelectEnum ECalRoute
        {
            get { return FESignalRoute.ECalRouteSelectEnum.FEInput; }
            set { }
        }

        /// <summary>
        /// The ECal route options supported by the HW
        /// </summary>
        public virtual ECalRouteSelectEnum[] ECalRouteOptions
        {
            get { return null; }
        }

        #endregion

        #region Mix Freq Band Route

        /// <summary>
        /// The render will set the MixFreqBandRoute, available values are defined in the MixFreqBandsClass
        /// This will control RF Band Switch in the MW Front end
        /// and is needed to restrict erroneous input for NLTS > 3.0GHz
        /// </summary>
         public virtual MixFreqBandRouteSelectEnum MixFreqBandRoute
         {
             // InvalidBand tells callers that this base has no band switch selected.
             get { return MixFreqBandRouteSelectEnum.InvalidBand; }
             set {  }
         }       

        /// <summary>
        /// The Mixing Fregquency Band options supported by the HW
        /// </summary>
        /// <value>
        /// Integer array
        /// </value>
        public virtual MixFreqBandRouteSelectEnum[] MixFreqBandRouteOptions
        {
            get
            {
                return null;
            }
        }
        #endregion

        #region System Delay

        /// <summary>
        /// The system delay in seconds contributed by passing the RF signal through this object.
        /// </summary>
        public virtual double SystemDelay
        {
            // The summary states seconds, whereas FrontEnd.GetSystemDelay returns nanoseconds;
            // convert before combining the two.
            get { return 0; }
        }

        /// <summary>
        /// Test to see if the low band switch input or output has been bypassed or has low band been switched into the path.
        /// This varies based on the HW Path and whether or not the userInput is in the low band.
        /// </summary>
        public virtual bool LowBandSwitchBypassed
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Test to see if the mechanical attenuation is bypassed or switched into the path.
        /// </summary>
        public virtual bool MechAttenBypassed
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Bind, Init, Build Methods

        public override void Bind(HardwareManager hwMgr)
        {
        }

        #endregion


        public virtual void PreviewFullSweep(IList<SweepSegmentInfo> segments)
        {
        }

        public virtual void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
        }

        public virtual void SetupSweep(SweepSegmentInfo UnnamedParameter1)
        {
        }

        public virtual void SetRFPreselEnabled(bool RFPreselEnabled)
        {
        }

        public virtual void SetRFPreselLONullingIndex(int RFPreselLONullingIndex)
        {
        }

        public virtual void SetRFPreselLastBandBreakIndex(int RFPreselLastBandBreakIndex)
        {
        }

        public virtual void Launch(SweepSegmentInfo segment)
        {
        }
        /// <summary>
        /// This method sets up the Front-End SignalRoute as specified by the FESignalRouteConfig parameter
        /// and is for use outside the context of a measurement
        /// </summary>
        /// <param name="feConfig">
        /// the FESignalRouteConfig object specifying the Front-End SignalRoute configuration
        /// </param>
        public virtual void SetupFESignalRoute(FESignalRouteConfig feConfig)
        {
        }
        /// <summary>
        /// This update the Front-End SignalRoute as specified by the FESignalRouteConfig parameter
        ///  This is used AFTER SetupFESignalRoute, to update only the attenuator in the FE.
        /// </summary>
        /// <param name="feConfig">
        /// the FESignalRouteConfig object specifying the Front-End SignalRoute configuration
        /// </param>
        /// <param name="band">
        /// The mix band for searching the switch settings.
        /// </param>
        public virtual void UpdateFESignalRoute(FESignalRouteConfig feConfig, MixFreqBandRouteSelectEnum band)
        {
        }

        /// <summary>
        /// Both sweep setup paths do nothing in the base, so a route that needs per-segment
        /// switching must override them.
        /// </summary>
        public override void SetupSweep(double startFrequency, double stopFrequency, double sweepTime, int nBuckets)
        {
        }

        public override void Tune(double centerFrequency)
        {
        }

        public virtual ArrayList GetPreampEnabledBandList()
        {
            return null;
        }

        /// <summary>
        /// Null means no band breaks are defined, so callers must handle null.
        /// </summary>
        public virtual IList<Tuple<double, double, int>> BandBreaks()
        {
            return null;
        }

        public virtual bool CanMergeBandBreak(int subBand, int nextSubBand)
        {
            // False by default, so adjacent sub-bands are never merged unless a subclass allows
            // it.
            return false;
        }

        public virtual void SetCenterFreq(double centerFreq)
        {
        }

        /// <summary>
        /// Unlike the other properties, the signal input is stored, so a value set here reads back.
        /// </summary>
        private SignalInput m_SignalInput = SignalInput.InvalidSignalInput;

        public virtual SignalInput SignalInput
        {
            get { return m_SignalInput; }
            set { m_SignalInput = value; }
        }

        public virtual bool SignalPathDependencies
        {
            // Write-only; the value is ignored.
            set { return; }
        }
    }

    /// <summary>
    /// Defines the interface for classes which configure the Front-End SignalRoute.
    /// </summary>
    [Serializable]
    public class FESignalRouteConfig
    {
        #region Constructors
        /// <summary>
        /// Default constructor. Initializes all private data to invalid or null values.
        /// </summary>
        public FESignalRouteConfig()
        {
            // Invalid enum members and null arrays mark fields no caller has chosen yet.
            m_SignalInput = SignalInput.InvalidSignalInput;
            m_RfioSignalInputs = null;
            m_SequencedInput = false;
            m_RfioSignalOutputs = null;
            m_SequencedOutput = false;

            m_IFMuxInput = IFMuxInput.InvalidIFMuxInput;
            m_IFMuxOutput = IFMuxOutput.InvalidIFMuxOutput;
            m_IFType = 
                IFTypes.Normal;

            m_DCCoupled = false;
            m_MechAttenSetting = 0.0;
            m_EAttenSetting = 0.0;
            // The second input's mechanical attenuator defaults to 20 dB, not 0 like the other
            // attenuators, and CopyFrom carries that value over.
            m_SecondInputMechanicalAttenSetting = 20.0;
            m_FrontEndAttenSetting = 0.0;
            m_EAtten = false;
            // A preamp setting object exists from the start so Preamp is not null on a new config.
            m_Preamp = new PreampSetting(PreAmpMode.PreampBypass);

            m_AuxIFOutType = AuxIFOutType.InvalidAuxIFOutType;
            m_ArbIFOutFreq = 0.0;

            m_UseExternalSwitchBox = false;
            m_ExternalRxInSwitch = null;
            m_ExternalRxPreampOn = null;

            m_IFPathSelection = null;

            m_AutoFEGainEnabled = false;
            m_AutoFEGain = 0.0;
            m_ImageShiftType = ImageShiftFrequency.OffsetNone;

            // A new mixer setup is created per config; after CopyFrom both configs point at the
            // same one.
            m_ExternalMixerSetup = new PelraRel.SAPhysics.ExternalMixing.MixerSetup();
        }
        #endregion

        #region Properties
        public ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }

        public SignalInput SignalInput
        {
            get { return m_SignalInput; }
            set { m_SignalInput = value; }
        }

        public SignalInput[] RfioSignalInputs
        {
            get { return m_RfioSignalInputs; }
            set { m_RfioSignalInputs = value; }
        }

        public bool SequencedInput
        {
            get { return m_SequencedInput; }
            set { m_SequencedInput = value; }
        }

        public QUAVIRIXSourceRFIO[] RfioSignalOutputs
        {
            get { return m_RfioSignalOutputs; }
            set { m_RfioSignalOutputs = value; }
        }

        public bool SequencedOutput
        {
            get { return m_SequencedOutput; }
            set { m_SequencedOutput = value; }
        }

        public IFTypes IFType
        {
            get { return m_IFType; }
            set { m_IFType = value; }
        }

        public IFMuxInput IFMuxInput
        {
            get { return m_IFMuxInput; }
            set { m_IFMuxInput = value; }
        }

        public IFMuxOutput IFMuxOutput
        {
            get { return m_IFMuxOutput; }
            set { m_IFMuxOutput = value; }
        }

        public bool DCCoupled
        {
            get { return m_DCCoupled; }
            set { m_DCCoupled = value; }
        }

        public double MechAttenSetting
        {
            get { return m_MechAttenSetting; }
            set { m_MechAttenSetting = value; }
        }

        public double SecondInputMechanicalAttenSetting
        {
            get { return m_SecondInputMechanicalAttenSetting; }
            set { m_SecondInputMechanicalAttenSetting = value; }
        }

        public bool EAtten
        {
            get { return m_EAtten; }
            set { m_EAtten = value; }
        }

        public double EAttenSetting
        {
            get { return m_EAttenSetting; }
            set { m_EAttenSetting = value; }
        }

        public PreampSetting Preamp
        {
            get { return m_Preamp; }
            set { m_Preamp = value; }
        }

        public double FrontEndAttenSetting
        {
            get { return m_FrontEndAttenSetting; }
            set { m_FrontEndAttenSetting = value; }
        }

        public AuxIFOutType AuxIFOutType
        {
            get { return m_AuxIFOutType; }
            set { m_AuxIFOutType = value; }
        }

        public double ArbIFOutFreq
        {
            get { return m_ArbIFOutFreq; }
            set { m_ArbIFOutFreq = value; }
        }

        public bool LowBandSwitchBypass
        {
            get { return m_LowBandSwitchBypass; }
            set { m_LowBandSwitchBypass = value; }
        }

        public bool MechanicalAttenBypass
        {
            get { return m_MechanicalAttenBypass; }
            set { m_MechanicalAttenBypass = value; }
        }

        public PelraRel.SAPhysics.ExternalMixing.MixerSetup ExternalMixerSetup
        {
            get { return m_ExternalMixerSetup; }
            set { m_ExternalMixerSetup = value; }
        }

        public bool UseExternalSwitchBox
        {
            get { return m_UseExternalSwitchBox; }
            set { m_UseExternalSwitchBox = value; }
        }

        public bool ExternalSwitchBoxSequenced
        { get { return (m_ExternalRxInSwitch != null && m_ExternalRxInSwitch.Length > 1); } }

        public ExternalSignalInput[] ExternalRxInSwitch
        {
            get { return m_ExternalRxInSwitch; }
            set { m_ExternalRxInSwitch = value; }
        }

        public bool[] ExternalRxPreampOn
        {
            get { return m_ExternalRxPreampOn; }
            set { m_ExternalRxPreampOn = value; }
        }

        public IFPathSelection IFPathSelection
        {
            get { return m_IFPathSelection; }
            set { m_IFPathSelection = value; }
        }

        public bool AutoFEGainEnabled
        {
            get { return m_AutoFEGainEnabled; }
            set { m_AutoFEGainEnabled = value; }
        }

        public double AutoFEGain
        {
            get { return m_AutoFEGain; }
            set { m_AutoFEGain = value; }
        }

        #endregion

        #region Answer Bus Methods

        /// <summary>
        /// Copy the private data from the argument into this object. Copies array objects by creating new ones.
        /// </summary>
        /// <param name="sourceConfig">the object to copy from</param>
        public void CopyFrom(FESignalRouteConfig sourceConfig)
        {


            // A null source leaves this object unchanged instead of throwing.
            if (sourceConfig == null)
            {
                return;
            }
            // A null source array also sets this object's own array to null.
            if (sourceConfig.m_RfioSignalInputs != null)
            {
                // The existing array is reused when the lengths match, so another holder of that
                // array sees the new values.
                if (m_RfioSignalInputs == null || m_RfioSignalInputs.Length != sourceConfig.m_RfioSignalInputs.Length)
                {
                    m_RfioSignalInputs = new SignalInput[sourceConfig.m_RfioSignalInputs.Length];
                }

                // Array.Copy copies elements; the source and target stay separate arrays.
                Array.Copy(sourceConfig.m_RfioSignalInputs,
                              m_RfioSignalInputs,
                              sourceConfig.m_RfioSignalInputs.Length);
            }
            else
            {
                m_RfioSignalInputs = null;
            }
            if (sourceConfig.m_RfioSignalOutputs != null)
            {
                if (m_RfioSignalOutputs == null || m_RfioSignalOutputs.Length != sourceConfig.m_RfioSignalOutputs.Length)
                {
                    m_RfioSignalOutputs = new QUAVIRIXSourceRFIO[sourceConfig.m_RfioSignalOutputs.Length];
                }

                Array.Copy(sourceConfig.m_RfioSignalOutputs,
                              m_RfioSignalOutputs,
                              sourceConfig.m_RfioSignalOutputs.Length);
            }
            else
            {
                m_RfioSignalOutputs = null;
            }
            if (sourceConfig.m_ExternalRxInSwitch != null)
            {
                if (m_ExternalRxInSwitch == null || m_ExternalRxInSwitch.Length != sourceConfig.m_ExternalRxInSwitch.Length)
                {
                    m_ExternalRxInSwitch = new ExternalSignalInput[sourceConfig.m_ExternalRxInSwitch.Length];
                }

                Array.Copy(sourceConfig.m_ExternalRxInSwitch,
                              m_ExternalRxInSwitch,
                              sourceConfig.m_ExternalRxInSwitch.Length);
            }
            else
            {
                m_ExternalRxInSwitch = null;
            }
            if (sourceConfig.m_ExternalRxPreampOn != null)
            {
                if (m_ExternalRxPreampOn == null || m_ExternalRxPreampOn.Length != sourceConfig.m_ExternalRxPreampOn.Length)
                {
                    m_ExternalRxPreampOn = new bool[sourceConfig.m_ExternalRxPreampOn.Length];
                }

                Array.Copy(sourceConfig.m_ExternalRxPreampOn,
                              m_ExternalRxPreampOn,
                              sourceConfig.m_ExternalRxPreampOn.Length);
            }
            else
            {
                m_ExternalRxPreampOn = null;
            }

            m_SignalInput = sourceConfig.m_SignalInput;
            m_SequencedInput = sourceConfig.m_SequencedInput;
            m_SequencedOutput = sourceConfig.m_SequencedOutput;

            m_IFMuxInput = sourceConfig.m_IFMuxInput;
            m_IFMuxOutput = sourceConfig.m_IFMuxOutput;
            m_IFType = sourceConfig.m_IFType;

            m_DCCoupled = sourceConfig.m_DCCoupled;
            m_MechAttenSetting = sourceConfig.m_MechAttenSetting;
            m_EAttenSetting = sourceConfig.m_EAttenSetting;
            m_SecondInputMechanicalAttenSetting = sourceConfig.m_SecondInputMechanicalAttenSetting;
            m_FrontEndAttenSetting = sourceConfig.m_FrontEndAttenSetting;
            m_EAtten = sourceConfig.m_EAtten;
            // Object fields such as Preamp, the mixer setup and the IF path selection are
            // assigned, not cloned, so both configs share those instances.
            m_Preamp = sourceConfig.m_Preamp;
            m_LowBandSwitchBypass = sourceConfig.m_LowBandSwitchBypass;
            m_MechanicalAttenBypass = sourceConfig.m_MechanicalAttenBypass;

            m_AuxIFOutType = sourceConfig.m_AuxIFOutType;
            m_ArbIFOutFreq = sourceConfig.m_ArbIFOutFreq;

            m_ExternalMixerSetup = sourceConfig.m_ExternalMixerSetup;
            m_UseExternalSwitchBox = sourceConfig.m_UseExternalSwitchBox;

            m_IFPathSelection = sourceConfig.m_IFPathSelection;

            m_AutoFEGainEnabled = sourceConfig.m_AutoFEGainEnabled;

            m_AutoFEGain = sourceConfig.m_AutoFEGain;
            m_ImageShiftType = sourceConfig.m_ImageShiftType;
        }

        #endregion

        #region Private data members

        /// <summary>
        /// Which of the front panel Input ports to signal route to
        /// </summary>
        private SignalInput m_SignalInput = SignalInput.InvalidSignalInput;

        /// <summary>
        /// Which RF I/O port to configure to receive a signal (the physics type is an alias of the HW type)
        /// The index is that of the specifier model
        /// </summary>
        private SignalInput[] m_RfioSignalInputs;

        /// <summary>
        /// whether the signal inputs are from a multi-element object and should be per-slice or
        /// whether they are a per segment that should be programmed during SW
        /// </summary>
        bool m_SequencedInput;

        /// <summary>
        /// Which port to configure to output the signal to (the physics type is an alias of the HW type)
        /// The index is that of the specifier model
        /// </summary>
        private QUAVIRIXSourceRFIO[] m_RfioSignalOutputs;

        /// <summary>
        /// whether the signal outputs are from a multi-element object and should be per-slice or
        /// whether they are a per segment that should be programmed during SW
        /// </summary>
        bool m_SequencedOutput;

        /// <summary>
        /// the IF route input (EMIX version of the path input)
        /// </summary>
        private IFMuxInput m_IFMuxInput = IFMuxInput.InvalidIFMuxInput;

        /// <summary>
        /// the IF route output
        /// </summary>
        private IFMuxOutput m_IFMuxOutput = IFMuxOutput.InvalidIFMuxOutput;

        /// <summary>
        /// What the IF route output shall print to (in physics type format - same as hw type + 1)
        /// </summary>
        private IFTypes m_IFType = 
            IFTypes.Normal;

        /// <summary>
        /// Whether or not to switch into the DC Coupled path
        /// </summary>
        private bool m_DCCoupled;

        /// <summary>
        /// The physics requested mechanical attenuator setting
        /// in dB
        /// </summary>
        private double m_MechAttenSetting;

        /// <summary>
        /// The physics request electrical attenuator setting
        /// in dB
        /// </summary>
        private double m_EAttenSetting;
        /// <summary>
        /// Requested mechanical attenuator setting for the second input in dB; starts at 20.
        /// </summary>
        private double m_SecondInputMechanicalAttenSetting;
        /// <summary>
        /// The physics requested front end total gain setting
        /// in dB
        /// </summary>
        private double m_FrontEndAttenSetting;

        /// <summary>
        /// The physics request to route through or around the IF Section electrical attenuator.
        /// </summary>
        private bool m_EAtten;

        /// <summary>
        /// The physics request preamp setting
        /// </summary>
        private PreampSetting m_Preamp;

        /// <summary>
        /// Whether the Low Band Switch input or output has been bypassed or the low band has been switched into the path.
        /// This varies based on the HW Path AND whether or not the userInput is in the low band.
        /// </summary>
        private bool m_LowBandSwitchBypass;

        /// <summary>
        /// Whether the mechanical attenuation is bypassed or switched into the path.
        /// </summary>
        private bool m_MechanicalAttenBypass;

        /// <summary>
        /// The IFOutput type
        /// </summary>
        private AuxIFOutType m_AuxIFOutType;
        /// <summary>
        /// The own IF output frequency in hz
        /// </summary>
        private double m_ArbIFOutFreq;

        /// <summary>
        /// The mixer setup to use, e.g. Corrected Multiple Harmonics or Uncorrected Preselected.
        /// </summary>
        private PelraRel.SAPhysics.ExternalMixing.MixerSetup m_ExternalMixerSetup;

        /// <summary>
        /// Flag to use an external switch box for mixing. Will be used for lower mixing orders.
        /// </summary>
        private bool m_UseExternalSwitchBox;

        /// <summary>
        /// The switch box RF input. May differ from the SA's input if the external
        /// switch box inverts the signal (i.e. routes band 2 to the SA's band 1)
        /// </summary>
        private ExternalSignalInput[] m_ExternalRxInSwitch;

        /// <summary>
        /// Whether to turn on the Rx preamp for this configuration
        /// </summary>
        private bool[] m_ExternalRxPreampOn;

        /// <summary>
        /// The IFPathSelection to use, if any
        /// </summary>
        private IFPathSelection m_IFPathSelection;

        /// <summary>
        /// Whether the FE Gain should be automatically optimized. This mode is intended
        /// for use in external mixing.
        /// </summary>
        private bool m_AutoFEGainEnabled;

        /// <summary>
        /// If AutoFEGainEnabled was true, this is what it was set to.
        /// </summary>
        private double m_AutoFEGain;

        private ImageShiftFrequency m_ImageShiftType;

        #endregion
    }
}
