/*
 * Holds a large set of settings as plain stored values and gives them value equality, a text form
 * and binary serialization. Each property only stores and returns its own field, and the
 * whole-object methods each repeat the full property list by hand. Equals and GetHashCode cover
 * every property declared here, comparing and hashing arrays element by element and nested objects
 * through their own methods. ToString writes one Name=value line per property, and
 * ParsePropertyFromString reads back one such pair per call, passing unmatched names to the base
 * class. Clone gives the copy its own arrays and nested objects, and GetObjectData pairs with the
 * (SerializationInfo, StreamingContext) constructor through matching keys, so a new property needs
 * a line in each of these methods.
 */
namespace PelraRel.SAPhysics.PowerServo
{
  using System;
    using System.Text;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.PowerRanging;
    using System.Runtime.Serialization;
    using System.Globalization;

  /// <summary>
  /// This class holds the params for specific control
  /// </summary>
  [Serializable]
  public class PowerServoParameters : PhysicsParameters, IPowerServoParams, ISerializable
  {
    #region Protected Fields
    /// <summary>
    /// Always holds this instance: both constructors set it. It is not compared, hashed, written to
    /// text or added to the serialized data.
    /// </summary>
    protected IPowerServoParams m_PowerServoParams;
    /// <summary>
    /// OperationMode
    /// </summary>
    protected OperationMode m_OperationMode;
    /// <summary>
    /// ActionMethod
    /// </summary>
    protected ActionMethodEnum m_ActionMethod;
    /// <summary>
    /// WaveformFilePath
    /// </summary>
    protected string m_WaveformFilePath;
    /// <summary>
    /// WaveformId
    /// </summary>
    protected string m_WaveformId;
    /// <summary>
    /// WaveformReferenceName
    /// </summary>
    protected string m_WaveformReferenceName;
    /// <summary>
    /// LoadWaveformType
    /// </summary>
    protected LoadArbEnum m_LoadWaveformType;
    /// <summary>
    /// LengthToLoad
    /// </summary>
    protected double m_LengthToLoad;
    /// <summary>
    /// StartOffset
    /// </summary>
    protected double m_StartOffset;
    /// <summary>
    /// MinPower
    /// </summary>
    protected double m_MinPower;
    /// <summary>
    /// MaxPower
    /// </summary>
    protected double m_MaxPower;
    /// <summary>
    /// RampArbDuration
    /// </summary>
    protected double m_RampArbDuration;
    /// <summary>
    /// RampArbSampleRate
    /// </summary>
    protected double m_RampArbSampleRate;
    /// <summary>
    /// ArbRmsValue
    /// </summary>
    protected double m_ArbRmsValue;
    /// <summary>
    /// ArbScaleFactor
    /// </summary>
    protected double m_ArbScaleFactor;
    /// <summary>
    /// ArbSampleRate
    /// </summary>
    protected double m_ArbSampleRate;
    /// <summary>
    /// ArbDoubles
    /// </summary>
    protected double[] m_ArbDoubles;
    /// <summary>
    /// ArbFloats
    /// </summary>
    protected float[] m_ArbFloats;
    /// <summary>
    /// ArbShorts
    /// </summary>
    protected short[] m_ArbShorts;
    /// <summary>
    /// ArbRfBlankingMarker
    /// </summary>
    protected SigGenMarker m_ArbRfBlankingMarker;
    /// <summary>
    /// ArbMarkers
    /// </summary>
    protected byte[] m_ArbMarkers;
    /// <summary>
    /// ArbPlayType
    /// </summary>
    protected ArbPlayType m_ArbPlayType;
    /// <summary>
    /// ArbPlayDuration
    /// </summary>
    protected double m_ArbPlayDuration;
    /// <summary>
    /// ArbPlayStartEvent
    /// </summary>
    protected ArbPlayStartEvent m_ArbPlayStartEvent;
    /// <summary>
    /// LeadTime
    /// </summary>
    protected double m_LeadTime;
    /// <summary>
    /// DutyCycle
    /// </summary>
    protected double m_DutyCycle;
    /// <summary>
    /// GeneratePulseArbSequence
    /// </summary>
    protected bool m_GeneratePulseArbSequence;
    /// <summary>
    /// VsgCenterFreq
    /// </summary>
    protected double m_VsgCenterFreq;
    /// <summary>
    /// VsgOffsetFreq
    /// </summary>
    protected double m_VsgOffsetFreq;
    /// <summary>
    /// SignalOutput
    /// </summary>
    protected QUAVIRIXSourceRFIO m_SignalOutput;
    /// <summary>
    /// OutputPower
    /// </summary>
    protected double m_OutputPower;
    /// <summary>
    /// OutputEnable
    /// </summary>
    protected bool m_OutputEnable;
    /// <summary>
    /// OutputMaxLimit
    /// </summary>
    protected double m_OutputMaxLimit;
    /// <summary>
    /// BasebandDelay
    /// </summary>
    protected double m_BasebandDelay;
    /// <summary>
    /// BasebandGainBalance
    /// </summary>
    protected double m_BasebandGainBalance;
    /// <summary>
    /// StartPlaybackOn10MHzClock
    /// </summary>
    protected bool m_StartPlaybackOn10MHzClock;
    /// <summary>
    /// ModulationEnable
    /// </summary>
    protected bool m_ModulationEnable;
    /// <summary>
    /// ArbStateEnable
    /// </summary>
    protected bool m_ArbStateEnable;
    /// <summary>
    /// VsgWorkOptimization
    /// </summary>
    protected WorkOptimization m_VsgWorkOptimization;
    /// <summary>
    /// TriggerOutputs
    /// </summary>
    protected TriggerOutputInfo[] m_TriggerOutputs;
    /// <summary>
    /// VsgTriggerSource
    /// </summary>
    protected CRFSTriggerSource m_VsgTriggerSource;
    /// <summary>
    /// VsgTriggerDelay
    /// </summary>
    protected double m_VsgTriggerDelay;
    /// <summary>
    /// VsgTriggerHoldoff
    /// </summary>
    protected double m_VsgTriggerHoldoff;
    /// <summary>
    /// VsgTriggerTimeout
    /// </summary>
    protected int m_VsgTriggerTimeout;
    /// <summary>
    /// VsgTriggerTimeoutMode
    /// </summary>
    protected TriggerTimeoutMode m_VsgTriggerTimeoutMode;
    /// <summary>
    /// VsgTriggerLevel
    /// </summary>
    protected double m_VsgTriggerLevel;
    /// <summary>
    /// VsgTriggerSlope
    /// </summary>
    protected TriggerSlope m_VsgTriggerSlope;
    /// <summary>
    /// VsgTriggerEnabled
    /// </summary>
    protected bool m_VsgTriggerEnabled;
    /// <summary>
    /// VsgTriggerTermination
    /// </summary>
    protected TriggerTermination m_VsgTriggerTermination;
    /// <summary>
    /// VsgTriggerInputMode
    /// </summary>
    protected TriggerMode m_VsgTriggerInputMode;
    /// <summary>
    /// VsgTriggerPulseWidth
    /// </summary>
    protected double m_VsgTriggerPulseWidth;
    /// <summary>
    /// VsgTriggerGlitchMaskHigh
    /// </summary>
    protected double m_VsgTriggerGlitchMaskHigh;
    /// <summary>
    /// VsgTriggerGlitchMaskLow
    /// </summary>
    protected double m_VsgTriggerGlitchMaskLow;
    /// <summary>
    /// NextTriggerAction
    /// </summary>
    protected CRFSNextTriggerAction m_NextTriggerAction;
    /// <summary>
    /// PlaybackMode
    /// </summary>
    protected CRFSPlaybackMode m_PlaybackMode;
    /// <summary>
    /// PlayCount
    /// </summary>
    protected int m_PlayCount;
    /// <summary>
    /// ArbRestart
    /// </summary>
    protected bool m_ArbRestart;
    /// <summary>
    /// VsgTriggerRouteOutDestination
    /// </summary>
    protected TriggerRouteDestination m_VsgTriggerRouteOutDestination;
    /// <summary>
    /// VsaCenterFreq
    /// </summary>
    protected double m_VsaCenterFreq;
    /// <summary>
    /// VsaOffsetFreq
    /// </summary>
    protected double m_VsaOffsetFreq;
    /// <summary>
    /// SignalInput
    /// </summary>
    protected SignalInput m_SignalInput;
    /// <summary>
    /// FrontEndSetup
    /// </summary>
    protected IFrontEndSetup m_FrontEndSetup;
    /// <summary>
    /// MeasurementActives
    /// </summary>
    protected MeasurementActives m_MeasurementActives;
    /// <summary>
    /// PowerServoAcquisitionInfo
    /// </summary>
    protected AcquisitionInfo m_PowerServoAcquisitionInfo;
    /// <summary>
    /// ACPRAcquisitionInfo
    /// </summary>
    protected AcquisitionInfo m_ACPRAcquisitionInfo;
    /// <summary>
    /// HarmonicAcquisitionInfo
    /// </summary>
    protected AcquisitionInfo m_HarmonicAcquisitionInfo;
    /// <summary>
    /// IQAcquisitionInfo
    /// </summary>
    protected AcquisitionInfo m_IQAcquisitionInfo;
    /// <summary>
    /// PowerAccumulationAcquisitionInfo
    /// </summary>
    protected AcquisitionInfo m_PowerAccumulationAcquisitionInfo;
    /// <summary>
    /// PowerSpectrumAcquisitionInfo
    /// </summary>
    protected AcquisitionInfo m_PowerSpectrumAcquisitionInfo;
    /// <summary>
    /// HwFftAcquisitionInfo
    /// </summary>
    protected AcquisitionInfo m_HwFftAcquisitionInfo;
    /// <summary>
    /// VsaWorkOptimization
    /// </summary>
    protected WorkOptimization m_VsaWorkOptimization;
    /// <summary>
    /// RestartSourcePlayOnArm
    /// </summary>
    protected bool m_RestartSourcePlayOnArm;
    /// <summary>
    /// IFFilterAutoMode
    /// </summary>
    protected bool m_IFFilterAutoMode;
    /// <summary>
    /// IFFilterType
    /// </summary>
    protected IFFilterType m_IFFilterType;
    /// <summary>
    /// TriggerSource
    /// </summary>
    protected TriggerSource m_TriggerSource;
    /// <summary>
    /// TriggerDelay
    /// </summary>
    protected double m_TriggerDelay;
    /// <summary>
    /// TriggerHoldoff
    /// </summary>
    protected double m_TriggerHoldoff;
    /// <summary>
    /// TriggerTimeout
    /// </summary>
    protected int m_TriggerTimeout;
    /// <summary>
    /// TriggerTimeoutMode
    /// </summary>
    protected TriggerTimeoutMode m_TriggerTimeoutMode;
    /// <summary>
    /// TriggerLevel
    /// </summary>
    protected double m_TriggerLevel;
    /// <summary>
    /// TriggerSlope
    /// </summary>
    protected TriggerSlope m_TriggerSlope;
    /// <summary>
    /// TriggerEnabled
    /// </summary>
    protected bool m_TriggerEnabled;
    /// <summary>
    /// TriggerTermination
    /// </summary>
    protected TriggerTermination m_TriggerTermination;
    /// <summary>
    /// TriggerInputMode
    /// </summary>
    protected TriggerMode m_TriggerInputMode;
    /// <summary>
    /// TriggerGlitchMaskHigh
    /// </summary>
    protected double m_TriggerGlitchMaskHigh;
    /// <summary>
    /// TriggerGlitchMaskLow
    /// </summary>
    protected double m_TriggerGlitchMaskLow;
    /// <summary>
    /// TriggerRouteOutDestination
    /// </summary>
    protected TriggerRouteDestination m_TriggerRouteOutDestination;
    /// <summary>
    /// TriggerRouteInSource
    /// </summary>
    protected TriggerSource m_TriggerRouteInSource;
    /// <summary>
    /// PoutMargin
    /// </summary>
    protected double m_PoutMargin;
    /// <summary>
    /// TargetPout
    /// </summary>
    protected double m_TargetPout;
    /// <summary>
    /// PowerServoHeadRoom
    /// </summary>
    protected double m_PowerServoHeadRoom;
    /// <summary>
    /// AcprAvgNum
    /// </summary>
    protected int m_AcprAvgNum;
    /// <summary>
    /// UseChanPwrForRef
    /// </summary>
    protected bool m_UseChanPwrForRef;
    /// <summary>
    /// MaxHarmNum
    /// </summary>
    protected ushort m_MaxHarmNum;
    /// <summary>
    /// BasebandPowerMode
    /// </summary>
    protected BasebandPowerMode m_BasebandPowerMode;
    /// <summary>
    /// UserDefinePower
    /// </summary>
    protected double m_UserDefinePower;
    /// <summary>
    /// RFBlank
    /// </summary>
    protected double m_RFBlank;
    /// <summary>
    /// IM3OptimizationSwitch
    /// </summary>
    protected bool m_IM3OptimizationSwitch;
    /// <summary>
    /// NoiseFigurePath
    /// </summary>
    protected bool m_NoiseFigurePath;
    /// <summary>
    /// PacketLicenseActives
    /// </summary>
    protected PacketLicenseActives m_PacketLicenseActives;
    /// <summary>
    /// SlotIndex
    /// </summary>
    protected ushort m_SlotIndex;
    /// <summary>
    /// DrectoryName
    /// </summary>
    protected string m_DrectoryName;
    /// <summary>
    /// FileName
    /// </summary>
    protected string m_FileName;
    /// <summary>
    /// WaveformIdentifier
    /// </summary>
    protected string m_WaveformIdentifier;
    /// <summary>
    /// VsgPeerToPeerPortRole
    /// </summary>
    protected PeerToPeerPortRoleEnum m_VsgPeerToPeerPortRole;
    /// <summary>
    /// VsgPeerToPeerModulationType
    /// </summary>
    protected VsgModulationType m_VsgPeerToPeerModulationType;
    /// <summary>
    /// VsgPeerToPeerSpace
    /// </summary>
    protected short m_VsgPeerToPeerSpace;
    /// <summary>
    /// VsgPeerToPeerOffset
    /// </summary>
    protected long m_VsgPeerToPeerOffset;
    /// <summary>
    /// VsgPeerToPeerVisaSessionID
    /// </summary>
    protected int m_VsgPeerToPeerVisaSessionID;
    /// <summary>
    /// VsgPeerSpace
    /// </summary>
    protected short m_VsgPeerSpace;
    /// <summary>
    /// VsgPeerOffset
    /// </summary>
    protected long m_VsgPeerOffset;
    /// <summary>
    /// VsgPeerLength
    /// </summary>
    protected long m_VsgPeerLength;
    /// <summary>
    /// VsgPeerToPeerTimeout
    /// </summary>
    protected int m_VsgPeerToPeerTimeout;
    /// <summary>
    /// VsgPeerToPeerReferenceName
    /// </summary>
    protected string m_VsgPeerToPeerReferenceName;
    /// <summary>
    /// VsgPeerToPeerDataFormat
    /// </summary>
    protected PeerToPeerDataFormatEnum m_VsgPeerToPeerDataFormat;
    /// <summary>
    /// VsgPeerToPeerNumBytes
    /// </summary>
    protected long m_VsgPeerToPeerNumBytes;
    /// <summary>
    /// VsgActivePeerToPeerPortIndex
    /// </summary>
    protected int m_VsgActivePeerToPeerPortIndex;
    /// <summary>
    /// VsgPeerToPeerLength
    /// </summary>
    protected long m_VsgPeerToPeerLength;
    /// <summary>
    /// VsaPeerToPeerPortRole
    /// </summary>
    protected PeerToPeerPortRoleEnum m_VsaPeerToPeerPortRole;
    /// <summary>
    /// VsaPeerToPeerCaptureID
    /// </summary>
    protected int m_VsaPeerToPeerCaptureID;
    /// <summary>
    /// VsaPeerToPeerStartSample
    /// </summary>
    protected int m_VsaPeerToPeerStartSample;
    /// <summary>
    /// VsaPeerToPeerNumSamples
    /// </summary>
    protected int m_VsaPeerToPeerNumSamples;
    /// <summary>
    /// VsaPeerToPeerSpace
    /// </summary>
    protected short m_VsaPeerToPeerSpace;
    /// <summary>
    /// VsaPeerToPeerOffset
    /// </summary>
    protected long m_VsaPeerToPeerOffset;
    /// <summary>
    /// VsaPeerToPeerVisaSessionID
    /// </summary>
    protected int m_VsaPeerToPeerVisaSessionID;
    /// <summary>
    /// VsaPeerLength
    /// </summary>
    protected long m_VsaPeerLength;
    /// <summary>
    /// VsaPeerToPeerTimeout
    /// </summary>
    protected int m_VsaPeerToPeerTimeout;
    /// <summary>
    /// VsaActivePeerToPeerPortIndex
    /// </summary>
    protected int m_VsaActivePeerToPeerPortIndex;
    /// <summary>
    /// VsaPeerToPeerLength
    /// </summary>
    protected long m_VsaPeerToPeerLength;
    /// <summary>
    /// UsbAction
    /// </summary>
    protected UsbActionStatus m_UsbAction;
    /// <summary>
    /// UsbConnecttDevs
    /// </summary>
    protected string m_UsbConnecttDevs;
    /// <summary>
    /// UsbDisConnectDevs
    /// </summary>
    protected string m_UsbDisConnectDevs;
    /// <summary>
    /// MultiThreadEnable
    /// </summary>
    protected bool m_MultiThreadEnable;
    /// <summary>
    /// GeneratePulseArbSequenceAlign10MHz
    /// </summary>
    protected bool m_GeneratePulseArbSequenceAlign10MHz;
    /// <summary>
    /// SetGetValueKey
    /// </summary>
    protected string m_SetGetValueKey;
    /// <summary>
    /// SetValue
    /// </summary>
    protected string m_SetValue;
    #endregion
    /// <summary>
    /// Read-only view of this same instance through IPowerServoParams, as set by the constructors.
    /// </summary>
    public IPowerServoParams PowerServoParams { get { return m_PowerServoParams; } }

    #region Public Properties
    /// <summary>
    /// OperationMode Description
    /// </summary>
    public  virtual OperationMode OperationMode
    {
      // Equals, GetHashCode, ToString and Clone read this value through the virtual property.
      // GetObjectData and the deserialization constructor use m_OperationMode directly. A subclass
      // that overrides this getter therefore changes the results of the first group, but not what
      // is serialized.
      get
      {
        return m_OperationMode;
      }
      set
      {
        // Like every setter in this class, this stores the value as given, with no range or
        // enum-membership check. The cast does not change the value, so an undefined numeric enum
        // value is kept as is.
        m_OperationMode = value;
        
      }
    }
    
    /// <summary>
    /// ActionMethod Description
    /// </summary>
    public  virtual ActionMethodEnum ActionMethod
    {
      // ToString writes this by member name. A numeric value with no named member is written as
      // its digits. Enum.Parse in ParsePropertyFromString accepts both forms, so even an undefined
      // value survives a text round trip.
      get
      {
        return m_ActionMethod;
      }
      set
      {
        m_ActionMethod = value;
        
      }
    }
    
    /// <summary>
    /// WaveformFilePath Description
    /// </summary>
    public  virtual string WaveformFilePath
    {
      get
      {
        // The default constructor does not assign this field, so a new instance returns null here
        // until a path is set. ToString writes that null as an empty value.
        return m_WaveformFilePath;
      }
      set
      {
        // A path containing a line break would split its ToString line in two, so only a
        // single-line value reads back as one property.
        m_WaveformFilePath = value;
        
      }
    }
    
    /// <summary>
    /// WaveformId Description
    /// </summary>
    public  virtual string WaveformId
    {
      get
      {
        return m_WaveformId;
      }
      set
      {
        // Equals compares this with string ==, which is ordinal and case-sensitive. For example,
        // 'Wave1' and 'wave1' count as different ids and give a false result.
        m_WaveformId = value;
        
      }
    }
    
    /// <summary>
    /// WaveformReferenceName Description
    /// </summary>
    public  virtual string WaveformReferenceName
    {
      get
      {
        return m_WaveformReferenceName;
      }
      set
      {
        // Clone gives the copy this same string reference. A string cannot be modified in place,
        // so setting the property on either instance afterwards never changes the other.
        m_WaveformReferenceName = value;
        
      }
    }
    
    /// <summary>
    /// LoadWaveformType Description
    /// </summary>
    public  virtual LoadArbEnum LoadWaveformType
    {
      get
      {
        return m_LoadWaveformType;
      }
      set
      {
        // The text form stores this enum's member name, while serialization stores the enum value
        // itself under its prefixed key. Each form can therefore be read back only by its own
        // counterpart: ParsePropertyFromString or the deserialization constructor.
        m_LoadWaveformType = value;
        
      }
    }
    
    /// <summary>
    /// LengthToLoad Description
    /// </summary>
    public  virtual double LengthToLoad
    {
      get
      {
        return m_LengthToLoad;
      }
      set
      {
        // Any double is stored, including negative values, NaN and infinities. Equals uses ==, and
        // NaN == NaN is false, so a NaN here makes the instance unequal to every other instance,
        // its own Clone included.
        m_LengthToLoad = value;
        
      }
    }
    
    /// <summary>
    /// StartOffset Description
    /// </summary>
    public  virtual double StartOffset
    {
      get
      {
        return m_StartOffset;
      }
      set
      {
        // Equals matches doubles exactly. A value computed as 0.1 + 0.2 is 0.30000000000000004, so
        // it does not equal a stored 0.3, and the two instances compare unequal.
        m_StartOffset = value;
        
      }
    }
    
    /// <summary>
    /// MinPower Description
    /// </summary>
    public  virtual double MinPower
    {
      get
      {
        return m_MinPower;
      }
      set
      {
        // MinPower is not checked against MaxPower. A minimum above the maximum is stored as
        // given, then compared, hashed and written to text like any other pair.
        m_MinPower = value;
        
      }
    }
    
    /// <summary>
    /// MaxPower Description
    /// </summary>
    public  virtual double MaxPower
    {
      get
      {
        return m_MaxPower;
      }
      set
      {
        // Setting MaxPower reads and changes no other property. MinPower, OutputMaxLimit and
        // OutputPower each keep their own stored values.
        m_MaxPower = value;
        
      }
    }
    
    /// <summary>
    /// RampArbDuration Description
    /// </summary>
    public  virtual double RampArbDuration
    {
      get
      {
        return m_RampArbDuration;
      }
      set
      {
        // No member of this class derives one stored value from another. Changing RampArbDuration
        // leaves RampArbSampleRate and every sample array unchanged.
        m_RampArbDuration = value;
        
      }
    }
    
