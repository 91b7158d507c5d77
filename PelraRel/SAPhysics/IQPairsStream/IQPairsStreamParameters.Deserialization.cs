/*
 * Rebuilds an IQPairsStreamParameters object from a SerializationInfo during .NET deserialization.
 * The base constructor restores the PhysicsParameters state first. This body then reads a core set
 * of fields with no error handling, and then a long, fixed sequence of versioned groups, each in
 * its own try block. A group that reads in full points one marker field (m_IQPairsParamsN or
 * m_IQPairsStreamParamsN) at this object. A group with any missing or unconvertible value gets the
 * hard-coded values in its catch, and its marker is set to null. Groups do not depend on each
 * other, so a failure in one leaves the groups before and after it as read.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.ExternalMixing;
namespace PelraRel.SAPhysics.IQPairsStream
{
    public partial class IQPairsStreamParameters : PhysicsParameters, IIQPairsStreamParams13,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
        IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
        IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
        IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
        IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
        IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
        IIQPairsStreamParams12, IIQPairsStreamParams11, IIQPairsStreamParams10, IIQPairsStreamParams9,
        IIQPairsStreamParams8, IIQPairsStreamParams7, IIQPairsStreamParams6, IIQPairsStreamParams5,
        IIQPairsStreamParams4, IIQPairsStreamParams3, IIQPairsStreamParams2, IIQPairsStreamParams,
        IIQPairsStreamParams1, ISerializable
    {
        # region CONSTRUCTOR
        /// <summary>
        /// Serialization constructor, used by the formatter instead of an ordinary constructor.
        /// Because of base(info, context), inherited fields are already restored when the first
        /// read below runs. The constructor reports nothing back. After it returns, the only way to
        /// tell which optional groups came from the stream is whether each marker field holds this
        /// or null.
        /// </summary>
        public IQPairsStreamParameters(SerializationInfo info, StreamingContext context): base(info, context)
        {
            // Core fields are read outside any try block. GetValue throws SerializationException
            // when a key is absent, and here that exception escapes the constructor, so a stream
            // missing any core key produces no object at all. Each key is the class name, a plus
            // sign and the field name. It must match the stored name exactly, including case. The
            // typeof argument names the type the stored value is converted to before GetValue
            // returns it boxed; the cast then unboxes it.
            m_ADCDirect = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_ADCDirect", typeof(System.Boolean));
            // No range, membership or consistency check is made on any value in this constructor.
            // An enum or number is stored exactly as the stream holds it.
            m_ADCDither = (ADCDitherMode)info.GetValue("IQPairsStreamParameters+m_ADCDither", typeof(ADCDitherMode));
            // m_AcquisitionPoints (Int32) and m_AcquisitionTime (Double) are read as independent
            // values; neither is computed from the other here, so a stream can supply any pair.
            m_AcquisitionPoints = (System.Int32)info.GetValue("IQPairsStreamParameters+m_AcquisitionPoints", typeof(System.Int32));
            m_AcquisitionTime = (System.Double)info.GetValue("IQPairsStreamParameters+m_AcquisitionTime", typeof(System.Double));
            m_AutoAttenuator = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_AutoAttenuator", typeof(System.Boolean));
            m_CenterFrequency = (System.Double)info.GetValue("IQPairsStreamParameters+m_CenterFrequency", typeof(System.Double));
            m_DataFormat = (DataFormat)info.GetValue("IQPairsStreamParameters+m_DataFormat", typeof(DataFormat));
            // A null string stored under this key comes back as null and casts to String without
            // error, so m_DataSourceLocation can be null after this line.
            m_DataSourceLocation = (System.String)info.GetValue("IQPairsStreamParameters+m_DataSourceLocation", typeof(System.String));
            m_DataSourceLocationType = (DataSource.LocationType)info.GetValue("IQPairsStreamParameters+m_DataSourceLocationType", typeof(DataSource.LocationType));
            m_DataSourceSimulationType = (DataSource.SimulationType)info.GetValue("IQPairsStreamParameters+m_DataSourceSimulationType", typeof(DataSource.SimulationType));
            m_DCCoupled = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_DCCoupled", typeof(System.Boolean));
            m_ElecAttBypass = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_ElecAttBypass", typeof(System.Boolean));
            m_ElecAttenuation = (System.Double)info.GetValue("IQPairsStreamParameters+m_ElecAttenuation", typeof(System.Double));
            m_ExternalAtten = (System.Double)info.GetValue("IQPairsStreamParameters+m_ExternalAtten", typeof(System.Double));
            m_FilterShape = (RBWType)info.GetValue("IQPairsStreamParameters+m_FilterShape", typeof(RBWType));
            m_FrameTrigOffsetOnce = (System.Double)info.GetValue("IQPairsStreamParameters+m_FrameTrigOffsetOnce", typeof(System.Double));
            m_FrameTriggerPeriod = (System.Double)info.GetValue("IQPairsStreamParameters+m_FrameTriggerPeriod", typeof(System.Double));
            // m_FrameTriggerSync is typed PeriodTrigSyncSource, a different enum from
            // m_TriggerSource read further down, so the two trigger settings cannot be mixed up by
            // a cast.
            m_FrameTriggerSync = (PeriodTrigSyncSource)info.GetValue("IQPairsStreamParameters+m_FrameTriggerSync", typeof(PeriodTrigSyncSource));
            m_IFBW = (System.Double)info.GetValue("IQPairsStreamParameters+m_IFBW", typeof(System.Double));
            m_IFMixACPFilter = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_IFMixACPFilter", typeof(System.Boolean));
            m_IFWideMax = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_IFWideMax", typeof(System.Boolean));
            m_IFGain = (System.Double)info.GetValue("IQPairsStreamParameters+m_IFGain", typeof(System.Double));
            m_IFType = (IFTypes)info.GetValue("IQPairsStreamParameters+m_IFType", typeof(IFTypes));
            m_LOMode = (LOMode)info.GetValue("IQPairsStreamParameters+m_LOMode", typeof(LOMode));
            m_MechAttenuation = (System.Double)info.GetValue("IQPairsStreamParameters+m_MechAttenuation", typeof(System.Double));
            m_PreFilterBW = (System.Double)info.GetValue("IQPairsStreamParameters+m_PreFilterBW", typeof(System.Double));
            m_PreFilterEnable = (PreFilterEnable)info.GetValue("IQPairsStreamParameters+m_PreFilterEnable", typeof(PreFilterEnable));
            m_PreAmpMode = (PreAmpMode)info.GetValue("IQPairsStreamParameters+m_PreAmpMode", typeof(PreAmpMode));
            m_PreSelectorOffset = (System.Double)info.GetValue("IQPairsStreamParameters+m_PreSelectorOffset", typeof(System.Double));
            m_RecycleData = (OffLowMedHigh)info.GetValue("IQPairsStreamParameters+m_RecycleData", typeof(OffLowMedHigh));
            m_RFGain = (System.Double)info.GetValue("IQPairsStreamParameters+m_RFGain", typeof(System.Double));
            m_SampleTime = (System.Double)info.GetValue("IQPairsStreamParameters+m_SampleTime", typeof(System.Double));
            m_SignalInput = (SignalInput)info.GetValue("IQPairsStreamParameters+m_SignalInput", typeof(SignalInput));
            m_TimeCorrections = (OnOff)info.GetValue("IQPairsStreamParameters+m_TimeCorrections", typeof(OnOff));
            m_TriggerDelay = (System.Double)info.GetValue("IQPairsStreamParameters+m_TriggerDelay", typeof(System.Double));
            m_TriggerDelayPoints = (System.Int32)info.GetValue("IQPairsStreamParameters+m_TriggerDelayPoints", typeof(System.Int32));
            m_TriggerGlitchMaskHigh = (System.Double)info.GetValue("IQPairsStreamParameters+m_TriggerGlitchMaskHigh", typeof(System.Double));
            m_TriggerGlitchMaskLow = (System.Double)info.GetValue("IQPairsStreamParameters+m_TriggerGlitchMaskLow", typeof(System.Double));
            m_TriggerHoldoff = (System.Double)info.GetValue("IQPairsStreamParameters+m_TriggerHoldoff", typeof(System.Double));
            m_TriggerLevel = (System.Double)info.GetValue("IQPairsStreamParameters+m_TriggerLevel", typeof(System.Double));
            m_TriggerSlope = (TriggerSlope)info.GetValue("IQPairsStreamParameters+m_TriggerSlope", typeof(TriggerSlope));
            m_TriggerSource = (TriggerSource)info.GetValue("IQPairsStreamParameters+m_TriggerSource", typeof(TriggerSource));
            m_TriggerTimeout = (System.Double)info.GetValue("IQPairsStreamParameters+m_TriggerTimeout", typeof(System.Double));
            m_Trigger1Output = (TriggerOutType)info.GetValue("IQPairsStreamParameters+m_Trigger1Output", typeof(TriggerOutType));
            m_Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue("IQPairsStreamParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
            m_Trigger2Output = (TriggerOutType)info.GetValue("IQPairsStreamParameters+m_Trigger2Output", typeof(TriggerOutType));
            m_Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue("IQPairsStreamParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
            m_UsePreSelector = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_UsePreSelector", typeof(System.Boolean));
            m_VideoDecimation = (System.Int32)info.GetValue("IQPairsStreamParameters+m_VideoDecimation", typeof(System.Int32));
            m_VideoDecimationMode = (AutoManual)info.GetValue("IQPairsStreamParameters+m_VideoDecimationMode", typeof(AutoManual));
            m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("IQPairsStreamParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
            m_ExternalReferenceFrequency = (System.Double)info.GetValue("IQPairsStreamParameters+m_ExternalReferenceFrequency", typeof(System.Double));
            // m_IQAccuracyMode is the last core key. Every key from here on is optional, and an
            // absent one is replaced by a default instead of failing the object.
            m_IQAccuracyMode = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_IQAccuracyMode", typeof(System.Boolean));

            //Cascade Part21
            m_IQPairsParams = this;

            // Versioned Parameters
            try
            {
                // First versioned group. If any of its four keys is missing, GetValue throws and
                // the catch replaces all four fields, discarding values already read. Example: a
                // stream holding m_StreamingPort and m_UpdateRate but not
                // m_OverloadStatusPollingRate reads the first two, then throws on the third. The
                // object ends with StreamPort.None, 0.1, 0.5 and 1000000, and
                // m_IQPairsStreamParams1 is null.
                m_StreamingPort = (StreamPort)info.GetValue("IQPairsStreamParameters+m_StreamingPort", typeof(StreamPort));
                m_UpdateRate = (System.Double)info.GetValue("IQPairsStreamParameters+m_UpdateRate", typeof(System.Double));
                m_OverloadStatusPollingRate = (System.Double)info.GetValue("IQPairsStreamParameters+m_OverloadStatusPollingRate", typeof(System.Double));
                // m_StreamLength is requested as Int64. A stored value that cannot be converted to
                // that type also throws. The bare catch below takes any exception type, so a type
                // mismatch is handled the same way as a missing key.
                m_StreamLength = (System.Int64)info.GetValue("IQPairsStreamParameters+m_StreamLength", typeof(System.Int64));

                //Cascade Part178
                m_IQPairsStreamParams1 = this;
            }
            catch
            {
                // The marker is nulled here and set to this on success. That is what tells a
                // defaulted group apart from a stored group whose values happen to equal the
                // defaults.
                m_IQPairsStreamParams1 = null;
                m_StreamingPort = StreamPort.None;
                m_UpdateRate = 0.1;
                m_OverloadStatusPollingRate = 0.5;
                m_StreamLength = 1000000;
            }
            try
            {
                // The two frame-trigger-sync glitch masks form one group. A single missing key
                // resets both to 0.0 and nulls m_IQPairsParams1.
                m_FrameTrigSyncGlitchMaskHigh = (System.Double)info.GetValue("IQPairsStreamParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(System.Double));
                m_FrameTrigSyncGlitchMaskLow = (System.Double)info.GetValue("IQPairsStreamParameters+m_FrameTrigSyncGlitchMaskLow", typeof(System.Double));

                //Cascade Part179
                m_IQPairsParams1 = this;
            }
            catch
            {
                // m_IQPairsParams1 is nulled even though the core marker m_IQPairsParams was
                // already set to this. Each marker speaks only for its own group.
                m_IQPairsParams1 = null;
                m_FrameTrigSyncGlitchMaskHigh = 0.0;
                m_FrameTrigSyncGlitchMaskLow = 0.0;
            }
            try
            {
                // The hardware list arrives as an array reference. A null stored in the stream
                // stays null, while an absent group gives the empty array set in the catch.
                // Readers of m_HWAccListIQConfig therefore have to handle both null and zero
                // length.
                m_HWAccListIQConfig = (HWAccListIQInfo[])info.GetValue("IQPairsStreamParameters+m_HWAccListIQConfig", typeof(HWAccListIQInfo[]));
                m_GateHoldOffMode = (GateHoldOffMode)info.GetValue("IQPairsStreamParameters+m_GateHoldOffMode", typeof(GateHoldOffMode));
                m_GateHoldOff = (System.Double)info.GetValue("IQPairsStreamParameters+m_GateHoldOff", typeof(System.Double));
                m_GateRecoveryMode = (GateRecoveryMode)info.GetValue("IQPairsStreamParameters+m_GateRecoveryMode", typeof(GateRecoveryMode));
                m_GateRecovery = (System.Double)info.GetValue("IQPairsStreamParameters+m_GateRecovery", typeof(System.Double));
                m_GateDelay = (System.Double)info.GetValue("IQPairsStreamParameters+m_GateDelay", typeof(System.Double));
                m_GateDuration = (System.Double)info.GetValue("IQPairsStreamParameters+m_GateDuration", typeof(System.Double));
                m_GateLevel = (System.Double)info.GetValue("IQPairsStreamParameters+m_GateLevel", typeof(System.Double));
                // Gate settings are read as separate enums and doubles. Nothing here checks that
                // m_GateMethod, m_GateType and the timing values agree with each other.
                m_GateMethod = (GateMethod)info.GetValue("IQPairsStreamParameters+m_GateMethod", typeof(GateMethod));
                m_GateSlope = (GateSlope)info.GetValue("IQPairsStreamParameters+m_GateSlope", typeof(GateSlope));
                m_GateSource = (GateSource)info.GetValue("IQPairsStreamParameters+m_GateSource", typeof(GateSource));
                m_GateType = (GateType)info.GetValue("IQPairsStreamParameters+m_GateType", typeof(GateType));

                //Cascade Part180
                m_IQPairsParams2 = this;
            }
            catch
            {
                m_IQPairsParams2 = null;
                // An empty array, not null, is the fallback. Code that walks m_HWAccListIQConfig
                // after a defaulted group finds zero entries instead of a null reference.
                m_HWAccListIQConfig = new HWAccListIQInfo[0];
                m_GateHoldOffMode = GateHoldOffMode.Auto;
                m_GateRecoveryMode = GateRecoveryMode.Auto;
                m_GateRecovery = 0.0;
                m_GateDelay = 0.0;
                m_GateDuration = 0.0;
                m_GateLevel = 5.0;
                m_GateMethod = GateMethod.None;
                m_GateSlope = GateSlope.Positive;
                m_GateSource = GateSource.ExtRear;
                m_GateType = GateType.Edge;
            }
            try
            {
                // Channel filter group. Seven keys, from alpha through m_ForceFrameTrigSync, stand
                // or fall together under m_IQPairsParams3.
                m_ChannelFilterAlpha = (System.Double)info.GetValue("IQPairsStreamParameters+m_ChannelFilterAlpha", typeof(System.Double));
                m_ChannelFilterBandwidth = (System.Double)info.GetValue("IQPairsStreamParameters+m_ChannelFilterBandwidth", typeof(System.Double));
                m_ChannelFilterDelay = (System.Double)info.GetValue("IQPairsStreamParameters+m_ChannelFilterDelay", typeof(System.Double));
                m_ChannelFilterTapCount = (System.Int32)info.GetValue("IQPairsStreamParameters+m_ChannelFilterTapCount", typeof(System.Int32));
                m_ChannelFilterShape = (ChannelFilterShapeEnum)info.GetValue("IQPairsStreamParameters+m_ChannelFilterShape", typeof(ChannelFilterShapeEnum));
                // A stored taps array is taken as it is. Its length is not compared with
                // m_ChannelFilterTapCount, read two lines earlier, so the two may disagree when
                // both come from the stream.
                m_ChannelFilterTaps = (System.Double[])info.GetValue("IQPairsStreamParameters+m_ChannelFilterTaps", typeof(System.Double[]));
                m_ForceFrameTrigSync = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_ForceFrameTrigSync", typeof(System.Boolean));

                //Cascade Part181
                m_IQPairsParams3 = this;
            }
            catch
            {
                m_IQPairsParams3 = null;
                // In the defaults, the tap array has 256 elements, matching the default tap count
                // of 256. A new Double array is zero-filled, so every default tap is 0.0.
                m_ChannelFilterAlpha = 0.2;
                m_ChannelFilterBandwidth = 0.8;
                m_ChannelFilterDelay = 0.0;
                m_ChannelFilterTapCount = 256;
                m_ChannelFilterShape = ChannelFilterShapeEnum.None;
                m_ChannelFilterTaps = new Double[256];
                m_ForceFrameTrigSync = false;
            }
            try
            {
                // Resource handle, auxiliary IF output and setup flags form one group. A Guid key
                // that is missing or holds another type sends all five fields to their defaults.
                m_ResourceHandle = (Guid)info.GetValue("IQPairsStreamParameters+m_ResourceHandle", typeof(Guid));
                m_AuxIFOutType = (AuxIFOutType)info.GetValue("IQPairsStreamParameters+m_AuxIFOutType", typeof(AuxIFOutType));
                m_ArbIFOutFreq = (System.Double)info.GetValue("IQPairsStreamParameters+m_ArbIFOutFreq", typeof(System.Double));
                m_SetupOnly = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_SetupOnly", typeof(System.Boolean));
                m_EnableAuxTriggerDelay = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_EnableAuxTriggerDelay", typeof(System.Boolean));

                //Cascade Part182
                m_IQPairsParams4 = this;
            }
            catch
            {
                m_IQPairsParams4 = null;
                m_ResourceHandle = Guid.Empty;
                m_AuxIFOutType = AuxIFOutType.Off;
                m_ArbIFOutFreq = 70000000;
                m_SetupOnly = false;
                // m_EnableAuxTriggerDelay falls back to true, unlike the other Boolean fallbacks
                // in this group, which are false.
                m_EnableAuxTriggerDelay = true;
            }
            try
            {
                // Largest group of this kind: fourteen keys share one try. A stream lacking only
                // m_CaptureBitPacking still loses its stored capture name, deep-capture flag and
                // accumulation settings, because the catch overwrites all fourteen.
                m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("IQPairsStreamParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
                m_LowBandSwitchBypass = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_LowBandSwitchBypass", typeof(System.Boolean));
                m_MechanicalAttenuatorBypass = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_MechanicalAttenuatorBypass", typeof(System.Boolean));
                m_CaptureID = (Guid)info.GetValue("IQPairsStreamParameters+m_CaptureID", typeof(Guid));
                m_CaptureName = (System.String)info.GetValue("IQPairsStreamParameters+m_CaptureName", typeof(System.String));
                m_DeepCapture = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_DeepCapture", typeof(System.Boolean));
                m_ArbitrarySampleRate = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_ArbitrarySampleRate", typeof(System.Boolean));
                m_RelativeWBBurstTrigger = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_RelativeWBBurstTrigger", typeof(System.Boolean));
                m_RelativeWBBurstTriggerPeakHoldTime = (System.Double)info.GetValue("IQPairsStreamParameters+m_RelativeWBBurstTriggerPeakHoldTime", typeof(System.Double));
                m_YtfLowNoise = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_YtfLowNoise", typeof(System.Boolean));
                // The accumulation mode is read independently of its count and period. The
                // fallbacks are AccumulationModeEnum.Off with count 1 and period 1, not 0.
                m_AccumulationMode = (AccumulationModeEnum)info.GetValue("IQPairsStreamParameters+m_AccumulationMode", typeof(AccumulationModeEnum));
                m_AccumulationCount = (System.Int32)info.GetValue("IQPairsStreamParameters+m_AccumulationCount", typeof(System.Int32));
                m_AccumulationPeriod = (System.Int32)info.GetValue("IQPairsStreamParameters+m_AccumulationPeriod", typeof(System.Int32));
                m_CaptureBitPacking = (CaptureBitPackingEnum)info.GetValue("IQPairsStreamParameters+m_CaptureBitPacking", typeof(CaptureBitPackingEnum));

                //Cascade Part183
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
                m_RelativeWBBurstTriggerPeakHoldTime = 0.1;
                m_YtfLowNoise = false;
                m_AccumulationMode = AccumulationModeEnum.Off;
                m_AccumulationCount = 1;
                m_AccumulationPeriod = 1;
                m_CaptureBitPacking = CaptureBitPackingEnum.None;
            }
            try
            {
                // The whole object stored under this key comes back as one reference from
                // GetValue. A null stored value stays null.
                m_DataMarshallingObject = (DataMarshallingObject)info.GetValue("IQPairsStreamParameters+m_DataMarshallingObject", typeof(DataMarshallingObject));

                //Cascade Part184
                m_IQPairsParams6 = this;
            }
            catch
            {
                m_IQPairsParams6 = null;
                // The fallback builds a new DataMarshallingObject with its parameterless
                // constructor. After a defaulted group this field is therefore never null, unlike
                // m_HardbopControl in the next group.
                m_DataMarshallingObject = new DataMarshallingObject();
            }
            try
            {
                // m_HardbopControl and the two gate glitch masks share one group. Their fallbacks
                // are null and 0.0 for both masks, so code using m_HardbopControl must allow for
                // null when the group was absent.
                m_HardbopControl = (FeldsparHardbopControl)info.GetValue("IQPairsStreamParameters+m_HardbopControl", typeof(FeldsparHardbopControl));
                m_GateGlitchMaskHigh = (System.Double)info.GetValue("IQPairsStreamParameters+m_GateGlitchMaskHigh", typeof(System.Double));
                m_GateGlitchMaskLow = (System.Double)info.GetValue("IQPairsStreamParameters+m_GateGlitchMaskLow", typeof(System.Double));

                //Cascade Part185
                m_IQPairsParams7 = this;
            }
            catch
            {
                m_IQPairsParams7 = null;
                m_HardbopControl = null;
                m_GateGlitchMaskHigh = 0.0;
                m_GateGlitchMaskLow = 0.0;
            }
            try
            {
                // RF preselector group. Its two frequency fallbacks are fixed numbers in the catch
                // and are not computed from m_CenterFrequency or any other field read earlier.
                m_UseRFPreselector = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_UseRFPreselector", typeof(System.Boolean));
                m_RFPresel_BandLock = (RFPresel_BandLockEnum)info.GetValue("IQPairsStreamParameters+m_RFPresel_BandLock", typeof(RFPresel_BandLockEnum));
                m_RFPresel_CalPath = (RFPresel_CalPathEnum)info.GetValue("IQPairsStreamParameters+m_RFPresel_CalPath", typeof(RFPresel_CalPathEnum));
                m_RFPresel_FilterTuningFrequency = (System.Double)info.GetValue("IQPairsStreamParameters+m_RFPresel_FilterTuningFrequency", typeof(System.Double));
                m_RFPresel_DDSFrequency = (System.Double)info.GetValue("IQPairsStreamParameters+m_RFPresel_DDSFrequency", typeof(System.Double));

                //Cascade Part186
                m_IQPairsParams8 = this;
            }
            catch
            {
                m_IQPairsParams8 = null;
                m_UseRFPreselector = false;
                m_RFPresel_BandLock = RFPresel_BandLockEnum.None;
                m_RFPresel_CalPath = RFPresel_CalPathEnum.Off;
                m_RFPresel_FilterTuningFrequency = 50000000;
                m_RFPresel_DDSFrequency = 30000000;
            }
            try
            {
                // MixerSetup is read as one object, like the marshalling object above. The
                // fallback is a new MixerSetup, not null.
                m_MixerSetup = (MixerSetup)info.GetValue("IQPairsStreamParameters+m_MixerSetup", typeof(MixerSetup));

                //Cascade Part187
                m_IQPairsParams9 = this;
            }
            catch
            {
                m_IQPairsParams9 = null;
                m_MixerSetup = new MixerSetup();
            }
            try
            {
                // External switch box group. Its fallbacks turn the switch box and preamp off and
                // select ExternalSignalInput.RFInputOutput0.
                m_UseExternalSwitchBox = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_UseExternalSwitchBox", typeof(System.Boolean));
                m_ExternalRxInSwitch = (ExternalSignalInput)info.GetValue("IQPairsStreamParameters+m_ExternalRxInSwitch", typeof(ExternalSignalInput));
                m_ExternalRxPreampOn = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_ExternalRxPreampOn", typeof(System.Boolean));

                //Cascade Part188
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
                // The correction ID list falls back to null, not an empty array. This differs from
                // m_HWAccListIQConfig, which falls back to an empty array.
                m_ExtAmpCorIDs = (System.String[])info.GetValue("IQPairsStreamParameters+m_ExtAmpCorIDs", typeof(System.String[]));
                m_ExtendIfFlatness = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_ExtendIfFlatness", typeof(System.Boolean));

                //Cascade Part189
                m_IQPairsParams11 = this;
            }
            catch
            {
                m_IQPairsParams11 = null;
                m_ExtAmpCorIDs = null;
                m_ExtendIfFlatness = false;
            }
            // No key is read in this step. It only points m_IQPairsStreamParams at this object, so
            // that marker is set whatever the stream contains.
            try
            {
                //Cascade Part190
                m_IQPairsStreamParams = this;
            }
            catch
            {
                m_IQPairsStreamParams = null;
            }
            try
            {
                // Sync route group, with one key. If it is absent, m_SyncRoute becomes
                // SyncConfig.None and m_IQPairsParams12 is null.
                m_SyncRoute = (SyncConfig)info.GetValue("IQPairsStreamParameters+m_SyncRoute", typeof(SyncConfig));

                //Cascade Part191
                m_IQPairsParams12 = this;
            }
            catch
            {
                m_IQPairsParams12 = null;
                m_SyncRoute = SyncConfig.None;
            }
            try
            {
                // The frequency mask trigger setup is one object. Its fallback is null, so readers
                // must allow for a missing setup.
                m_FrequencyMaskTriggerSetup = (FrequencyMaskTriggerSetup)info.GetValue("IQPairsStreamParameters+m_FrequencyMaskTriggerSetup", typeof(FrequencyMaskTriggerSetup));

                //Cascade Part192
                m_IQPairsParams13 = this;
            }
            catch
            {
                m_IQPairsParams13 = null;
                m_FrequencyMaskTriggerSetup = null;
            }
            try
            {
                // Front-end gain group. m_AutoFeGain falls back to -10, while the preamp gain and
                // attenuation fall back to 0.0 and automatic mode to false.
                m_VarPreampGain = (System.Double)info.GetValue("IQPairsStreamParameters+m_VarPreampGain", typeof(System.Double));
                m_FeElectAttenuation = (System.Double)info.GetValue("IQPairsStreamParameters+m_FeElectAttenuation", typeof(System.Double));
                m_AutoFeGainMode = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_AutoFeGainMode", typeof(System.Boolean));
                m_AutoFeGain = (System.Double)info.GetValue("IQPairsStreamParameters+m_AutoFeGain", typeof(System.Double));

                //Cascade Part193
                m_IQPairsParams14 = this;
            }
            catch
            {
                m_IQPairsParams14 = null;
                m_VarPreampGain = 0.0;
                m_FeElectAttenuation = 0.0;
                m_AutoFeGainMode = false;
                m_AutoFeGain = -10;
            }
            try
            {
                // Another fourteen-key group covering switch box preamp level, user ports,
                // transceiver modes, LISN type, front-end setup and path optimization. A single
                // absent key resets all fourteen.
                m_ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)info.GetValue("IQPairsStreamParameters+m_ExternalRxPreampLevel", typeof(ExternalSwitchBoxPreampLevel));
                m_CustomUserPortEnabled = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_CustomUserPortEnabled", typeof(System.Boolean));
                m_IOBCustomOutput = (System.Int32)info.GetValue("IQPairsStreamParameters+m_IOBCustomOutput", typeof(System.Int32));
                m_DiagnosticMode = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_DiagnosticMode", typeof(System.Boolean));
                m_Transceiver1Mode = (LISNTransceiverMode)info.GetValue("IQPairsStreamParameters+m_Transceiver1Mode", typeof(LISNTransceiverMode));
                m_Transceiver2Mode = (LISNTransceiverMode)info.GetValue("IQPairsStreamParameters+m_Transceiver2Mode", typeof(LISNTransceiverMode));
                m_UserPort1Direction = (LISNUserPortDirection)info.GetValue("IQPairsStreamParameters+m_UserPort1Direction", typeof(LISNUserPortDirection));
                m_UserPort2Direction = (LISNUserPortDirection)info.GetValue("IQPairsStreamParameters+m_UserPort2Direction", typeof(LISNUserPortDirection));
                m_LISNType = (LISNType)info.GetValue("IQPairsStreamParameters+m_LISNType", typeof(LISNType));
                m_UserPortLine = (UserPortLine)info.GetValue("IQPairsStreamParameters+m_UserPortLine", typeof(UserPortLine));
                m_ProtectiveEarthMode = (LISNPEarth)info.GetValue("IQPairsStreamParameters+m_ProtectiveEarthMode", typeof(LISNPEarth));
                m_HighPassFilterMode = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_HighPassFilterMode", typeof(System.Boolean));
                // The requested type is the interface IFrontEndSetup. The stream supplies whatever
                // concrete object was stored, and the cast succeeds only if that object implements
                // the interface. Otherwise the exception sends the group to its defaults, where
                // m_FrontEndSetup is null.
                m_FrontEndSetup = (IFrontEndSetup)info.GetValue("IQPairsStreamParameters+m_FrontEndSetup", typeof(IFrontEndSetup));
                m_SignalPathOptimization = (SignalPathOptimizationMode)info.GetValue("IQPairsStreamParameters+m_SignalPathOptimization", typeof(SignalPathOptimizationMode));

                //Cascade Part194
                m_IQPairsParams15 = this;
            }
            catch
            {
                m_IQPairsParams15 = null;
                m_ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
                m_CustomUserPortEnabled = false;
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
                m_FrontEndSetup = null;
                m_SignalPathOptimization = SignalPathOptimizationMode.Auto;
            }
            try
            {
                // Trigger outputs 3 and 4, the connected-module list, the time qualification
                // settings and the channel filter tap mode are grouped here. The fallbacks switch
                // both outputs off with positive polarity.
                m_Trigger3Output = (TriggerOutType)info.GetValue("IQPairsStreamParameters+m_Trigger3Output", typeof(TriggerOutType));
                m_Trigger3OutputPolarity = (TriggerOutPolarity)info.GetValue("IQPairsStreamParameters+m_Trigger3OutputPolarity", typeof(TriggerOutPolarity));
                m_Trigger4Output = (TriggerOutType)info.GetValue("IQPairsStreamParameters+m_Trigger4Output", typeof(TriggerOutType));
                m_Trigger4OutputPolarity = (TriggerOutPolarity)info.GetValue("IQPairsStreamParameters+m_Trigger4OutputPolarity", typeof(TriggerOutPolarity));
                // The connected-module list is an Int32 array. It falls back to null, not an empty
                // array, when the group is absent.
                m_SyncRouteConnectedModules = (Int32[])info.GetValue("IQPairsStreamParameters+m_SyncRouteConnectedModules", typeof(Int32[]));
                m_TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)info.GetValue("IQPairsStreamParameters+m_TriggerTimeQualificationCriterion", typeof(TriggerTimeQualificationCriteria));
                m_TriggerTimeQualifyDuration1 = (System.Double)info.GetValue("IQPairsStreamParameters+m_TriggerTimeQualifyDuration1", typeof(System.Double));
                m_TriggerTimeQualifyDuration2 = (System.Double)info.GetValue("IQPairsStreamParameters+m_TriggerTimeQualifyDuration2", typeof(System.Double));
                m_ChannelFilterMode = (ChannelFilterTapMode)info.GetValue("IQPairsStreamParameters+m_ChannelFilterMode", typeof(ChannelFilterTapMode));

                //Cascade Part195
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
            try
            {
                // IF gain offset and PXI trigger output group. The fallbacks are index 0, output
                // Off and positive polarity, with a 0 gain offset.
                m_IFGainOffset = (System.Int32)info.GetValue("IQPairsStreamParameters+m_IFGainOffset", typeof(System.Int32));
                m_PxiTriggerOutputIndex = (System.Int32)info.GetValue("IQPairsStreamParameters+m_PxiTriggerOutputIndex", typeof(System.Int32));
                m_PxiTriggerOutput = (TriggerOutType)info.GetValue("IQPairsStreamParameters+m_PxiTriggerOutput", typeof(TriggerOutType));
                m_PxiTriggerOutputPolarity = (TriggerOutPolarity)info.GetValue("IQPairsStreamParameters+m_PxiTriggerOutputPolarity", typeof(TriggerOutPolarity));

                //Cascade Part196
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
                // Segmented capture group of fifteen keys, ending with image protection and
                // second-input attenuation. One missing key resets all fifteen.
                m_SegmentedCapture = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_SegmentedCapture", typeof(System.Boolean));
                m_SegmentCount = (System.Int32)info.GetValue("IQPairsStreamParameters+m_SegmentCount", typeof(System.Int32));
                // Each time value and its points value, such as m_SegmentPreTrigger and
                // m_SegmentPreTriggerPoints, is read separately. Neither is computed from the
                // other here, and the fallbacks set both to 0.
                m_SegmentPreTrigger = (System.Double)info.GetValue("IQPairsStreamParameters+m_SegmentPreTrigger", typeof(System.Double));
                m_SegmentPreTriggerPoints = (System.Int32)info.GetValue("IQPairsStreamParameters+m_SegmentPreTriggerPoints", typeof(System.Int32));
                m_SegmentPostTrigger = (System.Double)info.GetValue("IQPairsStreamParameters+m_SegmentPostTrigger", typeof(System.Double));
                m_SegmentPostTriggerPoints = (System.Int32)info.GetValue("IQPairsStreamParameters+m_SegmentPostTriggerPoints", typeof(System.Int32));
                m_FixedSegmentLength = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_FixedSegmentLength", typeof(System.Boolean));
                m_FastSegmentRearm = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_FastSegmentRearm", typeof(System.Boolean));
                m_SegmentTrigger = (TriggerSource)info.GetValue("IQPairsStreamParameters+m_SegmentTrigger", typeof(TriggerSource));
                m_SegmentTriggerLevel = (System.Double)info.GetValue("IQPairsStreamParameters+m_SegmentTriggerLevel", typeof(System.Double));
                m_SegmentTriggerSlope = (TriggerSlope)info.GetValue("IQPairsStreamParameters+m_SegmentTriggerSlope", typeof(TriggerSlope));
                m_SegmentLength = (System.Double)info.GetValue("IQPairsStreamParameters+m_SegmentLength", typeof(System.Double));
                m_SegmentLengthPoints = (System.Int32)info.GetValue("IQPairsStreamParameters+m_SegmentLengthPoints", typeof(System.Int32));
                m_ImageProtect = (ImageProtectMode)info.GetValue("IQPairsStreamParameters+m_ImageProtect", typeof(ImageProtectMode));
                m_SecondInputAttenuation = (System.Double)info.GetValue("IQPairsStreamParameters+m_SecondInputAttenuation", typeof(System.Double));

                //Cascade Part197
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
                // The segment trigger falls back to TriggerSource.Video with level -40 and
                // positive slope, even though segmented capture itself falls back to off.
                m_SegmentTrigger = TriggerSource.Video;
                m_SegmentTriggerLevel = -40;
                m_SegmentTriggerSlope = TriggerSlope.Positive;
                m_SegmentLength = 0;
                m_SegmentLengthPoints = 0;
                m_ImageProtect = ImageProtectMode.Off;
                m_SecondInputAttenuation = 20;
            }
            try
            {
                // Sync route group value, with one key. Its fallback is SyncRouteGroup.None.
                m_SyncRouteGroup = (SyncRouteGroup)info.GetValue("IQPairsStreamParameters+m_SyncRouteGroup", typeof(SyncRouteGroup));

                //Cascade Part198
                m_IQPairsParams19 = this;
            }
            catch
            {
                m_IQPairsParams19 = null;
                m_SyncRouteGroup = SyncRouteGroup.None;
            }
            // A marker-only step: no key is read, and m_IQPairsStreamParams2 is pointed at this
            // object whatever the stream holds.
            try
            {
                //Cascade Part199
                m_IQPairsStreamParams2 = this;
            }
            catch
            {
                m_IQPairsStreamParams2 = null;
            }
            try
            {
                // LO dithering flag, a single-key group that falls back to false.
                m_LoDithering = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_LoDithering", typeof(System.Boolean));

                //Cascade Part200
                m_IQPairsParams20 = this;
            }
            catch
            {
                m_IQPairsParams20 = null;
                m_LoDithering = false;
            }
            try
            {
                // The image shift type is in its own group, apart from m_ImageShiftCustom just
                // below. A stream can therefore restore the type but leave the custom value at its
                // fallback of 0, or the reverse.
                m_ImageShiftType = (ImageShiftFrequency)info.GetValue("IQPairsStreamParameters+m_ImageShiftType", typeof(ImageShiftFrequency));

                //Cascade Part201
                m_IQPairsParams21 = this;
            }
            catch
            {
                m_IQPairsParams21 = null;
                m_ImageShiftType = ImageShiftFrequency.None;
            }
            try
            {
                // The custom image shift and the segment timeout share a group. The timeout falls
                // back to -1, not 0.
                m_ImageShiftCustom = (System.Double)info.GetValue("IQPairsStreamParameters+m_ImageShiftCustom", typeof(System.Double));
                m_SegmentTimeout = (System.Double)info.GetValue("IQPairsStreamParameters+m_SegmentTimeout", typeof(System.Double));

                //Cascade Part202
                m_IQPairsParams22 = this;
            }
            catch
            {
                m_IQPairsParams22 = null;
                m_ImageShiftCustom = 0;
                m_SegmentTimeout = -1;
            }
            try
            {
                // Software FIR filter, TR port path, spur dodging and segment trigger hysteresis
                // form one group. The hysteresis falls back to -1, like the segment timeout above.
                m_SoftwareFilterSelect = (SoftwareFirFilterType)info.GetValue("IQPairsStreamParameters+m_SoftwareFilterSelect", typeof(SoftwareFirFilterType));
                m_TRPortPathSelect = (TRPortPathSelection)info.GetValue("IQPairsStreamParameters+m_TRPortPathSelect", typeof(TRPortPathSelection));
                m_DodgeSpurs = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_DodgeSpurs", typeof(System.Boolean));
                m_SegmentTriggerHysteresis = (System.Double)info.GetValue("IQPairsStreamParameters+m_SegmentTriggerHysteresis", typeof(System.Double));

                //Cascade Part203
                m_IQPairsParams23 = this;
            }
            catch
            {
                m_IQPairsParams23 = null;
                m_SoftwareFilterSelect = SoftwareFirFilterType.None;
                m_TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
                m_DodgeSpurs = false;
                m_SegmentTriggerHysteresis = -1;
            }
            try
            {
                // RF preselector filter selection, a single-key group that falls back to
                // RFPresel_Filter_Selection.Normal.
                m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue("IQPairsStreamParameters+m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));

                //Cascade Part204
                m_IQPairsParams24 = this;
            }
            catch
            {
                m_IQPairsParams24 = null;
                m_RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            }
            // A marker-only step that sets m_IQPairsStreamParams10 to this without reading a key.
            try
            {
                //Cascade Part205
                m_IQPairsStreamParams10 = this;
            }
            catch
            {
                m_IQPairsStreamParams10 = null;
            }
            try
            {
                // m_AcquisitionPoints64 is read separately from the Int32 m_AcquisitionPoints in
                // the core section. When its key is absent it becomes 0 and is not copied from the
                // 32-bit field.
                m_AcquisitionPoints64 = (System.Int64)info.GetValue("IQPairsStreamParameters+m_AcquisitionPoints64", typeof(System.Int64));

                //Cascade Part206
                m_IQPairsParams25 = this;
            }
            catch
            {
                m_IQPairsParams25 = null;
                m_AcquisitionPoints64 = 0;
            }
            // A marker-only step that sets m_IQPairsStreamParams11 to this without reading a key.
            try
            {
                //Cascade Part207
                m_IQPairsStreamParams11 = this;
            }
            catch
            {
                m_IQPairsStreamParams11 = null;
            }
            try
            {
                m_UsePortInSharedMemoryMap = (System.Boolean)info.GetValue("IQPairsStreamParameters+m_UsePortInSharedMemoryMap", typeof(System.Boolean));

                //Cascade Part208
                m_IQPairsParams26 = this;
            }
            catch
            {
                m_IQPairsParams26 = null;
            }
            // A marker-only step that sets m_IQPairsStreamParams12 to this without reading a key.
            try
            {
                //Cascade Part209
                m_IQPairsStreamParams12 = this;
            }
            catch
            {
                m_IQPairsStreamParams12 = null;
            }
            try
            {
                // The external comb calibration corrections come back as a Guid array. The
                // fallback is null, not an empty array.
                m_ExternalCombCalibrationCorrections = (Guid[])info.GetValue("IQPairsStreamParameters+m_ExternalCombCalibrationCorrections", typeof(Guid[]));

                //Cascade Part210
                m_IQPairsParams27 = this;
            }
            catch
            {
                m_IQPairsParams27 = null;
                m_ExternalCombCalibrationCorrections = null;
            }
            // The rest of the constructor reads no keys. It sets the later stream markers to this
            // in the order 3, 4, 5, 6, 7, 8, 9 and then 13. Markers 10, 11 and 12 were already set
            // in the steps above.
            try
            {
                //Cascade Part211
                m_IQPairsStreamParams3 = this;
            }
            catch
            {
                m_IQPairsStreamParams3 = null;
            }
            try
            {
                //Cascade Part212
                m_IQPairsStreamParams4 = this;
            }
            catch
            {
                m_IQPairsStreamParams4 = null;
            }
            try
            {
                //Cascade Part213
                m_IQPairsStreamParams5 = this;
            }
            catch
            {
                m_IQPairsStreamParams5 = null;
            }
            try
            {
                //Cascade Part214
                m_IQPairsStreamParams6 = this;
            }
            catch
            {
                m_IQPairsStreamParams6 = null;
            }
            try
            {
                //Cascade Part215
                m_IQPairsStreamParams7 = this;
            }
            catch
            {
                m_IQPairsStreamParams7 = null;
            }
            try
            {
                //Cascade Part216
                m_IQPairsStreamParams8 = this;
            }
            catch
            {
                m_IQPairsStreamParams8 = null;
            }
            try
            {
                //Cascade Part217
                m_IQPairsStreamParams9 = this;
            }
            catch
            {
                m_IQPairsStreamParams9 = null;
            }
            // Final step. After m_IQPairsStreamParams13 is set, the constructor returns with no
            // further reads or checks.
            try
            {
                //Cascade Part218
                m_IQPairsStreamParams13 = this;
            }
            catch
            {
                m_IQPairsStreamParams13 = null;
            }
        }
        #endregion
    }
}
