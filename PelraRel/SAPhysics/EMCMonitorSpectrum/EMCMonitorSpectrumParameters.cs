/*
 * Holds the acquisition settings for the EMC monitor spectrum mode as one serializable object.
 * Each setting lives in a protected field and is read and written through a virtual property. The
 * getter returns the field and the setter stores the value with no range check, conversion or side
 * effect. Because no setter touches any other field, related values stay consistent only if
 * callers set them together, for example a time and its point count, or a tap count and its tap
 * array. Interface-typed fields are exposed through read-only properties that return the stored
 * reference, which is null until something assigns it. The TypeConverter attribute routes
 * conversion of the whole object through EMCMonitorSpectrumConverter.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Windows.Forms;

using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.DataMarshalling;

using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.EMCTimeDomain;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>Physics parameters for EMCMonitorSpectrum mode.</summary>
    [Serializable]
    [TypeConverterAttribute( typeof( EMCMonitorSpectrumConverter ) )]
    public partial class EMCMonitorSpectrumParameters : PhysicsParameters,
        IEMCMonitorSpectrumParams10,
        IEMCTimeDomainParams9,
        IIQPairsParams27,
        IIQPairsParams26,
        IIQPairsParams25,
        IIQPairsParams24,
        IIQPairsParams23,
        IIQPairsParams22,
        IIQPairsParams21,
        IIQPairsParams20,
        IIQPairsParams19,
        IIQPairsParams18,
        IIQPairsParams17,
        IIQPairsParams16,
        IIQPairsParams15,
        IIQPairsParams14,
        IIQPairsParams13,
        IIQPairsParams12,
        IIQPairsParams11,
        IIQPairsParams10,
        IIQPairsParams9,
        IIQPairsParams8,
        IIQPairsParams7,
        IIQPairsParams6,
        IIQPairsParams5,
        IIQPairsParams4,
        IIQPairsParams3,
        IIQPairsParams2,
        IIQPairsParams1,
        IIQPairsParams,
        IEMCTimeDomainParams4,
        IEMCTimeDomainParams1,
        IEMCMonitorSpectrumParams4,
        IEMCTimeDomainParams3,
        IEMCMonitorSpectrumParams3,
        IEMCMonitorSpectrumParams2,
        IEMCTimeDomainParams2,
        IEMCMonitorSpectrumParams1,
        ISerializable
    {
        /// <summary>
        /// The read-only IQPairsParams property returns this reference unchanged, so callers see
        /// null until it is assigned.
        /// </summary>
        protected IIQPairsParams m_IQPairsParams;

        /// <summary>Whether to set ADC into direct mode if not preselector centering.</summary>
        protected bool m_ADCDirect;

        /// <summary>ADC dither mode.</summary>
        protected ADCDitherMode m_ADCDither;

        /// <summary>The number of datapoints to acquire.</summary>
        protected int m_AcquisitionPoints;

        /// <summary>Acquisition time.</summary>
        protected double m_AcquisitionTime;

        /// <summary>Whether to control mechanical attenuation automatically.</summary>
        protected bool m_AutoAttenuator;

        /// <summary>CenterFrequency to tune in Hz.</summary>
        protected double m_CenterFrequency;

        /// <summary>
        /// Backing store for DataFormat. As an enum field it starts at the underlying value zero,
        /// whether or not the enum gives zero a name.
        /// </summary>
        protected DataFormat m_DataFormat;

        /// <summary>String of Data Source Location</summary>
        protected string m_DataSourceLocation;

        /// <summary>Data Source Location Type</summary>
        protected DataSource.LocationType m_DataSourceLocationType;

        /// <summary>DataSource simulation type</summary>
        protected DataSource.SimulationType m_DataSourceSimulationType;

        /// <summary>Whether to have the device DC coupled or AC coupled.</summary>
        protected bool m_DCCoupled;

        /// <summary>Whether to bypass the Electronic Attenuator.</summary>
        protected bool m_ElecAttBypass;

        /// <summary>Amount of Electronic attenuation to apply if automatic mode is not used.</summary>
        protected double m_ElecAttenuation;

        /// <summary>
        /// Backing store for ExternalAtten, kept as a plain double. The property passes negative,
        /// zero or NaN values through unchanged, so any limits must be applied by whoever reads it.
        /// </summary>
        protected double m_ExternalAtten;

        /// <summary>RBW filter shape</summary>
        protected RBWType m_FilterShape;

        /// <summary>Time offset to be used only once.</summary>
        protected double m_FrameTrigOffsetOnce;

        /// <summary>Period of the trigger.</summary>
        protected double m_FrameTriggerPeriod;

        /// <summary>
        /// Backing store for FrameTriggerSync. It is stored independently of FrameTriggerPeriod and
        /// FrameTrigOffsetOnce, and no setter here adjusts those two when it changes.
        /// </summary>
        protected PeriodTrigSyncSource m_FrameTriggerSync;

        /// <summary>Actual computed IF resolution BW.</summary>
        protected double m_IFBW;

        /// <summary>Whether to compensate to IF filter response.</summary>
        protected bool m_IFMixACPFilter;

        /// <summary>Whether to use a wider frequency range in the IF path.</summary>
        protected bool m_IFWideMax;

        /// <summary>Gain in IF stages (for calibration).</summary>
        protected double m_IFGain;

        /// <summary>
        /// Backing stores for IFType and LOMode. Both start at enum value zero and change only
        /// through their properties.
        /// </summary>
        protected IFTypes m_IFType;

        protected LOMode m_LOMode;

        /// <summary>
        /// Backing store for MechAttenuation. Its setter stores the value even while AutoAttenuator
        /// is true, because no code here ties the two together.
        /// </summary>
        protected double m_MechAttenuation;

        /// <summary>
        /// Backing stores for PreFilterBW and PreFilterEnable. They are held separately, so a
        /// bandwidth stays stored whatever the enable value is.
        /// </summary>
        protected double m_PreFilterBW;

        protected PreFilterEnable m_PreFilterEnable;

        /// <summary>
        /// Backing store for PreAmpMode, an enum starting at value zero.
        /// </summary>
        protected PreAmpMode m_PreAmpMode;

        /// <summary>Offset between the IF shifted center frequency and the IF flatter center frequency</summary>
        protected double m_PreSelectorOffset;

        /// <summary>Whether to recycle raw I/Q data.</summary>
        protected OffLowMedHigh m_RecycleData;

        /// <summary>RFGain (for calibration).</summary>
        protected double m_RFGain;

        /// <summary>
        /// Backing store for SampleTime. It is not derived from AcquisitionTime or
        /// AcquisitionPoints here: setting AcquisitionPoints to 1000 leaves SampleTime at whatever
        /// it held before.
        /// </summary>
        protected double m_SampleTime;

        /// <summary>
        /// Backing stores for SignalInput and TimeCorrections. Both start at enum value zero.
        /// </summary>
        protected SignalInput m_SignalInput;

        protected OnOff m_TimeCorrections;

        /// <summary>
        /// TriggerDelay (double) and TriggerDelayPoints (int, next field) are separate stores.
        /// Setting one does not recompute the other, so a caller that changes one must update the
        /// other itself if both are read.
        /// </summary>
        protected double m_TriggerDelay;

        protected int m_TriggerDelayPoints;

        /// <summary>
        /// The high and low glitch mask values are stored independently. No ordering between them
        /// is enforced, so high may be set below low.
        /// </summary>
        protected double m_TriggerGlitchMaskHigh;

        protected double m_TriggerGlitchMaskLow;

        /// <summary>
        /// Backing stores for TriggerHoldoff, TriggerLevel, TriggerSlope, TriggerSource and
        /// TriggerTimeout. Each is written only by its own property.
        /// </summary>
        protected double m_TriggerHoldoff;

        protected double m_TriggerLevel;

        protected TriggerSlope m_TriggerSlope;

        protected TriggerSource m_TriggerSource;

        protected double m_TriggerTimeout;

        /// <summary>
        /// Trigger outputs 1 and 2 each pair a TriggerOutType with a TriggerOutPolarity. The four
        /// fields are set one by one, so an output type can be stored with any polarity.
        /// </summary>
        protected TriggerOutType m_Trigger1Output;

        protected TriggerOutPolarity m_Trigger1OutputPolarity;

        protected TriggerOutType m_Trigger2Output;

        protected TriggerOutPolarity m_Trigger2OutputPolarity;

        /// <summary>Whether to pass RF signal through the preselector.</summary>
        protected bool m_UsePreSelector;

        /// <summary>
        /// VideoDecimation (int) and VideoDecimationMode (next field) are separate. The count is
        /// stored whatever the mode holds, and a zero or negative count is accepted.
        /// </summary>
        protected int m_VideoDecimation;

        protected AutoManual m_VideoDecimationMode;

        /// <summary>
        /// Backing stores for FrequencyReferenceSource and ExternalReferenceFrequency. The
        /// frequency is kept even when the source enum does not select an external reference.
        /// </summary>
        protected FrequencyReferenceType m_FrequencyReferenceSource;

        protected double m_ExternalReferenceFrequency;

        /// <summary>What level of dithering to perform in FFT.</summary>
        protected bool m_IQAccuracyMode;

        /// <summary>
        /// Interface-typed references exposed read-only through EMCMonitorSpectrumParams1 and
        /// EMCTimeDomainParams1. Both default to null.
        /// </summary>
        protected IEMCMonitorSpectrumParams1 m_EMCMonitorSpectrumParams1;
        protected IEMCTimeDomainParams1 m_EMCTimeDomainParams1;

        /// <summary>
        /// Backing store for FFTSize. Any int is stored, including zero or a value that is not a
        /// power of two.
        /// </summary>
        protected int m_FFTSize;

        /// <summary>
        /// Backing stores for the demanded RBW and PercentOverlap. Neither is clamped, so an
        /// overlap such as 150 or -10 is kept as given.
        /// </summary>
        protected double m_RBW;

        protected double m_PercentOverlap;

        /// <summary>
        /// Backing store for NumberOfBinsPerRBW. It holds whatever int the property receives.
        /// </summary>
        protected int m_NumberOfBinsPerRBW;

        /// <summary>
        /// Four detector slots, each an EMIDetector starting at enum value zero. They are stored
        /// individually and are not tied to m_NumDetectors.
        /// </summary>
        protected EMIDetector m_DetectorMode1;
        protected EMIDetector m_DetectorMode2;
        protected EMIDetector m_DetectorMode3;
        protected EMIDetector m_DetectorMode4;

        /// <summary>
        /// Backing store for NumDetectors. It is not computed from the four detector fields, so it
        /// can disagree with how many of them are meaningful.
        /// </summary>
        protected int m_NumDetectors;

        /// <summary>
        /// Backing stores for DwellTime and AvailableIFBW. Both are plain doubles with no range
        /// enforced here.
        /// </summary>
        protected double m_DwellTime;

        protected double m_AvailableIFBW;

        /// <summary>Enable the IFBW noise Correction</summary>
        protected bool m_NoiseCorrectionOn;

        /// <summary>
        /// Interface-typed reference exposed read-only through IQPairsParams1. It defaults to null.
        /// </summary>
        protected IIQPairsParams1 m_IQPairsParams1;

        /// <summary>Frame trigger sync glitch mask high amount.</summary>
        protected double m_FrameTrigSyncGlitchMaskHigh;

        /// <summary>Frame trigger sync glitch mask low amount.</summary>
        protected double m_FrameTrigSyncGlitchMaskLow;

        /// <summary>
        /// Interface-typed reference exposed read-only through IQPairsParams2. It defaults to null.
        /// </summary>
        protected IIQPairsParams2 m_IQPairsParams2;

        /// <summary>
        /// Array reference returned and stored as is by HWAccListIQConfig. Element changes made
        /// through any holder of the array are visible to all of them.
        /// </summary>
        protected HWAccListIQInfo[] m_HWAccListIQConfig;

        /// <summary>
        /// The gate hold-off and recovery modes are enums stored next to their numeric amounts.
        /// Each amount is kept whatever its mode says.
        /// </summary>
        protected GateHoldOffMode m_GateHoldOffMode;

        protected double m_GateHoldOff;

        protected GateRecoveryMode m_GateRecoveryMode;

        protected double m_GateRecovery;

        /// <summary>
        /// The gate delay, duration and level are plain doubles. None is clamped or checked against
        /// the others.
        /// </summary>
        protected double m_GateDelay;

        protected double m_GateDuration;

        protected double m_GateLevel;

        /// <summary>
        /// Backing stores for the gate method, slope, source and type. All start at enum value
        /// zero.
        /// </summary>
        protected GateMethod m_GateMethod;

        protected GateSlope m_GateSlope;

        protected GateSource m_GateSource;

        protected GateType m_GateType;

        protected IIQPairsParams3 m_IQPairsParams3;

        /// <summary>
        /// Backing stores for the channel filter alpha, bandwidth and delay.
        /// </summary>
        protected double m_ChannelFilterAlpha;

        protected double m_ChannelFilterBandwidth;

        protected double m_ChannelFilterDelay;

        /// <summary>
        /// Tap count stored apart from the m_ChannelFilterTaps array. It is not taken from the
        /// array length, so the two can differ, for example a count of 64 with a 32-element array.
        /// </summary>
        protected int m_ChannelFilterTapCount;

        /// <summary>
        /// Backing store for the channel filter shape enum.
        /// </summary>
        protected ChannelFilterShapeEnum m_ChannelFilterShape;

        /// <summary>
        /// Channel filter taps as a double array reference. It is null until assigned.
        /// </summary>
        protected double[] m_ChannelFilterTaps;

        /// <summary>
        /// Backing store for the forced frame trigger sync flag.
        /// </summary>
        protected bool m_ForceFrameTrigSync;

        protected IIQPairsParams4 m_IQPairsParams4;

        /// <summary>
        /// Guid fields such as this one start as Guid.Empty until assigned.
        /// </summary>
        protected Guid m_ResourceHandle;

        /// <summary>
        /// Backing stores for the aux IF output type and the arbitrary IF output frequency.
        /// </summary>
        protected AuxIFOutType m_AuxIFOutType;

        protected double m_ArbIFOutFreq;

        /// <summary>
        /// Backing stores for the setup-only flag and the aux trigger delay flag.
        /// </summary>
        protected bool m_SetupOnly;

        protected bool m_EnableAuxTriggerDelay;

        protected IIQPairsParams5 m_IQPairsParams5;

        /// <summary>
        /// Backing stores for the external reference lock bandwidth type and two bypass flags.
        /// </summary>
        protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType;

        protected bool m_LowBandSwitchBypass;

        protected bool m_MechanicalAttenuatorBypass;

        /// <summary>
        /// Capture identifier and name are stored separately. CaptureID starts as Guid.Empty and
        /// CaptureName as null, and nothing here keeps them in step.
        /// </summary>
        protected Guid m_CaptureID;
        protected string m_CaptureName;


        /// <summary>
        /// Backing stores for the deep capture, arbitrary sample rate and relative wideband burst
        /// trigger flags.
        /// </summary>
        protected bool m_DeepCapture;


        protected bool m_ArbitrarySampleRate;


        protected bool m_RelativeWBBurstTrigger;


        /// <summary>
        /// Peak hold time for the relative wideband burst trigger, held as a plain double.
        /// </summary>
        protected double m_RelativeWBBurstTriggerPeakHoldTime;


        /// <summary>
        /// Backing store for the YIG filter low-noise flag.
        /// </summary>
        protected bool m_YtfLowNoise;

        /// <summary>
        /// Accumulation mode plus a count and a period, both ints. The ints are kept whatever mode
        /// is selected.
        /// </summary>
        protected AccumulationModeEnum m_AccumulationMode;

        protected int m_AccumulationCount;

        protected int m_AccumulationPeriod;

        /// <summary>
        /// Backing store for the capture bit packing enum.
        /// </summary>
        protected CaptureBitPackingEnum m_CaptureBitPacking;

        protected IIQPairsParams6 m_IQPairsParams6;

        /// <summary>
        /// Reference to a DataMarshallingObject. It is null until assigned.
        /// </summary>
        protected DataMarshallingObject m_DataMarshallingObject;

        protected IIQPairsParams7 m_IQPairsParams7;

        /// <summary>
        /// Reference to a FeldsparHardbopControl. It is null until assigned.
        /// </summary>
        protected FeldsparHardbopControl m_HardbopControl;

        /// <summary>
        /// The high and low glitch masks for the gate are stored independently of the trigger
        /// glitch masks above.
        /// </summary>
        protected double m_GateGlitchMaskHigh;


        protected double m_GateGlitchMaskLow;

        protected IIQPairsParams8 m_IQPairsParams8;

        /// <summary>
        /// Flag for the RF preselector, kept apart from m_UsePreSelector, plus its band lock, cal
        /// path, filter tuning frequency and DDS frequency. Each is set on its own.
        /// </summary>
        protected bool m_UseRFPreselector;

        protected RFPresel_BandLockEnum m_RFPresel_BandLock;
        protected RFPresel_CalPathEnum m_RFPresel_CalPath;
        protected double m_RFPresel_FilterTuningFrequency;
        protected double m_RFPresel_DDSFrequency;

        protected IIQPairsParams9 m_IQPairsParams9;

        /// <summary>
        /// Reference to a MixerSetup. It is null until assigned.
        /// </summary>
        protected MixerSetup m_MixerSetup;

        protected IIQPairsParams10 m_IQPairsParams10;

        /// <summary>Whether to use external switch box</summary>
        protected bool m_UseExternalSwitchBox;

        /// <summary>
        /// External switch box input selection, used with m_UseExternalSwitchBox and
        /// m_ExternalRxPreampOn. Each of the three is stored separately.
        /// </summary>
        protected ExternalSignalInput m_ExternalRxInSwitch;

        /// <summary>Whether to have preamp on for external switch box input</summary>
        protected bool m_ExternalRxPreampOn;

        protected IIQPairsParams11 m_IQPairsParams11;

        /// <summary>
        /// String array of IDs held by reference. It is null until assigned.
        /// </summary>
        protected string[] m_ExtAmpCorIDs;

        /// <summary>Enable Extend IF Flatness adjustment value</summary>
        protected bool m_ExtendIfFlatness;

        protected IIQPairsParams12 m_IQPairsParams12;

        /// <summary>
        /// Sync route configuration reference from PelraRel.Physics. It is null until assigned.
        /// </summary>
        protected PelraRel.Physics.SyncConfig m_SyncRoute;

        protected IIQPairsParams13 m_IQPairsParams13;

        /// <summary>
        /// Frequency mask trigger setup reference. It is null until assigned.
        /// </summary>
        protected FrequencyMaskTriggerSetup m_FrequencyMaskTriggerSetup;

        protected IIQPairsParams14 m_IQPairsParams14;

        /// <summary>
        /// Backing stores for the variable preamp gain and the front-end electronic attenuation.
        /// </summary>
        protected double m_VarPreampGain;

        protected double m_FeElectAttenuation;

        /// <summary>Auto FE Gain Control, On:1, Off: 0; </summary>
        protected bool m_AutoFeGainMode;

        /// <summary>
        /// Front-end gain value. It is stored alongside m_AutoFeGainMode and kept whatever that
        /// flag is.
        /// </summary>
        protected double m_AutoFeGain;

        protected IIQPairsParams15 m_IQPairsParams15;

        /// <summary>
        /// Preamp level enum for the external switch box input.
        /// </summary>
        protected ExternalSwitchBoxPreampLevel m_ExternalRxPreampLevel;


        /// <summary>
        /// Backing stores for the custom user port flag, the custom output int and the diagnostic
        /// mode flag.
        /// </summary>
        protected bool m_CustomUserPortEnabled;


        protected int m_IOBCustomOutput;


        protected bool m_DiagnosticMode;

        /// <summary>
        /// Line impedance stabilisation network settings: two transceiver modes, two user port
        /// directions, the network type, the user port line and the protective earth mode. All are
        /// enums starting at value zero.
        /// </summary>
        protected LISNTransceiverMode m_Transceiver1Mode;
        protected LISNTransceiverMode m_Transceiver2Mode;
        protected LISNUserPortDirection m_UserPort1Direction;
        protected LISNUserPortDirection m_UserPort2Direction;
        protected LISNType m_LISNType;
        protected UserPortLine m_UserPortLine;
        protected LISNPEarth m_ProtectiveEarthMode;

        /// <summary>
        /// Backing store for the high-pass filter flag.
        /// </summary>
        protected bool m_HighPassFilterMode;

        /// <summary>
        /// Interface-typed reference to the front-end setup. It is null until assigned.
        /// </summary>
        protected IFrontEndSetup m_FrontEndSetup;

        /// <summary>
        /// Backing store for the signal path optimization mode.
        /// </summary>
        protected SignalPathOptimizationMode m_SignalPathOptimization;

        protected IIQPairsParams16 m_IQPairsParams16;

        /// <summary>
        /// Trigger outputs 3 and 4 follow the same type-and-polarity pairing as outputs 1 and 2,
        /// each field set on its own.
        /// </summary>
        protected TriggerOutType m_Trigger3Output;

        protected TriggerOutPolarity m_Trigger3OutputPolarity;

        protected TriggerOutType m_Trigger4Output;

        protected TriggerOutPolarity m_Trigger4OutputPolarity;

        /// <summary>
        /// Int array of connected module indices held by reference. It is null until assigned.
        /// </summary>
        protected int[] m_SyncRouteConnectedModules;

        /// <summary>
        /// Time qualification criterion plus two durations. Both durations are stored whatever the
        /// criterion is.
        /// </summary>
        protected TriggerTimeQualificationCriteria m_TriggerTimeQualificationCriterion;
        protected double m_TriggerTimeQualifyDuration1;
        protected double m_TriggerTimeQualifyDuration2;

        /// <summary>
        /// Backing store for the channel filter tap mode.
        /// </summary>
        protected ChannelFilterTapMode m_ChannelFilterMode;


        protected IIQPairsParams17 m_IQPairsParams17;


        /// <summary>
        /// Backing store for the IF gain offset, an int.
        /// </summary>
        protected int m_IFGainOffset;

        /// <summary>
        /// PXI trigger output index, type and polarity. Each is set independently.
        /// </summary>
        protected int m_PxiTriggerOutputIndex;


        protected TriggerOutType m_PxiTriggerOutput;


        protected TriggerOutPolarity m_PxiTriggerOutputPolarity;

        protected IIQPairsParams18 m_IQPairsParams18;

        /// <summary>
        /// Segmented capture settings. The times here (pre-trigger, post-trigger, length) each have
        /// an int points counterpart in a separate field, and nothing converts between them. For
        /// example, setting m_SegmentLength leaves m_SegmentLengthPoints unchanged.
        /// </summary>
        protected bool m_SegmentedCapture;


        /// <summary>
        /// Backing store for the segment count. Any int is accepted, including zero.
        /// </summary>
        protected int m_SegmentCount;


        protected double m_SegmentPreTrigger;


        protected int m_SegmentPreTriggerPoints;


        protected double m_SegmentPostTrigger;


        protected int m_SegmentPostTriggerPoints;


        /// <summary>
        /// Backing stores for the fixed segment length and fast segment rearm flags.
        /// </summary>
        protected bool m_FixedSegmentLength;


        protected bool m_FastSegmentRearm;


        /// <summary>
        /// Segment trigger source, level and slope. They are held separately from the main trigger
        /// fields of the same types.
        /// </summary>
        protected TriggerSource m_SegmentTrigger;


        protected double m_SegmentTriggerLevel;


        protected TriggerSlope m_SegmentTriggerSlope;


        protected double m_SegmentLength;


        protected int m_SegmentLengthPoints;


        /// <summary>
        /// Backing stores for the image protect mode and the second input attenuation.
        /// </summary>
        protected ImageProtectMode m_ImageProtect;

        protected double m_SecondInputAttenuation;

        protected IIQPairsParams19 m_IQPairsParams19;

        /// <summary>
        /// Backing store for the sync route group.
        /// </summary>
        protected SyncRouteGroup m_SyncRouteGroup;

        /// <summary>
        /// Interface-typed references. They are null until assigned and, unlike the first pair,
        /// have no property in this listing.
        /// </summary>
        protected IEMCTimeDomainParams2 m_EMCTimeDomainParams2;
        protected IEMCMonitorSpectrumParams2 m_EMCMonitorSpectrumParams2;

        protected IIQPairsParams20 m_IQPairsParams20;

        /// <summary>
        /// Backing store for the LO dithering flag.
        /// </summary>
        protected bool m_LoDithering;

        protected IIQPairsParams21 m_IQPairsParams21;

        /// <summary>
        /// Image shift type, with m_ImageShiftCustom holding a custom value that is stored whatever
        /// the type is.
        /// </summary>
        protected ImageShiftFrequency m_ImageShiftType;

        protected IIQPairsParams22 m_IQPairsParams22;

        protected double m_ImageShiftCustom;

        /// <summary>
        /// Backing store for the segment timeout, a plain double.
        /// </summary>
        protected double m_SegmentTimeout;

        protected IIQPairsParams23 m_IQPairsParams23;

        /// <summary>
        /// Software FIR filter selection and TR port path selection enums.
        /// </summary>
        protected SoftwareFirFilterType m_SoftwareFilterSelect;

        protected TRPortPathSelection m_TRPortPathSelect;


        /// <summary>
        /// Backing stores for the spur dodging flag and the segment trigger hysteresis.
        /// </summary>
        protected bool m_DodgeSpurs;


        protected double m_SegmentTriggerHysteresis;

        protected IIQPairsParams24 m_IQPairsParams24;

        /// <summary>
        /// Backing store for the RF preselector filter selection.
        /// </summary>
        protected RFPresel_Filter_Selection m_RFPresel_Filter_Selection;

        protected IIQPairsParams25 m_IQPairsParams25;

        /// <summary>
        /// 64-bit point count kept apart from the int m_AcquisitionPoints. An int tops out at
        /// 2,147,483,647, so a count such as 3,000,000,000 fits only here, and nothing copies
        /// between the two fields.
        /// </summary>
        protected long m_AcquisitionPoints64;

        protected IIQPairsParams26 m_IQPairsParams26;

        /// <summary>
        /// Backing store for the shared memory map port flag.
        /// </summary>
        protected bool m_UsePortInSharedMemoryMap;

        protected IIQPairsParams27 m_IQPairsParams27;

        /// <summary>
        /// Guid array of comb calibration correction IDs held by reference. It is null until
        /// assigned.
        /// </summary>
        protected Guid[] m_ExternalCombCalibrationCorrections;

        protected IEMCTimeDomainParams3 m_EMCTimeDomainParams3;
        protected IEMCMonitorSpectrumParams3 m_EMCMonitorSpectrumParams3;

        /// <summary>
        /// Flag and bin index stored as a pair. The index is kept whatever the flag is, and any int
        /// including a negative one is accepted.
        /// </summary>
        protected bool m_UseMeterBinIndex;
        protected int m_MeterBinIndex;

        protected IEMCTimeDomainParams4 m_EMCTimeDomainParams4;

        /// <summary>
        /// Iteration count, a plain int with no minimum enforced.
        /// </summary>
        protected int m_NumIterations;
        protected IEMCMonitorSpectrumParams4 m_EMCMonitorSpectrumParams4;

        /// <summary>
        /// Backing stores for the demod enabled flag and the meter measurement count.
        /// </summary>
        protected bool m_DemodEnabled;

        protected int m_MeterMeasCount;

        /// <summary>
        /// Interface-typed references. They are null until assigned.
        /// </summary>
        protected IEMCTimeDomainParams9 m_EMCTimeDomainParams9;
        protected IEMCMonitorSpectrumParams10 m_EMCMonitorSpectrumParams10;


        /// <summary>CoreSystem IQRecord Parameters</summary>
        public IIQPairsParams IQPairsParams => m_IQPairsParams;

        /// <summary>Whether to set ADC into direct mode if not preselector centering.</summary>
        public virtual bool ADCDirect
        {
            get { return m_ADCDirect; }
            set { m_ADCDirect = value; }
        }


        /// <summary>ADC dither mode.</summary>
        public virtual ADCDitherMode ADCDither
        {
            get { return m_ADCDither; }
            set { m_ADCDither = value; }
        }


        /// <summary>The number of datapoints to acquire.</summary>
        public virtual int AcquisitionPoints
        {
            // Returns only the int count. m_AcquisitionPoints64 is not consulted.
            get { return m_AcquisitionPoints; }
            // Stores the value as given, zero and negative counts included.
            set { m_AcquisitionPoints = value; }
        }


        /// <summary>Acquisition time.</summary>
        public virtual double AcquisitionTime
        {
            get { return m_AcquisitionTime; }
            set { m_AcquisitionTime = value; }
        }


        /// <summary>Whether to control mechanical attenuation automatically.</summary>
        public virtual bool AutoAttenuator
        {
            get { return m_AutoAttenuator; }
            set { m_AutoAttenuator = value; }
        }


        /// <summary>CenterFrequency to tune in Hz.</summary>
        public virtual double CenterFrequency
        {
            get { return m_CenterFrequency; }
            set { m_CenterFrequency = value; }
        }


        /// <summary>
        /// Plain pass-through to m_DataFormat.
        /// </summary>
        public virtual DataFormat DataFormat
        {
            get { return m_DataFormat; }
            set { m_DataFormat = value; }
        }


        /// <summary>String of Data Source Location</summary>
        [Category( "DataSource" )]
        public virtual string DataSourceLocation
        {
            // Returns the stored string, which may be null or empty.
            get { return m_DataSourceLocation; }
            // Stores null and empty strings as given.
            set { m_DataSourceLocation = value; }
        }


        /// <summary>Data Source Location Type</summary>
        [Category( "DataSource" )]
        public virtual DataSource.LocationType DataSourceLocationType
        {
            get { return m_DataSourceLocationType; }
            set { m_DataSourceLocationType = value; }
        }


        /// <summary>DataSource simulation type</summary>
        [Category( "DataSource" )]
        public virtual DataSource.SimulationType DataSourceSimulationType
        {
            get { return m_DataSourceSimulationType; }
            set { m_DataSourceSimulationType = value; }
        }


        /// <summary>Whether to have the device DC coupled or AC coupled.</summary>
        public virtual bool DCCoupled
        {
            get { return m_DCCoupled; }
            set { m_DCCoupled = value; }
        }


        /// <summary>Whether to bypass the Electronic Attenuator.</summary>
        public virtual bool ElecAttBypass
        {
            get { return m_ElecAttBypass; }
            set { m_ElecAttBypass = value; }
        }


        /// <summary>Amount of Electronic attenuation to apply if automatic mode is not used.</summary>
        public virtual double ElecAttenuation
        {
            get { return m_ElecAttenuation; }
            set { m_ElecAttenuation = value; }
        }


        /// <summary>
        /// Setter accepts any double and no conversion is applied.
        /// </summary>
        public virtual double ExternalAtten
        {
            get { return m_ExternalAtten; }
            set { m_ExternalAtten = value; }
        }


        /// <summary>RBW filter shape</summary>
        public virtual RBWType FilterShape
        {
            // Setter stores the RBWType value as given.
            get { return m_FilterShape; }
            set { m_FilterShape = value; }
        }


        /// <summary>Time offset to be used only once.</summary>
        public virtual double FrameTrigOffsetOnce
        {
            // The property itself stores and returns the value. It does not clear the value after
            // it is read.
            get { return m_FrameTrigOffsetOnce; }
            set { m_FrameTrigOffsetOnce = value; }
        }


        /// <summary>Period of the trigger.</summary>
        public virtual double FrameTriggerPeriod
        {
            get { return m_FrameTriggerPeriod; }
            set { m_FrameTriggerPeriod = value; }
        }


        public virtual PeriodTrigSyncSource FrameTriggerSync
        {
            get { return m_FrameTriggerSync; }
            set { m_FrameTriggerSync = value; }
        }


        /// <summary>Actual computed IF resolution BW.</summary>
        public virtual double IFBW
        {
            // Returns the last value written. The property does not compute it.
            get { return m_IFBW; }
            set { m_IFBW = value; }
        }


        /// <summary>Whether to compensate to IF filter response.</summary>
        public virtual bool IFMixACPFilter
        {
            get { return m_IFMixACPFilter; }
            set { m_IFMixACPFilter = value; }
        }


        /// <summary>Whether to use a wider frequency range in the IF path.</summary>
        public virtual bool IFWideMax
        {
            get { return m_IFWideMax; }
            set { m_IFWideMax = value; }
        }


        /// <summary>Gain in IF stages (for calibration).</summary>
        public virtual double IFGain
        {
            get { return m_IFGain; }
            set { m_IFGain = value; }
        }


        public virtual IFTypes IFType
        {
            get { return m_IFType; }
            set { m_IFType = value; }
        }


        public virtual LOMode LOMode
        {
            get { return m_LOMode; }
            set { m_LOMode = value; }
        }


        public virtual double MechAttenuation
        {
            get { return m_MechAttenuation; }
            set { m_MechAttenuation = value; }
        }


        public virtual double PreFilterBW
        {
            get { return m_PreFilterBW; }
            set { m_PreFilterBW = value; }
        }


        public virtual PreFilterEnable PreFilterEnable
        {
            get { return m_PreFilterEnable; }
            set { m_PreFilterEnable = value; }
        }


        public virtual PreAmpMode PreAmpMode
        {
            get { return m_PreAmpMode; }
            set { m_PreAmpMode = value; }
        }


        /// <summary>Offset between the IF shifted center frequency and the IF flatter center frequency</summary>
        public virtual double PreSelectorOffset
        {
            get { return m_PreSelectorOffset; }
            set { m_PreSelectorOffset = value; }
        }


        /// <summary>Whether to recycle raw I/Q data.</summary>
        public virtual OffLowMedHigh RecycleData
        {
            get { return m_RecycleData; }
            set { m_RecycleData = value; }
        }


        /// <summary>RFGain (for calibration).</summary>
        public virtual double RFGain
        {
            get { return m_RFGain; }
            set { m_RFGain = value; }
        }


        public virtual double SampleTime
        {
            get { return m_SampleTime; }
            set { m_SampleTime = value; }
        }


        public virtual SignalInput SignalInput
        {
            get { return m_SignalInput; }
            set { m_SignalInput = value; }
        }


        public virtual OnOff TimeCorrections
        {
            get { return m_TimeCorrections; }
            set { m_TimeCorrections = value; }
        }


        /// <summary>
        /// TriggerDelayPoints is not touched by this getter or setter.
        /// </summary>
        public virtual double TriggerDelay
        {
            get { return m_TriggerDelay; }
            set { m_TriggerDelay = value; }
        }


        /// <summary>
        /// TriggerDelay is not touched by this getter or setter.
        /// </summary>
        public virtual int TriggerDelayPoints
        {
            get { return m_TriggerDelayPoints; }
            set { m_TriggerDelayPoints = value; }
        }


        public virtual double TriggerGlitchMaskHigh
        {
            get { return m_TriggerGlitchMaskHigh; }
            set { m_TriggerGlitchMaskHigh = value; }
        }


        public virtual double TriggerGlitchMaskLow
        {
            get { return m_TriggerGlitchMaskLow; }
            set { m_TriggerGlitchMaskLow = value; }
        }


        public virtual double TriggerHoldoff
        {
            get { return m_TriggerHoldoff; }
            set { m_TriggerHoldoff = value; }
        }


        public virtual double TriggerLevel
        {
            get { return m_TriggerLevel; }
            set { m_TriggerLevel = value; }
        }


        public virtual TriggerSlope TriggerSlope
        {
            get { return m_TriggerSlope; }
            set { m_TriggerSlope = value; }
        }


        public virtual TriggerSource TriggerSource
        {
            get { return m_TriggerSource; }
            set { m_TriggerSource = value; }
        }


        public virtual double TriggerTimeout
        {
            get { return m_TriggerTimeout; }
            set { m_TriggerTimeout = value; }
        }


        public virtual TriggerOutType Trigger1Output
        {
            get { return m_Trigger1Output; }
            set { m_Trigger1Output = value; }
        }


        public virtual TriggerOutPolarity Trigger1OutputPolarity
        {
            get { return m_Trigger1OutputPolarity; }
            set { m_Trigger1OutputPolarity = value; }
        }


        public virtual TriggerOutType Trigger2Output
        {
            get { return m_Trigger2Output; }
            set { m_Trigger2Output = value; }
        }


        public virtual TriggerOutPolarity Trigger2OutputPolarity
        {
            get { return m_Trigger2OutputPolarity; }
            set { m_Trigger2OutputPolarity = value; }
        }


        /// <summary>Whether to pass RF signal through the preselector.</summary>
        public virtual bool UsePreSelector
        {
            get { return m_UsePreSelector; }
            set { m_UsePreSelector = value; }
        }


        public virtual int VideoDecimation
        {
            get { return m_VideoDecimation; }
            set { m_VideoDecimation = value; }
        }


        public virtual AutoManual VideoDecimationMode
        {
            get { return m_VideoDecimationMode; }
            set { m_VideoDecimationMode = value; }
        }


        public virtual FrequencyReferenceType FrequencyReferenceSource
        {
            get { return m_FrequencyReferenceSource; }
            set { m_FrequencyReferenceSource = value; }
        }


        public virtual double ExternalReferenceFrequency
        {
            get { return m_ExternalReferenceFrequency; }
            set { m_ExternalReferenceFrequency = value; }
        }


        /// <summary>What level of dithering to perform in FFT.</summary>
        public virtual bool IQAccuracyMode
        {
            get { return m_IQAccuracyMode; }
            set { m_IQAccuracyMode = value; }
        }


        public IEMCMonitorSpectrumParams1 EMCMonitorSpectrumParams1 => m_EMCMonitorSpectrumParams1;
        public IEMCTimeDomainParams1 EMCTimeDomainParams1 => m_EMCTimeDomainParams1;

        /// <summary>Fft size setting</summary>
        [Category( "TimeDomain" )]
        public virtual int FFTSize
        {
            // Returns the stored int with no adjustment.
            get { return m_FFTSize; }
            // Stores any int, including zero or a value that is not a power of two.
            set { m_FFTSize = value; }
        }


        /// <summary>Demanded RBW.</summary>
        [Category( "TimeDomain" )]
        public virtual double RBW
        {
            get { return m_RBW; }
            // Stores the demanded value. IFBW and AvailableIFBW are left untouched.
            set { m_RBW = value; }
        }


        /// <summary>Percentage by which time records overlap</summary>
        [Category( "TimeDomain" )]
        public virtual double PercentOverlap
        {
            get { return m_PercentOverlap; }
            set { m_PercentOverlap = value; }
        }


        /// <summary>The minimum number of FFT bins per RBW (2 or 3)</summary>
        [Category( "TimeDomain" )]
        public virtual int NumberOfBinsPerRBW
        {
            // Returns the stored int.
            get { return m_NumberOfBinsPerRBW; }
            // Any int is stored. The 2 or 3 range named in the summary is not checked by this
            // setter, so callers keep it themselves.
            set { m_NumberOfBinsPerRBW = value; }
        }


        /// <summary>Detector mode (EMC only)</summary>
        [Category( "TimeDomain" )]
        public virtual EMIDetector DetectorMode1
        {
            get { return m_DetectorMode1; }
            set { m_DetectorMode1 = value; }
        }


        /// <summary>Detector mode (EMC only)</summary>
        [Category( "TimeDomain" )]
        public virtual EMIDetector DetectorMode2
        {
            get { return m_DetectorMode2; }
            set { m_DetectorMode2 = value; }
        }


        /// <summary>Detector mode (EMC only)</summary>
        [Category( "TimeDomain" )]
        public virtual EMIDetector DetectorMode3
        {
            get { return m_DetectorMode3; }
            set { m_DetectorMode3 = value; }
        }


        /// <summary>Detector mode (EMC only)</summary>
        [Category( "TimeDomain" )]
        public virtual EMIDetector DetectorMode4
        {
            get { return m_DetectorMode4; }
            set { m_DetectorMode4 = value; }
        }


        /// <summary>
        /// Count of detectors in use. It is not computed from DetectorMode1 to DetectorMode4, so
        /// callers set it to match them.
        /// </summary>
        [Category( "TimeDomain" )]
        public virtual int NumDetectors
        {
            get { return m_NumDetectors; }
            set { m_NumDetectors = value; }
        }


        /// <summary>Minimum dwell time</summary>
        [Category( "TimeDomain" )]
        public virtual double DwellTime
        {
            // Returns the stored dwell time as written.
            get { return m_DwellTime; }
            set { m_DwellTime = value; }
        }


        /// <summary>Available IFBW</summary>
        [Category( "TimeDomain" )]
        public virtual double AvailableIFBW
        {
            get { return m_AvailableIFBW; }
            set { m_AvailableIFBW = value; }
        }


        /// <summary>Enable the IFBW noise Correction</summary>
        [Category( "TimeDomain" )]
        public virtual bool NoiseCorrectionOn
        {
            get { return m_NoiseCorrectionOn; }
            set { m_NoiseCorrectionOn = value; }
        }

        /// <summary>
        /// Read-only access to m_IQPairsParams1. It returns null until the field is assigned.
        /// </summary>
        public IIQPairsParams1 IQPairsParams1 => m_IQPairsParams1;

        /// <summary>Frame trigger sync glitch mask high amount.</summary>
        public virtual double FrameTrigSyncGlitchMaskHigh
        {
            get { return m_FrameTrigSyncGlitchMaskHigh; }
            set { m_FrameTrigSyncGlitchMaskHigh = value; }
        }


        /// <summary>Frame trigger sync glitch mask low amount.</summary>
        public virtual double FrameTrigSyncGlitchMaskLow
        {
            get { return m_FrameTrigSyncGlitchMaskLow; }
            set { m_FrameTrigSyncGlitchMaskLow = value; }
        }

        /// <summary>
        /// Read-only access to m_IQPairsParams2. It returns null until the field is assigned.
        /// </summary>
        public IIQPairsParams2 IQPairsParams2 => m_IQPairsParams2;

        /// <summary>
        /// Shares the array reference rather than a copy, and null is accepted.
        /// </summary>
        public virtual HWAccListIQInfo[] HWAccListIQConfig
        {
            get { return m_HWAccListIQConfig; }
            set { m_HWAccListIQConfig = value; }
        }


        public virtual GateHoldOffMode GateHoldOffMode
        {
            // Returns the stored mode. GateHoldOff is not adjusted when the mode changes.
            get { return m_GateHoldOffMode; }
            set { m_GateHoldOffMode = value; }
        }


        public virtual double GateHoldOff
        {
            get { return m_GateHoldOff; }
            set { m_GateHoldOff = value; }
        }


        public virtual GateRecoveryMode GateRecoveryMode
        {
            // Returns the stored mode. GateRecovery is not adjusted when the mode changes.
            get { return m_GateRecoveryMode; }
            set { m_GateRecoveryMode = value; }
        }


        public virtual double GateRecovery
        {
            get { return m_GateRecovery; }
            set { m_GateRecovery = value; }
        }


        public virtual double GateDelay
        {
            // Stored independently of GateDuration and GateLevel.
            get { return m_GateDelay; }
            set { m_GateDelay = value; }
        }


        public virtual double GateDuration
        {
            get { return m_GateDuration; }
            // Any double is stored, including zero or a negative duration.
            set { m_GateDuration = value; }
        }
    }
}
