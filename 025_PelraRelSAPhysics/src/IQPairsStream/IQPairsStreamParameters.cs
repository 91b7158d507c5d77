using System;


namespace PelraRel.SAPhysics.IQPairsStream
{

  [Serializable()]
  [System.ComponentModel.TypeConverter(typeof(IQPairsStreamConverter))]
  public partial class IQPairsStreamParameters : PelraRel.Physics.PhysicsParameters, IIQPairsStreamParams13,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams27, PelraRel.SAPhysics.IQPairs.IIQPairsParams26, PelraRel.SAPhysics.IQPairs.IIQPairsParams25,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams24, PelraRel.SAPhysics.IQPairs.IIQPairsParams23, PelraRel.SAPhysics.IQPairs.IIQPairsParams22,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams21, PelraRel.SAPhysics.IQPairs.IIQPairsParams20, PelraRel.SAPhysics.IQPairs.IIQPairsParams19,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams18, PelraRel.SAPhysics.IQPairs.IIQPairsParams17, PelraRel.SAPhysics.IQPairs.IIQPairsParams16,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams15, PelraRel.SAPhysics.IQPairs.IIQPairsParams14, PelraRel.SAPhysics.IQPairs.IIQPairsParams13,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams12, PelraRel.SAPhysics.IQPairs.IIQPairsParams11, PelraRel.SAPhysics.IQPairs.IIQPairsParams10,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams9, PelraRel.SAPhysics.IQPairs.IIQPairsParams8, PelraRel.SAPhysics.IQPairs.IIQPairsParams7,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams6, PelraRel.SAPhysics.IQPairs.IIQPairsParams5, PelraRel.SAPhysics.IQPairs.IIQPairsParams4,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams3, PelraRel.SAPhysics.IQPairs.IIQPairsParams2, PelraRel.SAPhysics.IQPairs.IIQPairsParams1,
    PelraRel.SAPhysics.IQPairs.IIQPairsParams,
    IIQPairsStreamParams12, IIQPairsStreamParams11, IIQPairsStreamParams10, IIQPairsStreamParams9, IIQPairsStreamParams8, IIQPairsStreamParams7, IIQPairsStreamParams6, IIQPairsStreamParams5, IIQPairsStreamParams4, IIQPairsStreamParams3, IIQPairsStreamParams2, IIQPairsStreamParams, IIQPairsStreamParams1, System.Runtime.Serialization.ISerializable
  {
    #region Store Model


    // Storage for every capture setting, with one protected field behind each property. Because
    // the type implements ISerializable, the formatter saves and restores it only through
    // GetObjectData and the (SerializationInfo, StreamingContext) constructor, not by copying
    // these fields. A field added here is not persisted unless that pair is extended to match.
    // Property grids edit the object through IQPairsStreamConverter, named in the TypeConverter
    // attribute.
    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams m_IQPairsParams;

    // This getter has no setter, so only this class or a derived class can assign the protected
    // field behind it. The other numbered IQPairsParams and IQPairsStreamParams getters follow the
    // same rule.
    public PelraRel.SAPhysics.IQPairs.IIQPairsParams IQPairsParams
    {
      get { return m_IQPairsParams; }
    }


    protected bool m_ADCDirect;

    // Properties are virtual so a derived class can override them. Derived code that writes a
    // protected field directly bypasses any such override.
    public virtual bool ADCDirect
    {
      get { return m_ADCDirect; }
      set { m_ADCDirect = value; }
    }


    // An enum field left unassigned holds the enum's zero value, which need not be a named member.
    // The same applies to every enum-typed field in this class.
    protected PelraRel.Physics.ADCDitherMode m_ADCDither;

    public virtual PelraRel.Physics.ADCDitherMode ADCDither
    {
      get { return m_ADCDither; }
      set { m_ADCDither = value; }
    }


    // AcquisitionPoints is an int stored apart from AcquisitionPoints64, and setting either leaves
    // the other unchanged. A count above int.MaxValue (2,147,483,647) fits only in the 64-bit
    // field, so code reading this one cannot assume it matches AcquisitionPoints64.
    protected int m_AcquisitionPoints;

    public virtual int AcquisitionPoints
    {
      get { return m_AcquisitionPoints; }
      set { m_AcquisitionPoints = value; }
    }


    // AcquisitionTime, AcquisitionPoints and SampleTime are three separate fields, and no setter
    // here recomputes the others. A caller that changes one must update the rest itself if they
    // are to stay consistent.
    protected double m_AcquisitionTime;
    
    public virtual double AcquisitionTime
    {
      get { return (double) m_AcquisitionTime; }
      set { m_AcquisitionTime = value; }
    }


    // This flag is stored on its own. Setting it does not change ElecAttenuation or
    // MechAttenuation.
    protected bool m_AutoAttenuator;

    public virtual bool AutoAttenuator
    {
      get { return m_AutoAttenuator; }
      set { m_AutoAttenuator = value; }
    }


    protected double m_CenterFrequency;
    
    public virtual double CenterFrequency
    {
      get { return (double) m_CenterFrequency; }
      set { m_CenterFrequency = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.DataFormat m_DataFormat;

    public virtual PelraRel.SAPhysics.IQPairs.DataFormat DataFormat
    {
      get { return m_DataFormat; }
      set { m_DataFormat = value; }
    }


    // The location string is null until assigned.
    protected string m_DataSourceLocation;

    // The Category attribute puts this property in the property grid's DataSource group, together
    // with DataSourceLocationType and DataSourceSimulationType. Properties without a Category
    // attribute fall into the grid's default Misc group. Changing the string on only one of them
    // splits the group.
    [System.ComponentModel.Category("DataSource")]
    public virtual string DataSourceLocation
    {
      get { return m_DataSourceLocation; }
      set { m_DataSourceLocation = value; }
    }


    protected PelraRel.Physics.DataSource.LocationType m_DataSourceLocationType;

    [System.ComponentModel.Category("DataSource")]
    public virtual PelraRel.Physics.DataSource.LocationType DataSourceLocationType
    {
      get { return m_DataSourceLocationType; }
      set { m_DataSourceLocationType = value; }
    }


    protected PelraRel.Physics.DataSource.SimulationType m_DataSourceSimulationType;

    [System.ComponentModel.Category("DataSource")]
    public virtual PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType
    {
      get { return m_DataSourceSimulationType; }
      set { m_DataSourceSimulationType = value; }
    }


    protected bool m_DCCoupled;

    public virtual bool DCCoupled
    {
      get { return m_DCCoupled; }
      set { m_DCCoupled = value; }
    }


    protected bool m_ElecAttBypass;

    public virtual bool ElecAttBypass
    {
      get { return m_ElecAttBypass; }
      set { m_ElecAttBypass = value; }
    }


    protected double m_ElecAttenuation;
    
    public virtual double ElecAttenuation
    {
      get { return (double) m_ElecAttenuation; }
      set { m_ElecAttenuation = value; }
    }


    protected double m_ExternalAtten;
    
    public virtual double ExternalAtten
    {
      get { return (double) m_ExternalAtten; }
      set { m_ExternalAtten = value; }
    }


    protected PelraRel.Physics.RBWType m_FilterShape;

    public virtual PelraRel.Physics.RBWType FilterShape
    {
      get { return m_FilterShape; }
      set { m_FilterShape = value; }
    }


    protected double m_FrameTrigOffsetOnce;
    
    public virtual double FrameTrigOffsetOnce
    {
      get { return (double) m_FrameTrigOffsetOnce; }
      set { m_FrameTrigOffsetOnce = value; }
    }


    protected double m_FrameTriggerPeriod;
    
    public virtual double FrameTriggerPeriod
    {
      get { return (double) m_FrameTriggerPeriod; }
      set { m_FrameTriggerPeriod = value; }
    }


    protected PelraRel.Physics.PeriodTrigSyncSource m_FrameTriggerSync;

    public virtual PelraRel.Physics.PeriodTrigSyncSource FrameTriggerSync
    {
      get { return m_FrameTriggerSync; }
      set { m_FrameTriggerSync = value; }
    }


    protected double m_IFBW;
    
    public virtual double IFBW
    {
      get { return (double) m_IFBW; }
      set { m_IFBW = value; }
    }


    protected bool m_IFMixACPFilter;

    public virtual bool IFMixACPFilter
    {
      get { return m_IFMixACPFilter; }
      set { m_IFMixACPFilter = value; }
    }


    protected bool m_IFWideMax;

    public virtual bool IFWideMax
    {
      get { return m_IFWideMax; }
      set { m_IFWideMax = value; }
    }


    protected double m_IFGain;
    
    public virtual double IFGain
    {
      get { return (double) m_IFGain; }
      set { m_IFGain = value; }
    }


    protected PelraRel.Physics.IFTypes m_IFType;

    public virtual PelraRel.Physics.IFTypes IFType
    {
      get { return m_IFType; }
      set { m_IFType = value; }
    }


    protected PelraRel.Physics.LOMode m_LOMode;

    public virtual PelraRel.Physics.LOMode LOMode
    {
      get { return m_LOMode; }
      set { m_LOMode = value; }
    }


    protected double m_MechAttenuation;

    public virtual double MechAttenuation
    {
      get { return (double) m_MechAttenuation; }
      set { m_MechAttenuation = value; }
    }


    protected double m_PreFilterBW;

    public virtual double PreFilterBW
    {
      get { return (double) m_PreFilterBW; }
      set { m_PreFilterBW = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.PreFilterEnable m_PreFilterEnable;

    public virtual PelraRel.SAPhysics.IQPairs.PreFilterEnable PreFilterEnable
    {
      get { return m_PreFilterEnable; }
      set { m_PreFilterEnable = value; }
    }


    protected PelraRel.Physics.PreAmpMode m_PreAmpMode;

    public virtual PelraRel.Physics.PreAmpMode PreAmpMode
    {
      get { return m_PreAmpMode; }
      set { m_PreAmpMode = value; }
    }


    protected double m_PreSelectorOffset;
    
    public virtual double PreSelectorOffset
    {
      get { return (double) m_PreSelectorOffset; }
      set { m_PreSelectorOffset = value; }
    }


    protected PelraRel.Physics.OffLowMedHigh m_RecycleData;

    public virtual PelraRel.Physics.OffLowMedHigh RecycleData
    {
      get { return m_RecycleData; }
      set { m_RecycleData = value; }
    }


    protected double m_RFGain;

    public virtual double RFGain
    {
      get { return (double) m_RFGain; }
      set { m_RFGain = value; }
    }


    protected double m_SampleTime;
    
    public virtual double SampleTime
    {
      get { return (double) m_SampleTime; }
      set { m_SampleTime = value; }
    }


    protected PelraRel.Physics.SignalInput m_SignalInput;

    public virtual PelraRel.Physics.SignalInput SignalInput
    {
      get { return m_SignalInput; }
      set { m_SignalInput = value; }
    }


    protected PelraRel.Physics.OnOff m_TimeCorrections;

    public virtual PelraRel.Physics.OnOff TimeCorrections
    {
      get { return m_TimeCorrections; }
      set { m_TimeCorrections = value; }
    }


    // TriggerDelay (a time) and TriggerDelayPoints (a count) are independent fields. Setting one
    // does not update the other.
    protected double m_TriggerDelay;
    
    public virtual double TriggerDelay
    {
      get { return (double) m_TriggerDelay; }
      set { m_TriggerDelay = value; }
    }


    protected int m_TriggerDelayPoints;

    public virtual int TriggerDelayPoints
    {
      get { return m_TriggerDelayPoints; }
      set { m_TriggerDelayPoints = value; }
    }


    // The high and low glitch masks are separate fields. These setters enforce no ordering between
    // them and accept any double, including NaN.
    protected double m_TriggerGlitchMaskHigh;
    
    public virtual double TriggerGlitchMaskHigh
    {
      get { return (double) m_TriggerGlitchMaskHigh; }
      set { m_TriggerGlitchMaskHigh = value; }
    }


    protected double m_TriggerGlitchMaskLow;
    
    public virtual double TriggerGlitchMaskLow
    {
      get { return (double) m_TriggerGlitchMaskLow; }
      set { m_TriggerGlitchMaskLow = value; }
    }


    protected double m_TriggerHoldoff;
    
    public virtual double TriggerHoldoff
    {
      get { return (double) m_TriggerHoldoff; }
      set { m_TriggerHoldoff = value; }
    }


    protected double m_TriggerLevel;
    
    public virtual double TriggerLevel
    {
      get { return (double) m_TriggerLevel; }
      set { m_TriggerLevel = value; }
    }


    protected PelraRel.Physics.TriggerSlope m_TriggerSlope;

    public virtual PelraRel.Physics.TriggerSlope TriggerSlope
    {
      get { return m_TriggerSlope; }
      set { m_TriggerSlope = value; }
    }


    protected PelraRel.Physics.TriggerSource m_TriggerSource;

    public virtual PelraRel.Physics.TriggerSource TriggerSource
    {
      get { return m_TriggerSource; }
      set { m_TriggerSource = value; }
    }


    protected double m_TriggerTimeout;
    
    public virtual double TriggerTimeout
    {
      get { return (double) m_TriggerTimeout; }
      set { m_TriggerTimeout = value; }
    }


    // Trigger outputs 1 to 4 and the PXI output each pair a TriggerOutType with a
    // TriggerOutPolarity. Each half of a pair is set independently.
    protected PelraRel.Physics.TriggerOutType m_Trigger1Output;

    public virtual PelraRel.Physics.TriggerOutType Trigger1Output
    {
      get { return m_Trigger1Output; }
      set { m_Trigger1Output = value; }
    }


    protected PelraRel.Physics.TriggerOutPolarity m_Trigger1OutputPolarity;

    public virtual PelraRel.Physics.TriggerOutPolarity Trigger1OutputPolarity
    {
      get { return m_Trigger1OutputPolarity; }
      set { m_Trigger1OutputPolarity = value; }
    }


    protected PelraRel.Physics.TriggerOutType m_Trigger2Output;

    public virtual PelraRel.Physics.TriggerOutType Trigger2Output
    {
      get { return m_Trigger2Output; }
      set { m_Trigger2Output = value; }
    }


    protected PelraRel.Physics.TriggerOutPolarity m_Trigger2OutputPolarity;

    public virtual PelraRel.Physics.TriggerOutPolarity Trigger2OutputPolarity
    {
      get { return m_Trigger2OutputPolarity; }
      set { m_Trigger2OutputPolarity = value; }
    }

    protected bool m_UsePreSelector;

    public virtual bool UsePreSelector
    {
      get { return m_UsePreSelector; }
      set { m_UsePreSelector = value; }
    }


    // The decimation factor is an int with no range check. It is kept whatever VideoDecimationMode
    // holds.
    protected int m_VideoDecimation;

    public virtual int VideoDecimation
    {
      get { return m_VideoDecimation; }
      set { m_VideoDecimation = value; }
    }


    protected PelraRel.Physics.AutoManual m_VideoDecimationMode;

    public virtual PelraRel.Physics.AutoManual VideoDecimationMode
    {
      get { return m_VideoDecimationMode; }
      set { m_VideoDecimationMode = value; }
    }


    protected PelraRel.Physics.FrequencyReferenceType m_FrequencyReferenceSource;

    public virtual PelraRel.Physics.FrequencyReferenceType FrequencyReferenceSource
    {
      get { return m_FrequencyReferenceSource; }
      set { m_FrequencyReferenceSource = value; }
    }


    // The external reference frequency is kept whatever FrequencyReferenceSource is set to.
    protected double m_ExternalReferenceFrequency;

    public virtual double ExternalReferenceFrequency
    {
      get { return (double) m_ExternalReferenceFrequency; }
      set { m_ExternalReferenceFrequency = value; }
    }


    protected bool m_IQAccuracyMode;

    public virtual bool IQAccuracyMode
    {
      get { return m_IQAccuracyMode; }
      set { m_IQAccuracyMode = value; }
    }


    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams1 m_IQPairsStreamParams1;

    public PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams1 IQPairsStreamParams1
    {
      get { return m_IQPairsStreamParams1; }
    }


    protected StreamPort m_StreamingPort;

    // The Stream category groups StreamingPort, UpdateRate, OverloadStatusPollingRate and
    // StreamLength in the grid. All four must keep the same string to stay together.
    [System.ComponentModel.Category("Stream")]
    public virtual StreamPort StreamingPort
    {
      get { return m_StreamingPort; }
      set { m_StreamingPort = value; }
    }


    protected double m_UpdateRate;

    [System.ComponentModel.Category("Stream")]
    public virtual double UpdateRate
    {
      get { return (double) m_UpdateRate; }
      set { m_UpdateRate = value; }
    }

    protected double m_OverloadStatusPollingRate;

    [System.ComponentModel.Category("Stream")]
    public virtual double OverloadStatusPollingRate
    {
      get { return (double) m_OverloadStatusPollingRate; }
      set { m_OverloadStatusPollingRate = value; }
    }


    // StreamLength is a long with no range check. Zero or a negative length is stored as given.
    protected long m_StreamLength;

    [System.ComponentModel.Category("Stream")]
    public virtual long StreamLength
    {
      get { return m_StreamLength; }
      set { m_StreamLength = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams1 m_IQPairsParams1;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams1 IQPairsParams1
    {
      get { return m_IQPairsParams1; }
    }


    // The frame-trigger sync glitch masks are independent of each other and of the trigger glitch
    // masks. No ordering between high and low is enforced here.
    protected double m_FrameTrigSyncGlitchMaskHigh;

    public virtual double FrameTrigSyncGlitchMaskHigh
    {
      get { return (double) m_FrameTrigSyncGlitchMaskHigh; }
      set { m_FrameTrigSyncGlitchMaskHigh = value; }
    }


    protected double m_FrameTrigSyncGlitchMaskLow;

    public virtual double FrameTrigSyncGlitchMaskLow
    {
      get { return (double) m_FrameTrigSyncGlitchMaskLow; }
      set { m_FrameTrigSyncGlitchMaskLow = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams2 m_IQPairsParams2;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams2 IQPairsParams2
    {
      get { return m_IQPairsParams2; }
    }


    // The getter hands out the stored array itself, and the setter keeps the caller's reference
    // without copying. Changing an element through either side therefore changes this object's
    // configuration. Null is accepted and returned as is.
    protected PelraRel.Physics.HWAccListIQInfo[] m_HWAccListIQConfig;

    public virtual PelraRel.Physics.HWAccListIQInfo[] HWAccListIQConfig
    {
      get { return m_HWAccListIQConfig; }
      set { m_HWAccListIQConfig = value; }
    }


    protected PelraRel.Physics.GateHoldOffMode m_GateHoldOffMode;

    public virtual PelraRel.Physics.GateHoldOffMode GateHoldOffMode
    {
      get { return m_GateHoldOffMode; }
      set { m_GateHoldOffMode = value; }
    }


    protected double m_GateHoldOff;
    
    public virtual double GateHoldOff
    {
      get { return (double) m_GateHoldOff; }
      set { m_GateHoldOff = value; }
    }


    protected PelraRel.Physics.GateRecoveryMode m_GateRecoveryMode;

    public virtual PelraRel.Physics.GateRecoveryMode GateRecoveryMode
    {
      get { return m_GateRecoveryMode; }
      set { m_GateRecoveryMode = value; }
    }


    protected double m_GateRecovery;
    
    public virtual double GateRecovery
    {
      get { return (double) m_GateRecovery; }
      set { m_GateRecovery = value; }
    }


    protected double m_GateDelay;
    
    public virtual double GateDelay
    {
      get { return (double) m_GateDelay; }
      set { m_GateDelay = value; }
    }


    protected double m_GateDuration;
    
    public virtual double GateDuration
    {
      get { return (double) m_GateDuration; }
      set { m_GateDuration = value; }
    }


    protected double m_GateLevel;
    
    public virtual double GateLevel
    {
      get { return (double) m_GateLevel; }
      set { m_GateLevel = value; }
    }


    protected PelraRel.Physics.GateMethod m_GateMethod;

    public virtual PelraRel.Physics.GateMethod GateMethod
    {
      get { return m_GateMethod; }
      set { m_GateMethod = value; }
    }


    protected PelraRel.Physics.GateSlope m_GateSlope;

    public virtual PelraRel.Physics.GateSlope GateSlope
    {
      get { return m_GateSlope; }
      set { m_GateSlope = value; }
    }


    protected PelraRel.Physics.GateSource m_GateSource;

    public virtual PelraRel.Physics.GateSource GateSource
    {
      get { return m_GateSource; }
      set { m_GateSource = value; }
    }


    protected PelraRel.Physics.GateType m_GateType;

    public virtual PelraRel.Physics.GateType GateType
    {
      get { return m_GateType; }
      set { m_GateType = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams3 m_IQPairsParams3;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams3 IQPairsParams3
    {
      get { return m_IQPairsParams3; }
    }


    // The channel filter values (alpha, bandwidth, delay, shape, tap count and taps) are separate
    // fields. None of these setters derives one from another.
    protected double m_ChannelFilterAlpha;

    public virtual double ChannelFilterAlpha
    {
      get { return (double) m_ChannelFilterAlpha; }
      set { m_ChannelFilterAlpha = value; }
    }


    protected double m_ChannelFilterBandwidth;

    public virtual double ChannelFilterBandwidth
    {
      get { return (double) m_ChannelFilterBandwidth; }
      set { m_ChannelFilterBandwidth = value; }
    }


    protected double m_ChannelFilterDelay;

    public virtual double ChannelFilterDelay
    {
      get { return (double) m_ChannelFilterDelay; }
      set { m_ChannelFilterDelay = value; }
    }


    // ChannelFilterTapCount is stored separately from ChannelFilterTaps. Assigning a new tap array
    // does not change this count, so the count and ChannelFilterTaps.Length can differ.
    protected int m_ChannelFilterTapCount;

    public virtual int ChannelFilterTapCount
    {
      get { return m_ChannelFilterTapCount; }
      set { m_ChannelFilterTapCount = value; }
    }


    protected PelraRel.Physics.ChannelFilterShapeEnum m_ChannelFilterShape;

    public virtual PelraRel.Physics.ChannelFilterShapeEnum ChannelFilterShape
    {
      get { return m_ChannelFilterShape; }
      set { m_ChannelFilterShape = value; }
    }


    // The tap array is shared with the caller in the same way as HWAccListIQConfig. Null is
    // accepted.
    protected double[] m_ChannelFilterTaps;
    
    public virtual double[] ChannelFilterTaps
    {
      get { return m_ChannelFilterTaps; }
      set { m_ChannelFilterTaps = value; }
    }


    protected bool m_ForceFrameTrigSync;
    
    public virtual bool ForceFrameTrigSync
    {
      get { return m_ForceFrameTrigSync; }
      set { m_ForceFrameTrigSync = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams4 m_IQPairsParams4;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams4 IQPairsParams4
    {
      get { return m_IQPairsParams4; }
    }


    protected System.Guid m_ResourceHandle;

    public virtual System.Guid ResourceHandle
    {
      get { return m_ResourceHandle; }
      set { m_ResourceHandle = value; }
    }


    protected PelraRel.Physics.AuxIFOutType m_AuxIFOutType;

    // The Aux IF Out category groups AuxIFOutType with ArbIFOutFreq in the grid.
    [System.ComponentModel.Category("Aux IF Out")]
    public virtual PelraRel.Physics.AuxIFOutType AuxIFOutType
    {
      get { return m_AuxIFOutType; }
      set { m_AuxIFOutType = value; }
    }


    protected double m_ArbIFOutFreq;

    [System.ComponentModel.Category("Aux IF Out")]
    public virtual double ArbIFOutFreq
    {
      get { return (double) m_ArbIFOutFreq; }
      set { m_ArbIFOutFreq = value; }
    }


    protected bool m_SetupOnly;

    public virtual bool SetupOnly
    {
      get { return m_SetupOnly; }
      set { m_SetupOnly = value; }
    }


    protected bool m_EnableAuxTriggerDelay;

    public virtual bool EnableAuxTriggerDelay
    {
      get { return m_EnableAuxTriggerDelay; }
      set { m_EnableAuxTriggerDelay = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams5 m_IQPairsParams5;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams5 IQPairsParams5
    {
      get { return m_IQPairsParams5; }
    }


    protected PelraRel.Physics.ExternalReferenceLockBWType m_ExternalReferenceLockBWType;

    public virtual PelraRel.Physics.ExternalReferenceLockBWType ExternalReferenceLockBWType
    {
      get { return m_ExternalReferenceLockBWType; }
      set { m_ExternalReferenceLockBWType = value; }
    }


    protected bool m_LowBandSwitchBypass;

    public virtual bool LowBandSwitchBypass
    {
      get { return m_LowBandSwitchBypass; }
      set { m_LowBandSwitchBypass = value; }
    }


    protected bool m_MechanicalAttenuatorBypass;

    public virtual bool MechanicalAttenuatorBypass
    {
      get { return m_MechanicalAttenuatorBypass; }
      set { m_MechanicalAttenuatorBypass = value; }
    }


    protected System.Guid m_CaptureID;

    public virtual System.Guid CaptureID
    {
      get { return m_CaptureID; }
      set { m_CaptureID = value; }
    }


    // The capture name is null until assigned.
    protected string m_CaptureName;

    public virtual string CaptureName
    {
      get { return m_CaptureName; }
      set { m_CaptureName = value; }
    }


    protected bool m_DeepCapture;

    public virtual bool DeepCapture
    {
      get { return m_DeepCapture; }
      set { m_DeepCapture = value; }
    }


    protected bool m_ArbitrarySampleRate;

    public virtual bool ArbitrarySampleRate
    {
      get { return m_ArbitrarySampleRate; }
      set { m_ArbitrarySampleRate = value; }
    }


    protected bool m_RelativeWBBurstTrigger;

    public virtual bool RelativeWBBurstTrigger
    {
      get { return m_RelativeWBBurstTrigger; }
      set { m_RelativeWBBurstTrigger = value; }
    }


    protected double m_RelativeWBBurstTriggerPeakHoldTime;

    public virtual double RelativeWBBurstTriggerPeakHoldTime
    {
      get { return (double) m_RelativeWBBurstTriggerPeakHoldTime; }
      set { m_RelativeWBBurstTriggerPeakHoldTime = value; }
    }


    protected bool m_YtfLowNoise;

    public virtual bool YtfLowNoise
    {
      get { return m_YtfLowNoise; }
      set { m_YtfLowNoise = value; }
    }


    protected PelraRel.Physics.AccumulationModeEnum m_AccumulationMode;

    public virtual PelraRel.Physics.AccumulationModeEnum AccumulationMode
    {
      get { return m_AccumulationMode; }
      set { m_AccumulationMode = value; }
    }


    protected int m_AccumulationCount;

    public virtual int AccumulationCount
    {
      get { return m_AccumulationCount; }
      set { m_AccumulationCount = value; }
    }


    protected int m_AccumulationPeriod;

    public virtual int AccumulationPeriod
    {
      get { return m_AccumulationPeriod; }
      set { m_AccumulationPeriod = value; }
    }


    protected PelraRel.Physics.CaptureBitPackingEnum m_CaptureBitPacking;

    public virtual PelraRel.Physics.CaptureBitPackingEnum CaptureBitPacking
    {
      get { return m_CaptureBitPacking; }
      set { m_CaptureBitPacking = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams6 m_IQPairsParams6;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams6 IQPairsParams6
    {
      get { return m_IQPairsParams6; }
    }


    protected PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject m_DataMarshallingObject;

    public virtual PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject
    {
      get { return m_DataMarshallingObject; }
      set { m_DataMarshallingObject = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams7 m_IQPairsParams7;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams7 IQPairsParams7
    {
      get { return m_IQPairsParams7; }
    }


    protected PelraRel.SAPhysics.IQPairs.FeldsparHardbopControl m_HardbopControl;

    public virtual PelraRel.SAPhysics.IQPairs.FeldsparHardbopControl HardbopControl
    {
      get { return m_HardbopControl; }
      set { m_HardbopControl = value; }
    }


    // The gate glitch masks follow the same rule: they are two independent values with no ordering
    // enforced.
    protected double m_GateGlitchMaskHigh;

    public virtual double GateGlitchMaskHigh
    {
      get { return (double) m_GateGlitchMaskHigh; }
      set { m_GateGlitchMaskHigh = value; }
    }


    protected double m_GateGlitchMaskLow;

    public virtual double GateGlitchMaskLow
    {
      get { return (double) m_GateGlitchMaskLow; }
      set { m_GateGlitchMaskLow = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams8 m_IQPairsParams8;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams8 IQPairsParams8
    {
      get { return m_IQPairsParams8; }
    }


    protected bool m_UseRFPreselector;

    public virtual bool UseRFPreselector
    {
      get { return m_UseRFPreselector; }
      set { m_UseRFPreselector = value; }
    }


    protected PelraRel.Physics.RFPresel_BandLockEnum m_RFPresel_BandLock;

    public virtual PelraRel.Physics.RFPresel_BandLockEnum RFPresel_BandLock
    {
      get { return m_RFPresel_BandLock; }
      set { m_RFPresel_BandLock = value; }
    }


    protected PelraRel.Physics.RFPresel_CalPathEnum m_RFPresel_CalPath;

    public virtual PelraRel.Physics.RFPresel_CalPathEnum RFPresel_CalPath
    {
      get { return m_RFPresel_CalPath; }
      set { m_RFPresel_CalPath = value; }
    }


    protected double m_RFPresel_FilterTuningFrequency;

    public virtual double RFPresel_FilterTuningFrequency
    {
      get { return (double) m_RFPresel_FilterTuningFrequency; }
      set { m_RFPresel_FilterTuningFrequency = value; }
    }


    // The DDS frequency and RFPresel_FilterTuningFrequency are stored independently. Neither
    // setter updates the other.
    protected double m_RFPresel_DDSFrequency;

    public virtual double RFPresel_DDSFrequency
    {
      get { return (double) m_RFPresel_DDSFrequency; }
      set { m_RFPresel_DDSFrequency = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams9 m_IQPairsParams9;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams9 IQPairsParams9
    {
      get { return m_IQPairsParams9; }
    }


    protected PelraRel.SAPhysics.ExternalMixing.MixerSetup m_MixerSetup;

    public virtual PelraRel.SAPhysics.ExternalMixing.MixerSetup MixerSetup
    {
      get { return m_MixerSetup; }
      set { m_MixerSetup = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams10 m_IQPairsParams10;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams10 IQPairsParams10
    {
      get { return m_IQPairsParams10; }
    }


    protected bool m_UseExternalSwitchBox;

    public virtual bool UseExternalSwitchBox
    {
      get { return m_UseExternalSwitchBox; }
      set { m_UseExternalSwitchBox = value; }
    }


    protected PelraRel.Physics.ExternalSignalInput m_ExternalRxInSwitch;

    public virtual PelraRel.Physics.ExternalSignalInput ExternalRxInSwitch
    {
      get { return m_ExternalRxInSwitch; }
      set { m_ExternalRxInSwitch = value; }
    }


    protected bool m_ExternalRxPreampOn;

    public virtual bool ExternalRxPreampOn
    {
      get { return m_ExternalRxPreampOn; }
      set { m_ExternalRxPreampOn = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams11 m_IQPairsParams11;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams11 IQPairsParams11
    {
      get { return m_IQPairsParams11; }
    }


    // The array reference is stored and returned without copying, so element changes made by the
    // caller show up here. Null is accepted.
    protected string[] m_ExtAmpCorIDs;

    public virtual string[] ExtAmpCorIDs
    {
      get { return m_ExtAmpCorIDs; }
      set { m_ExtAmpCorIDs = value; }
    }


    protected bool m_ExtendIfFlatness;

    public virtual bool ExtendIfFlatness
    {
      get { return m_ExtendIfFlatness; }
      set { m_ExtendIfFlatness = value; }
    }


    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams m_IQPairsStreamParams;

    public PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams IQPairsStreamParams
    {
      get { return m_IQPairsStreamParams; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams12 m_IQPairsParams12;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams12 IQPairsParams12
    {
      get { return m_IQPairsParams12; }
    }


    protected PelraRel.Physics.SyncConfig m_SyncRoute;

    public virtual PelraRel.Physics.SyncConfig SyncRoute
    {
      get { return m_SyncRoute; }
      set { m_SyncRoute = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams13 m_IQPairsParams13;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams13 IQPairsParams13
    {
      get { return m_IQPairsParams13; }
    }


    protected PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup m_FrequencyMaskTriggerSetup;

    public virtual PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
    {
      get { return m_FrequencyMaskTriggerSetup; }
      set { m_FrequencyMaskTriggerSetup = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams14 m_IQPairsParams14;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams14 IQPairsParams14
    {
      get { return m_IQPairsParams14; }
    }


    protected double m_VarPreampGain;

    public virtual double VarPreampGain
    {
      get { return (double) m_VarPreampGain; }
      set { m_VarPreampGain = value; }
    }


    protected double m_FeElectAttenuation;
    
    public virtual double FeElectAttenuation
    {
      get { return (double) m_FeElectAttenuation; }
      set { m_FeElectAttenuation = value; }
    }


    // AutoFeGain keeps its stored value regardless of this mode flag. Neither setter changes the
    // other.
    protected bool m_AutoFeGainMode;

    public virtual bool AutoFeGainMode
    {
      get { return m_AutoFeGainMode; }
      set { m_AutoFeGainMode = value; }
    }


    protected double m_AutoFeGain;

    public virtual double AutoFeGain
    {
      get { return (double) m_AutoFeGain; }
      set { m_AutoFeGain = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams15 m_IQPairsParams15;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams15 IQPairsParams15
    {
      get { return m_IQPairsParams15; }
    }


    protected PelraRel.Physics.ExternalSwitchBoxPreampLevel m_ExternalRxPreampLevel;

    public virtual PelraRel.Physics.ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
    {
      get { return m_ExternalRxPreampLevel; }
      set { m_ExternalRxPreampLevel = value; }
    }


    protected bool m_CustomUserPortEnabled;

    public virtual bool CustomUserPortEnabled
    {
      get { return m_CustomUserPortEnabled; }
      set { m_CustomUserPortEnabled = value; }
    }


    protected int m_IOBCustomOutput;

    public virtual int IOBCustomOutput
    {
      get { return m_IOBCustomOutput; }
      set { m_IOBCustomOutput = value; }
    }


    protected bool m_DiagnosticMode;

    public virtual bool DiagnosticMode
    {
      get { return m_DiagnosticMode; }
      set { m_DiagnosticMode = value; }
    }


    protected PelraRel.Physics.LISNTransceiverMode m_Transceiver1Mode;

    public virtual PelraRel.Physics.LISNTransceiverMode Transceiver1Mode
    {
      get { return m_Transceiver1Mode; }
      set { m_Transceiver1Mode = value; }
    }


    protected PelraRel.Physics.LISNTransceiverMode m_Transceiver2Mode;

    public virtual PelraRel.Physics.LISNTransceiverMode Transceiver2Mode
    {
      get { return m_Transceiver2Mode; }
      set { m_Transceiver2Mode = value; }
    }


    protected PelraRel.Physics.LISNUserPortDirection m_UserPort1Direction;

    public virtual PelraRel.Physics.LISNUserPortDirection UserPort1Direction
    {
      get { return m_UserPort1Direction; }
      set { m_UserPort1Direction = value; }
    }


    protected PelraRel.Physics.LISNUserPortDirection m_UserPort2Direction;

    public virtual PelraRel.Physics.LISNUserPortDirection UserPort2Direction
    {
      get { return m_UserPort2Direction; }
      set { m_UserPort2Direction = value; }
    }


    protected PelraRel.Physics.LISNType m_LISNType;

    public virtual PelraRel.Physics.LISNType LISNType
    {
      get { return m_LISNType; }
      set { m_LISNType = value; }
    }


    protected PelraRel.Physics.UserPortLine m_UserPortLine;

    public virtual PelraRel.Physics.UserPortLine UserPortLine
    {
      get { return m_UserPortLine; }
      set { m_UserPortLine = value; }
    }


    protected PelraRel.Physics.LISNPEarth m_ProtectiveEarthMode;

    public virtual PelraRel.Physics.LISNPEarth ProtectiveEarthMode
    {
      get { return m_ProtectiveEarthMode; }
      set { m_ProtectiveEarthMode = value; }
    }


    protected bool m_HighPassFilterMode;

    public virtual bool HighPassFilterMode
    {
      get { return m_HighPassFilterMode; }
      set { m_HighPassFilterMode = value; }
    }


    protected PelraRel.SAPhysics.PowerRanging.IFrontEndSetup m_FrontEndSetup;

    public virtual PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup
    {
      get { return m_FrontEndSetup; }
      set { m_FrontEndSetup = value; }
    }


    protected PelraRel.Physics.SignalPathOptimizationMode m_SignalPathOptimization;

    public virtual PelraRel.Physics.SignalPathOptimizationMode SignalPathOptimization
    {
      get { return m_SignalPathOptimization; }
      set { m_SignalPathOptimization = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams16 m_IQPairsParams16;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams16 IQPairsParams16
    {
      get { return m_IQPairsParams16; }
    }


    protected PelraRel.Physics.TriggerOutType m_Trigger3Output;

    public virtual PelraRel.Physics.TriggerOutType Trigger3Output
    {
      get { return m_Trigger3Output; }
      set { m_Trigger3Output = value; }
    }


    protected PelraRel.Physics.TriggerOutPolarity m_Trigger3OutputPolarity;

    public virtual PelraRel.Physics.TriggerOutPolarity Trigger3OutputPolarity
    {
      get { return m_Trigger3OutputPolarity; }
      set { m_Trigger3OutputPolarity = value; }
    }


    protected PelraRel.Physics.TriggerOutType m_Trigger4Output;

    public virtual PelraRel.Physics.TriggerOutType Trigger4Output
    {
      get { return m_Trigger4Output; }
      set { m_Trigger4Output = value; }
    }


    protected PelraRel.Physics.TriggerOutPolarity m_Trigger4OutputPolarity;

    public virtual PelraRel.Physics.TriggerOutPolarity Trigger4OutputPolarity
    {
      get { return m_Trigger4OutputPolarity; }
      set { m_Trigger4OutputPolarity = value; }
    }


    // The module list is shared with the caller, not copied. Null is accepted.
    protected int[] m_SyncRouteConnectedModules;

    public virtual int[] SyncRouteConnectedModules
    {
      get { return m_SyncRouteConnectedModules; }
      set { m_SyncRouteConnectedModules = value; }
    }


    protected PelraRel.Physics.TriggerTimeQualificationCriteria m_TriggerTimeQualificationCriterion;

    public virtual PelraRel.Physics.TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
    {
      get { return m_TriggerTimeQualificationCriterion; }
      set { m_TriggerTimeQualificationCriterion = value; }
    }


    protected double m_TriggerTimeQualifyDuration1;

    public virtual double TriggerTimeQualifyDuration1
    {
      get { return (double) m_TriggerTimeQualifyDuration1; }
      set { m_TriggerTimeQualifyDuration1 = value; }
    }


    protected double m_TriggerTimeQualifyDuration2;

    public virtual double TriggerTimeQualifyDuration2
    {
      get { return (double) m_TriggerTimeQualifyDuration2; }
      set { m_TriggerTimeQualifyDuration2 = value; }
    }


    protected PelraRel.Physics.ChannelFilterTapMode m_ChannelFilterMode;

    public virtual PelraRel.Physics.ChannelFilterTapMode ChannelFilterMode
    {
      get { return m_ChannelFilterMode; }
      set { m_ChannelFilterMode = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams17 m_IQPairsParams17;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams17 IQPairsParams17
    {
      get { return m_IQPairsParams17; }
    }


    protected int m_IFGainOffset;

    public virtual int IFGainOffset
    {
      get { return m_IFGainOffset; }
      set { m_IFGainOffset = value; }
    }


    // A plain int with no range check, so a negative index is stored as given.
    protected int m_PxiTriggerOutputIndex;

    public virtual int PxiTriggerOutputIndex
    {
      get { return m_PxiTriggerOutputIndex; }
      set { m_PxiTriggerOutputIndex = value; }
    }


    protected PelraRel.Physics.TriggerOutType m_PxiTriggerOutput;

    public virtual PelraRel.Physics.TriggerOutType PxiTriggerOutput
    {
      get { return m_PxiTriggerOutput; }
      set { m_PxiTriggerOutput = value; }
    }


    protected PelraRel.Physics.TriggerOutPolarity m_PxiTriggerOutputPolarity;

    public virtual PelraRel.Physics.TriggerOutPolarity PxiTriggerOutputPolarity
    {
      get { return m_PxiTriggerOutputPolarity; }
      set { m_PxiTriggerOutputPolarity = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams18 m_IQPairsParams18;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams18 IQPairsParams18
    {
      get { return m_IQPairsParams18; }
    }


    // This flag is stored apart from SegmentCount and the segment trigger settings. Those values
    // stay as they are whether the flag is true or false.
    protected bool m_SegmentedCapture;

    public virtual bool SegmentedCapture
    {
      get { return m_SegmentedCapture; }
      set { m_SegmentedCapture = value; }
    }


    // Stored with no range check, so zero or a negative count is kept as given.
    protected int m_SegmentCount;

    public virtual int SegmentCount
    {
      get { return m_SegmentCount; }
      set { m_SegmentCount = value; }
    }


    // Each segment window has both a time value and a point count:
    // SegmentPreTrigger/SegmentPreTriggerPoints, SegmentPostTrigger/SegmentPostTriggerPoints and
    // SegmentLength/SegmentLengthPoints. Each of the six is its own field, and setting one member
    // of a pair leaves the other unchanged.
    protected double m_SegmentPreTrigger;

    public virtual double SegmentPreTrigger
    {
      get { return (double) m_SegmentPreTrigger; }
      set { m_SegmentPreTrigger = value; }
    }


    protected int m_SegmentPreTriggerPoints;

    public virtual int SegmentPreTriggerPoints
    {
      get { return m_SegmentPreTriggerPoints; }
      set { m_SegmentPreTriggerPoints = value; }
    }


    protected double m_SegmentPostTrigger;

    public virtual double SegmentPostTrigger
    {
      get { return (double) m_SegmentPostTrigger; }
      set { m_SegmentPostTrigger = value; }
    }


    protected int m_SegmentPostTriggerPoints;

    public virtual int SegmentPostTriggerPoints
    {
      get { return m_SegmentPostTriggerPoints; }
      set { m_SegmentPostTriggerPoints = value; }
    }


    protected bool m_FixedSegmentLength;

    public virtual bool FixedSegmentLength
    {
      get { return m_FixedSegmentLength; }
      set { m_FixedSegmentLength = value; }
    }


    protected bool m_FastSegmentRearm;

    public virtual bool FastSegmentRearm
    {
      get { return m_FastSegmentRearm; }
      set { m_FastSegmentRearm = value; }
    }


    protected PelraRel.Physics.TriggerSource m_SegmentTrigger;

    public virtual PelraRel.Physics.TriggerSource SegmentTrigger
    {
      get { return m_SegmentTrigger; }
      set { m_SegmentTrigger = value; }
    }


    protected double m_SegmentTriggerLevel;

    public virtual double SegmentTriggerLevel
    {
      get { return (double) m_SegmentTriggerLevel; }
      set { m_SegmentTriggerLevel = value; }
    }


    protected PelraRel.Physics.TriggerSlope m_SegmentTriggerSlope;

    public virtual PelraRel.Physics.TriggerSlope SegmentTriggerSlope
    {
      get { return m_SegmentTriggerSlope; }
      set { m_SegmentTriggerSlope = value; }
    }


    protected double m_SegmentLength;

    public virtual double SegmentLength
    {
      get { return (double) m_SegmentLength; }
      set { m_SegmentLength = value; }
    }


    protected int m_SegmentLengthPoints;

    public virtual int SegmentLengthPoints
    {
      get { return m_SegmentLengthPoints; }
      set { m_SegmentLengthPoints = value; }
    }


    protected PelraRel.Physics.ImageProtectMode m_ImageProtect;

    public virtual PelraRel.Physics.ImageProtectMode ImageProtect
    {
      get { return m_ImageProtect; }
      set { m_ImageProtect = value; }
    }


    protected double m_SecondInputAttenuation;

    public virtual double SecondInputAttenuation
    {
      get { return (double) m_SecondInputAttenuation; }
      set { m_SecondInputAttenuation = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams19 m_IQPairsParams19;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams19 IQPairsParams19
    {
      get { return m_IQPairsParams19; }
    }


    protected PelraRel.Physics.SyncRouteGroup m_SyncRouteGroup;

    public virtual PelraRel.Physics.SyncRouteGroup SyncRouteGroup
    {
      get { return m_SyncRouteGroup; }
      set { m_SyncRouteGroup = value; }
    }


    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams2 m_IQPairsStreamParams2;

    public PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams2 IQPairsStreamParams2
    {
      get { return m_IQPairsStreamParams2; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams20 m_IQPairsParams20;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams20 IQPairsParams20
    {
      get { return m_IQPairsParams20; }
    }


    protected bool m_LoDithering;

    public virtual bool LoDithering
    {
      get { return m_LoDithering; }
      set { m_LoDithering = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams21 m_IQPairsParams21;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams21 IQPairsParams21
    {
      get { return m_IQPairsParams21; }
    }


    protected PelraRel.Physics.ImageShiftFrequency m_ImageShiftType;

    public virtual PelraRel.Physics.ImageShiftFrequency ImageShiftType
    {
      get { return m_ImageShiftType; }
      set { m_ImageShiftType = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams22 m_IQPairsParams22;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams22 IQPairsParams22
    {
      get { return m_IQPairsParams22; }
    }


    // The custom image shift value is kept whatever ImageShiftType selects.
    protected double m_ImageShiftCustom;

    public virtual double ImageShiftCustom
    {
      get { return (double) m_ImageShiftCustom; }
      set { m_ImageShiftCustom = value; }
    }


    protected double m_SegmentTimeout;

    public virtual double SegmentTimeout
    {
      get { return (double) m_SegmentTimeout; }
      set { m_SegmentTimeout = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams23 m_IQPairsParams23;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams23 IQPairsParams23
    {
      get { return m_IQPairsParams23; }
    }


    protected PelraRel.Physics.SoftwareFirFilterType m_SoftwareFilterSelect;

    public virtual PelraRel.Physics.SoftwareFirFilterType SoftwareFilterSelect
    {
      get { return m_SoftwareFilterSelect; }
      set { m_SoftwareFilterSelect = value; }
    }


    protected PelraRel.Physics.TRPortPathSelection m_TRPortPathSelect;

    public virtual PelraRel.Physics.TRPortPathSelection TRPortPathSelect
    {
      get { return m_TRPortPathSelect; }
      set { m_TRPortPathSelect = value; }
    }


    protected bool m_DodgeSpurs;

    public virtual bool DodgeSpurs
    {
      get { return m_DodgeSpurs; }
      set { m_DodgeSpurs = value; }
    }


    protected double m_SegmentTriggerHysteresis;

    public virtual double SegmentTriggerHysteresis
    {
      get { return (double) m_SegmentTriggerHysteresis; }
      set { m_SegmentTriggerHysteresis = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams24 m_IQPairsParams24;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams24 IQPairsParams24
    {
      get { return m_IQPairsParams24; }
    }


    protected PelraRel.Physics.RFPresel_Filter_Selection m_RFPresel_Filter_Selection;

    public virtual PelraRel.Physics.RFPresel_Filter_Selection RFPresel_Filter_Selection
    {
      get { return m_RFPresel_Filter_Selection; }
      set { m_RFPresel_Filter_Selection = value; }
    }


    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams10 m_IQPairsStreamParams10;

    public PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams10 IQPairsStreamParams10
    {
      get { return m_IQPairsStreamParams10; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams25 m_IQPairsParams25;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams25 IQPairsParams25
    {
      get { return m_IQPairsParams25; }
    }


    // This is the long counterpart of AcquisitionPoints. For example, 3,000,000,000 points fits
    // here but is 852,516,353 more than AcquisitionPoints can hold.
    protected long m_AcquisitionPoints64;

    public virtual long AcquisitionPoints64
    {
      get { return m_AcquisitionPoints64; }
      set { m_AcquisitionPoints64 = value; }
    }


    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams11 m_IQPairsStreamParams11;

    public PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams11 IQPairsStreamParams11
    {
      get { return m_IQPairsStreamParams11; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams26 m_IQPairsParams26;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams26 IQPairsParams26
    {
      get { return m_IQPairsParams26; }
    }


    protected bool m_UsePortInSharedMemoryMap;

    public virtual bool UsePortInSharedMemoryMap
    {
      get { return m_UsePortInSharedMemoryMap; }
      set { m_UsePortInSharedMemoryMap = value; }
    }


    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams12 m_IQPairsStreamParams12;

    public PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams12 IQPairsStreamParams12
    {
      get { return m_IQPairsStreamParams12; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams27 m_IQPairsParams27;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams27 IQPairsParams27
    {
      get { return m_IQPairsParams27; }
    }


    // The array of correction identifiers is shared with the caller, not copied. Null is accepted.
    protected System.Guid[] m_ExternalCombCalibrationCorrections;

    public virtual System.Guid[] ExternalCombCalibrationCorrections
    {
      get { return m_ExternalCombCalibrationCorrections; }
      set { m_ExternalCombCalibrationCorrections = value; }
    }

    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams3 m_IQPairsStreamParams3;

    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams4 m_IQPairsStreamParams4;

    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams5 m_IQPairsStreamParams5;

    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams6 m_IQPairsStreamParams6;

    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams7 m_IQPairsStreamParams7;

    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams8 m_IQPairsStreamParams8;

    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams9 m_IQPairsStreamParams9;

    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams13 m_IQPairsStreamParams13;


    #endregion Store Model

  }
}