    /// <summary>
    /// RampArbSampleRate Description
    /// </summary>
    public  virtual double RampArbSampleRate
    {
      get
      {
        return m_RampArbSampleRate;
      }
      set
      {
        // Zero and negative rates are accepted. No member of this class divides by this value, so
        // storing 0 raises no error here.
        m_RampArbSampleRate = value;
        
      }
    }
    
    /// <summary>
    /// ArbRmsValue Description
    /// </summary>
    public  virtual double ArbRmsValue
    {
      get
      {
        return m_ArbRmsValue;
      }
      set
      {
        // Stored as given and never recomputed from ArbDoubles, ArbFloats or ArbShorts. Replacing
        // the samples does not update it, so the two can hold unrelated numbers.
        m_ArbRmsValue = value;
        
      }
    }
    
    /// <summary>
    /// ArbScaleFactor Description
    /// </summary>
    public  virtual double ArbScaleFactor
    {
      get
      {
        return m_ArbScaleFactor;
      }
      set
      {
        // A zero or negative factor is stored like any other value. No member of this class
        // applies it to ArbDoubles, ArbFloats or ArbShorts.
        m_ArbScaleFactor = value;
        
      }
    }
    
    /// <summary>
    /// ArbSampleRate Description
    /// </summary>
    public  virtual double ArbSampleRate
    {
      get
      {
        return m_ArbSampleRate;
      }
      set
      {
        // The rate is independent of the sample arrays. Their lengths are not checked against it,
        // and setting it does not resample or resize them.
        m_ArbSampleRate = value;
        
      }
    }
    
    /// <summary>
    /// ArbDoubles Description
    /// </summary>
    public  virtual double[] ArbDoubles
    {
      get
      {
        // Returns the stored array itself, not a copy. Writing an element through the result
        // changes this instance, its Equals result and its hash code without any setter running.
        return m_ArbDoubles;
      }
      set
      {
        // The caller's array is kept by reference. Later edits the caller makes to it show through
        // this property. A ParsePropertyFromString call that finds the same element count also
        // overwrites that caller-owned array in place.
        m_ArbDoubles = value;
        
      }
    }
    
    /// <summary>
    /// ArbFloats Description
    /// </summary>
    public  virtual float[] ArbFloats
    {
      get
      {
        // Equals compares elements with float ==. An array that holds NaN at any index therefore
        // never equals another array, not even an element-by-element copy of itself.
        return m_ArbFloats;
      }
      set
      {
        // Equals treats null and a zero-length array as different. ToString writes both as
        // 'ArbFloats=', and the parser turns that into null, so an empty array that is written and
        // read back no longer Equals the original.
        m_ArbFloats = value;
        
      }
    }
    
    /// <summary>
    /// ArbShorts Description
    /// </summary>
    public  virtual short[] ArbShorts
    {
      get
      {
        // Clone copies this array into a new one, while the setter shares the caller's array. Only
        // the first gives the instance a set of samples that no other code holds.
        return m_ArbShorts;
      }
      set
      {
        m_ArbShorts = value;
        
      }
    }
    
    /// <summary>
    /// ArbRfBlankingMarker Description
    /// </summary>
    public  virtual SigGenMarker ArbRfBlankingMarker
    {
      get
      {
        return m_ArbRfBlankingMarker;
      }
      set
      {
        m_ArbRfBlankingMarker = value;
        
      }
    }
    
    /// <summary>
    /// ArbMarkers Description
    /// </summary>
    public  virtual byte[] ArbMarkers
    {
      get
      {
        // Each byte lies in 0..255 by its type. ToString writes them as decimal numbers, so {0,
        // 255} becomes 'ArbMarkers=0,255', which Byte.Parse reads back element by element.
        return m_ArbMarkers;
      }
      set
      {
        // Stored by reference like the other arrays. Its length is not checked against any sample
        // array, so markers and samples may have different counts.
        m_ArbMarkers = value;
        
      }
    }
    
    /// <summary>
    /// ArbPlayType Description
    /// </summary>
    public  virtual ArbPlayType ArbPlayType
    {
      get
      {
        return m_ArbPlayType;
      }
      set
      {
        m_ArbPlayType = value;
        
      }
    }
    
    /// <summary>
    /// ArbPlayDuration Description
    /// </summary>
    public  virtual double ArbPlayDuration
    {
      get
      {
        return m_ArbPlayDuration;
      }
      set
      {
        // A negative or zero duration is stored as given. Nothing here ties it to ArbPlayType or
        // PlayCount.
        m_ArbPlayDuration = value;
        
      }
    }
    
    /// <summary>
    /// ArbPlayStartEvent Description
    /// </summary>
    public  virtual ArbPlayStartEvent ArbPlayStartEvent
    {
      get
      {
        return m_ArbPlayStartEvent;
      }
      set
      {
        m_ArbPlayStartEvent = value;
        
      }
    }
    
    /// <summary>
    /// LeadTime Description
    /// </summary>
    public  virtual double LeadTime
    {
      get
      {
        return m_LeadTime;
      }
      set
      {
        // The setter has no lower bound, so a negative lead time is stored, compared and written
        // unchanged.
        m_LeadTime = value;
        
      }
    }
    
    /// <summary>
    /// DutyCycle Description
    /// </summary>
    public  virtual double DutyCycle
    {
      get
      {
        return m_DutyCycle;
      }
      set
      {
        // No range check applies. Values such as 150 or -1 are stored and written to text
        // unchanged.
        m_DutyCycle = value;
        
      }
    }
    
    /// <summary>
    /// GeneratePulseArbSequence Description
    /// </summary>
    public  virtual bool GeneratePulseArbSequence
    {
      get
      {
        return m_GeneratePulseArbSequence;
      }
      set
      {
        // Independent of GeneratePulseArbSequenceAlign10MHz. Setting one flag leaves the other as
        // it was, and each has its own text line, hash term and serialization key.
        m_GeneratePulseArbSequence = value;
        
      }
    }
    
    /// <summary>
    /// VsgCenterFreq Description
    /// </summary>
    public  virtual double VsgCenterFreq
    {
      get
      {
        return m_VsgCenterFreq;
      }
      set
      {
        // ToString writes this with the current culture's decimal mark, and Double.Parse reads it
        // with the culture current at that time. If the two cultures differ, the value can be
        // misread. For example, '1,5' read under a culture whose decimal mark is '.' parses as 15,
        // because the comma is taken as a group separator.
        m_VsgCenterFreq = value;
        
      }
    }
    
    /// <summary>
    /// VsgOffsetFreq Description
    /// </summary>
    public  virtual double VsgOffsetFreq
    {
      get
      {
        return m_VsgOffsetFreq;
      }
      set
      {
        // Stored separately from VsgCenterFreq. No member of this class adds the two together or
        // checks one against the other.
        m_VsgOffsetFreq = value;
        
      }
    }
    
    /// <summary>
    /// SignalOutput Description
    /// </summary>
    public  virtual QUAVIRIXSourceRFIO SignalOutput
    {
      get
      {
        return m_SignalOutput;
      }
      set
      {
        m_SignalOutput = value;
        
      }
    }
    
    /// <summary>
    /// OutputPower Description
    /// </summary>
    public  virtual double OutputPower
    {
      get
      {
        return m_OutputPower;
      }
      set
      {
        // Not limited by OutputMaxLimit here. A value above that limit is kept, compared and
        // written unchanged.
        m_OutputPower = value;
        
      }
    }
    
    /// <summary>
    /// OutputEnable Description
    /// </summary>
    public  virtual bool OutputEnable
    {
      get
      {
        return m_OutputEnable;
      }
      set
      {
        // GetHashCode adds a bool as 1 or 0. If ModulationEnable is also true, the two 1s cancel
        // under XOR, so true/true hashes the same as false/false. That is only a collision; Equals
        // still tells the two apart.
        m_OutputEnable = value;
        
      }
    }
    
    /// <summary>
    /// OutputMaxLimit Description
    /// </summary>
    public  virtual double OutputMaxLimit
    {
      get
      {
        return m_OutputMaxLimit;
      }
      set
      {
        m_OutputMaxLimit = value;
        
      }
    }
    
    /// <summary>
    /// BasebandDelay Description
    /// </summary>
    public  virtual double BasebandDelay
    {
      get
      {
        return m_BasebandDelay;
      }
      set
      {
        // Stored exactly as given. No unit conversion or scaling is applied when it is compared,
        // written to text or serialized.
        m_BasebandDelay = value;
        
      }
    }
    
    /// <summary>
    /// BasebandGainBalance Description
    /// </summary>
    public  virtual double BasebandGainBalance
    {
      get
      {
        return m_BasebandGainBalance;
      }
      set
      {
        m_BasebandGainBalance = value;
        
      }
    }
    
    /// <summary>
    /// StartPlaybackOn10MHzClock Description
    /// </summary>
    public  virtual bool StartPlaybackOn10MHzClock
    {
      get
      {
        return m_StartPlaybackOn10MHzClock;
      }
      set
      {
        // Separate from GeneratePulseArbSequenceAlign10MHz. Neither setter changes the other flag.
        m_StartPlaybackOn10MHzClock = value;
        
      }
    }
    
    /// <summary>
    /// ModulationEnable Description
    /// </summary>
    public  virtual bool ModulationEnable
    {
      get
      {
        return m_ModulationEnable;
      }
      set
      {
        m_ModulationEnable = value;
        
      }
    }
    
    /// <summary>
    /// ArbStateEnable Description
    /// </summary>
    public  virtual bool ArbStateEnable
    {
      get
      {
        return m_ArbStateEnable;
      }
      set
      {
        // Stored independently of ModulationEnable and OutputEnable. Setting any of these three
        // flags leaves the other two as they were.
        m_ArbStateEnable = value;
        
      }
    }
    
    /// <summary>
    /// VsgWorkOptimization Description
    /// </summary>
    public  virtual WorkOptimization VsgWorkOptimization
    {
      get
      {
        return m_VsgWorkOptimization;
      }
      set
      {
        // Uses the same WorkOptimization type as VsaWorkOptimization but has its own field, so the
        // two can differ. Both lines are parsed with typeof(WorkOptimization), so the same member
        // names are valid for each.
        m_VsgWorkOptimization = value;
        
      }
    }
    
