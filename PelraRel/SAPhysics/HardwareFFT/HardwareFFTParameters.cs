/*
 * Holds the settings for one hardware FFT acquisition as a flat set of values that callers read
 * and write through virtual properties. Each property only loads or stores its matching protected
 * field. No setter validates, clamps, converts or notifies, and no property reads another, so the
 * object enforces no rules between fields. Paired values such as a time and its point count are
 * stored independently and agree only if the caller sets both. The IQPairsParams-style members are
 * get-only, and their fields can be assigned only by this class or a subclass; serialization,
 * designer grouping and type conversion come from attributes rather than code.
 */
using System;
using System.ComponentModel;
using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.HardwareFFT
{
    [Serializable]
    [TypeConverter(typeof(HardwareFFTConverter))]
    public partial class HardwareFFTParameters : PhysicsParameters, IHardwareFFTParams15
	{
		/// <summary>
		/// Outside callers cannot replace this object through this type. The protected field behind
		/// it can be assigned only from this class or a subclass, and reads return null until
		/// something assigns it.
		/// </summary>
		public IIQPairsParams IQPairsParams
		{
			get
			{
				return m_IQPairsParams;
			}
		}

        #region IHardwareFFTParams Implementation

        /// <summary>
        /// Every property in this region is virtual, so a subclass can override a getter or setter
        /// to add checks or side effects; as written here, each only reads or writes its one
        /// backing field.
        /// </summary>
        public virtual  bool ADCDirect
        {
            get { return m_ADCDirect;  }
            // The setter stores the value immediately, with no validation and no change event, so
            // a later read returns exactly what was last written.
            set { m_ADCDirect = value;}
        }

        public virtual ADCDitherMode ADCDither
        {
            get { return m_ADCDither; }
            set { m_ADCDither = value; }
        }

        /// <summary>
        /// Kept apart from AcquisitionTime and from the 64-bit m_AcquisitionPoints64 field. Setting
        /// AcquisitionPoints = 4096 leaves both of those at their previous values, so callers that
        /// need them to agree must set each one.
        /// </summary>
        public virtual int AcquisitionPoints
        {
            get { return m_AcquisitionPoints ; }
            // Zero and negative counts are stored as given. The int type caps this property at
            // int.MaxValue, and only the long field further down can hold a larger count.
            set { m_AcquisitionPoints = value; }
        }
        
        /// <summary>
        /// Any double is accepted, including zero, negatives, NaN and infinities; nothing here
        /// converts between this time and AcquisitionPoints or SampleTime.
        /// </summary>
        public virtual double AcquisitionTime
        {
            get {return m_AcquisitionTime; }
            set {m_AcquisitionTime = value;}
        }

        /// <summary>
        /// Stored without regard to ElecAttenuation or MechAttenuation; turning it on does not
        /// change either stored attenuation value.
        /// </summary>
        public virtual bool AutoAttenuator
        {
            get { return m_AutoAttenuator; }
            set { m_AutoAttenuator = value; }
        }

        /// <summary>
        /// There is no range check: a negative or NaN frequency is stored and returned unchanged,
        /// so any limits must be enforced by the caller or by an override.
        /// </summary>
        public virtual double CenterFrequency
        {
            get { return m_CenterFrequency; }
            set { m_CenterFrequency = value; }
        }

        /// <summary>
        /// The type is written with its full namespace so the compiler resolves it to the IQPairs
        /// DataFormat, even if another imported namespace declares a type with the same name.
        /// </summary>
        public virtual PelraRel.SAPhysics.IQPairs.DataFormat DataFormat
        {
            get { return m_DataFormat; }
            set { m_DataFormat = value; }
        }

        /// <summary>
        /// Category only tells a PropertyGrid or similar designer to group the three DataSource
        /// members together; it changes neither storage nor serialization.
        /// </summary>
        [Category("DataSource")]
        public virtual String DataSourceLocation
        {
            // Returns the stored string reference, which is null if null was written or nothing
            // has assigned the field.
            get { return m_DataSourceLocation; }
            set { m_DataSourceLocation = value; }
        }

        [Category("DataSource")]
        public virtual DataSource.LocationType DataSourceLocationType
        {
            get { return m_DataSourceLocationType; }
            set { m_DataSourceLocationType = value; }
        }


        [Category("DataSource")]
        public virtual DataSource.SimulationType DataSourceSimulationType
        {
            get { return m_DataSourceSimulationType; }
            set { m_DataSourceSimulationType = value; }
        }


        public virtual bool DCCoupled
        {
            get { return m_DCCoupled; }
            set { m_DCCoupled = value;}
        }

        /// <summary>
        /// ElecAttBypass and ElecAttenuation are independent. Setting ElecAttBypass = true while
        /// ElecAttenuation holds 10 leaves it at 10, and a later read still returns 10.
        /// </summary>
        public virtual bool ElecAttBypass
        {
            get { return m_ElecAttBypass; }
            set { m_ElecAttBypass = value;}
        }

        public virtual double ElecAttenuation
        {
            get { return m_ElecAttenuation; }
            set { m_ElecAttenuation = value; }
        }

        /// <summary>
        /// Stored as written; nothing here adds it to, or subtracts it from, the electronic or
        /// mechanical attenuation values.
        /// </summary>
        public virtual double ExternalAtten
        {
            get { return m_ExternalAtten; }
            set { m_ExternalAtten = value; }
        }

        public virtual RBWType FilterShape
        {
            get { return m_FilterShape; }
            set { m_FilterShape = value;}
        }

        /// <summary>
        /// FrameTrigOffsetOnce, FrameTriggerPeriod and FrameTriggerSync are three separate stores.
        /// An offset larger than the period, such as 2 against 1, is accepted without complaint.
        /// </summary>
        public virtual double FrameTrigOffsetOnce
        {
            get { return m_FrameTrigOffsetOnce; }
            set { m_FrameTrigOffsetOnce = value; }
        }
        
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

        /// <summary>
        /// IFBW and PreFilterBW are separate doubles, and no property compares or limits one
        /// against the other.
        /// </summary>
        public virtual double IFBW
        {
            get { return m_IFBW; }
            set { m_IFBW = value; }
        }

        public virtual bool IFMixACPFilter
        {
            get { return m_IFMixACPFilter; }
            set { m_IFMixACPFilter = value;}
        }

        public virtual bool IFWideMax
        {
            get { return m_IFWideMax; }
            set { m_IFWideMax = value;}
        }

        /// <summary>
        /// IFGain is a double, while the m_IFGainOffset field further down is an int; this code
        /// never combines the two.
        /// </summary>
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

        /// <summary>
        /// LOMode and the m_LoDithering field are separate settings, so changing one leaves the
        /// other as it was.
        /// </summary>
        public virtual LOMode LOMode
        {
            get { return m_LOMode; }
            set { m_LOMode = value; }
        }

        /// <summary>
        /// Keeps its value even while MechanicalAttenuatorBypass or AutoAttenuator is true; writing
        /// those flags does not clear or override it.
        /// </summary>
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

        /// <summary>
        /// Fully qualified like DataFormat so the IQPairs PreFilterEnable type is chosen. The
        /// enable state and PreFilterBW are stored independently.
        /// </summary>
        public virtual PelraRel.SAPhysics.IQPairs.PreFilterEnable PreFilterEnable
        {
            get { return m_PreFilterEnable; }
            set { m_PreFilterEnable = value; }

        }

        public virtual  PreAmpMode PreAmpMode
        {
            get { return m_PreAmpMode ; }
            set { m_PreAmpMode = value; }
        }

        /// <summary>
        /// PreSelectorOffset keeps its value whether UsePreSelector is true or false.
        /// </summary>
        public virtual double PreSelectorOffset
        {
            get { return m_PreSelectorOffset; }
            set { m_PreSelectorOffset = value; }
        }

        public virtual OffLowMedHigh RecycleData
        {
            get { return m_RecycleData ; }
            set { m_RecycleData = value; }
        }

        public virtual double RFGain
        {
            get { return m_RFGain; }
            set { m_RFGain = value; }
        }

        /// <summary>
        /// SampleTime is not tied to AcquisitionTime. Setting SampleTime = 1e-8 with
        /// AcquisitionPoints = 1000 does not make AcquisitionTime 1e-5; that product exists only if
        /// the caller stores it.
        /// </summary>
        public virtual double SampleTime
        {
            get { return m_SampleTime; }
            set { m_SampleTime = value; }
        }

        public virtual SignalInput SignalInput
        {
            get { return m_SignalInput ; }
            set { m_SignalInput = value; }
        }

        public virtual OnOff TimeCorrections
        {
            get { return m_TimeCorrections; }
            set { m_TimeCorrections = value;}
        }

        /// <summary>
        /// TriggerDelay (a double) and TriggerDelayPoints (an int) are stored apart. Writing
        /// TriggerDelay = 1e-6 leaves TriggerDelayPoints unchanged, so the caller must keep both
        /// consistent.
        /// </summary>
        public virtual double TriggerDelay
        {
            get { return m_TriggerDelay; }
            set { m_TriggerDelay = value; }
        }

        public virtual int TriggerDelayPoints
        {
            get { return m_TriggerDelayPoints; }
            set { m_TriggerDelayPoints = value;}
        }

        /// <summary>
        /// This code does not order the high and low glitch-mask values: TriggerGlitchMaskHigh = 1
        /// with TriggerGlitchMaskLow = 5 is stored as given.
        /// </summary>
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

        /// <summary>
        /// Hold-off, level and timeout accept any double, including negatives and NaN, and no
        /// default is applied on write.
        /// </summary>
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
            set { m_TriggerTimeout = value;}
        }

        /// <summary>
        /// Trigger outputs 1 and 2 use the same TriggerOutType and TriggerOutPolarity types but
        /// separate fields, so configuring output 1 never changes output 2. The fields for outputs
        /// 3 and 4 and the PXI output follow the same pattern.
        /// </summary>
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


        public virtual bool UsePreSelector
        {
            get { return m_UsePreSelector; }
            set { m_UsePreSelector = value;}
        }

        /// <summary>
        /// The count is stored whatever VideoDecimationMode holds, and the mode setter neither
        /// resets nor recomputes it.
        /// </summary>
        public virtual int VideoDecimation
        {
            get { return m_VideoDecimation; }
            set { m_VideoDecimation = value;}
        }

        public virtual AutoManual VideoDecimationMode
        {
            get { return m_VideoDecimationMode; }
            set { m_VideoDecimationMode = value;}
        }

        /// <summary>
        /// ExternalReferenceFrequency keeps its value whichever FrequencyReferenceSource is
        /// selected, and neither setter reads the other.
        /// </summary>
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

        /// <summary>
        /// The block-bodied setter behaves exactly like the one-line setters: it only assigns the
        /// field.
        /// </summary>
        public virtual bool IQAccuracyMode
        {
            get { return m_IQAccuracyMode; }
            set
            {
                m_IQAccuracyMode = value;
            }
        }

        /// <summary>
        /// Follows the same get-only pattern as IQPairsParams. Each numbered IQPairsParams property
        /// returns its own field, and none reads another.
        /// </summary>
        public IIQPairsParams1 IQPairsParams1
        {
            get
            {
                return m_IQPairsParams1;
            }
        }

        /// <summary>
        /// These two frame-trigger-sync glitch masks are separate from TriggerGlitchMaskHigh and
        /// TriggerGlitchMaskLow. Like those, they are not checked against each other.
        /// </summary>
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
            get
            {
                return m_IQPairsParams2;
            }
        }

        /// <summary>
        /// The getter returns the stored array itself, and the setter keeps the caller's array
        /// without copying it. Editing an element through either reference therefore changes this
        /// object's configuration; null is accepted.
        /// </summary>
        public virtual HWAccListIQInfo[] HWAccListIQConfig
        {
            get { return m_HWAccListIQConfig; }
            set { m_HWAccListIQConfig = value;}
        }

        /// <summary>
        /// GateHoldOffMode and GateHoldOff are independent stores, as are GateRecoveryMode and
        /// GateRecovery; the mode setters do not clear or recompute the paired value.
        /// </summary>
        public virtual GateHoldOffMode GateHoldOffMode
        {
            get { return m_GateHoldOffMode; }
            set { m_GateHoldOffMode = value;}
        }

        public virtual double GateHoldOff
        {
            get { return m_GateHoldOff; }
            set { m_GateHoldOff = value; }
        }

        public virtual GateRecoveryMode GateRecoveryMode
        {
            get { return m_GateRecoveryMode; }
            set { m_GateRecoveryMode = value;}
        }

        public virtual double GateRecovery
        {
            get { return m_GateRecovery; }
            set { m_GateRecovery = value; }
        }

        /// <summary>
        /// GateDelay, GateDuration and GateLevel accept any double, so a zero or negative duration
        /// is stored as given.
        /// </summary>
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

        /// <summary>
        /// Gate method, slope, source and type are four separate enum values, and this code sets no
        /// rule between them.
        /// </summary>
        public virtual GateMethod GateMethod
        {
            get { return m_GateMethod  ; }
            set { m_GateMethod = value; }
        }

        public virtual GateSlope GateSlope
        {
            get {return m_GateSlope  ;}
            set {m_GateSlope = value;}
        }

        public virtual GateSource GateSource
        {
            get { return m_GateSource ; }
            set { m_GateSource = value; }
        }

        public virtual GateType GateType
        {
            get { return m_GateType ; }
            set { m_GateType = value; }
        }

        public IIQPairsParams3 IQPairsParams3
        {
            get { return m_IQPairsParams3; }
        }

        /// <summary>
        /// The channel-filter settings are all independent: bandwidth, alpha and delay are not
        /// derived from the taps or from one another.
        /// </summary>
        public virtual double ChannelFilterAlpha
        {
            get { return m_ChannelFilterAlpha; }
            set { m_ChannelFilterAlpha = value;}
        }

        public virtual double ChannelFilterBandwidth
        {
            get { return m_ChannelFilterBandwidth; }
            set { m_ChannelFilterBandwidth = value; }
        }

        public virtual double ChannelFilterDelay
        {
            get { return m_ChannelFilterDelay; }
            set { m_ChannelFilterDelay = value;}
        }

        /// <summary>
        /// Not tied to the length of ChannelFilterTaps. After ChannelFilterTaps = new double[5],
        /// ChannelFilterTapCount still returns its old value, such as 0, until it is set too.
        /// </summary>
        public virtual int ChannelFilterTapCount 
        {
            get { return m_ChannelFilterTapCount ; }
            set { m_ChannelFilterTapCount = value; }
        }

        public virtual ChannelFilterShapeEnum ChannelFilterShape
        {
            get { return m_ChannelFilterShape ; }
            set { m_ChannelFilterShape = value; }
        }

        /// <summary>
        /// Returns and stores the array reference itself. Filling the returned array changes this
        /// object's taps, and a caller that keeps its array after setting it shares that array with
        /// this object.
        /// </summary>
        public virtual double[] ChannelFilterTaps
        {
            get { return m_ChannelFilterTaps; }
            set { m_ChannelFilterTaps = value; }
        }

        /// <summary>
        /// A plain flag; setting it changes neither FrameTriggerSync nor any frame-trigger timing
        /// value.
        /// </summary>
        public virtual bool ForceFrameTrigSync
        {
            get { return m_ForceFrameTrigSync; }
            set { m_ForceFrameTrigSync = value;}
        }

        public IIQPairsParams4 IQPairsParams4
        {
            get { return m_IQPairsParams4; }
        }

        /// <summary>
        /// Guid is a value type, so this property can never be null, and each read returns a copy
        /// of the stored value.
        /// </summary>
        public virtual Guid ResourceHandle
        {
            get { return m_ResourceHandle; }
            set { m_ResourceHandle = value; }
        }

        /// <summary>
        /// Category groups AuxIFOutType and ArbIFOutFreq under one heading in a designer.
        /// ArbIFOutFreq is kept whichever AuxIFOutType is set.
        /// </summary>
        [Category("Aux IF Out")]
        public virtual AuxIFOutType AuxIFOutType
        {
            get { return m_AuxIFOutType; }
            set { m_AuxIFOutType = value; }
        }

        [Category("Aux IF Out")]
        public virtual double ArbIFOutFreq
        {
            get { return m_ArbIFOutFreq; }
            set { m_ArbIFOutFreq = value;}
        }

        public virtual bool SetupOnly
        {
            get { return m_SetupOnly; }
            set { m_SetupOnly = value;} 
        }

        public virtual bool EnableAuxTriggerDelay
        {
            get { return m_EnableAuxTriggerDelay; }
            set { m_EnableAuxTriggerDelay = value;}
        }

        public IIQPairsParams5 IQPairsParams5
        {
            get { return m_IQPairsParams5; }
        }

        public virtual ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get { return m_ExternalReferenceLockBWType  ; }
            set { m_ExternalReferenceLockBWType = value; }
        }

        public virtual  bool LowBandSwitchBypass
        {
            get { return m_LowBandSwitchBypass ; }
            set { m_LowBandSwitchBypass = value; }
        }

        public  virtual bool MechanicalAttenuatorBypass
        {
            get { return m_MechanicalAttenuatorBypass  ; }
            set { m_MechanicalAttenuatorBypass = value; }
        }

        /// <summary>
        /// The three DeepCapture members are grouped only for designers. CaptureID, CaptureName and
        /// DeepCapture are stored independently, and CaptureName may be null.
        /// </summary>
        [Category("DeepCapture")]
        public  virtual Guid CaptureID
        {
            get { return m_CaptureID ; }
            set { m_CaptureID = value; }
        }

        [Category("DeepCapture")]
        public  virtual String CaptureName
        {
            get { return m_CaptureName  ; }
            set { m_CaptureName = value; }
        }

        [Category("DeepCapture")]
        public  virtual bool DeepCapture
        {
            get { return m_DeepCapture ; }
            set { m_DeepCapture = value; }
        }

        public  virtual bool ArbitrarySampleRate
        {
            get { return m_ArbitrarySampleRate  ; }
            set { m_ArbitrarySampleRate = value; }
        }

        /// <summary>
        /// RelativeWBBurstTriggerPeakHoldTime keeps its value whether RelativeWBBurstTrigger is on
        /// or off.
        /// </summary>
        public  virtual bool RelativeWBBurstTrigger
        {
            get { return m_RelativeWBBurstTrigger ; }
            set { m_RelativeWBBurstTrigger = value; }
        }

        public  virtual double RelativeWBBurstTriggerPeakHoldTime
        {
            get { return m_RelativeWBBurstTriggerPeakHoldTime; }
            set { m_RelativeWBBurstTriggerPeakHoldTime = value;}
        }

        public  virtual bool YtfLowNoise
        {
            get { return m_YtfLowNoise ; }
            set { m_YtfLowNoise = value; }
        }
        #endregion

        /// <summary>
        /// No field has an initializer, so unless a constructor assigns it, each starts at its
        /// type's default: 0, false, null or the enum value 0. Because of the Serializable
        /// attribute, runtime serialization includes every instance field by name, so renaming or
        /// retyping a field changes the serialized form and can stop previously saved objects from
        /// loading.
        /// </summary>
        protected IIQPairsParams m_IQPairsParams;
        /// <summary>
        /// These fields are protected, so a subclass can write them directly, which skips any
        /// checks an overridden setter might add.
        /// </summary>
        protected bool m_ADCDirect; 
        protected ADCDitherMode m_ADCDither; 
        protected int m_AcquisitionPoints; 
        protected double m_AcquisitionTime; 
        protected bool m_AutoAttenuator;
        protected double m_CenterFrequency;
        protected PelraRel.SAPhysics.IQPairs.DataFormat m_DataFormat;
        protected String m_DataSourceLocation;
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
        protected PelraRel.SAPhysics.IQPairs.PreFilterEnable m_PreFilterEnable;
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
        protected IIQPairsParams1 m_IQPairsParams1;
        protected double m_FrameTrigSyncGlitchMaskHigh;
        protected double m_FrameTrigSyncGlitchMaskLow;
        protected IIQPairsParams2 m_IQPairsParams2;
        /// <summary>
        /// Holds the same array reference that HWAccListIQConfig hands out, so it reflects any
        /// element edits made by callers.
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
        protected IIQPairsParams3 m_IQPairsParams3;
        protected double m_ChannelFilterAlpha; 
        protected double m_ChannelFilterBandwidth; 
        protected double m_ChannelFilterDelay; 
        protected int m_ChannelFilterTapCount;
        protected ChannelFilterShapeEnum m_ChannelFilterShape;
        /// <summary>
        /// Shares its array with callers of ChannelFilterTaps; the array's length and
        /// m_ChannelFilterTapCount are separate values.
        /// </summary>
        protected double[] m_ChannelFilterTaps; 
        protected bool m_ForceFrameTrigSync; 
        protected IIQPairsParams4 m_IQPairsParams4;
        protected Guid m_ResourceHandle; 
        protected AuxIFOutType m_AuxIFOutType;
        protected double m_ArbIFOutFreq;
        protected bool m_SetupOnly;
        protected bool m_EnableAuxTriggerDelay; 
        protected IIQPairsParams5 m_IQPairsParams5;
        protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType;
        protected bool	m_LowBandSwitchBypass;
        protected bool	m_MechanicalAttenuatorBypass;
        protected Guid	m_CaptureID;
        protected String	m_CaptureName;
        protected bool	m_DeepCapture;
        protected bool	m_ArbitrarySampleRate;
        protected bool	m_RelativeWBBurstTrigger;
        protected double	m_RelativeWBBurstTriggerPeakHoldTime;
        protected bool	m_YtfLowNoise;
        protected AccumulationModeEnum	m_AccumulationMode;
        /// <summary>
        /// The accumulation count and period are ints and the mode is an enum; this code enforces
        /// no relation among the three.
        /// </summary>
        protected int	m_AccumulationCount;
        protected int	m_AccumulationPeriod;
        protected CaptureBitPackingEnum	m_CaptureBitPacking;
        protected IIQPairsParams6 m_IQPairsParams6;
        protected DataMarshallingObject	m_DataMarshallingObject;
        protected IIQPairsParams7 m_IQPairsParams7;
        protected FeldsparHardbopControl	m_HardbopControl;
        protected double m_GateGlitchMaskHigh;
        protected double m_GateGlitchMaskLow;
        protected IIQPairsParams8 m_IQPairsParams8;
        protected bool	m_UseRFPreselector;
        protected RFPresel_BandLockEnum	m_RFPresel_BandLock;
        protected RFPresel_CalPathEnum	m_RFPresel_CalPath;
        protected double m_RFPresel_FilterTuningFrequency; 
        protected double m_RFPresel_DDSFrequency;
        protected IIQPairsParams9 m_IQPairsParams9;
        protected MixerSetup	m_MixerSetup;
        protected IIQPairsParams10 m_IQPairsParams10;
        protected bool	m_UseExternalSwitchBox;
        protected ExternalSignalInput	m_ExternalRxInSwitch;
        protected bool	m_ExternalRxPreampOn;
        protected IIQPairsParams11 m_IQPairsParams11;
        /// <summary>
        /// An array field that may be null; it holds a reference to an array rather than a private
        /// copy.
        /// </summary>
        protected string[]	m_ExtAmpCorIDs;
        protected bool	m_ExtendIfFlatness;
        protected IIQPairsParams12 m_IQPairsParams12;
        protected SyncConfig	m_SyncRoute;
        protected IIQPairsParams13 m_IQPairsParams13;
        protected FrequencyMaskTriggerSetup	m_FrequencyMaskTriggerSetup;
        protected IIQPairsParams14 m_IQPairsParams14;
        protected double	m_VarPreampGain;
        protected double	m_FeElectAttenuation;
        /// <summary>
        /// The automatic front-end gain flag and m_AutoFeGain are separate fields, as are
        /// m_VarPreampGain and m_FeElectAttenuation; none is computed from another here.
        /// </summary>
        protected bool	m_AutoFeGainMode;
        protected double	m_AutoFeGain;
        protected IIQPairsParams15 m_IQPairsParams15;
        protected ExternalSwitchBoxPreampLevel	m_ExternalRxPreampLevel;
        protected bool	m_CustomUserPortEnabled;
        protected int	m_IOBCustomOutput;
        protected bool	m_DiagnosticMode;
        protected LISNTransceiverMode	m_Transceiver1Mode;
        /// <summary>
        /// Each numbered transceiver and user-port field has its own storage, so settings for 1 and
        /// 2 never overwrite each other.
        /// </summary>
        protected LISNTransceiverMode	m_Transceiver2Mode;
        protected LISNUserPortDirection	m_UserPort1Direction;
        protected LISNUserPortDirection	m_UserPort2Direction;
        protected LISNType	m_LISNType;
        protected UserPortLine	m_UserPortLine;
        protected LISNPEarth	m_ProtectiveEarthMode;
        protected bool	m_HighPassFilterMode;
        protected IFrontEndSetup	m_FrontEndSetup;
        protected SignalPathOptimizationMode	m_SignalPathOptimization;
        protected IIQPairsParams16 m_IQPairsParams16;
        protected TriggerOutType	m_Trigger3Output;
        protected TriggerOutPolarity	m_Trigger3OutputPolarity;
        protected TriggerOutType	m_Trigger4Output;
        protected TriggerOutPolarity	m_Trigger4OutputPolarity;
        /// <summary>
        /// An int array reference that may be null; its element values are not checked here.
        /// </summary>
        protected int[]	m_SyncRouteConnectedModules;
        protected TriggerTimeQualificationCriteria	m_TriggerTimeQualificationCriterion;
        protected double	m_TriggerTimeQualifyDuration1;
        protected double	m_TriggerTimeQualifyDuration2;
        protected ChannelFilterTapMode	m_ChannelFilterMode;
        protected IIQPairsParams17 m_IQPairsParams17;
        protected int	m_IFGainOffset;
        protected int	m_PxiTriggerOutputIndex;
        protected TriggerOutType	m_PxiTriggerOutput;
        protected TriggerOutPolarity	m_PxiTriggerOutputPolarity;
        protected IIQPairsParams18 m_IQPairsParams18;
        protected bool	m_SegmentedCapture;
        /// <summary>
        /// The pre-trigger, post-trigger and length settings each appear twice, as a double and as
        /// an int point count. Because the pairs are separate fields, m_SegmentLength and
        /// m_SegmentLengthPoints, for example, can disagree unless both are written.
        /// </summary>
        protected int	m_SegmentCount;
        protected double	m_SegmentPreTrigger;
        protected int	m_SegmentPreTriggerPoints;
        protected double	m_SegmentPostTrigger;
        protected int	m_SegmentPostTriggerPoints;
        protected bool	m_FixedSegmentLength;
        protected bool	m_FastSegmentRearm;
        /// <summary>
        /// The segment trigger source, level and slope, and the later hysteresis, are fields of
        /// their own, separate from the TriggerSource, TriggerLevel and TriggerSlope fields above.
        /// </summary>
        protected TriggerSource	m_SegmentTrigger;
        protected double	m_SegmentTriggerLevel;
        protected TriggerSlope	m_SegmentTriggerSlope;
        protected double	m_SegmentLength;
        protected int	m_SegmentLengthPoints;
        protected ImageProtectMode	m_ImageProtect;
        protected double	m_SecondInputAttenuation;
        protected IIQPairsParams19 m_IQPairsParams19;
        protected SyncRouteGroup	m_SyncRouteGroup;
        protected IIQPairsParams20 m_IQPairsParams20;
        protected bool	m_LoDithering;
        protected IIQPairsParams21 m_IQPairsParams21;
        protected ImageShiftFrequency	m_ImageShiftType;
        protected IIQPairsParams22 m_IQPairsParams22;
        protected double	m_ImageShiftCustom;
        protected double	m_SegmentTimeout;
        protected IIQPairsParams23 m_IQPairsParams23;
        protected SoftwareFirFilterType	m_SoftwareFilterSelect;
        protected TRPortPathSelection	m_TRPortPathSelect;
        protected bool	m_DodgeSpurs;
        protected double	m_SegmentTriggerHysteresis;
        protected IIQPairsParams24 m_IQPairsParams24;
        protected RFPresel_Filter_Selection	m_RFPresel_Filter_Selection;
        protected IIQPairsParams25 m_IQPairsParams25;
        /// <summary>
        /// A long count that can exceed int.MaxValue. It is separate from m_AcquisitionPoints, so a
        /// value written to one is not copied to the other.
        /// </summary>
        protected long	m_AcquisitionPoints64;
        protected IIQPairsParams26 m_IQPairsParams26;
        protected bool	m_UsePortInSharedMemoryMap;
        protected IIQPairsParams27 m_IQPairsParams27;
        /// <summary>
        /// An array of Guid values. The array reference can be null, although each element, being a
        /// Guid, cannot.
        /// </summary>
        protected Guid[] m_ExternalCombCalibrationCorrections;
        /// <summary>
        /// Typed as the same interface this class implements, so it can hold any implementation of
        /// that interface, including another HardwareFFTParameters instance.
        /// </summary>
        protected IHardwareFFTParams15 m_HardwareFFTParams15;
	}
}
