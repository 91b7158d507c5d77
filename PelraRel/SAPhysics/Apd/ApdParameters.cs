namespace PelraRel.SAPhysics.Apd
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics.ExternalMixing;
    using PelraRel.SAPhysics.FrequencyMaskTrigger;
    using PelraRel.SAPhysics.PowerRanging;
    using System;
    using System.ComponentModel;
    using PelraRel.Physics.DataSource;
    using System.Runtime.Serialization;
    using PelraRel.SAPhysics.IQPairs;
    using PelraRel.SAPhysics.DataMarshalling;
    
    [Serializable]
    [TypeConverter(typeof(ApdConverter))]
    public partial class ApdParameters : PhysicsParameters, IApdParams9, IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams, IApdParams2, IApdParams1, ISerializable
    {
        /// <summary>
        /// Every field here is protected, and every setter below stores the value as given, with no
        /// range, null or consistency check. Limits quoted in the property comments are therefore
        /// not enforced by this class. Derived types can write these fields directly and so bypass
        /// any overridden setter. Because the class implements ISerializable, serialization goes
        /// through GetObjectData and the serialization constructor rather than through these fields
        /// one by one, so a new field is persisted only if those two write and read it. The
        /// TypeConverter attribute makes the property grid describe and expand this object through
        /// ApdConverter. Each listed interface must keep its members public somewhere in this
        /// partial class, or the build fails.
        /// </summary>
        protected IIQPairsParams m_IQPairsParams;
        protected bool m_ADCDirect;
        protected ADCDitherMode m_ADCDither;
        protected int m_AcquisitionPoints;
        protected double m_AcquisitionTime;
        protected bool m_AutoAttenuator;
        protected double m_CenterFrequency;
        protected DataFormat m_DataFormat;
        protected string m_DataSourceLocation;
        protected LocationType m_DataSourceLocationType;
        protected SimulationType m_DataSourceSimulationType;
        protected bool m_DCCoupled;
        protected bool m_ElecAttBypass;
        protected double m_ElecAttenuation;
        protected double m_ExternalAtten;
        protected RBWType m_FilterShape;
        protected double m_FrameTrigOffsetOnce;
        protected double m_FrameTriggerPeriod;
        protected PeriodTrigSyncSource m_FrameTriggerSync;
        protected double m_IFBW;
        protected bool m_IFMixACPFilter;
        protected bool m_IFWideMax;
        protected double m_IFGain;
        protected IFTypes m_IFType;
        protected LOMode m_LOMode;
        protected double m_MechAttenuation;
        protected double m_PreFilterBW;
        protected PreFilterEnable m_PreFilterEnable;
        protected PreAmpMode m_PreAmpMode;
        protected double m_PreSelectorOffset;
        protected OffLowMedHigh m_RecycleData;
        protected double m_RFGain;
        protected double m_SampleTime;
        protected SignalInput m_SignalInput;
        protected OnOff m_TimeCorrections;
        protected double m_TriggerDelay;
        protected int m_TriggerDelayPoints;
        protected double m_TriggerGlitchMaskHigh;
        protected double m_TriggerGlitchMaskLow;
        protected double m_TriggerHoldoff;
        protected double m_TriggerLevel;
        protected TriggerSlope m_TriggerSlope;
        protected TriggerSource m_TriggerSource;
        protected double m_TriggerTimeout;
        protected TriggerOutType m_Trigger1Output;
        protected TriggerOutPolarity m_Trigger1OutputPolarity;
        protected TriggerOutType m_Trigger2Output;
        protected TriggerOutPolarity m_Trigger2OutputPolarity;
        protected bool m_UsePreSelector;
        protected int m_VideoDecimation;
        protected AutoManual m_VideoDecimationMode;
        protected FrequencyReferenceType m_FrequencyReferenceSource;
        protected double m_ExternalReferenceFrequency;
        protected bool m_IQAccuracyMode;
        protected IApdParams1 m_ApdParams1;
        protected bool m_SingleCapture;
        protected double m_CenterAmptd;
        protected double m_AmptdBinRes;
        protected double m_MeasTime;
        protected int m_BlocksPerCapture;
        protected double m_HistogramUpdateRate;
        protected double m_SampleRate;
        protected double m_HistogramSize;
        protected double m_BlockSize;
        protected double m_Shift;
        protected double m_Offset;
        protected bool m_HistogramOutOfRange;
        protected bool m_ContinuousCapture;
        protected IIQPairsParams1 m_IQPairsParams1;
        protected double m_FrameTrigSyncGlitchMaskHigh;
        protected double m_FrameTrigSyncGlitchMaskLow;
        protected IIQPairsParams2 m_IQPairsParams2;
        protected HWAccListIQInfo[] m_HWAccListIQConfig;
        protected GateHoldOffMode m_GateHoldOffMode;
        protected double m_GateHoldOff;
        protected GateRecoveryMode m_GateRecoveryMode;
        protected double m_GateRecovery;
        protected double m_GateDelay;
        protected double m_GateDuration;
        protected double m_GateLevel;
        protected GateMethod m_GateMethod;
        protected GateSlope m_GateSlope;
        protected GateSource m_GateSource;
        protected GateType m_GateType;
        protected IIQPairsParams3 m_IQPairsParams3;
        protected double m_ChannelFilterAlpha;
        protected double m_ChannelFilterBandwidth;
        protected double m_ChannelFilterDelay;
        protected int m_ChannelFilterTapCount;
        protected ChannelFilterShapeEnum m_ChannelFilterShape;
        protected double[] m_ChannelFilterTaps;
        protected bool m_ForceFrameTrigSync;
        protected IIQPairsParams4 m_IQPairsParams4;
        /// <summary>
        /// The new modifier hides a member of the same name inherited from PhysicsParameters; it
        /// does not replace it. Code compiled against the base type reads and writes the base
        /// member, while code in this class sees only this field, so the two are separate storage
        /// and can hold different Guids.
        /// </summary>
        protected new Guid m_ResourceHandle;
        protected AuxIFOutType m_AuxIFOutType;
        protected double m_ArbIFOutFreq;
        protected bool m_SetupOnly;
        protected bool m_EnableAuxTriggerDelay;
        protected IIQPairsParams5 m_IQPairsParams5;
        protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType;
        protected bool m_LowBandSwitchBypass;
        protected bool m_MechanicalAttenuatorBypass;
        protected Guid m_CaptureID;
        protected string m_CaptureName;
        protected bool m_DeepCapture;
        protected bool m_ArbitrarySampleRate;
        protected bool m_RelativeWBBurstTrigger;
        protected double m_RelativeWBBurstTriggerPeakHoldTime;
        protected bool m_YtfLowNoise;
        protected AccumulationModeEnum m_AccumulationMode;
        protected int m_AccumulationCount;
        protected int m_AccumulationPeriod;
        protected CaptureBitPackingEnum m_CaptureBitPacking;
        protected IIQPairsParams6 m_IQPairsParams6;
        protected DataMarshallingObject m_DataMarshallingObject;
        protected IIQPairsParams7 m_IQPairsParams7;
        protected FeldsparHardbopControl m_HardbopControl;
        protected double m_GateGlitchMaskHigh;
        protected double m_GateGlitchMaskLow;
        protected IIQPairsParams8 m_IQPairsParams8;
        protected bool m_UseRFPreselector;
        protected RFPresel_BandLockEnum m_RFPresel_BandLock;
        protected RFPresel_CalPathEnum m_RFPresel_CalPath;
        protected double m_RFPresel_FilterTuningFrequency;
        protected double m_RFPresel_DDSFrequency;
        protected IIQPairsParams9 m_IQPairsParams9;
        protected MixerSetup m_MixerSetup;
        protected IIQPairsParams10 m_IQPairsParams10;
        protected bool m_UseExternalSwitchBox;
        protected ExternalSignalInput m_ExternalRxInSwitch;
        protected bool m_ExternalRxPreampOn;
        protected IIQPairsParams11 m_IQPairsParams11;
        protected string[] m_ExtAmpCorIDs;
        protected bool m_ExtendIfFlatness;
        protected IIQPairsParams12 m_IQPairsParams12;
        protected SyncConfig m_SyncRoute;
        protected IIQPairsParams13 m_IQPairsParams13;
        protected FrequencyMaskTriggerSetup m_FrequencyMaskTriggerSetup;
        protected IIQPairsParams14 m_IQPairsParams14;
        protected double m_VarPreampGain;
        protected double m_FeElectAttenuation;
        protected bool m_AutoFeGainMode;
        protected double m_AutoFeGain;
        protected IIQPairsParams15 m_IQPairsParams15;
        protected ExternalSwitchBoxPreampLevel m_ExternalRxPreampLevel;
        protected bool m_CustomUserPortEnabled;
        protected int m_IOBCustomOutput;
        protected bool m_DiagnosticMode;
        protected LISNTransceiverMode m_Transceiver1Mode;
        protected LISNTransceiverMode m_Transceiver2Mode;
        protected LISNUserPortDirection m_UserPort1Direction;
        protected LISNUserPortDirection m_UserPort2Direction;
        protected LISNType m_LISNType;
        protected UserPortLine m_UserPortLine;
        protected LISNPEarth m_ProtectiveEarthMode;
        protected bool m_HighPassFilterMode;
        protected IFrontEndSetup m_FrontEndSetup;
        protected SignalPathOptimizationMode m_SignalPathOptimization;
        protected IIQPairsParams16 m_IQPairsParams16;
        protected TriggerOutType m_Trigger3Output;
        protected TriggerOutPolarity m_Trigger3OutputPolarity;
        protected TriggerOutType m_Trigger4Output;
        protected TriggerOutPolarity m_Trigger4OutputPolarity;
        protected int[] m_SyncRouteConnectedModules;
        protected TriggerTimeQualificationCriteria m_TriggerTimeQualificationCriterion;
        protected double m_TriggerTimeQualifyDuration1;
        protected double m_TriggerTimeQualifyDuration2;
        protected ChannelFilterTapMode m_ChannelFilterMode;
        protected IIQPairsParams17 m_IQPairsParams17;
        protected int m_IFGainOffset;
        protected int m_PxiTriggerOutputIndex;
        protected TriggerOutType m_PxiTriggerOutput;
        protected TriggerOutPolarity m_PxiTriggerOutputPolarity;
        protected IIQPairsParams18 m_IQPairsParams18;
        protected bool m_SegmentedCapture;
        protected int m_SegmentCount;
        protected double m_SegmentPreTrigger;
        protected int m_SegmentPreTriggerPoints;
        protected double m_SegmentPostTrigger;
        protected int m_SegmentPostTriggerPoints;
        protected bool m_FixedSegmentLength;
        protected bool m_FastSegmentRearm;
        protected TriggerSource m_SegmentTrigger;
        protected double m_SegmentTriggerLevel;
        protected TriggerSlope m_SegmentTriggerSlope;
        protected double m_SegmentLength;
        protected int m_SegmentLengthPoints;
        protected ImageProtectMode m_ImageProtect;
        protected double m_SecondInputAttenuation;
        protected IIQPairsParams19 m_IQPairsParams19;
        protected SyncRouteGroup m_SyncRouteGroup;
        protected IApdParams2 m_ApdParams2;
        protected IIQPairsParams20 m_IQPairsParams20;
        protected bool m_LoDithering;
        protected IIQPairsParams21 m_IQPairsParams21;
        protected ImageShiftFrequency m_ImageShiftType;
        protected IIQPairsParams22 m_IQPairsParams22;
        protected double m_ImageShiftCustom;
        protected double m_SegmentTimeout;
        protected IIQPairsParams23 m_IQPairsParams23;
        protected SoftwareFirFilterType m_SoftwareFilterSelect;
        protected TRPortPathSelection m_TRPortPathSelect;
        protected bool m_DodgeSpurs;
        protected double m_SegmentTriggerHysteresis;
        protected IIQPairsParams24 m_IQPairsParams24;
        protected RFPresel_Filter_Selection m_RFPresel_Filter_Selection;
        protected IIQPairsParams25 m_IQPairsParams25;
        /// <summary>
        /// This is separate storage from m_AcquisitionPoints. The AcquisitionPoints setter writes
        /// only the int field and leaves this one unchanged.
        /// </summary>
        protected long m_AcquisitionPoints64;
        protected IIQPairsParams26 m_IQPairsParams26;
        protected bool m_UsePortInSharedMemoryMap;
        protected IIQPairsParams27 m_IQPairsParams27;
        protected Guid[] m_ExternalCombCalibrationCorrections;
        protected IApdParams9 m_ApdParams9;

        /// <summary>
        /// This property is get-only and non-virtual. Callers receive the stored reference itself,
        /// not a copy, and derived types can change it only through the protected field. It returns
        /// null if the field was never assigned.
        /// </summary>
        public IIQPairsParams IQPairsParams
        {
            get { return m_IQPairsParams; }
        }

        /// <summary>
        /// Bypass the sigma-delta digitizer and directly sample the IF
        /// from MorningGlory module.
        /// </summary>
        public virtual bool ADCDirect
        {
            get { return m_ADCDirect; }
            set { m_ADCDirect = value; }
        }

        /// <summary>
        /// ADC Dither Mode
        /// </summary>
        public virtual ADCDitherMode ADCDither
        {
            get { return m_ADCDither; }
            set { m_ADCDither = value; }
        }

        /// <summary>
        /// Number of points to acquire.
        /// Range of 0 to MAXINT.
        /// </summary>
        public virtual int AcquisitionPoints
        {
            get { return m_AcquisitionPoints; }
            // The setter does not reject negative values, so the 0 to MAXINT range is not enforced
            // here. The upper bound is int.MaxValue (2147483647) because of the type.
            set { m_AcquisitionPoints = value; }
        }

        /// <summary>
        /// acq_time=num_pts/sample_rate Default value= - 1
        /// </summary>
        public virtual double AcquisitionTime
        {
            get { return m_AcquisitionTime; }
            // This value is stored independently of AcquisitionPoints and SampleRate, and setting
            // any of them recomputes none of the others. The relation acq_time=num_pts/sample_rate
            // holds only if callers keep it. For example, 10000 points at 1e6 samples per second
            // gives 0.01 s.
            set { m_AcquisitionTime = value; }
        }

        /// <summary>
        /// The method which provides for automatic selection of signal
        /// input attenuators (mechanical attenuator, electronic
        /// attenuator) in order to prevent signal overload. The
        /// T8500 remains locked on the most sensitive front end which
        /// still results in a non-overloading signal on the signal
        /// input mixer. This will avoid mis-measurement of the input
        /// signal because of overloaded mixer non-linearity.
        /// </summary>
        public virtual bool AutoAttenuator
        {
            get { return m_AutoAttenuator; }
            set { m_AutoAttenuator = value; }
        }

        /// <summary>
        /// Default = 100.0MHz
        /// </summary>
        public virtual double CenterFrequency
        {
            get { return m_CenterFrequency; }
            // The cast is a double-to-double identity conversion, so the getter returns exactly
            // the value last stored. The same holds for the other double getters in this class.
            set { m_CenterFrequency = value; }
        }

        /// <summary>
        /// Format of data returned from instrument.
        /// I/Q only is faster, but requires the user to
        /// measure the output of the I/Q port to determine the
        /// resulting IF.
        /// Infinite samples are as fast as I/Q only, and the instrument
        /// returns the sampled data, so the user intervention is not necessary.
        /// </summary>
        public virtual DataFormat DataFormat
        {
            get { return m_DataFormat; }
            set { m_DataFormat = value; }
        }

        /// <summary>
        /// This property accesses Data Source Location. The data source location will
        /// either be a file name or the serial number of the Aardvark that acquisition
        /// will be retrieved. Data Source File and Aardvark datasource each have
        /// their own set of properties under data source properties that need to be
        /// set.
        /// ..\\Data\DEFAULT.71**
        /// </summary>
        [Category("DataSource")]
        public virtual string DataSourceLocation
        {
            get { return m_DataSourceLocation; }
            // Any string, including null, is stored. Nothing here checks it against
            // DataSourceLocationType or DataSourceSimulationType, so a mismatched pair is
            // accepted.
            set { m_DataSourceLocation = value; }
        }

        /// <summary>
        /// This property accesses Data Source Location Type. The data source
        /// location can be a file, or an Aardvark. The Data Source Location Type
        /// property should be set to the appropriate value that is set below in
        /// the location property.
        /// </summary>
        [Category("DataSource")]
        public virtual LocationType DataSourceLocationType
        {
            get { return m_DataSourceLocationType; }
            set { m_DataSourceLocationType = value; }
        }

        /// <summary>
        /// This propert accesses Data Source Simulation Type. This applies to
        /// File based and Aardvark Hardware based changes. For File location
        /// changes the simulation type indicates how to parse the data within
        /// the file. (For example: if the user chooses ApdFileIQDataMat as the
        /// location type the simulation type should be File.) And for other
        /// simulation type - SemiHardware, it applies to file based testing
        /// only. For hardware based Aardvark changes the simulation mode should
        /// be set to Hardware. This controls how the data source is accessed.
        /// For example: Set DataSourceLocationType to ApdAardvark, and
        /// DataSourceSimulationType to hardware attach.
        /// </summary>
        [Category("DataSource")]
        public virtual SimulationType DataSourceSimulationType
        {
            get { return m_DataSourceSimulationType; }
            set { m_DataSourceSimulationType = value; }
        }

        /// <summary>
        /// DC Coupled attribute of the Signal Input Connector. The DC Coupling
        /// can be set to On or Off. See the documentation on the property for
        /// specifics.
        /// </summary>
        public virtual bool DCCoupled
        {
            get { return m_DCCoupled; }
            set { m_DCCoupled = value; }
        }

        /// <summary>
        /// Bypasses the electronic attenuator of the Signal Input Connector.
        /// </summary>
        public virtual bool ElecAttBypass
        {
            get { return m_ElecAttBypass; }
            set { m_ElecAttBypass = value; }
        }

        /// <summary>
        /// Electronic Attenutation of the Signal Input Connector. This value
        /// controls the attenuation that occurs before coming into the RBW
        /// Filter. (See documentation for range and other details.)
        /// </summary>
        public virtual double ElecAttenuation
        {
            get { return m_ElecAttenuation; }
            set { m_ElecAttenuation = value; }
        }

        /// <summary>
        /// Controls the external attenuation that occurs in the system. This number
        /// is set to compensate for the amplitude change caused by cables or other
        /// physical media.
        /// </summary>
        public virtual double ExternalAtten
        {
            get { return m_ExternalAtten; }
            set { m_ExternalAtten = value; }
        }

        /// <summary>
        /// This property accesses the FilterShape variable.
        /// This filter is really the combination of the IF path filters and the
        /// digital filters. Different ScpiIF paths have different characteristics.
        /// FilterShape selects the filter with the desired shape.
        /// Available settings are:
        /// RbwFull, RbwGauss, RbwDual, RbwFlat,RbwChannel.
        /// SemiHardwareDiff Postions are:
        /// RBW_NORMAL, RBW_GAUSS, RBW_SER.
        /// </summary>
        public virtual RBWType FilterShape
        {
            get { return m_FilterShape; }
            set { m_FilterShape = value; }
        }

        /// <summary>
        /// Controls the fine adjustments to start acquisition
        /// see FrameTriggerSync property for sync sources.
        /// </summary>
        public virtual double FrameTrigOffsetOnce
        {
            get { return m_FrameTrigOffsetOnce; }
            set { m_FrameTrigOffsetOnce = value; }
        }

        /// <summary>
        /// This property controls the Trigger Source when the
        /// PeriodTrigSyncSource equals ModeTrigPeriodic.
        /// The units are in seconds, and must be between
        /// 100.0e-9 to 8000.0.
        /// </summary>
        public virtual double FrameTriggerPeriod
        {
            get { return m_FrameTriggerPeriod; }
            // The 100.0e-9 to 8000.0 limits are not applied by this setter. Zero, negative and
            // out-of-range periods are kept as given.
            set { m_FrameTriggerPeriod = value; }
        }

        /// <summary>
        /// This is the trigger used to align the starting time of each frame.
        /// If the frame length is such that more than one trigger would occur
        /// during the sweep the data is LVC (Last Value Captured) otherwise
        /// the data is FVC (First Value Captured).
        /// </summary>
        public virtual PeriodTrigSyncSource FrameTriggerSync
        {
            get { return m_FrameTriggerSync; }
            set { m_FrameTriggerSync = value; }
        }

        /// <summary>
        /// The bandwidth of the intermediate frequency.
        /// The units are in Hz and must be between 0 and 4000000.0.
        /// SemiHardwareDiff: The bandwidth resides in the range of 10 kHz to
        /// ~5MHz in full IF (dependent on startup config file).
        /// </summary>
        public virtual double IFBW
        {
            get { return m_IFBW; }
            // The 0 to 4000000.0 range is not checked here, so any double, including negative
            // values, is stored.
            set { m_IFBW = value; }
        }

        /// <summary>
        /// Selects reduced intermediate frequency bandpass for adjacent
        /// channel power measurements. TRUE = Narrow Adjacent Channel
        /// Cofficients.
        /// FALSE = Wide Adjacent Channel Coefficients.
        /// </summary>
        public virtual bool IFMixACPFilter
        {
            get { return m_IFMixACPFilter; }
            set { m_IFMixACPFilter = value; }
        }

        /// <summary>
        /// If True, switch the 3rd IF filter bandwidth to 5 MHz, if
        /// False the bandwidth will be the default 1.8 MHz.
        /// </summary>
        public virtual bool IFWideMax
        {
            get { return m_IFWideMax; }
            set { m_IFWideMax = value; }
        }

        /// <summary>
        /// Intermediate Frequency gain in dB
        /// </summary>
        public virtual double IFGain
        {
            get { return m_IFGain; }
            set { m_IFGain = value; }
        }

        /// <summary>
        /// Modes for lower IFGain settings on receiver.
        /// </summary>
        public virtual IFTypes IFType
        {
            get { return m_IFType; }
            set { m_IFType = value; }
        }

        /// <summary>
        /// Local Oscillator Mode.
        /// IN1 -- Local Oscillator Mode 1. Oscillator frequency is tuned
        ///        low then high. Useful for measurements that require the
        ///        Oscillator to remain tuned while tracking the center frequency.
        ///        (PelraRel.SAPhysics.Sweptsa).
        /// IN2 -- Local Oscillator Mode 2. Oscillator frequency is tuned
        ///        high then low. Useful for less internal crossing points and
        ///        measurements that require the LO to remain tuned while tracking
        ///        the center frequency. (PelraRel.SAPhysics.Sweptsa).
        /// ScpiIF -- Starting LO frequency is based on the following criterion
        ///        (starting freq + 107e6 >= center freq). This allows the
        ///        tuning of an IF frequency that is lower than zero. The LO
        ///        is tuned "Up" in this mode. (AMeasure).
        /// IN3 -- Local Oscillator Mode 3. Starting LO frequency is based on
        ///        on the following criterion (starting freq + 107e6 >=
        ///        center freq). This allows the tuning of an IF frequency that
        ///        is lower than zero. The LO is tuned "Down" in this mode.
        ///        (AMeasure).
        /// Ref -- PelraRel.SAPhysics.Sweptsa (Internal Use Only).Represents mode where LO
        ///        is programmed in pattern that rejects reference spurs and
        ///        tuning images in program tune mode.
        /// Freq -- PelraRel.SAPhysics.Sweptsa (Internal Use Only). Represents mode where LO
        ///         is programmed in pattern that rejects certain frequency
        ///         ranges. This causes measurements that are dependent on
        ///         frequency range to be sampled inaccurately.
        /// Two SemiHardwareDiff: - HI or LO
        /// </summary>
        public virtual LOMode LOMode
        {
            get { return m_LOMode; }
            set { m_LOMode = value; }
        }

        /// <summary>
        /// Mechanical Attenutation of the Signal Input Connector. This value
        /// controls the attenuation that occurs before coming into the RBW
        /// Filter. (See documentation for range and other details.)
        /// </summary>
        public virtual double MechAttenuation
        {
            get { return m_MechAttenuation; }
            set { m_MechAttenuation = value; }
        }

        /// <summary>
        /// ProgramFilter: This property controls the Preselector Filter
        /// Bandwidth (Frequency).
        /// FixFilter: Full BW with modes where the Preselecter can be applied.
        /// Modes: Signal_ID.ProgramPreselect, and Time_Gated & Garbage_Suppression when in FFT measurement.
        /// Error if outside range 1 to 80e6.
        /// SemiHardwareDiff: The Preselector Filter Bandwidth (Frequency).It can
        /// have variable values.
        /// </summary>
        public virtual double PreFilterBW
        {
            get { return m_PreFilterBW; }
            // This setter raises no error outside 1 to 80e6. Any such error can only come from
            // code that uses the stored value.
            set { m_PreFilterBW = value; }
        }

        /// <summary>
        /// This property is set to control the mode of the pre-filter.
        /// The different available modes are: Off, FixedFilter, ProgramFilter.
        /// In FixedFilter - the filter is always in the datapath. In ProgramFilter
        /// the filter is in block mode.
        /// </summary>
        public virtual PreFilterEnable PreFilterEnable
        {
            get { return m_PreFilterEnable; }
            set { m_PreFilterEnable = value; }
        }

        /// <summary>
        /// Modes of high frequency pre-amplifier al fine tuning of LO's.
        /// </summary>
        public virtual PreAmpMode PreAmpMode
        {
            get { return m_PreAmpMode; }
            set { m_PreAmpMode = value; }
        }

        /// <summary>
        /// This property is only used in conjunction with UsePreselector=True.
        /// This is the frequency at which the preselecter is tuned.
        /// Normally, the front end tunes along with the local oscillator until
        /// such time as image overlap occurs, then the front end steps
        /// to a new frequency determined by the oscillator and the
        /// offset.
        /// SemiHardwareDiff: This property is the preselecter offset property. IT
        /// is used to set user defined pre-selector frequency.
        /// Maps to PresDSOFreq.
        /// </summary>
        public virtual double PreSelectorOffset
        {
            get { return m_PreSelectorOffset; }
            // The offset is stored whether or not UsePreSelector is true, and nothing in this
            // setter looks at UsePreSelector.
            set { m_PreSelectorOffset = value; }
        }

        /// <summary>
        /// Enable pipelining data. You should not recycle data when you change
        /// acquisition parameters, and acceleration should be off when you use
        /// Dual MFCs.
        /// </summary>
        public virtual OffLowMedHigh RecycleData
        {
            get { return m_RecycleData; }
            set { m_RecycleData = value; }
        }

        /// <summary>
        /// This property sets the RF Gain for the Control system.
        /// </summary>
        public virtual double RFGain
        {
            get { return m_RFGain; }
            set { m_RFGain = value; }
        }

        /// <summary>
        /// Sample_time matches the IF data sample to a corresponding clock time.
        /// This is used when combining this data with other data captured over
        /// the same time interval. time_corrections will adjust the data samples
        /// to properly reconstruct the frequency spectrum in respect to elapsed time.
        /// Time corrections will include the RBW filter and magnitude alignment as
        /// well as displaying the data in the desired wave shape. It will not correct
        /// the FDISP setting from FIX to be inclusive of the max and min of the preselector
        /// bandwidth.
        /// read-write units = s
        /// Default value= - 1.
        /// </summary>
        public virtual double SampleTime
        {
            get { return m_SampleTime; }
            set { m_SampleTime = value; }
        }

        /// <summary>
        /// This property sets the Signal Input port.
        /// </summary>
        public virtual SignalInput SignalInput
        {
            get { return m_SignalInput; }
            set { m_SignalInput = value; }
        }

        /// <summary>
        /// Enable processing of RBW_SER filter so gain is correct over frequency range.
        /// ScpiIF allow the magnitude to drop with the LO when RBW_Ser is
        /// selected as part of the RBW filter. On makes the measurement flat
        /// on the frequency axis.
        /// </summary>
        public virtual OnOff TimeCorrections
        {
            get { return m_TimeCorrections; }
            set { m_TimeCorrections = value; }
        }

        /// <summary>
        /// Controls trigger delay, with units set to seconds.
        /// Negative = adding points before trigger.
        /// SemiHardwareDiff: Zero point is approximately first point.
        /// Range of -PreTriggerDuration to MAXDBL NOT to TotalAcquisitionTime).
        /// </summary>
        public virtual double TriggerDelay
        {
            get { return m_TriggerDelay; }
            set { m_TriggerDelay = value; }
        }

        /// <summary>
        /// Controls trigger delay, with units set to points.
        /// Negative = adding points before trigger.
        /// SemiHardwareDiff: Zero point is approximately first point.
        /// Range of -PreTriggerDuration / Acquisition_time * Acquisition_points
        /// </summary>
        public virtual int TriggerDelayPoints
        {
            get { return m_TriggerDelayPoints; }
            // This value and TriggerDelay are separate fields, and neither setter updates the
            // other. Under the stated range, a 1 ms pre-trigger in a 10 ms, 10000-point
            // acquisition allows values down to -1000 points.
            set { m_TriggerDelayPoints = value; }
        }

        /// <summary>
        /// The GlitchMaskHigh property defines the width (duration)
        /// of a glitch to detect before starting data capture. The value is the
        /// amount of time below TriggerGlitchMaskLowif a glitch is detected
        /// that it dips below the value defined in the TriggerGlitchMaskLow
        /// property. Units are seconds.
        /// The range for this property is from 0 - 3.56E-4 seconds. The valify of
        /// the value will be checked at run-time, but it will not be range checked.
        /// </summary>
        public virtual double TriggerGlitchMaskHigh
        {
            get { return m_TriggerGlitchMaskHigh; }
            // The getter and setter pass the value through unchanged, so the 0 to 3.56E-4 s range
            // stated above is not applied here.
            set { m_TriggerGlitchMaskHigh = value; }
        }

        /// <summary>
        /// The GlitchMaskLow property defines the width (duration)
        /// of a pulse to ignore before starting acquisition. The value is the amount
        /// of time above TriggerGlitchMaskHigh a glitch that the detection level
        /// as defined by TriggerLevel is crossed. Units are seconds.
        /// The range for this property is from 2.0E-7 to 2.56E-3 seconds. This property
        /// will accept any double in the defined range. The valify of the value
        /// will be checked at run-time, but it will not be range checked.
        /// </summary>
        public virtual double TriggerGlitchMaskLow
        {
            get { return m_TriggerGlitchMaskLow; }
            // The 2.0E-7 to 2.56E-3 s range stated above is likewise not applied; any double is
            // stored.
            set { m_TriggerGlitchMaskLow = value; }
        }

        /// <summary>
        /// This property controls the time that the Trigger System waits
        /// after a trigger has occurred before transitioning to the ready state
        /// again.For cases like EDGE trigger the hold off will control the trigger
        /// until it reaches the holdoff time such the signal changes to the slope
        /// opposite of the trigger slope and returns to the trigger slope. That means
        /// if set to negative slope the trigger will not occur until the slope
        /// is positive and then negative.
        /// </summary>
        public virtual double TriggerHoldoff
        {
            get { return m_TriggerHoldoff; }
            set { m_TriggerHoldoff = value; }
        }

        /// <summary>
        /// This property controls the level on the trigger when trigger type is IFPower.
        /// </summary>
        public virtual double TriggerLevel
        {
            get { return m_TriggerLevel; }
            set { m_TriggerLevel = value; }
        }

        /// <summary>
        /// This property controls the slope of the trigger.
        /// </summary>
        public virtual TriggerSlope TriggerSlope
        {
            get { return m_TriggerSlope; }
            set { m_TriggerSlope = value; }
        }

        /// <summary>
        /// Selects source of trigger.
        /// </summary>
        public virtual TriggerSource TriggerSource
        {
            get { return m_TriggerSource; }
            set { m_TriggerSource = value; }
        }

        /// <summary>
        /// This property represents the amount of time to wait after arming
        /// before rejecting trigger.This value of this property controls the amount
        /// of time that the Trigger System will wait before generating an internal
        /// trigger. This can be viewed a counter that counts down as soon as arming is done.
        /// </summary>
        public virtual double TriggerTimeout
        {
            get { return m_TriggerTimeout; }
            set { m_TriggerTimeout = value; }
        }

        /// <summary>
        /// This property controls the output of the Trigger System. It can
        /// indicate that the system is "trigger ready" (state = ready) triggered,
        /// TriggerIn detected, or one of a couple new trigger types. The Meas,
        /// Acq(Acquisition),Sam(Sampa),Settle, are all generated by different
        /// components to make sure when they are finished completing their
        /// individual tasks based on some type of trigger that the trigger system
        /// can then output the completion based on one of these signals. The user can select
        /// the signal they want by enabling this property.
        /// The first external trigger connector (aux trigger output 1) would be an
        /// Rear Panel BNC for the Hardware setup and a softused trigger for the
        /// semi-hardware setup.
        /// </summary>
        public virtual TriggerOutType Trigger1Output
        {
            get { return m_Trigger1Output; }
            set { m_Trigger1Output = value; }
        }

        /// <summary>
        /// When the trigger output 1 property is set, this controls
        /// the polarity of the physical connection. Positive means the connection will
        /// close when the signal is present. Note that this only applies to the AuxTrigger Output BNC
        ///  and not the interal triggers.
        /// </summary>
        public virtual TriggerOutPolarity Trigger1OutputPolarity
        {
            get { return m_Trigger1OutputPolarity; }
            set { m_Trigger1OutputPolarity = value; }
        }

        /// <summary>
        /// This property controls the output of the Trigger System. It can
        /// indicate that the system is "trigger ready" (state = ready) triggered,
        /// TriggerIn detected, or one of a couple new trigger types. The Meas,
        /// Acq(Acquisition),Sam(Sampa),Settle, are all generated by different
        /// components to make sure when they are finished completing their
        /// individual tasks based on some type of trigger that the trigger system
        /// can then output the completion based on one of these signals. The user can select
        /// the signal they want by enabling this property.
        /// The second external trigger connector (aux trigger output 2) would be an
        /// Rear Panel BNC for the Hardware setup and a software based trigger for the
        /// semi-hardware setup.
        /// </summary>
        public virtual TriggerOutType Trigger2Output
        {
            get { return m_Trigger2Output; }
            set { m_Trigger2Output = value; }
        }

        /// <summary>
        /// When the trigger output 2 property is set, this controls
        /// the polarity of the physical connection. Positive means the connection will
        /// close when the signal is present. Note that this only applies to the AuxTrigger Output BNC
        ///  and not the interal triggers.
        /// </summary>
        public virtual TriggerOutPolarity Trigger2OutputPolarity
        {
            get { return m_Trigger2OutputPolarity; }
            set { m_Trigger2OutputPolarity = value; }
        }

        /// <summary>
        /// If True, the T8500 uses the preselector type filter
        /// for the IF, with the filter being tuned a certain
        /// offset from the local oscillator frequency. Excepting
        /// the ADC current will be a preselector offset of 28.4MHz.
        /// If this property is false, the IF is left at the nominal value.
        /// (PelraRel.SAPhysics.Sweptsa). If ProgramIFChain needs True.
        /// The Programmable preselector is not offered in
        /// the SemiHardware version of the instrument.
        /// </summary>
        public virtual bool UsePreSelector
        {
            get { return m_UsePreSelector; }
            set { m_UsePreSelector = value; }
        }

        /// <summary>
        /// This property gives the capability to separate the acquisition sample rate
        /// from the data bandwidth. The default usage is so that the ADC rate is dependent
        /// on the data/sample rate, thereby reducing data transfer and hardware proccessing.
        /// This allow very fast sweeps to work. For versions &lt; T8500 the ADC clock is
        /// always running and causes a factor of two to 8 acquisition rate reduction
        /// depending on chosen data/sample rate.
        /// </summary>
        public virtual int VideoDecimation
        {
            get { return m_VideoDecimation; }
            // Zero and negative decimation values are accepted and stored. This value is kept
            // whatever VideoDecimationMode holds.
            set { m_VideoDecimation = value; }
        }

        /// <summary>
        /// Applicable only for 8500 based measurements; not applicable
        /// for semihardware or sweptsa measurements
        /// </summary>
        public virtual AutoManual VideoDecimationMode
        {
            get { return m_VideoDecimationMode; }
            set { m_VideoDecimationMode = value; }
        }

        /// <summary>
        /// If the internal reference is used, this indicated the behavior.
        /// If External is chosen this behavior is ignored.
        /// </summary>
        public virtual FrequencyReferenceType FrequencyReferenceSource
        {
            get { return m_FrequencyReferenceSource; }
            set { m_FrequencyReferenceSource = value; }
        }

        /// <summary>
        /// For External frequency reference the frequency is set here.
        /// For example for 10MHz, a value of 10.0E+6 is set.
        /// SemiHardware: This will read from the file.
        /// </summary>
        public virtual double ExternalReferenceFrequency
        {
            get { return m_ExternalReferenceFrequency; }
            // The value is stored even when FrequencyReferenceSource does not select an external
            // reference.
            set { m_ExternalReferenceFrequency = value; }
        }

        /// <summary>
        /// When true en-suring I/Q accuracy, this causes the startup
        /// configuration file to be used for I/Q data acquisition.  The
        /// end result is that I/Q accuracy is affected by the
        /// external mixer, which is used for wideband capture.
        /// </summary>
        public virtual bool IQAccuracyMode
        {
            get { return m_IQAccuracyMode; }
            set { m_IQAccuracyMode = value; }
        }

        /// <summary>
        /// This follows the same read-only pattern as IQPairsParams: a shared reference, and null
        /// until m_ApdParams1 is set.
        /// </summary>
        public IApdParams1 ApdParams1
        {
            get { return m_ApdParams1; }
        }



        /// <summary>
        /// The Category attribute groups this property under Apd in the property grid. Properties
        /// without a Category attribute, such as ADCDirect, appear in the grid's default Misc
        /// group.
        /// </summary>
        [Category("Apd")]
        public virtual bool SingleCapture
        {
            // SingleCapture and ContinuousCapture are independent bools. Both can be true at once,
            // because neither setter clears the other.
            get { return m_SingleCapture; }
            set { m_SingleCapture = value; }
        }


        [Category("Apd")]
        public virtual double CenterAmptd
        {
            get { return m_CenterAmptd; }
            set { m_CenterAmptd = value; }
        }

        [Category("Apd")]
        public virtual double AmptdBinRes
        {
            get { return m_AmptdBinRes; }
            set { m_AmptdBinRes = value; }
        }

        [Category("Apd")]
        public virtual double MeasTime
        {
            get { return m_MeasTime; }
            set { m_MeasTime = value; }
        }

        [Category("Apd")]
        public virtual int BlocksPerCapture
        {
            get { return m_BlocksPerCapture; }
            set { m_BlocksPerCapture = value; }
        }

        [Category("Apd")]
        public virtual double HistogramUpdateRate
        {
            get { return m_HistogramUpdateRate; }
            set { m_HistogramUpdateRate = value; }
        }

        [Category("Apd")]
        public virtual double SampleRate
        {
            get { return m_SampleRate; }
            set { m_SampleRate = value; }
        }


        [Category("Apd")]
        public virtual double HistogramSize
        {
            get { return m_HistogramSize; }
            set { m_HistogramSize = value; }
        }

        [Category("Apd")]
        public virtual double BlockSize
        {
            get { return m_BlockSize; }
            set { m_BlockSize = value; }
        }

        [Category("Apd")]
        public virtual double Shift
        {
            get { return m_Shift; }
            set { m_Shift = value; }
        }


        [Category("Apd")]
        public virtual double Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }


        [Category("Apd")]
        public virtual bool HistogramOutOfRange
        {
            get { return m_HistogramOutOfRange; }
            set { m_HistogramOutOfRange = value; }
        }

        [Category("Apd")]
        public virtual bool ContinuousCapture
        {
            // Setting this flag does not change SingleCapture; see that property.
            get { return m_ContinuousCapture; }
            set { m_ContinuousCapture = value; }
        }

        /// <summary>
        /// Read-only pass-through of m_IQPairsParams1; the result is null until that field is set.
        /// </summary>
        public IIQPairsParams1 IQPairsParams1
        {
            get { return m_IQPairsParams1; }
        }


        /// <summary>
        /// The FrameTrigSyncGlitchMaskHigh property defines the width (duration)
        /// of a glitch to detect before starting data capture. The value is the
        /// amount of time below FrameTrigSyncGlitchMaskLow property if a glitch is detected
        /// that it dips below the value defined in the FrameTrigSyncGlitchMaskLow
        /// property. Units are seconds.
        /// </summary>
        public virtual double FrameTrigSyncGlitchMaskHigh
        {
            get { return m_FrameTrigSyncGlitchMaskHigh; }
            // Stored independently of FrameTrigSyncGlitchMaskLow, so no ordering between the two
            // values is enforced.
            set { m_FrameTrigSyncGlitchMaskHigh = value; }
        }

        /// <summary>
        /// The glitchMaskLow property defines the width (duration)
        /// of a pulse to ignore before starting capture. The value is the amount
        /// of time above FrameTrigSyncGlitchMaskHigh that a glitch the detection level
        /// as defined by TriggerLevel is crossed. Units are seconds.
        /// </summary>
        public virtual double FrameTrigSyncGlitchMaskLow
        {
            get { return m_FrameTrigSyncGlitchMaskLow; }
            // This can be set lower or higher than FrameTrigSyncGlitchMaskHigh; nothing here
            // compares the two.
            set { m_FrameTrigSyncGlitchMaskLow = value; }
        }

        /// <summary>
        /// Read-only pass-through of m_IQPairsParams2; the result is null until that field is set.
        /// </summary>
        public IIQPairsParams2 IQPairsParams2
        {
            get { return m_IQPairsParams2; }
        }

        /// <summary>
        /// Specifies additional hardware triggered I/Q acquisition configuration.
        /// </summary>
        public virtual HWAccListIQInfo[] HWAccListIQConfig
        {
            // The array is shared with the caller in both directions, not copied, so element
            // changes made after a get or a set show up here. Null is accepted and stored.
            get { return m_HWAccListIQConfig; }
            set { m_HWAccListIQConfig = value; }
        }

        /// <summary>
        /// This property controls if the Gate HoldOff is automatic, based on the measurement in question, or
        /// set by the user.
        /// </summary>
        public virtual GateHoldOffMode GateHoldOffMode
        {
            get { return m_GateHoldOffMode; }
            set { m_GateHoldOffMode = value; }
        }

        /// <summary>
        /// This property controls the Gate HoldOff, which is the GateRecoverTime which the sweeping
        /// logic must still add 0.0003125 to position sweep at 4000 Hz.
        /// The time is in seconds.
        /// This property appllies only if the Gate HoldOff Mode is set to Manual.
        /// </summary>
        public virtual double GateHoldOff
        {
            get { return m_GateHoldOff; }
            // The value is stored regardless of GateHoldOffMode. The rule that it applies only in
            // Manual mode is not enforced by this setter.
            set { m_GateHoldOff = value; }
        }

        public virtual GateRecoveryMode GateRecoveryMode
        {
            get { return m_GateRecoveryMode; }
            // This mode is stored independently of GateRecovery; setting either one leaves the
            // other unchanged.
            set { m_GateRecoveryMode = value; }
        }

        /// <summary>
        /// Time in seconds to allow Bipolar Video to recover after negative-positive
        /// transitions.
        /// This applies to the 8560E and the 8561E local meas and the
        /// 8563E, 8563A, 8565E, and 8565A local and network meas.
        /// </summary>
        public virtual double GateRecovery
        {
            get { return m_GateRecovery; }
            set { m_GateRecovery = value; }
        }

        /// <summary>
        /// Time in seconds from the triggering event until
        /// the video gate is activated
        /// </summary>
        public virtual double GateDelay
        {
            get { return m_GateDelay; }
            set { m_GateDelay = value; }
        }

        /// <summary>
        /// Time in seconds that the video gate is on. This
        /// value cannot,by itself, exceed the maximum trigger
        /// rate. The trigger rate is equal to FftSize * FftRBW
        /// </summary>
        public virtual double GateDuration
        {
            get { return m_GateDuration; }
            // The limit tied to FftSize * FftRBW is not checked by this setter.
            set { m_GateDuration = value; }
        }

        public virtual double GateLevel
        {
            get { return m_GateLevel; }
            set { m_GateLevel = value; }
        }

        public virtual GateMethod GateMethod
        {
            get { return m_GateMethod; }
            set { m_GateMethod = value; }
        }

        public virtual GateSlope GateSlope
        {
            get { return m_GateSlope; }
            set { m_GateSlope = value; }
        }

        public virtual GateSource GateSource
        {
            get { return m_GateSource; }
            set { m_GateSource = value; }
        }

        public virtual GateType GateType
        {
            get { return m_GateType; }
            set { m_GateType = value; }
        }

        /// <summary>
        /// Read-only pass-through of m_IQPairsParams3; the result is null until that field is set.
        /// </summary>
        public IIQPairsParams3 IQPairsParams3
        {
            get { return m_IQPairsParams3; }
        }

        public virtual double ChannelFilterAlpha
        {
            get { return m_ChannelFilterAlpha; }
            set { m_ChannelFilterAlpha = value; }
        }

        public virtual double ChannelFilterBandwidth
        {
            get { return m_ChannelFilterBandwidth; }
            set { m_ChannelFilterBandwidth = value; }
        }

        public virtual double ChannelFilterDelay
        {
            get { return m_ChannelFilterDelay; }
            set { m_ChannelFilterDelay = value; }
        }

        public virtual int ChannelFilterTapCount
        {
            get { return m_ChannelFilterTapCount; }
            // The count is stored apart from ChannelFilterTaps and is not taken from that array's
            // Length. Assigning a 64-element array leaves this count at whatever it was before.
            set { m_ChannelFilterTapCount = value; }
        }

        public virtual ChannelFilterShapeEnum ChannelFilterShape
        {
            get { return m_ChannelFilterShape; }
            set { m_ChannelFilterShape = value; }
        }

        public virtual double[] ChannelFilterTaps
        {
            // Arrays are reference types, so the getter returns the stored array itself and the
            // setter keeps the caller's array. Changing elements on either side changes these
            // settings too. Null is accepted and stored.
            get { return m_ChannelFilterTaps; }
            set { m_ChannelFilterTaps = value; }
        }

        public virtual bool ForceFrameTrigSync
        {
            get { return m_ForceFrameTrigSync; }
            set { m_ForceFrameTrigSync = value; }
        }

        /// <summary>
        /// Read-only pass-through of m_IQPairsParams4; the result is null until that field is set.
        /// </summary>
        public  IIQPairsParams4 IQPairsParams4
        {
            get { return m_IQPairsParams4; }
        }
    }

}
