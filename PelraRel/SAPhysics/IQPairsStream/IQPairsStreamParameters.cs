/*
 * Holds the settings for a streamed I/Q capture as protected fields. Each settable property is
 * virtual and only copies a value into or out of its own backing field, with no checks, conversion
 * or change notice. A value set is therefore the value later read, unless a subclass override
 * steps in. The get-only, non-virtual properties return interface-typed references kept in
 * protected fields, and each field's type is one of the interfaces the class itself implements.
 * The later fields have no wrapping property and are reached by name from the class or its
 * subclasses, and the class is marked serializable with IQPairsStreamConverter named as its
 * component-model type converter.
 */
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


    // Reference typed as the base parameter interface, which is one of the interfaces this class
    // implements; being protected, only this class or a subclass can place a value in it.
    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams m_IQPairsParams;

    // Returns the stored reference unchanged, or null if nothing has been stored; with no setter
    // and no virtual modifier, outside code cannot replace it and a subclass cannot change how it
    // is read.
    public PelraRel.SAPhysics.IQPairs.IIQPairsParams IQPairsParams
    {
      get { return m_IQPairsParams; }
    }


    protected bool m_ADCDirect;

    // This is the pattern for every settable property below: the setter writes only its own field.
    // A subclass that overrides the property to add checks is bypassed by any code in the
    // hierarchy that assigns m_ADCDirect directly.
    public virtual bool ADCDirect
    {
      get { return m_ADCDirect; }
      set { m_ADCDirect = value; }
    }


    protected PelraRel.Physics.ADCDitherMode m_ADCDither;

    public virtual PelraRel.Physics.ADCDitherMode ADCDither
    {
      get { return m_ADCDither; }
      set { m_ADCDither = value; }
    }


    protected int m_AcquisitionPoints;

    // Kept apart from AcquisitionTime, SampleTime and m_AcquisitionPoints64; this setter updates
    // only m_AcquisitionPoints, so nothing here recomputes the others when the point count
    // changes.
    public virtual int AcquisitionPoints
    {
      get { return m_AcquisitionPoints; }
      set { m_AcquisitionPoints = value; }
    }


    protected double m_AcquisitionTime;
    
    // A zero or negative time is stored as given, and the value is not recalculated from
    // AcquisitionPoints or SampleTime.
    public virtual double AcquisitionTime
    {
      get { return m_AcquisitionTime; }
      set { m_AcquisitionTime = value; }
    }


    protected bool m_AutoAttenuator;

    public virtual bool AutoAttenuator
    {
      get { return m_AutoAttenuator; }
      set { m_AutoAttenuator = value; }
    }


    protected double m_CenterFrequency;
    
    public virtual double CenterFrequency
    {
      get { return m_CenterFrequency; }
      set { m_CenterFrequency = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.DataFormat m_DataFormat;

    public virtual PelraRel.SAPhysics.IQPairs.DataFormat DataFormat
    {
      get { return m_DataFormat; }
      set { m_DataFormat = value; }
    }


    // The string may be null or empty, and the setter stores either as given. It is held apart
    // from DataSourceLocationType and DataSourceSimulationType, so changing either type does not
    // clear or rewrite it.
    protected string m_DataSourceLocation;

    // The Category attribute groups this property with the other DataSource entries when the
    // object is shown through the component model, as in a property grid; it has no effect on the
    // stored value.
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

    // ElecAttBypass and ElecAttenuation are separate fields; turning the bypass on does not clear
    // the attenuation, which keeps whatever was last set.
    public virtual bool ElecAttBypass
    {
      get { return m_ElecAttBypass; }
      set { m_ElecAttBypass = value; }
    }


    protected double m_ElecAttenuation;
    
    public virtual double ElecAttenuation
    {
      get { return m_ElecAttenuation; }
      set { m_ElecAttenuation = value; }
    }


    protected double m_ExternalAtten;
    
    public virtual double ExternalAtten
    {
      get { return m_ExternalAtten; }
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
      get { return m_FrameTrigOffsetOnce; }
      set { m_FrameTrigOffsetOnce = value; }
    }


    protected double m_FrameTriggerPeriod;
    
    // FrameTriggerPeriod, FrameTriggerSync and FrameTrigOffsetOnce are stored independently; none
    // of their setters checks the period or reads the other two.
    public virtual double FrameTriggerPeriod
    {
      get { return m_FrameTriggerPeriod; }
      set { m_FrameTriggerPeriod = value; }
    }


    protected PelraRel.Physics.PeriodTrigSyncSource m_FrameTriggerSync;

    public virtual PelraRel.Physics.PeriodTrigSyncSource FrameTriggerSync
    {
      get { return m_FrameTriggerSync; }
      set { m_FrameTriggerSync = value; }
    }


    protected double m_IFBW;
    
    // IFBW, PreFilterBW and ChannelFilterBandwidth are three separate doubles; setting one leaves
    // the other two unchanged.
    public virtual double IFBW
    {
      get { return m_IFBW; }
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
    
    // IFGain is a double, while m_IFGainOffset further down is an int; the two are stored apart
    // and nothing here combines them.
    public virtual double IFGain
    {
      get { return m_IFGain; }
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
      get { return m_MechAttenuation; }
      set { m_MechAttenuation = value; }
    }


    protected double m_PreFilterBW;

    public virtual double PreFilterBW
    {
      get { return m_PreFilterBW; }
      set { m_PreFilterBW = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.PreFilterEnable m_PreFilterEnable;

    // PreFilterEnable is a separate enum from PreFilterBW, so the bandwidth is kept whatever the
    // enable state is.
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
    
    // Kept even when UsePreSelector is false, because this setter does not look at that flag.
    public virtual double PreSelectorOffset
    {
      get { return m_PreSelectorOffset; }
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
      get { return m_RFGain; }
      set { m_RFGain = value; }
    }


    protected double m_SampleTime;
    
    public virtual double SampleTime
    {
      get { return m_SampleTime; }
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


    protected double m_TriggerDelay;
    
    // Stored apart from TriggerDelayPoints. Setting TriggerDelay to 0.001 leaves
    // TriggerDelayPoints at its previous value, and the reverse holds as well.
    public virtual double TriggerDelay
    {
      get { return m_TriggerDelay; }
      set { m_TriggerDelay = value; }
    }


    protected int m_TriggerDelayPoints;

    public virtual int TriggerDelayPoints
    {
      get { return m_TriggerDelayPoints; }
      set { m_TriggerDelayPoints = value; }
    }


    protected double m_TriggerGlitchMaskHigh;
    
    // No check keeps TriggerGlitchMaskHigh and TriggerGlitchMaskLow in any order; each setter
    // writes only its own field, so setting High to 1 and Low to 5 stores exactly those values.
    public virtual double TriggerGlitchMaskHigh
    {
      get { return m_TriggerGlitchMaskHigh; }
      set { m_TriggerGlitchMaskHigh = value; }
    }


    protected double m_TriggerGlitchMaskLow;
    
    public virtual double TriggerGlitchMaskLow
    {
      get { return m_TriggerGlitchMaskLow; }
      set { m_TriggerGlitchMaskLow = value; }
    }


    protected double m_TriggerHoldoff;
    
    public virtual double TriggerHoldoff
    {
      get { return m_TriggerHoldoff; }
      set { m_TriggerHoldoff = value; }
    }


    protected double m_TriggerLevel;
    
    public virtual double TriggerLevel
    {
      get { return m_TriggerLevel; }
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
    
    // A zero or negative timeout is stored as given; any meaning of such a value is left to the
    // code that reads it.
    public virtual double TriggerTimeout
    {
      get { return m_TriggerTimeout; }
      set { m_TriggerTimeout = value; }
    }


    protected PelraRel.Physics.TriggerOutType m_Trigger1Output;

    // Trigger outputs 1 and 2 each pair an output type with a polarity. Outputs 3 and 4 and the
    // PXI output use the same pairing, but only in protected fields further down.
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


    protected int m_VideoDecimation;

    // VideoDecimation keeps its last set number whatever VideoDecimationMode holds; switching the
    // mode does not reset it.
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

    // FrequencyReferenceSource and ExternalReferenceFrequency are set independently, so the
    // external frequency is retained when another source is chosen; m_ExternalReferenceLockBWType
    // further down is yet another separate field.
    public virtual PelraRel.Physics.FrequencyReferenceType FrequencyReferenceSource
    {
      get { return m_FrequencyReferenceSource; }
      set { m_FrequencyReferenceSource = value; }
    }


    protected double m_ExternalReferenceFrequency;

    public virtual double ExternalReferenceFrequency
    {
      get { return m_ExternalReferenceFrequency; }
      set { m_ExternalReferenceFrequency = value; }
    }


    protected bool m_IQAccuracyMode;

    public virtual bool IQAccuracyMode
    {
      get { return m_IQAccuracyMode; }
      set { m_IQAccuracyMode = value; }
    }


    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams1 m_IQPairsStreamParams1;

    // Follows the same read-only, non-virtual pattern as IQPairsParams, here for one of the stream
    // parameter interfaces the class implements.
    public PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams1 IQPairsStreamParams1
    {
      get { return m_IQPairsStreamParams1; }
    }


    protected StreamPort m_StreamingPort;

    // The Stream category groups StreamingPort, UpdateRate, OverloadStatusPollingRate and
    // StreamLength in the component-model view; it has no effect on storage.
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
      get { return m_UpdateRate; }
      set { m_UpdateRate = value; }
    }

    protected double m_OverloadStatusPollingRate;

    [System.ComponentModel.Category("Stream")]
    public virtual double OverloadStatusPollingRate
    {
      get { return m_OverloadStatusPollingRate; }
      set { m_OverloadStatusPollingRate = value; }
    }


    protected long m_StreamLength;

    // StreamLength is a long, unlike the int AcquisitionPoints: a length of 3,000,000,000 fits
    // here but exceeds int's maximum of 2,147,483,647.
    [System.ComponentModel.Category("Stream")]
    public virtual long StreamLength
    {
      get { return m_StreamLength; }
      set { m_StreamLength = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams1 m_IQPairsParams1;

    // IQPairsParams1 through IQPairsParams4 repeat the read-only getter pattern of IQPairsParams,
    // returning the stored reference or null.
    public PelraRel.SAPhysics.IQPairs.IIQPairsParams1 IQPairsParams1
    {
      get { return m_IQPairsParams1; }
    }


    protected double m_FrameTrigSyncGlitchMaskHigh;

    // Uses the same independent High and Low storage as the trigger glitch masks, and
    // m_GateGlitchMaskHigh and m_GateGlitchMaskLow further down follow it too.
    public virtual double FrameTrigSyncGlitchMaskHigh
    {
      get { return m_FrameTrigSyncGlitchMaskHigh; }
      set { m_FrameTrigSyncGlitchMaskHigh = value; }
    }


    protected double m_FrameTrigSyncGlitchMaskLow;

    public virtual double FrameTrigSyncGlitchMaskLow
    {
      get { return m_FrameTrigSyncGlitchMaskLow; }
      set { m_FrameTrigSyncGlitchMaskLow = value; }
    }


    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams2 m_IQPairsParams2;

    public PelraRel.SAPhysics.IQPairs.IIQPairsParams2 IQPairsParams2
    {
      get { return m_IQPairsParams2; }
    }


    protected PelraRel.Physics.HWAccListIQInfo[] m_HWAccListIQConfig;

    // The array reference is stored as is, so the getter returns the same array the setter
    // received. A caller that changes an element changes this object's configuration, and a null
    // array is accepted.
    public virtual PelraRel.Physics.HWAccListIQInfo[] HWAccListIQConfig
    {
      get { return m_HWAccListIQConfig; }
      set { m_HWAccListIQConfig = value; }
    }


    protected PelraRel.Physics.GateHoldOffMode m_GateHoldOffMode;

    // The gate hold-off and recovery settings each pair a mode enum with a double value; the
    // double is kept whatever mode is selected.
    public virtual PelraRel.Physics.GateHoldOffMode GateHoldOffMode
    {
      get { return m_GateHoldOffMode; }
      set { m_GateHoldOffMode = value; }
    }


    protected double m_GateHoldOff;
    
    public virtual double GateHoldOff
    {
      get { return m_GateHoldOff; }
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
      get { return m_GateRecovery; }
      set { m_GateRecovery = value; }
    }


    protected double m_GateDelay;
    
    public virtual double GateDelay
    {
      get { return m_GateDelay; }
      set { m_GateDelay = value; }
    }


    protected double m_GateDuration;
    
    public virtual double GateDuration
    {
      get { return m_GateDuration; }
      set { m_GateDuration = value; }
    }


    protected double m_GateLevel;
    
    public virtual double GateLevel
    {
      get { return m_GateLevel; }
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


    protected double m_ChannelFilterAlpha;

    public virtual double ChannelFilterAlpha
    {
      get { return m_ChannelFilterAlpha; }
      set { m_ChannelFilterAlpha = value; }
    }


    protected double m_ChannelFilterBandwidth;

    public virtual double ChannelFilterBandwidth
    {
      get { return m_ChannelFilterBandwidth; }
      set { m_ChannelFilterBandwidth = value; }
    }


    protected double m_ChannelFilterDelay;

    public virtual double ChannelFilterDelay
    {
      get { return m_ChannelFilterDelay; }
      set { m_ChannelFilterDelay = value; }
    }


    protected int m_ChannelFilterTapCount;

    // ChannelFilterTapCount is not derived from ChannelFilterTaps. Assigning a 64-element array to
    // ChannelFilterTaps leaves the count at whatever it held, so the two agree only when both are
    // set.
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


    protected double[] m_ChannelFilterTaps;
    
    // Like HWAccListIQConfig, this stores and returns the array reference itself, so edits made
    // through that reference show up in this object; m_ChannelFilterMode further down is a
    // separate field.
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

    // Guid is a value type, so the getter and setter copy the handle; changing a returned copy
    // does not alter the stored one.
    public virtual System.Guid ResourceHandle
    {
      get { return m_ResourceHandle; }
      set { m_ResourceHandle = value; }
    }


    protected PelraRel.Physics.AuxIFOutType m_AuxIFOutType;

    // The Aux IF Out category groups AuxIFOutType and ArbIFOutFreq in the component-model view;
    // ArbIFOutFreq is stored whatever output type is selected.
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
      get { return m_ArbIFOutFreq; }
      set { m_ArbIFOutFreq = value; }
    }


    // The fields from here down have no wrapping property. Code in the class or a subclass reads
    // and writes them by name, so overrides of the virtual properties above never apply to them.
    protected bool m_SetupOnly;



    protected bool m_EnableAuxTriggerDelay;



    // m_IQPairsParams5 through m_IQPairsParams27 continue the interface-typed references, but
    // unlike the first few they have no getter.
    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams5 m_IQPairsParams5;



    protected PelraRel.Physics.ExternalReferenceLockBWType m_ExternalReferenceLockBWType;



    protected bool m_LowBandSwitchBypass;



    protected bool m_MechanicalAttenuatorBypass;



    // m_CaptureID and m_CaptureName are separate fields, and nothing here keeps the name in step
    // with the identifier.
    protected System.Guid m_CaptureID;



    protected string m_CaptureName;



    protected bool m_DeepCapture;



    protected bool m_ArbitrarySampleRate;



    protected bool m_RelativeWBBurstTrigger;



    protected double m_RelativeWBBurstTriggerPeakHoldTime;



    protected bool m_YtfLowNoise;



    protected PelraRel.Physics.AccumulationModeEnum m_AccumulationMode;



    // m_AccumulationCount and m_AccumulationPeriod are ints held next to m_AccumulationMode; no
    // code here checks them against the mode.
    protected int m_AccumulationCount;



    protected int m_AccumulationPeriod;



    protected PelraRel.Physics.CaptureBitPackingEnum m_CaptureBitPacking;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams6 m_IQPairsParams6;



    // Assigning this field copies only the reference, so this instance and any other holder of the
    // same object see the same state.
    protected PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject m_DataMarshallingObject;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams7 m_IQPairsParams7;



    protected PelraRel.SAPhysics.IQPairs.FeldsparHardbopControl m_HardbopControl;



    protected double m_GateGlitchMaskHigh;



    protected double m_GateGlitchMaskLow;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams8 m_IQPairsParams8;



    protected bool m_UseRFPreselector;



    protected PelraRel.Physics.RFPresel_BandLockEnum m_RFPresel_BandLock;



    protected PelraRel.Physics.RFPresel_CalPathEnum m_RFPresel_CalPath;



    protected double m_RFPresel_FilterTuningFrequency;



    protected double m_RFPresel_DDSFrequency;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams9 m_IQPairsParams9;



    protected PelraRel.SAPhysics.ExternalMixing.MixerSetup m_MixerSetup;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams10 m_IQPairsParams10;



    protected bool m_UseExternalSwitchBox;



    protected PelraRel.Physics.ExternalSignalInput m_ExternalRxInSwitch;



    protected bool m_ExternalRxPreampOn;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams11 m_IQPairsParams11;



    // The string array is held by reference, so its contents can change through any other
    // reference to the same array; the same applies to m_SyncRouteConnectedModules and
    // m_ExternalCombCalibrationCorrections.
    protected string[] m_ExtAmpCorIDs;



    protected bool m_ExtendIfFlatness;



    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams m_IQPairsStreamParams;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams12 m_IQPairsParams12;



    protected PelraRel.Physics.SyncConfig m_SyncRoute;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams13 m_IQPairsParams13;



    protected PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup m_FrequencyMaskTriggerSetup;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams14 m_IQPairsParams14;



    protected double m_VarPreampGain;



    protected double m_FeElectAttenuation;
    


    protected bool m_AutoFeGainMode;



    protected double m_AutoFeGain;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams15 m_IQPairsParams15;



    protected PelraRel.Physics.ExternalSwitchBoxPreampLevel m_ExternalRxPreampLevel;



    protected bool m_CustomUserPortEnabled;



    protected int m_IOBCustomOutput;



    protected bool m_DiagnosticMode;



    protected PelraRel.Physics.LISNTransceiverMode m_Transceiver1Mode;



    protected PelraRel.Physics.LISNTransceiverMode m_Transceiver2Mode;



    protected PelraRel.Physics.LISNUserPortDirection m_UserPort1Direction;



    protected PelraRel.Physics.LISNUserPortDirection m_UserPort2Direction;



    protected PelraRel.Physics.LISNType m_LISNType;



    protected PelraRel.Physics.UserPortLine m_UserPortLine;



    protected PelraRel.Physics.LISNPEarth m_ProtectiveEarthMode;



    protected bool m_HighPassFilterMode;



    // Held as the IFrontEndSetup interface, so any implementation of it can be stored here.
    protected PelraRel.SAPhysics.PowerRanging.IFrontEndSetup m_FrontEndSetup;



    protected PelraRel.Physics.SignalPathOptimizationMode m_SignalPathOptimization;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams16 m_IQPairsParams16;



    // Outputs 3 and 4 repeat the type-plus-polarity pairing of outputs 1 and 2.
    protected PelraRel.Physics.TriggerOutType m_Trigger3Output;



    protected PelraRel.Physics.TriggerOutPolarity m_Trigger3OutputPolarity;



    protected PelraRel.Physics.TriggerOutType m_Trigger4Output;



    protected PelraRel.Physics.TriggerOutPolarity m_Trigger4OutputPolarity;



    protected int[] m_SyncRouteConnectedModules;



    protected PelraRel.Physics.TriggerTimeQualificationCriteria m_TriggerTimeQualificationCriterion;



    // Both qualify durations are stored beside m_TriggerTimeQualificationCriterion, and each is
    // kept whatever criterion is set.
    protected double m_TriggerTimeQualifyDuration1;



    protected double m_TriggerTimeQualifyDuration2;



    protected PelraRel.Physics.ChannelFilterTapMode m_ChannelFilterMode;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams17 m_IQPairsParams17;



    protected int m_IFGainOffset;



    protected int m_PxiTriggerOutputIndex;



    protected PelraRel.Physics.TriggerOutType m_PxiTriggerOutput;



    protected PelraRel.Physics.TriggerOutPolarity m_PxiTriggerOutputPolarity;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams18 m_IQPairsParams18;



    // Segment pre-trigger, post-trigger and length are each held twice, once as a double and once
    // as an int points count. As with TriggerDelay, each field is written separately and nothing
    // here converts one into the other.
    protected bool m_SegmentedCapture;



    protected int m_SegmentCount;



    protected double m_SegmentPreTrigger;



    protected int m_SegmentPreTriggerPoints;



    protected double m_SegmentPostTrigger;



    protected int m_SegmentPostTriggerPoints;



    protected bool m_FixedSegmentLength;



    protected bool m_FastSegmentRearm;



    // The segment trigger source, level, slope, hysteresis and timeout are distinct from
    // TriggerSource, TriggerLevel, TriggerSlope and TriggerTimeout; setting the main trigger
    // leaves these unchanged.
    protected PelraRel.Physics.TriggerSource m_SegmentTrigger;



    protected double m_SegmentTriggerLevel;



    protected PelraRel.Physics.TriggerSlope m_SegmentTriggerSlope;



    protected double m_SegmentLength;



    protected int m_SegmentLengthPoints;



    protected PelraRel.Physics.ImageProtectMode m_ImageProtect;



    protected double m_SecondInputAttenuation;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams19 m_IQPairsParams19;



    protected PelraRel.Physics.SyncRouteGroup m_SyncRouteGroup;



    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams2 m_IQPairsStreamParams2;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams20 m_IQPairsParams20;



    protected bool m_LoDithering;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams21 m_IQPairsParams21;



    // m_ImageShiftType and m_ImageShiftCustom are separate fields, and the custom value is kept
    // whatever type is set.
    protected PelraRel.Physics.ImageShiftFrequency m_ImageShiftType;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams22 m_IQPairsParams22;



    protected double m_ImageShiftCustom;



    protected double m_SegmentTimeout;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams23 m_IQPairsParams23;



    protected PelraRel.Physics.SoftwareFirFilterType m_SoftwareFilterSelect;



    protected PelraRel.Physics.TRPortPathSelection m_TRPortPathSelect;



    protected bool m_DodgeSpurs;



    protected double m_SegmentTriggerHysteresis;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams24 m_IQPairsParams24;



    protected PelraRel.Physics.RFPresel_Filter_Selection m_RFPresel_Filter_Selection;



    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams10 m_IQPairsStreamParams10;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams25 m_IQPairsParams25;



    // This is the 64-bit counterpart held beside the int m_AcquisitionPoints. The
    // AcquisitionPoints setter writes only the int field, so setting it to 1000 leaves this one
    // unchanged.
    protected long m_AcquisitionPoints64;



    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams11 m_IQPairsStreamParams11;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams26 m_IQPairsParams26;



    protected bool m_UsePortInSharedMemoryMap;



    protected PelraRel.SAPhysics.IQPairsStream.IIQPairsStreamParams12 m_IQPairsStreamParams12;



    protected PelraRel.SAPhysics.IQPairs.IIQPairsParams27 m_IQPairsParams27;



    protected System.Guid[] m_ExternalCombCalibrationCorrections;


    // With these fields, every IIQPairsStreamParams interface the class implements, from the
    // unnumbered one through 13, has a matching protected field, just as every IIQPairsParams
    // interface does.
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
