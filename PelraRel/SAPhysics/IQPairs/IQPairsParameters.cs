/*
 * Holds every setting of one IQ capture as mutable fields behind virtual properties, and moves
 * those settings between three forms. Equals and GetHashCode compare and hash them field by field.
 * ToString writes a Name=value text that ParsePropertyFromString reads back one name at a time.
 * GetObjectData and the SerializationInfo constructor carry them in binary form. The settings are
 * split into a mandatory first block and twenty-seven numbered groups, and each group has a marker
 * field that points at the instance itself when the group is present and is null when a load found
 * the group missing. Clone starts from a field copy, then rebuilds the arrays, most nested setups
 * and the markers for the copy.
 */
using System;
using System.Runtime.Serialization;

using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.IQPairs
{
#pragma warning disable 1591
    /// <summary>
    /// Full set of capture settings for one IQ acquisition. The fields fall into numbered groups.
    /// Each group is saved and loaded as a unit, and each one has a marker field of type
    /// IIQPairsParamsN. A new setting has to be added in eight places: the field, the property,
    /// Equals, GetHashCode, ParsePropertyFromString, ToString, Clone (for reference types), and a
    /// gated block in both GetObjectData and the deserialization constructor. If any of these is
    /// skipped, the setting drops out of comparisons, text round trips or saved data without any
    /// error.
    /// </summary>
    [Serializable]
    public class IQPairsParameters : PhysicsParameters, IIQPairsParams27, ISerializable
    {
        /// <summary>
        /// Prefix on every key this class writes to or reads from the SerializationInfo, which it
        /// shares with the base class. Changing it, or any key name after it, makes existing saved
        /// data fall back to defaults, or fail to load if the change touches the first group.
        /// </summary>
        private const string SerialPrefix = "IQPairsParameters+";

        /// <summary>
        /// Marker fields. Each marker is this when its group was present at construction or load,
        /// and null when the group's keys were missing from loaded data. They are not compared,
        /// hashed, printed or saved.
        /// </summary>
        protected IIQPairsParams m_IQPairsParams;
        /// <summary>
        /// Start of the mandatory block, which runs through m_IQAccuracyMode. GetObjectData writes
        /// these keys without asking the interface checker, and the deserialization constructor
        /// reads them outside any try. They are therefore the part of the saved format that every
        /// writer and reader must agree on exactly. A field added to this block instead of a new
        /// group would make every older saved file fail to load, because its key would be absent
        /// and the exception would escape the constructor.
        /// </summary>
        protected bool m_ADCDirect;
        protected ADCDitherMode m_ADCDither;
        protected int m_AcquisitionPoints;
        protected double m_AcquisitionTime;
        protected bool m_AutoAttenuator;
        protected double m_CenterFrequency;
        protected DataFormat m_DataFormat;
        protected string m_DataSourceLocation;
        protected DataSource.LocationType m_DataSourceLocationType;
        protected DataSource.SimulationType m_DataSourceSimulationType;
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
        /// <summary>
        /// Group 1 covers only the two frame-trigger-sync glitch masks declared next. Their
        /// missing-group fallback is 0.0, the same as a new instance's field default. For this
        /// group, data loaded without the keys and a freshly built instance therefore still compare
        /// equal.
        /// </summary>
        protected IIQPairsParams1 m_IQPairsParams1;
        protected double m_FrameTrigSyncGlitchMaskHigh;
        protected double m_FrameTrigSyncGlitchMaskLow;
        /// <summary>
        /// Group 2 covers the HWAccListIQConfig array and the eleven gate fields that follow it.
        /// GetObjectData writes them under one IIQPairsParams2 check, and the constructor reads
        /// them inside one try in the same order. A new gate field must go into both blocks. If
        /// only the reader asks for a new key, every load takes the catch path and discards the
        /// whole group, including the values that were saved.
        /// </summary>
        protected IIQPairsParams2 m_IQPairsParams2; 
        /// <summary>
        /// Entries may be null, and a null entry survives every path. Equals compares entries with
        /// object.Equals, and GetHashCode skips null ones. ToString prints a null entry as nothing
        /// between two commas, ParsePropertyFromString turns that empty slot back into null, and
        /// Clone keeps it null in the new array.
        /// </summary>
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
        /// <summary>
        /// Group 3 holds the seven channel-filter settings from alpha through ForceFrameTrigSync. A
        /// load without them leaves a 256-entry array of zero taps. Old data therefore yields a
        /// non-null ChannelFilterTaps while a new instance has none, and Equals returns false at
        /// the taps check when the two are compared.
        /// </summary>
        protected IIQPairsParams3 m_IQPairsParams3;
        protected double m_ChannelFilterAlpha;
        protected double m_ChannelFilterBandwidth;
        protected double m_ChannelFilterDelay;
        protected int m_ChannelFilterTapCount;
        protected ChannelFilterShapeEnum m_ChannelFilterShape;
        protected double[] m_ChannelFilterTaps;
        protected bool m_ForceFrameTrigSync;
        /// <summary>
        /// Group 4 holds five fields: the resource handle, the aux IF output type and frequency,
        /// the setup-only flag and the aux trigger delay enable. Its load fallbacks are not all
        /// zero. Data saved without this group comes back with ArbIFOutFreq and
        /// EnableAuxTriggerDelay set, while a new instance has 0.0 and false, so the two disagree
        /// under Equals on these two settings.
        /// </summary>
        protected IIQPairsParams4 m_IQPairsParams4;
        protected Guid m_ResourceHandle;
        protected AuxIFOutType m_AuxIFOutType;
        protected double m_ArbIFOutFreq;
        protected bool m_SetupOnly;
        protected bool m_EnableAuxTriggerDelay;
        /// <summary>
        /// Group 5 holds fourteen fields: the reference-lock bandwidth, two bypass flags, the
        /// capture ID and name, the deep-capture and arbitrary-rate flags, the wideband burst
        /// trigger and its peak hold time, YtfLowNoise, the three accumulation settings and the bit
        /// packing. A failed read on any one key resets all fourteen, because the catch assigns
        /// every one of them.
        /// </summary>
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
        /// <summary>
        /// AccumulationCount and AccumulationPeriod fall back to 1, not 0, when group 5 is absent.
        /// A new instance holds 0 for both. Loaded old data and a default instance therefore differ
        /// on these two counts, and Equals reports them unequal.
        /// </summary>
        protected int m_AccumulationCount;
        protected int m_AccumulationPeriod;
        protected CaptureBitPackingEnum m_CaptureBitPacking;
        /// <summary>
        /// Group 6 holds only the data-marshalling object. That object is saved, loaded and cloned,
        /// but Equals, GetHashCode, ToString and ParsePropertyFromString all leave it out. Two
        /// settings objects that differ only in their marshalling objects compare equal, hash alike
        /// and print the same text.
        /// </summary>
        protected IIQPairsParams6 m_IQPairsParams6;
        protected DataMarshallingObject m_DataMarshallingObject;
        /// <summary>
        /// Group 7 holds the hardbop control object and the two gate glitch masks. Only the masks
        /// take part in Equals, hashing and text. The control object travels only through binary
        /// saving and loading, and Clone leaves source and copy sharing it.
        /// </summary>
        protected IIQPairsParams7 m_IQPairsParams7;
        protected FeldsparHardbopControl m_HardbopControl;
        protected double m_GateGlitchMaskHigh;
        protected double m_GateGlitchMaskLow;
        /// <summary>
        /// Group 8 holds five preselector fields: the enable flag, band lock, calibration path and
        /// the two tuning frequencies. When the group is absent on load, the two frequencies take
        /// non-zero fallbacks, while a new instance holds 0.0 for both. Equals therefore tells such
        /// loaded data apart from a new instance on these two frequencies.
        /// </summary>
        protected IIQPairsParams8 m_IQPairsParams8;
        protected bool m_UseRFPreselector;
        protected RFPresel_BandLockEnum m_RFPresel_BandLock;
        protected RFPresel_CalPathEnum m_RFPresel_CalPath;
        protected double m_RFPresel_FilterTuningFrequency;
        protected double m_RFPresel_DDSFrequency;
        /// <summary>
        /// Group 9 holds only the external mixer setup. It is a nested object whose own Equals,
        /// GetHashCode, Clone and ToString this class calls, and whose Parse method receives the
        /// encoded text unchanged. Its state is therefore compared, hashed and printed by the
        /// nested class, not by this one.
        /// </summary>
        protected IIQPairsParams9 m_IQPairsParams9;
        protected MixerSetup m_MixerSetup;
        protected IIQPairsParams10 m_IQPairsParams10;
        protected bool m_UseExternalSwitchBox;
        protected ExternalSignalInput m_ExternalRxInSwitch;
        protected bool m_ExternalRxPreampOn;
        /// <summary>
        /// Group 11 holds the external amplitude-correction ID list and the IF flatness extension
        /// flag. A load without the group leaves the ID list null and the flag false, which matches
        /// a new instance. This is one of the groups where old data and a default object compare
        /// equal.
        /// </summary>
        protected IIQPairsParams11 m_IQPairsParams11;
        /// <summary>
        /// IDs are plain strings that ToString joins with commas. A list such as {"a", null, ""}
        /// prints as "a,," and parses back as {"a", null, null}. Null and empty IDs therefore merge
        /// on a text round trip, and an ID that itself contains a comma splits into two entries.
        /// </summary>
        protected string[] m_ExtAmpCorIDs;
        protected bool m_ExtendIfFlatness;
        protected IIQPairsParams12 m_IQPairsParams12;
        protected SyncConfig m_SyncRoute;
        /// <summary>
        /// Group 13 holds only the frequency-mask trigger setup. It is the one nested object whose
        /// text form ParsePropertyFromString decodes itself, by splitting on '|' and restoring
        /// commas. It then hands each name and value pair to the setup's own
        /// ParsePropertyFromString.
        /// </summary>
        protected IIQPairsParams13 m_IQPairsParams13;
		protected FrequencyMaskTriggerSetup m_FrequencyMaskTriggerSetup;
        /// <summary>
        /// Group 14 holds the variable preamp gain, the front-end electronic attenuation, the
        /// automatic front-end gain flag and its gain. A load without the group sets AutoFeGain to
        /// -10.0. That is the one fallback in this group that is not zero or false, so a new
        /// instance and loaded old data differ only there.
        /// </summary>
        protected IIQPairsParams14 m_IQPairsParams14;
        protected double m_VarPreampGain;
        protected double m_FeElectAttenuation;
        protected bool m_AutoFeGainMode;
        protected double m_AutoFeGain;
        /// <summary>
        /// Group 15 gathers fourteen fields: the switch-box preamp level, the user-port and
        /// transceiver controls, the high-pass flag, the front-end setup and the signal-path
        /// optimization mode. They are read in one try. Any missing key, including a front-end
        /// setup that cannot be read back, resets all fourteen together.
        /// </summary>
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
		/// <summary>
		/// Typed as an interface, so the stored object can be of any class that implements
		/// IFrontEndSetup. Clone copies it only when that class also implements ICloneable.
		/// Otherwise source and copy share one object, and a change made through either is seen
		/// through both.
		/// </summary>
		protected IFrontEndSetup m_FrontEndSetup;
		protected SignalPathOptimizationMode m_SignalPathOptimization;
        /// <summary>
        /// Group 16 holds nine fields: the third and fourth trigger outputs with their polarities,
        /// the connected-module list, the time-qualification criterion and its two durations, and
        /// the channel filter tap mode. That tap mode is saved here, apart from the other
        /// channel-filter settings in group 3.
        /// </summary>
        protected IIQPairsParams16 m_IQPairsParams16;
        protected TriggerOutType m_Trigger3Output;
        protected TriggerOutPolarity m_Trigger3OutputPolarity;
        protected TriggerOutType m_Trigger4Output;
        protected TriggerOutPolarity m_Trigger4OutputPolarity;
        /// <summary>
        /// An empty array and null differ under Equals. Yet ToString writes both as
        /// "SyncRouteConnectedModules=" with nothing after it, and ParsePropertyFromString reads
        /// that back as null. An empty list therefore becomes null after a text round trip and no
        /// longer equals its source.
        /// </summary>
        protected int[] m_SyncRouteConnectedModules;
        protected TriggerTimeQualificationCriteria m_TriggerTimeQualificationCriterion;
        protected double m_TriggerTimeQualifyDuration1;
        protected double m_TriggerTimeQualifyDuration2;
        protected ChannelFilterTapMode m_ChannelFilterMode;
        /// <summary>
        /// Group 17 holds the integer IF gain offset and the PXI trigger output index, type and
        /// polarity. All four are read and written together under IIQPairsParams17, and their
        /// fallbacks match a new instance apart from whatever the named enum members stand for
        /// numerically.
        /// </summary>
        protected IIQPairsParams17 m_IQPairsParams17;
        protected int m_IFGainOffset;
        protected int m_PxiTriggerOutputIndex;
        protected TriggerOutType m_PxiTriggerOutput;
        protected TriggerOutPolarity m_PxiTriggerOutputPolarity;
        /// <summary>
        /// Group 18 holds the segmented-capture settings plus ImageProtect and
        /// SecondInputAttenuation. At fifteen fields it is the largest optional group. Several
        /// segment values come in a double form and an int Points form, such as SegmentPreTrigger
        /// and SegmentPreTriggerPoints. Each is stored and compared on its own, and nothing here
        /// derives one from the other.
        /// </summary>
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
        /// <summary>
        /// Groups 19, 20 and 21 each hold a single setting: the sync route group, LO dithering and
        /// the image shift type. Each has its own try in the constructor and its own check in
        /// GetObjectData, so each can be present or absent independently of the others.
        /// </summary>
        protected IIQPairsParams19 m_IQPairsParams19;
        protected SyncRouteGroup m_SyncRouteGroup;
        protected IIQPairsParams20 m_IQPairsParams20;
        protected bool m_LoDithering;
        protected IIQPairsParams21 m_IQPairsParams21;
        protected ImageShiftFrequency m_ImageShiftType;
        /// <summary>
        /// Group 22 holds ImageShiftCustom and SegmentTimeout, which are read and written together.
        /// If either key is absent, the catch resets both. Data that has the image shift but lacks
        /// the segment timeout therefore loses the saved image shift as well.
        /// </summary>
        protected IIQPairsParams22 m_IQPairsParams22;
        protected double m_ImageShiftCustom;
        protected double m_SegmentTimeout;
        /// <summary>
        /// Group 23 holds SoftwareFilterSelect, TRPortPathSelect, DodgeSpurs and
        /// SegmentTriggerHysteresis. The hysteresis is saved here, apart from the other segment
        /// trigger settings in group 18. Data with group 18 but not group 23 restores the trigger
        /// level and slope but takes the fallback hysteresis.
        /// </summary>
        protected IIQPairsParams23 m_IQPairsParams23;
        protected SoftwareFirFilterType m_SoftwareFilterSelect;
        protected TRPortPathSelection m_TRPortPathSelect;
        protected bool m_DodgeSpurs;
        protected double m_SegmentTriggerHysteresis;
        /// <summary>
        /// Groups 24 to 27 each hold one setting: the preselector filter selection, the 64-bit
        /// point count, the shared-memory-map port flag and the comb calibration correction IDs.
        /// Each was given its own group, so each can be absent from saved data without disturbing
        /// the others.
        /// </summary>
        protected IIQPairsParams24 m_IQPairsParams24;
        protected RFPresel_Filter_Selection m_RFPresel_Filter_Selection;
        protected IIQPairsParams25 m_IQPairsParams25;
        protected Int64 m_AcquisitionPoints64;
        protected IIQPairsParams26 m_IQPairsParams26;
        protected bool m_UsePortInSharedMemoryMap;
        protected IIQPairsParams27 m_IQPairsParams27;
        /// <summary>
        /// A Guid list. Unlike the string and HWAccListIQInfo lists, it has no null-entry case
        /// anywhere. A Guid element cannot be null, ToString never writes an empty slot for it, and
        /// ParsePropertyFromString parses every element with Guid.Parse.
        /// </summary>
        protected Guid[] m_ExternalCombCalibrationCorrections;

        /// <summary>
        /// Always this after either constructor runs, because the first group has no fallback path.
        /// </summary>
        public IIQPairsParams IQPairsParams
        {
            get { return m_IQPairsParams; }
        }
        /// <summary>
        /// Each setting is a virtual property over a protected m_ field, with no checks in the
        /// getter or the setter. Any value its type allows can be stored, such as a negative point
        /// count or a NaN frequency. Nothing in this class validates or clamps a value before it is
        /// compared, printed or saved.
        /// </summary>
        public virtual bool ADCDirect { get { return m_ADCDirect; } set { m_ADCDirect = value; } }
        public virtual ADCDitherMode ADCDither { get { return m_ADCDither; } set { m_ADCDither = value; } }
        public virtual int AcquisitionPoints { get { return m_AcquisitionPoints; } set { m_AcquisitionPoints = value; } }
        /// <summary>
        /// Equals, GetHashCode, ToString and Parse go through these virtual properties, but saving
        /// and loading read and write the m_ fields directly. A subclass override therefore changes
        /// comparison and text output, but not what is saved.
        /// </summary>
        public virtual double AcquisitionTime { get { return m_AcquisitionTime; } set { m_AcquisitionTime = value; } }
        public virtual bool AutoAttenuator { get { return m_AutoAttenuator; } set { m_AutoAttenuator = value; } }
        public virtual double CenterFrequency { get { return m_CenterFrequency; } set { m_CenterFrequency = value; } }
        public virtual DataFormat DataFormat { get { return m_DataFormat; } set { m_DataFormat = value; } }

        /// <summary>
        /// The Category attribute groups properties in a property grid. It has no effect on
        /// equality, parsing or saving.
        /// </summary>
        [System.ComponentModel.Category("DataSource")]
        public virtual string DataSourceLocation { get { return m_DataSourceLocation; } set { m_DataSourceLocation = value; } }

        [System.ComponentModel.Category("DataSource")]
        public virtual DataSource.LocationType DataSourceLocationType { get { return m_DataSourceLocationType; } set { m_DataSourceLocationType = value; } }

        [System.ComponentModel.Category("DataSource")]
        public virtual DataSource.SimulationType DataSourceSimulationType { get { return m_DataSourceSimulationType; } set { m_DataSourceSimulationType = value; } }

        public virtual bool DCCoupled { get { return m_DCCoupled; } set { m_DCCoupled = value; } }
        public virtual bool ElecAttBypass { get { return m_ElecAttBypass; } set { m_ElecAttBypass = value; } }
        public virtual double ElecAttenuation { get { return m_ElecAttenuation; } set { m_ElecAttenuation = value; } }
        public virtual double ExternalAtten { get { return m_ExternalAtten; } set { m_ExternalAtten = value; } }
        public virtual RBWType FilterShape { get { return m_FilterShape; } set { m_FilterShape = value; } }
        public virtual double FrameTrigOffsetOnce { get { return m_FrameTrigOffsetOnce; } set { m_FrameTrigOffsetOnce = value; } }
        public virtual double FrameTriggerPeriod { get { return m_FrameTriggerPeriod; } set { m_FrameTriggerPeriod = value; } }
        public virtual PeriodTrigSyncSource FrameTriggerSync { get { return m_FrameTriggerSync; } set { m_FrameTriggerSync = value; } }
        public virtual double IFBW { get { return m_IFBW; } set { m_IFBW = value; } }
        public virtual bool IFMixACPFilter { get { return m_IFMixACPFilter; } set { m_IFMixACPFilter = value; } }
        public virtual bool IFWideMax { get { return m_IFWideMax; } set { m_IFWideMax = value; } }
        public virtual double IFGain { get { return m_IFGain; } set { m_IFGain = value; } }
        public virtual IFTypes IFType { get { return m_IFType; } set { m_IFType = value; } }
        public virtual LOMode LOMode { get { return m_LOMode; } set { m_LOMode = value; } }
        public virtual double MechAttenuation { get { return m_MechAttenuation; } set { m_MechAttenuation = value; } }
        public virtual double PreFilterBW { get { return m_PreFilterBW; } set { m_PreFilterBW = value; } }
        public virtual PreFilterEnable PreFilterEnable { get { return m_PreFilterEnable; } set { m_PreFilterEnable = value; } }
        public virtual PreAmpMode PreAmpMode { get { return m_PreAmpMode; } set { m_PreAmpMode = value; } }
        public virtual double PreSelectorOffset { get { return m_PreSelectorOffset; } set { m_PreSelectorOffset = value; } }
        public virtual OffLowMedHigh RecycleData { get { return m_RecycleData; } set { m_RecycleData = value; } }
        public virtual double RFGain { get { return m_RFGain; } set { m_RFGain = value; } }
        public virtual double SampleTime { get { return m_SampleTime; } set { m_SampleTime = value; } }
        public virtual SignalInput SignalInput { get { return m_SignalInput; } set { m_SignalInput = value; } }
        public virtual OnOff TimeCorrections { get { return m_TimeCorrections; } set { m_TimeCorrections = value; } }
        public virtual double TriggerDelay { get { return m_TriggerDelay; } set { m_TriggerDelay = value; } }
        public virtual int TriggerDelayPoints { get { return m_TriggerDelayPoints; } set { m_TriggerDelayPoints = value; } }
        public virtual double TriggerGlitchMaskHigh { get { return m_TriggerGlitchMaskHigh; } set { m_TriggerGlitchMaskHigh = value; } }
        public virtual double TriggerGlitchMaskLow { get { return m_TriggerGlitchMaskLow; } set { m_TriggerGlitchMaskLow = value; } }
        public virtual double TriggerHoldoff { get { return m_TriggerHoldoff; } set { m_TriggerHoldoff = value; } }
        public virtual double TriggerLevel { get { return m_TriggerLevel; } set { m_TriggerLevel = value; } }
        public virtual TriggerSlope TriggerSlope { get { return m_TriggerSlope; } set { m_TriggerSlope = value; } }
        public virtual TriggerSource TriggerSource { get { return m_TriggerSource; } set { m_TriggerSource = value; } }
        public virtual double TriggerTimeout { get { return m_TriggerTimeout; } set { m_TriggerTimeout = value; } }
        public virtual TriggerOutType Trigger1Output { get { return m_Trigger1Output; } set { m_Trigger1Output = value; } }
        public virtual TriggerOutPolarity Trigger1OutputPolarity { get { return m_Trigger1OutputPolarity; } set { m_Trigger1OutputPolarity = value; } }
        public virtual TriggerOutType Trigger2Output { get { return m_Trigger2Output; } set { m_Trigger2Output = value; } }
        public virtual TriggerOutPolarity Trigger2OutputPolarity { get { return m_Trigger2OutputPolarity; } set { m_Trigger2OutputPolarity = value; } }
        public virtual bool UsePreSelector { get { return m_UsePreSelector; } set { m_UsePreSelector = value; } }
        public virtual int VideoDecimation { get { return m_VideoDecimation; } set { m_VideoDecimation = value; } }
        public virtual AutoManual VideoDecimationMode { get { return m_VideoDecimationMode; } set { m_VideoDecimationMode = value; } }
        public virtual FrequencyReferenceType FrequencyReferenceSource { get { return m_FrequencyReferenceSource; } set { m_FrequencyReferenceSource = value; } }
        public virtual double ExternalReferenceFrequency { get { return m_ExternalReferenceFrequency; } set { m_ExternalReferenceFrequency = value; } }
        public virtual bool IQAccuracyMode { get { return m_IQAccuracyMode; } set { m_IQAccuracyMode = value; } }

        /// <summary>
        /// Null when the loaded data lacked this group, otherwise this. The same holds for every
        /// later IQPairsParamsN property.
        /// </summary>
        public IIQPairsParams1 IQPairsParams1
        {
            // The marker properties have no setter, so outside code cannot change them. Only the
            // constructors, Clone and subclasses write the protected fields. A caller tests a
            // marker for null to learn whether a loaded instance had that group.
            get { return m_IQPairsParams1; }
        }
        public virtual double FrameTrigSyncGlitchMaskHigh
        {
            get { return m_FrameTrigSyncGlitchMaskHigh; }
            set { m_FrameTrigSyncGlitchMaskHigh = value; }
        }
        public virtual double FrameTrigSyncGlitchMaskLow
        {
            get { return m_FrameTrigSyncGlitchMaskLow; }
            set { m_FrameTrigSyncGlitchMaskLow = value; }
        }

        public IIQPairsParams2 IQPairsParams2
        {
            get { return m_IQPairsParams2; }
        }
        public virtual HWAccListIQInfo[] HWAccListIQConfig
        {
            // Returns the stored array itself, not a copy. A caller that writes into it changes
            // this instance, and the next Equals or GetHashCode sees the change. The setter
            // likewise keeps the caller's array, so later changes the caller makes to that array
            // also show up here.
            get { return m_HWAccListIQConfig; }
            set { m_HWAccListIQConfig = value; }
        }
        public virtual GateHoldOffMode GateHoldOffMode
        {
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
            get { return m_GateDelay; }
            set { m_GateDelay = value; }
        }
        public virtual double GateDuration
        {
            get { return m_GateDuration; }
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
            set { m_ChannelFilterTapCount = value; }
        }
        public virtual ChannelFilterShapeEnum ChannelFilterShape
        {
            get { return m_ChannelFilterShape; }
            set { m_ChannelFilterShape = value; }
        }
        public virtual double[] ChannelFilterTaps
        {
            // As with the other list properties, the array is handed out and taken in by
            // reference. ParsePropertyFromString may later refill this same array in place when
            // the new text has the same number of taps. Any reference a caller took earlier then
            // sees the new taps.
            get { return m_ChannelFilterTaps; }
            set { m_ChannelFilterTaps = value; }
        }
        public virtual bool ForceFrameTrigSync
        {
            get { return m_ForceFrameTrigSync; }
            set { m_ForceFrameTrigSync = value; }
        }

        public IIQPairsParams4 IQPairsParams4
        {
            get { return m_IQPairsParams4; }
        }
        public virtual Guid ResourceHandle
        {
            get { return m_ResourceHandle; }
            set { m_ResourceHandle = value; }
        }

        [System.ComponentModel.Category("Aux IF Out")]
        public virtual AuxIFOutType AuxIFOutType { get { return m_AuxIFOutType; } set { m_AuxIFOutType = value; } }

        [System.ComponentModel.Category("Aux IF Out")]
        public virtual double ArbIFOutFreq { get { return m_ArbIFOutFreq; } set { m_ArbIFOutFreq = value; } }

        public virtual bool SetupOnly { get { return m_SetupOnly; } set { m_SetupOnly = value; } }

        public virtual bool EnableAuxTriggerDelay
        {
            get { return m_EnableAuxTriggerDelay; }
            set { m_EnableAuxTriggerDelay = value; }
        }

        public IIQPairsParams5 IQPairsParams5
        {
            get { return m_IQPairsParams5; }
        }
        public virtual ExternalReferenceLockBWType ExternalReferenceLockBWType { get { return m_ExternalReferenceLockBWType; } set { m_ExternalReferenceLockBWType = value; } }
        public virtual bool LowBandSwitchBypass { get { return m_LowBandSwitchBypass; } set { m_LowBandSwitchBypass = value; } }
        public virtual bool MechanicalAttenuatorBypass { get { return m_MechanicalAttenuatorBypass; } set { m_MechanicalAttenuatorBypass = value; } }

        [System.ComponentModel.Category("DeepCapture")]
        public virtual Guid CaptureID { get { return m_CaptureID; } set { m_CaptureID = value; } }

        [System.ComponentModel.Category("DeepCapture")]
        public virtual string CaptureName { get { return m_CaptureName; } set { m_CaptureName = value; } }

        [System.ComponentModel.Category("DeepCapture")]
        public virtual bool DeepCapture { get { return m_DeepCapture; } set { m_DeepCapture = value; } }
        public virtual bool ArbitrarySampleRate { get { return m_ArbitrarySampleRate; } set { m_ArbitrarySampleRate = value; } }
        public virtual bool RelativeWBBurstTrigger
        {
            get { return m_RelativeWBBurstTrigger; }
            set { m_RelativeWBBurstTrigger = value; }
        }
        public virtual double RelativeWBBurstTriggerPeakHoldTime
        {
            get { return m_RelativeWBBurstTriggerPeakHoldTime; }
            set { m_RelativeWBBurstTriggerPeakHoldTime = value; }
        }
        public virtual bool YtfLowNoise
        {
            get { return m_YtfLowNoise; }
            set { m_YtfLowNoise = value; }
        }
        public virtual AccumulationModeEnum AccumulationMode
        {
            get { return m_AccumulationMode; }
            set { m_AccumulationMode = value; }
        }
        public virtual int AccumulationCount
        {
            get { return m_AccumulationCount; }
            set { m_AccumulationCount = value; }
        }
        public virtual int AccumulationPeriod
        {
            get { return m_AccumulationPeriod; }
            set { m_AccumulationPeriod = value; }
        }
        public virtual CaptureBitPackingEnum CaptureBitPacking
        {
            get { return m_CaptureBitPacking; }
            set { m_CaptureBitPacking = value; }
        }

        public IIQPairsParams6 IQPairsParams6
        {
            get { return m_IQPairsParams6; }
        }
        public virtual DataMarshallingObject DataMarshallingObject
        {
            // Returned by reference. Changes made through it stay invisible to Equals and
            // GetHashCode, which do not look at this object, so two settings objects can hold
            // quite different marshalling objects and still be equal.
            get { return m_DataMarshallingObject; }
            set { m_DataMarshallingObject = value; }
        }

        public IIQPairsParams7 IQPairsParams7
        {
            get { return m_IQPairsParams7; }
        }
        [System.ComponentModel.Category("Hardbop")]
        public virtual FeldsparHardbopControl HardbopControl
        {
            get { return m_HardbopControl; }
            set { m_HardbopControl = value; }
        }
        public virtual double GateGlitchMaskHigh { get { return m_GateGlitchMaskHigh; } set { m_GateGlitchMaskHigh = value; } }
        public virtual double GateGlitchMaskLow { get { return m_GateGlitchMaskLow; } set { m_GateGlitchMaskLow = value; } }

        public IIQPairsParams8 IQPairsParams8
        {
            get { return m_IQPairsParams8; }
        }
        [System.ComponentModel.Category("RF Preselector")]
        public virtual bool UseRFPreselector { get { return m_UseRFPreselector; } set { m_UseRFPreselector = value; } }

        [System.ComponentModel.Category("RF Preselector")]
        public virtual RFPresel_BandLockEnum RFPresel_BandLock { get { return m_RFPresel_BandLock; } set { m_RFPresel_BandLock = value; } }

        [System.ComponentModel.Category("RF Preselector")]
        public virtual RFPresel_CalPathEnum RFPresel_CalPath { get { return m_RFPresel_CalPath; } set { m_RFPresel_CalPath = value; } }

        [System.ComponentModel.Category("RF Preselector")]
        public virtual double RFPresel_FilterTuningFrequency { get { return m_RFPresel_FilterTuningFrequency; } set { m_RFPresel_FilterTuningFrequency = value; } }

        [System.ComponentModel.Category("RF Preselector")]
        public virtual double RFPresel_DDSFrequency { get { return m_RFPresel_DDSFrequency; } set { m_RFPresel_DDSFrequency = value; } }

        public IIQPairsParams9 IQPairsParams9
        {
            get { return m_IQPairsParams9; }
        }
        /// <summary>
        /// A nested object stored by reference. When it is non-null, Equals and GetHashCode call
        /// into it, so the nested class's own Equals and GetHashCode decide whether two settings
        /// objects match on the mixer part.
        /// </summary>
        [System.ComponentModel.Category("ExternalMixing")]
        public virtual MixerSetup MixerSetup { get { return m_MixerSetup; } set { m_MixerSetup = value; } }

        public IIQPairsParams10 IQPairsParams10
        {
            get { return m_IQPairsParams10; }
        }
        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual bool UseExternalSwitchBox
        {
            get { return m_UseExternalSwitchBox; }
            set { m_UseExternalSwitchBox = value; }
        }

        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual ExternalSignalInput ExternalRxInSwitch
        {
            get { return m_ExternalRxInSwitch; }
            set { m_ExternalRxInSwitch = value; }
        }

        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual bool ExternalRxPreampOn
        {
            get { return m_ExternalRxPreampOn; }
            set { m_ExternalRxPreampOn = value; }
        }

        public IIQPairsParams11 IQPairsParams11
        {
            get { return m_IQPairsParams11; }
        }
        [System.ComponentModel.Category("ExternalAmpCor")]
        public virtual string[] ExtAmpCorIDs { get { return m_ExtAmpCorIDs; } set { m_ExtAmpCorIDs = value; } }
        public virtual bool ExtendIfFlatness { get { return m_ExtendIfFlatness; } set { m_ExtendIfFlatness = value; } }

        public IIQPairsParams12 IQPairsParams12
        {
            get { return m_IQPairsParams12; }
        }
        public virtual SyncConfig SyncRoute
        {
            get { return m_SyncRoute; }
            set { m_SyncRoute = value; }
        }

        public IIQPairsParams13 IQPairsParams13
        {
            get { return m_IQPairsParams13; }
        }

        public virtual FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get { return m_FrequencyMaskTriggerSetup; }
            set { m_FrequencyMaskTriggerSetup = value; }
        }

        public IIQPairsParams14 IQPairsParams14
        {
            get { return m_IQPairsParams14; }
        }
        public virtual double VarPreampGain
        {
            get { return m_VarPreampGain; }
            set { m_VarPreampGain = value; }
        }
        public virtual double FeElectAttenuation
        {
            get { return m_FeElectAttenuation; }
            set { m_FeElectAttenuation = value; }
        }
        public virtual bool AutoFeGainMode
        {
            get { return m_AutoFeGainMode; }
            set { m_AutoFeGainMode = value; }
        }
        public virtual double AutoFeGain
        {
            get { return m_AutoFeGain; }
            set { m_AutoFeGain = value; }
        }

        public IIQPairsParams15 IQPairsParams15
        {
            get { return m_IQPairsParams15; }
        }
        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get { return m_ExternalRxPreampLevel; }
            set { m_ExternalRxPreampLevel = value; }
        }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool CustomUserPortEnabled { get { return m_CustomUserPortEnabled; } set { m_CustomUserPortEnabled = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual int IOBCustomOutput { get { return m_IOBCustomOutput; } set { m_IOBCustomOutput = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool DiagnosticMode { get { return m_DiagnosticMode; } set { m_DiagnosticMode = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver1Mode { get { return m_Transceiver1Mode; } set { m_Transceiver1Mode = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver2Mode { get { return m_Transceiver2Mode; } set { m_Transceiver2Mode = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort1Direction { get { return m_UserPort1Direction; } set { m_UserPort1Direction = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort2Direction { get { return m_UserPort2Direction; } set { m_UserPort2Direction = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNType LISNType { get { return m_LISNType; } set { m_LISNType = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual UserPortLine UserPortLine { get { return m_UserPortLine; } set { m_UserPortLine = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNPEarth ProtectiveEarthMode { get { return m_ProtectiveEarthMode; } set { m_ProtectiveEarthMode = value; } }

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool HighPassFilterMode { get { return m_HighPassFilterMode; } set { m_HighPassFilterMode = value; } }

		[System.ComponentModel.Category("Front End Ranging")]
		public virtual IFrontEndSetup FrontEndSetup 
		{ 
			get { return m_FrontEndSetup; } 
			set { m_FrontEndSetup = value; } 
		}

        public virtual SignalPathOptimizationMode SignalPathOptimization { get { return m_SignalPathOptimization; } set { m_SignalPathOptimization = value; } }

        public IIQPairsParams16 IQPairsParams16
        {
            get { return m_IQPairsParams16; }
        }
        public virtual TriggerOutType Trigger3Output
        {
            get { return m_Trigger3Output; }
            set { m_Trigger3Output = value; }
        }
        public virtual TriggerOutPolarity Trigger3OutputPolarity
        {
            get { return m_Trigger3OutputPolarity; }
            set { m_Trigger3OutputPolarity = value; }
        }
        public virtual TriggerOutType Trigger4Output
        {
            get { return m_Trigger4Output; }
            set { m_Trigger4Output = value; }
        }
        public virtual TriggerOutPolarity Trigger4OutputPolarity
        {
            get { return m_Trigger4OutputPolarity; }
            set { m_Trigger4OutputPolarity = value; }
        }

        public virtual int[] SyncRouteConnectedModules
        {
            get { return m_SyncRouteConnectedModules; }
            set { m_SyncRouteConnectedModules = value; }
        }

        public virtual TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion { get { return m_TriggerTimeQualificationCriterion; } set { m_TriggerTimeQualificationCriterion = value; } }

        public virtual double TriggerTimeQualifyDuration1 { get { return m_TriggerTimeQualifyDuration1; } set { m_TriggerTimeQualifyDuration1 = value; } }

        public virtual double TriggerTimeQualifyDuration2 { get { return m_TriggerTimeQualifyDuration2; } set { m_TriggerTimeQualifyDuration2 = value; } }

        public virtual ChannelFilterTapMode ChannelFilterMode { get { return m_ChannelFilterMode; } set { m_ChannelFilterMode = value; } }

        public IIQPairsParams17 IQPairsParams17
        {
            get { return m_IQPairsParams17; }
        }
        public virtual int IFGainOffset
        {
            get { return m_IFGainOffset; }
            set { m_IFGainOffset = value; }
        }
        public virtual int PxiTriggerOutputIndex
        {
            get { return m_PxiTriggerOutputIndex; }
            set { m_PxiTriggerOutputIndex = value; }
        }
        public virtual TriggerOutType PxiTriggerOutput
        {
            get { return m_PxiTriggerOutput; }
            set { m_PxiTriggerOutput = value; }
        }
        public virtual TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get { return m_PxiTriggerOutputPolarity; }
            set { m_PxiTriggerOutputPolarity = value; }
        }

        public IIQPairsParams18 IQPairsParams18
        {
            get { return m_IQPairsParams18; }
        }

        /// <summary>
        /// The Segmented Capture category spans settings from three save groups: 18, 22 for
        /// SegmentTimeout and 23 for SegmentTriggerHysteresis. The category only groups properties
        /// for display. Changing it does not move a setting between save groups, and moving a
        /// setting between groups does not change its category.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual bool SegmentedCapture
        {
            get { return m_SegmentedCapture;  }
            set { m_SegmentedCapture = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual int SegmentCount
        {
            get { return m_SegmentCount; }
            set { m_SegmentCount = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentPreTrigger
        {
            get { return m_SegmentPreTrigger; }
            set { m_SegmentPreTrigger = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual int SegmentPreTriggerPoints
        {
            get { return m_SegmentPreTriggerPoints; }
            set { m_SegmentPreTriggerPoints = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentPostTrigger
        {
            get { return m_SegmentPostTrigger; }
            set { m_SegmentPostTrigger = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual int SegmentPostTriggerPoints
        {
            get { return m_SegmentPostTriggerPoints; }
            set { m_SegmentPostTriggerPoints = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual bool FixedSegmentLength
        {
            get { return m_FixedSegmentLength; }
            set { m_FixedSegmentLength = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual bool FastSegmentRearm
        {
            get { return m_FastSegmentRearm; }
            set { m_FastSegmentRearm = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual TriggerSource SegmentTrigger
        {
            get { return m_SegmentTrigger; }
            set { m_SegmentTrigger = value; }
        }

        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentTriggerLevel
        {
            get { return m_SegmentTriggerLevel; }
            set { m_SegmentTriggerLevel = value; }
        }

        [System.ComponentModel.Category("Segmented Capture")]
        public virtual TriggerSlope SegmentTriggerSlope
        {
            get { return m_SegmentTriggerSlope; }
            set { m_SegmentTriggerSlope = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentLength
        {
            get { return m_SegmentLength; }
            set { m_SegmentLength = value; }
        }
        [System.ComponentModel.Category("Segmented Capture")]
        public virtual int SegmentLengthPoints
        {
            get { return m_SegmentLengthPoints; }
            set { m_SegmentLengthPoints = value; }
        }
        public virtual ImageProtectMode ImageProtect
        {
            get { return m_ImageProtect; }
            set { m_ImageProtect = value; }
        }
        public virtual double SecondInputAttenuation
        {
            get { return m_SecondInputAttenuation; }
            set { m_SecondInputAttenuation = value; }
        }

        public IIQPairsParams19 IQPairsParams19
        {
            get { return m_IQPairsParams19; }
        }
        public virtual SyncRouteGroup SyncRouteGroup
        {
            get { return m_SyncRouteGroup; }
            set { m_SyncRouteGroup = value; }
        }

        public IIQPairsParams20 IQPairsParams20
        {
            get { return m_IQPairsParams20; }
        }
        public virtual bool LoDithering
        {
            get { return m_LoDithering;  }
            set { m_LoDithering = value; }
        }

        public IIQPairsParams21 IQPairsParams21
        {
            get { return m_IQPairsParams21; }
        }

        [System.ComponentModel.Category("ImageProtection")]
        public virtual ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }

        public IIQPairsParams22 IQPairsParams22
        {
            get { return m_IQPairsParams22; }
        }

        [System.ComponentModel.Category("ImageProtection")]
        public virtual double ImageShiftCustom
        {
            get { return m_ImageShiftCustom; }
            set { m_ImageShiftCustom = value; }
        }

        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentTimeout
        {
            get { return m_SegmentTimeout; }
            set { m_SegmentTimeout = value; }
        }

        public IIQPairsParams23 IQPairsParams23
        {
            get { return m_IQPairsParams23; }
        }
        public virtual SoftwareFirFilterType SoftwareFilterSelect
        {
            get { return m_SoftwareFilterSelect; }
            set { m_SoftwareFilterSelect = value; }
        }
        public virtual TRPortPathSelection TRPortPathSelect
        {
            get { return m_TRPortPathSelect; }
            set { m_TRPortPathSelect = value; }
        }
        public virtual bool DodgeSpurs
        {
            get { return m_DodgeSpurs; }
            set { m_DodgeSpurs = value; }
        }

        [System.ComponentModel.Category("Segmented Capture")]
        public virtual double SegmentTriggerHysteresis
        {
            get { return m_SegmentTriggerHysteresis; }
            set { m_SegmentTriggerHysteresis = value; }
        }
        public IIQPairsParams24 IQPairsParams24
        {
            get { return m_IQPairsParams24; }
        }

        [System.ComponentModel.Category("RF Preselector")]
        public virtual RFPresel_Filter_Selection RFPresel_Filter_Selection { get { return m_RFPresel_Filter_Selection; } set { m_RFPresel_Filter_Selection = value; } }

        public IIQPairsParams25 IQPairsParams25
        {
            get { return m_IQPairsParams25; }
        }

        /// <summary>
        /// Stored, compared and saved separately from the 32-bit AcquisitionPoints. Nothing in this
        /// class keeps the two in step.
        /// </summary>
        public virtual Int64 AcquisitionPoints64 { get { return m_AcquisitionPoints64; } set { m_AcquisitionPoints64 = value; } }

        public IIQPairsParams26 IQPairsParams26
        {
            get { return m_IQPairsParams26; }
        }
        public virtual bool UsePortInSharedMemoryMap
        {
            get { return m_UsePortInSharedMemoryMap; }
            set { m_UsePortInSharedMemoryMap = value; }
        }

        public IIQPairsParams27 IQPairsParams27
        {
            get { return m_IQPairsParams27; }
        }

        /// <summary>
        /// The editor attribute names an editor for this property by a string. Nothing in this
        /// class reads that attribute, and it has no effect on equality, hashing, text or saving.
        /// </summary>
        [System.ComponentModel.Category("ExternalCombCalibration")]
        [PhysicsTestEditorAttribute("ExternalCombCalibratorGuidSetupEditor", false)]
        public virtual Guid[] ExternalCombCalibrationCorrections { get { return m_ExternalCombCalibrationCorrections; } set { m_ExternalCombCalibrationCorrections = value; } }

        /// <summary>
        /// Auto-properties outside every group. They are not compared, hashed, printed, parsed or
        /// saved. MemberwiseClone still copies them into a clone.
        /// </summary>
        public Byte AnalogMuxControl { get; set; }
        public Boolean RfLNA { get; set; }

        /// <summary>
        /// Casting both sides to object sends the call to the static Equals(object, object) below
        /// rather than back into this operator. Without the casts the call would recurse.
        /// </summary>
        public static bool operator ==(IQPairsParameters obj1, IQPairsParameters obj2)
        {
            // Inside this class, the unqualified two-argument Equals resolves to the static
            // Equals(object, object) declared below, which hides the one on object. Both operands
            // convert to object implicitly on the way in, so the null tests there compare
            // references and do not come back into this operator.
            return Equals(obj1, obj2);
        }

        public static bool operator !=(IQPairsParameters obj1, IQPairsParameters obj2)
        {
            // Defined as the negation of ==, so the two operators always agree: two nulls are
            // equal, null against an instance is unequal, and two instances follow the
            // field-by-field Equals.
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Static overload that the operators route through. Two nulls are equal. Null and non-null
        /// are not equal. Two instances of this class use the field-by-field instance Equals.
        /// </summary>
        public static bool Equals (object o, object o2)
        {
            // o is typed as object, so this == is a reference comparison and does not re-enter the
            // operator above.
            if (o == null)
                return o2 == null;
            else if((o is IQPairsParameters) && (o2 is IQPairsParameters))
                return ((IQPairsParameters)o).Equals((IQPairsParameters)o2);
            else 
                return o.Equals(o2);
        }

        /// <summary>
        /// Field-by-field comparison. The marker fields, the base-class state,
        /// DataMarshallingObject, HardbopControl, AnalogMuxControl and RfLNA are not compared, so
        /// instances that differ only in these are equal. Values are read through the virtual
        /// properties, so a subclass override changes what is compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast runs before the null and type checks. It is used only after those checks
            // pass.
            IQPairsParameters a = obj as IQPairsParameters;

            // obj is typed as object, so this is a reference test against null. The is check that
            // follows rejects any other type, which also guarantees that a is non-null in the else
            // branch. A subclass instance passes the check and is compared only on the members
            // this method reads.
            if(obj == null)
                return false;
            else if (!(obj is IQPairsParameters))
                return false;
            else
            {
                // &= does not short-circuit, so every scalar comparison runs even after a
                // mismatch. Only the array checks below return early. Doubles are compared with
                // ==, so they must match exactly, and NaN never matches, not even itself.
                Boolean b = true;
                
                b &= ADCDirect == a.ADCDirect;
                b &= ADCDither == a.ADCDither;   
                b &= AcquisitionPoints == a.AcquisitionPoints;
                b &= AcquisitionTime == a.AcquisitionTime;
                b &= AutoAttenuator == a.AutoAttenuator;
                b &= CenterFrequency == a.CenterFrequency;
                b &= DataFormat == a.DataFormat;
                b &= DataSourceLocation == a.DataSourceLocation;
                b &= DataSourceLocationType == a.DataSourceLocationType;
                b &= DataSourceSimulationType == a.DataSourceSimulationType;
                b &= DCCoupled == a.DCCoupled;
                b &= ElecAttBypass == a.ElecAttBypass;
                b &= ElecAttenuation == a.ElecAttenuation;
                b &= ExternalAtten == a.ExternalAtten;
                b &= FilterShape == a.FilterShape;
                b &= FrameTrigOffsetOnce == a.FrameTrigOffsetOnce;
                b &= FrameTriggerPeriod == a.FrameTriggerPeriod;
                b &= FrameTriggerSync == a.FrameTriggerSync;
                b &= IFBW == a.IFBW;
                b &= IFMixACPFilter == a.IFMixACPFilter;
                b &= IFWideMax == a.IFWideMax;
                b &= IFGain == a.IFGain;
                b &= IFType == a.IFType;
                b &= LOMode == a.LOMode;
                b &= MechAttenuation == a.MechAttenuation;
                b &= PreFilterBW == a.PreFilterBW;
                b &= PreFilterEnable == a.PreFilterEnable;
                b &= PreAmpMode == a.PreAmpMode;
                b &= PreSelectorOffset == a.PreSelectorOffset;
                b &= RecycleData == a.RecycleData;
                b &= RFGain == a.RFGain;
                b &= SampleTime == a.SampleTime;
                b &= SignalInput == a.SignalInput;
                b &= TimeCorrections == a.TimeCorrections;
                b &= TriggerDelay == a.TriggerDelay;
                b &= TriggerDelayPoints == a.TriggerDelayPoints;
                b &= TriggerGlitchMaskHigh == a.TriggerGlitchMaskHigh;
                b &= TriggerGlitchMaskLow == a.TriggerGlitchMaskLow;
                b &= TriggerHoldoff == a.TriggerHoldoff;
                b &= TriggerLevel == a.TriggerLevel;
                b &= TriggerSlope == a.TriggerSlope;
                b &= TriggerSource == a.TriggerSource;
                b &= TriggerTimeout == a.TriggerTimeout;
                b &= Trigger1Output == a.Trigger1Output;
                b &= Trigger1OutputPolarity == a.Trigger1OutputPolarity;
                b &= Trigger2Output == a.Trigger2Output;
                b &= Trigger2OutputPolarity == a.Trigger2OutputPolarity;
                b &= UsePreSelector == a.UsePreSelector;
                b &= VideoDecimation == a.VideoDecimation;
                b &= VideoDecimationMode == a.VideoDecimationMode;
                b &= FrequencyReferenceSource == a.FrequencyReferenceSource;
                b &= ExternalReferenceFrequency == a.ExternalReferenceFrequency;
                b &= IQAccuracyMode == a.IQAccuracyMode;
                
                // The group 1 masks are compared even when either instance's group 1 marker is
                // null. Markers take no part in Equals. A loaded instance whose group was missing
                // therefore matches a new one whenever the fallback values happen to equal the new
                // instance's values, as they do here with 0.0.
                b &= FrameTrigSyncGlitchMaskHigh == a.FrameTrigSyncGlitchMaskHigh;
                b &= FrameTrigSyncGlitchMaskLow == a.FrameTrigSyncGlitchMaskLow;

                // For arrays, null and non-null are unequal, including null against an empty
                // array.
                if((HWAccListIQConfig == null) && (a.HWAccListIQConfig != null)
                    || (HWAccListIQConfig != null) && (a.HWAccListIQConfig == null))
                {
                    // Returning here does more than save work. Without it, the length check below
                    // would read a.HWAccListIQConfig.Length while a's array is null and throw. A
                    // null and non-null mismatch already means the objects are unequal, so false
                    // is the correct result.
                    return false;
                }
                // A length mismatch returns false before the element loop, so the loop never
                // indexes past the shorter array.
                if((HWAccListIQConfig != null)
                    && (HWAccListIQConfig.Length != a.HWAccListIQConfig.Length))
                    return false;
                if(HWAccListIQConfig != null)
                {
                    for(int n=0; n<HWAccListIQConfig.Length; n++)
                    {
                        // Elements are compared in order, so the same entries in a different order
                        // are unequal.
                        b &= object.Equals(HWAccListIQConfig[n], a.HWAccListIQConfig[n]);
                    }
                }
                b &= GateHoldOffMode == a.GateHoldOffMode; 
                b &= GateHoldOff == a.GateHoldOff; 
                b &= GateRecoveryMode == a.GateRecoveryMode; 
                b &= GateRecovery == a.GateRecovery; 
                b &= GateDelay == a.GateDelay; 
                b &= GateDuration == a.GateDuration; 
                b &= GateLevel == a.GateLevel; 
                b &= GateMethod == a.GateMethod; 
                b &= GateSlope == a.GateSlope; 
                b &= GateSource == a.GateSource; 
                b &= GateType == a.GateType; 

                b &= ChannelFilterAlpha == a.ChannelFilterAlpha;
                b &= ChannelFilterBandwidth == a.ChannelFilterBandwidth;
                b &= ChannelFilterDelay == a.ChannelFilterDelay;
                b &= ChannelFilterTapCount == a.ChannelFilterTapCount;
                b &= ChannelFilterShape == a.ChannelFilterShape;

                // Same three steps as the list above. A null and non-null mismatch returns false,
                // then unequal lengths return false, and only then are the taps compared pairwise
                // with ==. For example, {0.5, 1.0} against {0.5, 1.0000001} leaves b false after
                // the second tap while the loop still runs to the end.
                if((ChannelFilterTaps == null) && (a.ChannelFilterTaps != null)
                    || (ChannelFilterTaps != null) && (a.ChannelFilterTaps == null))
                {
                    return false;
                }
                if((ChannelFilterTaps != null)
                    && (ChannelFilterTaps.Length != a.ChannelFilterTaps.Length))
                    return false;
                if(ChannelFilterTaps != null)
                {
                    for(int n=0; n<ChannelFilterTaps.Length; n++)
                    {
                        b &= ChannelFilterTaps[n] == a.ChannelFilterTaps[n];
                    }
                }
                
                b &= ForceFrameTrigSync == a.ForceFrameTrigSync;

                b &= ResourceHandle == a.ResourceHandle;
                b &= AuxIFOutType == a.AuxIFOutType;
                b &= ArbIFOutFreq == a.ArbIFOutFreq;
                b &= SetupOnly == a.SetupOnly;
                b &= EnableAuxTriggerDelay == a.EnableAuxTriggerDelay;
                
                b &= ExternalReferenceLockBWType == a.ExternalReferenceLockBWType;
                b &= LowBandSwitchBypass == a.LowBandSwitchBypass;
                b &= MechanicalAttenuatorBypass == a.MechanicalAttenuatorBypass;

                b &= CaptureID == a.CaptureID;
                // String == compares values ordinally, but null and the empty string remain
                // different here.
                b &= CaptureName == a.CaptureName;
                b &= DeepCapture == a.DeepCapture;
                b &= ArbitrarySampleRate == a.ArbitrarySampleRate;
                b &= RelativeWBBurstTrigger == a.RelativeWBBurstTrigger;
                b &= RelativeWBBurstTriggerPeakHoldTime == a.RelativeWBBurstTriggerPeakHoldTime;
                b &= YtfLowNoise == a.YtfLowNoise;

                b &= AccumulationMode == a.AccumulationMode;
                b &= AccumulationCount == a.AccumulationCount;
                b &= AccumulationPeriod == a.AccumulationPeriod;
                b &= CaptureBitPacking == a.CaptureBitPacking;

                b &= GateGlitchMaskHigh == a.GateGlitchMaskHigh;
                b &= GateGlitchMaskLow == a.GateGlitchMaskLow;

                b &= UseRFPreselector == a.UseRFPreselector;
                b &= RFPresel_BandLock == a.RFPresel_BandLock;
                b &= RFPresel_CalPath == a.RFPresel_CalPath;
                b &= RFPresel_FilterTuningFrequency == a.RFPresel_FilterTuningFrequency;
                b &= RFPresel_DDSFrequency == a.RFPresel_DDSFrequency;

                // If this side is null, the other side must also be null. Otherwise the nested
                // type's own Equals decides.
                if (MixerSetup != null)
                {
                    // When only this side is non-null, MixerSetup.Equals receives a null argument,
                    // and the nested class decides the result. The null check applies only to this
                    // side. When this side is null, the other side must be null too.
                    b &= MixerSetup.Equals(a.MixerSetup);
                }
                else
                {
                    b &= (a.MixerSetup == null);
                }
                b &= UseExternalSwitchBox == a.UseExternalSwitchBox;
                b &= ExternalRxInSwitch == a.ExternalRxInSwitch;
                b &= ExternalRxPreampOn == a.ExternalRxPreampOn;

                if((ExtAmpCorIDs == null) && (a.ExtAmpCorIDs != null)
                    || (ExtAmpCorIDs != null) && (a.ExtAmpCorIDs == null))
                {
                    return false;
                }
               if((ExtAmpCorIDs != null)
                   && (ExtAmpCorIDs.Length != a.ExtAmpCorIDs.Length))
                   return false;
               if(ExtAmpCorIDs != null)
               {
                   for(int n=0; n<ExtAmpCorIDs.Length; n++)
                   {
                       // String == is ordinal and handles null. {"a", null} matches {"a", null}
                       // but not {"a", ""}, even though ToString prints both lists as "a,". A list
                       // that passes through text can therefore stop equalling its source.
                       b &= ExtAmpCorIDs[n] == a.ExtAmpCorIDs[n];
                   }
               }
               b &= ExtendIfFlatness == a.ExtendIfFlatness;

               // Compared as an enum value. A SyncRoute that is missing from old data loads as
               // SyncConfig.None.
               b &= SyncRoute == a.SyncRoute;

			   // Same null rule as MixerSetup. A null setup matches only a null setup, and a
			   // non-null one defers to the nested type's Equals, which alone decides whether the
			   // mask trigger parts agree.
			   if (FrequencyMaskTriggerSetup != null)
			   {
				   b &= FrequencyMaskTriggerSetup.Equals(a.FrequencyMaskTriggerSetup);
			   }
			   else
			   {
				   b &= (a.FrequencyMaskTriggerSetup == null);
			   }

               b &= VarPreampGain == a.VarPreampGain;
               b &= FeElectAttenuation == a.FeElectAttenuation;
               b &= AutoFeGainMode == a.AutoFeGainMode;
               b &= AutoFeGain == a.AutoFeGain;

               b &= ExternalRxPreampLevel == a.ExternalRxPreampLevel;

               b &= CustomUserPortEnabled == a.CustomUserPortEnabled;
               b &= IOBCustomOutput == a.IOBCustomOutput;
               b &= DiagnosticMode == a.DiagnosticMode;
               b &= Transceiver1Mode == a.Transceiver1Mode;
               b &= Transceiver2Mode == a.Transceiver2Mode;
               b &= UserPort1Direction == a.UserPort1Direction;
               b &= UserPort2Direction == a.UserPort2Direction;
               b &= LISNType == a.LISNType;
               b &= UserPortLine == a.UserPortLine;
               b &= ProtectiveEarthMode == a.ProtectiveEarthMode;
               b &= HighPassFilterMode == a.HighPassFilterMode;
			   // FrontEndSetup is an interface, so the Equals called here is the one on the
			   // runtime class of this side's setup. When the two sides hold setups of different
			   // classes, comparing x with y and y with x can run two different Equals methods.
			   if (FrontEndSetup != null)
			   {
				   b &= FrontEndSetup.Equals(a.FrontEndSetup);
			   }
			   else
			   {
				   b &= (a.FrontEndSetup == null);
			   }
               b &= SignalPathOptimization == a.SignalPathOptimization;

               b &= Trigger3Output == a.Trigger3Output;
               b &= Trigger3OutputPolarity == a.Trigger3OutputPolarity;
               b &= Trigger4Output == a.Trigger4Output;
               b &= Trigger4OutputPolarity == a.Trigger4OutputPolarity;
               if ((SyncRouteConnectedModules == null) && (a.SyncRouteConnectedModules != null)
                    || (SyncRouteConnectedModules != null) && (a.SyncRouteConnectedModules == null))
               {
                   return false;
               }
               if ((SyncRouteConnectedModules != null)
                   && (SyncRouteConnectedModules.Length != a.SyncRouteConnectedModules.Length))
                   return false;
               if (SyncRouteConnectedModules != null)
               {
                   for (int n = 0; n < SyncRouteConnectedModules.Length; n++)
                   {
                       b &= SyncRouteConnectedModules[n] == a.SyncRouteConnectedModules[n];
                   }
               }
               b &= TriggerTimeQualificationCriterion == a.TriggerTimeQualificationCriterion;
               b &= TriggerTimeQualifyDuration1 == a.TriggerTimeQualifyDuration1;
               b &= TriggerTimeQualifyDuration2 == a.TriggerTimeQualifyDuration2;

               b &= ChannelFilterMode == a.ChannelFilterMode;

               b &= IFGainOffset == a.IFGainOffset;
               b &= PxiTriggerOutputIndex == a.PxiTriggerOutputIndex;
               b &= PxiTriggerOutput == a.PxiTriggerOutput;
               b &= PxiTriggerOutputPolarity == a.PxiTriggerOutputPolarity;

               b &= SegmentedCapture == a.SegmentedCapture;
               b &= SegmentCount == a.SegmentCount;
               b &= SegmentPreTrigger == a.SegmentPreTrigger;
               b &= SegmentPreTriggerPoints == a.SegmentPreTriggerPoints;
               b &= SegmentPostTrigger == a.SegmentPostTrigger;
               b &= SegmentPostTriggerPoints == a.SegmentPostTriggerPoints;
               b &= FixedSegmentLength == a.FixedSegmentLength;
               b &= FastSegmentRearm == a.FastSegmentRearm;
               b &= SegmentTrigger == a.SegmentTrigger;
               b &= SegmentTriggerLevel == a.SegmentTriggerLevel;
               b &= SegmentTriggerSlope == a.SegmentTriggerSlope;
               b &= SegmentLength == a.SegmentLength;
               b &= SegmentLengthPoints == a.SegmentLengthPoints;
               b &= ImageProtect == a.ImageProtect;
               b &= SecondInputAttenuation == a.SecondInputAttenuation;
               b &= SyncRouteGroup == a.SyncRouteGroup;

               b &= LoDithering == a.LoDithering;
               b &= ImageShiftType == a.ImageShiftType;
               b &= ImageShiftCustom == a.ImageShiftCustom;
               b &= SegmentTimeout == a.SegmentTimeout;

               b &= SoftwareFilterSelect == a.SoftwareFilterSelect;
               b &= TRPortPathSelect == a.TRPortPathSelect;
               b &= DodgeSpurs == a.DodgeSpurs;
               b &= SegmentTriggerHysteresis == a.SegmentTriggerHysteresis;

               b &= RFPresel_Filter_Selection == a.RFPresel_Filter_Selection;
               // The 64-bit count is compared on its own, so two instances with the same
               // AcquisitionPoints but different AcquisitionPoints64 are unequal.
               b &= AcquisitionPoints64 == a.AcquisitionPoints64;
               b &= UsePortInSharedMemoryMap == a.UsePortInSharedMemoryMap;

               if ((ExternalCombCalibrationCorrections == null) && (a.ExternalCombCalibrationCorrections != null)
                    || (ExternalCombCalibrationCorrections != null) && (a.ExternalCombCalibrationCorrections == null))
               {
                   return false;
               }
               if ((ExternalCombCalibrationCorrections != null)
                   && (ExternalCombCalibrationCorrections.Length != a.ExternalCombCalibrationCorrections.Length))
                   return false;
               if (ExternalCombCalibrationCorrections != null)
               {
                   for (int n = 0; n < ExternalCombCalibrationCorrections.Length; n++)
                   {
                       b &= ExternalCombCalibrationCorrections[n] == a.ExternalCombCalibrationCorrections[n];
                   }
               }

               // Every scalar and array check has been folded into b by this point.
               return b;
            }
        }

        /// <summary>
        /// XOR of the hash of every field that Equals compares, so equal instances hash alike. The
        /// fields are mutable, so the hash changes when a setting changes. An instance must not be
        /// changed while it is a key in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR starts from zero, so contributions that are zero change nothing. Most of a new
            // instance's contributions are 0, because its bools are false and its ints,
            // zero-valued enums and 0.0 doubles hash to 0, while its null strings, arrays and
            // nested objects add nothing at all.
            Int32 retval=0;

            // XOR lets equal contributions cancel. true.GetHashCode() is 1, so ADCDirect and
            // AutoAttenuator both true give 1 ^ 1 = 0, the same result as both false.
            retval ^= ADCDirect.GetHashCode();
            // An enum hashes as its underlying number, so an enum setting holding member value 2
            // and an int setting of 2 cancel each other just as two equal ints would.
            retval ^= ADCDither.GetHashCode();
            // Int32 hashes to its own value, so an AcquisitionPoints of 1000 XORs in 1000. Int64
            // hashes as its low half XOR its high half, so an AcquisitionPoints64 of 1000 also
            // adds 1000. Equal small counts in the two fields therefore cancel out of the hash.
            retval ^= AcquisitionPoints.GetHashCode();
            retval ^= AcquisitionTime.GetHashCode();
            retval ^= AutoAttenuator.GetHashCode();
            retval ^= CenterFrequency.GetHashCode();
            retval ^= DataFormat.GetHashCode();
            // A null string adds nothing to the hash. An empty string adds its own hash, even
            // though Equals treats null and empty as different.
            if(DataSourceLocation != null)
            {
                retval ^= DataSourceLocation.GetHashCode();
            }
            retval ^= DataSourceLocationType.GetHashCode();
            retval ^= DataSourceSimulationType.GetHashCode();
            retval ^= DCCoupled.GetHashCode();
            retval ^= ElecAttBypass.GetHashCode();
            retval ^= ElecAttenuation.GetHashCode();
            retval ^= ExternalAtten.GetHashCode();
            retval ^= FilterShape.GetHashCode();
            retval ^= FrameTrigOffsetOnce.GetHashCode();
            retval ^= FrameTriggerPeriod.GetHashCode();
            retval ^= FrameTriggerSync.GetHashCode();
            retval ^= IFBW.GetHashCode();
            retval ^= IFMixACPFilter.GetHashCode();
            retval ^= IFWideMax.GetHashCode();
            retval ^= IFGain.GetHashCode();
            retval ^= IFType.GetHashCode();
            retval ^= LOMode.GetHashCode();
            retval ^= MechAttenuation.GetHashCode();
            retval ^= PreFilterBW.GetHashCode();
            retval ^= PreFilterEnable.GetHashCode();
            retval ^= PreAmpMode.GetHashCode();
            retval ^= PreSelectorOffset.GetHashCode();
            retval ^= RecycleData.GetHashCode();
            retval ^= RFGain.GetHashCode();
            retval ^= SampleTime.GetHashCode();
            retval ^= SignalInput.GetHashCode();
            retval ^= TimeCorrections.GetHashCode();
            retval ^= TriggerDelay.GetHashCode();
            retval ^= TriggerDelayPoints.GetHashCode();
            retval ^= TriggerGlitchMaskHigh.GetHashCode();
            retval ^= TriggerGlitchMaskLow.GetHashCode();
            retval ^= TriggerHoldoff.GetHashCode();
            retval ^= TriggerLevel.GetHashCode();
            retval ^= TriggerSlope.GetHashCode();
            retval ^= TriggerSource.GetHashCode();
            retval ^= TriggerTimeout.GetHashCode();
            retval ^= Trigger1Output.GetHashCode();
            retval ^= Trigger1OutputPolarity.GetHashCode();
            retval ^= Trigger2Output.GetHashCode();
            retval ^= Trigger2OutputPolarity.GetHashCode();
            retval ^= UsePreSelector.GetHashCode();
            retval ^= VideoDecimation.GetHashCode();
            retval ^= VideoDecimationMode.GetHashCode();
            retval ^= FrequencyReferenceSource.GetHashCode();
            retval ^= ExternalReferenceFrequency.GetHashCode();
            retval ^= IQAccuracyMode.GetHashCode();
  
            retval ^= FrameTrigSyncGlitchMaskHigh.GetHashCode();
            retval ^= FrameTrigSyncGlitchMaskLow.GetHashCode();
            // Array elements are XORed without their position, so any order of the same elements
            // hashes alike. A pair of identical elements cancels out: taps {1.0, 1.0} hash the
            // same as null taps.
            if(HWAccListIQConfig != null)
            {
                for(int n=0; n<HWAccListIQConfig.Length; n++)
                {
                    // Null entries are skipped rather than hashed. This matches Equals, which
                    // treats a null entry as equal only to another null entry, so equal lists
                    // still produce equal contributions.
                    if (HWAccListIQConfig[n] != null)
                        retval ^= HWAccListIQConfig[n].GetHashCode();
                }
            }
            retval ^= GateHoldOffMode.GetHashCode(); 
            retval ^= GateHoldOff.GetHashCode(); 
            retval ^= GateRecoveryMode.GetHashCode(); 
            retval ^= GateRecovery.GetHashCode(); 
            retval ^= GateDelay.GetHashCode(); 
            retval ^= GateDuration.GetHashCode(); 
            retval ^= GateLevel.GetHashCode(); 
            retval ^= GateMethod.GetHashCode(); 
            retval ^= GateSlope.GetHashCode(); 
            retval ^= GateSource.GetHashCode(); 
            retval ^= GateType.GetHashCode(); 

            retval ^= ChannelFilterAlpha.GetHashCode();
            retval ^= ChannelFilterBandwidth.GetHashCode();
            retval ^= ChannelFilterDelay.GetHashCode();
            retval ^= ChannelFilterTapCount.GetHashCode();
            retval ^= ChannelFilterShape.GetHashCode();
            if(ChannelFilterTaps != null)
            {
                for(int n=0; n<ChannelFilterTaps.Length; n++)
                {                    
                    // 0.0 hashes to 0, so the 256 zero taps that the deserialization fallback
                    // creates add nothing, the same contribution as a null tap array. Equals still
                    // tells the two apart, which is allowed because unequal objects may share a
                    // hash.
                    retval ^= ChannelFilterTaps[n].GetHashCode();
                }
            }
            retval ^= ForceFrameTrigSync.GetHashCode();

            retval ^= ResourceHandle.GetHashCode();
            retval ^= AuxIFOutType.GetHashCode();
            retval ^= ArbIFOutFreq.GetHashCode();
            retval ^= SetupOnly.GetHashCode();
            retval ^= EnableAuxTriggerDelay.GetHashCode();
            retval ^= ExternalReferenceLockBWType.GetHashCode();
            retval ^= LowBandSwitchBypass.GetHashCode();
            retval ^= MechanicalAttenuatorBypass.GetHashCode();
            retval ^= CaptureID.GetHashCode();
            if(CaptureName != null)
            {
                retval ^= CaptureName.GetHashCode();
            }
            retval ^= DeepCapture.GetHashCode();
            retval ^= ArbitrarySampleRate.GetHashCode();
            retval ^= RelativeWBBurstTrigger.GetHashCode();
            retval ^= RelativeWBBurstTriggerPeakHoldTime.GetHashCode();
            retval ^= YtfLowNoise.GetHashCode();
            retval ^= AccumulationMode.GetHashCode();
            retval ^= AccumulationCount.GetHashCode();
            retval ^= AccumulationPeriod.GetHashCode();
            retval ^= CaptureBitPacking.GetHashCode();

            retval ^= GateGlitchMaskHigh.GetHashCode();
            retval ^= GateGlitchMaskLow.GetHashCode();

            retval ^= UseRFPreselector.GetHashCode();
            retval ^= RFPresel_BandLock.GetHashCode();
            retval ^= RFPresel_CalPath.GetHashCode();
            retval ^= RFPresel_FilterTuningFrequency.GetHashCode();
            retval ^= RFPresel_DDSFrequency.GetHashCode();

            // A null setup adds nothing. A non-null one adds its own hash, so for equal settings
            // objects to keep equal hashes, MixerSetup's GetHashCode has to agree with its Equals.
            if (MixerSetup != null)
                retval ^= MixerSetup.GetHashCode();

            retval ^= UseExternalSwitchBox.GetHashCode();
            retval ^= ExternalRxInSwitch.GetHashCode();
            retval ^= ExternalRxPreampOn.GetHashCode();

            if(ExtAmpCorIDs != null)
            {
                for(int n=0; n<ExtAmpCorIDs.Length; n++)
                {
                    if (ExtAmpCorIDs[n] != null)
                        retval ^= ExtAmpCorIDs[n].GetHashCode();
                }
            }
            retval ^= ExtendIfFlatness.GetHashCode();

            retval ^= SyncRoute.GetHashCode();

			if (FrequencyMaskTriggerSetup != null)
				retval ^= FrequencyMaskTriggerSetup.GetHashCode();

            retval ^= VarPreampGain.GetHashCode();
            retval ^= FeElectAttenuation.GetHashCode();
            retval ^= AutoFeGainMode.GetHashCode();
            retval ^= AutoFeGain.GetHashCode();
            retval ^= ExternalRxPreampLevel.GetHashCode();
            retval ^= CustomUserPortEnabled.GetHashCode();
            retval ^= IOBCustomOutput.GetHashCode();
            retval ^= DiagnosticMode.GetHashCode();
            retval ^= Transceiver1Mode.GetHashCode();
            retval ^= Transceiver2Mode.GetHashCode();
            retval ^= UserPort1Direction.GetHashCode();
            retval ^= UserPort2Direction.GetHashCode();
            retval ^= LISNType.GetHashCode();
            retval ^= UserPortLine.GetHashCode();
            retval ^= ProtectiveEarthMode.GetHashCode();
            retval ^= HighPassFilterMode.GetHashCode();
			if(FrontEndSetup != null)
				retval ^= FrontEndSetup.GetHashCode();
            retval ^= SignalPathOptimization.GetHashCode();

            retval ^= Trigger3Output.GetHashCode();
            retval ^= Trigger3OutputPolarity.GetHashCode();
            retval ^= Trigger4Output.GetHashCode();
            retval ^= Trigger4OutputPolarity.GetHashCode();
            if (SyncRouteConnectedModules != null)
            {
                for (int n = 0; n < SyncRouteConnectedModules.Length; n++)
                {
                    // Int elements hash to themselves, so the connected modules {1, 2, 3} XOR to 1
                    // ^ 2 ^ 3 = 0. That list adds nothing, exactly like a null or empty list.
                    retval ^= SyncRouteConnectedModules[n].GetHashCode();
                }
            }
            retval ^= TriggerTimeQualificationCriterion.GetHashCode();
            retval ^= TriggerTimeQualifyDuration1.GetHashCode();
            retval ^= TriggerTimeQualifyDuration2.GetHashCode();
            retval ^= ChannelFilterMode.GetHashCode();

            retval ^= IFGainOffset.GetHashCode();
            retval ^= PxiTriggerOutputIndex.GetHashCode();
            retval ^= PxiTriggerOutput.GetHashCode();
            retval ^= PxiTriggerOutputPolarity.GetHashCode();
            
            retval ^= SegmentedCapture.GetHashCode();
            retval ^= SegmentCount.GetHashCode();
            retval ^= SegmentPreTrigger.GetHashCode();
            retval ^= SegmentPreTriggerPoints.GetHashCode();
            retval ^= SegmentPostTrigger.GetHashCode();
            retval ^= SegmentPostTriggerPoints.GetHashCode();
            retval ^= FixedSegmentLength.GetHashCode();
            retval ^= FastSegmentRearm.GetHashCode();
            retval ^= SegmentTrigger.GetHashCode();
            retval ^= SegmentTriggerLevel.GetHashCode();
            retval ^= SegmentTriggerSlope.GetHashCode();
            retval ^= SegmentLength.GetHashCode();
            retval ^= SegmentLengthPoints.GetHashCode();
            retval ^= ImageProtect.GetHashCode();
            retval ^= SecondInputAttenuation.GetHashCode();
            retval ^= SyncRouteGroup.GetHashCode();

            retval ^= LoDithering.GetHashCode();
            retval ^= ImageShiftType.GetHashCode();
            retval ^= ImageShiftCustom.GetHashCode();
            retval ^= SegmentTimeout.GetHashCode();

            retval ^= SoftwareFilterSelect.GetHashCode();
            retval ^= TRPortPathSelect.GetHashCode();
            retval ^= DodgeSpurs.GetHashCode();
            retval ^= SegmentTriggerHysteresis.GetHashCode();

            retval ^= RFPresel_Filter_Selection.GetHashCode();
            retval ^= AcquisitionPoints64.GetHashCode();
            retval ^= UsePortInSharedMemoryMap.GetHashCode();

            if (ExternalCombCalibrationCorrections != null)
            {
                for (int n = 0; n < ExternalCombCalibrationCorrections.Length; n++)
                {
                    retval ^= ExternalCombCalibrationCorrections[n].GetHashCode();
                }
            }
            // No base-class hash is mixed in. This matches Equals, which ignores base-class state,
            // so two instances that differ only in base-class settings are equal and hash alike.
            return retval;
        }

        /// <summary>
        /// Sets one property from its name and text, the inverse of one line of ToString. Names are
        /// matched case-sensitively. Names not listed here go to the base class. Numbers go through
        /// Parse with the current culture (the filter taps with the invariant one), as ToString
        /// writes them, so text should be read under the same culture it was written in. Bad text throws from the Parse
        /// call and leaves the property unchanged.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // String.Compare with no options is culture-aware but case-sensitive. A name that
            // differs only in case falls through to the base class.
            if(String.Compare(name, "ADCDirect") == 0)
            {
                // Boolean.Parse accepts "True" and "False" in any letter case and with surrounding
                // white space. That covers what bool.ToString writes in ToString. Text such as "1"
                // or "yes" throws FormatException.
                ADCDirect = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "ADCDither") == 0)
            {
                // Enum.Parse is case-sensitive here and also accepts the numeric form of a member,
                // such as "0".
                ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val); 
            }
            else if(String.Compare(name, "AcquisitionPoints") == 0)
            {
                // Int32.Parse throws OverflowException for text beyond the 32-bit range, such as
                // 3000000000, and leaves AcquisitionPoints as it was. The AcquisitionPoints64
                // branch further down uses Int64.Parse and accepts that value.
                AcquisitionPoints = Int32.Parse(val); 
            }
            else if(String.Compare(name, "AcquisitionTime") == 0)
            {
                // Double.Parse uses the current culture and allows thousands separators. Under a
                // culture whose decimal mark is a dot, the text "1,5" written by a comma-decimal
                // culture parses as 15, not 1.5, with no error. Text must be read under the
                // culture it was written in.
                AcquisitionTime = Double.Parse(val); 
            }
            else if(String.Compare(name, "AutoAttenuator") == 0)
            {
                AutoAttenuator = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "CenterFrequency") == 0)
            {
                CenterFrequency = Double.Parse(val); 
            }
            else if(String.Compare(name, "DataFormat") == 0)
            {
                // Enum.Parse with no ignoreCase flag matches member names exactly. A value with no
                // named member, such as 7, is printed by ToString as "7", and Enum.Parse reads
                // that number back unchanged, so undefined enum values survive the text round
                // trip.
                DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val); 
            }
            else if(String.Compare(name, "DataSourceLocation") == 0)
            {
                // An empty value becomes null, matching ToString, which prints null as nothing
                // after the '='.
                if((val == null) || (val.Length == 0))
                {
                    DataSourceLocation = null; 
                }
                else
                {
                    DataSourceLocation = val; 
                }
            }
            else if(String.Compare(name, "DataSourceLocationType") == 0)
            {
                DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val); 
            }
            else if(String.Compare(name, "DataSourceSimulationType") == 0)
            {
                DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val); 
            }
            else if(String.Compare(name, "DCCoupled") == 0)
            {
                DCCoupled = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "ElecAttBypass") == 0)
            {
                ElecAttBypass = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "ElecAttenuation") == 0)
            {
                ElecAttenuation = Double.Parse(val); 
            }
            else if(String.Compare(name, "ExternalAtten") == 0)
            {
                ExternalAtten = Double.Parse(val); 
            }
            else if(String.Compare(name, "FilterShape") == 0)
            {
                FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val); 
            }
            else if(String.Compare(name, "FrameTrigOffsetOnce") == 0)
            {
                FrameTrigOffsetOnce = Double.Parse(val); 
            }
            else if(String.Compare(name, "FrameTriggerPeriod") == 0)
            {
                FrameTriggerPeriod = Double.Parse(val); 
            }
            else if(String.Compare(name, "FrameTriggerSync") == 0)
            {
                FrameTriggerSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val); 
            }
            else if(String.Compare(name, "IFBW") == 0)
            {
                IFBW = Double.Parse(val); 
            }
            else if(String.Compare(name, "IFMixACPFilter") == 0)
            {
                IFMixACPFilter = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "IFWideMax") == 0)
            {
                IFWideMax = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "IFGain") == 0)
            {
                IFGain = Double.Parse(val); 
            }
            else if(String.Compare(name, "IFType") == 0)
            {
                IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val); 
            }
            else if(String.Compare(name, "LOMode") == 0)
            {
                // LOMode is both the property name and its enum type. Inside typeof and the cast
                // it names the type, and on the left of the assignment it names the property. The
                // same pattern holds for several other settings below.
                LOMode = (LOMode)Enum.Parse(typeof(LOMode), val); 
            }
            else if(String.Compare(name, "MechAttenuation") == 0)
            {
                MechAttenuation = Double.Parse(val); 
            }
            else if(String.Compare(name, "PreFilterBW") == 0)
            {
                PreFilterBW = Double.Parse(val); 
            }
            else if(String.Compare(name, "PreFilterEnable") == 0)
            {
                PreFilterEnable = (PreFilterEnable)Enum.Parse(typeof(PreFilterEnable), val); 
            }
            else if(String.Compare(name, "PreAmpMode") == 0)
            {
                PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val); 
            }
            else if(String.Compare(name, "PreSelectorOffset") == 0)
            {
                PreSelectorOffset = Double.Parse(val); 
            }
            else if(String.Compare(name, "RecycleData") == 0)
            {
                RecycleData = (OffLowMedHigh)Enum.Parse(typeof(OffLowMedHigh), val); 
            }
            else if(String.Compare(name, "RFGain") == 0)
            {
                RFGain = Double.Parse(val); 
            }
            else if(String.Compare(name, "SampleTime") == 0)
            {
                SampleTime = Double.Parse(val); 
            }
            else if(String.Compare(name, "SignalInput") == 0)
            {
                SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val); 
            }
            else if(String.Compare(name, "TimeCorrections") == 0)
            {
                TimeCorrections = (OnOff)Enum.Parse(typeof(OnOff), val); 
            }
            else if(String.Compare(name, "TriggerDelay") == 0)
            {
                TriggerDelay = Double.Parse(val); 
            }
            else if(String.Compare(name, "TriggerDelayPoints") == 0)
            {
                TriggerDelayPoints = Int32.Parse(val); 
            }
            else if(String.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {
                TriggerGlitchMaskHigh = Double.Parse(val); 
            }
            else if(String.Compare(name, "TriggerGlitchMaskLow") == 0)
            {
                TriggerGlitchMaskLow = Double.Parse(val); 
            }
            else if(String.Compare(name, "TriggerHoldoff") == 0)
            {
                TriggerHoldoff = Double.Parse(val); 
            }
            else if(String.Compare(name, "TriggerLevel") == 0)
            {
                TriggerLevel = Double.Parse(val); 
            }
            else if(String.Compare(name, "TriggerSlope") == 0)
            {
                TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val); 
            }
            else if(String.Compare(name, "TriggerSource") == 0)
            {
                TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val); 
            }
            else if(String.Compare(name, "TriggerTimeout") == 0)
            {
                TriggerTimeout = Double.Parse(val); 
            }
            else if(String.Compare(name, "Trigger1Output") == 0)
            {
                // Trigger outputs 1 to 4 and the PXI trigger output share the TriggerOutType and
                // TriggerOutPolarity enums. The same member names therefore parse for each of
                // them, and each is set independently.
                Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val); 
            }
            else if(String.Compare(name, "Trigger1OutputPolarity") == 0)
            {
                Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val); 
            }
            else if(String.Compare(name, "Trigger2Output") == 0)
            {
                Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val); 
            }
            else if(String.Compare(name, "Trigger2OutputPolarity") == 0)
            {
                Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val); 
            }
            else if(String.Compare(name, "UsePreSelector") == 0)
            {
                UsePreSelector = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "VideoDecimation") == 0)
            {
                VideoDecimation = Int32.Parse(val); 
            }
            else if(String.Compare(name, "VideoDecimationMode") == 0)
            {
                VideoDecimationMode = (AutoManual)Enum.Parse(typeof(AutoManual), val); 
            }
            else if(String.Compare(name, "FrequencyReferenceSource") == 0)
            {
                FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val); 
            }
            else if(String.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                ExternalReferenceFrequency = Double.Parse(val); 
            }
            else if(String.Compare(name, "IQAccuracyMode") == 0)
            {
                IQAccuracyMode = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
            {
                FrameTrigSyncGlitchMaskHigh = Double.Parse(val); 
            }
            else if(String.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
            {
                FrameTrigSyncGlitchMaskLow = Double.Parse(val); 
            }
            else if(String.Compare(name, "HWAccListIQConfig") == 0)
            {
                // A blank or whitespace-only value sets the array to null. Because Trim is called
                // first, a null value throws instead.
                if(val.Trim() == String.Empty)
                {
                    HWAccListIQConfig = null;
                }
                else
                {
                    // Elements are separated by commas, so an element whose own text contains a
                    // comma cannot round-trip. For example, "a,b,c" gives three elements.
                    String[] b = val.Split(','); 
                    // An existing array of the same length is refilled in place rather than
                    // replaced. Any other holder of that array reference sees the new contents.
                    if((HWAccListIQConfig == null) || (HWAccListIQConfig.Length != b.Length))
                    {
                        HWAccListIQConfig = new HWAccListIQInfo[b.Length]; 
                    }
                    for(int n=0; n<HWAccListIQConfig.Length; n++)
                    {
                        // An empty element, as in "a,,b", becomes a null entry rather than an
                        // error.
                        if((b[n] == null) || (b[n].Length == 0))
                        {
                            HWAccListIQConfig[n] = null;
                        }
                        else
                        {
                            // The entry is a new object filled by its own Parse, so an entry left
                            // over from the reused array is not changed in place.
                            HWAccListIQConfig[n] = new HWAccListIQInfo(); 
                            HWAccListIQConfig[n].Parse(b[n]); 
                        }
                    }
                }
            }
            else if(String.Compare(name, "GateHoldOffMode") == 0)
            {
                GateHoldOffMode = (GateHoldOffMode)Enum.Parse(typeof(GateHoldOffMode), val); 
            }
            else if(String.Compare(name, "GateHoldOff") == 0)
            {
                GateHoldOff = Double.Parse(val); 
            }
            else if(String.Compare(name, "GateRecoveryMode") == 0)
            {
                GateRecoveryMode = (GateRecoveryMode)Enum.Parse(typeof(GateRecoveryMode), val); 
            }
            else if(String.Compare(name, "GateRecovery") == 0)
            {
                GateRecovery = Double.Parse(val); 
            }
            else if(String.Compare(name, "GateDelay") == 0)
            {
                GateDelay = Double.Parse(val); 
            }
            else if(String.Compare(name, "GateDuration") == 0)
            {
                GateDuration = Double.Parse(val); 
            }
            else if(String.Compare(name, "GateLevel") == 0)
            {
                GateLevel = Double.Parse(val); 
            }
            else if(String.Compare(name, "GateMethod") == 0)
            {
                GateMethod = (GateMethod)Enum.Parse(typeof(GateMethod), val); 
            }
            else if(String.Compare(name, "GateSlope") == 0)
            {
                GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val); 
            }
            else if(String.Compare(name, "GateSource") == 0)
            {
                GateSource = (GateSource)Enum.Parse(typeof(GateSource), val); 
            }
            else if(String.Compare(name, "GateType") == 0)
            {
                GateType = (GateType)Enum.Parse(typeof(GateType), val); 
            }
            else if(String.Compare(name, "ChannelFilterAlpha") == 0)
            {
                ChannelFilterAlpha = Double.Parse(val); 
            }
            else if(String.Compare(name, "ChannelFilterBandwidth") == 0)
            {
                ChannelFilterBandwidth = Double.Parse(val); 
            }
            else if(String.Compare(name, "ChannelFilterDelay") == 0)
            {
                ChannelFilterDelay = Double.Parse(val); 
            }
            else if(String.Compare(name, "ChannelFilterTapCount") == 0)
            {
                ChannelFilterTapCount = Int32.Parse(val); 
            }
            else if(String.Compare(name, "ChannelFilterShape") == 0)
            {
                ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), val); 
            }
            else if(String.Compare(name, "ChannelFilterTaps") == 0)
            {
                // Trim only decides the null case. Non-blank text is split as it stands, so " 1,
                // 2" keeps its spaces, which Double.Parse then accepts because its default style
                // allows leading and trailing white space.
                if(val.Trim() == String.Empty)
                {
                    ChannelFilterTaps = null;
                }
                else
                {
                    // Unlike the list above, an empty element here, as in "1,,2" or a trailing
                    // comma, throws FormatException from Double.Parse. The array may already be
                    // partly overwritten at that point.
                    String[] b = val.Split(','); 
                    if((ChannelFilterTaps == null) || (ChannelFilterTaps.Length != b.Length))
                    {
                        // The array is reused only when the new tap count equals the old length.
                        // For example, 256 taps read over a 256-entry array overwrite it in place,
                        // and anyone else holding that array sees the new taps.
                        ChannelFilterTaps = new double[b.Length]; 
                    }
                    for(int n=0; n<ChannelFilterTaps.Length; n++)
                    {
                        ChannelFilterTaps[n] = Double.Parse(b[n], System.Globalization.CultureInfo.InvariantCulture); 
                    }
                }
            }
            else if(String.Compare(name, "ForceFrameTrigSync") == 0)
            {
                ForceFrameTrigSync = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "ResourceHandle") == 0)
            {
                // new Guid(string) accepts the formats that Guid.ToString produces, including the
                // default hyphenated form written by ToString below.
                ResourceHandle = new Guid(val); 
            }
            else if(String.Compare(name, "AuxIFOutType") == 0)
            {
                AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val); 
            }
            else if(String.Compare(name, "ArbIFOutFreq") == 0)
            {
                ArbIFOutFreq = Double.Parse(val); 
            }
            else if(String.Compare(name, "SetupOnly") == 0)
            {
                SetupOnly = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "EnableAuxTriggerDelay") == 0)
            {
                EnableAuxTriggerDelay = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val); 
            }
            else if(String.Compare(name, "LowBandSwitchBypass") == 0)
            {
                LowBandSwitchBypass = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "MechanicalAttenuatorBypass") == 0)
            {
                MechanicalAttenuatorBypass = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "CaptureID") == 0)
            {
                // new Guid throws on an empty or malformed value and leaves CaptureID unchanged.
                // Unlike CaptureName, an empty value here does not mean a default.
                CaptureID = new Guid(val); 
            }
            else if(String.Compare(name, "CaptureName") == 0)
            {
                if((val == null) || (val.Length == 0))
                {
                    CaptureName = null; 
                }
                else
                {
                    CaptureName = val; 
                }
            }
            else if(String.Compare(name, "DeepCapture") == 0)
            {
                DeepCapture = Boolean.Parse(val); 
            }
            else if(String.Compare(name, "ArbitrarySampleRate") == 0)
            {
                ArbitrarySampleRate = Boolean.Parse(val); 
            }

            else if(String.Compare(name, "RelativeWBBurstTrigger") == 0)
            {
                RelativeWBBurstTrigger = Boolean.Parse(val);
            }

            else if(String.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
            {
                RelativeWBBurstTriggerPeakHoldTime = Double.Parse(val);
            }
            else if(String.Compare(name, "YtfLowNoise") == 0)
            {
                YtfLowNoise = Boolean.Parse(val);
            }
            else if(String.Compare(name, "AccumulationMode") == 0)
            {
                AccumulationMode = (AccumulationModeEnum)Enum.Parse(typeof(AccumulationModeEnum), val); 
            }
            else if(String.Compare(name, "AccumulationCount") == 0)
            {
                AccumulationCount = Int32.Parse(val); 
            }
            else if(String.Compare(name, "AccumulationPeriod") == 0)
            {
                AccumulationPeriod = Int32.Parse(val);
            }
            else if(String.Compare(name, "CaptureBitPacking") == 0)
            {
                CaptureBitPacking = (CaptureBitPackingEnum)Enum.Parse(typeof(CaptureBitPackingEnum), val);
            }
            
            else if(String.Compare(name, "GateGlitchMaskHigh") == 0)
            {
                GateGlitchMaskHigh = Double.Parse(val);
            }
            else if(String.Compare(name, "GateGlitchMaskLow") == 0)
            {
                GateGlitchMaskLow = Double.Parse(val);
            }
            else if(String.Compare(name, "UseRFPreselector") == 0)
            {
                UseRFPreselector = Boolean.Parse(val);
            }
            else if(String.Compare(name, "RFPresel_BandLock") == 0)
            {
                RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum),val);
            }
            else if(String.Compare(name, "RFPresel_CalPath") == 0)
            {
                RFPresel_CalPath = (RFPresel_CalPathEnum)Enum.Parse(typeof(RFPresel_CalPathEnum),val);
            }
            else if(String.Compare(name, "RFPresel_FilterTuningFrequency") == 0)
            {
                RFPresel_FilterTuningFrequency = Double.Parse(val);
            }
            else if(String.Compare(name, "RFPresel_DDSFrequency") == 0)
            {
                RFPresel_DDSFrequency = Double.Parse(val);
            }
           else if(String.Compare(name, "MixerSetup") == 0)
            {
               // The text is passed unchanged to MixerSetup.Parse. The '|' and '%' decoding
               // applied to FrequencyMaskTriggerSetup below is not done here.
               MixerSetup = MixerSetup.Parse(val);
            }
            else if(String.Compare(name, "UseExternalSwitchBox") == 0)
            {
                UseExternalSwitchBox = Boolean.Parse(val);
            }
            else if(String.Compare(name, "ExternalRxInSwitch") == 0)
            {
                ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput),val);
            }
            else if(String.Compare(name, "ExternalRxPreampOn") == 0)
            {
                ExternalRxPreampOn = Boolean.Parse(val);
            }
            else if(String.Compare(name, "ExtAmpCorIDs") == 0)
            {
                if(val.Trim() == String.Empty)
                {
                    ExtAmpCorIDs = null;
                }
                else
                {
                    String[] b = val.Split(','); 
                    if((ExtAmpCorIDs == null) || (ExtAmpCorIDs.Length != b.Length))
                    {
                        ExtAmpCorIDs = new String[b.Length]; 
                    }
                    for(int n=0; n<ExtAmpCorIDs.Length; n++)
                    {
                        if((b[n] == null) || (b[n].Length == 0))
                        {
                            ExtAmpCorIDs[n] = null;
                        }
                        else
                        {
                            ExtAmpCorIDs[n] = b[n]; 
                        }
                    }
                }
            }
            else if(String.Compare(name, "ExtendIfFlatness") == 0)
            {
                ExtendIfFlatness = Boolean.Parse(val);
            }
            else if(String.Compare(name, "SyncRoute") == 0)
            {
                SyncRoute = (SyncConfig)Enum.Parse(typeof(SyncConfig),val);
            }
			else if (String.Compare(name, "FrequencyMaskTriggerSetup") == 0)
			{
				// A new setup is built rather than the current one reused, so nested properties
				// missing from the text keep the new object's defaults.
				FrequencyMaskTriggerSetup = new FrequencyMaskTriggerSetup();
				// ToString writes the nested setup as one line by turning "=" into "&", each
				// newline into "|" and "," into "%". For example, "A=1", a newline, then "B=2,3"
				// becomes "A&1|B&2%3". This split reverses the newline step.
				String[] val_tokens = val.Split('|');

				// An empty value, which ToString writes for a null setup, splits into one empty
				// token that does not match. The property then ends up as a new default setup
				// rather than null. A null setup therefore does not survive the text round trip
				// under Equals.
				foreach (String tok in val_tokens)
				{
					// The greedy .+ makes the name run up to the last '&' in the token. For
					// example, "X&Y&1" gives name "X&Y" and value "1".
					System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					System.Text.RegularExpressions.Match ma = rgx.Match(tok);
					// Tokens without '&', such as the empty token after a trailing '|', do not
					// match and are skipped.
					if (ma.Success == true)
					{
						String nameVar = ma.Result("${name}");
						String valueVar = ma.Result("${value}");
						// This reverses the comma encoding. A '%' that was already in a nested
						// value also becomes a comma.
						valueVar = valueVar.Replace("%", ",");
						// Names and values go straight to the nested setup's own
						// ParsePropertyFromString. That method decides what to do with names it
						// does not know, and this loop adds no checks of its own.
						FrequencyMaskTriggerSetup.ParsePropertyFromString(nameVar, valueVar);
					}
				}
			}
            else if(String.Compare(name, "VarPreampGain") == 0)
            {
                VarPreampGain = Double.Parse(val);
            }
            else if(String.Compare(name, "FeElectAttenuation") == 0)
            {
                FeElectAttenuation = Double.Parse(val);
            }
            else if(String.Compare(name, "AutoFeGainMode") == 0)
            {
                AutoFeGainMode = Boolean.Parse(val);
            }
            else if(String.Compare(name, "AutoFeGain") == 0)
            {
                AutoFeGain = Double.Parse(val);
            }
            else if(String.Compare(name, "ExternalRxPreampLevel") == 0)
            {
                ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(ExternalSwitchBoxPreampLevel), val);
            }
			else if (String.Compare(name, "CustomUserPortEnabled") == 0)
			{
				CustomUserPortEnabled = Boolean.Parse(val);
			}
			else if(String.Compare(name, "IOBCustomOutput") == 0)
			{
				IOBCustomOutput = Int32.Parse(val);
			}
			else if (String.Compare(name, "DiagnosticMode") == 0)
			{
				DiagnosticMode = Boolean.Parse(val);
			}
			else if (String.Compare(name, "Transceiver1Mode") == 0)
			{
				Transceiver1Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
			}
			else if (String.Compare(name, "Transceiver2Mode") == 0)
			{
				Transceiver2Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
			}
			else if (String.Compare(name, "UserPort1Direction") == 0)
			{
				UserPort1Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
			}
			else if (String.Compare(name, "UserPort2Direction") == 0)
			{
				UserPort2Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
			}
			else if (String.Compare(name, "LISNType") == 0)
			{
				LISNType = (LISNType)Enum.Parse(typeof(LISNType), val);
			}
			else if (String.Compare(name, "UserPortLine") == 0)
			{
				UserPortLine = (UserPortLine)Enum.Parse(typeof(UserPortLine), val);
			}
			else if (String.Compare(name, "ProtectiveEarthMode") == 0)
			{
				ProtectiveEarthMode = (LISNPEarth)Enum.Parse(typeof(LISNPEarth), val);
			}
			else if (String.Compare(name, "HighPassFilterMode") == 0)
			{
				HighPassFilterMode = Boolean.Parse(val);
			}
			else if (String.Compare(name, "FrontEndSetup") == 0)
			{
				// As with MixerSetup, the encoded text goes straight to Parse without any decoding
				// here.
				FrontEndSetup = IFrontEndSetup.Parse(val);
			}
            else if(String.Compare(name, "SignalPathOptimization") == 0)
            {
                SignalPathOptimization = (SignalPathOptimizationMode)Enum.Parse(typeof(SignalPathOptimizationMode), val);
            }

            else if (String.Compare(name, "Trigger3Output") == 0)
            {
                Trigger3Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (String.Compare(name, "Trigger3OutputPolarity") == 0)
            {
                Trigger3OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "Trigger4Output") == 0)
            {
                Trigger4Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (String.Compare(name, "Trigger4OutputPolarity") == 0)
            {
                Trigger4OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "SyncRouteConnectedModules") == 0)
            {
                if (val.Trim() == String.Empty)
                {
                    SyncRouteConnectedModules = null;
                }
                else
                {
                    String[] b = val.Split(',');
                    if ((SyncRouteConnectedModules == null) || (SyncRouteConnectedModules.Length != b.Length))
                    {
                        // A new array is allocated only when the length changes. A reused array
                        // keeps its old reference, as with the other lists above.
                        SyncRouteConnectedModules = new Int32[b.Length];
                    }
                    for (int n = 0; n < SyncRouteConnectedModules.Length; n++)
                    {
                        // Int32.Parse throws on an empty element, so "1,,2" or a trailing comma
                        // fails here. When the length changed, the property already holds the new,
                        // partly filled array at that point.
                        SyncRouteConnectedModules[n] = Int32.Parse(b[n]);
                    }
                }
            }
            else if (String.Compare(name, "TriggerTimeQualificationCriterion") == 0)
            {
                TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)Enum.Parse(typeof(TriggerTimeQualificationCriteria), val);
            }
            else if (String.Compare(name, "TriggerTimeQualifyDuration1") == 0)
            {
                TriggerTimeQualifyDuration1 = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerTimeQualifyDuration2") == 0)
            {
                TriggerTimeQualifyDuration2 = Double.Parse(val);
            }
            else if (String.Compare(name, "ChannelFilterMode") == 0)
            {
                ChannelFilterMode = (ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode), val);
            }

            else if(String.Compare(name, "IFGainOffset") == 0)
            {
                IFGainOffset = Int32.Parse(val);
            }
            else if(String.Compare(name, "PxiTriggerOutputIndex") == 0)
            {
                PxiTriggerOutputIndex = Int32.Parse(val);
            }
            else if(String.Compare(name, "PxiTriggerOutput") == 0)
            {
                PxiTriggerOutput = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if(String.Compare(name, "PxiTriggerOutputPolarity") == 0)
            {
                PxiTriggerOutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "SegmentedCapture") == 0)
            {
                SegmentedCapture = Boolean.Parse(val);
            }
            else if (String.Compare(name, "SegmentCount") == 0)
            {
                SegmentCount = Int32.Parse(val);
            }
            else if (String.Compare(name, "SegmentPreTrigger") == 0)
            {
                SegmentPreTrigger = Double.Parse(val);
            }
            else if (String.Compare(name, "SegmentPreTriggerPoints") == 0)
            {
                SegmentPreTriggerPoints = Int32.Parse(val);
            }
            else if (String.Compare(name, "SegmentPostTrigger") == 0)
            {
                SegmentPostTrigger = Double.Parse(val);
            }
            else if (String.Compare(name, "SegmentPostTriggerPoints") == 0)
            {
                SegmentPostTriggerPoints = Int32.Parse(val);
            }
            else if (String.Compare(name, "FixedSegmentLength") == 0)
            {
                FixedSegmentLength = Boolean.Parse(val);
            }
            else if (String.Compare(name, "FastSegmentRearm") == 0)
            {
                FastSegmentRearm = Boolean.Parse(val);
            }
            else if (String.Compare(name, "SegmentTrigger") == 0)
            {
                // SegmentTrigger reuses the TriggerSource enum, so it accepts the same member
                // names as TriggerSource and is parsed, printed and compared the same way.
                SegmentTrigger = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (String.Compare(name, "SegmentTriggerLevel") == 0)
            {
                SegmentTriggerLevel = Double.Parse(val);
            }
            else if (String.Compare(name, "SegmentTriggerSlope") == 0)
            {
                SegmentTriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (String.Compare(name, "SegmentLength") == 0)
            {
                SegmentLength = Double.Parse(val);
            }
            else if (String.Compare(name, "SegmentLengthPoints") == 0)
            {
                SegmentLengthPoints = Int32.Parse(val);
            }
            else if (String.Compare(name, "ImageProtect") == 0)
            {
                ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode),val);
            }
            else if(String.Compare(name, "SecondInputAttenuation") == 0)
            {
                SecondInputAttenuation = Double.Parse(val);
            }
            else if (String.Compare(name, "SyncRouteGroup") == 0)
            {
                SyncRouteGroup = (SyncRouteGroup)Enum.Parse(typeof(SyncRouteGroup),val);
            }
            else if(String.Compare(name, "LoDithering") == 0)
            {
                LoDithering = Boolean.Parse(val);
            }
            else if(String.Compare(name, "ImageShiftType") == 0)
            {
                ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
            }
            else if(String.Compare(name, "ImageShiftCustom") == 0)
            {
                ImageShiftCustom = Double.Parse(val);
            }
            else if((String.Compare(name, "SegmentTimeout") == 0))
            {
                SegmentTimeout = Double.Parse(val);
            }
            else if(String.Compare(name, "SoftwareFilterSelect") == 0)
            {
                SoftwareFilterSelect = (SoftwareFirFilterType)Enum.Parse(typeof(SoftwareFirFilterType), val);
            }
            else if(String.Compare(name, "TRPortPathSelect") == 0)
            {
                TRPortPathSelect = (TRPortPathSelection)Enum.Parse(typeof(TRPortPathSelection), val);
            }
            else if(String.Compare(name, "DodgeSpurs") == 0)
            {
                DodgeSpurs = Boolean.Parse(val);
            }
            else if((String.Compare(name, "SegmentTriggerHysteresis") == 0))
            {
                SegmentTriggerHysteresis = Double.Parse(val);
            }
            else if (String.Compare(name, "RFPresel_Filter_Selection") == 0)
            {
                RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val);
            }
            else if (String.Compare(name, "AcquisitionPoints64") == 0)
            {
                // Int64.Parse takes the full 64-bit range, such as 5000000000, which the 32-bit
                // AcquisitionPoints cannot hold. It uses the current culture, like the other
                // number parses.
                AcquisitionPoints64 = Int64.Parse(val);
            }
            else if (String.Compare(name, "UsePortInSharedMemoryMap") == 0)
            {
                UsePortInSharedMemoryMap = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ExternalCombCalibrationCorrections") == 0)
            {
                if (val.Trim() == String.Empty)
                {
                    ExternalCombCalibrationCorrections = null;
                }
                else
                {
                    String[] b = val.Split(',');
                    if ((ExternalCombCalibrationCorrections == null) || (ExternalCombCalibrationCorrections.Length != b.Length))
                    {
                        ExternalCombCalibrationCorrections = new Guid[b.Length];
                    }
                    for (int n = 0; n < ExternalCombCalibrationCorrections.Length; n++)
                    {
                        // Guid.Parse throws on an empty element, so "a,,b" or a trailing comma
                        // fails here.
                        ExternalCombCalibrationCorrections[n] = Guid.Parse(b[n]);
                    }
                }
            }
            else
                base.ParsePropertyFromString(name, val);
        }
        /// <summary>
        /// Writes one "Name=value" line per property, using the same names ParsePropertyFromString
        /// accepts, so each line can be parsed back. Base-class properties, AnalogMuxControl and
        /// RfLNA are not written. Numbers use the current culture, the filter taps the invariant one.
        /// </summary>
        public override String ToString()
        {
            // AppendLine ends each line with Environment.NewLine, the same sequence that the
            // nested-object encodings below replace with '|'. A nested setup's own lines therefore
            // cannot be confused with this method's lines.
            System.Text.StringBuilder b = new System.Text.StringBuilder();

            b.AppendLine("ADCDirect=" + ADCDirect.ToString()); 
            b.AppendLine("ADCDither=" + ADCDither.ToString()); 
            b.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString()); 
            // Doubles use the current culture's default format. Under a comma-decimal culture, an
            // AcquisitionTime of 0.5 prints as "0,5". That is harmless for single values because
            // only lists are split on commas, which is why the tap list alone uses the invariant
            // culture.
            b.AppendLine("AcquisitionTime=" + AcquisitionTime.ToString()); 
            b.AppendLine("AutoAttenuator=" + AutoAttenuator.ToString()); 
            b.AppendLine("CenterFrequency=" + CenterFrequency.ToString()); 
            b.AppendLine("DataFormat=" + DataFormat.ToString()); 
            // Null prints as an empty value, the same as the empty string. Parsing turns both into
            // null.
            if(DataSourceLocation == null)
            {
                b.AppendLine("DataSourceLocation="); 
            }
            else
            {
                b.AppendLine("DataSourceLocation=" + DataSourceLocation.ToString()); 
            }
            b.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString()); 
            b.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString()); 
            b.AppendLine("DCCoupled=" + DCCoupled.ToString()); 
            b.AppendLine("ElecAttBypass=" + ElecAttBypass.ToString()); 
            b.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString()); 
            b.AppendLine("ExternalAtten=" + ExternalAtten.ToString()); 
            b.AppendLine("FilterShape=" + FilterShape.ToString()); 
            b.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce.ToString()); 
            b.AppendLine("FrameTriggerPeriod=" + FrameTriggerPeriod.ToString()); 
            b.AppendLine("FrameTriggerSync=" + FrameTriggerSync.ToString()); 
            b.AppendLine("IFBW=" + IFBW.ToString()); 
            b.AppendLine("IFMixACPFilter=" + IFMixACPFilter.ToString()); 
            b.AppendLine("IFWideMax=" + IFWideMax.ToString()); 
            b.AppendLine("IFGain=" + IFGain.ToString()); 
            b.AppendLine("IFType=" + IFType.ToString()); 
            b.AppendLine("LOMode=" + LOMode.ToString()); 
            b.AppendLine("MechAttenuation=" + MechAttenuation.ToString()); 
            b.AppendLine("PreFilterBW=" + PreFilterBW.ToString()); 
            b.AppendLine("PreFilterEnable=" + PreFilterEnable.ToString()); 
            b.AppendLine("PreAmpMode=" + PreAmpMode.ToString()); 
            b.AppendLine("PreSelectorOffset=" + PreSelectorOffset.ToString()); 
            b.AppendLine("RecycleData=" + RecycleData.ToString()); 
            b.AppendLine("RFGain=" + RFGain.ToString()); 
            b.AppendLine("SampleTime=" + SampleTime.ToString()); 
            b.AppendLine("SignalInput=" + SignalInput.ToString()); 
            b.AppendLine("TimeCorrections=" + TimeCorrections.ToString()); 
            b.AppendLine("TriggerDelay=" + TriggerDelay.ToString()); 
            b.AppendLine("TriggerDelayPoints=" + TriggerDelayPoints.ToString()); 
            b.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString()); 
            b.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString()); 
            b.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString()); 
            b.AppendLine("TriggerLevel=" + TriggerLevel.ToString()); 
            b.AppendLine("TriggerSlope=" + TriggerSlope.ToString()); 
            b.AppendLine("TriggerSource=" + TriggerSource.ToString()); 
            b.AppendLine("TriggerTimeout=" + TriggerTimeout.ToString()); 
            b.AppendLine("Trigger1Output=" + Trigger1Output.ToString()); 
            b.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString()); 
            b.AppendLine("Trigger2Output=" + Trigger2Output.ToString()); 
            b.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString()); 
            b.AppendLine("UsePreSelector=" + UsePreSelector.ToString()); 
            b.AppendLine("VideoDecimation=" + VideoDecimation.ToString()); 
            b.AppendLine("VideoDecimationMode=" + VideoDecimationMode.ToString()); 
            b.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString()); 
            b.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString()); 
            b.AppendLine("IQAccuracyMode=" + IQAccuracyMode.ToString()); 
            b.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString()); 
            b.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString()); 
            // A null list and an empty list both produce "HWAccListIQConfig=" with nothing after
            // it, and the parser reads that as null. The empty-array fallback from loading
            // therefore turns into null after a text round trip.
            if(HWAccListIQConfig == null)
            {
                b.AppendLine("HWAccListIQConfig="); 
            }
            else
            {
                // Append, not AppendLine, so every element stays on this property's single line.
                b.Append("HWAccListIQConfig=");
                for(int n=0; n<HWAccListIQConfig.Length; n++)
                {
                    // Commas go between elements only, so three elements give "x,y,z" with no
                    // trailing comma.
                    b.Append((n>0?",":"") + (HWAccListIQConfig[n] == null ? "" : HWAccListIQConfig[n].ToString())); 
                }
                // Ends the line opened by the Append above.
                b.AppendLine("");
            }
            b.AppendLine("GateHoldOffMode=" + GateHoldOffMode.ToString()); 
            b.AppendLine("GateHoldOff=" + GateHoldOff.ToString()); 
            b.AppendLine("GateRecoveryMode=" + GateRecoveryMode.ToString()); 
            b.AppendLine("GateRecovery=" + GateRecovery.ToString()); 
            b.AppendLine("GateDelay=" + GateDelay.ToString()); 
            b.AppendLine("GateDuration=" + GateDuration.ToString()); 
            b.AppendLine("GateLevel=" + GateLevel.ToString()); 
            b.AppendLine("GateMethod=" + GateMethod.ToString()); 
            b.AppendLine("GateSlope=" + GateSlope.ToString()); 
            b.AppendLine("GateSource=" + GateSource.ToString()); 
            b.AppendLine("GateType=" + GateType.ToString()); 
            b.AppendLine("ChannelFilterAlpha=" + ChannelFilterAlpha.ToString()); 
            b.AppendLine("ChannelFilterBandwidth=" + ChannelFilterBandwidth.ToString()); 
            b.AppendLine("ChannelFilterDelay=" + ChannelFilterDelay.ToString()); 
            b.AppendLine("ChannelFilterTapCount=" + ChannelFilterTapCount.ToString()); 
            b.AppendLine("ChannelFilterShape=" + ChannelFilterShape.ToString()); 
            if(ChannelFilterTaps == null)
            {
                b.AppendLine("ChannelFilterTaps="); 
            }
            else
            {
                b.Append("ChannelFilterTaps=");
                for(int n=0; n<ChannelFilterTaps.Length; n++)
                {
                    // The invariant culture writes every tap with a dot, for example 0.25 and
                    // -1E-05. The comma between taps is then the only comma on the line, and the
                    // parser's split finds exactly one element per tap.
                    b.Append((n>0?",":"") + ChannelFilterTaps[n].ToString(System.Globalization.CultureInfo.InvariantCulture)); 
                }
                b.AppendLine("");
            }
            b.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync.ToString()); 
            b.AppendLine("ResourceHandle=" + ResourceHandle.ToString()); 
            b.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString()); 
            b.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString()); 
            b.AppendLine("SetupOnly=" + SetupOnly.ToString()); 
            b.AppendLine("EnableAuxTriggerDelay=" + EnableAuxTriggerDelay.ToString()); 
            b.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString()); 
            b.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString()); 
            b.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString()); 
            b.AppendLine("CaptureID=" + CaptureID.ToString()); 
            if(CaptureName == null)
            {
                b.AppendLine("CaptureName="); 
            }
            else
            {
                b.AppendLine("CaptureName=" + CaptureName.ToString()); 
            }
            b.AppendLine("DeepCapture=" + DeepCapture.ToString()); 
            b.AppendLine("ArbitrarySampleRate=" + ArbitrarySampleRate.ToString()); 
            b.AppendLine("RelativeWBBurstTrigger=" + RelativeWBBurstTrigger.ToString());
            b.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + RelativeWBBurstTriggerPeakHoldTime.ToString());
            b.AppendLine("YtfLowNoise=" + YtfLowNoise.ToString());
            b.AppendLine("AccumulationMode=" + AccumulationMode.ToString()); 
            b.AppendLine("AccumulationCount=" + AccumulationCount.ToString());
            b.AppendLine("AccumulationPeriod=" + AccumulationPeriod.ToString());
            b.AppendLine("CaptureBitPacking=" + CaptureBitPacking.ToString());
            b.AppendLine("GateGlitchMaskHigh=" + GateGlitchMaskHigh.ToString());
            b.AppendLine("GateGlitchMaskLow=" + GateGlitchMaskLow.ToString());

            b.AppendLine("UseRFPreselector=" + UseRFPreselector.ToString());
            b.AppendLine("RFPresel_BandLock=" + RFPresel_BandLock.ToString());
            b.AppendLine("RFPresel_CalPath=" + RFPresel_CalPath.ToString());
            b.AppendLine("RFPresel_FilterTuningFrequency=" + RFPresel_FilterTuningFrequency.ToString());
            b.AppendLine("RFPresel_DDSFrequency=" + RFPresel_DDSFrequency.ToString());

            // The nested object's text is encoded so that it fits on one line: "=" becomes "&",
            // each newline becomes "|" and "," becomes "%". Its own lines end with a newline, so
            // the encoded text ends in '|'.
            if (MixerSetup == null)
                b.AppendLine("MixerSetup=");
            else
                b.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(System.Environment.NewLine, "|").Replace(",", "%")); 
            b.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
            
            b.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch.ToString());
            b.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn.ToString());
            if(ExtAmpCorIDs == null)
            {
                b.AppendLine("ExtAmpCorIDs="); 
            }
            else
            {
                b.Append("ExtAmpCorIDs=");
                for(int n=0; n<ExtAmpCorIDs.Length; n++)
                {
                    // A null entry concatenates as nothing, so {"a", null, "b"} prints as "a,,b".
                    // ParsePropertyFromString turns that empty slot back into null.
                    b.Append((n>0?",":"") + ExtAmpCorIDs[n]); 
                }
                b.AppendLine("");
            }
            b.AppendLine("ExtendIfFlatness=" + ExtendIfFlatness.ToString());

            b.AppendLine("SyncRoute="+SyncRoute.ToString());

			// The same encoding as MixerSetup. ParsePropertyFromString reverses it for this
			// property by splitting on '|' and turning '%' back into ','.
			if (FrequencyMaskTriggerSetup == null)
				b.AppendLine("FrequencyMaskTriggerSetup=");
			else
				b.AppendLine("FrequencyMaskTriggerSetup=" + FrequencyMaskTriggerSetup.ToString().Replace("=", "&").Replace(System.Environment.NewLine, "|").Replace(",", "%"));

            b.AppendLine("VarPreampGain=" + VarPreampGain.ToString());
            b.AppendLine("FeElectAttenuation=" + FeElectAttenuation.ToString());
            b.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
            b.AppendLine("AutoFeGain=" + AutoFeGain.ToString());
            b.AppendLine("ExternalRxPreampLevel=" + ExternalRxPreampLevel.ToString());
            b.AppendLine("CustomUserPortEnabled="+CustomUserPortEnabled.ToString());
            b.AppendLine("IOBCustomOutput="+IOBCustomOutput.ToString());
            b.AppendLine("DiagnosticMode="+DiagnosticMode.ToString());
            b.AppendLine("Transceiver1Mode="+Transceiver1Mode.ToString());
            b.AppendLine("Transceiver2Mode="+Transceiver2Mode.ToString());
            b.AppendLine("UserPort1Direction="+UserPort1Direction.ToString());
            b.AppendLine("UserPort2Direction="+UserPort2Direction.ToString());
            b.AppendLine("LISNType="+LISNType.ToString());
            b.AppendLine("UserPortLine="+UserPortLine.ToString());
            b.AppendLine("ProtectiveEarthMode="+ProtectiveEarthMode.ToString());
            b.AppendLine("HighPassFilterMode="+HighPassFilterMode.ToString());
			// The same one-line encoding. ParsePropertyFromString passes the text straight to the
			// setup's own Parse.
			if (FrontEndSetup == null)
				b.AppendLine("FrontEndSetup=");
			else
				b.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(System.Environment.NewLine, "|").Replace(",", "%"));
            b.AppendLine("SignalPathOptimization=" + SignalPathOptimization.ToString());

            b.AppendLine("Trigger3Output=" + Trigger3Output.ToString());
            b.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity.ToString());
            b.AppendLine("Trigger4Output=" + Trigger4Output.ToString());
            b.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity.ToString());
            if (SyncRouteConnectedModules == null)
            {
                b.AppendLine("SyncRouteConnectedModules=");
            }
            else
            {
                b.Append("SyncRouteConnectedModules=");
                for (int n = 0; n < SyncRouteConnectedModules.Length; n++)
                {
                    b.Append((n > 0 ? "," : "") + SyncRouteConnectedModules[n].ToString());
                }
                b.AppendLine("");
            }
            b.AppendLine("TriggerTimeQualificationCriterion=" + TriggerTimeQualificationCriterion.ToString());
            b.AppendLine("TriggerTimeQualifyDuration1=" + TriggerTimeQualifyDuration1.ToString());
            b.AppendLine("TriggerTimeQualifyDuration2=" + TriggerTimeQualifyDuration2.ToString());
            b.AppendLine("ChannelFilterMode=" + ChannelFilterMode.ToString());
            
            b.AppendLine("IFGainOffset=" + IFGainOffset.ToString());
            b.AppendLine("PxiTriggerOutputIndex=" + PxiTriggerOutputIndex.ToString());
            b.AppendLine("PxiTriggerOutput=" + PxiTriggerOutput.ToString());
            b.AppendLine("PxiTriggerOutputPolarity=" + PxiTriggerOutputPolarity.ToString());

            b.AppendLine("SegmentedCapture=" + SegmentedCapture.ToString());
            b.AppendLine("SegmentCount=" + SegmentCount.ToString());
            b.AppendLine("SegmentPreTrigger=" + SegmentPreTrigger.ToString());
            b.AppendLine("SegmentPreTriggerPoints=" + SegmentPreTriggerPoints.ToString());
            b.AppendLine("SegmentPostTrigger=" + SegmentPostTrigger.ToString());
            b.AppendLine("SegmentPostTriggerPoints=" + SegmentPostTriggerPoints.ToString());
            b.AppendLine("FixedSegmentLength=" + FixedSegmentLength.ToString());
            b.AppendLine("FastSegmentRearm=" + FastSegmentRearm.ToString());
            b.AppendLine("SegmentTrigger=" + SegmentTrigger.ToString());
            b.AppendLine("SegmentTriggerLevel=" + SegmentTriggerLevel.ToString());
            b.AppendLine("SegmentTriggerSlope=" + SegmentTriggerSlope.ToString());
            b.AppendLine("SegmentLength=" + SegmentLength.ToString());
            b.AppendLine("SegmentLengthPoints=" + SegmentLengthPoints.ToString());
            b.AppendLine("ImageProtect=" + ImageProtect.ToString());
            b.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation.ToString());
            b.AppendLine("SyncRouteGroup=" + SyncRouteGroup.ToString());

            b.AppendLine("LoDithering=" + LoDithering.ToString());
            b.AppendLine("ImageShiftType=" + ImageShiftType.ToString());
            b.AppendLine("ImageShiftCustom=" + ImageShiftCustom.ToString());
            b.AppendLine("SegmentTimeout="+SegmentTimeout.ToString());

            b.AppendLine("SoftwareFilterSelect="+SoftwareFilterSelect.ToString());
            b.AppendLine("TRPortPathSelect="+TRPortPathSelect.ToString());
            b.AppendLine("DodgeSpurs=" + DodgeSpurs.ToString());
            b.AppendLine("SegmentTriggerHysteresis=" + SegmentTriggerHysteresis.ToString());
            b.AppendLine("RFPresel_Filter_Selection=" + RFPresel_Filter_Selection.ToString());
            b.AppendLine("AcquisitionPoints64=" + AcquisitionPoints64.ToString());
            b.AppendLine("UsePortInSharedMemoryMap=" + UsePortInSharedMemoryMap.ToString());
            if (ExternalCombCalibrationCorrections == null)
            {
                b.AppendLine("ExternalCombCalibrationCorrections=");
            }
            else
            {
                b.Append("ExternalCombCalibrationCorrections=");
                for (int n = 0; n < ExternalCombCalibrationCorrections.Length; n++)
                {
                    // Each Guid prints in the default hyphenated form, which Guid.Parse in
                    // ParsePropertyFromString reads back. The element form has no null case
                    // because Guid is a value type.
                    b.Append((n > 0 ? "," : "") + ExternalCombCalibrationCorrections[n].ToString());
                }
                b.AppendLine("");
            }
            // The last setting's line also ends with a newline, so the text ends in one. Only this
            // class's settings appear, so passing every line back through ParsePropertyFromString
            // restores only them.
            return b.ToString();
        }
	
        /// <summary>
        /// Starts from a shallow copy of every field, then gives the copy its own arrays and its
        /// own clones of the nested objects listed below. HardbopControl is not re-cloned, so the
        /// copy shares that object with the source, and a change made through one is seen through
        /// the other.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone also copies base-class fields; the marker fields are repointed below.
            IQPairsParameters b = (IQPairsParameters)base.MemberwiseClone();

            // Assigned through the virtual setter, so a subclass that overrides the setter sees
            // this assignment too. string.Clone returns the same instance, so source and copy
            // share the string, which cannot be changed in place.
            if(DataSourceLocation != null)
                b.DataSourceLocation = (string)DataSourceLocation.Clone();
            // Each element gets its own clone, so changing an entry in the copy leaves the source
            // unchanged.
            if(HWAccListIQConfig != null)
            {
                b.HWAccListIQConfig = new HWAccListIQInfo[HWAccListIQConfig.Length];
                for(int n=0; n<HWAccListIQConfig.Length; n++)
                {
                    b.HWAccListIQConfig[n] = HWAccListIQConfig[n] == null ? null : (HWAccListIQInfo)HWAccListIQConfig[n].Clone();
                }
            }
            if(ChannelFilterTaps != null)
            {
                b.ChannelFilterTaps = new double[ChannelFilterTaps.Length]; 
                // Array.Copy is enough for double, int and Guid arrays, because the elements are
                // values rather than references.
                Array.Copy(ChannelFilterTaps, b.ChannelFilterTaps, ChannelFilterTaps.Length); 
            }
            if(CaptureName != null)
                b.CaptureName = (string)CaptureName.Clone();
            // Nested setups with their own Clone are cloned so that edits to the copy do not reach
            // the source.
            if(DataMarshallingObject != null)
                b.DataMarshallingObject = (DataMarshallingObject)DataMarshallingObject.Clone();
            if (MixerSetup != null)
                b.MixerSetup = (MixerSetup)MixerSetup.Clone();
            // The is test also handles null. A null setup is not ICloneable, so the copy keeps the
            // null it got from MemberwiseClone. A setup whose class is not cloneable stays shared
            // between source and copy.
            if (FrontEndSetup is ICloneable)
                b.FrontEndSetup = (IFrontEndSetup)((ICloneable)FrontEndSetup).Clone();
            if(ExtAmpCorIDs != null)
            {
                b.ExtAmpCorIDs = new String[ExtAmpCorIDs.Length];
                for(int n=0; n<ExtAmpCorIDs.Length; n++)
                {
                    b.ExtAmpCorIDs[n] = ExtAmpCorIDs[n] == null ? null : (string)ExtAmpCorIDs[n].Clone();
                }
            }
            if (FrequencyMaskTriggerSetup != null)
                b.FrequencyMaskTriggerSetup = (FrequencyMaskTriggerSetup)FrequencyMaskTriggerSetup.Clone();

            if (SyncRouteConnectedModules != null)
            {
                b.SyncRouteConnectedModules = new Int32[SyncRouteConnectedModules.Length];
                Array.Copy(SyncRouteConnectedModules, b.SyncRouteConnectedModules, SyncRouteConnectedModules.Length);
            }
            if (ExternalCombCalibrationCorrections != null)
            {
                b.ExternalCombCalibrationCorrections = new Guid[ExternalCombCalibrationCorrections.Length];
                Array.Copy(ExternalCombCalibrationCorrections, b.ExternalCombCalibrationCorrections, ExternalCombCalibrationCorrections.Length);
            }
            // The copy's marker fields refer to the copy; an absent group stays null.
            b.m_IQPairsParams = b;
            // Without this, the copy's markers would still point at the source. Code that reached
            // a group through a marker, such as clone.IQPairsParams5, would then read and write
            // the source's settings rather than the copy's.
            b.m_IQPairsParams1 = m_IQPairsParams1 == null ? null : b;
            b.m_IQPairsParams2 = m_IQPairsParams2 == null ? null : b;
            b.m_IQPairsParams3 = m_IQPairsParams3 == null ? null : b;
            b.m_IQPairsParams4 = m_IQPairsParams4 == null ? null : b;
            b.m_IQPairsParams5 = m_IQPairsParams5 == null ? null : b;
            b.m_IQPairsParams6 = m_IQPairsParams6 == null ? null : b;
            b.m_IQPairsParams7 = m_IQPairsParams7 == null ? null : b;
            b.m_IQPairsParams8 = m_IQPairsParams8 == null ? null : b;
            b.m_IQPairsParams9 = m_IQPairsParams9 == null ? null : b;
            b.m_IQPairsParams10 = m_IQPairsParams10 == null ? null : b;
            b.m_IQPairsParams11 = m_IQPairsParams11 == null ? null : b;
            b.m_IQPairsParams12 = m_IQPairsParams12 == null ? null : b;
            b.m_IQPairsParams13 = m_IQPairsParams13 == null ? null : b;
            b.m_IQPairsParams14 = m_IQPairsParams14 == null ? null : b;
            b.m_IQPairsParams15 = m_IQPairsParams15 == null ? null : b;
            b.m_IQPairsParams16 = m_IQPairsParams16 == null ? null : b;
            b.m_IQPairsParams17 = m_IQPairsParams17 == null ? null : b;
            b.m_IQPairsParams18 = m_IQPairsParams18 == null ? null : b;
            b.m_IQPairsParams19 = m_IQPairsParams19 == null ? null : b;
            b.m_IQPairsParams20 = m_IQPairsParams20 == null ? null : b;
            b.m_IQPairsParams21 = m_IQPairsParams21 == null ? null : b;
            b.m_IQPairsParams22 = m_IQPairsParams22 == null ? null : b;
            b.m_IQPairsParams23 = m_IQPairsParams23 == null ? null : b;
            b.m_IQPairsParams24 = m_IQPairsParams24 == null ? null : b;
            b.m_IQPairsParams25 = m_IQPairsParams25 == null ? null : b;
            b.m_IQPairsParams26 = m_IQPairsParams26 == null ? null : b;
            b.m_IQPairsParams27 = m_IQPairsParams27 == null ? null : b;
            return b;
        }

        /// <summary>
        /// New instances mark every group as present, so the IQPairsParamsN properties are all
        /// non-null. Fields keep their language defaults: zero numbers, false flags, the zero
        /// member of each enum and null arrays, strings and nested objects. These differ from the
        /// fallbacks the deserialization constructor uses for missing groups.
        /// </summary>
        public IQPairsParameters()
        {
            // The markers point at this instance itself, so callers reach each group's interface
            // through the same object.
            m_IQPairsParams = this;
            // Every marker from 1 to 27 is set, so a new instance reports every group as present,
            // even though its values are field defaults rather than saved data or load fallbacks.
            m_IQPairsParams1 = this;
            m_IQPairsParams2 = this;
            m_IQPairsParams3 = this;
            m_IQPairsParams4 = this;
            m_IQPairsParams5 = this;
            m_IQPairsParams6 = this;
            m_IQPairsParams7 = this;
            m_IQPairsParams8 = this;
            m_IQPairsParams9 = this;
            m_IQPairsParams10 = this;
            m_IQPairsParams11 = this;
            m_IQPairsParams12 = this;
            m_IQPairsParams13 = this;
            m_IQPairsParams14 = this;
            m_IQPairsParams15 = this;
            m_IQPairsParams16 = this;
            m_IQPairsParams17 = this;
            m_IQPairsParams18 = this;
            m_IQPairsParams19 = this;
            m_IQPairsParams20 = this;
            m_IQPairsParams21 = this;
            m_IQPairsParams22 = this;
            m_IQPairsParams23 = this;
            m_IQPairsParams24 = this;
            m_IQPairsParams25 = this;
            m_IQPairsParams26 = this;
            m_IQPairsParams27 = this;
        }

        /// <summary>
        /// Deserialization constructor. Saved data from older builds may lack later groups, so
        /// every group after the first is read inside its own try. If a key is missing or has the
        /// wrong type, that group's marker is set to null and the catch supplies fallback values.
        /// These fallbacks are not the same as the zero values the parameterless constructor
        /// leaves, so loaded old data and a new instance can differ. The keys and group boundaries
        /// must match GetObjectData exactly.
        /// </summary>
        public IQPairsParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The first group is read with no try around it. If any of these keys is missing, the
            // exception propagates and no instance is built, so these keys are mandatory in all
            // saved data.
            m_ADCDirect = (bool)info.GetValue(SerialPrefix + "m_ADCDirect", typeof(bool));
            m_ADCDither = (ADCDitherMode)info.GetValue(SerialPrefix + "m_ADCDither", typeof(ADCDitherMode));
            m_AcquisitionPoints = (int)info.GetValue(SerialPrefix + "m_AcquisitionPoints", typeof(int));
            m_AcquisitionTime = (double)info.GetValue(SerialPrefix + "m_AcquisitionTime", typeof(double));
            m_AutoAttenuator = (bool)info.GetValue(SerialPrefix + "m_AutoAttenuator", typeof(bool));
            m_CenterFrequency = (double)info.GetValue(SerialPrefix + "m_CenterFrequency", typeof(double));
            m_DataFormat = (DataFormat)info.GetValue(SerialPrefix + "m_DataFormat", typeof(DataFormat));
            // GetValue with typeof(string) returns null when null was saved, so a null location
            // loads back as null. Only a missing key makes this mandatory block fail.
            m_DataSourceLocation = (string)info.GetValue(SerialPrefix + "m_DataSourceLocation", typeof(string));
            m_DataSourceLocationType = (DataSource.LocationType)info.GetValue(SerialPrefix + "m_DataSourceLocationType", typeof(DataSource.LocationType));
            m_DataSourceSimulationType = (DataSource.SimulationType)info.GetValue(SerialPrefix + "m_DataSourceSimulationType", typeof(DataSource.SimulationType));
            m_DCCoupled = (bool)info.GetValue(SerialPrefix + "m_DCCoupled", typeof(bool));
            m_ElecAttBypass = (bool)info.GetValue(SerialPrefix + "m_ElecAttBypass", typeof(bool));
            m_ElecAttenuation = (double)info.GetValue(SerialPrefix + "m_ElecAttenuation", typeof(double));
            m_ExternalAtten = (double)info.GetValue(SerialPrefix + "m_ExternalAtten", typeof(double));
            m_FilterShape = (RBWType)info.GetValue(SerialPrefix + "m_FilterShape", typeof(RBWType));
            m_FrameTrigOffsetOnce = (double)info.GetValue(SerialPrefix + "m_FrameTrigOffsetOnce", typeof(double));
            m_FrameTriggerPeriod = (double)info.GetValue(SerialPrefix + "m_FrameTriggerPeriod", typeof(double));
            m_FrameTriggerSync = (PeriodTrigSyncSource)info.GetValue(SerialPrefix + "m_FrameTriggerSync", typeof(PeriodTrigSyncSource));
            m_IFBW = (double)info.GetValue(SerialPrefix + "m_IFBW", typeof(double));
            m_IFMixACPFilter = (bool)info.GetValue(SerialPrefix + "m_IFMixACPFilter", typeof(bool));
            m_IFWideMax = (bool)info.GetValue(SerialPrefix + "m_IFWideMax", typeof(bool));
            m_IFGain = (double)info.GetValue(SerialPrefix + "m_IFGain", typeof(double));
            m_IFType = (IFTypes)info.GetValue(SerialPrefix + "m_IFType", typeof(IFTypes));
            m_LOMode = (LOMode)info.GetValue(SerialPrefix + "m_LOMode", typeof(LOMode));
            m_MechAttenuation = (double)info.GetValue(SerialPrefix + "m_MechAttenuation", typeof(double));
            m_PreFilterBW = (double)info.GetValue(SerialPrefix + "m_PreFilterBW", typeof(double));
            m_PreFilterEnable = (PreFilterEnable)info.GetValue(SerialPrefix + "m_PreFilterEnable", typeof(PreFilterEnable));
            m_PreAmpMode = (PreAmpMode)info.GetValue(SerialPrefix + "m_PreAmpMode", typeof(PreAmpMode));
            m_PreSelectorOffset = (double)info.GetValue(SerialPrefix + "m_PreSelectorOffset", typeof(double));
            m_RecycleData = (OffLowMedHigh)info.GetValue(SerialPrefix + "m_RecycleData", typeof(OffLowMedHigh));
            m_RFGain = (double)info.GetValue(SerialPrefix + "m_RFGain", typeof(double));
            m_SampleTime = (double)info.GetValue(SerialPrefix + "m_SampleTime", typeof(double));
            m_SignalInput = (SignalInput)info.GetValue(SerialPrefix + "m_SignalInput", typeof(SignalInput));
            m_TimeCorrections = (OnOff)info.GetValue(SerialPrefix + "m_TimeCorrections", typeof(OnOff));
            m_TriggerDelay = (double)info.GetValue(SerialPrefix + "m_TriggerDelay", typeof(double));
            m_TriggerDelayPoints = (int)info.GetValue(SerialPrefix + "m_TriggerDelayPoints", typeof(int));
            m_TriggerGlitchMaskHigh = (double)info.GetValue(SerialPrefix + "m_TriggerGlitchMaskHigh", typeof(double));
            m_TriggerGlitchMaskLow = (double)info.GetValue(SerialPrefix + "m_TriggerGlitchMaskLow", typeof(double));
            m_TriggerHoldoff = (double)info.GetValue(SerialPrefix + "m_TriggerHoldoff", typeof(double));
            m_TriggerLevel = (double)info.GetValue(SerialPrefix + "m_TriggerLevel", typeof(double));
            m_TriggerSlope = (TriggerSlope)info.GetValue(SerialPrefix + "m_TriggerSlope", typeof(TriggerSlope));
            m_TriggerSource = (TriggerSource)info.GetValue(SerialPrefix + "m_TriggerSource", typeof(TriggerSource));
            m_TriggerTimeout = (double)info.GetValue(SerialPrefix + "m_TriggerTimeout", typeof(double));
            m_Trigger1Output = (TriggerOutType)info.GetValue(SerialPrefix + "m_Trigger1Output", typeof(TriggerOutType));
            m_Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue(SerialPrefix + "m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
            m_Trigger2Output = (TriggerOutType)info.GetValue(SerialPrefix + "m_Trigger2Output", typeof(TriggerOutType));
            m_Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue(SerialPrefix + "m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
            m_UsePreSelector = (bool)info.GetValue(SerialPrefix + "m_UsePreSelector", typeof(bool));
            m_VideoDecimation = (int)info.GetValue(SerialPrefix + "m_VideoDecimation", typeof(int));
            m_VideoDecimationMode = (AutoManual)info.GetValue(SerialPrefix + "m_VideoDecimationMode", typeof(AutoManual));
            m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue(SerialPrefix + "m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
            m_ExternalReferenceFrequency = (double)info.GetValue(SerialPrefix + "m_ExternalReferenceFrequency", typeof(double));
            m_IQAccuracyMode = (bool)info.GetValue(SerialPrefix + "m_IQAccuracyMode", typeof(bool));
            // Set only after every key of the first group has been read. A caller holding a live
            // instance therefore always sees this marker as non-null.
            m_IQPairsParams = this;

            // Each try reads its keys in order and assigns the marker last, so the marker is
            // non-null only when every key of the group was present. A bare catch swallows every
            // exception type, so a cast failure on a key that exists also lands in the defaults.
            try
            {
                // SerializationInfo.GetValue throws when the key is absent. That is how data saved
                // without group 1 reaches the catch below.
                m_FrameTrigSyncGlitchMaskHigh = (double)info.GetValue(SerialPrefix + "m_FrameTrigSyncGlitchMaskHigh", typeof(double));
                m_FrameTrigSyncGlitchMaskLow = (double)info.GetValue(SerialPrefix + "m_FrameTrigSyncGlitchMaskLow", typeof(double));
                m_IQPairsParams1 = this;
            }
            catch
            {
                // The catch replaces the whole group, including values that were read before the
                // failing key, because it reassigns each of them.
                m_IQPairsParams1 = null;
                m_FrameTrigSyncGlitchMaskHigh = 0.0;
                m_FrameTrigSyncGlitchMaskLow = 0.0;
            }

            try
            {
                // A saved null array loads back as null and still counts as present, with the
                // marker set. Only a missing key or a failed read gives the empty-array fallback.
                m_HWAccListIQConfig = (HWAccListIQInfo[])info.GetValue(SerialPrefix + "m_HWAccListIQConfig", typeof(HWAccListIQInfo[]));
                m_GateHoldOffMode = (GateHoldOffMode)info.GetValue(SerialPrefix + "m_GateHoldOffMode", typeof(GateHoldOffMode));
                m_GateHoldOff = (double)info.GetValue(SerialPrefix + "m_GateHoldOff", typeof(double));
                m_GateRecoveryMode = (GateRecoveryMode)info.GetValue(SerialPrefix + "m_GateRecoveryMode", typeof(GateRecoveryMode));
                m_GateRecovery = (double)info.GetValue(SerialPrefix + "m_GateRecovery", typeof(double));
                m_GateDelay = (double)info.GetValue(SerialPrefix + "m_GateDelay", typeof(double));
                m_GateDuration = (double)info.GetValue(SerialPrefix + "m_GateDuration", typeof(double));
                m_GateLevel = (double)info.GetValue(SerialPrefix + "m_GateLevel", typeof(double));
                m_GateMethod = (GateMethod)info.GetValue(SerialPrefix + "m_GateMethod", typeof(GateMethod));
                m_GateSlope = (GateSlope)info.GetValue(SerialPrefix + "m_GateSlope", typeof(GateSlope));
                m_GateSource = (GateSource)info.GetValue(SerialPrefix + "m_GateSource", typeof(GateSource));
                m_GateType = (GateType)info.GetValue(SerialPrefix + "m_GateType", typeof(GateType));
                m_IQPairsParams2 = this;
            }
            catch
            {
                // Fields not named in a catch keep whatever was read before the failure. If no
                // read succeeded, they keep the field default. For example, m_GateHoldOff is not
                // reassigned here, so it stays 0.0 if m_GateHoldOffMode was the key that failed.
                m_IQPairsParams2 = null;
                // An empty array, not null, is the fallback here. Equals treats empty and null as
                // different, so a settings object loaded from data without this group does not
                // equal a new instance, whose array is null.
                m_HWAccListIQConfig = new HWAccListIQInfo[0];
                m_GateHoldOffMode = GateHoldOffMode.Auto;
                m_GateRecoveryMode = GateRecoveryMode.Auto;
                m_GateRecovery = 0.0;
                m_GateDelay = 0.0;
                m_GateDuration = 0.0;
                // The fallback gate level is 5.0, not zero. Gate settings loaded from data without
                // this group therefore differ from those of a new instance.
                m_GateLevel = 5.0;
                m_GateMethod = GateMethod.None;
                m_GateSlope = GateSlope.Positive;
                m_GateSource = GateSource.ExtRear;
                m_GateType = GateType.Edge;
            }

            try
            {
                m_ChannelFilterAlpha = (double)info.GetValue(SerialPrefix + "m_ChannelFilterAlpha", typeof(double));
                m_ChannelFilterBandwidth = (double)info.GetValue(SerialPrefix + "m_ChannelFilterBandwidth", typeof(double));
                m_ChannelFilterDelay = (double)info.GetValue(SerialPrefix + "m_ChannelFilterDelay", typeof(double));
                m_ChannelFilterTapCount = (int)info.GetValue(SerialPrefix + "m_ChannelFilterTapCount", typeof(int));
                m_ChannelFilterShape = (ChannelFilterShapeEnum)info.GetValue(SerialPrefix + "m_ChannelFilterShape", typeof(ChannelFilterShapeEnum));
                m_ChannelFilterTaps = (double[])info.GetValue(SerialPrefix + "m_ChannelFilterTaps", typeof(double[]));
                m_ForceFrameTrigSync = (bool)info.GetValue(SerialPrefix + "m_ForceFrameTrigSync", typeof(bool));
                m_IQPairsParams3 = this;
            }
            catch
            {
                m_IQPairsParams3 = null;
                // The fallback filter uses alpha 0.2, bandwidth 0.8 and 256 taps.
                m_ChannelFilterAlpha = 0.2;
                m_ChannelFilterBandwidth = 0.8;
                m_ChannelFilterDelay = 0.0;
                m_ChannelFilterTapCount = 256;
                m_ChannelFilterShape = ChannelFilterShapeEnum.None;
                // The tap array length, 256, matches the fallback tap count above, and every entry
                // is 0.0. ChannelFilterTapCount and the length of ChannelFilterTaps are stored
                // separately, and nothing else in this class keeps them equal.
                m_ChannelFilterTaps = new double[256];
                m_ForceFrameTrigSync = false;
            }

            try
            {
                m_ResourceHandle = (Guid)info.GetValue(SerialPrefix + "m_ResourceHandle", typeof(Guid));
                m_AuxIFOutType = (AuxIFOutType)info.GetValue(SerialPrefix + "m_AuxIFOutType", typeof(AuxIFOutType));
                m_ArbIFOutFreq = (double)info.GetValue(SerialPrefix + "m_ArbIFOutFreq", typeof(double));
                m_SetupOnly = (bool)info.GetValue(SerialPrefix + "m_SetupOnly", typeof(bool));
                m_EnableAuxTriggerDelay = (bool)info.GetValue(SerialPrefix + "m_EnableAuxTriggerDelay", typeof(bool));
                m_IQPairsParams4 = this;
            }
            catch
            {
                m_IQPairsParams4 = null;
                // Guid.Empty is the fallback for a missing resource handle.
                m_ResourceHandle = Guid.Empty;
                m_AuxIFOutType = AuxIFOutType.Off;
                // The fallback frequency for the arbitrary IF output is 70e6.
                m_ArbIFOutFreq = 70e6;
                m_SetupOnly = false;
                // The fallback for the aux trigger delay is enabled (true), unlike most boolean
                // fallbacks in this constructor.
                m_EnableAuxTriggerDelay = true;
            }

            try
            {
                m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue(SerialPrefix + "m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
                m_LowBandSwitchBypass = (bool)info.GetValue(SerialPrefix + "m_LowBandSwitchBypass", typeof(bool));
                m_MechanicalAttenuatorBypass = (bool)info.GetValue(SerialPrefix + "m_MechanicalAttenuatorBypass", typeof(bool));
                m_CaptureID = (Guid)info.GetValue(SerialPrefix + "m_CaptureID", typeof(Guid));
                m_CaptureName = (string)info.GetValue(SerialPrefix + "m_CaptureName", typeof(string));
                m_DeepCapture = (bool)info.GetValue(SerialPrefix + "m_DeepCapture", typeof(bool));
                m_ArbitrarySampleRate = (bool)info.GetValue(SerialPrefix + "m_ArbitrarySampleRate", typeof(bool));
                m_RelativeWBBurstTrigger = (bool)info.GetValue(SerialPrefix + "m_RelativeWBBurstTrigger", typeof(bool));
                m_RelativeWBBurstTriggerPeakHoldTime = (double)info.GetValue(SerialPrefix + "m_RelativeWBBurstTriggerPeakHoldTime", typeof(double));
                m_YtfLowNoise = (bool)info.GetValue(SerialPrefix + "m_YtfLowNoise", typeof(bool));
                m_AccumulationMode = (AccumulationModeEnum)info.GetValue(SerialPrefix + "m_AccumulationMode", typeof(AccumulationModeEnum));
                m_AccumulationCount = (int)info.GetValue(SerialPrefix + "m_AccumulationCount", typeof(int));
                m_AccumulationPeriod = (int)info.GetValue(SerialPrefix + "m_AccumulationPeriod", typeof(int));
                m_CaptureBitPacking = (CaptureBitPackingEnum)info.GetValue(SerialPrefix + "m_CaptureBitPacking", typeof(CaptureBitPackingEnum));
                m_IQPairsParams5 = this;
            }
            catch
            {
                m_IQPairsParams5 = null;
                m_ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
                m_LowBandSwitchBypass = false;
                m_MechanicalAttenuatorBypass = false;
                m_CaptureID = Guid.Empty;
                // The fallback capture name is the empty string, not null. ToString prints both
                // the same way, and ParsePropertyFromString turns an empty value into null. After
                // a text round trip this field therefore no longer equals its loaded value under
                // Equals.
                m_CaptureName = "";
                m_DeepCapture = false;
                m_ArbitrarySampleRate = false;
                m_RelativeWBBurstTrigger = false;
                // The fallback peak hold time is 0.1, so after a load without group 5 the wideband
                // burst trigger is off but carries a non-zero hold time, unlike a new instance.
                m_RelativeWBBurstTriggerPeakHoldTime = 0.1;
                m_YtfLowNoise = false;
                m_AccumulationMode = AccumulationModeEnum.Off;
                m_AccumulationCount = 1;
                m_AccumulationPeriod = 1;
                m_CaptureBitPacking = CaptureBitPackingEnum.None;
            }

            try
            {
                m_DataMarshallingObject = (DataMarshallingObject)info.GetValue(SerialPrefix + "m_DataMarshallingObject", typeof(DataMarshallingObject));
                m_IQPairsParams6 = this;
            }
            catch
            {
                m_IQPairsParams6 = null;
                // A missing marshalling object is replaced with a new default instance rather than
                // null, so later code can use it without a null check after a load.
                m_DataMarshallingObject = new DataMarshallingObject();
            }

            try
            {
                m_HardbopControl = (FeldsparHardbopControl)info.GetValue(SerialPrefix + "m_HardbopControl", typeof(FeldsparHardbopControl));
                m_GateGlitchMaskHigh = (double)info.GetValue(SerialPrefix + "m_GateGlitchMaskHigh", typeof(double));
                m_GateGlitchMaskLow = (double)info.GetValue(SerialPrefix + "m_GateGlitchMaskLow", typeof(double));
                m_IQPairsParams7 = this;
            }
            catch
            {
                m_IQPairsParams7 = null;
                // A missing control object stays null. Both Equals and GetHashCode ignore this
                // field entirely.
                m_HardbopControl = null;
                m_GateGlitchMaskHigh = 0.0;
                m_GateGlitchMaskLow = 0.0;
            }

            try
            {
                m_UseRFPreselector = (bool)info.GetValue(SerialPrefix + "m_UseRFPreselector", typeof(bool));
                m_RFPresel_BandLock = (RFPresel_BandLockEnum)info.GetValue(SerialPrefix + "m_RFPresel_BandLock", typeof(RFPresel_BandLockEnum));
                m_RFPresel_CalPath = (RFPresel_CalPathEnum)info.GetValue(SerialPrefix + "m_RFPresel_CalPath", typeof(RFPresel_CalPathEnum));
                m_RFPresel_FilterTuningFrequency = (double)info.GetValue(SerialPrefix + "m_RFPresel_FilterTuningFrequency", typeof(double));
                m_RFPresel_DDSFrequency = (double)info.GetValue(SerialPrefix + "m_RFPresel_DDSFrequency", typeof(double));
                m_IQPairsParams8 = this;
            }
            catch
            {
                m_IQPairsParams8 = null;
                m_UseRFPreselector = false;
                m_RFPresel_BandLock = RFPresel_BandLockEnum.None;
                m_RFPresel_CalPath = RFPresel_CalPathEnum.Off;
                // The fallback preselector tuning is 50e6 for the filter and 30e6 for the DDS.
                m_RFPresel_FilterTuningFrequency = 50e6;
                m_RFPresel_DDSFrequency = 30e6;
            }

            try
            {
                m_MixerSetup = (MixerSetup)info.GetValue(SerialPrefix + "m_MixerSetup", typeof(MixerSetup));
                m_IQPairsParams9 = this;
            }
            catch
            {
                m_IQPairsParams9 = null;
                // A missing mixer setup becomes a new default MixerSetup. The parameterless
                // constructor, by contrast, leaves it null.
                m_MixerSetup = new MixerSetup();
            }

            try
            {
                m_UseExternalSwitchBox = (bool)info.GetValue(SerialPrefix + "m_UseExternalSwitchBox", typeof(bool));
                m_ExternalRxInSwitch = (ExternalSignalInput)info.GetValue(SerialPrefix + "m_ExternalRxInSwitch", typeof(ExternalSignalInput));
                m_ExternalRxPreampOn = (bool)info.GetValue(SerialPrefix + "m_ExternalRxPreampOn", typeof(bool));
                m_IQPairsParams10 = this;
            }
            catch
            {
                m_IQPairsParams10 = null;
                m_UseExternalSwitchBox = false;
                m_ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
                m_ExternalRxPreampOn = false;
            }

            try
            {
                // A saved null ID list loads as null with the marker set. A missing key also gives
                // null, but with a null marker, so only IQPairsParams11 tells the two cases apart.
                m_ExtAmpCorIDs = (string[])info.GetValue(SerialPrefix + "m_ExtAmpCorIDs", typeof(string[]));
                m_ExtendIfFlatness = (bool)info.GetValue(SerialPrefix + "m_ExtendIfFlatness", typeof(bool));
                m_IQPairsParams11 = this;
            }
            catch
            {
                m_IQPairsParams11 = null;
                m_ExtAmpCorIDs = null;
                m_ExtendIfFlatness = false;
            }

            try
            {
                m_SyncRoute = (SyncConfig)info.GetValue(SerialPrefix + "m_SyncRoute", typeof(SyncConfig));
                m_IQPairsParams12 = this;
            }
            catch
            {
                m_IQPairsParams12 = null;
                m_SyncRoute = SyncConfig.None;
            }

            try
            {
                // A saved null setup loads as null with the marker set, and the catch gives the
                // same null. Here too, only IQPairsParams13 shows whether the key existed.
                m_FrequencyMaskTriggerSetup = (FrequencyMaskTriggerSetup)info.GetValue(SerialPrefix + "m_FrequencyMaskTriggerSetup", typeof(FrequencyMaskTriggerSetup));
                m_IQPairsParams13 = this;
            }
            catch
            {
                m_IQPairsParams13 = null;
                // A missing frequency-mask trigger setup stays null. Equals, GetHashCode, ToString
                // and Clone all accept null here.
                m_FrequencyMaskTriggerSetup = null;
            }

            try
            {
                m_VarPreampGain = (double)info.GetValue(SerialPrefix + "m_VarPreampGain", typeof(double));
                m_FeElectAttenuation = (double)info.GetValue(SerialPrefix + "m_FeElectAttenuation", typeof(double));
                m_AutoFeGainMode = (bool)info.GetValue(SerialPrefix + "m_AutoFeGainMode", typeof(bool));
                m_AutoFeGain = (double)info.GetValue(SerialPrefix + "m_AutoFeGain", typeof(double));
                m_IQPairsParams14 = this;
            }
            catch
            {
                m_IQPairsParams14 = null;
                m_VarPreampGain = 0.0;
                m_FeElectAttenuation = 0.0;
                m_AutoFeGainMode = false;
                m_AutoFeGain = -10.0;
            }

            try
            {
                m_ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)info.GetValue(SerialPrefix + "m_ExternalRxPreampLevel", typeof(ExternalSwitchBoxPreampLevel));
                m_CustomUserPortEnabled = (bool)info.GetValue(SerialPrefix + "m_CustomUserPortEnabled", typeof(bool));
                m_IOBCustomOutput = (int)info.GetValue(SerialPrefix + "m_IOBCustomOutput", typeof(int));
                m_DiagnosticMode = (bool)info.GetValue(SerialPrefix + "m_DiagnosticMode", typeof(bool));
                m_Transceiver1Mode = (LISNTransceiverMode)info.GetValue(SerialPrefix + "m_Transceiver1Mode", typeof(LISNTransceiverMode));
                m_Transceiver2Mode = (LISNTransceiverMode)info.GetValue(SerialPrefix + "m_Transceiver2Mode", typeof(LISNTransceiverMode));
                m_UserPort1Direction = (LISNUserPortDirection)info.GetValue(SerialPrefix + "m_UserPort1Direction", typeof(LISNUserPortDirection));
                m_UserPort2Direction = (LISNUserPortDirection)info.GetValue(SerialPrefix + "m_UserPort2Direction", typeof(LISNUserPortDirection));
                m_LISNType = (LISNType)info.GetValue(SerialPrefix + "m_LISNType", typeof(LISNType));
                m_UserPortLine = (UserPortLine)info.GetValue(SerialPrefix + "m_UserPortLine", typeof(UserPortLine));
                m_ProtectiveEarthMode = (LISNPEarth)info.GetValue(SerialPrefix + "m_ProtectiveEarthMode", typeof(LISNPEarth));
                m_HighPassFilterMode = (bool)info.GetValue(SerialPrefix + "m_HighPassFilterMode", typeof(bool));
                // Requested as the interface type. The object that comes back is of whatever class
                // was saved, and the cast to IFrontEndSetup succeeds as long as that class
                // implements the interface.
                m_FrontEndSetup = (IFrontEndSetup)info.GetValue(SerialPrefix + "m_FrontEndSetup", typeof(IFrontEndSetup));
                m_SignalPathOptimization = (SignalPathOptimizationMode)info.GetValue(SerialPrefix + "m_SignalPathOptimization", typeof(SignalPathOptimizationMode));
                m_IQPairsParams15 = this;
            }
            catch
            {
                m_IQPairsParams15 = null;
                m_ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
                m_CustomUserPortEnabled = false;
                // The fallback custom output value is 255, not 0.
                m_IOBCustomOutput = 255;
                m_DiagnosticMode = false;
                m_Transceiver1Mode = LISNTransceiverMode.Normal;
                m_Transceiver2Mode = LISNTransceiverMode.Normal;
                m_UserPort1Direction = LISNUserPortDirection.Output;
                m_UserPort2Direction = LISNUserPortDirection.Output;
                m_LISNType = LISNType.OFF;
                m_UserPortLine = UserPortLine.Off;
                m_ProtectiveEarthMode = LISNPEarth.GRO;
                m_HighPassFilterMode = false;
                // A missing front-end setup stays null. Equals, GetHashCode and ToString all check
                // for null before using it.
                m_FrontEndSetup = null;
                m_SignalPathOptimization = SignalPathOptimizationMode.Auto;
            }

            try
            {
                m_Trigger3Output = (TriggerOutType)info.GetValue(SerialPrefix + "m_Trigger3Output", typeof(TriggerOutType));
                m_Trigger3OutputPolarity = (TriggerOutPolarity)info.GetValue(SerialPrefix + "m_Trigger3OutputPolarity", typeof(TriggerOutPolarity));
                m_Trigger4Output = (TriggerOutType)info.GetValue(SerialPrefix + "m_Trigger4Output", typeof(TriggerOutType));
                m_Trigger4OutputPolarity = (TriggerOutPolarity)info.GetValue(SerialPrefix + "m_Trigger4OutputPolarity", typeof(TriggerOutPolarity));
                // A saved null list and the catch fallback both leave null, so for this field the
                // value alone cannot show which path ran.
                m_SyncRouteConnectedModules = (int[])info.GetValue(SerialPrefix + "m_SyncRouteConnectedModules", typeof(int[]));
                m_TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)info.GetValue(SerialPrefix + "m_TriggerTimeQualificationCriterion", typeof(TriggerTimeQualificationCriteria));
                m_TriggerTimeQualifyDuration1 = (double)info.GetValue(SerialPrefix + "m_TriggerTimeQualifyDuration1", typeof(double));
                m_TriggerTimeQualifyDuration2 = (double)info.GetValue(SerialPrefix + "m_TriggerTimeQualifyDuration2", typeof(double));
                m_ChannelFilterMode = (ChannelFilterTapMode)info.GetValue(SerialPrefix + "m_ChannelFilterMode", typeof(ChannelFilterTapMode));
                m_IQPairsParams16 = this;
            }
            catch
            {
                m_IQPairsParams16 = null;
                m_Trigger3Output = TriggerOutType.Off;
                m_Trigger3OutputPolarity = TriggerOutPolarity.Positive;
                m_Trigger4Output = TriggerOutType.Off;
                m_Trigger4OutputPolarity = TriggerOutPolarity.Positive;
                m_SyncRouteConnectedModules = null;
                m_TriggerTimeQualificationCriterion = TriggerTimeQualificationCriteria.None;
                m_TriggerTimeQualifyDuration1 = 0.0;
                m_TriggerTimeQualifyDuration2 = 0.0;
                // ChannelFilterMode falls back to Real in group 16, not in group 3 with the other
                // channel-filter settings. Data that has group 3 but not group 16 loads its saved
                // taps yet resets the tap mode.
                m_ChannelFilterMode = ChannelFilterTapMode.Real;
            }

            try
            {
                m_IFGainOffset = (int)info.GetValue(SerialPrefix + "m_IFGainOffset", typeof(int));
                m_PxiTriggerOutputIndex = (int)info.GetValue(SerialPrefix + "m_PxiTriggerOutputIndex", typeof(int));
                m_PxiTriggerOutput = (TriggerOutType)info.GetValue(SerialPrefix + "m_PxiTriggerOutput", typeof(TriggerOutType));
                m_PxiTriggerOutputPolarity = (TriggerOutPolarity)info.GetValue(SerialPrefix + "m_PxiTriggerOutputPolarity", typeof(TriggerOutPolarity));
                m_IQPairsParams17 = this;
            }
            catch
            {
                m_IQPairsParams17 = null;
                m_IFGainOffset = 0;
                m_PxiTriggerOutputIndex = 0;
                m_PxiTriggerOutput = TriggerOutType.Off;
                m_PxiTriggerOutputPolarity = TriggerOutPolarity.Positive;
            }

            try
            {
                m_SegmentedCapture = (bool)info.GetValue(SerialPrefix + "m_SegmentedCapture", typeof(bool));
                m_SegmentCount = (int)info.GetValue(SerialPrefix + "m_SegmentCount", typeof(int));
                m_SegmentPreTrigger = (double)info.GetValue(SerialPrefix + "m_SegmentPreTrigger", typeof(double));
                m_SegmentPreTriggerPoints = (int)info.GetValue(SerialPrefix + "m_SegmentPreTriggerPoints", typeof(int));
                m_SegmentPostTrigger = (double)info.GetValue(SerialPrefix + "m_SegmentPostTrigger", typeof(double));
                m_SegmentPostTriggerPoints = (int)info.GetValue(SerialPrefix + "m_SegmentPostTriggerPoints", typeof(int));
                m_FixedSegmentLength = (bool)info.GetValue(SerialPrefix + "m_FixedSegmentLength", typeof(bool));
                m_FastSegmentRearm = (bool)info.GetValue(SerialPrefix + "m_FastSegmentRearm", typeof(bool));
                m_SegmentTrigger = (TriggerSource)info.GetValue(SerialPrefix + "m_SegmentTrigger", typeof(TriggerSource));
                m_SegmentTriggerLevel = (double)info.GetValue(SerialPrefix + "m_SegmentTriggerLevel", typeof(double));
                m_SegmentTriggerSlope = (TriggerSlope)info.GetValue(SerialPrefix + "m_SegmentTriggerSlope", typeof(TriggerSlope));
                m_SegmentLength = (double)info.GetValue(SerialPrefix + "m_SegmentLength", typeof(double));
                m_SegmentLengthPoints = (int)info.GetValue(SerialPrefix + "m_SegmentLengthPoints", typeof(int));
                m_ImageProtect = (ImageProtectMode)info.GetValue(SerialPrefix + "m_ImageProtect", typeof(ImageProtectMode));
                m_SecondInputAttenuation = (double)info.GetValue(SerialPrefix + "m_SecondInputAttenuation", typeof(double));
                m_IQPairsParams18 = this;
            }
            catch
            {
                m_IQPairsParams18 = null;
                m_SegmentedCapture = false;
                m_SegmentCount = 0;
                m_SegmentPreTrigger = 0.0;
                m_SegmentPreTriggerPoints = 0;
                m_SegmentPostTrigger = 0.0;
                m_SegmentPostTriggerPoints = 0;
                m_FixedSegmentLength = false;
                m_FastSegmentRearm = false;
                m_SegmentTrigger = TriggerSource.Video;
                // The fallback segment trigger is Video at -40.0, and the fallback second-input
                // attenuation is 20.0.
                m_SegmentTriggerLevel = -40.0;
                m_SegmentTriggerSlope = TriggerSlope.Positive;
                m_SegmentLength = 0.0;
                m_SegmentLengthPoints = 0;
                m_ImageProtect = ImageProtectMode.Off;
                m_SecondInputAttenuation = 20.0;
            }

            try
            {
                m_SyncRouteGroup = (SyncRouteGroup)info.GetValue(SerialPrefix + "m_SyncRouteGroup", typeof(SyncRouteGroup));
                m_IQPairsParams19 = this;
            }
            catch
            {
                m_IQPairsParams19 = null;
                m_SyncRouteGroup = SyncRouteGroup.None;
            }

            try
            {
                m_LoDithering = (bool)info.GetValue(SerialPrefix + "m_LoDithering", typeof(bool));
                m_IQPairsParams20 = this;
            }
            catch
            {
                m_IQPairsParams20 = null;
                m_LoDithering = false;
            }

            try
            {
                m_ImageShiftType = (ImageShiftFrequency)info.GetValue(SerialPrefix + "m_ImageShiftType", typeof(ImageShiftFrequency));
                m_IQPairsParams21 = this;
            }
            catch
            {
                m_IQPairsParams21 = null;
                m_ImageShiftType = ImageShiftFrequency.None;
            }

            try
            {
                m_ImageShiftCustom = (double)info.GetValue(SerialPrefix + "m_ImageShiftCustom", typeof(double));
                m_SegmentTimeout = (double)info.GetValue(SerialPrefix + "m_SegmentTimeout", typeof(double));
                m_IQPairsParams22 = this;
            }
            catch
            {
                m_IQPairsParams22 = null;
                m_ImageShiftCustom = 0.0;
                // A missing segment timeout falls back to -1.0, not 0.0. A new instance has 0.0,
                // so the two differ.
                m_SegmentTimeout = -1.0;
            }

            try
            {
                m_SoftwareFilterSelect = (SoftwareFirFilterType)info.GetValue(SerialPrefix + "m_SoftwareFilterSelect", typeof(SoftwareFirFilterType));
                m_TRPortPathSelect = (TRPortPathSelection)info.GetValue(SerialPrefix + "m_TRPortPathSelect", typeof(TRPortPathSelection));
                m_DodgeSpurs = (bool)info.GetValue(SerialPrefix + "m_DodgeSpurs", typeof(bool));
                m_SegmentTriggerHysteresis = (double)info.GetValue(SerialPrefix + "m_SegmentTriggerHysteresis", typeof(double));
                m_IQPairsParams23 = this;
            }
            catch
            {
                m_IQPairsParams23 = null;
                m_SoftwareFilterSelect = SoftwareFirFilterType.None;
                m_TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
                m_DodgeSpurs = false;
                // The fallback hysteresis is -1.0, the same way as the segment timeout above.
                m_SegmentTriggerHysteresis = -1.0;
            }

            try
            {
                m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue(SerialPrefix + "m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));
                m_IQPairsParams24 = this;
            }
            catch
            {
                m_IQPairsParams24 = null;
                m_RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            }

            try
            {
                m_AcquisitionPoints64 = (Int64)info.GetValue(SerialPrefix + "m_AcquisitionPoints64", typeof(Int64));
                m_IQPairsParams25 = this;
            }
            catch
            {
                m_IQPairsParams25 = null;
                // A missing 64-bit point count falls back to 0. Nothing here derives it from the
                // 32-bit m_AcquisitionPoints.
                m_AcquisitionPoints64 = 0;
            }

            try
            {
                m_UsePortInSharedMemoryMap = (bool)info.GetValue(SerialPrefix + "m_UsePortInSharedMemoryMap", typeof(bool));
                m_IQPairsParams26 = this;
            }
            catch
            {
                // This catch assigns no fallback, so m_UsePortInSharedMemoryMap keeps its field
                // default, false.
                m_IQPairsParams26 = null;
            }

            try
            {
                // This is the last group. A null array, whether saved as null or missing, reads
                // back as null.
                m_ExternalCombCalibrationCorrections = (Guid[])info.GetValue(SerialPrefix + "m_ExternalCombCalibrationCorrections", typeof(Guid[]));
                m_IQPairsParams27 = this;
            }
            catch
            {
                m_IQPairsParams27 = null;
                m_ExternalCombCalibrationCorrections = null;
            }
        }

        /// <summary>
        /// Writes the base state first, then the mandatory first group without conditions. Each
        /// later group is written only when the checker reports its interface name as supported.
        /// When a group is left out, the reading constructor takes its catch path, so that group
        /// comes back with fallback values and a null marker.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data goes into the same SerializationInfo. SerialPrefix keeps these keys
            // apart from the base keys.
            base.GetObjectData(info, context);

            // First-block keys are written unconditionally, matching the constructor, which reads
            // them with no try. Every key string here must match the one the constructor asks for,
            // character for character.
            info.AddValue(SerialPrefix + "m_ADCDirect", m_ADCDirect);
            info.AddValue(SerialPrefix + "m_ADCDither", m_ADCDither);
            info.AddValue(SerialPrefix + "m_AcquisitionPoints", m_AcquisitionPoints);
            info.AddValue(SerialPrefix + "m_AcquisitionTime", m_AcquisitionTime);
            info.AddValue(SerialPrefix + "m_AutoAttenuator", m_AutoAttenuator);
            info.AddValue(SerialPrefix + "m_CenterFrequency", m_CenterFrequency);
            info.AddValue(SerialPrefix + "m_DataFormat", m_DataFormat);
            info.AddValue(SerialPrefix + "m_DataSourceLocation", m_DataSourceLocation);
            info.AddValue(SerialPrefix + "m_DataSourceLocationType", m_DataSourceLocationType);
            info.AddValue(SerialPrefix + "m_DataSourceSimulationType", m_DataSourceSimulationType);
            info.AddValue(SerialPrefix + "m_DCCoupled", m_DCCoupled);
            info.AddValue(SerialPrefix + "m_ElecAttBypass", m_ElecAttBypass);
            info.AddValue(SerialPrefix + "m_ElecAttenuation", m_ElecAttenuation);
            info.AddValue(SerialPrefix + "m_ExternalAtten", m_ExternalAtten);
            info.AddValue(SerialPrefix + "m_FilterShape", m_FilterShape);
            info.AddValue(SerialPrefix + "m_FrameTrigOffsetOnce", m_FrameTrigOffsetOnce);
            info.AddValue(SerialPrefix + "m_FrameTriggerPeriod", m_FrameTriggerPeriod);
            info.AddValue(SerialPrefix + "m_FrameTriggerSync", m_FrameTriggerSync);
            info.AddValue(SerialPrefix + "m_IFBW", m_IFBW);
            info.AddValue(SerialPrefix + "m_IFMixACPFilter", m_IFMixACPFilter);
            info.AddValue(SerialPrefix + "m_IFWideMax", m_IFWideMax);
            info.AddValue(SerialPrefix + "m_IFGain", m_IFGain);
            info.AddValue(SerialPrefix + "m_IFType", m_IFType);
            info.AddValue(SerialPrefix + "m_LOMode", m_LOMode);
            info.AddValue(SerialPrefix + "m_MechAttenuation", m_MechAttenuation);
            info.AddValue(SerialPrefix + "m_PreFilterBW", m_PreFilterBW);
            info.AddValue(SerialPrefix + "m_PreFilterEnable", m_PreFilterEnable);
            info.AddValue(SerialPrefix + "m_PreAmpMode", m_PreAmpMode);
            info.AddValue(SerialPrefix + "m_PreSelectorOffset", m_PreSelectorOffset);
            info.AddValue(SerialPrefix + "m_RecycleData", m_RecycleData);
            info.AddValue(SerialPrefix + "m_RFGain", m_RFGain);
            info.AddValue(SerialPrefix + "m_SampleTime", m_SampleTime);
            info.AddValue(SerialPrefix + "m_SignalInput", m_SignalInput);
            info.AddValue(SerialPrefix + "m_TimeCorrections", m_TimeCorrections);
            info.AddValue(SerialPrefix + "m_TriggerDelay", m_TriggerDelay);
            info.AddValue(SerialPrefix + "m_TriggerDelayPoints", m_TriggerDelayPoints);
            info.AddValue(SerialPrefix + "m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh);
            info.AddValue(SerialPrefix + "m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow);
            info.AddValue(SerialPrefix + "m_TriggerHoldoff", m_TriggerHoldoff);
            info.AddValue(SerialPrefix + "m_TriggerLevel", m_TriggerLevel);
            info.AddValue(SerialPrefix + "m_TriggerSlope", m_TriggerSlope);
            info.AddValue(SerialPrefix + "m_TriggerSource", m_TriggerSource);
            info.AddValue(SerialPrefix + "m_TriggerTimeout", m_TriggerTimeout);
            info.AddValue(SerialPrefix + "m_Trigger1Output", m_Trigger1Output);
            info.AddValue(SerialPrefix + "m_Trigger1OutputPolarity", m_Trigger1OutputPolarity);
            info.AddValue(SerialPrefix + "m_Trigger2Output", m_Trigger2Output);
            info.AddValue(SerialPrefix + "m_Trigger2OutputPolarity", m_Trigger2OutputPolarity);
            info.AddValue(SerialPrefix + "m_UsePreSelector", m_UsePreSelector);
            info.AddValue(SerialPrefix + "m_VideoDecimation", m_VideoDecimation);
            info.AddValue(SerialPrefix + "m_VideoDecimationMode", m_VideoDecimationMode);
            info.AddValue(SerialPrefix + "m_FrequencyReferenceSource", m_FrequencyReferenceSource);
            info.AddValue(SerialPrefix + "m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
            info.AddValue(SerialPrefix + "m_IQAccuracyMode", m_IQAccuracyMode);

            // The interface name string must match the group whose keys follow. Writing only part
            // of a group makes the reader discard the whole group.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams1"))
            {
                info.AddValue(SerialPrefix + "m_FrameTrigSyncGlitchMaskHigh", m_FrameTrigSyncGlitchMaskHigh);
                info.AddValue(SerialPrefix + "m_FrameTrigSyncGlitchMaskLow", m_FrameTrigSyncGlitchMaskLow);
            }
            // If this check is false, none of the twelve group 2 keys are written. A reader then
            // rebuilds them from the fallbacks: an empty HWAccListIQConfig array, GateLevel 5.0
            // and the named enum members, while GateHoldOff stays at 0.0 because the catch does
            // not assign it.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams2"))
            {
                // The array is handed to the SerializationInfo as it is. Null is written as null
                // and an empty array as an empty array, so both survive a binary round trip,
                // unlike the text form.
                info.AddValue(SerialPrefix + "m_HWAccListIQConfig", m_HWAccListIQConfig);
                info.AddValue(SerialPrefix + "m_GateHoldOffMode", m_GateHoldOffMode);
                info.AddValue(SerialPrefix + "m_GateHoldOff", m_GateHoldOff);
                info.AddValue(SerialPrefix + "m_GateRecoveryMode", m_GateRecoveryMode);
                info.AddValue(SerialPrefix + "m_GateRecovery", m_GateRecovery);
                info.AddValue(SerialPrefix + "m_GateDelay", m_GateDelay);
                info.AddValue(SerialPrefix + "m_GateDuration", m_GateDuration);
                info.AddValue(SerialPrefix + "m_GateLevel", m_GateLevel);
                info.AddValue(SerialPrefix + "m_GateMethod", m_GateMethod);
                info.AddValue(SerialPrefix + "m_GateSlope", m_GateSlope);
                info.AddValue(SerialPrefix + "m_GateSource", m_GateSource);
                info.AddValue(SerialPrefix + "m_GateType", m_GateType);
            }
            // If this check is false, the taps and the tap count are dropped together. A reader
            // gets 256 zero taps, a count of 256, alpha 0.2 and bandwidth 0.8 in place of the
            // saved values.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams3"))
            {
                info.AddValue(SerialPrefix + "m_ChannelFilterAlpha", m_ChannelFilterAlpha);
                info.AddValue(SerialPrefix + "m_ChannelFilterBandwidth", m_ChannelFilterBandwidth);
                info.AddValue(SerialPrefix + "m_ChannelFilterDelay", m_ChannelFilterDelay);
                info.AddValue(SerialPrefix + "m_ChannelFilterTapCount", m_ChannelFilterTapCount);
                info.AddValue(SerialPrefix + "m_ChannelFilterShape", m_ChannelFilterShape);
                info.AddValue(SerialPrefix + "m_ChannelFilterTaps", m_ChannelFilterTaps);
                info.AddValue(SerialPrefix + "m_ForceFrameTrigSync", m_ForceFrameTrigSync);
            }
            // If this check is false, a reader sees ArbIFOutFreq 70e6 and EnableAuxTriggerDelay
            // true, whatever this instance held.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams4"))
            {
                info.AddValue(SerialPrefix + "m_ResourceHandle", m_ResourceHandle);
                info.AddValue(SerialPrefix + "m_AuxIFOutType", m_AuxIFOutType);
                info.AddValue(SerialPrefix + "m_ArbIFOutFreq", m_ArbIFOutFreq);
                info.AddValue(SerialPrefix + "m_SetupOnly", m_SetupOnly);
                info.AddValue(SerialPrefix + "m_EnableAuxTriggerDelay", m_EnableAuxTriggerDelay);
            }
            // Leaving group 5 out loses the capture ID and name. A reader gets Guid.Empty and an
            // empty name, AccumulationCount and AccumulationPeriod of 1, and a peak hold time of
            // 0.1.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams5"))
            {
                info.AddValue(SerialPrefix + "m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType);
                info.AddValue(SerialPrefix + "m_LowBandSwitchBypass", m_LowBandSwitchBypass);
                info.AddValue(SerialPrefix + "m_MechanicalAttenuatorBypass", m_MechanicalAttenuatorBypass);
                info.AddValue(SerialPrefix + "m_CaptureID", m_CaptureID);
                info.AddValue(SerialPrefix + "m_CaptureName", m_CaptureName);
                info.AddValue(SerialPrefix + "m_DeepCapture", m_DeepCapture);
                info.AddValue(SerialPrefix + "m_ArbitrarySampleRate", m_ArbitrarySampleRate);
                info.AddValue(SerialPrefix + "m_RelativeWBBurstTrigger", m_RelativeWBBurstTrigger);
                info.AddValue(SerialPrefix + "m_RelativeWBBurstTriggerPeakHoldTime", m_RelativeWBBurstTriggerPeakHoldTime);
                info.AddValue(SerialPrefix + "m_YtfLowNoise", m_YtfLowNoise);
                info.AddValue(SerialPrefix + "m_AccumulationMode", m_AccumulationMode);
                info.AddValue(SerialPrefix + "m_AccumulationCount", m_AccumulationCount);
                info.AddValue(SerialPrefix + "m_AccumulationPeriod", m_AccumulationPeriod);
                info.AddValue(SerialPrefix + "m_CaptureBitPacking", m_CaptureBitPacking);
            }
            // Leaving group 6 out makes the reader build a new default DataMarshallingObject. The
            // saved object's state is lost, but the loaded field is never null.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams6"))
            {
                info.AddValue(SerialPrefix + "m_DataMarshallingObject", m_DataMarshallingObject);
            }
            // Leaving group 7 out loads HardbopControl as null and both gate glitch masks as 0.0.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams7"))
            {
                // HardbopControl goes into the saved data even though Equals and ToString ignore
                // it. Two instances that compare equal can therefore still save different data.
                info.AddValue(SerialPrefix + "m_HardbopControl", m_HardbopControl);
                info.AddValue(SerialPrefix + "m_GateGlitchMaskHigh", m_GateGlitchMaskHigh);
                info.AddValue(SerialPrefix + "m_GateGlitchMaskLow", m_GateGlitchMaskLow);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams8"))
            {
                info.AddValue(SerialPrefix + "m_UseRFPreselector", m_UseRFPreselector);
                info.AddValue(SerialPrefix + "m_RFPresel_BandLock", m_RFPresel_BandLock);
                info.AddValue(SerialPrefix + "m_RFPresel_CalPath", m_RFPresel_CalPath);
                info.AddValue(SerialPrefix + "m_RFPresel_FilterTuningFrequency", m_RFPresel_FilterTuningFrequency);
                info.AddValue(SerialPrefix + "m_RFPresel_DDSFrequency", m_RFPresel_DDSFrequency);
            }
            // A null mixer setup written here loads back as null. Leaving the whole group out
            // instead makes the reader create a new default MixerSetup, so the two cases load
            // differently.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams9"))
            {
                info.AddValue(SerialPrefix + "m_MixerSetup", m_MixerSetup);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams10"))
            {
                info.AddValue(SerialPrefix + "m_UseExternalSwitchBox", m_UseExternalSwitchBox);
                info.AddValue(SerialPrefix + "m_ExternalRxInSwitch", m_ExternalRxInSwitch);
                info.AddValue(SerialPrefix + "m_ExternalRxPreampOn", m_ExternalRxPreampOn);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams11"))
            {
                info.AddValue(SerialPrefix + "m_ExtAmpCorIDs", m_ExtAmpCorIDs);
                info.AddValue(SerialPrefix + "m_ExtendIfFlatness", m_ExtendIfFlatness);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams12"))
            {
                info.AddValue(SerialPrefix + "m_SyncRoute", m_SyncRoute);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams13"))
            {
                // Copies the base Algorithm into the nested trigger setup just before it is
                // written. This changes the live setup object as a side effect of saving, so the
                // saved setup carries the algorithm current at save time.
                if (FrequencyMaskTriggerSetup != null)
                {
                    FrequencyMaskTriggerSetup.Algorithm = base.Algorithm;
                }
                info.AddValue(SerialPrefix + "m_FrequencyMaskTriggerSetup", m_FrequencyMaskTriggerSetup);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams14"))
            {
                info.AddValue(SerialPrefix + "m_VarPreampGain", m_VarPreampGain);
                info.AddValue(SerialPrefix + "m_FeElectAttenuation", m_FeElectAttenuation);
                info.AddValue(SerialPrefix + "m_AutoFeGainMode", m_AutoFeGainMode);
                info.AddValue(SerialPrefix + "m_AutoFeGain", m_AutoFeGain);
            }
            // Leaving group 15 out resets fourteen settings at once. Among them, the front-end
            // setup becomes null, IOBCustomOutput becomes 255 and SignalPathOptimization becomes
            // Auto.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams15"))
            {
                info.AddValue(SerialPrefix + "m_ExternalRxPreampLevel", m_ExternalRxPreampLevel);
                info.AddValue(SerialPrefix + "m_CustomUserPortEnabled", m_CustomUserPortEnabled);
                info.AddValue(SerialPrefix + "m_IOBCustomOutput", m_IOBCustomOutput);
                info.AddValue(SerialPrefix + "m_DiagnosticMode", m_DiagnosticMode);
                info.AddValue(SerialPrefix + "m_Transceiver1Mode", m_Transceiver1Mode);
                info.AddValue(SerialPrefix + "m_Transceiver2Mode", m_Transceiver2Mode);
                info.AddValue(SerialPrefix + "m_UserPort1Direction", m_UserPort1Direction);
                info.AddValue(SerialPrefix + "m_UserPort2Direction", m_UserPort2Direction);
                info.AddValue(SerialPrefix + "m_LISNType", m_LISNType);
                info.AddValue(SerialPrefix + "m_UserPortLine", m_UserPortLine);
                info.AddValue(SerialPrefix + "m_ProtectiveEarthMode", m_ProtectiveEarthMode);
                info.AddValue(SerialPrefix + "m_HighPassFilterMode", m_HighPassFilterMode);
                // The cast makes the value go in through the object overload. The formatter then
                // records the runtime type of the setup, and the reader gets it back through the
                // interface type.
                info.AddValue(SerialPrefix + "m_FrontEndSetup", m_FrontEndSetup);
                info.AddValue(SerialPrefix + "m_SignalPathOptimization", m_SignalPathOptimization);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams16"))
            {
                info.AddValue(SerialPrefix + "m_Trigger3Output", m_Trigger3Output);
                info.AddValue(SerialPrefix + "m_Trigger3OutputPolarity", m_Trigger3OutputPolarity);
                info.AddValue(SerialPrefix + "m_Trigger4Output", m_Trigger4Output);
                info.AddValue(SerialPrefix + "m_Trigger4OutputPolarity", m_Trigger4OutputPolarity);
                info.AddValue(SerialPrefix + "m_SyncRouteConnectedModules", m_SyncRouteConnectedModules);
                info.AddValue(SerialPrefix + "m_TriggerTimeQualificationCriterion", m_TriggerTimeQualificationCriterion);
                info.AddValue(SerialPrefix + "m_TriggerTimeQualifyDuration1", m_TriggerTimeQualifyDuration1);
                info.AddValue(SerialPrefix + "m_TriggerTimeQualifyDuration2", m_TriggerTimeQualifyDuration2);
                info.AddValue(SerialPrefix + "m_ChannelFilterMode", m_ChannelFilterMode);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams17"))
            {
                info.AddValue(SerialPrefix + "m_IFGainOffset", m_IFGainOffset);
                info.AddValue(SerialPrefix + "m_PxiTriggerOutputIndex", m_PxiTriggerOutputIndex);
                info.AddValue(SerialPrefix + "m_PxiTriggerOutput", m_PxiTriggerOutput);
                info.AddValue(SerialPrefix + "m_PxiTriggerOutputPolarity", m_PxiTriggerOutputPolarity);
            }
            // Leaving group 18 out resets all fifteen segment and image-protect settings.
            // SegmentTrigger becomes Video at level -40.0, and SecondInputAttenuation becomes
            // 20.0.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams18"))
            {
                info.AddValue(SerialPrefix + "m_SegmentedCapture", m_SegmentedCapture);
                info.AddValue(SerialPrefix + "m_SegmentCount", m_SegmentCount);
                info.AddValue(SerialPrefix + "m_SegmentPreTrigger", m_SegmentPreTrigger);
                info.AddValue(SerialPrefix + "m_SegmentPreTriggerPoints", m_SegmentPreTriggerPoints);
                info.AddValue(SerialPrefix + "m_SegmentPostTrigger", m_SegmentPostTrigger);
                info.AddValue(SerialPrefix + "m_SegmentPostTriggerPoints", m_SegmentPostTriggerPoints);
                info.AddValue(SerialPrefix + "m_FixedSegmentLength", m_FixedSegmentLength);
                info.AddValue(SerialPrefix + "m_FastSegmentRearm", m_FastSegmentRearm);
                info.AddValue(SerialPrefix + "m_SegmentTrigger", m_SegmentTrigger);
                info.AddValue(SerialPrefix + "m_SegmentTriggerLevel", m_SegmentTriggerLevel);
                info.AddValue(SerialPrefix + "m_SegmentTriggerSlope", m_SegmentTriggerSlope);
                info.AddValue(SerialPrefix + "m_SegmentLength", m_SegmentLength);
                info.AddValue(SerialPrefix + "m_SegmentLengthPoints", m_SegmentLengthPoints);
                info.AddValue(SerialPrefix + "m_ImageProtect", m_ImageProtect);
                info.AddValue(SerialPrefix + "m_SecondInputAttenuation", m_SecondInputAttenuation);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams19"))
            {
                info.AddValue(SerialPrefix + "m_SyncRouteGroup", m_SyncRouteGroup);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams20"))
            {
                info.AddValue(SerialPrefix + "m_LoDithering", m_LoDithering);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams21"))
            {
                info.AddValue(SerialPrefix + "m_ImageShiftType", m_ImageShiftType);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams22"))
            {
                info.AddValue(SerialPrefix + "m_ImageShiftCustom", m_ImageShiftCustom);
                info.AddValue(SerialPrefix + "m_SegmentTimeout", m_SegmentTimeout);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams23"))
            {
                info.AddValue(SerialPrefix + "m_SoftwareFilterSelect", m_SoftwareFilterSelect);
                info.AddValue(SerialPrefix + "m_TRPortPathSelect", m_TRPortPathSelect);
                info.AddValue(SerialPrefix + "m_DodgeSpurs", m_DodgeSpurs);
                info.AddValue(SerialPrefix + "m_SegmentTriggerHysteresis", m_SegmentTriggerHysteresis);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams24"))
            {
                info.AddValue(SerialPrefix + "m_RFPresel_Filter_Selection", m_RFPresel_Filter_Selection);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams25"))
            {
                // The 64-bit count is saved in its own group. A reader whose data lacks it gets 0
                // here while still loading AcquisitionPoints from the mandatory block.
                info.AddValue(SerialPrefix + "m_AcquisitionPoints64", m_AcquisitionPoints64);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams26"))
            {
                info.AddValue(SerialPrefix + "m_UsePortInSharedMemoryMap", m_UsePortInSharedMemoryMap);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams27"))
            {
                // The last group written. A new group after it needs a matching try block after
                // group 27 in the constructor, a new marker field set in both constructors and in
                // Clone, and a new interface-name check here.
                info.AddValue(SerialPrefix + "m_ExternalCombCalibrationCorrections", m_ExternalCombCalibrationCorrections);
            }
        }
    }
#pragma warning restore
}
