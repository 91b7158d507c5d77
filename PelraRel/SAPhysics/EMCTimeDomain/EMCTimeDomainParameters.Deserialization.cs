/*
 * Rebuilds an EMCTimeDomainParameters object from a SerializationInfo through its ISerializable
 * constructor. The base PhysicsParameters state is restored first. Next comes a core set of fields
 * read with no error handling, so if any of them is missing the whole constructor throws. The rest
 * is a chain of independent try/catch groups, each reading a batch of further fields. A group that
 * reads completely points its marker field (m_IQPairsParamsN or m_EMCTimeDomainParamsN) at this; a
 * group that throws sets its marker to null and falls back to fixed defaults, and later groups
 * still run.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.ExternalMixing ;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Class that contains all of the signal analysis specific parameters.
    /// </summary>
	public partial class EMCTimeDomainParameters: PhysicsParameters, IEMCTimeDomainParams9,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
        IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
        IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
        IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
        IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
        IIQPairsParams2, IIQPairsParams1, IIQPairsParams, IEMCTimeDomainParams4, IEMCTimeDomainParams1,
        ISerializable
	{
        #region Serialization

        /// <summary>
        /// Serialization Section
        /// </summary>
        public EMCTimeDomainParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Every key is the literal "EMCTimeDomainParameters+" followed by the field name.
            // SerializationInfo finds values by exact name, so a renamed key that no longer
            // matches what was stored makes these unguarded reads throw SerializationException and
            // aborts deserialization of the whole object.
            m_ADCDirect = info.GetBoolean("EMCTimeDomainParameters+m_ADCDirect");
            // Enum fields are read with GetValue plus the enum type and then cast, while primitive
            // fields use typed getters such as GetBoolean, GetInt32 and GetDouble; both forms
            // throw when the key is absent.
            m_ADCDither = (ADCDitherMode)info.GetValue("EMCTimeDomainParameters+m_ADCDither", typeof(ADCDitherMode));
            // m_AcquisitionPoints and m_AcquisitionTime are each taken as stored; neither is
            // recomputed from the other or from m_SampleTime in this constructor.
            m_AcquisitionPoints = info.GetInt32("EMCTimeDomainParameters+m_AcquisitionPoints");
            m_AcquisitionTime = info.GetDouble("EMCTimeDomainParameters+m_AcquisitionTime");
            m_AutoAttenuator = info.GetBoolean("EMCTimeDomainParameters+m_AutoAttenuator");
            m_CenterFrequency = info.GetDouble("EMCTimeDomainParameters+m_CenterFrequency");
            m_DataFormat = (DataFormat)info.GetValue("EMCTimeDomainParameters+m_DataFormat", typeof(DataFormat));
            // GetString returns null when a null string was stored, so m_DataSourceLocation can be
            // null after this read.
            m_DataSourceLocation = info.GetString("EMCTimeDomainParameters+m_DataSourceLocation");
            m_DataSourceLocationType = (DataSource.LocationType)info.GetValue("EMCTimeDomainParameters+m_DataSourceLocationType", typeof(DataSource.LocationType));
            m_DataSourceSimulationType = (DataSource.SimulationType)info.GetValue("EMCTimeDomainParameters+m_DataSourceSimulationType", typeof(DataSource.SimulationType));
            m_DCCoupled = info.GetBoolean("EMCTimeDomainParameters+m_DCCoupled");
            m_ElecAttBypass = info.GetBoolean("EMCTimeDomainParameters+m_ElecAttBypass");
            m_ElecAttenuation = info.GetDouble("EMCTimeDomainParameters+m_ElecAttenuation");
            m_ExternalAtten = info.GetDouble("EMCTimeDomainParameters+m_ExternalAtten");
            m_FilterShape = (RBWType)info.GetValue("EMCTimeDomainParameters+m_FilterShape", typeof(RBWType));
            m_FrameTrigOffsetOnce = info.GetDouble("EMCTimeDomainParameters+m_FrameTrigOffsetOnce");
            m_FrameTriggerPeriod = info.GetDouble("EMCTimeDomainParameters+m_FrameTriggerPeriod");
            m_FrameTriggerSync = (PeriodTrigSyncSource)info.GetValue("EMCTimeDomainParameters+m_FrameTriggerSync", typeof(PeriodTrigSyncSource));
            m_IFBW = info.GetDouble("EMCTimeDomainParameters+m_IFBW");
            m_IFMixACPFilter = info.GetBoolean("EMCTimeDomainParameters+m_IFMixACPFilter");
            m_IFWideMax = info.GetBoolean("EMCTimeDomainParameters+m_IFWideMax");
            m_IFGain = info.GetDouble("EMCTimeDomainParameters+m_IFGain");
            m_IFType = (IFTypes)info.GetValue("EMCTimeDomainParameters+m_IFType", typeof(IFTypes));
            m_LOMode = (LOMode)info.GetValue("EMCTimeDomainParameters+m_LOMode", typeof(LOMode));
            m_MechAttenuation = info.GetDouble("EMCTimeDomainParameters+m_MechAttenuation");
            m_PreFilterBW = info.GetDouble("EMCTimeDomainParameters+m_PreFilterBW");
            m_PreFilterEnable = (PreFilterEnable)info.GetValue("EMCTimeDomainParameters+m_PreFilterEnable", typeof(PreFilterEnable));
            m_PreAmpMode = (PreAmpMode)info.GetValue("EMCTimeDomainParameters+m_PreAmpMode", typeof(PreAmpMode));
            m_PreSelectorOffset = info.GetDouble("EMCTimeDomainParameters+m_PreSelectorOffset");
            m_RecycleData = (OffLowMedHigh)info.GetValue("EMCTimeDomainParameters+m_RecycleData", typeof(OffLowMedHigh));
            m_RFGain = info.GetDouble("EMCTimeDomainParameters+m_RFGain");
            m_SampleTime = info.GetDouble("EMCTimeDomainParameters+m_SampleTime");
            m_SignalInput = (SignalInput)info.GetValue("EMCTimeDomainParameters+m_SignalInput", typeof(SignalInput));
            m_TimeCorrections = (OnOff)info.GetValue("EMCTimeDomainParameters+m_TimeCorrections", typeof(OnOff));
            // m_TriggerDelay and m_TriggerDelayPoints are read as two separate stored values; no
            // conversion between time and points happens here.
            m_TriggerDelay = info.GetDouble("EMCTimeDomainParameters+m_TriggerDelay");
            m_TriggerDelayPoints = info.GetInt32("EMCTimeDomainParameters+m_TriggerDelayPoints");
            m_TriggerGlitchMaskHigh = info.GetDouble("EMCTimeDomainParameters+m_TriggerGlitchMaskHigh");
            m_TriggerGlitchMaskLow = info.GetDouble("EMCTimeDomainParameters+m_TriggerGlitchMaskLow");
            m_TriggerHoldoff = info.GetDouble("EMCTimeDomainParameters+m_TriggerHoldoff");
            m_TriggerLevel = info.GetDouble("EMCTimeDomainParameters+m_TriggerLevel");
            m_TriggerSlope = (TriggerSlope)info.GetValue("EMCTimeDomainParameters+m_TriggerSlope", typeof(TriggerSlope));
            m_TriggerSource = (TriggerSource)info.GetValue("EMCTimeDomainParameters+m_TriggerSource", typeof(TriggerSource));
            m_TriggerTimeout = info.GetDouble("EMCTimeDomainParameters+m_TriggerTimeout");
            m_Trigger1Output = (TriggerOutType)info.GetValue("EMCTimeDomainParameters+m_Trigger1Output", typeof(TriggerOutType));
            m_Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue("EMCTimeDomainParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
            m_Trigger2Output = (TriggerOutType)info.GetValue("EMCTimeDomainParameters+m_Trigger2Output", typeof(TriggerOutType));
            m_Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue("EMCTimeDomainParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
            m_UsePreSelector = info.GetBoolean("EMCTimeDomainParameters+m_UsePreSelector");
            m_VideoDecimation = info.GetInt32("EMCTimeDomainParameters+m_VideoDecimation");
            m_VideoDecimationMode = (AutoManual)info.GetValue("EMCTimeDomainParameters+m_VideoDecimationMode", typeof(AutoManual));
            m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("EMCTimeDomainParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
            m_ExternalReferenceFrequency = info.GetDouble("EMCTimeDomainParameters+m_ExternalReferenceFrequency");
            // This is the last unprotected read; every later field is either assigned directly or
            // read inside a try block with a fallback.
            m_IQAccuracyMode = info.GetBoolean("EMCTimeDomainParameters+m_IQAccuracyMode");
            // m_IQPairsParams needs no guard because reaching this point means every core read
            // above has already succeeded.
            m_IQPairsParams = this;
            // Twelve reads for FFT, RBW and detector settings. m_EMCTimeDomainParams1 becomes this
            // only if all twelve succeed, so a non-null marker means the whole group came from the
            // stream.
            try
            {
                m_FFTSize = info.GetInt32("EMCTimeDomainParameters+m_FFTSize");
                m_RBW = info.GetDouble("EMCTimeDomainParameters+m_RBW");
                m_PercentOverlap = info.GetDouble("EMCTimeDomainParameters+m_PercentOverlap");
                m_NumberOfBinsPerRBW = info.GetInt32("EMCTimeDomainParameters+m_NumberOfBinsPerRBW");
                m_DetectorMode1 = (EMIDetector)info.GetValue("EMCTimeDomainParameters+m_DetectorMode1", typeof(EMIDetector));
                m_DetectorMode2 = (EMIDetector)info.GetValue("EMCTimeDomainParameters+m_DetectorMode2", typeof(EMIDetector));
                m_DetectorMode3 = (EMIDetector)info.GetValue("EMCTimeDomainParameters+m_DetectorMode3", typeof(EMIDetector));
                m_DetectorMode4 = (EMIDetector)info.GetValue("EMCTimeDomainParameters+m_DetectorMode4", typeof(EMIDetector));
                // m_NumDetectors is stored separately from the four detector slots; this
                // constructor does not check it against them.
                m_NumDetectors = info.GetInt32("EMCTimeDomainParameters+m_NumDetectors");
                m_DwellTime = info.GetDouble("EMCTimeDomainParameters+m_DwellTime");
                m_AvailableIFBW = info.GetDouble("EMCTimeDomainParameters+m_AvailableIFBW");
                m_NoiseCorrectionOn = info.GetBoolean("EMCTimeDomainParameters+m_NoiseCorrectionOn");
                // The marker is assigned after the last read so that it is set only when nothing
                // above it in the try has thrown.
                m_EMCTimeDomainParams1 = this;
            }
            catch
            {
                // The bare catch takes any exception, such as SerializationException for a missing
                // key or InvalidCastException for a stored value of another type. It then
                // reassigns all twelve fields, overwriting any already read before the failing
                // one, so the group ends up either wholly from the stream or wholly default.
                m_EMCTimeDomainParams1 = null;
                // Define defaults here
                m_FFTSize = 128;
                // In E-notation the fallbacks here are 120000 for m_RBW and, further down, 0.05
                // for m_DwellTime and 10000000 for m_AvailableIFBW.
                m_RBW = 120E3;
                m_PercentOverlap = 87.5;
                m_NumberOfBinsPerRBW = 2;
                // On fallback all four detector slots hold Peak and m_NumDetectors is 1, so
                // whichever slot is consulted, the detector is the same.
                m_DetectorMode1 = EMIDetector.Peak;
                m_DetectorMode2 = EMIDetector.Peak;
                m_DetectorMode3 = EMIDetector.Peak;
                m_DetectorMode4 = EMIDetector.Peak;
                m_NumDetectors = 1;
                m_DwellTime = 50E-3;
                m_AvailableIFBW = 10.0E6;
                m_NoiseCorrectionOn = false;       
            } // End of try.

            // The two frame-trigger sync glitch masks form their own group. If either key is
            // missing, both become zero and m_IQPairsParams1 is null.
            try
            {
                m_FrameTrigSyncGlitchMaskHigh = info.GetDouble("EMCTimeDomainParameters+m_FrameTrigSyncGlitchMaskHigh");
                m_FrameTrigSyncGlitchMaskLow = info.GetDouble("EMCTimeDomainParameters+m_FrameTrigSyncGlitchMaskLow");

                // Marker for the glitch-mask group, set only after both doubles were read.
                m_IQPairsParams1 = this;
            }
            catch
            {
                m_IQPairsParams1 = null;

                this.m_FrameTrigSyncGlitchMaskHigh = 0;
                this.m_FrameTrigSyncGlitchMaskLow = 0.0;
            } // End try

            #region Added for V25

            // Gating group marked by m_IQPairsParams2. m_HWAccListIQConfig is read first, so if
            // its key is missing, the gate keys after it are never tried and the catch takes over.
            try
            {
                // The cast accepts a stored null, which leaves the field null. The catch path
                // instead installs an empty array.
                m_HWAccListIQConfig = (HWAccListIQInfo[])info.GetValue("EMCTimeDomainParameters+m_HWAccListIQConfig", typeof(HWAccListIQInfo[]));
                m_GateHoldOffMode = (GateHoldOffMode)info.GetValue("EMCTimeDomainParameters+m_GateHoldOffMode", typeof(GateHoldOffMode));
                m_GateHoldOff = info.GetDouble("EMCTimeDomainParameters+m_GateHoldOff");
                m_GateRecoveryMode = (GateRecoveryMode)info.GetValue("EMCTimeDomainParameters+m_GateRecoveryMode", typeof(GateRecoveryMode));
                m_GateRecovery = info.GetDouble("EMCTimeDomainParameters+m_GateRecovery");
                m_GateDelay = info.GetDouble("EMCTimeDomainParameters+m_GateDelay");
                m_GateDuration = info.GetDouble("EMCTimeDomainParameters+m_GateDuration");
                m_GateLevel = info.GetDouble("EMCTimeDomainParameters+m_GateLevel");
                m_GateMethod = (GateMethod)info.GetValue("EMCTimeDomainParameters+m_GateMethod", typeof(GateMethod));
                m_GateSlope = (GateSlope)info.GetValue("EMCTimeDomainParameters+m_GateSlope", typeof(GateSlope));
                m_GateSource = (GateSource)info.GetValue("EMCTimeDomainParameters+m_GateSource", typeof(GateSource));
                m_GateType = (GateType)info.GetValue("EMCTimeDomainParameters+m_GateType", typeof(GateType));

                m_IQPairsParams2 = this;
            }
            catch
            {
                m_IQPairsParams2 = null;
                // A zero-length array rather than null, so code that loops over
                // m_HWAccListIQConfig after a failed read simply sees no entries.
                this.m_HWAccListIQConfig = new HWAccListIQInfo[0];
                this.m_GateHoldOffMode = GateHoldOffMode.Auto;
                this.m_GateRecoveryMode = GateRecoveryMode.Auto;
                this.m_GateRecovery = 0;
                this.m_GateDelay = 0;
                this.m_GateDuration = 0;
                // Every gate timing value falls back to 0 except m_GateLevel, which falls back to
                // 5.
                this.m_GateLevel = 5;
                this.m_GateMethod = GateMethod.None;
                this.m_GateSlope = GateSlope.Positive;
                this.m_GateSource = GateSource.ExtRear;
                this.m_GateType = GateType.Edge;
            }

            #endregion

            #region Added for V26

            // Channel-filter group marked by m_IQPairsParams3; it also carries
            // m_ForceFrameTrigSync.
            try
            {
                m_ChannelFilterAlpha = info.GetDouble("EMCTimeDomainParameters+m_ChannelFilterAlpha");
                m_ChannelFilterBandwidth = info.GetDouble("EMCTimeDomainParameters+m_ChannelFilterBandwidth");
                m_ChannelFilterDelay = info.GetDouble("EMCTimeDomainParameters+m_ChannelFilterDelay");
                m_ChannelFilterTapCount = info.GetInt32("EMCTimeDomainParameters+m_ChannelFilterTapCount");
                m_ChannelFilterShape = (ChannelFilterShapeEnum)info.GetValue("EMCTimeDomainParameters+m_ChannelFilterShape", typeof(ChannelFilterShapeEnum));
                // The tap array is whatever object was stored under this key; its length comes
                // from the stream.
                m_ChannelFilterTaps = (double[])info.GetValue("EMCTimeDomainParameters+m_ChannelFilterTaps", typeof(double[]));
                m_ForceFrameTrigSync = info.GetBoolean("EMCTimeDomainParameters+m_ForceFrameTrigSync");
                
                m_IQPairsParams3 = this;
            }
            catch
            {
                m_IQPairsParams3 = null;

                this.m_ChannelFilterAlpha = 0.2;
                this.m_ChannelFilterBandwidth = 0.8;
                this.m_ChannelFilterDelay = 0;
                // On fallback the tap count and the tap array agree: m_ChannelFilterTapCount is
                // 256 and m_ChannelFilterTaps is a new 256-element array, which C# fills with
                // zeros.
                this.m_ChannelFilterTapCount = 256;
                this.m_ChannelFilterShape = ChannelFilterShapeEnum.None;
                this.m_ChannelFilterTaps = new double[256];
                this.m_ForceFrameTrigSync = false;
            }

            // Resource-handle and auxiliary IF output group marked by m_IQPairsParams4.
            try
            {
                // Guid is a value type, so the cast unboxes the stored object. A missing key
                // throws SerializationException, and a stored null or non-Guid value throws during
                // the cast; either way control goes to the catch below.
                m_ResourceHandle = (Guid)info.GetValue("EMCTimeDomainParameters+m_ResourceHandle", typeof(Guid));
                m_AuxIFOutType = (AuxIFOutType)info.GetValue("EMCTimeDomainParameters+m_AuxIFOutType", typeof(AuxIFOutType));
                m_ArbIFOutFreq = info.GetDouble("EMCTimeDomainParameters+m_ArbIFOutFreq");
                m_SetupOnly = info.GetBoolean("EMCTimeDomainParameters+m_SetupOnly");
                m_EnableAuxTriggerDelay = info.GetBoolean("EMCTimeDomainParameters+m_EnableAuxTriggerDelay"); 
                m_IQPairsParams4 = this;
            }
            catch
            {
                m_IQPairsParams4 = null;

                this.m_ResourceHandle = Guid.Empty;
                this.m_AuxIFOutType = AuxIFOutType.Off;
                // 70.0E6 is 70000000.
                this.m_ArbIFOutFreq = 70.0E6;
                this.m_SetupOnly = false;
                // m_EnableAuxTriggerDelay falls back to true, while the other boolean fallbacks in
                // this group are false.
                this.m_EnableAuxTriggerDelay = true;                
            }

            #endregion

            #region Added for V29
            // Largest group, with fourteen reads marked by m_IQPairsParams5. If any one key is
            // missing, all fourteen fields revert to the catch values, including those already
            // read successfully.
            try
            {
                m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("EMCTimeDomainParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
                m_LowBandSwitchBypass = info.GetBoolean("EMCTimeDomainParameters+m_LowBandSwitchBypass");
                m_MechanicalAttenuatorBypass = info.GetBoolean("EMCTimeDomainParameters+m_MechanicalAttenuatorBypass");
                // Same unboxing rule as m_ResourceHandle: the stored value must be a boxed Guid or
                // the group falls back.
                m_CaptureID = (Guid)info.GetValue("EMCTimeDomainParameters+m_CaptureID", typeof(Guid));
                // GetString can yield null here when null was stored, whereas the fallback below
                // uses an empty string.
                m_CaptureName = info.GetString("EMCTimeDomainParameters+m_CaptureName");
                m_DeepCapture = info.GetBoolean("EMCTimeDomainParameters+m_DeepCapture");
                m_ArbitrarySampleRate = info.GetBoolean("EMCTimeDomainParameters+m_ArbitrarySampleRate");
                m_RelativeWBBurstTrigger = info.GetBoolean("EMCTimeDomainParameters+m_RelativeWBBurstTrigger");
                m_RelativeWBBurstTriggerPeakHoldTime = info.GetDouble("EMCTimeDomainParameters+m_RelativeWBBurstTriggerPeakHoldTime");
                m_YtfLowNoise = info.GetBoolean("EMCTimeDomainParameters+m_YtfLowNoise");
                // Accumulation mode, count and period are read independently; the count and period
                // are not checked against the mode.
                m_AccumulationMode = (AccumulationModeEnum)info.GetValue("EMCTimeDomainParameters+m_AccumulationMode", typeof(AccumulationModeEnum));
                m_AccumulationCount = info.GetInt32("EMCTimeDomainParameters+m_AccumulationCount");
                m_AccumulationPeriod = info.GetInt32("EMCTimeDomainParameters+m_AccumulationPeriod");
                m_CaptureBitPacking = (CaptureBitPackingEnum)info.GetValue("EMCTimeDomainParameters+m_CaptureBitPacking", typeof(CaptureBitPackingEnum));       
                m_IQPairsParams5 = this;
            }
            catch
            {
                m_IQPairsParams5 = null;

                m_ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
                m_LowBandSwitchBypass = false;
                m_MechanicalAttenuatorBypass = false;
                m_CaptureID = Guid.Empty;
                m_CaptureName = "";
                m_DeepCapture = false;
                m_ArbitrarySampleRate = false;
                m_RelativeWBBurstTrigger = false;
                m_RelativeWBBurstTriggerPeakHoldTime = .1;
                m_YtfLowNoise = false;
                m_AccumulationMode = AccumulationModeEnum.Off;
                // m_AccumulationCount and m_AccumulationPeriod both fall back to 1.
                m_AccumulationCount = 1;
                m_AccumulationPeriod = 1;
                m_CaptureBitPacking = CaptureBitPackingEnum.None;
            }
            #endregion

            #region Addition for V30
            // Marked by m_IQPairsParams6. On failure a fresh DataMarshallingObject is built with
            // its parameterless constructor, so this field is not null on the fallback path.
            try
            {
                // The cast succeeds for a stored DataMarshallingObject, any subclass of it, or
                // null.
                m_DataMarshallingObject = (DataMarshallingObject)info.GetValue("EMCTimeDomainParameters+m_DataMarshallingObject", typeof(DataMarshallingObject));
                m_IQPairsParams6 = this;
            }
            catch
            {
                m_IQPairsParams6 = null;
                m_DataMarshallingObject = new DataMarshallingObject();
            } // Catch
            #endregion

            #region FeldsparHWGating
            // Hardware gating group marked by m_IQPairsParams7. Unlike the data-marshalling
            // fallback, m_HardbopControl becomes null on failure, so code that reads it must allow
            // for null.
            try
            {
                // The gate glitch masks are read after m_HardbopControl, so a missing control
                // object also sends both masks to their zero fallbacks.
                m_HardbopControl = (FeldsparHardbopControl)info.GetValue("EMCTimeDomainParameters+m_HardbopControl", typeof(FeldsparHardbopControl));
                m_GateGlitchMaskHigh = info.GetDouble("EMCTimeDomainParameters+m_GateGlitchMaskHigh");
                m_GateGlitchMaskLow = info.GetDouble("EMCTimeDomainParameters+m_GateGlitchMaskLow");
                m_IQPairsParams7 = this;
            }
            catch
            {
                m_IQPairsParams7 = null;
                m_HardbopControl = null;
                m_GateGlitchMaskHigh = 0;
                m_GateGlitchMaskLow = 0.0;
            } // End try
            #endregion

            #region For Version 7.0
            // RF preselector group marked by m_IQPairsParams8.
            try
            {
                m_UseRFPreselector = info.GetBoolean("EMCTimeDomainParameters+m_UseRFPreselector");
                m_RFPresel_BandLock = (RFPresel_BandLockEnum)info.GetValue("EMCTimeDomainParameters+m_RFPresel_BandLock", typeof(RFPresel_BandLockEnum));
                m_RFPresel_CalPath = (RFPresel_CalPathEnum)info.GetValue("EMCTimeDomainParameters+m_RFPresel_CalPath", typeof(RFPresel_CalPathEnum));
                m_RFPresel_FilterTuningFrequency = info.GetDouble("EMCTimeDomainParameters+m_RFPresel_FilterTuningFrequency");
                m_RFPresel_DDSFrequency = info.GetDouble("EMCTimeDomainParameters+m_RFPresel_DDSFrequency");
                m_IQPairsParams8 = this;
            }
            catch
            {
                m_IQPairsParams8 = null;
                this.m_UseRFPreselector = false;
                this.m_RFPresel_BandLock = RFPresel_BandLockEnum.None;
                this.m_RFPresel_CalPath = RFPresel_CalPathEnum.Off;
                // The fallback filter tuning and DDS frequencies are 50000000 and 30000000, with
                // the preselector off and the band lock None.
                this.m_RFPresel_FilterTuningFrequency = 50E6;
                this.m_RFPresel_DDSFrequency = 30E6;
            } // End of catch
            #endregion

            #region Added for 9.0
            // Marked by m_IQPairsParams9. The fallback constructs a new MixerSetup, so, as with
            // m_DataMarshallingObject, the field is non-null on the catch path.
            try
            {
                m_MixerSetup = (MixerSetup)info.GetValue("EMCTimeDomainParameters+m_MixerSetup", typeof(MixerSetup));
                m_IQPairsParams9 = this;
            }
            catch
            {
                m_IQPairsParams9 = null;
                m_MixerSetup = new MixerSetup();
            } // End Catch Statement
            #endregion

            #region Added for V10
            // External switch-box group marked by m_IQPairsParams10. The fallback disables the
            // switch box, selects RFInputOutput0 and turns the preamp off.
            try
            {
                m_UseExternalSwitchBox = info.GetBoolean("EMCTimeDomainParameters+m_UseExternalSwitchBox");
                m_ExternalRxInSwitch = (PelraRel.Physics.ExternalSignalInput)info.GetValue("EMCTimeDomainParameters+m_ExternalRxInSwitch", typeof(PelraRel.Physics.ExternalSignalInput));
                m_ExternalRxPreampOn = info.GetBoolean("EMCTimeDomainParameters+m_ExternalRxPreampOn");
                m_IQPairsParams10 = this;
            }
            catch
            {
                m_IQPairsParams10 = null;
                m_UseExternalSwitchBox = false ;
                m_ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0 ;
                m_ExternalRxPreampOn = false ;
            } // End Catch statement
            #endregion

            #region Added For 10.1.0
            // Marked by m_IQPairsParams11. On failure m_ExtAmpCorIDs is null, not an empty array,
            // so callers must check for null before enumerating it.
            try
            {
                m_ExtAmpCorIDs = (string[])info.GetValue("EMCTimeDomainParameters+m_ExtAmpCorIDs", typeof(string[]));
                m_ExtendIfFlatness = info.GetBoolean("EMCTimeDomainParameters+m_ExtendIfFlatness");
                m_IQPairsParams11 = this;
            }
            catch
            {
                m_IQPairsParams11 = null;
                m_ExtAmpCorIDs = null;
                m_ExtendIfFlatness = false;
            }
            #endregion

            #region Added For 11
            // Marked by m_IQPairsParams12; the fallback route is SyncConfig.None.
            try
            {
                m_SyncRoute = (SyncConfig)info.GetValue("EMCTimeDomainParameters+m_SyncRoute", typeof(Physics.SyncConfig));
                m_IQPairsParams12 = this;
            }
            catch
            {
                m_IQPairsParams12 = null;
                m_SyncRoute = SyncConfig.None;
            }
            #endregion

            #region Added For 12 - Frequency Mask Trigger
            // Marked by m_IQPairsParams13. The fallback leaves m_FrequencyMaskTriggerSetup null
            // rather than building a default setup object.
            try
            {
                m_FrequencyMaskTriggerSetup = (FrequencyMaskTriggerSetup)info.GetValue("EMCTimeDomainParameters+m_FrequencyMaskTriggerSetup", typeof(FrequencyMaskTriggerSetup));
                m_IQPairsParams13 = this;
            }
            catch
            {
                m_IQPairsParams13 = null;
                m_FrequencyMaskTriggerSetup = null;
            }
            #endregion

            #region Added For V14
            // Front-end gain group marked by m_IQPairsParams14.
            try
            {
                m_VarPreampGain = info.GetDouble("EMCTimeDomainParameters+m_VarPreampGain");
                m_FeElectAttenuation = info.GetDouble("EMCTimeDomainParameters+m_FeElectAttenuation");
                m_AutoFeGainMode = info.GetBoolean("EMCTimeDomainParameters+m_AutoFeGainMode");
                m_AutoFeGain = info.GetDouble("EMCTimeDomainParameters+m_AutoFeGain");
                m_IQPairsParams14 = this;
            }
            catch
            {
                m_IQPairsParams14 = null;
                m_VarPreampGain = 0;
                m_FeElectAttenuation = 0;
                m_AutoFeGainMode = false;
                // m_AutoFeGain is the only field in this group whose fallback is nonzero.
                m_AutoFeGain = -10; // dB
            }
            #endregion

            #region Added For V15
            // LISN, user-port and front-end group with fourteen reads, marked by
            // m_IQPairsParams15. The catch resets all fourteen fields.
            try
            {
                m_ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)info.GetValue("EMCTimeDomainParameters+m_ExternalRxPreampLevel", typeof(ExternalSwitchBoxPreampLevel));
                m_CustomUserPortEnabled = info.GetBoolean("EMCTimeDomainParameters+m_CustomUserPortEnabled");
                // m_IOBCustomOutput is a plain int read with GetInt32, and its fallback is 255.
                m_IOBCustomOutput = info.GetInt32("EMCTimeDomainParameters+m_IOBCustomOutput");
                m_DiagnosticMode = info.GetBoolean("EMCTimeDomainParameters+m_DiagnosticMode");
                m_Transceiver1Mode = (LISNTransceiverMode)info.GetValue("EMCTimeDomainParameters+m_Transceiver1Mode", typeof(LISNTransceiverMode));
                m_Transceiver2Mode = (LISNTransceiverMode)info.GetValue("EMCTimeDomainParameters+m_Transceiver2Mode", typeof(LISNTransceiverMode));
                m_UserPort1Direction = (LISNUserPortDirection)info.GetValue("EMCTimeDomainParameters+m_UserPort1Direction", typeof(LISNUserPortDirection));
                m_UserPort2Direction = (LISNUserPortDirection)info.GetValue("EMCTimeDomainParameters+m_UserPort2Direction", typeof(LISNUserPortDirection));
                m_LISNType = (LISNType)info.GetValue("EMCTimeDomainParameters+m_LISNType", typeof(LISNType));
                m_UserPortLine = (Physics.UserPortLine)info.GetValue("EMCTimeDomainParameters+m_UserPortLine", typeof(UserPortLine));
                m_ProtectiveEarthMode = (LISNPEarth)info.GetValue("EMCTimeDomainParameters+m_ProtectiveEarthMode", typeof(LISNPEarth));
                m_HighPassFilterMode = info.GetBoolean("EMCTimeDomainParameters+m_HighPassFilterMode");
                // The requested type is the interface IFrontEndSetup, so the stored object can be
                // any type that implements it. On fallback the field is null.
                m_FrontEndSetup = (IFrontEndSetup)info.GetValue("EMCTimeDomainParameters+m_FrontEndSetup", typeof(IFrontEndSetup));
                m_SignalPathOptimization = (SignalPathOptimizationMode)info.GetValue("EMCTimeDomainParameters+m_SignalPathOptimization", typeof(SignalPathOptimizationMode));
                m_IQPairsParams15 = this;
            }
            catch
            {
                m_IQPairsParams15 = null;
                this.m_ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
                this.m_CustomUserPortEnabled = false;
                this.m_IOBCustomOutput = 255;
                this.m_DiagnosticMode = false;
                this.m_Transceiver1Mode = LISNTransceiverMode.Normal;
                this.m_Transceiver2Mode = LISNTransceiverMode.Normal;
                this.m_UserPort1Direction = LISNUserPortDirection.Output;
                this.m_UserPort2Direction = LISNUserPortDirection.Output;
                this.m_LISNType = PelraRel.Physics.LISNType.OFF;
                this.m_UserPortLine = PelraRel.Physics.UserPortLine.Off;
                this.m_ProtectiveEarthMode = LISNPEarth.GRO;
                this.m_HighPassFilterMode = false;
                this.m_FrontEndSetup = null;
                this.m_SignalPathOptimization = SignalPathOptimizationMode.Auto;
            }
            #endregion

            #region Added For V16
            // Trigger outputs 3 and 4, sync-route module list, trigger time qualification and
            // channel-filter tap mode, marked by m_IQPairsParams16.
            try
            {
                m_Trigger3Output = (TriggerOutType)info.GetValue("EMCTimeDomainParameters+m_Trigger3Output", typeof(TriggerOutType));
                m_Trigger3OutputPolarity = (TriggerOutPolarity)info.GetValue("EMCTimeDomainParameters+m_Trigger3OutputPolarity", typeof(TriggerOutPolarity));
                m_Trigger4Output = (TriggerOutType)info.GetValue("EMCTimeDomainParameters+m_Trigger4Output", typeof(TriggerOutType));
                m_Trigger4OutputPolarity = (TriggerOutPolarity)info.GetValue("EMCTimeDomainParameters+m_Trigger4OutputPolarity", typeof(TriggerOutPolarity));
                // m_SyncRouteConnectedModules is an int array from the stream. Its fallback is
                // null rather than an empty array.
                m_SyncRouteConnectedModules = (int[])info.GetValue("EMCTimeDomainParameters+m_SyncRouteConnectedModules", typeof(int[]));
                m_TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)info.GetValue("EMCTimeDomainParameters+m_TriggerTimeQualificationCriterion", typeof(TriggerTimeQualificationCriteria));
                m_TriggerTimeQualifyDuration1 = info.GetDouble("EMCTimeDomainParameters+m_TriggerTimeQualifyDuration1");
                m_TriggerTimeQualifyDuration2 = info.GetDouble("EMCTimeDomainParameters+m_TriggerTimeQualifyDuration2");
                // The channel-filter tap mode is read in this group, separate from the other
                // channel-filter fields in the m_IQPairsParams3 group, so the two groups can
                // succeed or fail independently.
                m_ChannelFilterMode = (ChannelFilterTapMode)info.GetValue("EMCTimeDomainParameters+m_ChannelFilterMode", typeof(ChannelFilterTapMode));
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
                m_TriggerTimeQualifyDuration1 = 0;
                m_TriggerTimeQualifyDuration2 = 0;
                m_ChannelFilterMode = ChannelFilterTapMode.Real;
            }
            #endregion

            #region Added for V18 - High Band Analyzer
            // IF gain offset and PXI trigger output group, marked by m_IQPairsParams17. Both ints
            // fall back to 0 and the output is Off.
            try
            {
                m_IFGainOffset = info.GetInt32("EMCTimeDomainParameters+m_IFGainOffset");
                m_PxiTriggerOutputIndex = info.GetInt32("EMCTimeDomainParameters+m_PxiTriggerOutputIndex");
                m_PxiTriggerOutput = (TriggerOutType)info.GetValue("EMCTimeDomainParameters+m_PxiTriggerOutput", typeof(TriggerOutType));
                m_PxiTriggerOutputPolarity = (TriggerOutPolarity)info.GetValue("EMCTimeDomainParameters+m_PxiTriggerOutputPolarity", typeof(TriggerOutPolarity));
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
            #endregion

            #region Added for V19 - Segmented Capture
            // Segmented-capture group with fifteen reads, marked by m_IQPairsParams18. The catch
            // resets all fifteen, including m_ImageProtect and m_SecondInputAttenuation, which
            // share this group.
            try
            {
                m_SegmentedCapture = info.GetBoolean("EMCTimeDomainParameters+m_SegmentedCapture");
                m_SegmentCount = info.GetInt32("EMCTimeDomainParameters+m_SegmentCount");
                m_SegmentPreTrigger = info.GetDouble("EMCTimeDomainParameters+m_SegmentPreTrigger");
                // Each segment time value has a point-count partner stored under its own key; both
                // are taken as stored with no conversion here.
                m_SegmentPreTriggerPoints = info.GetInt32("EMCTimeDomainParameters+m_SegmentPreTriggerPoints");
                m_SegmentPostTrigger = info.GetDouble("EMCTimeDomainParameters+m_SegmentPostTrigger");
                m_SegmentPostTriggerPoints = info.GetInt32("EMCTimeDomainParameters+m_SegmentPostTriggerPoints");
                m_FixedSegmentLength = info.GetBoolean("EMCTimeDomainParameters+m_FixedSegmentLength");
                m_FastSegmentRearm = info.GetBoolean("EMCTimeDomainParameters+m_FastSegmentRearm");
                m_SegmentTrigger = (TriggerSource)info.GetValue("EMCTimeDomainParameters+m_SegmentTrigger", typeof(TriggerSource));
                m_SegmentTriggerLevel = info.GetDouble("EMCTimeDomainParameters+m_SegmentTriggerLevel");
                m_SegmentTriggerSlope = (TriggerSlope)info.GetValue("EMCTimeDomainParameters+m_SegmentTriggerSlope", typeof(TriggerSlope));
                m_SegmentLength = info.GetDouble("EMCTimeDomainParameters+m_SegmentLength");
                m_SegmentLengthPoints = info.GetInt32("EMCTimeDomainParameters+m_SegmentLengthPoints");
                m_ImageProtect = (ImageProtectMode)info.GetValue("EMCTimeDomainParameters+m_ImageProtect", typeof(ImageProtectMode));
                m_SecondInputAttenuation = info.GetDouble("EMCTimeDomainParameters+m_SecondInputAttenuation");
                m_IQPairsParams18 = this;
            }
            catch
            {
                m_IQPairsParams18 = null;
                m_SegmentedCapture = false;
                m_SegmentCount = 0;
                m_SegmentPreTrigger = 0;
                m_SegmentPreTriggerPoints = 0;
                m_SegmentPostTrigger = 0;
                m_SegmentPostTriggerPoints = 0;
                m_FixedSegmentLength = false;
                m_FastSegmentRearm = false;
                // Fallback segment trigger is Video at level -40 with a positive slope, and
                // m_SecondInputAttenuation falls back to 20.
                m_SegmentTrigger = TriggerSource.Video;
                m_SegmentTriggerLevel = -40;
                m_SegmentTriggerSlope = TriggerSlope.Positive;
                m_SegmentLength = 0;
                m_SegmentLengthPoints = 0;
                m_ImageProtect = ImageProtectMode.Off;
                m_SecondInputAttenuation = 20;
            }
            #endregion

            #region Added for V20 - Added SyncRouteGroup per Connect Task
            // Marked by m_IQPairsParams19; the fallback group is SyncRouteGroup.None.
            try
            {
                m_SyncRouteGroup = (SyncRouteGroup)info.GetValue("EMCTimeDomainParameters+m_SyncRouteGroup", typeof(SyncRouteGroup));
                m_IQPairsParams19 = this;
            }
            catch
            {
                m_IQPairsParams19 = null;
                m_SyncRouteGroup = SyncRouteGroup.None;
            }
            #endregion

            #region Added for V21 - Added LO Dithering functionality
            // Marked by m_IQPairsParams20; LO dithering falls back to off.
            try
            {
                m_LoDithering = info.GetBoolean("EMCTimeDomainParameters+m_LoDithering");
                m_IQPairsParams20 = this;
            }
            catch
            {
                m_IQPairsParams20 = null;
                m_LoDithering = false;
            }
            #endregion

            #region Added for V22 - Added Image Shift functionality
            // Marked by m_IQPairsParams21; the image shift falls back to ImageShiftFrequency.None.
            try
            {
                m_ImageShiftType = (ImageShiftFrequency)info.GetValue("EMCTimeDomainParameters+m_ImageShiftType", typeof(ImageShiftFrequency));
                m_IQPairsParams21 = this;
            }
            catch
            {
                m_IQPairsParams21 = null;
                m_ImageShiftType = ImageShiftFrequency.None;
            }
            #endregion

            #region Added for V23 - Added Image Shift Custom functionality
            // m_ImageShiftCustom and m_SegmentTimeout share the m_IQPairsParams22 marker. A stream
            // holding only one of the two keys still reverts both: m_ImageShiftCustom to 0.0 and
            // m_SegmentTimeout to -1.0.
            try
            {
                m_ImageShiftCustom = info.GetDouble("EMCTimeDomainParameters+m_ImageShiftCustom");


                m_SegmentTimeout = info.GetDouble("EMCTimeDomainParameters+m_SegmentTimeout");
                m_IQPairsParams22 = this;               
            }
            catch
            {
                m_IQPairsParams22 = null;
                m_ImageShiftCustom = 0.0;
                m_SegmentTimeout = -1.0;
            }
            #endregion

            #region Added for V23 - Added software filter functionality. Harmonic Mode.

            // Software filter, T/R port path, spur dodging and segment trigger hysteresis, marked
            // by m_IQPairsParams23.
            try
            {
                m_SoftwareFilterSelect = (SoftwareFirFilterType)info.GetValue("EMCTimeDomainParameters+m_SoftwareFilterSelect", typeof(SoftwareFirFilterType));
                m_TRPortPathSelect = (TRPortPathSelection)info.GetValue("EMCTimeDomainParameters+m_TRPortPathSelect", typeof(TRPortPathSelection));
                m_DodgeSpurs = info.GetBoolean("EMCTimeDomainParameters+m_DodgeSpurs");
                m_SegmentTriggerHysteresis = info.GetDouble("EMCTimeDomainParameters+m_SegmentTriggerHysteresis");
                m_IQPairsParams23 = this;
            }
            catch
            {
                m_IQPairsParams23 = null;
                m_SoftwareFilterSelect = SoftwareFirFilterType.None;
                // The m_TRPortPathSelect fallback is HighPowerAttenuationEnable rather than a None
                // or Off member, and m_SegmentTriggerHysteresis falls back to -1.0.
                m_TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
                m_DodgeSpurs = false;
                m_SegmentTriggerHysteresis = -1.0;
            }
             
            #endregion

            #region Added for V24 - RFPRESEL filter selection.

            // Marked by m_IQPairsParams24; the preselector filter selection falls back to Normal.
            try
            {
                m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue("EMCTimeDomainParameters+m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));
                m_IQPairsParams24 = this;
            }
            catch
            {
                m_IQPairsParams24 = null;
                this.m_RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            }
            
            #endregion

            #region Test
            // GetInt64 reads a 64-bit point count kept separately from the 32-bit
            // m_AcquisitionPoints read earlier. Neither is derived from the other here, and on
            // failure this one is 0 while m_IQPairsParams25 is null.
            try
            {
                m_AcquisitionPoints64 = info.GetInt64("EMCTimeDomainParameters+m_AcquisitionPoints64");
                m_IQPairsParams25 = this;
            }
            catch
            {
                m_IQPairsParams25 = null;
                this.m_AcquisitionPoints64 = 0;
            }

            #endregion

            #region Added for V27
            // Marked by m_IQPairsParams26. The catch assigns nothing to
            // m_UsePortInSharedMemoryMap, so on failure that field keeps the value it held before
            // this block: its field initializer if it has one, otherwise false.
            try
            {
                m_UsePortInSharedMemoryMap = info.GetBoolean("EMCTimeDomainParameters+m_UsePortInSharedMemoryMap");
                m_IQPairsParams26 = this;
            }
            catch
            {
                m_IQPairsParams26 = null;                
            }
            #endregion

            #region Added for V28
            try
            {
                // Marked by m_IQPairsParams27. A failed read leaves the Guid array null rather
                // than empty.
                m_ExternalCombCalibrationCorrections = (Guid[])info.GetValue("EMCTimeDomainParameters+m_ExternalCombCalibrationCorrections",
                                                                                typeof(Guid[]));
                m_IQPairsParams27 = this;
            }
            catch
            {
                m_IQPairsParams27 = null;
                this.m_ExternalCombCalibrationCorrections = null;
            }
            #endregion

            // This group is marked by m_EMCTimeDomainParams4 rather than an IQPairs marker;
            // m_NumIterations falls back to 1.
            try
            {
                m_NumIterations = info.GetInt32("EMCTimeDomainParameters+m_NumIterations");
                m_EMCTimeDomainParams4 = this;
            }
            catch
            {
                m_EMCTimeDomainParams4 = null;
                this.m_NumIterations = 1;
            }

            #region For Version 48.0

            // The try holds only the marker assignment and reads nothing from the stream, so
            // m_EMCTimeDomainParams9 is set to this on every deserialization.
            try
            {
                m_EMCTimeDomainParams9 = this;
            }
            catch
            {
                m_EMCTimeDomainParams9 = null;
            }

            #endregion

        }

        #endregion Serialization

	}
}
