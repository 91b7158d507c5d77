/*
 * Rebuilds an APD capture configuration from a SerializationInfo during .NET deserialization,
 * after the base class has restored its own state. A core block of keys is read with no error
 * handling, so if any of them is missing or cannot be converted, the whole constructor throws. The
 * remaining settings are read in a long chain of independent try/catch groups. When every read in
 * a group succeeds, that group's marker field is set to this instance. When any read fails, the
 * marker is set to null and the catch assigns fixed fallback values, so a stream that holds only
 * some of the groups still loads, and the markers show which groups were present.
 */
using System;
using System.Runtime.InteropServices;
using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.Apd
{
    /// <summary>Stores information that configures a APD capture.</summary>
    public partial class ApdParameters : PhysicsParameters, IApdParams9,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22,
        IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16,
        IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10,
        IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4,
        IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
        IApdParams2, IApdParams1, System.Runtime.Serialization.ISerializable
    {
        #region Constructors

        #region Serialization

        /// <summary>Reads configuration settings from memory.</summary>
        /// <param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo">SerializationInfo</see> represeting the data to read from memory.</param>
        /// <param name="context">A <see cref="System.Runtime.Serialization.StreamingContext">StreamingContext</see> representing the context of the serialized data.</param>
        public ApdParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // The keys in this block are read outside any try, so if one is absent GetValue throws
            // a SerializationException and construction fails; any stream given to this
            // constructor must carry at least these keys. Each key is the class name, a plus sign
            // and the field name, and it has to match exactly the name the value was stored under,
            // or the read fails.
            m_ADCDirect = (bool)info.GetValue("ApdParameters+m_ADCDirect", typeof(bool));
            // Enum values are unboxed back to their enum type. If the stored value cannot be
            // converted to the requested type, GetValue throws an InvalidCastException, which
            // here, outside any try, also ends construction.
            m_ADCDither = (ADCDitherMode)info.GetValue("ApdParameters+m_ADCDither", typeof(ADCDitherMode));
            // m_AcquisitionPoints is a 32-bit count read as required. The 64-bit
            // m_AcquisitionPoints64 is read much later in its own optional group and falls back to
            // 0 no matter what is loaded here.
            m_AcquisitionPoints = (int)info.GetValue("ApdParameters+m_AcquisitionPoints", typeof(int));
            m_AcquisitionTime = (double)info.GetValue("ApdParameters+m_AcquisitionTime", typeof(double));
            m_AutoAttenuator = (bool)info.GetValue("ApdParameters+m_AutoAttenuator", typeof(bool));
            m_CenterFrequency = (double)info.GetValue("ApdParameters+m_CenterFrequency", typeof(double));
            m_DataFormat = (DataFormat)info.GetValue("ApdParameters+m_DataFormat", typeof(DataFormat));
            // A string key may hold null, and casting null to string does not throw, so
            // m_DataSourceLocation can be null after loading even though this read succeeded.
            m_DataSourceLocation = (string)info.GetValue("ApdParameters+m_DataSourceLocation", typeof(string));
            m_DataSourceLocationType = (DataSource.LocationType)info.GetValue("ApdParameters+m_DataSourceLocationType", typeof(DataSource.LocationType));
            m_DataSourceSimulationType = (DataSource.SimulationType)info.GetValue("ApdParameters+m_DataSourceSimulationType", typeof(DataSource.SimulationType));
            m_DCCoupled = (bool)info.GetValue("ApdParameters+m_DCCoupled", typeof(bool));
            m_ElecAttBypass = (bool)info.GetValue("ApdParameters+m_ElecAttBypass", typeof(bool));
            m_ElecAttenuation = (double)info.GetValue("ApdParameters+m_ElecAttenuation", typeof(double));
            m_ExternalAtten = (double)info.GetValue("ApdParameters+m_ExternalAtten", typeof(double));
            m_FilterShape = (RBWType)info.GetValue("ApdParameters+m_FilterShape", typeof(RBWType));
            m_FrameTrigOffsetOnce = (double)info.GetValue("ApdParameters+m_FrameTrigOffsetOnce", typeof(double));
            m_FrameTriggerPeriod = (double)info.GetValue("ApdParameters+m_FrameTriggerPeriod", typeof(double));
            m_FrameTriggerSync = (PeriodTrigSyncSource)info.GetValue("ApdParameters+m_FrameTriggerSync", typeof(PeriodTrigSyncSource));
            m_IFBW = (double)info.GetValue("ApdParameters+m_IFBW", typeof(double));
            m_IFMixACPFilter = (bool)info.GetValue("ApdParameters+m_IFMixACPFilter", typeof(bool));
            m_IFWideMax = (bool)info.GetValue("ApdParameters+m_IFWideMax", typeof(bool));
            m_IFGain = (double)info.GetValue("ApdParameters+m_IFGain", typeof(double));
            m_IFType = (IFTypes)info.GetValue("ApdParameters+m_IFType", typeof(IFTypes));
            m_LOMode = (LOMode)info.GetValue("ApdParameters+m_LOMode", typeof(LOMode));
            m_MechAttenuation = (double)info.GetValue("ApdParameters+m_MechAttenuation", typeof(double));
            m_PreFilterBW = (double)info.GetValue("ApdParameters+m_PreFilterBW", typeof(double));
            m_PreFilterEnable = (PreFilterEnable)info.GetValue("ApdParameters+m_PreFilterEnable", typeof(PreFilterEnable));
            m_PreAmpMode = (PreAmpMode)info.GetValue("ApdParameters+m_PreAmpMode", typeof(PreAmpMode));
            m_PreSelectorOffset = (double)info.GetValue("ApdParameters+m_PreSelectorOffset", typeof(double));
            m_RecycleData = (OffLowMedHigh)info.GetValue("ApdParameters+m_RecycleData", typeof(OffLowMedHigh));
            m_RFGain = (double)info.GetValue("ApdParameters+m_RFGain", typeof(double));
            m_SampleTime = (double)info.GetValue("ApdParameters+m_SampleTime", typeof(double));
            m_SignalInput = (SignalInput)info.GetValue("ApdParameters+m_SignalInput", typeof(SignalInput));
            m_TimeCorrections = (OnOff)info.GetValue("ApdParameters+m_TimeCorrections", typeof(OnOff));
            m_TriggerDelay = (double)info.GetValue("ApdParameters+m_TriggerDelay", typeof(double));
            m_TriggerDelayPoints = (int)info.GetValue("ApdParameters+m_TriggerDelayPoints", typeof(int));
            m_TriggerGlitchMaskHigh = (double)info.GetValue("ApdParameters+m_TriggerGlitchMaskHigh", typeof(double));
            m_TriggerGlitchMaskLow = (double)info.GetValue("ApdParameters+m_TriggerGlitchMaskLow", typeof(double));
            m_TriggerHoldoff = (double)info.GetValue("ApdParameters+m_TriggerHoldoff", typeof(double));
            m_TriggerLevel = (double)info.GetValue("ApdParameters+m_TriggerLevel", typeof(double));
            m_TriggerSlope = (TriggerSlope)info.GetValue("ApdParameters+m_TriggerSlope", typeof(TriggerSlope));
            m_TriggerSource = (TriggerSource)info.GetValue("ApdParameters+m_TriggerSource", typeof(TriggerSource));
            m_TriggerTimeout = (double)info.GetValue("ApdParameters+m_TriggerTimeout", typeof(double));
            m_Trigger1Output = (TriggerOutType)info.GetValue("ApdParameters+m_Trigger1Output", typeof(TriggerOutType));
            m_Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue("ApdParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
            m_Trigger2Output = (TriggerOutType)info.GetValue("ApdParameters+m_Trigger2Output", typeof(TriggerOutType));
            m_Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue("ApdParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
            m_UsePreSelector = (bool)info.GetValue("ApdParameters+m_UsePreSelector", typeof(bool));
            m_VideoDecimation = (int)info.GetValue("ApdParameters+m_VideoDecimation", typeof(int));
            m_VideoDecimationMode = (AutoManual)info.GetValue("ApdParameters+m_VideoDecimationMode", typeof(AutoManual));
            m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("ApdParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
            m_ExternalReferenceFrequency = (double)info.GetValue("ApdParameters+m_ExternalReferenceFrequency", typeof(double));
            m_IQAccuracyMode = (bool)info.GetValue("ApdParameters+m_IQAccuracyMode", typeof(bool));
            // m_IQPairsParams is pointed at this instance only after every required key above has
            // loaded. Unlike the markers below, it has no null fallback, because any failure
            // before this line throws out of the constructor.
            m_IQPairsParams = this;
            // From here each try block is one optional group read as a unit: every key in it must
            // load, or the first failure jumps to the catch. The bare catch takes any exception,
            // whether a missing key or an unconvertible type. Groups do not depend on one another,
            // so a missing group does not stop the later ones from being tried. For example, a
            // stream lacking the DataMarshallingObject key but holding m_HardbopControl still
            // loads the latter.
            try
            {
                // A value that loads before a failing read in the same group is overwritten by the
                // catch. For example, if m_SingleCapture and m_CenterAmptd load but m_AmptdBinRes
                // is missing, they end up as false and 0.0, not their stored values.
                m_SingleCapture = (bool)info.GetValue("ApdParameters+m_SingleCapture", typeof(bool));
                m_CenterAmptd = (double)info.GetValue("ApdParameters+m_CenterAmptd", typeof(double));
                m_AmptdBinRes = (double)info.GetValue("ApdParameters+m_AmptdBinRes", typeof(double));
                m_MeasTime = (double)info.GetValue("ApdParameters+m_MeasTime", typeof(double));
                m_BlocksPerCapture = (int)info.GetValue("ApdParameters+m_BlocksPerCapture", typeof(int));
                m_HistogramUpdateRate = (double)info.GetValue("ApdParameters+m_HistogramUpdateRate", typeof(double));
                m_SampleRate = (double)info.GetValue("ApdParameters+m_SampleRate", typeof(double));
                m_HistogramSize = (double)info.GetValue("ApdParameters+m_HistogramSize", typeof(double));
                m_BlockSize = (double)info.GetValue("ApdParameters+m_BlockSize", typeof(double));
                m_Shift = (double)info.GetValue("ApdParameters+m_Shift", typeof(double));
                m_Offset = (double)info.GetValue("ApdParameters+m_Offset", typeof(double));
                m_HistogramOutOfRange = (bool)info.GetValue("ApdParameters+m_HistogramOutOfRange", typeof(bool));
                m_ContinuousCapture = (bool)info.GetValue("ApdParameters+m_ContinuousCapture", typeof(bool));
                // The marker is assigned as the last statement of the group, so it becomes this
                // instance only when every read above it has succeeded. Testing it against null
                // tells whether the group's values came from the stream.
                m_ApdParams1 =this ;
            }
            catch
            {
                // Setting the marker to null records that the values assigned below are fallbacks
                // rather than loaded data.
                m_ApdParams1 = null;
                m_SingleCapture = false;
                m_CenterAmptd = 0.0;
                m_AmptdBinRes = 0.0;
                m_MeasTime = 0.0;
                // m_BlocksPerCapture falls back to 1, not 0, unlike the other numeric fields of
                // this group.
                m_BlocksPerCapture = 1;
                m_HistogramUpdateRate = 0.0;
                m_SampleRate = 0.0;
                m_HistogramSize = 0.0;
                m_BlockSize = 0.0;
                m_Shift = 0.0;
                m_Offset = 0.0;
                // m_HistogramOutOfRange and m_ContinuousCapture both fall back to true, while
                // m_SingleCapture falls back to false.
                m_HistogramOutOfRange = true;
                m_ContinuousCapture = true;
            }
            // The two frame-trigger glitch-mask values form their own group with marker
            // m_IQPairsParams1. If either key is missing, both become 0.0.
            try
            {
                m_FrameTrigSyncGlitchMaskHigh = (double)info.GetValue("ApdParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(double));
                m_FrameTrigSyncGlitchMaskLow = (double)info.GetValue("ApdParameters+m_FrameTrigSyncGlitchMaskLow", typeof(double));
                m_IQPairsParams1 =this ;
            }
            catch
            {
                m_IQPairsParams1 = null;
                m_FrameTrigSyncGlitchMaskHigh = 0.0;
                m_FrameTrigSyncGlitchMaskLow = 0.0;
            }
            try
            {
                // The first key of this group is an array of HWAccListIQInfo, followed by eleven
                // gate settings. A failure on any of the twelve sends the whole group to the
                // catch.
                m_HWAccListIQConfig = (HWAccListIQInfo[])info.GetValue("ApdParameters+m_HWAccListIQConfig", typeof(HWAccListIQInfo[]));
                m_GateHoldOffMode = (GateHoldOffMode)info.GetValue("ApdParameters+m_GateHoldOffMode", typeof(GateHoldOffMode));
                m_GateHoldOff = (double)info.GetValue("ApdParameters+m_GateHoldOff", typeof(double));
                m_GateRecoveryMode = (GateRecoveryMode)info.GetValue("ApdParameters+m_GateRecoveryMode", typeof(GateRecoveryMode));
                m_GateRecovery = (double)info.GetValue("ApdParameters+m_GateRecovery", typeof(double));
                m_GateDelay = (double)info.GetValue("ApdParameters+m_GateDelay", typeof(double));
                m_GateDuration = (double)info.GetValue("ApdParameters+m_GateDuration", typeof(double));
                m_GateLevel = (double)info.GetValue("ApdParameters+m_GateLevel", typeof(double));
                m_GateMethod = (GateMethod)info.GetValue("ApdParameters+m_GateMethod", typeof(GateMethod));
                m_GateSlope = (GateSlope)info.GetValue("ApdParameters+m_GateSlope", typeof(GateSlope));
                m_GateSource = (GateSource)info.GetValue("ApdParameters+m_GateSource", typeof(GateSource));
                m_GateType = (GateType)info.GetValue("ApdParameters+m_GateType", typeof(GateType));
                m_IQPairsParams2 =this ;
            }
            catch
            {
                m_IQPairsParams2 = null;
                // The fallback for m_HWAccListIQConfig is an empty array rather than null, so code
                // that iterates it sees zero entries instead of a null reference.
                m_HWAccListIQConfig = new HWAccListIQInfo[0];
                m_GateHoldOffMode = GateHoldOffMode.Auto;
                m_GateRecoveryMode = GateRecoveryMode.Auto;
                m_GateRecovery = 0.0;
                m_GateDelay = 0.0;
                m_GateDuration = 0.0;
                // m_GateLevel falls back to 5, while the gate delay, duration and recovery fall
                // back to 0.0.
                m_GateLevel = 5;
                m_GateMethod = GateMethod.None;
                m_GateSlope = GateSlope.Positive;
                m_GateSource = GateSource.ExtRear;
                m_GateType = GateType.Edge;
            }
            try
            {
                // The channel filter alpha, bandwidth, delay, tap count, shape, tap array and
                // m_ForceFrameTrigSync load together under marker m_IQPairsParams3.
                m_ChannelFilterAlpha = (double)info.GetValue("ApdParameters+m_ChannelFilterAlpha", typeof(double));
                m_ChannelFilterBandwidth = (double)info.GetValue("ApdParameters+m_ChannelFilterBandwidth", typeof(double));
                m_ChannelFilterDelay = (double)info.GetValue("ApdParameters+m_ChannelFilterDelay", typeof(double));
                m_ChannelFilterTapCount = (int)info.GetValue("ApdParameters+m_ChannelFilterTapCount", typeof(int));
                m_ChannelFilterShape = (ChannelFilterShapeEnum)info.GetValue("ApdParameters+m_ChannelFilterShape", typeof(ChannelFilterShapeEnum));
                // The tap array is stored as a double array. Its loaded length need not equal
                // m_ChannelFilterTapCount, because each is read from its own key.
                m_ChannelFilterTaps = (double[])info.GetValue("ApdParameters+m_ChannelFilterTaps", typeof(double[]));
                m_ForceFrameTrigSync = (bool)info.GetValue("ApdParameters+m_ForceFrameTrigSync", typeof(bool));
                m_IQPairsParams3 =this ;
            }
            catch
            {
                m_IQPairsParams3 = null;
                // The fallback alpha is 0.2 and the fallback bandwidth 0.8, not zero.
                m_ChannelFilterAlpha = 0.2;
                m_ChannelFilterBandwidth = 0.8;
                m_ChannelFilterDelay = 0.0;
                m_ChannelFilterTapCount = 256;
                m_ChannelFilterShape = ChannelFilterShapeEnum.None;
                // The fallback tap array has 256 elements, matching the fallback
                // m_ChannelFilterTapCount of 256, so count and length agree. Every tap is 0.0,
                // because a new double array is zero-filled.
                m_ChannelFilterTaps = new double[256];
                m_ForceFrameTrigSync = false;
            }
            try
            {
                // Guid is a value type and is unboxed directly. A missing key sends the resource
                // handle, aux IF output settings, m_SetupOnly and m_EnableAuxTriggerDelay to the
                // catch together.
                m_ResourceHandle = (Guid)info.GetValue("ApdParameters+m_ResourceHandle", typeof(Guid));
                m_AuxIFOutType = (AuxIFOutType)info.GetValue("ApdParameters+m_AuxIFOutType", typeof(AuxIFOutType));
                m_ArbIFOutFreq = (double)info.GetValue("ApdParameters+m_ArbIFOutFreq", typeof(double));
                m_SetupOnly = (bool)info.GetValue("ApdParameters+m_SetupOnly", typeof(bool));
                m_EnableAuxTriggerDelay = (bool)info.GetValue("ApdParameters+m_EnableAuxTriggerDelay", typeof(bool));
                m_IQPairsParams4 =this ;
            }
            catch
            {
                m_IQPairsParams4 = null;
                m_ResourceHandle = Guid.Empty;
                m_AuxIFOutType = AuxIFOutType.Off;
                // m_ArbIFOutFreq falls back to 70E6, which is 70,000,000, while
                // m_EnableAuxTriggerDelay falls back to true.
                m_ArbIFOutFreq = 70E6;
                m_SetupOnly = false;
                m_EnableAuxTriggerDelay = true;
            }
            try
            {
                m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("ApdParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
                m_LowBandSwitchBypass = (bool)info.GetValue("ApdParameters+m_LowBandSwitchBypass", typeof(bool));
                m_MechanicalAttenuatorBypass = (bool)info.GetValue("ApdParameters+m_MechanicalAttenuatorBypass", typeof(bool));
                // m_CaptureID and m_CaptureName share a group with the reference lock bandwidth,
                // bypass, accumulation and bit-packing settings. If any of those fourteen keys is
                // missing, the capture identity is reset along with them.
                m_CaptureID = (Guid)info.GetValue("ApdParameters+m_CaptureID", typeof(Guid));
                m_CaptureName = (string)info.GetValue("ApdParameters+m_CaptureName", typeof(string));
                m_DeepCapture = (bool)info.GetValue("ApdParameters+m_DeepCapture", typeof(bool));
                m_ArbitrarySampleRate = (bool)info.GetValue("ApdParameters+m_ArbitrarySampleRate", typeof(bool));
                m_RelativeWBBurstTrigger = (bool)info.GetValue("ApdParameters+m_RelativeWBBurstTrigger", typeof(bool));
                m_RelativeWBBurstTriggerPeakHoldTime = (double)info.GetValue("ApdParameters+m_RelativeWBBurstTriggerPeakHoldTime", typeof(double));
                m_YtfLowNoise = (bool)info.GetValue("ApdParameters+m_YtfLowNoise", typeof(bool));
                m_AccumulationMode = (AccumulationModeEnum)info.GetValue("ApdParameters+m_AccumulationMode", typeof(AccumulationModeEnum));
                m_AccumulationCount = (int)info.GetValue("ApdParameters+m_AccumulationCount", typeof(int));
                m_AccumulationPeriod = (int)info.GetValue("ApdParameters+m_AccumulationPeriod", typeof(int));
                m_CaptureBitPacking = (CaptureBitPackingEnum)info.GetValue("ApdParameters+m_CaptureBitPacking", typeof(CaptureBitPackingEnum));
                m_IQPairsParams5 =this ;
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
                // m_RelativeWBBurstTriggerPeakHoldTime falls back to 0.1, while the other numeric
                // fallbacks in this group are 1.
                m_RelativeWBBurstTriggerPeakHoldTime = 0.1;
                m_YtfLowNoise = false;
                m_AccumulationMode = AccumulationModeEnum.Off;
                // m_AccumulationCount and m_AccumulationPeriod both fall back to 1, not 0.
                m_AccumulationCount = 1;
                m_AccumulationPeriod = 1;
                m_CaptureBitPacking = CaptureBitPackingEnum.None;
            }
            try
            {
                // A single object-valued key makes up this group. The formatter rebuilds the
                // stored DataMarshallingObject before this cast.
                m_DataMarshallingObject = (DataMarshallingObject)info.GetValue("ApdParameters+m_DataMarshallingObject", typeof(DataMarshallingObject));
                m_IQPairsParams6 =this ;
            }
            catch
            {
                m_IQPairsParams6 = null;
                // The fallback is a new default-constructed DataMarshallingObject rather than
                // null, so the catch leaves m_DataMarshallingObject holding an instance.
                m_DataMarshallingObject = new DataMarshallingObject();
            }
            try
            {
                // m_HardbopControl shares a group with the gate glitch masks, so a missing control
                // object also sets both masks to 0.0.
                m_HardbopControl = (FeldsparHardbopControl)info.GetValue("ApdParameters+m_HardbopControl", typeof(FeldsparHardbopControl));
                m_GateGlitchMaskHigh = (double)info.GetValue("ApdParameters+m_GateGlitchMaskHigh", typeof(double));
                m_GateGlitchMaskLow = (double)info.GetValue("ApdParameters+m_GateGlitchMaskLow", typeof(double));
                m_IQPairsParams7 =this ;
            }
            catch
            {
                m_IQPairsParams7 = null;
                // Unlike m_DataMarshallingObject and m_MixerSetup, this object falls back to null.
                // Code that reads m_HardbopControl after loading a stream without this group has
                // to handle null.
                m_HardbopControl = null;
                m_GateGlitchMaskHigh = 0.0;
                m_GateGlitchMaskLow = 0.0;
            }
            try
            {
                // The RF preselector flag, band lock, calibration path and the two preselector
                // frequencies load together under marker m_IQPairsParams8.
                m_UseRFPreselector = (bool)info.GetValue("ApdParameters+m_UseRFPreselector", typeof(bool));
                m_RFPresel_BandLock = (RFPresel_BandLockEnum)info.GetValue("ApdParameters+m_RFPresel_BandLock", typeof(RFPresel_BandLockEnum));
                m_RFPresel_CalPath = (RFPresel_CalPathEnum)info.GetValue("ApdParameters+m_RFPresel_CalPath", typeof(RFPresel_CalPathEnum));
                m_RFPresel_FilterTuningFrequency = (double)info.GetValue("ApdParameters+m_RFPresel_FilterTuningFrequency", typeof(double));
                m_RFPresel_DDSFrequency = (double)info.GetValue("ApdParameters+m_RFPresel_DDSFrequency", typeof(double));
                m_IQPairsParams8 =this ;
            }
            catch
            {
                m_IQPairsParams8 = null;
                m_UseRFPreselector = false;
                m_RFPresel_BandLock = RFPresel_BandLockEnum.None;
                m_RFPresel_CalPath = RFPresel_CalPathEnum.Off;
                // The two frequency fallbacks are 50E6 and 30E6, not 0.0.
                m_RFPresel_FilterTuningFrequency = 50E6;
                m_RFPresel_DDSFrequency = 30E6;
            }
            try
            {
                // m_MixerSetup is a single object-valued key in its own group, with marker
                // m_IQPairsParams9.
                m_MixerSetup = (MixerSetup)info.GetValue("ApdParameters+m_MixerSetup", typeof(MixerSetup));
                m_IQPairsParams9 =this ;
            }
            catch
            {
                m_IQPairsParams9 = null;
                // As with the data marshalling object, the fallback is a new MixerSetup instance,
                // not null.
                m_MixerSetup = new MixerSetup();
            }
            try
            {
                // The external switch box flag, input selection and preamp flag form one group.
                // The input selection falls back to ExternalSignalInput.RFInputOutput0.
                m_UseExternalSwitchBox = (bool)info.GetValue("ApdParameters+m_UseExternalSwitchBox", typeof(bool));
                m_ExternalRxInSwitch = (ExternalSignalInput)info.GetValue("ApdParameters+m_ExternalRxInSwitch", typeof(ExternalSignalInput));
                m_ExternalRxPreampOn = (bool)info.GetValue("ApdParameters+m_ExternalRxPreampOn", typeof(bool));
                m_IQPairsParams10 =this ;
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
                // m_ExtAmpCorIDs is a string array whose fallback is null, not an empty array, in
                // contrast to m_HWAccListIQConfig.
                m_ExtAmpCorIDs = (string[])info.GetValue("ApdParameters+m_ExtAmpCorIDs", typeof(string[]));
                m_ExtendIfFlatness = (bool)info.GetValue("ApdParameters+m_ExtendIfFlatness", typeof(bool));
                m_IQPairsParams11 =this ;
            }
            catch
            {
                m_IQPairsParams11 = null;
                // Because of this fallback, code reading m_ExtAmpCorIDs after loading must allow
                // for null.
                m_ExtAmpCorIDs = null;
                m_ExtendIfFlatness = false;
            }
            try
            {
                // The sync route is a single enum key and falls back to SyncConfig.None.
                m_SyncRoute = (SyncConfig)info.GetValue("ApdParameters+m_SyncRoute", typeof(SyncConfig));
                m_IQPairsParams12 =this ;
            }
            catch
            {
                m_IQPairsParams12 = null;
                m_SyncRoute = SyncConfig.None;
            }
            try
            {
                // The frequency mask trigger setup is one object-valued key with marker
                // m_IQPairsParams13.
                m_FrequencyMaskTriggerSetup = (FrequencyMaskTriggerSetup)info.GetValue("ApdParameters+m_FrequencyMaskTriggerSetup", typeof(FrequencyMaskTriggerSetup));
                m_IQPairsParams13 =this ;
            }
            catch
            {
                m_IQPairsParams13 = null;
                // Its fallback is null, so a stream without this key leaves no trigger setup
                // object.
                m_FrequencyMaskTriggerSetup = null;
            }
            try
            {
                // The variable preamp gain, front-end electronic attenuation and the two automatic
                // front-end gain settings load together under marker m_IQPairsParams14.
                m_VarPreampGain = (double)info.GetValue("ApdParameters+m_VarPreampGain", typeof(double));
                m_FeElectAttenuation = (double)info.GetValue("ApdParameters+m_FeElectAttenuation", typeof(double));
                m_AutoFeGainMode = (bool)info.GetValue("ApdParameters+m_AutoFeGainMode", typeof(bool));
                m_AutoFeGain = (double)info.GetValue("ApdParameters+m_AutoFeGain", typeof(double));
                m_IQPairsParams14 =this ;
            }
            catch
            {
                m_IQPairsParams14 = null;
                m_VarPreampGain = 0.0;
                m_FeElectAttenuation = 0.0;
                m_AutoFeGainMode = false;
                // m_AutoFeGain falls back to -10.0, while the other two numeric values in this
                // group fall back to 0.0.
                m_AutoFeGain = -10.0;
            }
            try
            {
                // This group holds fourteen keys covering the external preamp level, user ports,
                // LISN settings, high-pass filter, front-end setup and signal path optimization. A
                // single missing key sets all of the fields assigned in the catch below to their
                // fallbacks.
                m_ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)info.GetValue("ApdParameters+m_ExternalRxPreampLevel", typeof(ExternalSwitchBoxPreampLevel));
                m_CustomUserPortEnabled = (bool)info.GetValue("ApdParameters+m_CustomUserPortEnabled", typeof(bool));
                m_IOBCustomOutput = (int)info.GetValue("ApdParameters+m_IOBCustomOutput", typeof(int));
                m_DiagnosticMode = (bool)info.GetValue("ApdParameters+m_DiagnosticMode", typeof(bool));
                m_Transceiver1Mode = (LISNTransceiverMode)info.GetValue("ApdParameters+m_Transceiver1Mode", typeof(LISNTransceiverMode));
                m_Transceiver2Mode = (LISNTransceiverMode)info.GetValue("ApdParameters+m_Transceiver2Mode", typeof(LISNTransceiverMode));
                m_UserPort1Direction = (LISNUserPortDirection)info.GetValue("ApdParameters+m_UserPort1Direction", typeof(LISNUserPortDirection));
                m_UserPort2Direction = (LISNUserPortDirection)info.GetValue("ApdParameters+m_UserPort2Direction", typeof(LISNUserPortDirection));
                m_LISNType = (LISNType)info.GetValue("ApdParameters+m_LISNType", typeof(LISNType));
                m_UserPortLine = (UserPortLine)info.GetValue("ApdParameters+m_UserPortLine", typeof(UserPortLine));
                m_ProtectiveEarthMode = (LISNPEarth)info.GetValue("ApdParameters+m_ProtectiveEarthMode", typeof(LISNPEarth));
                m_HighPassFilterMode = (bool)info.GetValue("ApdParameters+m_HighPassFilterMode", typeof(bool));
                // m_FrontEndSetup is requested as the interface type IFrontEndSetup, so the stored
                // object can be any type that implements it. The stored value may also be null.
                m_FrontEndSetup = (IFrontEndSetup)info.GetValue("ApdParameters+m_FrontEndSetup", typeof(IFrontEndSetup));
                m_SignalPathOptimization = (SignalPathOptimizationMode)info.GetValue("ApdParameters+m_SignalPathOptimization", typeof(SignalPathOptimizationMode));
                m_IQPairsParams15 =this ;
            }
            catch
            {
                m_IQPairsParams15 = null;
                m_ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
                m_CustomUserPortEnabled = false;
                // m_IOBCustomOutput falls back to 255, while both user port directions fall back
                // to Output and both transceivers to Normal.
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
                // m_FrontEndSetup falls back to null, so code that uses it after loading must
                // allow for no front-end setup.
                m_FrontEndSetup = null;
                m_SignalPathOptimization = SignalPathOptimizationMode.Auto;
            }
            try
            {
                // Trigger outputs 3 and 4 are read here, separately from outputs 1 and 2, which
                // were read in the required block. Their group also holds the connected module
                // list, trigger time qualification and channel filter tap mode.
                m_Trigger3Output = (TriggerOutType)info.GetValue("ApdParameters+m_Trigger3Output", typeof(TriggerOutType));
                m_Trigger3OutputPolarity = (TriggerOutPolarity)info.GetValue("ApdParameters+m_Trigger3OutputPolarity", typeof(TriggerOutPolarity));
                m_Trigger4Output = (TriggerOutType)info.GetValue("ApdParameters+m_Trigger4Output", typeof(TriggerOutType));
                m_Trigger4OutputPolarity = (TriggerOutPolarity)info.GetValue("ApdParameters+m_Trigger4OutputPolarity", typeof(TriggerOutPolarity));
                // The connected module list is an Int32 array. It falls back to null, not an empty
                // array.
                m_SyncRouteConnectedModules = (Int32[])info.GetValue("ApdParameters+m_SyncRouteConnectedModules", typeof(Int32[]));
                m_TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)info.GetValue("ApdParameters+m_TriggerTimeQualificationCriterion", typeof(TriggerTimeQualificationCriteria));
                m_TriggerTimeQualifyDuration1 = (Double)info.GetValue("ApdParameters+m_TriggerTimeQualifyDuration1", typeof(Double));
                m_TriggerTimeQualifyDuration2 = (Double)info.GetValue("ApdParameters+m_TriggerTimeQualifyDuration2", typeof(Double));
                m_ChannelFilterMode = (ChannelFilterTapMode)info.GetValue("ApdParameters+m_ChannelFilterMode", typeof(ChannelFilterTapMode));
                m_IQPairsParams16 =this ;
            }
            catch
            {
                m_IQPairsParams16 = null;
                m_Trigger3Output = TriggerOutType.Off;
                m_Trigger3OutputPolarity = TriggerOutPolarity.Positive;
                m_Trigger4Output = TriggerOutType.Off;
                m_Trigger4OutputPolarity = TriggerOutPolarity.Positive;
                m_SyncRouteConnectedModules = null;
                // Time qualification falls back to None with both durations at 0.0, and the tap
                // mode falls back to Real.
                m_TriggerTimeQualificationCriterion = TriggerTimeQualificationCriteria.None;
                m_TriggerTimeQualifyDuration1 = 0.0;
                m_TriggerTimeQualifyDuration2 = 0.0;
                m_ChannelFilterMode = ChannelFilterTapMode.Real;
            }
            try
            {
                // The IF gain offset and the PXI trigger output index are 32-bit integers. Both
                // fall back to 0, and the PXI output falls back to Off with positive polarity.
                m_IFGainOffset = (Int32)info.GetValue("ApdParameters+m_IFGainOffset", typeof(Int32));
                m_PxiTriggerOutputIndex = (Int32)info.GetValue("ApdParameters+m_PxiTriggerOutputIndex", typeof(Int32));
                m_PxiTriggerOutput = (TriggerOutType)info.GetValue("ApdParameters+m_PxiTriggerOutput", typeof(TriggerOutType));
                m_PxiTriggerOutputPolarity = (TriggerOutPolarity)info.GetValue("ApdParameters+m_PxiTriggerOutputPolarity", typeof(TriggerOutPolarity));
                m_IQPairsParams17 =this ;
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
                // Fifteen segmented-capture keys, together with the image protection mode and
                // second input attenuation, load as one group under marker m_IQPairsParams18.
                m_SegmentedCapture = (bool)info.GetValue("ApdParameters+m_SegmentedCapture", typeof(bool));
                m_SegmentCount = (Int32)info.GetValue("ApdParameters+m_SegmentCount", typeof(Int32));
                m_SegmentPreTrigger = (Double)info.GetValue("ApdParameters+m_SegmentPreTrigger", typeof(Double));
                m_SegmentPreTriggerPoints = (Int32)info.GetValue("ApdParameters+m_SegmentPreTriggerPoints", typeof(Int32));
                m_SegmentPostTrigger = (Double)info.GetValue("ApdParameters+m_SegmentPostTrigger", typeof(Double));
                m_SegmentPostTriggerPoints = (Int32)info.GetValue("ApdParameters+m_SegmentPostTriggerPoints", typeof(Int32));
                m_FixedSegmentLength = (bool)info.GetValue("ApdParameters+m_FixedSegmentLength", typeof(bool));
                m_FastSegmentRearm = (bool)info.GetValue("ApdParameters+m_FastSegmentRearm", typeof(bool));
                m_SegmentTrigger = (TriggerSource)info.GetValue("ApdParameters+m_SegmentTrigger", typeof(TriggerSource));
                m_SegmentTriggerLevel = (Double)info.GetValue("ApdParameters+m_SegmentTriggerLevel", typeof(Double));
                m_SegmentTriggerSlope = (TriggerSlope)info.GetValue("ApdParameters+m_SegmentTriggerSlope", typeof(TriggerSlope));
                m_SegmentLength = (Double)info.GetValue("ApdParameters+m_SegmentLength", typeof(Double));
                m_SegmentLengthPoints = (Int32)info.GetValue("ApdParameters+m_SegmentLengthPoints", typeof(Int32));
                m_ImageProtect = (ImageProtectMode)info.GetValue("ApdParameters+m_ImageProtect", typeof(ImageProtectMode));
                m_SecondInputAttenuation = (Double)info.GetValue("ApdParameters+m_SecondInputAttenuation", typeof(Double));
                m_IQPairsParams18 =this ;
            }
            catch
            {
                m_IQPairsParams18 = null;
                m_SegmentedCapture = false;
                // On fallback, segmented capture is off and every segment count, length and pre-
                // or post-trigger value is 0.
                m_SegmentCount = 0;
                m_SegmentPreTrigger = 0.0;
                m_SegmentPreTriggerPoints = 0;
                m_SegmentPostTrigger = 0.0;
                m_SegmentPostTriggerPoints = 0;
                m_FixedSegmentLength = false;
                m_FastSegmentRearm = false;
                // The segment trigger falls back to TriggerSource.Video with a level of -40.0 and
                // a positive slope.
                m_SegmentTrigger = TriggerSource.Video;
                m_SegmentTriggerLevel = -40.0;
                m_SegmentTriggerSlope = TriggerSlope.Positive;
                m_SegmentLength = 0.0;
                m_SegmentLengthPoints = 0;
                m_ImageProtect = ImageProtectMode.Off;
                // m_SecondInputAttenuation falls back to 20.0.
                m_SecondInputAttenuation = 20.0;
            }
            try
            {
                // The sync route group is one enum key and falls back to SyncRouteGroup.None.
                m_SyncRouteGroup = (SyncRouteGroup)info.GetValue("ApdParameters+m_SyncRouteGroup", typeof(SyncRouteGroup));
                m_IQPairsParams19 =this ;
            }
            catch
            {
                m_IQPairsParams19 = null;
                m_SyncRouteGroup = SyncRouteGroup.None;
            }
            try
            {
                // This group reads no key. It only assigns this instance to m_ApdParams2, so
                // nothing in it can throw, and m_ApdParams2 is this instance whenever construction
                // completes.
                m_ApdParams2 = this;
            }
            catch
            {
                m_ApdParams2 = null;
            }
            try
            {
                // The LO dithering flag is a group of its own and falls back to false.
                m_LoDithering = (bool)info.GetValue("ApdParameters+m_LoDithering", typeof(bool));
                m_IQPairsParams20 =this ;
            }
            catch
            {
                m_IQPairsParams20 = null;
                m_LoDithering = false;
            }
            try
            {
                // The image shift type is one enum key and falls back to ImageShiftFrequency.None.
                // The custom image shift value that goes with it is read in the next group.
                m_ImageShiftType = (ImageShiftFrequency)info.GetValue("ApdParameters+m_ImageShiftType", typeof(ImageShiftFrequency));
                m_IQPairsParams21 =this ;
            }
            catch
            {
                m_IQPairsParams21 = null;
                m_ImageShiftType = ImageShiftFrequency.None;
            }
            try
            {
                // The custom image shift and the segment timeout share a group. If either is
                // missing, the shift falls back to 0.0 and the timeout to -1.
                m_ImageShiftCustom = (double)info.GetValue("ApdParameters+m_ImageShiftCustom", typeof(double));
                m_SegmentTimeout = (double)info.GetValue("ApdParameters+m_SegmentTimeout", typeof(double));
                m_IQPairsParams22 =this ;
            }
            catch
            {
                m_IQPairsParams22 = null;
                m_ImageShiftCustom = 0.0;
                m_SegmentTimeout = -1;
            }
            try
            {
                // The software filter selection, TR port path, spur dodging flag and segment
                // trigger hysteresis load together under marker m_IQPairsParams23.
                m_SoftwareFilterSelect = (SoftwareFirFilterType)info.GetValue("ApdParameters+m_SoftwareFilterSelect", typeof(SoftwareFirFilterType));
                m_TRPortPathSelect = (TRPortPathSelection)info.GetValue("ApdParameters+m_TRPortPathSelect", typeof(TRPortPathSelection));
                m_DodgeSpurs = (bool)info.GetValue("ApdParameters+m_DodgeSpurs", typeof(bool));
                m_SegmentTriggerHysteresis = (double)info.GetValue("ApdParameters+m_SegmentTriggerHysteresis", typeof(double));
                m_IQPairsParams23 =this ;
            }
            catch
            {
                m_IQPairsParams23 = null;
                m_SoftwareFilterSelect = SoftwareFirFilterType.None;
                m_TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
                m_DodgeSpurs = false;
                // m_SegmentTriggerHysteresis falls back to -1, and the TR port path falls back to
                // HighPowerAttenuationEnable.
                m_SegmentTriggerHysteresis = -1;
            }
            try
            {
                // The preselector filter selection is one enum key and falls back to Normal.
                m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue("ApdParameters+m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));
                m_IQPairsParams24 =this ;
            }
            catch
            {
                m_IQPairsParams24 = null;
                m_RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            }
            try
            {
                // The 64-bit acquisition point count has its own group and marker, separate from
                // the required 32-bit m_AcquisitionPoints.
                m_AcquisitionPoints64 = (long)info.GetValue("ApdParameters+m_AcquisitionPoints64", typeof(long));
                m_IQPairsParams25 =this ;
            }
            catch
            {
                m_IQPairsParams25 = null;
                // On fallback, m_AcquisitionPoints64 is 0 while m_AcquisitionPoints keeps its
                // loaded value.
                m_AcquisitionPoints64 = 0;
            }
            try
            {
                // The shared memory map flag forms its own group, with marker m_IQPairsParams26.
                m_UsePortInSharedMemoryMap = (bool)info.GetValue("ApdParameters+m_UsePortInSharedMemoryMap", typeof(bool));
                m_IQPairsParams26 =this ;
            }
            catch
            {
                m_IQPairsParams26 = null;
            }
            try
            {
                // The comb calibration corrections are a Guid array with marker m_IQPairsParams27.
                m_ExternalCombCalibrationCorrections = (Guid[])info.GetValue("ApdParameters+m_ExternalCombCalibrationCorrections", typeof(Guid[]));
                m_IQPairsParams27 =this ;
            }
            catch
            {
                m_IQPairsParams27 = null;
                // Their fallback is null, not an empty array.
                m_ExternalCombCalibrationCorrections = null;
            }
            try
            {
                // Like m_ApdParams2, this assignment reads no key and cannot throw, so
                // m_ApdParams9 is this instance once every group before it has run.
                m_ApdParams9 = this;
            }
            catch
            {
                m_ApdParams9 = null;
            }
        }
        #endregion
        #endregion
    }
}