    /// <summary>
    /// TriggerOutputs Description
    /// </summary>
    public  virtual TriggerOutputInfo[] TriggerOutputs
    {
      get
      {
        // Returns the live array, and its entries may be null. GetHashCode skips a null entry,
        // ToString writes it as an empty piece, and Clone leaves it null in the copy.
        return m_TriggerOutputs;
      }
      set
      {
        // The caller's array and its TriggerOutputInfo objects are kept by reference. Changes made
        // elsewhere to those objects show up in this instance's Equals and hash results.
        m_TriggerOutputs = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerSource Description
    /// </summary>
    public  virtual CRFSTriggerSource VsgTriggerSource
    {
      get
      {
        return m_VsgTriggerSource;
      }
      set
      {
        // Uses CRFSTriggerSource, a different enum type from the one behind TriggerSource and
        // TriggerRouteInSource. The two kinds of source value therefore cannot be assigned to each
        // other without a cast.
        m_VsgTriggerSource = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerDelay Description
    /// </summary>
    public  virtual double VsgTriggerDelay
    {
      get
      {
        return m_VsgTriggerDelay;
      }
      set
      {
        // Delay and holdoff are stored in separate fields, and neither is checked for sign or
        // compared with the other.
        m_VsgTriggerDelay = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerHoldoff Description
    /// </summary>
    public  virtual double VsgTriggerHoldoff
    {
      get
      {
        return m_VsgTriggerHoldoff;
      }
      set
      {
        m_VsgTriggerHoldoff = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerTimeout Description
    /// </summary>
    public  virtual int VsgTriggerTimeout
    {
      get
      {
        return m_VsgTriggerTimeout;
      }
      set
      {
        // Any int is accepted, including zero and negative values. ToString writes plain digits
        // such as 'VsgTriggerTimeout=-1', and Int32.Parse reads them back.
        m_VsgTriggerTimeout = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerTimeoutMode Description
    /// </summary>
    public  virtual TriggerTimeoutMode VsgTriggerTimeoutMode
    {
      get
      {
        return m_VsgTriggerTimeoutMode;
      }
      set
      {
        m_VsgTriggerTimeoutMode = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerLevel Description
    /// </summary>
    public  virtual double VsgTriggerLevel
    {
      get
      {
        return m_VsgTriggerLevel;
      }
      set
      {
        m_VsgTriggerLevel = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerSlope Description
    /// </summary>
    public  virtual TriggerSlope VsgTriggerSlope
    {
      get
      {
        return m_VsgTriggerSlope;
      }
      set
      {
        m_VsgTriggerSlope = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerEnabled Description
    /// </summary>
    public  virtual bool VsgTriggerEnabled
    {
      get
      {
        return m_VsgTriggerEnabled;
      }
      set
      {
        // Kept apart from TriggerEnabled. Both are bools with their own field, text line and
        // serialization key, and neither setter touches the other.
        m_VsgTriggerEnabled = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerTermination Description
    /// </summary>
    public  virtual TriggerTermination VsgTriggerTermination
    {
      get
      {
        return m_VsgTriggerTermination;
      }
      set
      {
        m_VsgTriggerTermination = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerInputMode Description
    /// </summary>
    public  virtual TriggerMode VsgTriggerInputMode
    {
      get
      {
        return m_VsgTriggerInputMode;
      }
      set
      {
        m_VsgTriggerInputMode = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerPulseWidth Description
    /// </summary>
    public  virtual double VsgTriggerPulseWidth
    {
      get
      {
        return m_VsgTriggerPulseWidth;
      }
      set
      {
        // Unlike most Vsg trigger values, this one has no non-Vsg twin in this class. There is no
        // TriggerPulseWidth property.
        m_VsgTriggerPulseWidth = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerGlitchMaskHigh Description
    /// </summary>
    public  virtual double VsgTriggerGlitchMaskHigh
    {
      get
      {
        return m_VsgTriggerGlitchMaskHigh;
      }
      set
      {
        // The high and low masks are stored separately and are not ordered. A high value below the
        // low value is kept as given.
        m_VsgTriggerGlitchMaskHigh = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerGlitchMaskLow Description
    /// </summary>
    public  virtual double VsgTriggerGlitchMaskLow
    {
      get
      {
        return m_VsgTriggerGlitchMaskLow;
      }
      set
      {
        m_VsgTriggerGlitchMaskLow = value;
        
      }
    }
    
    /// <summary>
    /// NextTriggerAction Description
    /// </summary>
    public  virtual CRFSNextTriggerAction NextTriggerAction
    {
      get
      {
        return m_NextTriggerAction;
      }
      set
      {
        m_NextTriggerAction = value;
        
      }
    }
    
    /// <summary>
    /// PlaybackMode Description
    /// </summary>
    public  virtual CRFSPlaybackMode PlaybackMode
    {
      get
      {
        return m_PlaybackMode;
      }
      set
      {
        // PlayCount is kept and compared whatever value this mode holds. Setting the mode does not
        // reset or check the count.
        m_PlaybackMode = value;
        
      }
    }
    
    /// <summary>
    /// PlayCount Description
    /// </summary>
    public  virtual int PlayCount
    {
      get
      {
        return m_PlayCount;
      }
      set
      {
        // Zero and negative counts are stored as given. Nothing in this class interprets the
        // count.
        m_PlayCount = value;
        
      }
    }
    
    /// <summary>
    /// ArbRestart Description
    /// </summary>
    public  virtual bool ArbRestart
    {
      get
      {
        return m_ArbRestart;
      }
      set
      {
        m_ArbRestart = value;
        
      }
    }
    
    /// <summary>
    /// VsgTriggerRouteOutDestination Description
    /// </summary>
    public  virtual TriggerRouteDestination VsgTriggerRouteOutDestination
    {
      get
      {
        return m_VsgTriggerRouteOutDestination;
      }
      set
      {
        m_VsgTriggerRouteOutDestination = value;
        
      }
    }
    
    /// <summary>
    /// VsaCenterFreq Description
    /// </summary>
    public  virtual double VsaCenterFreq
    {
      get
      {
        return m_VsaCenterFreq;
      }
      set
      {
        // Stored separately from VsgCenterFreq. Setting one never updates the other, so the two
        // may hold different frequencies.
        m_VsaCenterFreq = value;
        
      }
    }
    
    /// <summary>
    /// VsaOffsetFreq Description
    /// </summary>
    public  virtual double VsaOffsetFreq
    {
      get
      {
        return m_VsaOffsetFreq;
      }
      set
      {
        m_VsaOffsetFreq = value;
        
      }
    }
    
    /// <summary>
    /// SignalInput Description
    /// </summary>
    public  virtual SignalInput SignalInput
    {
      get
      {
        return m_SignalInput;
      }
      set
      {
        m_SignalInput = value;
        
      }
    }
    
    /// <summary>
    /// FrontEndSetup Description
    /// </summary>
    [Category("Front End Ranging")]
    public  virtual IFrontEndSetup FrontEndSetup
    {
      // The Category attribute on this property groups it under 'Front End Ranging' in a
      // PropertyGrid. It is the only property in this class that carries one.
      get
      {
        return m_FrontEndSetup;
      }
      set
      {
        // Typed as an interface, so any implementation can be stored here. Clone copies it only
        // when the object also implements ICloneable. Otherwise the clone and this instance share
        // the same front-end object.
        m_FrontEndSetup = value;
        
      }
    }
    
    /// <summary>
    /// MeasurementActives Description
    /// </summary>
    public  virtual MeasurementActives MeasurementActives
    {
      get
      {
        return m_MeasurementActives;
      }
      set
      {
        // Compared with == in Equals, so the whole underlying value must match. Two values that
        // share only some bits are unequal.
        m_MeasurementActives = value;
        
      }
    }
    
    /// <summary>
    /// PowerServoAcquisitionInfo Description
    /// </summary>
    public  virtual AcquisitionInfo PowerServoAcquisitionInfo
    {
      get
      {
        // Returns the stored object, not a copy. Changing its members through this reference
        // changes what this instance's Equals and GetHashCode report.
        return m_PowerServoAcquisitionInfo;
      }
      set
      {
        // All seven AcquisitionInfo properties are handled alike in Equals, GetHashCode, ToString,
        // ParsePropertyFromString, Clone and both serialization methods. A new one needs a
        // matching line in each of those places.
        m_PowerServoAcquisitionInfo = value;
        
      }
    }
    
    /// <summary>
    /// ACPRAcquisitionInfo Description
    /// </summary>
    public  virtual AcquisitionInfo ACPRAcquisitionInfo
    {
      get
      {
        return m_ACPRAcquisitionInfo;
      }
      set
      {
        m_ACPRAcquisitionInfo = value;
        
      }
    }
    
    /// <summary>
    /// HarmonicAcquisitionInfo Description
    /// </summary>
    public  virtual AcquisitionInfo HarmonicAcquisitionInfo
    {
      get
      {
        return m_HarmonicAcquisitionInfo;
      }
      set
      {
        m_HarmonicAcquisitionInfo = value;
        
      }
    }
    
    /// <summary>
    /// IQAcquisitionInfo Description
    /// </summary>
    public  virtual AcquisitionInfo IQAcquisitionInfo
    {
      get
      {
        return m_IQAcquisitionInfo;
      }
      set
      {
        m_IQAcquisitionInfo = value;
        
      }
    }
    
    /// <summary>
    /// PowerAccumulationAcquisitionInfo Description
    /// </summary>
    public  virtual AcquisitionInfo PowerAccumulationAcquisitionInfo
    {
      get
      {
        return m_PowerAccumulationAcquisitionInfo;
      }
      set
      {
        m_PowerAccumulationAcquisitionInfo = value;
        
      }
    }
    
    /// <summary>
    /// PowerSpectrumAcquisitionInfo Description
    /// </summary>
    public  virtual AcquisitionInfo PowerSpectrumAcquisitionInfo
    {
      get
      {
        return m_PowerSpectrumAcquisitionInfo;
      }
      set
      {
        m_PowerSpectrumAcquisitionInfo = value;
        
      }
    }
    
    /// <summary>
    /// HwFftAcquisitionInfo Description
    /// </summary>
    public  virtual AcquisitionInfo HwFftAcquisitionInfo
    {
      get
      {
        return m_HwFftAcquisitionInfo;
      }
      set
      {
        m_HwFftAcquisitionInfo = value;
        
      }
    }
    
    /// <summary>
    /// VsaWorkOptimization Description
    /// </summary>
    public  virtual WorkOptimization VsaWorkOptimization
    {
      get
      {
        return m_VsaWorkOptimization;
      }
      set
      {
        m_VsaWorkOptimization = value;
        
      }
    }
    
    /// <summary>
    /// RestartSourcePlayOnArm Description
    /// </summary>
    public  virtual bool RestartSourcePlayOnArm
    {
      get
      {
        return m_RestartSourcePlayOnArm;
      }
      set
      {
        m_RestartSourcePlayOnArm = value;
        
      }
    }
    
    /// <summary>
    /// IFFilterAutoMode Description
    /// </summary>
    public  virtual bool IFFilterAutoMode
    {
      get
      {
        return m_IFFilterAutoMode;
      }
      set
      {
        // Stored independently of IFFilterType. Setting the auto mode does not clear or change the
        // filter type, and both values are compared and written.
        m_IFFilterAutoMode = value;
        
      }
    }
    
    /// <summary>
    /// IFFilterType Description
    /// </summary>
    public  virtual IFFilterType IFFilterType
    {
      get
      {
        return m_IFFilterType;
      }
      set
      {
        m_IFFilterType = value;
        
      }
    }
    
    /// <summary>
    /// TriggerSource Description
    /// </summary>
    public  virtual TriggerSource TriggerSource
    {
      get
      {
        return m_TriggerSource;
      }
      set
      {
        // Shares the TriggerSource enum type with TriggerRouteInSource but not with
        // VsgTriggerSource. Member names valid in one of these text lines are therefore not always
        // valid in the other.
        m_TriggerSource = value;
        
      }
    }
    
    /// <summary>
    /// TriggerDelay Description
    /// </summary>
    public  virtual double TriggerDelay
    {
      get
      {
        return m_TriggerDelay;
      }
      set
      {
        m_TriggerDelay = value;
        
      }
    }
    
    /// <summary>
    /// TriggerHoldoff Description
    /// </summary>
    public  virtual double TriggerHoldoff
    {
      get
      {
        return m_TriggerHoldoff;
      }
      set
      {
        m_TriggerHoldoff = value;
        
      }
    }
    
    /// <summary>
    /// TriggerTimeout Description
    /// </summary>
    public  virtual int TriggerTimeout
    {
      get
      {
        return m_TriggerTimeout;
      }
      set
      {
        m_TriggerTimeout = value;
        
      }
    }
    
    /// <summary>
    /// TriggerTimeoutMode Description
    /// </summary>
    public  virtual TriggerTimeoutMode TriggerTimeoutMode
    {
      get
      {
        return m_TriggerTimeoutMode;
      }
      set
      {
        m_TriggerTimeoutMode = value;
        
      }
    }
    
    /// <summary>
    /// TriggerLevel Description
    /// </summary>
    public  virtual double TriggerLevel
    {
      get
      {
        return m_TriggerLevel;
      }
      set
      {
        m_TriggerLevel = value;
        
      }
    }
    
    /// <summary>
    /// TriggerSlope Description
    /// </summary>
    public  virtual TriggerSlope TriggerSlope
    {
      get
      {
        return m_TriggerSlope;
      }
      set
      {
        m_TriggerSlope = value;
        
      }
    }
    
    /// <summary>
    /// TriggerEnabled Description
    /// </summary>
    public  virtual bool TriggerEnabled
    {
      get
      {
        return m_TriggerEnabled;
      }
      set
      {
        m_TriggerEnabled = value;
        
      }
    }
    
    /// <summary>
    /// TriggerTermination Description
    /// </summary>
    public  virtual TriggerTermination TriggerTermination
    {
      get
      {
        return m_TriggerTermination;
      }
      set
      {
        m_TriggerTermination = value;
        
      }
    }
    
    /// <summary>
    /// TriggerInputMode Description
    /// </summary>
    public  virtual TriggerMode TriggerInputMode
    {
      get
      {
        return m_TriggerInputMode;
      }
      set
      {
        m_TriggerInputMode = value;
        
      }
    }
    
    /// <summary>
    /// TriggerGlitchMaskHigh Description
    /// </summary>
    public  virtual double TriggerGlitchMaskHigh
    {
      get
      {
        return m_TriggerGlitchMaskHigh;
      }
      set
      {
        m_TriggerGlitchMaskHigh = value;
        
      }
    }
    
    /// <summary>
    /// TriggerGlitchMaskLow Description
    /// </summary>
    public  virtual double TriggerGlitchMaskLow
    {
      get
      {
        return m_TriggerGlitchMaskLow;
      }
      set
      {
        m_TriggerGlitchMaskLow = value;
        
      }
    }
    
    /// <summary>
    /// TriggerRouteOutDestination Description
    /// </summary>
    public  virtual TriggerRouteDestination TriggerRouteOutDestination
    {
      get
      {
        return m_TriggerRouteOutDestination;
      }
      set
      {
        m_TriggerRouteOutDestination = value;
        
      }
    }
    
    /// <summary>
    /// TriggerRouteInSource Description
    /// </summary>
    public  virtual TriggerSource TriggerRouteInSource
    {
      get
      {
        return m_TriggerRouteInSource;
      }
      set
      {
        // Has no Vsg counterpart in this class. TriggerRouteOutDestination, by contrast, pairs
        // with VsgTriggerRouteOutDestination.
        m_TriggerRouteInSource = value;
        
      }
    }
    
    /// <summary>
    /// PoutMargin Description
    /// </summary>
    public  virtual double PoutMargin
    {
      get
      {
        return m_PoutMargin;
      }
      set
      {
        m_PoutMargin = value;
        
      }
    }
    
    /// <summary>
    /// TargetPout Description
    /// </summary>
    public  virtual double TargetPout
    {
      get
      {
        return m_TargetPout;
      }
      set
      {
        // No relation to PoutMargin or PowerServoHeadRoom is enforced or computed here. Each is a
        // separate stored double.
        m_TargetPout = value;
        
      }
    }
    
    /// <summary>
    /// PowerServoHeadRoom Description
    /// </summary>
    public  virtual double PowerServoHeadRoom
    {
      get
      {
        return m_PowerServoHeadRoom;
      }
      set
      {
        m_PowerServoHeadRoom = value;
        
      }
    }
    
    /// <summary>
    /// AcprAvgNum Description
    /// </summary>
    public  virtual int AcprAvgNum
    {
      get
      {
        return m_AcprAvgNum;
      }
      set
      {
        // Zero and negative counts are accepted and stored. Int32.Parse reads them back from text,
        // so '0' round-trips to 0 and '-3' to -3.
        m_AcprAvgNum = value;
        
      }
    }
    
    /// <summary>
    /// UseChanPwrForRef Description
    /// </summary>
    public  virtual bool UseChanPwrForRef
    {
      get
      {
        return m_UseChanPwrForRef;
      }
      set
      {
        m_UseChanPwrForRef = value;
        
      }
    }
    
    /// <summary>
    /// MaxHarmNum Description
    /// </summary>
    public  virtual ushort MaxHarmNum
    {
      get
      {
        return m_MaxHarmNum;
      }
      set
      {
        // The ushort type limits this to 0..65535. An int variable holding 70000, cast to ushort
        // in an unchecked context, wraps to 4464 before it reaches this setter.
        m_MaxHarmNum = value;
        
      }
    }
    
    /// <summary>
    /// BasebandPowerMode Description
    /// </summary>
    public  virtual BasebandPowerMode BasebandPowerMode
    {
      get
      {
        return m_BasebandPowerMode;
      }
      set
      {
        m_BasebandPowerMode = value;
        
      }
    }
    
    /// <summary>
    /// UserDefinePower Description
    /// </summary>
    public  virtual double UserDefinePower
    {
      get
      {
        return m_UserDefinePower;
      }
      set
      {
        // Stored whatever BasebandPowerMode holds. The setter does not check the mode, and Equals
        // compares this value in every mode.
        m_UserDefinePower = value;
        
      }
    }
    
    /// <summary>
    /// RFBlank Description
    /// </summary>
    public  virtual double RFBlank
    {
      get
      {
        return m_RFBlank;
      }
      set
      {
        m_RFBlank = value;
        
      }
    }
    
    /// <summary>
    /// IM3OptimizationSwitch Description
    /// </summary>
    public  virtual bool IM3OptimizationSwitch
    {
      get
      {
        return m_IM3OptimizationSwitch;
      }
      set
      {
        m_IM3OptimizationSwitch = value;
        
      }
    }
    
    /// <summary>
    /// NoiseFigurePath Description
    /// </summary>
    public  virtual bool NoiseFigurePath
    {
      get
      {
        return m_NoiseFigurePath;
      }
      set
      {
        m_NoiseFigurePath = value;
        
      }
    }
    
    /// <summary>
    /// PacketLicenseActives Description
    /// </summary>
    public  virtual PacketLicenseActives PacketLicenseActives
    {
      get
      {
        return m_PacketLicenseActives;
      }
      set
      {
        m_PacketLicenseActives = value;
        
      }
    }
    
    /// <summary>
    /// SlotIndex Description
    /// </summary>
    public  virtual ushort SlotIndex
    {
      get
      {
        return m_SlotIndex;
      }
      set
      {
        // Neither constructor path gives this a default beyond the type's zero, so a new instance
        // reads 0 here, the same as an explicit 0.
        m_SlotIndex = value;
        
      }
    }
    
    /// <summary>
    /// DrectoryName Description
    /// </summary>
    public  virtual string DrectoryName
    {
      get
      {
        return m_DrectoryName;
      }
      set
      {
        // The text name is 'DrectoryName', spelled exactly as here, and ParsePropertyFromString
        // matches it case-sensitively. Renaming the property without keeping that text key would
        // stop earlier text from being read into it.
        m_DrectoryName = value;
        
      }
    }
    
    /// <summary>
    /// FileName Description
    /// </summary>
    public  virtual string FileName
    {
      get
      {
        return m_FileName;
      }
      set
      {
        // Kept apart from DrectoryName. No member of this class joins the two into a path or
        // checks that either exists.
        m_FileName = value;
        
      }
    }
    
    /// <summary>
    /// WaveformIdentifier Description
    /// </summary>
    public  virtual string WaveformIdentifier
    {
      get
      {
        return m_WaveformIdentifier;
      }
      set
      {
        // A separate string from WaveformId and WaveformReferenceName. Each has its own text line
        // and key, and setting one leaves the others unchanged.
        m_WaveformIdentifier = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerPortRole Description
    /// </summary>
    public  virtual PeerToPeerPortRoleEnum VsgPeerToPeerPortRole
    {
      get
      {
        return m_VsgPeerToPeerPortRole;
      }
      set
      {
        // The Vsg and Vsa roles share the PeerToPeerPortRoleEnum type but are separate fields.
        // Setting one never changes the other.
        m_VsgPeerToPeerPortRole = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerModulationType Description
    /// </summary>
    public  virtual VsgModulationType VsgPeerToPeerModulationType
    {
      get
      {
        return m_VsgPeerToPeerModulationType;
      }
      set
      {
        m_VsgPeerToPeerModulationType = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerSpace Description
    /// </summary>
    public  virtual short VsgPeerToPeerSpace
    {
      get
      {
        return m_VsgPeerToPeerSpace;
      }
      set
      {
        // A short, so -32768..32767. Read from text, Int16.Parse rejects '40000' with
        // OverflowException, and the previous value stays.
        m_VsgPeerToPeerSpace = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerOffset Description
    /// </summary>
    public  virtual long VsgPeerToPeerOffset
    {
      get
      {
        return m_VsgPeerToPeerOffset;
      }
      set
      {
        // GetHashCode uses long's hash, which XORs the high and low 32-bit halves. For example,
        // 0x100000001 hashes to 1 ^ 1 = 0, the same as a stored 0.
        m_VsgPeerToPeerOffset = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerVisaSessionID Description
    /// </summary>
    public  virtual int VsgPeerToPeerVisaSessionID
    {
      get
      {
        return m_VsgPeerToPeerVisaSessionID;
      }
      set
      {
        // Clone copies this number, so a clone starts with the same session id as the original.
        // Nothing here opens, closes or checks a session.
        m_VsgPeerToPeerVisaSessionID = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerSpace Description
    /// </summary>
    public  virtual short VsgPeerSpace
    {
      get
      {
        return m_VsgPeerSpace;
      }
      set
      {
        // A separate short from VsgPeerToPeerSpace. The two names differ only by 'ToPeer', yet
        // they are distinct text names and serialization keys.
        m_VsgPeerSpace = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerOffset Description
    /// </summary>
    public  virtual long VsgPeerOffset
    {
      get
      {
        return m_VsgPeerOffset;
      }
      set
      {
        m_VsgPeerOffset = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerLength Description
    /// </summary>
    public  virtual long VsgPeerLength
    {
      get
      {
        return m_VsgPeerLength;
      }
      set
      {
        // Distinct from VsgPeerToPeerLength. Both are longs with their own field, and setting one
        // leaves the other unchanged.
        m_VsgPeerLength = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerTimeout Description
    /// </summary>
    public  virtual int VsgPeerToPeerTimeout
    {
      get
      {
        return m_VsgPeerToPeerTimeout;
      }
      set
      {
        m_VsgPeerToPeerTimeout = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerReferenceName Description
    /// </summary>
    public  virtual string VsgPeerToPeerReferenceName
    {
      get
      {
        return m_VsgPeerToPeerReferenceName;
      }
      set
      {
        m_VsgPeerToPeerReferenceName = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerDataFormat Description
    /// </summary>
    public  virtual PeerToPeerDataFormatEnum VsgPeerToPeerDataFormat
    {
      get
      {
        return m_VsgPeerToPeerDataFormat;
      }
      set
      {
        m_VsgPeerToPeerDataFormat = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerNumBytes Description
    /// </summary>
    public  virtual long VsgPeerToPeerNumBytes
    {
      get
      {
        return m_VsgPeerToPeerNumBytes;
      }
      set
      {
        // Not checked against VsgPeerToPeerLength or any array length. Negative counts are stored
        // as given.
        m_VsgPeerToPeerNumBytes = value;
        
      }
    }
    
    /// <summary>
    /// VsgActivePeerToPeerPortIndex Description
    /// </summary>
    public  virtual int VsgActivePeerToPeerPortIndex
    {
      get
      {
        return m_VsgActivePeerToPeerPortIndex;
      }
      set
      {
        // Any int is kept, -1 included. The setter does not check it against any list of ports.
        m_VsgActivePeerToPeerPortIndex = value;
        
      }
    }
    
    /// <summary>
    /// VsgPeerToPeerLength Description
    /// </summary>
    public  virtual long VsgPeerToPeerLength
    {
      get
      {
        return m_VsgPeerToPeerLength;
      }
      set
      {
        // A long, so lengths beyond the int range are kept. Text round trips use Int64.Parse and
        // keep every digit.
        m_VsgPeerToPeerLength = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerToPeerPortRole Description
    /// </summary>
    public  virtual PeerToPeerPortRoleEnum VsaPeerToPeerPortRole
    {
      get
      {
        return m_VsaPeerToPeerPortRole;
      }
      set
      {
        m_VsaPeerToPeerPortRole = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerToPeerCaptureID Description
    /// </summary>
    public  virtual int VsaPeerToPeerCaptureID
    {
      get
      {
        return m_VsaPeerToPeerCaptureID;
      }
      set
      {
        m_VsaPeerToPeerCaptureID = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerToPeerStartSample Description
    /// </summary>
    public  virtual int VsaPeerToPeerStartSample
    {
      get
      {
        return m_VsaPeerToPeerStartSample;
      }
      set
      {
        // The start and the count in VsaPeerToPeerNumSamples are stored separately and are never
        // added together or range-checked here.
        m_VsaPeerToPeerStartSample = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerToPeerNumSamples Description
    /// </summary>
    public  virtual int VsaPeerToPeerNumSamples
    {
      get
      {
        return m_VsaPeerToPeerNumSamples;
      }
      set
      {
        // Zero and negative counts are accepted. Int32.Parse reads '-1' back as -1.
        m_VsaPeerToPeerNumSamples = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerToPeerSpace Description
    /// </summary>
    public  virtual short VsaPeerToPeerSpace
    {
      get
      {
        return m_VsaPeerToPeerSpace;
      }
      set
      {
        m_VsaPeerToPeerSpace = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerToPeerOffset Description
    /// </summary>
    public  virtual long VsaPeerToPeerOffset
    {
      get
      {
        return m_VsaPeerToPeerOffset;
      }
      set
      {
        m_VsaPeerToPeerOffset = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerToPeerVisaSessionID Description
    /// </summary>
    public  virtual int VsaPeerToPeerVisaSessionID
    {
      get
      {
        return m_VsaPeerToPeerVisaSessionID;
      }
      set
      {
        m_VsaPeerToPeerVisaSessionID = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerLength Description
    /// </summary>
    public  virtual long VsaPeerLength
    {
      get
      {
        return m_VsaPeerLength;
      }
      set
      {
        // Distinct from VsaPeerToPeerLength. The text names 'VsaPeerLength' and
        // 'VsaPeerToPeerLength' must stay different, because ParsePropertyFromString matches whole
        // names.
        m_VsaPeerLength = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerToPeerTimeout Description
    /// </summary>
    public  virtual int VsaPeerToPeerTimeout
    {
      get
      {
        return m_VsaPeerToPeerTimeout;
      }
      set
      {
        m_VsaPeerToPeerTimeout = value;
        
      }
    }
    
    /// <summary>
    /// VsaActivePeerToPeerPortIndex Description
    /// </summary>
    public  virtual int VsaActivePeerToPeerPortIndex
    {
      get
      {
        return m_VsaActivePeerToPeerPortIndex;
      }
      set
      {
        m_VsaActivePeerToPeerPortIndex = value;
        
      }
    }
    
    /// <summary>
    /// VsaPeerToPeerLength Description
    /// </summary>
    public  virtual long VsaPeerToPeerLength
    {
      get
      {
        return m_VsaPeerToPeerLength;
      }
      set
      {
        m_VsaPeerToPeerLength = value;
        
      }
    }
    
    /// <summary>
    /// UsbAction Description
    /// </summary>
    public  virtual UsbActionStatus UsbAction
    {
      get
      {
        return m_UsbAction;
      }
      set
      {
        m_UsbAction = value;
        
      }
    }
    
    /// <summary>
    /// UsbConnecttDevs Description
    /// </summary>
    public  virtual string UsbConnecttDevs
    {
      get
      {
        return m_UsbConnecttDevs;
      }
      set
      {
        // The text name and serialization key both use this spelling, 'UsbConnecttDevs'. Changing
        // it in only one of ToString, ParsePropertyFromString, GetObjectData or the constructor
        // breaks that path's round trip.
        m_UsbConnecttDevs = value;
        
      }
    }
    
    /// <summary>
    /// UsbDisConnectDevs Description
    /// </summary>
    public  virtual string UsbDisConnectDevs
    {
      get
      {
        return m_UsbDisConnectDevs;
      }
      set
      {
        // Stored as one string, and nothing here splits it into device names. A comma inside it is
        // kept through the text form, since ParsePropertyFromString splits only the array
        // properties on commas.
        m_UsbDisConnectDevs = value;
        
      }
    }
    
    /// <summary>
    /// MultiThreadEnable Description
    /// </summary>
    public  virtual bool MultiThreadEnable
    {
      get
      {
        return m_MultiThreadEnable;
      }
      set
      {
        // This setter only stores the flag. The class takes no locks, so reads and writes of one
        // instance from several threads are not coordinated by this class.
        m_MultiThreadEnable = value;
        
      }
    }
    
    /// <summary>
    /// GeneratePulseArbSequenceAlign10MHz Description
    /// </summary>
    public  virtual bool GeneratePulseArbSequenceAlign10MHz
    {
      get
      {
        return m_GeneratePulseArbSequenceAlign10MHz;
      }
      set
      {
        m_GeneratePulseArbSequenceAlign10MHz = value;
        
      }
    }
    
    /// <summary>
    /// SetGetValueKey Description
    /// </summary>
    public  virtual string SetGetValueKey
    {
      get
      {
        return m_SetGetValueKey;
      }
      set
      {
        // Stored and compared like the other strings. Nothing in this class looks up a value by
        // this key or applies SetValue to it.
        m_SetGetValueKey = value;
        
      }
    }
    
    /// <summary>
    /// SetValue Description
    /// </summary>
    public  virtual string SetValue
    {
      get
      {
        return m_SetValue;
      }
      set
      {
        // An empty string set here comes back as null from a text round trip. It stays empty
        // through Clone and through serialization, which both keep the string as it is.
        m_SetValue = value;
        
      }
    }
    

    #endregion
    #region Equality Methods
  /// <summary>
  /// Equality operator, returns true if all properties are same
  /// </summary>
  /// <param name="obj1">first object</param>
  /// <param name="obj2">second object</param>
  public static bool operator ==(PowerServoParameters obj1, PowerServoParameters obj2)
  {
    // Binds to the static Equals below, which hides object.Equals(object, object). Two nulls are
    // equal, and null against a non-null object is not.
    return Equals(obj1, obj2);
  }
    
  /// <summary>
  /// Inequality operator, returns true if all properties are not same
  /// </summary>
  /// <param name="obj1">first object</param>
  /// <param name="obj2">second object</param>
  public static bool operator !=(PowerServoParameters obj1, PowerServoParameters obj2)
  {
    // Defined through == so the two operators can never disagree.
    return !(obj1 == obj2);
  }

  /// <summary>
  /// Overloaded Equals
  /// </summary>
  /// <param name="o">params object</param>
  /// <param name="o2">params object</param>
  /// <returns></returns>
  public static new bool Equals(object o, object o2)
  {
    // o and o2 are typed as object here, so this is a reference check that does not call the
    // overloaded operator again.
    if (o == null)
    {
      // For example, Equals(null, null) is true, and Equals(null, x) is false for any non-null x.
      return o2 == null;
    }

    // Field-by-field comparison is used only when both sides are PowerServoParameters. A null o2
    // fails this test and falls through to the override, which returns false.
    if ((o is PowerServoParameters) && (o2 is PowerServoParameters) )
    {
      // Both casts succeed because of the is checks above. The call goes to the virtual
      // Equals(object) override, so a subclass override of that method decides the result.
      return ((PowerServoParameters)(o)).Equals((PowerServoParameters)(o2));
   }

    // Mixed types fall back to o's own Equals.
    return o.Equals(o2);
   }


    /// <summary>
    /// return whether equal
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public override bool Equals(object obj)
    {
      // o2 is null for any argument that is not a PowerServoParameters. The two checks below
      // return before o2 is dereferenced.
      PowerServoParameters o2 = obj as PowerServoParameters;
      // obj is typed as object, so this compares references.
      if (obj == null) return false;
      // A subclass instance also passes this test. A PowerServoParameters and a subclass of it
      // therefore compare equal when every property listed here matches, whatever extra state the
      // subclass holds.
      if (!(obj is PowerServoParameters)) return false;

      // Each step ANDs one more property into the result. Once it is false, the remaining
      // right-hand comparisons are skipped by short-circuit evaluation, but the array checks can
      // still return early. Strings compare by content, and null is not equal to "".
      bool same = true;
      // Only properties declared in this class are compared. base.Equals is not called, so state
      // held in the base class does not affect the result.
      same = same && this.OperationMode == o2.OperationMode;
      same = same && ActionMethod == o2.ActionMethod;
      same = same && WaveformFilePath == o2.WaveformFilePath;
      same = same && WaveformId == o2.WaveformId;
      same = same && WaveformReferenceName == o2.WaveformReferenceName;
      same = same && LoadWaveformType == o2.LoadWaveformType;
      same = same && LengthToLoad == o2.LengthToLoad;
      same = same && StartOffset == o2.StartOffset;
      same = same && MinPower == o2.MinPower;
      same = same && MaxPower == o2.MaxPower;
      same = same && RampArbDuration == o2.RampArbDuration;
      same = same && RampArbSampleRate == o2.RampArbSampleRate;
      same = same && ArbRmsValue == o2.ArbRmsValue;
      same = same && ArbScaleFactor == o2.ArbScaleFactor;
      same = same && ArbSampleRate == o2.ArbSampleRate;
      // A null array equals only a null array. This returns at once because the loop below indexes
      // into o2's array.
      if ((ArbDoubles != null && o2.ArbDoubles == null) || (ArbDoubles == null && o2.ArbDoubles != null)) { return false; }
      // The lengths must match before the loop, or indexing o2.ArbDoubles could run past its end.
      // Arrays are equal only if they have the same length and equal elements in the same order.
      if (ArbDoubles != null && ArbDoubles.Length != o2.ArbDoubles.Length) return false;
      if (ArbDoubles!=null)  { 
        // Compares element by element, so two distinct arrays with the same contents are equal.
        for (int i = 0; i < ArbDoubles.Length; i++) {
         // 0.0 and -0.0 compare equal here, because double == treats them as the same number.
         same = same && ArbDoubles[i] == o2.ArbDoubles[i];
        }
      }
      if ((ArbFloats != null && o2.ArbFloats == null) || (ArbFloats == null && o2.ArbFloats != null)) { return false; }
      if (ArbFloats != null && ArbFloats.Length != o2.ArbFloats.Length) return false;
      if (ArbFloats!=null)  { 
        for (int i = 0; i < ArbFloats.Length; i++) {
         // The lengths were matched above, so o2.ArbFloats[i] is always in range for each i in
         // this loop.
         same = same && ArbFloats[i] == o2.ArbFloats[i];
        }
      }
      if ((ArbShorts != null && o2.ArbShorts == null) || (ArbShorts == null && o2.ArbShorts != null)) { return false; }
      if (ArbShorts != null && ArbShorts.Length != o2.ArbShorts.Length) return false;
      if (ArbShorts!=null)  { 
        for (int i = 0; i < ArbShorts.Length; i++) {
         same = same && ArbShorts[i] == o2.ArbShorts[i];
        }
      }
      same = same && ArbRfBlankingMarker == o2.ArbRfBlankingMarker;
      if ((ArbMarkers != null && o2.ArbMarkers == null) || (ArbMarkers == null && o2.ArbMarkers != null)) { return false; }
      if (ArbMarkers != null && ArbMarkers.Length != o2.ArbMarkers.Length) return false;
      if (ArbMarkers!=null)  { 
        for (int i = 0; i < ArbMarkers.Length; i++) {
         same = same && ArbMarkers[i] == o2.ArbMarkers[i];
        }
      }
      same = same && this.ArbPlayType == o2.ArbPlayType;
      same = same && ArbPlayDuration == o2.ArbPlayDuration;
      same = same && this.ArbPlayStartEvent == o2.ArbPlayStartEvent;
      same = same && LeadTime == o2.LeadTime;
      same = same && DutyCycle == o2.DutyCycle;
      same = same && GeneratePulseArbSequence == o2.GeneratePulseArbSequence;
      same = same && VsgCenterFreq == o2.VsgCenterFreq;
      same = same && VsgOffsetFreq == o2.VsgOffsetFreq;
      same = same && SignalOutput == o2.SignalOutput;
      same = same && OutputPower == o2.OutputPower;
      same = same && OutputEnable == o2.OutputEnable;
      same = same && OutputMaxLimit == o2.OutputMaxLimit;
      same = same && BasebandDelay == o2.BasebandDelay;
      same = same && BasebandGainBalance == o2.BasebandGainBalance;
      same = same && StartPlaybackOn10MHzClock == o2.StartPlaybackOn10MHzClock;
      same = same && ModulationEnable == o2.ModulationEnable;
      same = same && ArbStateEnable == o2.ArbStateEnable;
      same = same && VsgWorkOptimization == o2.VsgWorkOptimization;
      // Same null and length rule as the sample arrays, so the loop below can index
      // o2.TriggerOutputs safely.
      if ((TriggerOutputs != null && o2.TriggerOutputs == null) || (TriggerOutputs == null && o2.TriggerOutputs != null)) { return false; }
      if (TriggerOutputs != null && TriggerOutputs.Length != o2.TriggerOutputs.Length) return false;
      if (TriggerOutputs!=null)  { 
        for (int i = 0; i < TriggerOutputs.Length; i++) {
         // Uses Equals, not ==, so entries are compared by value rather than by reference. Two
         // null entries are equal.
         same = same && Equals(TriggerOutputs[i], o2.TriggerOutputs[i]);
        }
      }
      same = same && VsgTriggerSource == o2.VsgTriggerSource;
      same = same && VsgTriggerDelay == o2.VsgTriggerDelay;
      same = same && VsgTriggerHoldoff == o2.VsgTriggerHoldoff;
      same = same && VsgTriggerTimeout == o2.VsgTriggerTimeout;
      same = same && VsgTriggerTimeoutMode == o2.VsgTriggerTimeoutMode;
      same = same && VsgTriggerLevel == o2.VsgTriggerLevel;
      same = same && VsgTriggerSlope == o2.VsgTriggerSlope;
      same = same && VsgTriggerEnabled == o2.VsgTriggerEnabled;
      same = same && VsgTriggerTermination == o2.VsgTriggerTermination;
      same = same && VsgTriggerInputMode == o2.VsgTriggerInputMode;
      same = same && VsgTriggerPulseWidth == o2.VsgTriggerPulseWidth;
      same = same && VsgTriggerGlitchMaskHigh == o2.VsgTriggerGlitchMaskHigh;
      same = same && VsgTriggerGlitchMaskLow == o2.VsgTriggerGlitchMaskLow;
      same = same && NextTriggerAction == o2.NextTriggerAction;
      same = same && PlaybackMode == o2.PlaybackMode;
      same = same && PlayCount == o2.PlayCount;
      same = same && ArbRestart == o2.ArbRestart;
      same = same && VsgTriggerRouteOutDestination == o2.VsgTriggerRouteOutDestination;
      same = same && VsaCenterFreq == o2.VsaCenterFreq;
      same = same && VsaOffsetFreq == o2.VsaOffsetFreq;
      same = same && SignalInput == o2.SignalInput;
      // When this side is null, the other side must be null too. Otherwise the nested object's own
      // Equals decides. The acquisition infos below follow the same rule.
      if (FrontEndSetup != null) { same = same && FrontEndSetup.Equals(o2.FrontEndSetup); } else { same = same && o2.FrontEndSetup == null; }
      same = same && this.MeasurementActives == o2.MeasurementActives;
      // The nested Equals is called on this side only. a.Equals(b) and b.Equals(a) agree only if
      // AcquisitionInfo.Equals is itself symmetric.
      if (PowerServoAcquisitionInfo != null) { same = same && PowerServoAcquisitionInfo.Equals(o2.PowerServoAcquisitionInfo); } else { same = same && o2.PowerServoAcquisitionInfo == null; }
      if (ACPRAcquisitionInfo != null) { same = same && ACPRAcquisitionInfo.Equals(o2.ACPRAcquisitionInfo); } else { same = same && o2.ACPRAcquisitionInfo == null; }
      if (HarmonicAcquisitionInfo != null) { same = same && HarmonicAcquisitionInfo.Equals(o2.HarmonicAcquisitionInfo); } else { same = same && o2.HarmonicAcquisitionInfo == null; }
      if (IQAcquisitionInfo != null) { same = same && IQAcquisitionInfo.Equals(o2.IQAcquisitionInfo); } else { same = same && o2.IQAcquisitionInfo == null; }
      if (PowerAccumulationAcquisitionInfo != null) { same = same && PowerAccumulationAcquisitionInfo.Equals(o2.PowerAccumulationAcquisitionInfo); } else { same = same && o2.PowerAccumulationAcquisitionInfo == null; }
      if (PowerSpectrumAcquisitionInfo != null) { same = same && PowerSpectrumAcquisitionInfo.Equals(o2.PowerSpectrumAcquisitionInfo); } else { same = same && o2.PowerSpectrumAcquisitionInfo == null; }
      if (HwFftAcquisitionInfo != null) { same = same && HwFftAcquisitionInfo.Equals(o2.HwFftAcquisitionInfo); } else { same = same && o2.HwFftAcquisitionInfo == null; }
      same = same && VsaWorkOptimization == o2.VsaWorkOptimization;
      same = same && RestartSourcePlayOnArm == o2.RestartSourcePlayOnArm;
      same = same && IFFilterAutoMode == o2.IFFilterAutoMode;
      same = same && this.IFFilterType == o2.IFFilterType;
      same = same && TriggerSource == o2.TriggerSource;
      same = same && TriggerDelay == o2.TriggerDelay;
      same = same && TriggerHoldoff == o2.TriggerHoldoff;
      same = same && TriggerTimeout == o2.TriggerTimeout;
      same = same && this.TriggerTimeoutMode == o2.TriggerTimeoutMode;
      same = same && TriggerLevel == o2.TriggerLevel;
      same = same && TriggerSlope == o2.TriggerSlope;
      same = same && TriggerEnabled == o2.TriggerEnabled;
      same = same && this.TriggerTermination == o2.TriggerTermination;
      same = same && TriggerInputMode == o2.TriggerInputMode;
      same = same && TriggerGlitchMaskHigh == o2.TriggerGlitchMaskHigh;
      same = same && TriggerGlitchMaskLow == o2.TriggerGlitchMaskLow;
      same = same && TriggerRouteOutDestination == o2.TriggerRouteOutDestination;
      same = same && TriggerRouteInSource == o2.TriggerRouteInSource;
      same = same && PoutMargin == o2.PoutMargin;
      same = same && TargetPout == o2.TargetPout;
      same = same && PowerServoHeadRoom == o2.PowerServoHeadRoom;
      same = same && AcprAvgNum == o2.AcprAvgNum;
      same = same && UseChanPwrForRef == o2.UseChanPwrForRef;
      same = same && MaxHarmNum == o2.MaxHarmNum;
      same = same && this.BasebandPowerMode == o2.BasebandPowerMode;
      same = same && UserDefinePower == o2.UserDefinePower;
      same = same && RFBlank == o2.RFBlank;
      same = same && IM3OptimizationSwitch == o2.IM3OptimizationSwitch;
      same = same && NoiseFigurePath == o2.NoiseFigurePath;
      same = same && this.PacketLicenseActives == o2.PacketLicenseActives;
      same = same && SlotIndex == o2.SlotIndex;
      same = same && DrectoryName == o2.DrectoryName;
      same = same && FileName == o2.FileName;
      same = same && WaveformIdentifier == o2.WaveformIdentifier;
      same = same && VsgPeerToPeerPortRole == o2.VsgPeerToPeerPortRole;
      same = same && VsgPeerToPeerModulationType == o2.VsgPeerToPeerModulationType;
      same = same && VsgPeerToPeerSpace == o2.VsgPeerToPeerSpace;
      same = same && VsgPeerToPeerOffset == o2.VsgPeerToPeerOffset;
      same = same && VsgPeerToPeerVisaSessionID == o2.VsgPeerToPeerVisaSessionID;
      same = same && VsgPeerSpace == o2.VsgPeerSpace;
      same = same && VsgPeerOffset == o2.VsgPeerOffset;
      same = same && VsgPeerLength == o2.VsgPeerLength;
      same = same && VsgPeerToPeerTimeout == o2.VsgPeerToPeerTimeout;
      // Compared with string ==, so two separate string objects with the same characters match.
      // Only the content counts, not object identity.
      same = same && VsgPeerToPeerReferenceName == o2.VsgPeerToPeerReferenceName;
      same = same && VsgPeerToPeerDataFormat == o2.VsgPeerToPeerDataFormat;
      same = same && VsgPeerToPeerNumBytes == o2.VsgPeerToPeerNumBytes;
      same = same && VsgActivePeerToPeerPortIndex == o2.VsgActivePeerToPeerPortIndex;
      same = same && VsgPeerToPeerLength == o2.VsgPeerToPeerLength;
      same = same && VsaPeerToPeerPortRole == o2.VsaPeerToPeerPortRole;
      same = same && VsaPeerToPeerCaptureID == o2.VsaPeerToPeerCaptureID;
      same = same && VsaPeerToPeerStartSample == o2.VsaPeerToPeerStartSample;
      same = same && VsaPeerToPeerNumSamples == o2.VsaPeerToPeerNumSamples;
      same = same && VsaPeerToPeerSpace == o2.VsaPeerToPeerSpace;
      same = same && VsaPeerToPeerOffset == o2.VsaPeerToPeerOffset;
      same = same && VsaPeerToPeerVisaSessionID == o2.VsaPeerToPeerVisaSessionID;
      same = same && VsaPeerLength == o2.VsaPeerLength;
      same = same && VsaPeerToPeerTimeout == o2.VsaPeerToPeerTimeout;
      same = same && VsaActivePeerToPeerPortIndex == o2.VsaActivePeerToPeerPortIndex;
      same = same && VsaPeerToPeerLength == o2.VsaPeerToPeerLength;
      same = same && UsbAction == o2.UsbAction;
      same = same && UsbConnecttDevs == o2.UsbConnecttDevs;
      same = same && UsbDisConnectDevs == o2.UsbDisConnectDevs;
      same = same && MultiThreadEnable == o2.MultiThreadEnable;
      same = same && GeneratePulseArbSequenceAlign10MHz == o2.GeneratePulseArbSequenceAlign10MHz;
      same = same && SetGetValueKey == o2.SetGetValueKey;
      same = same && SetValue == o2.SetValue;

      // True only if every property listed above matched.
      return same;

    }

    /// <summary>
    /// GetHashCode
    /// </summary>
    /// <returns></returns>
    public override int GetHashCode()
    {
      // XOR of every property that Equals compares. Equal objects therefore hash equally, provided
      // the nested types hash consistently with their Equals. The result does not depend on the
      // order of the steps.
      int hrslt = 0;
      // For an enum backed by int, the hash is the numeric value itself, so a member whose value
      // is 0 leaves hrslt unchanged.
      hrslt ^= this.OperationMode.GetHashCode();
      hrslt ^= ActionMethod.GetHashCode();
      // A null string adds nothing to the hash. This matches Equals, which treats two nulls as
      // equal.
      if (WaveformFilePath != null) { hrslt ^= WaveformFilePath.GetHashCode(); }
      if (WaveformId != null) { hrslt ^= WaveformId.GetHashCode(); }
      if (WaveformReferenceName != null) { hrslt ^= WaveformReferenceName.GetHashCode(); }
      hrslt ^= LoadWaveformType.GetHashCode();
      hrslt ^= LengthToLoad.GetHashCode();
      hrslt ^= StartOffset.GetHashCode();
      hrslt ^= MinPower.GetHashCode();
      hrslt ^= MaxPower.GetHashCode();
      hrslt ^= RampArbDuration.GetHashCode();
      hrslt ^= RampArbSampleRate.GetHashCode();
      hrslt ^= ArbRmsValue.GetHashCode();
      hrslt ^= ArbScaleFactor.GetHashCode();
      hrslt ^= ArbSampleRate.GetHashCode();
      // Hashes the array contents, not the array reference, to match the element-wise Equals.
      // Under XOR, equal elements cancel in pairs: {5, 5} hashes the same as an empty or null
      // array. That only causes collisions; equal objects still hash equally.
      if (ArbDoubles != null ) {
        for (int i = 0; i < ArbDoubles.Length; i++) {
          hrslt ^= ArbDoubles[i].GetHashCode();
        }
      }
      if (ArbFloats != null ) {
        for (int i = 0; i < ArbFloats.Length; i++) {
          hrslt ^= ArbFloats[i].GetHashCode();
        }
      }
      if (ArbShorts != null ) {
        for (int i = 0; i < ArbShorts.Length; i++) {
          hrslt ^= ArbShorts[i].GetHashCode();
        }
      }
      hrslt ^= ArbRfBlankingMarker.GetHashCode();
      if (ArbMarkers != null ) {
        for (int i = 0; i < ArbMarkers.Length; i++) {
          hrslt ^= ArbMarkers[i].GetHashCode();
        }
      }
      hrslt ^= this.ArbPlayType.GetHashCode();
      hrslt ^= ArbPlayDuration.GetHashCode();
      hrslt ^= this.ArbPlayStartEvent.GetHashCode();
      hrslt ^= LeadTime.GetHashCode();
      hrslt ^= DutyCycle.GetHashCode();
      // A bool adds 1 for true and 0 for false. A false flag therefore changes nothing, and two
      // true flags cancel each other.
      hrslt ^= GeneratePulseArbSequence.GetHashCode();
      hrslt ^= VsgCenterFreq.GetHashCode();
      hrslt ^= VsgOffsetFreq.GetHashCode();
      hrslt ^= SignalOutput.GetHashCode();
      hrslt ^= OutputPower.GetHashCode();
      hrslt ^= OutputEnable.GetHashCode();
      hrslt ^= OutputMaxLimit.GetHashCode();
      hrslt ^= BasebandDelay.GetHashCode();
      hrslt ^= BasebandGainBalance.GetHashCode();
      hrslt ^= StartPlaybackOn10MHzClock.GetHashCode();
      hrslt ^= ModulationEnable.GetHashCode();
      hrslt ^= ArbStateEnable.GetHashCode();
      hrslt ^= VsgWorkOptimization.GetHashCode();
      if (TriggerOutputs != null ) {
        for (int i = 0; i < TriggerOutputs.Length; i++) {
          // A null entry is skipped here, and Equals treats two null entries as equal, so both
          // methods handle null entries the same way.
          if (TriggerOutputs[i] != null) { hrslt ^= TriggerOutputs[i].GetHashCode(); }
        }
      }
      hrslt ^= VsgTriggerSource.GetHashCode();
      hrslt ^= VsgTriggerDelay.GetHashCode();
      hrslt ^= VsgTriggerHoldoff.GetHashCode();
      hrslt ^= VsgTriggerTimeout.GetHashCode();
      hrslt ^= VsgTriggerTimeoutMode.GetHashCode();
      hrslt ^= VsgTriggerLevel.GetHashCode();
      hrslt ^= VsgTriggerSlope.GetHashCode();
      hrslt ^= VsgTriggerEnabled.GetHashCode();
      hrslt ^= VsgTriggerTermination.GetHashCode();
      hrslt ^= VsgTriggerInputMode.GetHashCode();
      hrslt ^= VsgTriggerPulseWidth.GetHashCode();
      hrslt ^= VsgTriggerGlitchMaskHigh.GetHashCode();
      hrslt ^= VsgTriggerGlitchMaskLow.GetHashCode();
      hrslt ^= NextTriggerAction.GetHashCode();
      hrslt ^= PlaybackMode.GetHashCode();
      // An int hashes to its own value, so PlayCount 3 and AcprAvgNum 3 cancel: 3 ^ 3 = 0. That
      // gives a collision, never a mismatch between equal objects.
      hrslt ^= PlayCount.GetHashCode();
      hrslt ^= ArbRestart.GetHashCode();
      hrslt ^= VsgTriggerRouteOutDestination.GetHashCode();
      hrslt ^= VsaCenterFreq.GetHashCode();
      hrslt ^= VsaOffsetFreq.GetHashCode();
      hrslt ^= SignalInput.GetHashCode();
      // A null nested object adds nothing, to match Equals treating two nulls as equal.
      if (FrontEndSetup != null ) { hrslt ^= FrontEndSetup.GetHashCode(); }
      hrslt ^= this.MeasurementActives.GetHashCode();
      if (PowerServoAcquisitionInfo != null ) { hrslt ^= PowerServoAcquisitionInfo.GetHashCode(); }
      if (ACPRAcquisitionInfo != null ) { hrslt ^= ACPRAcquisitionInfo.GetHashCode(); }
      if (HarmonicAcquisitionInfo != null ) { hrslt ^= HarmonicAcquisitionInfo.GetHashCode(); }
      if (IQAcquisitionInfo != null ) { hrslt ^= IQAcquisitionInfo.GetHashCode(); }
      if (PowerAccumulationAcquisitionInfo != null ) { hrslt ^= PowerAccumulationAcquisitionInfo.GetHashCode(); }
      if (PowerSpectrumAcquisitionInfo != null ) { hrslt ^= PowerSpectrumAcquisitionInfo.GetHashCode(); }
      if (HwFftAcquisitionInfo != null ) { hrslt ^= HwFftAcquisitionInfo.GetHashCode(); }
      hrslt ^= VsaWorkOptimization.GetHashCode();
      hrslt ^= RestartSourcePlayOnArm.GetHashCode();
      hrslt ^= IFFilterAutoMode.GetHashCode();
      hrslt ^= this.IFFilterType.GetHashCode();
      hrslt ^= TriggerSource.GetHashCode();
      hrslt ^= TriggerDelay.GetHashCode();
      hrslt ^= TriggerHoldoff.GetHashCode();
      hrslt ^= TriggerTimeout.GetHashCode();
      hrslt ^= this.TriggerTimeoutMode.GetHashCode();
      hrslt ^= TriggerLevel.GetHashCode();
      hrslt ^= TriggerSlope.GetHashCode();
      hrslt ^= TriggerEnabled.GetHashCode();
      hrslt ^= this.TriggerTermination.GetHashCode();
      hrslt ^= TriggerInputMode.GetHashCode();
      hrslt ^= TriggerGlitchMaskHigh.GetHashCode();
      hrslt ^= TriggerGlitchMaskLow.GetHashCode();
      hrslt ^= TriggerRouteOutDestination.GetHashCode();
      hrslt ^= TriggerRouteInSource.GetHashCode();
      hrslt ^= PoutMargin.GetHashCode();
      hrslt ^= TargetPout.GetHashCode();
      hrslt ^= PowerServoHeadRoom.GetHashCode();
      hrslt ^= AcprAvgNum.GetHashCode();
      hrslt ^= UseChanPwrForRef.GetHashCode();
      // A ushort hashes to its own value. MaxHarmNum 7 adds 7 to the XOR.
      hrslt ^= MaxHarmNum.GetHashCode();
      hrslt ^= this.BasebandPowerMode.GetHashCode();
      hrslt ^= UserDefinePower.GetHashCode();
      hrslt ^= RFBlank.GetHashCode();
      hrslt ^= IM3OptimizationSwitch.GetHashCode();
      hrslt ^= NoiseFigurePath.GetHashCode();
      hrslt ^= this.PacketLicenseActives.GetHashCode();
      hrslt ^= SlotIndex.GetHashCode();
      if (DrectoryName != null) { hrslt ^= DrectoryName.GetHashCode(); }
      if (FileName != null) { hrslt ^= FileName.GetHashCode(); }
      if (WaveformIdentifier != null) { hrslt ^= WaveformIdentifier.GetHashCode(); }
      hrslt ^= VsgPeerToPeerPortRole.GetHashCode();
      hrslt ^= VsgPeerToPeerModulationType.GetHashCode();
      hrslt ^= VsgPeerToPeerSpace.GetHashCode();
      hrslt ^= VsgPeerToPeerOffset.GetHashCode();
      hrslt ^= VsgPeerToPeerVisaSessionID.GetHashCode();
      hrslt ^= VsgPeerSpace.GetHashCode();
      hrslt ^= VsgPeerOffset.GetHashCode();
      hrslt ^= VsgPeerLength.GetHashCode();
      hrslt ^= VsgPeerToPeerTimeout.GetHashCode();
      if (VsgPeerToPeerReferenceName != null) { hrslt ^= VsgPeerToPeerReferenceName.GetHashCode(); }
      hrslt ^= VsgPeerToPeerDataFormat.GetHashCode();
      hrslt ^= VsgPeerToPeerNumBytes.GetHashCode();
      hrslt ^= VsgActivePeerToPeerPortIndex.GetHashCode();
      hrslt ^= VsgPeerToPeerLength.GetHashCode();
      hrslt ^= VsaPeerToPeerPortRole.GetHashCode();
      hrslt ^= VsaPeerToPeerCaptureID.GetHashCode();
      hrslt ^= VsaPeerToPeerStartSample.GetHashCode();
      hrslt ^= VsaPeerToPeerNumSamples.GetHashCode();
      hrslt ^= VsaPeerToPeerSpace.GetHashCode();
      hrslt ^= VsaPeerToPeerOffset.GetHashCode();
      hrslt ^= VsaPeerToPeerVisaSessionID.GetHashCode();
      hrslt ^= VsaPeerLength.GetHashCode();
      hrslt ^= VsaPeerToPeerTimeout.GetHashCode();
      hrslt ^= VsaActivePeerToPeerPortIndex.GetHashCode();
      hrslt ^= VsaPeerToPeerLength.GetHashCode();
      hrslt ^= UsbAction.GetHashCode();
      // String hash codes are not guaranteed to be the same across processes or runtime versions.
      // This method's result should therefore not be stored or compared outside the running
      // process.
      if (UsbConnecttDevs != null) { hrslt ^= UsbConnecttDevs.GetHashCode(); }
      if (UsbDisConnectDevs != null) { hrslt ^= UsbDisConnectDevs.GetHashCode(); }
      hrslt ^= MultiThreadEnable.GetHashCode();
      hrslt ^= GeneratePulseArbSequenceAlign10MHz.GetHashCode();
      if (SetGetValueKey != null) { hrslt ^= SetGetValueKey.GetHashCode(); }
      if (SetValue != null) { hrslt ^= SetValue.GetHashCode(); }

      // The result changes whenever any property changes. An instance must not be modified while
      // it is stored as a key in a hashed collection.
      return hrslt;
    }

    #endregion
    
    #region String Parse Methods
    /// <summary>
    /// Parses properties from given strings.
    /// </summary>
    public override void ParsePropertyFromString(string name, string val)
    {
    
      // Each name must match exactly, case included, the name that ToString writes before "=".
      // String.Compare here is case-sensitive. Names not matched in this chain go to the base
      // class's ParsePropertyFromString.
      if (String.Compare(name, "OperationMode") == 0)
      {
        // Enum.Parse accepts the member name that ToString writes, or a number. It throws
        // ArgumentException for an unknown name and ArgumentNullException for null.
        this.OperationMode = (OperationMode)Enum.Parse(typeof(OperationMode), val);
    
      }
      else if (String.Compare(name, "ActionMethod") == 0)
      {
        // If Enum.Parse throws, the assignment does not run, so ActionMethod keeps its previous
        // value. Properties set by earlier calls stay as they are.
        this.ActionMethod = (ActionMethodEnum)Enum.Parse(typeof(ActionMethodEnum), val);
    
      }
      else if (String.Compare(name, "WaveformFilePath") == 0)
      {
    
        // ToString writes a null string as "Name=" with nothing after it, so empty text maps back
        // to null. An empty string therefore comes back as null after a round trip, and Equals
        // then sees a difference from the original.
        if (val == null || val.Length == 0)
        {
          WaveformFilePath = null;
        }
        else
        {
          WaveformFilePath = val;
        }
      }
      else if (String.Compare(name, "WaveformId") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          WaveformId = null;
        }
        else
        {
          WaveformId = val;
        }
      }
      else if (String.Compare(name, "WaveformReferenceName") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          WaveformReferenceName = null;
        }
        else
        {
          WaveformReferenceName = val;
        }
      }
      else if (String.Compare(name, "LoadWaveformType") == 0)
      {
        this.LoadWaveformType = (LoadArbEnum)Enum.Parse(typeof(LoadArbEnum), val);
    
      }
      else if (String.Compare(name, "LengthToLoad") == 0)
      {
        // Double.Parse uses the current culture, as ToString does when it writes the value. It
        // throws FormatException for text that is not a number.
        this.LengthToLoad = Double.Parse(val);
      }
      else if (String.Compare(name, "StartOffset") == 0)
      {
        // If Double.Parse throws, StartOffset keeps its previous value. The culture used here is
        // the one current at read time, so text written under another culture can fail to parse or
        // parse to a different number.
        this.StartOffset = Double.Parse(val);
      }
      else if (String.Compare(name, "MinPower") == 0)
      {
        this.MinPower = Double.Parse(val);
      }
      else if (String.Compare(name, "MaxPower") == 0)
      {
        this.MaxPower = Double.Parse(val);
      }
      else if (String.Compare(name, "RampArbDuration") == 0)
      {
        this.RampArbDuration = Double.Parse(val);
      }
      else if (String.Compare(name, "RampArbSampleRate") == 0)
      {
        this.RampArbSampleRate = Double.Parse(val);
      }
      else if (String.Compare(name, "ArbRmsValue") == 0)
      {
        this.ArbRmsValue = Double.Parse(val);
      }
      else if (String.Compare(name, "ArbScaleFactor") == 0)
      {
        this.ArbScaleFactor = Double.Parse(val);
      }
      else if (String.Compare(name, "ArbSampleRate") == 0)
      {
        this.ArbSampleRate = Double.Parse(val);
      }
      else if (String.Compare(name, "ArbDoubles") == 0)
      {
        // ToString writes both a null array and a zero-length array as "ArbDoubles=", so both read
        // back as null.
        if (val.Trim() == String.Empty)
        {
          // Setting null replaces only this instance's reference. An old array still held by a
          // caller keeps its contents.
          this.ArbDoubles = null;
        }
        else
        {
          // split on commas, removing them
          string[] lvals = val.Split(',');
          // The existing array is reused when the element count matches, so its contents are
          // overwritten in place. If an element fails to parse, the elements before it have
          // already been replaced.
          if (ArbDoubles == null || ArbDoubles.Length != lvals.Length)
          {
            // A new array is made only when the piece count differs. For example, if the existing
            // array has 4 elements, '1,2,3' gives a fresh 3-element array, while '5,6,7,8'
            // overwrites the old 4-element array.
            ArbDoubles = new Double[lvals.Length];
          }
          // The array length always equals the number of comma-separated pieces. For example,
          // "0.5,1,2" gives three elements.
          for (int i = 0; i < ArbDoubles.Length; i++)
          {
             // By default, Double.Parse allows spaces around each piece, so "0.5, 1" still parses.
             // An empty piece, as in "1,,2", throws FormatException.
             ArbDoubles[i] = Double.Parse(lvals[i], CultureInfo.InvariantCulture);
          }
        }
      }
      else if (String.Compare(name, "ArbFloats") == 0)
      {
        // A null val reaches Trim here and throws NullReferenceException. The string properties,
        // by contrast, check for null first.
        if (val.Trim() == String.Empty)
        {
          this.ArbFloats = null;
        }
        else
        {
          // split on commas, removing them
          string[] lvals = val.Split(',');
          if (ArbFloats == null || ArbFloats.Length != lvals.Length)
          {
            ArbFloats = new Single[lvals.Length];
          }
          for (int i = 0; i < ArbFloats.Length; i++)
          {
             // Single.Parse reads the values that ArbFloats[i].ToString wrote in ToString, both
             // with the invariant culture.
             ArbFloats[i] = Single.Parse(lvals[i], CultureInfo.InvariantCulture);
          }
        }
      }
      else if (String.Compare(name, "ArbShorts") == 0)
      {
        if (val.Trim() == String.Empty)
        {
          this.ArbShorts = null;
        }
        else
        {
          // split on commas, removing them
          string[] lvals = val.Split(',');
          if (ArbShorts == null || ArbShorts.Length != lvals.Length)
          {
            ArbShorts = new Int16[lvals.Length];
          }
          for (int i = 0; i < ArbShorts.Length; i++)
          {
             // Int16.Parse throws OverflowException outside -32768..32767.
             ArbShorts[i] = Int16.Parse(lvals[i]);
          }
        }
      }
      else if (String.Compare(name, "ArbRfBlankingMarker") == 0)
      {
        this.ArbRfBlankingMarker = (SigGenMarker)Enum.Parse(typeof(SigGenMarker), val);
    
      }
      else if (String.Compare(name, "ArbMarkers") == 0)
      {
        if (val.Trim() == String.Empty)
        {
          this.ArbMarkers = null;
        }
        else
        {
          // split on commas, removing them
          string[] lvals = val.Split(',');
          if (ArbMarkers == null || ArbMarkers.Length != lvals.Length)
          {
            ArbMarkers = new Byte[lvals.Length];
          }
          for (int i = 0; i < ArbMarkers.Length; i++)
          {
             // Byte.Parse throws OverflowException outside 0..255, for example for "256" or "-1".
             ArbMarkers[i] = Byte.Parse(lvals[i]);
          }
        }
      }
      else if (String.Compare(name, "ArbPlayType") == 0)
      {
        this.ArbPlayType = (ArbPlayType)Enum.Parse(typeof(ArbPlayType), val);
    
      }
      else if (String.Compare(name, "ArbPlayDuration") == 0)
      {
        this.ArbPlayDuration = Double.Parse(val);
      }
      else if (String.Compare(name, "ArbPlayStartEvent") == 0)
      {
        this.ArbPlayStartEvent = (ArbPlayStartEvent)Enum.Parse(typeof(ArbPlayStartEvent), val);
    
      }
      else if (String.Compare(name, "LeadTime") == 0)
      {
        this.LeadTime = Double.Parse(val);
      }
      else if (String.Compare(name, "DutyCycle") == 0)
      {
        this.DutyCycle = Double.Parse(val);
      }
      else if (String.Compare(name, "GeneratePulseArbSequence") == 0)
      {
        // Boolean.Parse accepts "True" and "False" in any case, which is what bool.ToString
        // writes. Any other text throws FormatException.
        this.GeneratePulseArbSequence = Boolean.Parse(val);
      }
      else if (String.Compare(name, "VsgCenterFreq") == 0)
      {
        this.VsgCenterFreq = Double.Parse(val);
      }
      else if (String.Compare(name, "VsgOffsetFreq") == 0)
      {
        this.VsgOffsetFreq = Double.Parse(val);
      }
      else if (String.Compare(name, "SignalOutput") == 0)
      {
        this.SignalOutput = (QUAVIRIXSourceRFIO)Enum.Parse(typeof(QUAVIRIXSourceRFIO), val);
    
      }
      else if (String.Compare(name, "OutputPower") == 0)
      {
        this.OutputPower = Double.Parse(val);
      }
      else if (String.Compare(name, "OutputEnable") == 0)
      {
        // Boolean.Parse does not accept '1' or 'yes'. Both throw FormatException, and OutputEnable
        // keeps its previous value.
        this.OutputEnable = Boolean.Parse(val);
      }
      else if (String.Compare(name, "OutputMaxLimit") == 0)
      {
        this.OutputMaxLimit = Double.Parse(val);
      }
      else if (String.Compare(name, "BasebandDelay") == 0)
      {
        this.BasebandDelay = Double.Parse(val);
      }
      else if (String.Compare(name, "BasebandGainBalance") == 0)
      {
        this.BasebandGainBalance = Double.Parse(val);
      }
      else if (String.Compare(name, "StartPlaybackOn10MHzClock") == 0)
      {
        this.StartPlaybackOn10MHzClock = Boolean.Parse(val);
      }
      else if (String.Compare(name, "ModulationEnable") == 0)
      {
        this.ModulationEnable = Boolean.Parse(val);
      }
      else if (String.Compare(name, "ArbStateEnable") == 0)
      {
        this.ArbStateEnable = Boolean.Parse(val);
      }
      else if (String.Compare(name, "VsgWorkOptimization") == 0)
      {
        // Enum.Parse with this overload is case-sensitive, so a member name written in a different
        // case throws ArgumentException.
        this.VsgWorkOptimization = (WorkOptimization)Enum.Parse(typeof(WorkOptimization), val);
    
      }
      else if (String.Compare(name, "TriggerOutputs") == 0)
      {
        // ToString writes each TriggerOutputInfo's text as it is, joined by commas. One piece here
        // maps back to one element only while an element's own text contains no comma.
        if (val.Trim() == String.Empty)
        {
          this.TriggerOutputs = null;
        }
        else
        {
          // split on commas, removing them
          string[] lvals = val.Split(',');
          // As with the sample arrays, a same-length array is reused and its entries are replaced.
          if (TriggerOutputs == null || TriggerOutputs.Length != lvals.Length)
          {
            // When the count matches, the old array is reused. Every slot is reassigned below, so
            // none of the old TriggerOutputInfo objects remains in it.
            TriggerOutputs = new TriggerOutputInfo[lvals.Length];
          }
          for (int i = 0; i < TriggerOutputs.Length; i++)
          {if (lvals[i] == null || lvals[i].Length == 0)
            {
              // An empty piece becomes a null entry. For example, "a,,b" yields three entries with
              // the middle one null.
              TriggerOutputs[i] = null;
            }
            else
            {
              // Each non-empty piece gets a fresh TriggerOutputInfo, filled in by its own Parse.
              TriggerOutputs[i] = new TriggerOutputInfo();
              // TriggerOutputInfo.Parse gets exactly the piece between commas, untrimmed. Spaces
              // around a comma in the text therefore become part of that element's input.
              TriggerOutputs[i].Parse(lvals[i]);
            }
          }
        }
      }
      else if (String.Compare(name, "VsgTriggerSource") == 0)
      {
        this.VsgTriggerSource = (CRFSTriggerSource)Enum.Parse(typeof(CRFSTriggerSource), val);
    
      }
      else if (String.Compare(name, "VsgTriggerDelay") == 0)
      {
        this.VsgTriggerDelay = Double.Parse(val);
      }
      else if (String.Compare(name, "VsgTriggerHoldoff") == 0)
      {
        this.VsgTriggerHoldoff = Double.Parse(val);
      }
      else if (String.Compare(name, "VsgTriggerTimeout") == 0)
      {
        // Int32.Parse throws OverflowException outside the int range, and FormatException for
        // non-numeric text.
        this.VsgTriggerTimeout = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsgTriggerTimeoutMode") == 0)
      {
        this.VsgTriggerTimeoutMode = (TriggerTimeoutMode)Enum.Parse(typeof(TriggerTimeoutMode), val);
    
      }
      else if (String.Compare(name, "VsgTriggerLevel") == 0)
      {
        this.VsgTriggerLevel = Double.Parse(val);
      }
      else if (String.Compare(name, "VsgTriggerSlope") == 0)
      {
        this.VsgTriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
    
      }
      else if (String.Compare(name, "VsgTriggerEnabled") == 0)
      {
        this.VsgTriggerEnabled = Boolean.Parse(val);
      }
      else if (String.Compare(name, "VsgTriggerTermination") == 0)
      {
        this.VsgTriggerTermination = (TriggerTermination)Enum.Parse(typeof(TriggerTermination), val);
    
      }
      else if (String.Compare(name, "VsgTriggerInputMode") == 0)
      {
        this.VsgTriggerInputMode = (TriggerMode)Enum.Parse(typeof(TriggerMode), val);
    
      }
      else if (String.Compare(name, "VsgTriggerPulseWidth") == 0)
      {
        this.VsgTriggerPulseWidth = Double.Parse(val);
      }
      else if (String.Compare(name, "VsgTriggerGlitchMaskHigh") == 0)
      {
        this.VsgTriggerGlitchMaskHigh = Double.Parse(val);
      }
      else if (String.Compare(name, "VsgTriggerGlitchMaskLow") == 0)
      {
        this.VsgTriggerGlitchMaskLow = Double.Parse(val);
      }
      else if (String.Compare(name, "NextTriggerAction") == 0)
      {
        this.NextTriggerAction = (CRFSNextTriggerAction)Enum.Parse(typeof(CRFSNextTriggerAction), val);
    
      }
      else if (String.Compare(name, "PlaybackMode") == 0)
      {
        this.PlaybackMode = (CRFSPlaybackMode)Enum.Parse(typeof(CRFSPlaybackMode), val);
    
      }
      else if (String.Compare(name, "PlayCount") == 0)
      {
        // Int32.Parse uses integer styles, so '10.0' or '1e3' throws FormatException even though
        // each names a whole number.
        this.PlayCount = Int32.Parse(val);
      }
      else if (String.Compare(name, "ArbRestart") == 0)
      {
        this.ArbRestart = Boolean.Parse(val);
      }
      else if (String.Compare(name, "VsgTriggerRouteOutDestination") == 0)
      {
        this.VsgTriggerRouteOutDestination = (TriggerRouteDestination)Enum.Parse(typeof(TriggerRouteDestination), val);
    
      }
      else if (String.Compare(name, "VsaCenterFreq") == 0)
      {
        this.VsaCenterFreq = Double.Parse(val);
      }
      else if (String.Compare(name, "VsaOffsetFreq") == 0)
      {
        this.VsaOffsetFreq = Double.Parse(val);
      }
      else if (String.Compare(name, "SignalInput") == 0)
      {
        this.SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
    
      }
      else if (String.Compare(name, "FrontEndSetup") == 0)
      {
         // The empty value that ToString writes for a null FrontEndSetup is passed to
         // IFrontEndSetup.Parse as it is, with no null check here, so that method decides what an
         // empty value becomes.
         this.FrontEndSetup = IFrontEndSetup.Parse(val);
      }
      else if (String.Compare(name, "MeasurementActives") == 0)
      {
        this.MeasurementActives = (MeasurementActives)Enum.Parse(typeof(MeasurementActives), val);
    
      }
      else if (String.Compare(name, "PowerServoAcquisitionInfo") == 0)
      {
         // ToString writes nested objects with their "=", line breaks and commas replaced by "&",
         // "|" and "%". This Parse receives that one-line form.
         this.PowerServoAcquisitionInfo = AcquisitionInfo.Parse(val);
      }
      else if (String.Compare(name, "ACPRAcquisitionInfo") == 0)
      {
         // Each of these calls replaces the stored object with the one Parse returns. It does not
         // update the existing AcquisitionInfo in place, so other holders of the old object do not
         // see the change.
         this.ACPRAcquisitionInfo = AcquisitionInfo.Parse(val);
      }
      else if (String.Compare(name, "HarmonicAcquisitionInfo") == 0)
      {
         this.HarmonicAcquisitionInfo = AcquisitionInfo.Parse(val);
      }
      else if (String.Compare(name, "IQAcquisitionInfo") == 0)
      {
         this.IQAcquisitionInfo = AcquisitionInfo.Parse(val);
      }
      else if (String.Compare(name, "PowerAccumulationAcquisitionInfo") == 0)
      {
         this.PowerAccumulationAcquisitionInfo = AcquisitionInfo.Parse(val);
      }
      else if (String.Compare(name, "PowerSpectrumAcquisitionInfo") == 0)
      {
         this.PowerSpectrumAcquisitionInfo = AcquisitionInfo.Parse(val);
      }
      else if (String.Compare(name, "HwFftAcquisitionInfo") == 0)
      {
         this.HwFftAcquisitionInfo = AcquisitionInfo.Parse(val);
      }
      else if (String.Compare(name, "VsaWorkOptimization") == 0)
      {
        // Parsed with the same enum type as VsgWorkOptimization, so any member name valid on one
        // line is valid on the other.
        this.VsaWorkOptimization = (WorkOptimization)Enum.Parse(typeof(WorkOptimization), val);
    
      }
      else if (String.Compare(name, "RestartSourcePlayOnArm") == 0)
      {
        this.RestartSourcePlayOnArm = Boolean.Parse(val);
      }
      else if (String.Compare(name, "IFFilterAutoMode") == 0)
      {
        this.IFFilterAutoMode = Boolean.Parse(val);
      }
      else if (String.Compare(name, "IFFilterType") == 0)
      {
        this.IFFilterType = (IFFilterType)Enum.Parse(typeof(IFFilterType), val);
    
      }
      else if (String.Compare(name, "TriggerSource") == 0)
      {
        this.TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
    
      }
      else if (String.Compare(name, "TriggerDelay") == 0)
      {
        this.TriggerDelay = Double.Parse(val);
      }
      else if (String.Compare(name, "TriggerHoldoff") == 0)
      {
        this.TriggerHoldoff = Double.Parse(val);
      }
      else if (String.Compare(name, "TriggerTimeout") == 0)
      {
        this.TriggerTimeout = Int32.Parse(val);
      }
      else if (String.Compare(name, "TriggerTimeoutMode") == 0)
      {
        this.TriggerTimeoutMode = (TriggerTimeoutMode)Enum.Parse(typeof(TriggerTimeoutMode), val);
    
      }
      else if (String.Compare(name, "TriggerLevel") == 0)
      {
        this.TriggerLevel = Double.Parse(val);
      }
      else if (String.Compare(name, "TriggerSlope") == 0)
      {
        this.TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
    
      }
      else if (String.Compare(name, "TriggerEnabled") == 0)
      {
        this.TriggerEnabled = Boolean.Parse(val);
      }
      else if (String.Compare(name, "TriggerTermination") == 0)
      {
        this.TriggerTermination = (TriggerTermination)Enum.Parse(typeof(TriggerTermination), val);
    
      }
      else if (String.Compare(name, "TriggerInputMode") == 0)
      {
        this.TriggerInputMode = (TriggerMode)Enum.Parse(typeof(TriggerMode), val);
    
      }
      else if (String.Compare(name, "TriggerGlitchMaskHigh") == 0)
      {
        this.TriggerGlitchMaskHigh = Double.Parse(val);
      }
      else if (String.Compare(name, "TriggerGlitchMaskLow") == 0)
      {
        this.TriggerGlitchMaskLow = Double.Parse(val);
      }
      else if (String.Compare(name, "TriggerRouteOutDestination") == 0)
      {
        this.TriggerRouteOutDestination = (TriggerRouteDestination)Enum.Parse(typeof(TriggerRouteDestination), val);
    
      }
      else if (String.Compare(name, "TriggerRouteInSource") == 0)
      {
        this.TriggerRouteInSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
    
      }
      else if (String.Compare(name, "PoutMargin") == 0)
      {
        this.PoutMargin = Double.Parse(val);
      }
      else if (String.Compare(name, "TargetPout") == 0)
      {
        this.TargetPout = Double.Parse(val);
      }
      else if (String.Compare(name, "PowerServoHeadRoom") == 0)
      {
        this.PowerServoHeadRoom = Double.Parse(val);
      }
      else if (String.Compare(name, "AcprAvgNum") == 0)
      {
        this.AcprAvgNum = Int32.Parse(val);
      }
      else if (String.Compare(name, "UseChanPwrForRef") == 0)
      {
        this.UseChanPwrForRef = Boolean.Parse(val);
      }
      else if (String.Compare(name, "MaxHarmNum") == 0)
      {
        // UInt16.Parse throws OverflowException outside 0..65535, so a negative harmonic count
        // cannot be stored through text.
        this.MaxHarmNum = UInt16.Parse(val);
      }
      else if (String.Compare(name, "BasebandPowerMode") == 0)
      {
        this.BasebandPowerMode = (BasebandPowerMode)Enum.Parse(typeof(BasebandPowerMode), val);
    
      }
      else if (String.Compare(name, "UserDefinePower") == 0)
      {
        this.UserDefinePower = Double.Parse(val);
      }
      else if (String.Compare(name, "RFBlank") == 0)
      {
        this.RFBlank = Double.Parse(val);
      }
      else if (String.Compare(name, "IM3OptimizationSwitch") == 0)
      {
        this.IM3OptimizationSwitch = Boolean.Parse(val);
      }
      else if (String.Compare(name, "NoiseFigurePath") == 0)
      {
        this.NoiseFigurePath = Boolean.Parse(val);
      }
      else if (String.Compare(name, "PacketLicenseActives") == 0)
      {
        this.PacketLicenseActives = (PacketLicenseActives)Enum.Parse(typeof(PacketLicenseActives), val);
    
      }
      else if (String.Compare(name, "SlotIndex") == 0)
      {
        // Same 0..65535 range as MaxHarmNum. Negative text throws instead of wrapping.
        this.SlotIndex = UInt16.Parse(val);
      }
      else if (String.Compare(name, "DrectoryName") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          // Empty text becomes null here, just as for the waveform strings, so an empty
          // DrectoryName cannot be restored from text.
          DrectoryName = null;
        }
        else
        {
          DrectoryName = val;
        }
      }
      else if (String.Compare(name, "FileName") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          FileName = null;
        }
        else
        {
          FileName = val;
        }
      }
      else if (String.Compare(name, "WaveformIdentifier") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          WaveformIdentifier = null;
        }
        else
        {
          WaveformIdentifier = val;
        }
      }
      else if (String.Compare(name, "VsgPeerToPeerPortRole") == 0)
      {
        this.VsgPeerToPeerPortRole = (PeerToPeerPortRoleEnum)Enum.Parse(typeof(PeerToPeerPortRoleEnum), val);
    
      }
      else if (String.Compare(name, "VsgPeerToPeerModulationType") == 0)
      {
        this.VsgPeerToPeerModulationType = (VsgModulationType)Enum.Parse(typeof(VsgModulationType), val);
    
      }
      else if (String.Compare(name, "VsgPeerToPeerSpace") == 0)
      {
        this.VsgPeerToPeerSpace = Int16.Parse(val);
      }
      else if (String.Compare(name, "VsgPeerToPeerOffset") == 0)
      {
        // Int64.Parse accepts the full long range, which is what long.ToString writes.
        this.VsgPeerToPeerOffset = Int64.Parse(val);
      }
      else if (String.Compare(name, "VsgPeerToPeerVisaSessionID") == 0)
      {
        this.VsgPeerToPeerVisaSessionID = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsgPeerSpace") == 0)
      {
        this.VsgPeerSpace = Int16.Parse(val);
      }
      else if (String.Compare(name, "VsgPeerOffset") == 0)
      {
        this.VsgPeerOffset = Int64.Parse(val);
      }
      else if (String.Compare(name, "VsgPeerLength") == 0)
      {
        this.VsgPeerLength = Int64.Parse(val);
      }
      else if (String.Compare(name, "VsgPeerToPeerTimeout") == 0)
      {
        this.VsgPeerToPeerTimeout = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsgPeerToPeerReferenceName") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          VsgPeerToPeerReferenceName = null;
        }
        else
        {
          VsgPeerToPeerReferenceName = val;
        }
      }
      else if (String.Compare(name, "VsgPeerToPeerDataFormat") == 0)
      {
        this.VsgPeerToPeerDataFormat = (PeerToPeerDataFormatEnum)Enum.Parse(typeof(PeerToPeerDataFormatEnum), val);
    
      }
      else if (String.Compare(name, "VsgPeerToPeerNumBytes") == 0)
      {
        this.VsgPeerToPeerNumBytes = Int64.Parse(val);
      }
      else if (String.Compare(name, "VsgActivePeerToPeerPortIndex") == 0)
      {
        this.VsgActivePeerToPeerPortIndex = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsgPeerToPeerLength") == 0)
      {
        this.VsgPeerToPeerLength = Int64.Parse(val);
      }
      else if (String.Compare(name, "VsaPeerToPeerPortRole") == 0)
      {
        this.VsaPeerToPeerPortRole = (PeerToPeerPortRoleEnum)Enum.Parse(typeof(PeerToPeerPortRoleEnum), val);
    
      }
      else if (String.Compare(name, "VsaPeerToPeerCaptureID") == 0)
      {
        this.VsaPeerToPeerCaptureID = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsaPeerToPeerStartSample") == 0)
      {
        this.VsaPeerToPeerStartSample = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsaPeerToPeerNumSamples") == 0)
      {
        this.VsaPeerToPeerNumSamples = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsaPeerToPeerSpace") == 0)
      {
        this.VsaPeerToPeerSpace = Int16.Parse(val);
      }
      else if (String.Compare(name, "VsaPeerToPeerOffset") == 0)
      {
        this.VsaPeerToPeerOffset = Int64.Parse(val);
      }
      else if (String.Compare(name, "VsaPeerToPeerVisaSessionID") == 0)
      {
        this.VsaPeerToPeerVisaSessionID = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsaPeerLength") == 0)
      {
        this.VsaPeerLength = Int64.Parse(val);
      }
      else if (String.Compare(name, "VsaPeerToPeerTimeout") == 0)
      {
        this.VsaPeerToPeerTimeout = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsaActivePeerToPeerPortIndex") == 0)
      {
        this.VsaActivePeerToPeerPortIndex = Int32.Parse(val);
      }
      else if (String.Compare(name, "VsaPeerToPeerLength") == 0)
      {
        this.VsaPeerToPeerLength = Int64.Parse(val);
      }
      else if (String.Compare(name, "UsbAction") == 0)
      {
        this.UsbAction = (UsbActionStatus)Enum.Parse(typeof(UsbActionStatus), val);
    
      }
      else if (String.Compare(name, "UsbConnecttDevs") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          UsbConnecttDevs = null;
        }
        else
        {
          UsbConnecttDevs = val;
        }
      }
      else if (String.Compare(name, "UsbDisConnectDevs") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          UsbDisConnectDevs = null;
        }
        else
        {
          UsbDisConnectDevs = val;
        }
      }
      else if (String.Compare(name, "MultiThreadEnable") == 0)
      {
        this.MultiThreadEnable = Boolean.Parse(val);
      }
      else if (String.Compare(name, "GeneratePulseArbSequenceAlign10MHz") == 0)
      {
        this.GeneratePulseArbSequenceAlign10MHz = Boolean.Parse(val);
      }
      else if (String.Compare(name, "SetGetValueKey") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          SetGetValueKey = null;
        }
        else
        {
          SetGetValueKey = val;
        }
      }
      else if (String.Compare(name, "SetValue") == 0)
      {
    
        if (val == null || val.Length == 0)
        {
          SetValue = null;
        }
        else
        {
          // Names not matched by any branch above reach the base class. A misspelled name for one
          // of this class's properties therefore goes to the base class's parser instead of
          // raising an error here.
          SetValue = val;
        }
      }
      else base.ParsePropertyFromString(name, val);

    }


    #endregion

    /// <summary>
    /// Get a string that represents current object
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // Writes one "Name=value" line per property, using the same names ParsePropertyFromString
      // expects. Each property's line can be read back through that method.
      StringBuilder sb = new StringBuilder();

      // Enums are written as member names, which Enum.Parse reads back.
      sb.AppendLine("OperationMode" + "=" + this.OperationMode.ToString());
      // Only properties declared in this class are written. base.ToString is not called, so
      // base-class values do not appear in this text, even though ParsePropertyFromString forwards
      // unknown names to the base.
      sb.AppendLine("ActionMethod" + "=" + ActionMethod.ToString());
      // A null string is written as an empty value, which the parser turns back into null.
      if (WaveformFilePath == null) sb.AppendLine("WaveformFilePath" + "=");
      else sb.AppendLine("WaveformFilePath" + "=" + WaveformFilePath);
      // An empty string is written exactly like null, so this line cannot show which of the two
      // the property held.
      if (WaveformId == null) sb.AppendLine("WaveformId" + "=");
      else sb.AppendLine("WaveformId" + "=" + WaveformId);
      if (WaveformReferenceName == null) sb.AppendLine("WaveformReferenceName" + "=");
      else sb.AppendLine("WaveformReferenceName" + "=" + WaveformReferenceName);
      sb.AppendLine("LoadWaveformType" + "=" + LoadWaveformType.ToString());
      // Numbers use the current culture's format, the same culture Double.Parse uses when reading
      // them back.
      sb.AppendLine("LengthToLoad" + "=" + LengthToLoad.ToString());
      // Written in the current culture's default format. Under a culture whose decimal mark is
      // ',', 0.5 is written as 'StartOffset=0,5', so a single value's text may itself contain a
      // comma.
      sb.AppendLine("StartOffset" + "=" + StartOffset.ToString());
      sb.AppendLine("MinPower" + "=" + MinPower.ToString());
      sb.AppendLine("MaxPower" + "=" + MaxPower.ToString());
      sb.AppendLine("RampArbDuration" + "=" + RampArbDuration.ToString());
      sb.AppendLine("RampArbSampleRate" + "=" + RampArbSampleRate.ToString());
      sb.AppendLine("ArbRmsValue" + "=" + ArbRmsValue.ToString());
      sb.AppendLine("ArbScaleFactor" + "=" + ArbScaleFactor.ToString());
      sb.AppendLine("ArbSampleRate" + "=" + ArbSampleRate.ToString());
      // Null and zero-length arrays both produce "ArbDoubles=" with no elements after it.
      if (ArbDoubles == null) sb.AppendLine("ArbDoubles" + "=");
      else { 
        // Elements use the invariant culture and are joined by commas with no spaces. For example,
        // {1.5, 2} is written as "ArbDoubles=1.5,2".
        sb.Append("ArbDoubles" + "=");
        for (int i = 0; i < ArbDoubles.Length; i++) {
          // The invariant culture keeps '.' as the decimal mark here, so no element's text
          // contains a comma that the parser's Split(',') would cut in two.
          sb.Append( ( i > 0 ? "," : "") + ArbDoubles[i].ToString(CultureInfo.InvariantCulture));
        }
        // Ends the line that the Append calls above built up.
        sb.AppendLine("");
      }
      if (ArbFloats == null) sb.AppendLine("ArbFloats" + "=");
      else { 
        sb.Append("ArbFloats" + "=");
        for (int i = 0; i < ArbFloats.Length; i++) {
          // Same invariant-culture rule as ArbDoubles. For example, {0.25f, -1f} is written as
          // '0.25,-1'.
          sb.Append( ( i > 0 ? "," : "") + ArbFloats[i].ToString(CultureInfo.InvariantCulture));
        }
        sb.AppendLine("");
      }
      if (ArbShorts == null) sb.AppendLine("ArbShorts" + "=");
      else { 
        sb.Append("ArbShorts" + "=");
        for (int i = 0; i < ArbShorts.Length; i++) {
          // Shorts use the current culture. An element such as -5 is written as '-5', and
          // Int16.Parse reads it back under the same culture.
          sb.Append( ( i > 0 ? "," : "") + ArbShorts[i].ToString());
        }
        sb.AppendLine("");
      }
      sb.AppendLine("ArbRfBlankingMarker" + "=" + ArbRfBlankingMarker.ToString());
      if (ArbMarkers == null) sb.AppendLine("ArbMarkers" + "=");
      else { 
        sb.Append("ArbMarkers" + "=");
        for (int i = 0; i < ArbMarkers.Length; i++) {
          sb.Append( ( i > 0 ? "," : "") + ArbMarkers[i].ToString());
        }
        sb.AppendLine("");
      }
      sb.AppendLine("ArbPlayType" + "=" + this.ArbPlayType.ToString());
      sb.AppendLine("ArbPlayDuration" + "=" + ArbPlayDuration.ToString());
      sb.AppendLine("ArbPlayStartEvent" + "=" + this.ArbPlayStartEvent.ToString());
      sb.AppendLine("LeadTime" + "=" + LeadTime.ToString());
      sb.AppendLine("DutyCycle" + "=" + DutyCycle.ToString());
      // bool.ToString writes 'True' or 'False', which Boolean.Parse reads back.
      sb.AppendLine("GeneratePulseArbSequence" + "=" + GeneratePulseArbSequence.ToString());
      sb.AppendLine("VsgCenterFreq" + "=" + VsgCenterFreq.ToString());
      sb.AppendLine("VsgOffsetFreq" + "=" + VsgOffsetFreq.ToString());
      sb.AppendLine("SignalOutput" + "=" + SignalOutput.ToString());
      sb.AppendLine("OutputPower" + "=" + OutputPower.ToString());
      sb.AppendLine("OutputEnable" + "=" + OutputEnable.ToString());
      sb.AppendLine("OutputMaxLimit" + "=" + OutputMaxLimit.ToString());
      sb.AppendLine("BasebandDelay" + "=" + BasebandDelay.ToString());
      sb.AppendLine("BasebandGainBalance" + "=" + BasebandGainBalance.ToString());
      sb.AppendLine("StartPlaybackOn10MHzClock" + "=" + StartPlaybackOn10MHzClock.ToString());
      sb.AppendLine("ModulationEnable" + "=" + ModulationEnable.ToString());
      sb.AppendLine("ArbStateEnable" + "=" + ArbStateEnable.ToString());
      sb.AppendLine("VsgWorkOptimization" + "=" + VsgWorkOptimization.ToString());
      // For example, two entries where the second is null are written as 'TriggerOutputs=' plus
      // the first entry's text and a trailing comma. The empty last piece turns back into a null
      // second entry when parsed.
      if (TriggerOutputs == null) sb.AppendLine("TriggerOutputs" + "=");
      else { 
        sb.Append("TriggerOutputs" + "=");
        for (int i = 0; i < TriggerOutputs.Length; i++) {
          // Each element's text is written without escaping, so the parser can split it back apart
          // only while the element's text has no comma.
          sb.Append( ( i > 0 ? "," : "") + (TriggerOutputs[i] == null ? "" : TriggerOutputs[i].ToString()));
        }
        sb.AppendLine("");
      }
      sb.AppendLine("VsgTriggerSource" + "=" + VsgTriggerSource.ToString());
      sb.AppendLine("VsgTriggerDelay" + "=" + VsgTriggerDelay.ToString());
      sb.AppendLine("VsgTriggerHoldoff" + "=" + VsgTriggerHoldoff.ToString());
      sb.AppendLine("VsgTriggerTimeout" + "=" + VsgTriggerTimeout.ToString());
      sb.AppendLine("VsgTriggerTimeoutMode" + "=" + VsgTriggerTimeoutMode.ToString());
      sb.AppendLine("VsgTriggerLevel" + "=" + VsgTriggerLevel.ToString());
      sb.AppendLine("VsgTriggerSlope" + "=" + VsgTriggerSlope.ToString());
      sb.AppendLine("VsgTriggerEnabled" + "=" + VsgTriggerEnabled.ToString());
      sb.AppendLine("VsgTriggerTermination" + "=" + VsgTriggerTermination.ToString());
      sb.AppendLine("VsgTriggerInputMode" + "=" + VsgTriggerInputMode.ToString());
      sb.AppendLine("VsgTriggerPulseWidth" + "=" + VsgTriggerPulseWidth.ToString());
      sb.AppendLine("VsgTriggerGlitchMaskHigh" + "=" + VsgTriggerGlitchMaskHigh.ToString());
      sb.AppendLine("VsgTriggerGlitchMaskLow" + "=" + VsgTriggerGlitchMaskLow.ToString());
      sb.AppendLine("NextTriggerAction" + "=" + NextTriggerAction.ToString());
      sb.AppendLine("PlaybackMode" + "=" + PlaybackMode.ToString());
      // int.ToString adds no group separators, so a count of 12000 is written as 'PlayCount=12000'
      // and Int32.Parse reads it back unchanged.
      sb.AppendLine("PlayCount" + "=" + PlayCount.ToString());
      sb.AppendLine("ArbRestart" + "=" + ArbRestart.ToString());
      sb.AppendLine("VsgTriggerRouteOutDestination" + "=" + VsgTriggerRouteOutDestination.ToString());
      sb.AppendLine("VsaCenterFreq" + "=" + VsaCenterFreq.ToString());
      sb.AppendLine("VsaOffsetFreq" + "=" + VsaOffsetFreq.ToString());
      sb.AppendLine("SignalInput" + "=" + SignalInput.ToString());
      // Folds the nested object's multi-line text into one line free of "=", line breaks and
      // commas. For example, "A=1", a newline, then "B=2" becomes "A&1|B&2". The order of the
      // Replace calls does not matter, because none of the replacement characters is replaced
      // again.
      if (FrontEndSetup == null) sb.AppendLine("FrontEndSetup" + "=");
      else sb.AppendLine("FrontEndSetup" + "=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
      // If this enum holds several flags, ToString writes names joined by ', ', and Enum.Parse
      // accepts that form, so the line still reads back.
      sb.AppendLine("MeasurementActives" + "=" + this.MeasurementActives.ToString());
      // A nested text that ends with a line break gets a trailing '|'. For example, 'A=1',
      // newline, 'B=2', newline becomes 'A&1|B&2|'.
      if (PowerServoAcquisitionInfo == null) sb.AppendLine("PowerServoAcquisitionInfo" + "=");
      else sb.AppendLine("PowerServoAcquisitionInfo" + "=" + PowerServoAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
      // The round trip holds only if the nested text has no '&', '|' or '%' of its own, because
      // after the replacements those characters look the same as replaced ones.
      if (ACPRAcquisitionInfo == null) sb.AppendLine("ACPRAcquisitionInfo" + "=");
      else sb.AppendLine("ACPRAcquisitionInfo" + "=" + ACPRAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
      if (HarmonicAcquisitionInfo == null) sb.AppendLine("HarmonicAcquisitionInfo" + "=");
      else sb.AppendLine("HarmonicAcquisitionInfo" + "=" + HarmonicAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
      if (IQAcquisitionInfo == null) sb.AppendLine("IQAcquisitionInfo" + "=");
      else sb.AppendLine("IQAcquisitionInfo" + "=" + IQAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
      if (PowerAccumulationAcquisitionInfo == null) sb.AppendLine("PowerAccumulationAcquisitionInfo" + "=");
      else sb.AppendLine("PowerAccumulationAcquisitionInfo" + "=" + PowerAccumulationAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
      if (PowerSpectrumAcquisitionInfo == null) sb.AppendLine("PowerSpectrumAcquisitionInfo" + "=");
      else sb.AppendLine("PowerSpectrumAcquisitionInfo" + "=" + PowerSpectrumAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
      if (HwFftAcquisitionInfo == null) sb.AppendLine("HwFftAcquisitionInfo" + "=");
      else sb.AppendLine("HwFftAcquisitionInfo" + "=" + HwFftAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
      sb.AppendLine("VsaWorkOptimization" + "=" + VsaWorkOptimization.ToString());
      sb.AppendLine("RestartSourcePlayOnArm" + "=" + RestartSourcePlayOnArm.ToString());
      sb.AppendLine("IFFilterAutoMode" + "=" + IFFilterAutoMode.ToString());
      sb.AppendLine("IFFilterType" + "=" + this.IFFilterType.ToString());
      sb.AppendLine("TriggerSource" + "=" + TriggerSource.ToString());
      sb.AppendLine("TriggerDelay" + "=" + TriggerDelay.ToString());
      sb.AppendLine("TriggerHoldoff" + "=" + TriggerHoldoff.ToString());
      sb.AppendLine("TriggerTimeout" + "=" + TriggerTimeout.ToString());
      sb.AppendLine("TriggerTimeoutMode" + "=" + this.TriggerTimeoutMode.ToString());
      sb.AppendLine("TriggerLevel" + "=" + TriggerLevel.ToString());
      sb.AppendLine("TriggerSlope" + "=" + TriggerSlope.ToString());
      sb.AppendLine("TriggerEnabled" + "=" + TriggerEnabled.ToString());
      sb.AppendLine("TriggerTermination" + "=" + this.TriggerTermination.ToString());
      sb.AppendLine("TriggerInputMode" + "=" + TriggerInputMode.ToString());
      sb.AppendLine("TriggerGlitchMaskHigh" + "=" + TriggerGlitchMaskHigh.ToString());
      sb.AppendLine("TriggerGlitchMaskLow" + "=" + TriggerGlitchMaskLow.ToString());
      sb.AppendLine("TriggerRouteOutDestination" + "=" + TriggerRouteOutDestination.ToString());
      sb.AppendLine("TriggerRouteInSource" + "=" + TriggerRouteInSource.ToString());
      sb.AppendLine("PoutMargin" + "=" + PoutMargin.ToString());
      sb.AppendLine("TargetPout" + "=" + TargetPout.ToString());
      sb.AppendLine("PowerServoHeadRoom" + "=" + PowerServoHeadRoom.ToString());
      sb.AppendLine("AcprAvgNum" + "=" + AcprAvgNum.ToString());
      sb.AppendLine("UseChanPwrForRef" + "=" + UseChanPwrForRef.ToString());
      sb.AppendLine("MaxHarmNum" + "=" + MaxHarmNum.ToString());
      sb.AppendLine("BasebandPowerMode" + "=" + this.BasebandPowerMode.ToString());
      sb.AppendLine("UserDefinePower" + "=" + UserDefinePower.ToString());
      sb.AppendLine("RFBlank" + "=" + RFBlank.ToString());
      sb.AppendLine("IM3OptimizationSwitch" + "=" + IM3OptimizationSwitch.ToString());
      sb.AppendLine("NoiseFigurePath" + "=" + NoiseFigurePath.ToString());
      sb.AppendLine("PacketLicenseActives" + "=" + this.PacketLicenseActives.ToString());
      sb.AppendLine("SlotIndex" + "=" + SlotIndex.ToString());
      if (DrectoryName == null) sb.AppendLine("DrectoryName" + "=");
      else sb.AppendLine("DrectoryName" + "=" + DrectoryName);
      if (FileName == null) sb.AppendLine("FileName" + "=");
      else sb.AppendLine("FileName" + "=" + FileName);
      if (WaveformIdentifier == null) sb.AppendLine("WaveformIdentifier" + "=");
      else sb.AppendLine("WaveformIdentifier" + "=" + WaveformIdentifier);
      sb.AppendLine("VsgPeerToPeerPortRole" + "=" + VsgPeerToPeerPortRole.ToString());
      sb.AppendLine("VsgPeerToPeerModulationType" + "=" + VsgPeerToPeerModulationType.ToString());
      sb.AppendLine("VsgPeerToPeerSpace" + "=" + VsgPeerToPeerSpace.ToString());
      sb.AppendLine("VsgPeerToPeerOffset" + "=" + VsgPeerToPeerOffset.ToString());
      sb.AppendLine("VsgPeerToPeerVisaSessionID" + "=" + VsgPeerToPeerVisaSessionID.ToString());
      sb.AppendLine("VsgPeerSpace" + "=" + VsgPeerSpace.ToString());
      sb.AppendLine("VsgPeerOffset" + "=" + VsgPeerOffset.ToString());
      sb.AppendLine("VsgPeerLength" + "=" + VsgPeerLength.ToString());
      sb.AppendLine("VsgPeerToPeerTimeout" + "=" + VsgPeerToPeerTimeout.ToString());
      if (VsgPeerToPeerReferenceName == null) sb.AppendLine("VsgPeerToPeerReferenceName" + "=");
      else sb.AppendLine("VsgPeerToPeerReferenceName" + "=" + VsgPeerToPeerReferenceName);
      sb.AppendLine("VsgPeerToPeerDataFormat" + "=" + VsgPeerToPeerDataFormat.ToString());
      sb.AppendLine("VsgPeerToPeerNumBytes" + "=" + VsgPeerToPeerNumBytes.ToString());
      sb.AppendLine("VsgActivePeerToPeerPortIndex" + "=" + VsgActivePeerToPeerPortIndex.ToString());
      sb.AppendLine("VsgPeerToPeerLength" + "=" + VsgPeerToPeerLength.ToString());
      sb.AppendLine("VsaPeerToPeerPortRole" + "=" + VsaPeerToPeerPortRole.ToString());
      sb.AppendLine("VsaPeerToPeerCaptureID" + "=" + VsaPeerToPeerCaptureID.ToString());
      sb.AppendLine("VsaPeerToPeerStartSample" + "=" + VsaPeerToPeerStartSample.ToString());
      sb.AppendLine("VsaPeerToPeerNumSamples" + "=" + VsaPeerToPeerNumSamples.ToString());
      sb.AppendLine("VsaPeerToPeerSpace" + "=" + VsaPeerToPeerSpace.ToString());
      sb.AppendLine("VsaPeerToPeerOffset" + "=" + VsaPeerToPeerOffset.ToString());
      sb.AppendLine("VsaPeerToPeerVisaSessionID" + "=" + VsaPeerToPeerVisaSessionID.ToString());
      sb.AppendLine("VsaPeerLength" + "=" + VsaPeerLength.ToString());
      sb.AppendLine("VsaPeerToPeerTimeout" + "=" + VsaPeerToPeerTimeout.ToString());
      sb.AppendLine("VsaActivePeerToPeerPortIndex" + "=" + VsaActivePeerToPeerPortIndex.ToString());
      sb.AppendLine("VsaPeerToPeerLength" + "=" + VsaPeerToPeerLength.ToString());
      sb.AppendLine("UsbAction" + "=" + UsbAction.ToString());
      if (UsbConnecttDevs == null) sb.AppendLine("UsbConnecttDevs" + "=");
      else sb.AppendLine("UsbConnecttDevs" + "=" + UsbConnecttDevs);
      if (UsbDisConnectDevs == null) sb.AppendLine("UsbDisConnectDevs" + "=");
      else sb.AppendLine("UsbDisConnectDevs" + "=" + UsbDisConnectDevs);
      sb.AppendLine("MultiThreadEnable" + "=" + MultiThreadEnable.ToString());
      sb.AppendLine("GeneratePulseArbSequenceAlign10MHz" + "=" + GeneratePulseArbSequenceAlign10MHz.ToString());
      if (SetGetValueKey == null) sb.AppendLine("SetGetValueKey" + "=");
      else sb.AppendLine("SetGetValueKey" + "=" + SetGetValueKey);
      if (SetValue == null) sb.AppendLine("SetValue" + "=");
      else sb.AppendLine("SetValue" + "=" + SetValue);

      // Every line, including the last, ends with Environment.NewLine.
      return sb.ToString();

    }
    #region ICloneable Members
    /// <summary>
    /// Do a deep copy of this object
    /// </summary>
    /// <returns>a new copy of this object</returns>
    public override object Clone()
    {
      // MemberwiseClone copies every field. The steps below then give the copy its own arrays and
      // nested objects in place of shared ones.
      var ret = this.MemberwiseClone() as PowerServoParameters;
      // MemberwiseClone copied the original's self-reference into the copy. Without this line, the
      // copy's PowerServoParams would return the original instance.
      ret.m_PowerServoParams = ret;
      // string.Clone returns the same instance, so the copy keeps the original reference. Strings
      // cannot be changed in place, so sharing it carries no edits between the two instances.
      if (WaveformFilePath != null) ret.WaveformFilePath = WaveformFilePath.Clone() as string;
      if (WaveformId != null) ret.WaveformId = WaveformId.Clone() as string;
      if (WaveformReferenceName != null) ret.WaveformReferenceName = WaveformReferenceName.Clone() as string;
      // A new array means edits to the copy's samples do not reach this instance, and edits here
      // do not reach the copy. A null array stays null in the copy.
      if (ArbDoubles != null) {
        ret.ArbDoubles = new double [ArbDoubles.Length];
        // These element types are value types, so Array.Copy gives the copy its own numbers, not
        // references.
        Array.Copy(ArbDoubles, ret.ArbDoubles, ArbDoubles.Length);
      }
      if (ArbFloats != null) {
        ret.ArbFloats = new float [ArbFloats.Length];
        Array.Copy(ArbFloats, ret.ArbFloats, ArbFloats.Length);
      }
      if (ArbShorts != null) {
        ret.ArbShorts = new short [ArbShorts.Length];
        Array.Copy(ArbShorts, ret.ArbShorts, ArbShorts.Length);
      }
      if (ArbMarkers != null) {
        ret.ArbMarkers = new byte [ArbMarkers.Length];
        Array.Copy(ArbMarkers, ret.ArbMarkers, ArbMarkers.Length);
      }
      // The copy gets a new array of the same length, filled entry by entry.
      if (TriggerOutputs != null) { 
        // Entries that are null in the source stay null in the copy. A new array starts with every
        // slot null, and the loop fills only the non-null ones.
        ret.TriggerOutputs = new PelraRel.SAPhysics.PowerServo.TriggerOutputInfo[TriggerOutputs.Length];
        for (int i = 0; i < TriggerOutputs.Length; i++) {
          // Each non-null entry is replaced by its own Clone, so the two instances do not share
          // TriggerOutputInfo objects.
          if (TriggerOutputs[i] != null) ret.TriggerOutputs[i] = TriggerOutputs[i].Clone() as PelraRel.SAPhysics.PowerServo.TriggerOutputInfo;
        }
      }
      // A null FrontEndSetup is not ICloneable, so the null that MemberwiseClone copied stays. A
      // non-cloneable object stays shared between the two instances.
      if (FrontEndSetup is ICloneable) ret.FrontEndSetup = (IFrontEndSetup)((ICloneable)FrontEndSetup).Clone();
      // Each acquisition info is copied through its own Clone, so AcquisitionInfo decides how deep
      // that copy goes.
      if (PowerServoAcquisitionInfo != null) ret.PowerServoAcquisitionInfo = PowerServoAcquisitionInfo.Clone() as AcquisitionInfo;
      if (ACPRAcquisitionInfo != null) ret.ACPRAcquisitionInfo = ACPRAcquisitionInfo.Clone() as AcquisitionInfo;
      if (HarmonicAcquisitionInfo != null) ret.HarmonicAcquisitionInfo = HarmonicAcquisitionInfo.Clone() as AcquisitionInfo;
      if (IQAcquisitionInfo != null) ret.IQAcquisitionInfo = IQAcquisitionInfo.Clone() as AcquisitionInfo;
      if (PowerAccumulationAcquisitionInfo != null) ret.PowerAccumulationAcquisitionInfo = PowerAccumulationAcquisitionInfo.Clone() as AcquisitionInfo;
      if (PowerSpectrumAcquisitionInfo != null) ret.PowerSpectrumAcquisitionInfo = PowerSpectrumAcquisitionInfo.Clone() as AcquisitionInfo;
      if (HwFftAcquisitionInfo != null) ret.HwFftAcquisitionInfo = HwFftAcquisitionInfo.Clone() as AcquisitionInfo;
      // base.Clone is not called. Any reference-typed fields declared in the base class keep the
      // shared references that MemberwiseClone gave them.
      if (DrectoryName != null) ret.DrectoryName = DrectoryName.Clone() as string;
      if (FileName != null) ret.FileName = FileName.Clone() as string;
      if (WaveformIdentifier != null) ret.WaveformIdentifier = WaveformIdentifier.Clone() as string;
      if (VsgPeerToPeerReferenceName != null) ret.VsgPeerToPeerReferenceName = VsgPeerToPeerReferenceName.Clone() as string;
      if (UsbConnecttDevs != null) ret.UsbConnecttDevs = UsbConnecttDevs.Clone() as string;
      if (UsbDisConnectDevs != null) ret.UsbDisConnectDevs = UsbDisConnectDevs.Clone() as string;
      if (SetGetValueKey != null) ret.SetGetValueKey = SetGetValueKey.Clone() as string;
      if (SetValue != null) ret.SetValue = SetValue.Clone() as string;

      // ret has the same runtime type as this, because MemberwiseClone keeps the type. A subclass
      // that calls this Clone gets its own type back, and its extra fields are copied shallowly.
      return ret;

    }
    #endregion

    #region Constructors

    /// <summary>
    /// Default constructor
    /// </summary>
    public PowerServoParameters() : base()
    {
      // Makes PowerServoParams return this instance.
      m_PowerServoParams = this;
    }
    #endregion Constructors
	/// <summary>
	/// Converts a serialized object in to an actual object
	/// </summary>
	public PowerServoParameters(SerializationInfo info, 
		StreamingContext context):base(info,context)
	{
        // Every key must match the one GetObjectData writes, character for character.
        // SerializationInfo.GetValue throws SerializationException when a key is missing, so
        // renaming a key on only one side breaks loading. The "PowerServoParameters+" prefix keeps
        // these keys apart from the base class's entries in the same SerializationInfo.
        m_OperationMode = (OperationMode)info.GetValue("PowerServoParameters+m_OperationMode", typeof(OperationMode));
        // Fields are assigned directly, not through the virtual setters, so a subclass's setter
        // overrides do not run during deserialization.
        m_ActionMethod = (ActionMethodEnum)info.GetValue("PowerServoParameters+m_ActionMethod", typeof(ActionMethodEnum));
        // A string stored as null comes back as null, and an empty string comes back as empty. The
        // text form, by contrast, turns both into null.
        m_WaveformFilePath = (String)info.GetValue("PowerServoParameters+m_WaveformFilePath", typeof(String));
        m_WaveformId = (String)info.GetValue("PowerServoParameters+m_WaveformId", typeof(String));
        m_WaveformReferenceName = (String)info.GetValue("PowerServoParameters+m_WaveformReferenceName", typeof(String));
        m_LoadWaveformType = (LoadArbEnum)info.GetValue("PowerServoParameters+m_LoadWaveformType", typeof(LoadArbEnum));
        // GetValue returns the stored value as a boxed double, and the cast unboxes it.
        m_LengthToLoad = (double)info.GetValue("PowerServoParameters+m_LengthToLoad", typeof(double));
        m_StartOffset = (double)info.GetValue("PowerServoParameters+m_StartOffset", typeof(double));
        m_MinPower = (double)info.GetValue("PowerServoParameters+m_MinPower", typeof(double));
        m_MaxPower = (double)info.GetValue("PowerServoParameters+m_MaxPower", typeof(double));
        m_RampArbDuration = (double)info.GetValue("PowerServoParameters+m_RampArbDuration", typeof(double));
        m_RampArbSampleRate = (double)info.GetValue("PowerServoParameters+m_RampArbSampleRate", typeof(double));
        m_ArbRmsValue = (double)info.GetValue("PowerServoParameters+m_ArbRmsValue", typeof(double));
        m_ArbScaleFactor = (double)info.GetValue("PowerServoParameters+m_ArbScaleFactor", typeof(double));
        m_ArbSampleRate = (double)info.GetValue("PowerServoParameters+m_ArbSampleRate", typeof(double));
        // A null array was stored as null, so it comes back as null.
        m_ArbDoubles = (double[])info.GetValue("PowerServoParameters+m_ArbDoubles", typeof(double[]));
        m_ArbFloats = (float[])info.GetValue("PowerServoParameters+m_ArbFloats", typeof(float[]));
        m_ArbShorts = (short[])info.GetValue("PowerServoParameters+m_ArbShorts", typeof(short[]));
        m_ArbRfBlankingMarker = (SigGenMarker)info.GetValue("PowerServoParameters+m_ArbRfBlankingMarker", typeof(SigGenMarker));
        m_ArbMarkers = (byte[])info.GetValue("PowerServoParameters+m_ArbMarkers", typeof(byte[]));
        m_ArbPlayType = (ArbPlayType)info.GetValue("PowerServoParameters+m_ArbPlayType", typeof(ArbPlayType));
        m_ArbPlayDuration = (double)info.GetValue("PowerServoParameters+m_ArbPlayDuration", typeof(double));
        m_ArbPlayStartEvent = (ArbPlayStartEvent)info.GetValue("PowerServoParameters+m_ArbPlayStartEvent", typeof(ArbPlayStartEvent));
        m_LeadTime = (double)info.GetValue("PowerServoParameters+m_LeadTime", typeof(double));
        m_DutyCycle = (double)info.GetValue("PowerServoParameters+m_DutyCycle", typeof(double));
        m_GeneratePulseArbSequence = (bool)info.GetValue("PowerServoParameters+m_GeneratePulseArbSequence", typeof(bool));
        m_VsgCenterFreq = (double)info.GetValue("PowerServoParameters+m_VsgCenterFreq", typeof(double));
        m_VsgOffsetFreq = (double)info.GetValue("PowerServoParameters+m_VsgOffsetFreq", typeof(double));
        m_SignalOutput = (QUAVIRIXSourceRFIO)info.GetValue("PowerServoParameters+m_SignalOutput", typeof(QUAVIRIXSourceRFIO));
        m_OutputPower = (double)info.GetValue("PowerServoParameters+m_OutputPower", typeof(double));
        m_OutputEnable = (bool)info.GetValue("PowerServoParameters+m_OutputEnable", typeof(bool));
        m_OutputMaxLimit = (double)info.GetValue("PowerServoParameters+m_OutputMaxLimit", typeof(double));
        m_BasebandDelay = (double)info.GetValue("PowerServoParameters+m_BasebandDelay", typeof(double));
        m_BasebandGainBalance = (double)info.GetValue("PowerServoParameters+m_BasebandGainBalance", typeof(double));
        m_StartPlaybackOn10MHzClock = (bool)info.GetValue("PowerServoParameters+m_StartPlaybackOn10MHzClock", typeof(bool));
        m_ModulationEnable = (bool)info.GetValue("PowerServoParameters+m_ModulationEnable", typeof(bool));
        m_ArbStateEnable = (bool)info.GetValue("PowerServoParameters+m_ArbStateEnable", typeof(bool));
        m_VsgWorkOptimization = (WorkOptimization)info.GetValue("PowerServoParameters+m_VsgWorkOptimization", typeof(WorkOptimization));
        // The array is restored as serialized, together with its TriggerOutputInfo entries.
        m_TriggerOutputs = (TriggerOutputInfo[])info.GetValue("PowerServoParameters+m_TriggerOutputs", typeof(TriggerOutputInfo[]));
        m_VsgTriggerSource = (CRFSTriggerSource)info.GetValue("PowerServoParameters+m_VsgTriggerSource", typeof(CRFSTriggerSource));
        m_VsgTriggerDelay = (double)info.GetValue("PowerServoParameters+m_VsgTriggerDelay", typeof(double));
        m_VsgTriggerHoldoff = (double)info.GetValue("PowerServoParameters+m_VsgTriggerHoldoff", typeof(double));
        m_VsgTriggerTimeout = (int)info.GetValue("PowerServoParameters+m_VsgTriggerTimeout", typeof(int));
        m_VsgTriggerTimeoutMode = (TriggerTimeoutMode)info.GetValue("PowerServoParameters+m_VsgTriggerTimeoutMode", typeof(TriggerTimeoutMode));
        m_VsgTriggerLevel = (double)info.GetValue("PowerServoParameters+m_VsgTriggerLevel", typeof(double));
        m_VsgTriggerSlope = (TriggerSlope)info.GetValue("PowerServoParameters+m_VsgTriggerSlope", typeof(TriggerSlope));
        m_VsgTriggerEnabled = (bool)info.GetValue("PowerServoParameters+m_VsgTriggerEnabled", typeof(bool));
        m_VsgTriggerTermination = (TriggerTermination)info.GetValue("PowerServoParameters+m_VsgTriggerTermination", typeof(TriggerTermination));
        m_VsgTriggerInputMode = (TriggerMode)info.GetValue("PowerServoParameters+m_VsgTriggerInputMode", typeof(TriggerMode));
        m_VsgTriggerPulseWidth = (double)info.GetValue("PowerServoParameters+m_VsgTriggerPulseWidth", typeof(double));
        m_VsgTriggerGlitchMaskHigh = (double)info.GetValue("PowerServoParameters+m_VsgTriggerGlitchMaskHigh", typeof(double));
        m_VsgTriggerGlitchMaskLow = (double)info.GetValue("PowerServoParameters+m_VsgTriggerGlitchMaskLow", typeof(double));
        m_NextTriggerAction = (CRFSNextTriggerAction)info.GetValue("PowerServoParameters+m_NextTriggerAction", typeof(CRFSNextTriggerAction));
        m_PlaybackMode = (CRFSPlaybackMode)info.GetValue("PowerServoParameters+m_PlaybackMode", typeof(CRFSPlaybackMode));
        m_PlayCount = (int)info.GetValue("PowerServoParameters+m_PlayCount", typeof(int));
        m_ArbRestart = (bool)info.GetValue("PowerServoParameters+m_ArbRestart", typeof(bool));
        m_VsgTriggerRouteOutDestination = (TriggerRouteDestination)info.GetValue("PowerServoParameters+m_VsgTriggerRouteOutDestination", typeof(TriggerRouteDestination));
        m_VsaCenterFreq = (double)info.GetValue("PowerServoParameters+m_VsaCenterFreq", typeof(double));
        m_VsaOffsetFreq = (double)info.GetValue("PowerServoParameters+m_VsaOffsetFreq", typeof(double));
        m_SignalInput = (SignalInput)info.GetValue("PowerServoParameters+m_SignalInput", typeof(SignalInput));
        // Stored through the interface type. The concrete front-end object is restored as it was
        // serialized.
        m_FrontEndSetup = (IFrontEndSetup)info.GetValue("PowerServoParameters+m_FrontEndSetup", typeof(IFrontEndSetup));
        m_MeasurementActives = (MeasurementActives)info.GetValue("PowerServoParameters+m_MeasurementActives", typeof(MeasurementActives));
        // Each nested AcquisitionInfo is restored from its own serialized data, so the new
        // instance does not share these objects with the instance that was serialized.
        m_PowerServoAcquisitionInfo = (AcquisitionInfo)info.GetValue("PowerServoParameters+m_PowerServoAcquisitionInfo", typeof(AcquisitionInfo));
        m_ACPRAcquisitionInfo = (AcquisitionInfo)info.GetValue("PowerServoParameters+m_ACPRAcquisitionInfo", typeof(AcquisitionInfo));
        m_HarmonicAcquisitionInfo = (AcquisitionInfo)info.GetValue("PowerServoParameters+m_HarmonicAcquisitionInfo", typeof(AcquisitionInfo));
        m_IQAcquisitionInfo = (AcquisitionInfo)info.GetValue("PowerServoParameters+m_IQAcquisitionInfo", typeof(AcquisitionInfo));
        m_PowerAccumulationAcquisitionInfo = (AcquisitionInfo)info.GetValue("PowerServoParameters+m_PowerAccumulationAcquisitionInfo", typeof(AcquisitionInfo));
        m_PowerSpectrumAcquisitionInfo = (AcquisitionInfo)info.GetValue("PowerServoParameters+m_PowerSpectrumAcquisitionInfo", typeof(AcquisitionInfo));
        m_HwFftAcquisitionInfo = (AcquisitionInfo)info.GetValue("PowerServoParameters+m_HwFftAcquisitionInfo", typeof(AcquisitionInfo));
        m_VsaWorkOptimization = (WorkOptimization)info.GetValue("PowerServoParameters+m_VsaWorkOptimization", typeof(WorkOptimization));
        m_RestartSourcePlayOnArm = (bool)info.GetValue("PowerServoParameters+m_RestartSourcePlayOnArm", typeof(bool));
        m_IFFilterAutoMode = (bool)info.GetValue("PowerServoParameters+m_IFFilterAutoMode", typeof(bool));
        m_IFFilterType = (IFFilterType)info.GetValue("PowerServoParameters+m_IFFilterType", typeof(IFFilterType));
        m_TriggerSource = (TriggerSource)info.GetValue("PowerServoParameters+m_TriggerSource", typeof(TriggerSource));
        m_TriggerDelay = (double)info.GetValue("PowerServoParameters+m_TriggerDelay", typeof(double));
        m_TriggerHoldoff = (double)info.GetValue("PowerServoParameters+m_TriggerHoldoff", typeof(double));
        m_TriggerTimeout = (int)info.GetValue("PowerServoParameters+m_TriggerTimeout", typeof(int));
        m_TriggerTimeoutMode = (TriggerTimeoutMode)info.GetValue("PowerServoParameters+m_TriggerTimeoutMode", typeof(TriggerTimeoutMode));
        m_TriggerLevel = (double)info.GetValue("PowerServoParameters+m_TriggerLevel", typeof(double));
        m_TriggerSlope = (TriggerSlope)info.GetValue("PowerServoParameters+m_TriggerSlope", typeof(TriggerSlope));
        m_TriggerEnabled = (bool)info.GetValue("PowerServoParameters+m_TriggerEnabled", typeof(bool));
        m_TriggerTermination = (TriggerTermination)info.GetValue("PowerServoParameters+m_TriggerTermination", typeof(TriggerTermination));
        m_TriggerInputMode = (TriggerMode)info.GetValue("PowerServoParameters+m_TriggerInputMode", typeof(TriggerMode));
        m_TriggerGlitchMaskHigh = (double)info.GetValue("PowerServoParameters+m_TriggerGlitchMaskHigh", typeof(double));
        m_TriggerGlitchMaskLow = (double)info.GetValue("PowerServoParameters+m_TriggerGlitchMaskLow", typeof(double));
        m_TriggerRouteOutDestination = (TriggerRouteDestination)info.GetValue("PowerServoParameters+m_TriggerRouteOutDestination", typeof(TriggerRouteDestination));
        m_TriggerRouteInSource = (TriggerSource)info.GetValue("PowerServoParameters+m_TriggerRouteInSource", typeof(TriggerSource));
        m_PoutMargin = (double)info.GetValue("PowerServoParameters+m_PoutMargin", typeof(double));
        m_TargetPout = (double)info.GetValue("PowerServoParameters+m_TargetPout", typeof(double));
        m_PowerServoHeadRoom = (double)info.GetValue("PowerServoParameters+m_PowerServoHeadRoom", typeof(double));
        m_AcprAvgNum = (int)info.GetValue("PowerServoParameters+m_AcprAvgNum", typeof(int));
        m_UseChanPwrForRef = (bool)info.GetValue("PowerServoParameters+m_UseChanPwrForRef", typeof(bool));
        m_MaxHarmNum = (ushort)info.GetValue("PowerServoParameters+m_MaxHarmNum", typeof(ushort));
        m_BasebandPowerMode = (BasebandPowerMode)info.GetValue("PowerServoParameters+m_BasebandPowerMode", typeof(BasebandPowerMode));
        m_UserDefinePower = (double)info.GetValue("PowerServoParameters+m_UserDefinePower", typeof(double));
        m_RFBlank = (double)info.GetValue("PowerServoParameters+m_RFBlank", typeof(double));
        m_IM3OptimizationSwitch = (bool)info.GetValue("PowerServoParameters+m_IM3OptimizationSwitch", typeof(bool));
        m_NoiseFigurePath = (bool)info.GetValue("PowerServoParameters+m_NoiseFigurePath", typeof(bool));
        m_PacketLicenseActives = (PacketLicenseActives)info.GetValue("PowerServoParameters+m_PacketLicenseActives", typeof(PacketLicenseActives));
        m_SlotIndex = (ushort)info.GetValue("PowerServoParameters+m_SlotIndex", typeof(ushort));
        // The key keeps the field's own spelling, m_DrectoryName. Data written under that key is
        // found only while both sides use that exact spelling.
        m_DrectoryName = (String)info.GetValue("PowerServoParameters+m_DrectoryName", typeof(String));
        m_FileName = (String)info.GetValue("PowerServoParameters+m_FileName", typeof(String));
        m_WaveformIdentifier = (String)info.GetValue("PowerServoParameters+m_WaveformIdentifier", typeof(String));
        m_VsgPeerToPeerPortRole = (PeerToPeerPortRoleEnum)info.GetValue("PowerServoParameters+m_VsgPeerToPeerPortRole", typeof(PeerToPeerPortRoleEnum));
        m_VsgPeerToPeerModulationType = (VsgModulationType)info.GetValue("PowerServoParameters+m_VsgPeerToPeerModulationType", typeof(VsgModulationType));
        m_VsgPeerToPeerSpace = (short)info.GetValue("PowerServoParameters+m_VsgPeerToPeerSpace", typeof(short));
        m_VsgPeerToPeerOffset = (long)info.GetValue("PowerServoParameters+m_VsgPeerToPeerOffset", typeof(long));
        m_VsgPeerToPeerVisaSessionID = (int)info.GetValue("PowerServoParameters+m_VsgPeerToPeerVisaSessionID", typeof(int));
        m_VsgPeerSpace = (short)info.GetValue("PowerServoParameters+m_VsgPeerSpace", typeof(short));
        m_VsgPeerOffset = (long)info.GetValue("PowerServoParameters+m_VsgPeerOffset", typeof(long));
        m_VsgPeerLength = (long)info.GetValue("PowerServoParameters+m_VsgPeerLength", typeof(long));
        m_VsgPeerToPeerTimeout = (int)info.GetValue("PowerServoParameters+m_VsgPeerToPeerTimeout", typeof(int));
        m_VsgPeerToPeerReferenceName = (String)info.GetValue("PowerServoParameters+m_VsgPeerToPeerReferenceName", typeof(String));
        m_VsgPeerToPeerDataFormat = (PeerToPeerDataFormatEnum)info.GetValue("PowerServoParameters+m_VsgPeerToPeerDataFormat", typeof(PeerToPeerDataFormatEnum));
        m_VsgPeerToPeerNumBytes = (long)info.GetValue("PowerServoParameters+m_VsgPeerToPeerNumBytes", typeof(long));
        m_VsgActivePeerToPeerPortIndex = (int)info.GetValue("PowerServoParameters+m_VsgActivePeerToPeerPortIndex", typeof(int));
        m_VsgPeerToPeerLength = (long)info.GetValue("PowerServoParameters+m_VsgPeerToPeerLength", typeof(long));
        m_VsaPeerToPeerPortRole = (PeerToPeerPortRoleEnum)info.GetValue("PowerServoParameters+m_VsaPeerToPeerPortRole", typeof(PeerToPeerPortRoleEnum));
        m_VsaPeerToPeerCaptureID = (int)info.GetValue("PowerServoParameters+m_VsaPeerToPeerCaptureID", typeof(int));
        m_VsaPeerToPeerStartSample = (int)info.GetValue("PowerServoParameters+m_VsaPeerToPeerStartSample", typeof(int));
        m_VsaPeerToPeerNumSamples = (int)info.GetValue("PowerServoParameters+m_VsaPeerToPeerNumSamples", typeof(int));
        m_VsaPeerToPeerSpace = (short)info.GetValue("PowerServoParameters+m_VsaPeerToPeerSpace", typeof(short));
        m_VsaPeerToPeerOffset = (long)info.GetValue("PowerServoParameters+m_VsaPeerToPeerOffset", typeof(long));
        m_VsaPeerToPeerVisaSessionID = (int)info.GetValue("PowerServoParameters+m_VsaPeerToPeerVisaSessionID", typeof(int));
        m_VsaPeerLength = (long)info.GetValue("PowerServoParameters+m_VsaPeerLength", typeof(long));
        m_VsaPeerToPeerTimeout = (int)info.GetValue("PowerServoParameters+m_VsaPeerToPeerTimeout", typeof(int));
        m_VsaActivePeerToPeerPortIndex = (int)info.GetValue("PowerServoParameters+m_VsaActivePeerToPeerPortIndex", typeof(int));
        m_VsaPeerToPeerLength = (long)info.GetValue("PowerServoParameters+m_VsaPeerToPeerLength", typeof(long));
        m_UsbAction = (UsbActionStatus)info.GetValue("PowerServoParameters+m_UsbAction", typeof(UsbActionStatus));
        m_UsbConnecttDevs = (String)info.GetValue("PowerServoParameters+m_UsbConnecttDevs", typeof(String));
        m_UsbDisConnectDevs = (String)info.GetValue("PowerServoParameters+m_UsbDisConnectDevs", typeof(String));
        m_MultiThreadEnable = (bool)info.GetValue("PowerServoParameters+m_MultiThreadEnable", typeof(bool));
        m_GeneratePulseArbSequenceAlign10MHz = (bool)info.GetValue("PowerServoParameters+m_GeneratePulseArbSequenceAlign10MHz", typeof(bool));
        m_SetGetValueKey = (String)info.GetValue("PowerServoParameters+m_SetGetValueKey", typeof(String));
        // This is the last key read. Any key that GetObjectData adds after m_SetValue needs a
        // matching read here.
        m_SetValue = (String)info.GetValue("PowerServoParameters+m_SetValue", typeof(String));
        // This field is not in the serialized data. It is set here so that PowerServoParams
        // returns the new instance, not null.
        m_PowerServoParams = this;
	}

	/// <summary>
	/// Serializes the object
	/// </summary>
	public new void GetObjectData(SerializationInfo info, 
		StreamingContext context)
	{
		// Because the class lists ISerializable again in its declaration, interface mapping binds
		// ISerializable.GetObjectData to this public method rather than the base one. That is why
		// the base class's data is added first, into the same SerializationInfo.
		base.GetObjectData(info, context);

        // Each key here is read back under the same name by the deserialization constructor.
        // Changing a key or removing a line here requires the same change there.
        info.AddValue ("PowerServoParameters+m_OperationMode", m_OperationMode);
        // Values are taken from the fields, not the virtual properties. The order of these
        // AddValue calls need not match the constructor's read order, because SerializationInfo
        // looks values up by key.
        info.AddValue ("PowerServoParameters+m_ActionMethod", m_ActionMethod);
        // A null string is added as null, and the constructor reads it back as null.
        info.AddValue ("PowerServoParameters+m_WaveformFilePath", m_WaveformFilePath);
        info.AddValue ("PowerServoParameters+m_WaveformId", m_WaveformId);
        info.AddValue ("PowerServoParameters+m_WaveformReferenceName", m_WaveformReferenceName);
        info.AddValue ("PowerServoParameters+m_LoadWaveformType", m_LoadWaveformType);
        info.AddValue ("PowerServoParameters+m_LengthToLoad", m_LengthToLoad);
        info.AddValue ("PowerServoParameters+m_StartOffset", m_StartOffset);
        info.AddValue ("PowerServoParameters+m_MinPower", m_MinPower);
        info.AddValue ("PowerServoParameters+m_MaxPower", m_MaxPower);
        info.AddValue ("PowerServoParameters+m_RampArbDuration", m_RampArbDuration);
        info.AddValue ("PowerServoParameters+m_RampArbSampleRate", m_RampArbSampleRate);
        info.AddValue ("PowerServoParameters+m_ArbRmsValue", m_ArbRmsValue);
        info.AddValue ("PowerServoParameters+m_ArbScaleFactor", m_ArbScaleFactor);
        info.AddValue ("PowerServoParameters+m_ArbSampleRate", m_ArbSampleRate);
        // Only the reference is added here. Deserialization builds a new array from the stored
        // elements, so the restored instance does not share this array.
        info.AddValue ("PowerServoParameters+m_ArbDoubles", m_ArbDoubles);
        info.AddValue ("PowerServoParameters+m_ArbFloats", m_ArbFloats);
        info.AddValue ("PowerServoParameters+m_ArbShorts", m_ArbShorts);
        info.AddValue ("PowerServoParameters+m_ArbRfBlankingMarker", m_ArbRfBlankingMarker);
        info.AddValue ("PowerServoParameters+m_ArbMarkers", m_ArbMarkers);
        info.AddValue ("PowerServoParameters+m_ArbPlayType", m_ArbPlayType);
        info.AddValue ("PowerServoParameters+m_ArbPlayDuration", m_ArbPlayDuration);
        info.AddValue ("PowerServoParameters+m_ArbPlayStartEvent", m_ArbPlayStartEvent);
        info.AddValue ("PowerServoParameters+m_LeadTime", m_LeadTime);
        info.AddValue ("PowerServoParameters+m_DutyCycle", m_DutyCycle);
        info.AddValue ("PowerServoParameters+m_GeneratePulseArbSequence", m_GeneratePulseArbSequence);
        info.AddValue ("PowerServoParameters+m_VsgCenterFreq", m_VsgCenterFreq);
        info.AddValue ("PowerServoParameters+m_VsgOffsetFreq", m_VsgOffsetFreq);
        info.AddValue ("PowerServoParameters+m_SignalOutput", m_SignalOutput);
        info.AddValue ("PowerServoParameters+m_OutputPower", m_OutputPower);
        info.AddValue ("PowerServoParameters+m_OutputEnable", m_OutputEnable);
        info.AddValue ("PowerServoParameters+m_OutputMaxLimit", m_OutputMaxLimit);
        info.AddValue ("PowerServoParameters+m_BasebandDelay", m_BasebandDelay);
        info.AddValue ("PowerServoParameters+m_BasebandGainBalance", m_BasebandGainBalance);
        info.AddValue ("PowerServoParameters+m_StartPlaybackOn10MHzClock", m_StartPlaybackOn10MHzClock);
        info.AddValue ("PowerServoParameters+m_ModulationEnable", m_ModulationEnable);
        info.AddValue ("PowerServoParameters+m_ArbStateEnable", m_ArbStateEnable);
        info.AddValue ("PowerServoParameters+m_VsgWorkOptimization", m_VsgWorkOptimization);
        info.AddValue ("PowerServoParameters+m_TriggerOutputs", m_TriggerOutputs);
        info.AddValue ("PowerServoParameters+m_VsgTriggerSource", m_VsgTriggerSource);
        info.AddValue ("PowerServoParameters+m_VsgTriggerDelay", m_VsgTriggerDelay);
        info.AddValue ("PowerServoParameters+m_VsgTriggerHoldoff", m_VsgTriggerHoldoff);
        info.AddValue ("PowerServoParameters+m_VsgTriggerTimeout", m_VsgTriggerTimeout);
        info.AddValue ("PowerServoParameters+m_VsgTriggerTimeoutMode", m_VsgTriggerTimeoutMode);
        info.AddValue ("PowerServoParameters+m_VsgTriggerLevel", m_VsgTriggerLevel);
        info.AddValue ("PowerServoParameters+m_VsgTriggerSlope", m_VsgTriggerSlope);
        info.AddValue ("PowerServoParameters+m_VsgTriggerEnabled", m_VsgTriggerEnabled);
        info.AddValue ("PowerServoParameters+m_VsgTriggerTermination", m_VsgTriggerTermination);
        info.AddValue ("PowerServoParameters+m_VsgTriggerInputMode", m_VsgTriggerInputMode);
        info.AddValue ("PowerServoParameters+m_VsgTriggerPulseWidth", m_VsgTriggerPulseWidth);
        info.AddValue ("PowerServoParameters+m_VsgTriggerGlitchMaskHigh", m_VsgTriggerGlitchMaskHigh);
        info.AddValue ("PowerServoParameters+m_VsgTriggerGlitchMaskLow", m_VsgTriggerGlitchMaskLow);
        info.AddValue ("PowerServoParameters+m_NextTriggerAction", m_NextTriggerAction);
        info.AddValue ("PowerServoParameters+m_PlaybackMode", m_PlaybackMode);
        info.AddValue ("PowerServoParameters+m_PlayCount", m_PlayCount);
        info.AddValue ("PowerServoParameters+m_ArbRestart", m_ArbRestart);
        info.AddValue ("PowerServoParameters+m_VsgTriggerRouteOutDestination", m_VsgTriggerRouteOutDestination);
        info.AddValue ("PowerServoParameters+m_VsaCenterFreq", m_VsaCenterFreq);
        info.AddValue ("PowerServoParameters+m_VsaOffsetFreq", m_VsaOffsetFreq);
        info.AddValue ("PowerServoParameters+m_SignalInput", m_SignalInput);
        info.AddValue ("PowerServoParameters+m_FrontEndSetup", m_FrontEndSetup);
        info.AddValue ("PowerServoParameters+m_MeasurementActives", m_MeasurementActives);
        info.AddValue ("PowerServoParameters+m_PowerServoAcquisitionInfo", m_PowerServoAcquisitionInfo);
        info.AddValue ("PowerServoParameters+m_ACPRAcquisitionInfo", m_ACPRAcquisitionInfo);
        info.AddValue ("PowerServoParameters+m_HarmonicAcquisitionInfo", m_HarmonicAcquisitionInfo);
        info.AddValue ("PowerServoParameters+m_IQAcquisitionInfo", m_IQAcquisitionInfo);
        info.AddValue ("PowerServoParameters+m_PowerAccumulationAcquisitionInfo", m_PowerAccumulationAcquisitionInfo);
        info.AddValue ("PowerServoParameters+m_PowerSpectrumAcquisitionInfo", m_PowerSpectrumAcquisitionInfo);
        info.AddValue ("PowerServoParameters+m_HwFftAcquisitionInfo", m_HwFftAcquisitionInfo);
        info.AddValue ("PowerServoParameters+m_VsaWorkOptimization", m_VsaWorkOptimization);
        info.AddValue ("PowerServoParameters+m_RestartSourcePlayOnArm", m_RestartSourcePlayOnArm);
        info.AddValue ("PowerServoParameters+m_IFFilterAutoMode", m_IFFilterAutoMode);
        info.AddValue ("PowerServoParameters+m_IFFilterType", m_IFFilterType);
        info.AddValue ("PowerServoParameters+m_TriggerSource", m_TriggerSource);
        info.AddValue ("PowerServoParameters+m_TriggerDelay", m_TriggerDelay);
        info.AddValue ("PowerServoParameters+m_TriggerHoldoff", m_TriggerHoldoff);
        info.AddValue ("PowerServoParameters+m_TriggerTimeout", m_TriggerTimeout);
        info.AddValue ("PowerServoParameters+m_TriggerTimeoutMode", m_TriggerTimeoutMode);
        info.AddValue ("PowerServoParameters+m_TriggerLevel", m_TriggerLevel);
        info.AddValue ("PowerServoParameters+m_TriggerSlope", m_TriggerSlope);
        info.AddValue ("PowerServoParameters+m_TriggerEnabled", m_TriggerEnabled);
        info.AddValue ("PowerServoParameters+m_TriggerTermination", m_TriggerTermination);
        info.AddValue ("PowerServoParameters+m_TriggerInputMode", m_TriggerInputMode);
        info.AddValue ("PowerServoParameters+m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh);
        info.AddValue ("PowerServoParameters+m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow);
        info.AddValue ("PowerServoParameters+m_TriggerRouteOutDestination", m_TriggerRouteOutDestination);
        info.AddValue ("PowerServoParameters+m_TriggerRouteInSource", m_TriggerRouteInSource);
        info.AddValue ("PowerServoParameters+m_PoutMargin", m_PoutMargin);
        info.AddValue ("PowerServoParameters+m_TargetPout", m_TargetPout);
        info.AddValue ("PowerServoParameters+m_PowerServoHeadRoom", m_PowerServoHeadRoom);
        info.AddValue ("PowerServoParameters+m_AcprAvgNum", m_AcprAvgNum);
        info.AddValue ("PowerServoParameters+m_UseChanPwrForRef", m_UseChanPwrForRef);
        info.AddValue ("PowerServoParameters+m_MaxHarmNum", m_MaxHarmNum);
        info.AddValue ("PowerServoParameters+m_BasebandPowerMode", m_BasebandPowerMode);
        info.AddValue ("PowerServoParameters+m_UserDefinePower", m_UserDefinePower);
        info.AddValue ("PowerServoParameters+m_RFBlank", m_RFBlank);
        info.AddValue ("PowerServoParameters+m_IM3OptimizationSwitch", m_IM3OptimizationSwitch);
        info.AddValue ("PowerServoParameters+m_NoiseFigurePath", m_NoiseFigurePath);
        info.AddValue ("PowerServoParameters+m_PacketLicenseActives", m_PacketLicenseActives);
        info.AddValue ("PowerServoParameters+m_SlotIndex", m_SlotIndex);
        // Uses the same key spelling as the constructor's read, m_DrectoryName. Both sides must
        // change together.
        info.AddValue ("PowerServoParameters+m_DrectoryName", m_DrectoryName);
        info.AddValue ("PowerServoParameters+m_FileName", m_FileName);
        info.AddValue ("PowerServoParameters+m_WaveformIdentifier", m_WaveformIdentifier);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerPortRole", m_VsgPeerToPeerPortRole);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerModulationType", m_VsgPeerToPeerModulationType);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerSpace", m_VsgPeerToPeerSpace);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerOffset", m_VsgPeerToPeerOffset);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerVisaSessionID", m_VsgPeerToPeerVisaSessionID);
        info.AddValue ("PowerServoParameters+m_VsgPeerSpace", m_VsgPeerSpace);
        info.AddValue ("PowerServoParameters+m_VsgPeerOffset", m_VsgPeerOffset);
        info.AddValue ("PowerServoParameters+m_VsgPeerLength", m_VsgPeerLength);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerTimeout", m_VsgPeerToPeerTimeout);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerReferenceName", m_VsgPeerToPeerReferenceName);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerDataFormat", m_VsgPeerToPeerDataFormat);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerNumBytes", m_VsgPeerToPeerNumBytes);
        info.AddValue ("PowerServoParameters+m_VsgActivePeerToPeerPortIndex", m_VsgActivePeerToPeerPortIndex);
        info.AddValue ("PowerServoParameters+m_VsgPeerToPeerLength", m_VsgPeerToPeerLength);
        info.AddValue ("PowerServoParameters+m_VsaPeerToPeerPortRole", m_VsaPeerToPeerPortRole);
        info.AddValue ("PowerServoParameters+m_VsaPeerToPeerCaptureID", m_VsaPeerToPeerCaptureID);
        info.AddValue ("PowerServoParameters+m_VsaPeerToPeerStartSample", m_VsaPeerToPeerStartSample);
        info.AddValue ("PowerServoParameters+m_VsaPeerToPeerNumSamples", m_VsaPeerToPeerNumSamples);
        info.AddValue ("PowerServoParameters+m_VsaPeerToPeerSpace", m_VsaPeerToPeerSpace);
        info.AddValue ("PowerServoParameters+m_VsaPeerToPeerOffset", m_VsaPeerToPeerOffset);
        info.AddValue ("PowerServoParameters+m_VsaPeerToPeerVisaSessionID", m_VsaPeerToPeerVisaSessionID);
        info.AddValue ("PowerServoParameters+m_VsaPeerLength", m_VsaPeerLength);
        info.AddValue ("PowerServoParameters+m_VsaPeerToPeerTimeout", m_VsaPeerToPeerTimeout);
        info.AddValue ("PowerServoParameters+m_VsaActivePeerToPeerPortIndex", m_VsaActivePeerToPeerPortIndex);
        info.AddValue ("PowerServoParameters+m_VsaPeerToPeerLength", m_VsaPeerToPeerLength);
        info.AddValue ("PowerServoParameters+m_UsbAction", m_UsbAction);
        info.AddValue ("PowerServoParameters+m_UsbConnecttDevs", m_UsbConnecttDevs);
        info.AddValue ("PowerServoParameters+m_UsbDisConnectDevs", m_UsbDisConnectDevs);
        info.AddValue ("PowerServoParameters+m_MultiThreadEnable", m_MultiThreadEnable);
        info.AddValue ("PowerServoParameters+m_GeneratePulseArbSequenceAlign10MHz", m_GeneratePulseArbSequenceAlign10MHz);
        info.AddValue ("PowerServoParameters+m_SetGetValueKey", m_SetGetValueKey);
        // AddValue throws SerializationException when a key is added twice. Each new key must
        // therefore be unique across this method and the base class's GetObjectData.
        info.AddValue ("PowerServoParameters+m_SetValue", m_SetValue);

	}

  }
}
