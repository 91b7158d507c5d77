/*
 * Holds the settings for one EMC time-domain measurement as a flat set of protected fields, many
 * of them exposed through virtual get/set properties that store the value exactly as given, with
 * no checks and no side effects. The class derives from PhysicsParameters and implements a long
 * chain of numbered IQ-pairs and EMC time-domain parameter interfaces, so one instance can be
 * handed to code written against any of those interfaces. Fields typed by those same interfaces
 * sit between runs of plain value fields and split the layout into ordered groups. The type is
 * marked [Serializable], implements ISerializable and names EMCTimeDomainConverter as its
 * TypeConverter, so both runtime serialization and component-model tooling work on instances of
 * it.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.FrequencyMaskTrigger;

namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Parameters for a EMCTimeDomain measurement
    /// </summary>
    [Serializable]
    [TypeConverterAttribute(typeof(EMCTimeDomainConverter))]
    public partial class EMCTimeDomainParameters : PhysicsParameters, IEMCTimeDomainParams9,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22,
        IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16,
        IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10,
        IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4,
        IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
        IEMCTimeDomainParams4, IEMCTimeDomainParams1, ISerializable
    {
        #region members

        // this structure must always remain the first member
        protected IIQPairsParams m_IQPairsParams;
        /// <summary>
        /// Returns the leading interface-typed field as is, with no null check. There is no setter,
        /// so callers cannot replace the field through this property.
        /// </summary>
        public IIQPairsParams IQPairsParams { get { return m_IQPairsParams; } }

        protected bool m_ADCDirect;
        /// <summary>
        /// Like every value property in this class, this is virtual so a derived type can add
        /// checks or side effects. The base setter stores any value, including ones the hardware
        /// could not use.
        /// </summary>
        public virtual bool ADCDirect { get { return m_ADCDirect; } set { m_ADCDirect = value; } }


        protected ADCDitherMode m_ADCDither;
        /// <summary>
        /// Enum-typed settings accept any integral value cast to the enum, because neither C# nor
        /// this setter checks that the value is a defined member.
        /// </summary>
        public virtual ADCDitherMode ADCDither { get { return m_ADCDither; } set { m_ADCDither = value; } }


        protected int m_AcquisitionPoints;
        /// <summary>
        /// Stored as an int. m_AcquisitionPoints64 further down is a separate long field, and
        /// setting this property does not update it, so the two can disagree.
        /// </summary>
        public virtual int AcquisitionPoints { get { return m_AcquisitionPoints; } set { m_AcquisitionPoints = value; } }


        protected double m_AcquisitionTime;
        /// <summary>
        /// Nothing here derives this from AcquisitionPoints or SampleTime. For example, setting
        /// AcquisitionTime to 0.001 leaves AcquisitionPoints and SampleTime at their old values.
        /// </summary>
        public virtual double AcquisitionTime { get { return m_AcquisitionTime; } set { m_AcquisitionTime = value; } }


        protected bool m_AutoAttenuator;
        /// <summary>
        /// This flag and the attenuation values below are separate fields. Setting AutoAttenuator
        /// does not change ElecAttenuation or MechAttenuation.
        /// </summary>
        public virtual bool AutoAttenuator { get { return m_AutoAttenuator; } set { m_AutoAttenuator = value; } }


        protected double m_CenterFrequency;
        public virtual double CenterFrequency { get { return m_CenterFrequency; } set { m_CenterFrequency = value; } }


        protected DataFormat m_DataFormat;
        public virtual DataFormat DataFormat { get { return m_DataFormat; } set { m_DataFormat = value; } }


        /// <summary>
        /// The setter stores null or an empty string as given. Callers that read DataSourceLocation
        /// must handle both.
        /// </summary>
        protected string m_DataSourceLocation;
        /// <summary>
        /// CategoryAttribute only groups this property and the next two under "DataSource" in a
        /// property grid; it does not affect the stored value.
        /// </summary>
        [CategoryAttribute("DataSource")]
        public virtual string DataSourceLocation { get { return m_DataSourceLocation; } set { m_DataSourceLocation = value; } }


        protected DataSource.LocationType m_DataSourceLocationType;
        [CategoryAttribute("DataSource")]
        public virtual DataSource.LocationType DataSourceLocationType { get { return m_DataSourceLocationType; } set { m_DataSourceLocationType = value; } }


        protected DataSource.SimulationType m_DataSourceSimulationType;
        [CategoryAttribute("DataSource")]
        public virtual DataSource.SimulationType DataSourceSimulationType { get { return m_DataSourceSimulationType; } set { m_DataSourceSimulationType = value; } }


        protected bool m_DCCoupled;
        public virtual bool DCCoupled { get { return m_DCCoupled; } set { m_DCCoupled = value; } }


        protected bool m_ElecAttBypass;
        /// <summary>
        /// Setting the bypass flag leaves ElecAttenuation untouched, so the attenuation value
        /// survives a bypass on/off round trip.
        /// </summary>
        public virtual bool ElecAttBypass { get { return m_ElecAttBypass; } set { m_ElecAttBypass = value; } }


        protected double m_ElecAttenuation;
        public virtual double ElecAttenuation { get { return m_ElecAttenuation; } set { m_ElecAttenuation = value;; } }


        protected double m_ExternalAtten;
        public virtual double ExternalAtten { get { return m_ExternalAtten; } set { m_ExternalAtten = value;; } }


        protected RBWType m_FilterShape;
        public virtual RBWType FilterShape { get { return m_FilterShape; } set { m_FilterShape = value; } }


        protected double m_FrameTrigOffsetOnce;
        /// <summary>
        /// No relation to FrameTriggerPeriod is enforced. An offset larger than the period, or a
        /// negative one, is stored as given.
        /// </summary>
        public virtual double FrameTrigOffsetOnce { get { return m_FrameTrigOffsetOnce; } set { m_FrameTrigOffsetOnce = value;; } }


        protected double m_FrameTriggerPeriod;
        public virtual double FrameTriggerPeriod { get { return m_FrameTriggerPeriod; } set { m_FrameTriggerPeriod = value;; } }


        protected PeriodTrigSyncSource m_FrameTriggerSync;
        /// <summary>
        /// The sync source, period and offset of the frame trigger are three independent settings,
        /// and changing one does not reset the others.
        /// </summary>
        public virtual PeriodTrigSyncSource FrameTriggerSync { get { return m_FrameTriggerSync; } set { m_FrameTriggerSync = value; } }


        protected double m_IFBW;
        /// <summary>
        /// Independent of AvailableIFBW further down. Nothing here keeps IFBW within the available
        /// bandwidth.
        /// </summary>
        public virtual double IFBW { get { return m_IFBW; } set { m_IFBW = value;; } }


        protected bool m_IFMixACPFilter;
        public virtual bool IFMixACPFilter { get { return m_IFMixACPFilter; } set { m_IFMixACPFilter = value; } }


        protected bool m_IFWideMax;
        public virtual bool IFWideMax { get { return m_IFWideMax; } set { m_IFWideMax = value; } }


        protected double m_IFGain;
        /// <summary>
        /// A double gain value, stored separately from the int m_IFGainOffset declared later.
        /// </summary>
        public virtual double IFGain { get { return m_IFGain; } set { m_IFGain = value;; } }


        protected IFTypes m_IFType;
        public virtual IFTypes IFType { get { return m_IFType; } set { m_IFType = value; } }


        protected LOMode m_LOMode;
        public virtual LOMode LOMode { get { return m_LOMode; } set { m_LOMode = value; } }


        protected double m_MechAttenuation;
        /// <summary>
        /// The setter has no link to ElecAttenuation or AutoAttenuator, so mechanical and
        /// electronic attenuation can both be set at once.
        /// </summary>
        public virtual double MechAttenuation { get { return m_MechAttenuation; } set { m_MechAttenuation = value; } }


        protected double m_PreFilterBW;
        public virtual double PreFilterBW { get { return m_PreFilterBW; } set { m_PreFilterBW = value;; } }


        protected PreFilterEnable m_PreFilterEnable;
        public virtual PreFilterEnable PreFilterEnable { get { return m_PreFilterEnable; } set { m_PreFilterEnable = value; } }


        protected PreAmpMode m_PreAmpMode;
        public virtual PreAmpMode PreAmpMode { get { return m_PreAmpMode; } set { m_PreAmpMode = value; } }


        protected double m_PreSelectorOffset;
        /// <summary>
        /// Kept apart from UsePreSelector. Setting the offset does not turn the preselector on.
        /// </summary>
        public virtual double PreSelectorOffset { get { return m_PreSelectorOffset; } set { m_PreSelectorOffset = value; } }


        protected OffLowMedHigh m_RecycleData;
        public virtual OffLowMedHigh RecycleData { get { return m_RecycleData; } set { m_RecycleData = value; } }


        protected double m_RFGain;
        public virtual double RFGain { get { return m_RFGain; } set { m_RFGain = value;; } }


        protected double m_SampleTime;
        /// <summary>
        /// Setting SampleTime does not rescale AcquisitionPoints or AcquisitionTime.
        /// </summary>
        public virtual double SampleTime { get { return m_SampleTime; } set { m_SampleTime = value;; } }

        protected SignalInput m_SignalInput;
        public virtual SignalInput SignalInput { get { return m_SignalInput; } set { m_SignalInput = value; } }


        protected OnOff m_TimeCorrections;
        public virtual OnOff TimeCorrections { get { return m_TimeCorrections; } set { m_TimeCorrections = value; } }


        protected double m_TriggerDelay;
        /// <summary>
        /// The time form of the delay. TriggerDelayPoints below is a separate field, and neither
        /// setter converts into the other.
        /// </summary>
        public virtual double TriggerDelay { get { return m_TriggerDelay; } set { m_TriggerDelay = value;; } }


        protected int m_TriggerDelayPoints;
        public virtual int TriggerDelayPoints { get { return m_TriggerDelayPoints; } set { m_TriggerDelayPoints = value; } }


        protected double m_TriggerGlitchMaskHigh;
        /// <summary>
        /// The high and low glitch masks are stored separately. Nothing checks that low is less
        /// than high.
        /// </summary>
        public virtual double TriggerGlitchMaskHigh { get { return m_TriggerGlitchMaskHigh; } set { m_TriggerGlitchMaskHigh = value;; } }


        protected double m_TriggerGlitchMaskLow;
        public virtual double TriggerGlitchMaskLow { get { return m_TriggerGlitchMaskLow; } set { m_TriggerGlitchMaskLow = value;; } }


        protected double m_TriggerHoldoff;
        public virtual double TriggerHoldoff { get { return m_TriggerHoldoff; } set { m_TriggerHoldoff = value;; } }


        protected double m_TriggerLevel;
        public virtual double TriggerLevel { get { return m_TriggerLevel; } set { m_TriggerLevel = value;; } }


        protected TriggerSlope m_TriggerSlope;
        public virtual TriggerSlope TriggerSlope { get { return m_TriggerSlope; } set { m_TriggerSlope = value; } }


        protected TriggerSource m_TriggerSource;
        /// <summary>
        /// The trigger source, level, slope, holdoff and timeout are independent fields. Setting
        /// the source does not reset the level or the slope.
        /// </summary>
        public virtual TriggerSource TriggerSource { get { return m_TriggerSource; } set { m_TriggerSource = value; } }


        protected double m_TriggerTimeout;
        public virtual double TriggerTimeout { get { return m_TriggerTimeout; } set { m_TriggerTimeout = value;; } }


        protected TriggerOutType m_Trigger1Output;
        /// <summary>
        /// Each trigger output is described by a type and a polarity field pair. Outputs 3 and 4
        /// use the same pair of types further down.
        /// </summary>
        public virtual TriggerOutType Trigger1Output { get { return m_Trigger1Output; } set { m_Trigger1Output = value; } }


        protected TriggerOutPolarity m_Trigger1OutputPolarity;
        public virtual TriggerOutPolarity Trigger1OutputPolarity { get { return m_Trigger1OutputPolarity; } set { m_Trigger1OutputPolarity = value; } }


        protected TriggerOutType m_Trigger2Output;
        public virtual TriggerOutType Trigger2Output { get { return m_Trigger2Output; } set { m_Trigger2Output = value; } }


        protected TriggerOutPolarity m_Trigger2OutputPolarity;
        public virtual TriggerOutPolarity Trigger2OutputPolarity { get { return m_Trigger2OutputPolarity; } set { m_Trigger2OutputPolarity = value; } }


        protected bool m_UsePreSelector;
        /// <summary>
        /// A different flag from m_UseRFPreselector further down. The two booleans are stored and
        /// can be set independently.
        /// </summary>
        public virtual bool UsePreSelector { get { return m_UsePreSelector; } set { m_UsePreSelector = value; } }


        protected int m_VideoDecimation;
        public virtual int VideoDecimation { get { return m_VideoDecimation; } set { m_VideoDecimation = value; } }


        protected AutoManual m_VideoDecimationMode;
        /// <summary>
        /// The mode and the VideoDecimation count are separate fields. Switching the mode does not
        /// change the stored count.
        /// </summary>
        public virtual AutoManual VideoDecimationMode { get { return m_VideoDecimationMode; } set { m_VideoDecimationMode = value; } }


        protected FrequencyReferenceType m_FrequencyReferenceSource;
        public virtual FrequencyReferenceType FrequencyReferenceSource { get { return m_FrequencyReferenceSource; } set { m_FrequencyReferenceSource = value; } }


        protected double m_ExternalReferenceFrequency;
        /// <summary>
        /// Stored whatever FrequencyReferenceSource holds, so a stale external frequency can remain
        /// after the source changes.
        /// </summary>
        public virtual double ExternalReferenceFrequency { get { return m_ExternalReferenceFrequency; } set { m_ExternalReferenceFrequency = value;; } }


        protected bool m_IQAccuracyMode;
        public virtual bool IQAccuracyMode { get { return m_IQAccuracyMode; } set { m_IQAccuracyMode = value; } }

        protected IEMCTimeDomainParams1 m_EMCTimeDomainParams1;
        /// <summary>
        /// Read-only like IQPairsParams. It returns the stored interface reference without a null
        /// check.
        /// </summary>
        public IEMCTimeDomainParams1 EMCTimeDomainParams1 { get { return m_EMCTimeDomainParams1; } }

        #region EMCTimeDomainParams1 members

        protected int m_FFTSize;
        /// <summary>
        /// Any int, including zero or a negative value, is stored. CategoryAttribute places the
        /// properties of this region under "TimeDomain" in a property grid.
        /// </summary>
        [CategoryAttribute("TimeDomain")]
        public virtual int FFTSize {get{return m_FFTSize;}set{m_FFTSize=value;}}

        
        protected double m_RBW;
        /// <summary>
        /// RBW, FFTSize and NumberOfBinsPerRBW are stored independently. Nothing here computes one
        /// from the others.
        /// </summary>
        [CategoryAttribute("TimeDomain")]
        public virtual double RBW {get{return m_RBW; }set{m_RBW=value;;}}

        
        protected double m_PercentOverlap;
        /// <summary>
        /// A plain double with no clamping, so a value outside any expected percentage range is
        /// kept as given.
        /// </summary>
        [CategoryAttribute("TimeDomain")]
        public virtual double PercentOverlap {get{return m_PercentOverlap; }set{m_PercentOverlap=value;;}}

        
        protected int m_NumberOfBinsPerRBW;
        [CategoryAttribute("TimeDomain")]
        public virtual int NumberOfBinsPerRBW {get{return m_NumberOfBinsPerRBW;}set{m_NumberOfBinsPerRBW=value;}}

        
        protected EMIDetector m_DetectorMode1;
        /// <summary>
        /// The four detector slots are separate fields. Unused slots keep whatever value was last
        /// assigned.
        /// </summary>
        [CategoryAttribute("TimeDomain")]
        public virtual EMIDetector DetectorMode1 {get{return m_DetectorMode1;}set{m_DetectorMode1=value;}}

        
        protected EMIDetector m_DetectorMode2;
        [CategoryAttribute("TimeDomain")]
        public virtual EMIDetector DetectorMode2 {get{return m_DetectorMode2;}set{m_DetectorMode2=value;}}

        
        protected EMIDetector m_DetectorMode3;
        [CategoryAttribute("TimeDomain")]
        public virtual EMIDetector DetectorMode3 {get{return m_DetectorMode3;}set{m_DetectorMode3=value;}}

        
        protected EMIDetector m_DetectorMode4;
        [CategoryAttribute("TimeDomain")]
        public virtual EMIDetector DetectorMode4 {get{return m_DetectorMode4;}set{m_DetectorMode4=value;}}

        
        protected int m_NumDetectors;
        /// <summary>
        /// Nothing here ties this count to DetectorMode1 through DetectorMode4. A value below 1 or
        /// above 4 is stored as given.
        /// </summary>
        [CategoryAttribute("TimeDomain")]
        public virtual int NumDetectors {get{return m_NumDetectors;}set{m_NumDetectors=value;}}

        
        protected double m_DwellTime;
        /// <summary>
        /// A double with no lower bound. Zero or a negative dwell is accepted by the setter.
        /// </summary>
        [CategoryAttribute("TimeDomain")]
        public virtual double DwellTime {get{return m_DwellTime; }set{m_DwellTime=value;;}}

        
        protected double m_AvailableIFBW;
        /// <summary>
        /// Unlike a derived value, this has a public setter, and any caller can overwrite it
        /// independently of IFBW.
        /// </summary>
        [CategoryAttribute("TimeDomain")]
        public virtual double AvailableIFBW {get{return m_AvailableIFBW; }set{m_AvailableIFBW=value;;}}

        
        protected bool m_NoiseCorrectionOn;
        [CategoryAttribute("TimeDomain")]
        public virtual bool NoiseCorrectionOn {get{return m_NoiseCorrectionOn;}set{m_NoiseCorrectionOn=value;}}
        #endregion

        protected IIQPairsParams1 m_IQPairsParams1;
        /// <summary>
        /// A read-only accessor for the interface-typed field that opens the next group of fields.
        /// </summary>
        public IIQPairsParams1 IQPairsParams1 { get { return m_IQPairsParams1; } }




        protected double m_FrameTrigSyncGlitchMaskHigh;
        /// <summary>
        /// This is the frame-trigger sync counterpart of the trigger glitch masks above. The high
        /// and low values are again not cross-checked.
        /// </summary>
        public virtual double FrameTrigSyncGlitchMaskHigh { get { return m_FrameTrigSyncGlitchMaskHigh; } set { m_FrameTrigSyncGlitchMaskHigh = value;; } }


        protected double m_FrameTrigSyncGlitchMaskLow;
        public virtual double FrameTrigSyncGlitchMaskLow { get { return m_FrameTrigSyncGlitchMaskLow; } set { m_FrameTrigSyncGlitchMaskLow = value;; } }

        protected IIQPairsParams2
			 m_IQPairsParams2;
        public IIQPairsParams2
            IQPairsParams2 { get { return m_IQPairsParams2; } }

        protected HWAccListIQInfo[] m_HWAccListIQConfig;
        /// <summary>
        /// Arrays are reference types, so the getter returns the stored array itself. Changing an
        /// element through the returned array changes this object's configuration.
        /// </summary>
        public virtual HWAccListIQInfo[] HWAccListIQConfig { get { return m_HWAccListIQConfig; } set { m_HWAccListIQConfig = value; } }

        protected GateHoldOffMode m_GateHoldOffMode;
        /// <summary>
        /// Each gate mode field and its numeric value (holdoff, recovery) are separate. Changing
        /// the mode does not reset the value.
        /// </summary>
        public virtual GateHoldOffMode GateHoldOffMode { get { return m_GateHoldOffMode; } set { m_GateHoldOffMode = value; } }


        protected double m_GateHoldOff;
        public virtual double GateHoldOff { get { return m_GateHoldOff; } set { m_GateHoldOff = value;; } }


        protected GateRecoveryMode m_GateRecoveryMode;
        public virtual GateRecoveryMode GateRecoveryMode { get { return m_GateRecoveryMode; } set { m_GateRecoveryMode = value; } }


        protected double m_GateRecovery;
        public virtual double GateRecovery { get { return m_GateRecovery; } set { m_GateRecovery = value;; } }


        protected double m_GateDelay;
        public virtual double GateDelay { get { return m_GateDelay; } set { m_GateDelay = value;; } }


        protected double m_GateDuration;
        /// <summary>
        /// Delay, duration and level are stored independently of GateMethod and GateSource, so they
        /// persist across changes of method or source.
        /// </summary>
        public virtual double GateDuration { get { return m_GateDuration; } set { m_GateDuration = value;; } }


        protected double m_GateLevel;
        public virtual double GateLevel { get { return m_GateLevel; } set { m_GateLevel = value;; } }


        protected GateMethod m_GateMethod;
        public virtual GateMethod GateMethod { get { return m_GateMethod; } set { m_GateMethod = value; } }


        protected GateSlope m_GateSlope;
        public virtual GateSlope GateSlope { get { return m_GateSlope; } set { m_GateSlope = value; } }


        protected GateSource m_GateSource;
        public virtual GateSource GateSource { get { return m_GateSource; } set { m_GateSource = value; } }


        protected GateType m_GateType;
        public virtual GateType GateType { get { return m_GateType; } set { m_GateType = value; } }

        protected IIQPairsParams3
			 m_IQPairsParams3;
        /// <summary>
        /// The read-only accessor for the interface-typed field that starts the channel-filter
        /// group.
        /// </summary>
        public IIQPairsParams3
            IQPairsParams3 { get { return m_IQPairsParams3; } }

        
        protected double m_ChannelFilterAlpha;
        public virtual double ChannelFilterAlpha {get{return m_ChannelFilterAlpha; }set{m_ChannelFilterAlpha=value;;}}

        
        protected double m_ChannelFilterBandwidth;
        public virtual double ChannelFilterBandwidth {get{return m_ChannelFilterBandwidth; }set{m_ChannelFilterBandwidth=value;;}}

        
        protected double m_ChannelFilterDelay;
        public virtual double ChannelFilterDelay {get{return m_ChannelFilterDelay; }set{m_ChannelFilterDelay=value;;}}

        
        protected int m_ChannelFilterTapCount;
        /// <summary>
        /// An int tap count held apart from m_ChannelFilterTaps. The setter does not resize or
        /// check that array.
        /// </summary>
        public virtual int ChannelFilterTapCount {get{return m_ChannelFilterTapCount;}set{m_ChannelFilterTapCount=value;}}

        
        protected ChannelFilterShapeEnum m_ChannelFilterShape;
        public virtual ChannelFilterShapeEnum ChannelFilterShape {get{return m_ChannelFilterShape;}set{m_ChannelFilterShape=value;}}

        
        /// <summary>
        /// Nothing in this class keeps the array length equal to ChannelFilterTapCount. A null or
        /// differently sized array is stored as given.
        /// </summary>
        protected double[] m_ChannelFilterTaps;

        /// <summary>
        /// From here on, the fields are protected with no accessor in this class, so only this type
        /// and derived types reach them directly.
        /// </summary>
        protected bool m_ForceFrameTrigSync;

        protected IIQPairsParams4
			 m_IQPairsParams4;

        /// <summary>
        /// A value-type Guid, so unlike the reference fields around it, this field can never be
        /// null.
        /// </summary>
        protected Guid m_ResourceHandle;


        protected AuxIFOutType m_AuxIFOutType;


        protected double m_ArbIFOutFreq;


        protected bool m_SetupOnly;


        protected bool m_EnableAuxTriggerDelay;

        protected IIQPairsParams5
			 m_IQPairsParams5;


        protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType;


        protected bool m_LowBandSwitchBypass;


        protected bool m_MechanicalAttenuatorBypass;


        /// <summary>
        /// This Guid identifier and m_CaptureName below are separate fields, and nothing here keeps
        /// them consistent.
        /// </summary>
        protected Guid m_CaptureID;


        protected string m_CaptureName;


        protected bool m_DeepCapture;


        protected bool m_ArbitrarySampleRate;


        protected bool m_RelativeWBBurstTrigger;


        protected double m_RelativeWBBurstTriggerPeakHoldTime;


        protected bool m_YtfLowNoise;


        protected AccumulationModeEnum m_AccumulationMode;


        /// <summary>
        /// The accumulation count and period are plain ints alongside m_AccumulationMode. None of
        /// them is checked against the others.
        /// </summary>
        protected int m_AccumulationCount;



        protected int m_AccumulationPeriod;


        protected CaptureBitPackingEnum m_CaptureBitPacking;

        protected IIQPairsParams6
			 m_IQPairsParams6;

        /// <summary>
        /// A reference to a marshalling object. It is null until something assigns it.
        /// </summary>
        protected DataMarshallingObject m_DataMarshallingObject;


        protected IIQPairsParams7
			 m_IQPairsParams7;

        /// <summary>
        /// Holds a FeldsparHardbopControl reference, used as it stands.
        /// </summary>
        protected FeldsparHardbopControl m_HardbopControl;

        
        protected double m_GateGlitchMaskHigh;

        
        protected double m_GateGlitchMaskLow;

        protected IIQPairsParams8
			 m_IQPairsParams8;


        /// <summary>
        /// This is separate from m_UsePreSelector above. The RF preselector band lock, cal path and
        /// frequencies that follow are kept regardless of this flag.
        /// </summary>
        protected bool m_UseRFPreselector;

        protected RFPresel_BandLockEnum m_RFPresel_BandLock;

        protected RFPresel_CalPathEnum m_RFPresel_CalPath;

        
        /// <summary>
        /// The filter tuning frequency and the DDS frequency are two independent doubles.
        /// </summary>
        protected double m_RFPresel_FilterTuningFrequency;

        
        protected double m_RFPresel_DDSFrequency;

        protected IIQPairsParams9
			 m_IQPairsParams9;


        protected MixerSetup m_MixerSetup;


        protected IIQPairsParams10
			 m_IQPairsParams10;


        /// <summary>
        /// The switch box flag, the selected input and the preamp setting are separate. The input
        /// and preamp values are kept even when the box is off.
        /// </summary>
        protected bool m_UseExternalSwitchBox;

        protected ExternalSignalInput m_ExternalRxInSwitch;

        protected bool m_ExternalRxPreampOn;

        protected IIQPairsParams11
			 m_IQPairsParams11;

        /// <summary>
        /// An array of string IDs. Its reference can be shared with whoever supplied it, like the
        /// other array fields.
        /// </summary>
        protected string[] m_ExtAmpCorIDs;


        protected bool m_ExtendIfFlatness;

        protected IIQPairsParams12
			 m_IQPairsParams12;

        /// <summary>
        /// The sync route config, m_SyncRouteConnectedModules and m_SyncRouteGroup are three
        /// distinct fields declared in different groups.
        /// </summary>
        protected SyncConfig m_SyncRoute;

        protected IIQPairsParams13
			 m_IQPairsParams13;

        protected FrequencyMaskTriggerSetup m_FrequencyMaskTriggerSetup;

        protected IIQPairsParams14
			 m_IQPairsParams14;

        
        /// <summary>
        /// The variable preamp gain, front-end attenuation and auto gain fields are independent.
        /// The auto flag does not overwrite m_AutoFeGain.
        /// </summary>
        protected double m_VarPreampGain;

        
        protected double m_FeElectAttenuation;

        
        protected bool m_AutoFeGainMode;

        
        protected double m_AutoFeGain;

        protected IIQPairsParams15
			 m_IQPairsParams15;

        protected ExternalSwitchBoxPreampLevel m_ExternalRxPreampLevel;


        protected bool m_CustomUserPortEnabled;


        protected int m_IOBCustomOutput;


        protected bool m_DiagnosticMode;

        /// <summary>
        /// The LISN transceiver, user port, type and earth settings are plain enum fields with no
        /// mutual checks.
        /// </summary>
        protected LISNTransceiverMode m_Transceiver1Mode;

        protected LISNTransceiverMode m_Transceiver2Mode;

        protected LISNUserPortDirection m_UserPort1Direction;

        protected LISNUserPortDirection m_UserPort2Direction;

        protected LISNType m_LISNType;

        protected UserPortLine m_UserPortLine;

        protected LISNPEarth m_ProtectiveEarthMode;


        protected bool m_HighPassFilterMode;

        /// <summary>
        /// Typed by an interface, so any implementation can be stored here, and the field is null
        /// until something assigns it.
        /// </summary>
        protected IFrontEndSetup m_FrontEndSetup;


        protected SignalPathOptimizationMode m_SignalPathOptimization;

        protected IIQPairsParams16
			 m_IQPairsParams16;

        /// <summary>
        /// Outputs 3 and 4 repeat the type/polarity pairing used for outputs 1 and 2.
        /// </summary>
        protected TriggerOutType m_Trigger3Output;

        protected TriggerOutPolarity m_Trigger3OutputPolarity;

        protected TriggerOutType m_Trigger4Output;

        protected TriggerOutPolarity m_Trigger4OutputPolarity;

        protected int[] m_SyncRouteConnectedModules;


        /// <summary>
        /// The criterion and the two durations after it are stored separately. Nothing here
        /// requires duration 1 to be less than duration 2.
        /// </summary>
        protected TriggerTimeQualificationCriteria m_TriggerTimeQualificationCriterion;

        
        protected double m_TriggerTimeQualifyDuration1;

        
        protected double m_TriggerTimeQualifyDuration2;

        /// <summary>
        /// The tap mode is separate from m_ChannelFilterShape and from the tap count and array
        /// above.
        /// </summary>
        protected ChannelFilterTapMode m_ChannelFilterMode;

        protected IIQPairsParams17
			 m_IQPairsParams17;

        /// <summary>
        /// An int offset that sits beside the double IFGain. Neither field updates the other.
        /// </summary>
        protected int m_IFGainOffset;


        /// <summary>
        /// An index plus the type/polarity pair selects and configures one PXI trigger output.
        /// </summary>
        protected int m_PxiTriggerOutputIndex;

        protected TriggerOutType m_PxiTriggerOutput;


        protected TriggerOutPolarity m_PxiTriggerOutputPolarity;

        protected IIQPairsParams18
			 m_IQPairsParams18;

        protected bool m_SegmentedCapture;


        /// <summary>
        /// The segment count, the pre/post trigger values (each in time and in points) and the
        /// segment length are all independent fields, with no conversion between the time and point
        /// forms.
        /// </summary>
        protected int m_SegmentCount;


        protected double m_SegmentPreTrigger;


        protected int m_SegmentPreTriggerPoints;

        
        protected double m_SegmentPostTrigger;

        
        protected int m_SegmentPostTriggerPoints;

        
        /// <summary>
        /// The fixed-length and fast-rearm flags do not clear the length or count values stored
        /// alongside them.
        /// </summary>
        protected bool m_FixedSegmentLength;

        
        protected bool m_FastSegmentRearm;

        
        /// <summary>
        /// The segment trigger reuses the TriggerSource and TriggerSlope types but is stored apart
        /// from m_TriggerSource and m_TriggerSlope.
        /// </summary>
        protected TriggerSource m_SegmentTrigger;

        
        protected double m_SegmentTriggerLevel;

        
        protected TriggerSlope m_SegmentTriggerSlope;

        
        protected double m_SegmentLength;

        
        protected int m_SegmentLengthPoints;

        
        protected ImageProtectMode m_ImageProtect;

        
        /// <summary>
        /// This is separate from ElecAttenuation, MechAttenuation and ExternalAtten.
        /// </summary>
        protected double m_SecondInputAttenuation;

        protected IIQPairsParams19
			 m_IQPairsParams19;

        protected SyncRouteGroup m_SyncRouteGroup;

        protected IIQPairsParams20
			 m_IQPairsParams20;


        protected bool m_LoDithering;

        protected IIQPairsParams21
			 m_IQPairsParams21;

        protected ImageShiftFrequency m_ImageShiftType;

        protected IIQPairsParams22
			 m_IQPairsParams22;

        
        /// <summary>
        /// The custom shift value is kept even when m_ImageShiftType selects another option.
        /// </summary>
        protected double m_ImageShiftCustom;

        
        /// <summary>
        /// Separate from m_TriggerTimeout. Segment and trigger timeouts can differ.
        /// </summary>
        protected double m_SegmentTimeout;

        protected IIQPairsParams23
			 m_IQPairsParams23;

        protected SoftwareFirFilterType m_SoftwareFilterSelect;

        protected TRPortPathSelection m_TRPortPathSelect;


        protected bool m_DodgeSpurs;


        /// <summary>
        /// Hysteresis for the segment trigger, with no link to m_SegmentTriggerLevel.
        /// </summary>
        protected double m_SegmentTriggerHysteresis;

        protected IIQPairsParams24
			 m_IQPairsParams24;

        protected RFPresel_Filter_Selection m_RFPresel_Filter_Selection;

        protected IIQPairsParams25
			 m_IQPairsParams25;

        /// <summary>
        /// A long that holds point counts beyond int range. For example, 3,000,000,000 exceeds
        /// int.MaxValue (2,147,483,647), fits only here, and does not go into AcquisitionPoints.
        /// </summary>
        protected long m_AcquisitionPoints64;


        protected IIQPairsParams26
			 m_IQPairsParams26;

        protected bool m_UsePortInSharedMemoryMap;

        protected IIQPairsParams27
			 m_IQPairsParams27;


        /// <summary>
        /// An array of Guid references. Null and duplicate entries are not screened here.
        /// </summary>
        protected Guid[] m_ExternalCombCalibrationCorrections;

        protected IEMCTimeDomainParams4 m_EMCTimeDomainParams4;

        #region EMCTimeDomainParams4 members

        /// <summary>
        /// A plain int with no bound, so zero or a negative iteration count is stored as given.
        /// </summary>
        protected int m_NumIterations;


        #endregion

        /// <summary>
        /// The last interface-typed field in the layout, matching the IEMCTimeDomainParams9
        /// interface that the class implements.
        /// </summary>
        protected IEMCTimeDomainParams9 m_EMCTimeDomainParams9;
        #endregion
    }

}
