/*
 * Rebuilds a RealTimeSAParameters object from a SerializationInfo, reading each field under a key
 * made of "RealTimeSAParameters+" and the field name. The base class restores its own state first.
 * A first run of keys follows with no fallback, so a stream that lacks any of them makes the whole
 * constructor throw. The remaining keys are read in groups, each wrapped in try/catch. When a
 * group's reads succeed, a matching m_IQPairsParamsN or m_RealTimeSAParamsN field is pointed at
 * this object; when a read fails, that field is set to null and the catch assigns fallback values.
 * The groups are independent, so a stream missing one group still restores every group after it.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.RealTimeSA
{
  public partial class RealTimeSAParameters : PhysicsParameters, IRealTimeSAParams13,
                                      IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24,
                                      IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20,
                                      IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16,
                                      IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12,
                                      IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
                                      IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4,
                                      IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
                                      IRealTimeSAParams11, IRealTimeSAParams10,
                                      IRealTimeSAParams9, IRealTimeSAParams8, IRealTimeSAParams7, IRealTimeSAParams6,
                                      IRealTimeSAParams5, IRealTimeSAParams4, IRealTimeSAParams3, IRealTimeSAParams2,
                                      IRealTimeSAParams1, ISerializable
  {
    /// <summary>
    /// This is the constructor shape ISerializable deserialization looks for, a (SerializationInfo,
    /// StreamingContext) pair. The formatter invokes it in place of ordinary construction, so no
    /// field initializer logic beyond what runs here and in the base constructor applies. The
    /// base(info, context) call finishes before the first line of this body, so base state is
    /// already restored when these reads begin.
    /// </summary>
    public RealTimeSAParameters(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      // Each key must match the name the serializing side stored, character for character. An
      // unknown name makes GetValue throw SerializationException. In this first block nothing
      // catches it, so it ends the constructor and no object is produced.
      this.m_ADCDirect = (bool) info.GetValue("RealTimeSAParameters+m_ADCDirect", typeof(bool));
      // GetValue returns object, already converted by the SerializationInfo's converter to the
      // requested type; the cast then unboxes it. Enum fields such as ADCDitherMode come back the
      // same way. A stored null for any value-type field here would make the unboxing cast throw.
      this.m_ADCDither = (ADCDitherMode) info.GetValue("RealTimeSAParameters+m_ADCDither", typeof(ADCDitherMode));
      // The int point count and the double acquisition time are separate keys. Each is restored
      // exactly as saved, and neither is recomputed from the other here.
      this.m_AcquisitionPoints = (int) info.GetValue("RealTimeSAParameters+m_AcquisitionPoints", typeof(int));
      this.m_AcquisitionTime = (double) info.GetValue("RealTimeSAParameters+m_AcquisitionTime", typeof(double));
      this.m_AutoAttenuator = (bool) info.GetValue("RealTimeSAParameters+m_AutoAttenuator", typeof(bool));
      this.m_CenterFrequency = (double) info.GetValue("RealTimeSAParameters+m_CenterFrequency", typeof(double));
      this.m_DataFormat = (DataFormat) info.GetValue("RealTimeSAParameters+m_DataFormat", typeof(DataFormat));
      // Unlike the value-type casts around it, the (string) cast accepts null. A null stored
      // location is kept as null rather than causing an exception.
      this.m_DataSourceLocation = (string) info.GetValue("RealTimeSAParameters+m_DataSourceLocation", typeof(string));
      // The nested enum types under DataSource are requested by their full nested type, so the
      // converter produces DataSource.LocationType and DataSource.SimulationType values.
      this.m_DataSourceLocationType = (DataSource.LocationType) info.GetValue(
        "RealTimeSAParameters+m_DataSourceLocationType", typeof(DataSource.LocationType));
      this.m_DataSourceSimulationType = (DataSource.SimulationType) info.GetValue(
        "RealTimeSAParameters+m_DataSourceSimulationType", typeof(DataSource.SimulationType));
      this.m_DCCoupled = (bool) info.GetValue("RealTimeSAParameters+m_DCCoupled", typeof(bool));
      this.m_ElecAttBypass = (bool) info.GetValue("RealTimeSAParameters+m_ElecAttBypass", typeof(bool));
      this.m_ElecAttenuation = (double) info.GetValue("RealTimeSAParameters+m_ElecAttenuation", typeof(double));
      this.m_ExternalAtten = (double) info.GetValue("RealTimeSAParameters+m_ExternalAtten", typeof(double));
      this.m_FilterShape = (RBWType) info.GetValue("RealTimeSAParameters+m_FilterShape", typeof(RBWType));
      this.m_FrameTrigOffsetOnce = (double) info.GetValue("RealTimeSAParameters+m_FrameTrigOffsetOnce", typeof(double));
      this.m_FrameTriggerPeriod = (double) info.GetValue("RealTimeSAParameters+m_FrameTriggerPeriod", typeof(double));
      this.m_FrameTriggerSync = (PeriodTrigSyncSource) info.GetValue("RealTimeSAParameters+m_FrameTriggerSync",
                                                                     typeof(PeriodTrigSyncSource));
      this.m_IFBW = (double) info.GetValue("RealTimeSAParameters+m_IFBW", typeof(double));
      this.m_IFMixACPFilter = (bool) info.GetValue("RealTimeSAParameters+m_IFMixACPFilter", typeof(bool));
      this.m_IFWideMax = (bool) info.GetValue("RealTimeSAParameters+m_IFWideMax", typeof(bool));
      this.m_IFGain = (double) info.GetValue("RealTimeSAParameters+m_IFGain", typeof(double));
      this.m_IFType = (IFTypes) info.GetValue("RealTimeSAParameters+m_IFType", typeof(IFTypes));
      this.m_LOMode = (LOMode) info.GetValue("RealTimeSAParameters+m_LOMode", typeof(LOMode));
      this.m_MechAttenuation = (double) info.GetValue("RealTimeSAParameters+m_MechAttenuation", typeof(double));
      this.m_PreFilterBW = (double) info.GetValue("RealTimeSAParameters+m_PreFilterBW", typeof(double));
      this.m_PreFilterEnable = (PreFilterEnable) info.GetValue("RealTimeSAParameters+m_PreFilterEnable",
                                                               typeof(PreFilterEnable));
      this.m_PreAmpMode = (PreAmpMode) info.GetValue("RealTimeSAParameters+m_PreAmpMode", typeof(PreAmpMode));
      this.m_PreSelectorOffset = (double) info.GetValue("RealTimeSAParameters+m_PreSelectorOffset", typeof(double));
      this.m_RecycleData = (OffLowMedHigh) info.GetValue("RealTimeSAParameters+m_RecycleData", typeof(OffLowMedHigh));
      this.m_RFGain = (double) info.GetValue("RealTimeSAParameters+m_RFGain", typeof(double));
      this.m_SampleTime = (double) info.GetValue("RealTimeSAParameters+m_SampleTime", typeof(double));
      this.m_SignalInput = (SignalInput) info.GetValue("RealTimeSAParameters+m_SignalInput", typeof(SignalInput));
      this.m_TimeCorrections = (OnOff) info.GetValue("RealTimeSAParameters+m_TimeCorrections", typeof(OnOff));
      this.m_TriggerDelay = (double) info.GetValue("RealTimeSAParameters+m_TriggerDelay", typeof(double));
      // The trigger delay again has both a time key and a points key. Both are restored
      // independently, with no check that they agree.
      this.m_TriggerDelayPoints = (int) info.GetValue("RealTimeSAParameters+m_TriggerDelayPoints", typeof(int));
      this.m_TriggerGlitchMaskHigh = (double) info.GetValue("RealTimeSAParameters+m_TriggerGlitchMaskHigh",
                                                            typeof(double));
      this.m_TriggerGlitchMaskLow = (double) info.GetValue("RealTimeSAParameters+m_TriggerGlitchMaskLow",
                                                           typeof(double));
      this.m_TriggerHoldoff = (double) info.GetValue("RealTimeSAParameters+m_TriggerHoldoff", typeof(double));
      this.m_TriggerLevel = (double) info.GetValue("RealTimeSAParameters+m_TriggerLevel", typeof(double));
      this.m_TriggerSlope = (TriggerSlope) info.GetValue("RealTimeSAParameters+m_TriggerSlope", typeof(TriggerSlope));
      this.m_TriggerSource = (TriggerSource) info.GetValue("RealTimeSAParameters+m_TriggerSource",
                                                           typeof(TriggerSource));
      this.m_TriggerTimeout = (double) info.GetValue("RealTimeSAParameters+m_TriggerTimeout", typeof(double));
      this.m_Trigger1Output = (TriggerOutType) info.GetValue("RealTimeSAParameters+m_Trigger1Output",
                                                             typeof(TriggerOutType));
      this.m_Trigger1OutputPolarity = (TriggerOutPolarity) info.GetValue(
        "RealTimeSAParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
      this.m_Trigger2Output = (TriggerOutType) info.GetValue("RealTimeSAParameters+m_Trigger2Output",
                                                             typeof(TriggerOutType));
      this.m_Trigger2OutputPolarity = (TriggerOutPolarity) info.GetValue(
        "RealTimeSAParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
      this.m_UsePreSelector = (bool) info.GetValue("RealTimeSAParameters+m_UsePreSelector", typeof(bool));
      this.m_VideoDecimation = (int) info.GetValue("RealTimeSAParameters+m_VideoDecimation", typeof(int));
      this.m_VideoDecimationMode = (AutoManual) info.GetValue("RealTimeSAParameters+m_VideoDecimationMode",
                                                              typeof(AutoManual));
      this.m_FrequencyReferenceSource = (FrequencyReferenceType) info.GetValue(
        "RealTimeSAParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
      this.m_ExternalReferenceFrequency = (double) info.GetValue(
        "RealTimeSAParameters+m_ExternalReferenceFrequency", typeof(double));
      this.m_IQAccuracyMode = (bool) info.GetValue("RealTimeSAParameters+m_IQAccuracyMode", typeof(bool));

      // m_IQPairsParams is set with no try around it. Every key it stands for was read in the
      // unguarded block above, so reaching this line already means all of those reads succeeded.
      this.m_IQPairsParams = this;

      // This is the first optional group: result display settings. The catch assigns all twelve
      // fields read in the try. A failure partway through, for example at m_FFTWindow, therefore
      // replaces the eight values already read with fallbacks instead of leaving a mix of stream
      // and fallback values.
      try
      {
        this.m_ActiveResults = (ActiveResults) info.GetValue("RealTimeSAParameters+m_ActiveResults",
                                                             typeof(ActiveResults));
        this.m_HistogramFrequencyBins = (int) info.GetValue("RealTimeSAParameters+m_HistogramFrequencyBins",
                                                            typeof(int));
        this.m_HistogramMagnitudeBins = (int) info.GetValue("RealTimeSAParameters+m_HistogramMagnitudeBins",
                                                            typeof(int));
        this.m_HistogramCount = (int) info.GetValue("RealTimeSAParameters+m_HistogramCount", typeof(int));
        this.m_PersistenceDecayConstant = (double) info.GetValue("RealTimeSAParameters+m_PersistenceDecayConstant",
                                                                 typeof(double));
        // The stored array is taken at whatever length it was saved with. Only the fallback path
        // fixes it at three entries.
        this.m_ResultsUpdateRate = (double[]) info.GetValue("RealTimeSAParameters+m_ResultsUpdateRate",
                                                            typeof(double[]));
        this.m_AmplitudeScale = (double) info.GetValue("RealTimeSAParameters+m_AmplitudeScale", typeof(double));
        this.m_AmplitudeOffset = (double) info.GetValue("RealTimeSAParameters+m_AmplitudeOffset", typeof(double));
        this.m_FFTWindow = (FFTWindowType) info.GetValue("RealTimeSAParameters+m_FFTWindow", typeof(FFTWindowType));
        this.m_FFTWindowLength = (int) info.GetValue("RealTimeSAParameters+m_FFTWindowLength", typeof(int));
        this.m_FFTOverlapEnabled = (bool) info.GetValue("RealTimeSAParameters+m_FFTOverlapEnabled", typeof(bool));
        this.m_FFTOverlapPoints = (int) info.GetValue("RealTimeSAParameters+m_FFTOverlapPoints", typeof(int));

        // The marker assignment is the last statement of the try, so it runs only after all twelve
        // reads above have completed without throwing.
        this.m_RealTimeSAParams1 = this;
      }
      catch
      {
        // A null marker records that this group's values came from the fallbacks below and not
        // from the stream. That covers both an absent key and a stored value that failed
        // conversion.
        this.m_RealTimeSAParams1 = null;

        // Fallbacks are a spectrogram result, a 256 by 256 histogram grid with a count of 0, a
        // 1024-point Hanning window with overlap enabled but 0 overlap points, and an amplitude
        // scale of 10 with offset 0.
        this.m_ActiveResults = ActiveResults.Spectrogram;
        this.m_HistogramFrequencyBins = 256;
        this.m_HistogramMagnitudeBins = 256;
        this.m_HistogramCount = 0;
        this.m_PersistenceDecayConstant = 0;
        // A new array is created on each fallback, so two objects restored from streams without
        // this group never share the same rate array.
        this.m_ResultsUpdateRate = new double[] { 0.03, 0.03, 0.03 };
        this.m_AmplitudeScale = 10;
        this.m_AmplitudeOffset = 0;
        this.m_FFTWindow = FFTWindowType.Hanning;
        this.m_FFTWindowLength = 1024;
        this.m_FFTOverlapEnabled = true;
        this.m_FFTOverlapPoints = 0;
      }

      // The bare catch takes any exception, not only a missing key. A SerializationException for
      // an absent name and an exception from a failed type conversion both lead to the same
      // fallback path.
      try
      {
        this.m_FrameTrigSyncGlitchMaskHigh = (double) info.GetValue(
          "RealTimeSAParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(double));
        this.m_FrameTrigSyncGlitchMaskLow = (double) info.GetValue(
          "RealTimeSAParameters+m_FrameTrigSyncGlitchMaskLow", typeof(double));

        // This marker covers only the two frame trigger sync glitch masks. When either key is
        // missing, both masks fall back to 0.
        this.m_IQPairsParams1 = this;
      }
      catch
      {
        this.m_IQPairsParams1 = null;

        this.m_FrameTrigSyncGlitchMaskHigh = 0;
        this.m_FrameTrigSyncGlitchMaskLow = 0;
      }

      // The hardware list IQ configuration shares a group with the gate settings. A stream missing
      // only m_GateType therefore still replaces a successfully read list with the empty fallback
      // array.
      try
      {
        // The array is taken as stored, including its length and any null it holds. No entry is
        // validated here.
        this.m_HWAccListIQConfig = (HWAccListIQInfo[]) info.GetValue("RealTimeSAParameters+m_HWAccListIQConfig",
                                                                     typeof(HWAccListIQInfo[]));

        this.m_GateHoldOffMode = (GateHoldOffMode) info.GetValue("RealTimeSAParameters+m_GateHoldOffMode",
                                                                 typeof(GateHoldOffMode));
        this.m_GateHoldOff = (double) info.GetValue("RealTimeSAParameters+m_GateHoldOff", typeof(double));

        this.m_GateRecoveryMode = (GateRecoveryMode) info.GetValue("RealTimeSAParameters+m_GateRecoveryMode",
                                                                   typeof(GateRecoveryMode));
        this.m_GateRecovery = (double) info.GetValue("RealTimeSAParameters+m_GateRecovery", typeof(double));

        this.m_GateDelay = (double) info.GetValue("RealTimeSAParameters+m_GateDelay", typeof(double));
        this.m_GateDuration = (double) info.GetValue("RealTimeSAParameters+m_GateDuration", typeof(double));
        this.m_GateLevel = (double) info.GetValue("RealTimeSAParameters+m_GateLevel", typeof(double));
        this.m_GateMethod = (GateMethod) info.GetValue("RealTimeSAParameters+m_GateMethod", typeof(GateMethod));
        this.m_GateSlope = (GateSlope) info.GetValue("RealTimeSAParameters+m_GateSlope", typeof(GateSlope));
        this.m_GateSource = (GateSource) info.GetValue("RealTimeSAParameters+m_GateSource", typeof(GateSource));
        this.m_GateType = (GateType) info.GetValue("RealTimeSAParameters+m_GateType", typeof(GateType));

        this.m_IQPairsParams2 = this;
      }
      catch
      {
        this.m_IQPairsParams2 = null;

        // The fallback is a zero-length array rather than null, so after this catch the field
        // always holds an array with no entries.
        this.m_HWAccListIQConfig = new HWAccListIQInfo[0];

        // Both gate timing modes fall back to Auto, and the recovery time, delay and duration fall
        // back to 0.
        this.m_GateHoldOffMode = GateHoldOffMode.Auto;
        this.m_GateRecoveryMode = GateRecoveryMode.Auto;

        this.m_GateRecovery = 0;
        this.m_GateDelay = 0;
        this.m_GateDuration = 0;
        this.m_GateLevel = 5;
        this.m_GateMethod = GateMethod.None;
        this.m_GateSlope = GateSlope.Positive;
        this.m_GateSource = GateSource.ExtRear;
        this.m_GateType = GateType.Edge;
      }

      // Channel filter settings keep the tap count and the tap array as separate keys. Values from
      // the stream are kept as stored.
      try
      {
        this.m_ChannelFilterAlpha = (double) info.GetValue("RealTimeSAParameters+m_ChannelFilterAlpha", typeof(double));
        this.m_ChannelFilterBandwidth = (double) info.GetValue("RealTimeSAParameters+m_ChannelFilterBandwidth",
                                                               typeof(double));
        this.m_ChannelFilterDelay = (double) info.GetValue("RealTimeSAParameters+m_ChannelFilterDelay", typeof(double));
        this.m_ChannelFilterTapCount = (int) info.GetValue("RealTimeSAParameters+m_ChannelFilterTapCount",
                                                           typeof(int));
        this.m_ChannelFilterShape = (ChannelFilterShapeEnum) info.GetValue(
          "RealTimeSAParameters+m_ChannelFilterShape", typeof(ChannelFilterShapeEnum));
        this.m_ChannelFilterTaps = (double[]) info.GetValue("RealTimeSAParameters+m_ChannelFilterTaps",
                                                            typeof(double[]));

        // ForceFrameTrigSync is read inside the channel filter group. Its fallback of false
        // therefore applies whenever any filter key is missing, even if this key alone was present
        // in the stream.
        this.m_ForceFrameTrigSync = (bool) info.GetValue("RealTimeSAParameters+m_ForceFrameTrigSync", typeof(bool));

        this.m_IQPairsParams3 = this;
      }
      catch
      {
        this.m_IQPairsParams3 = null;
        // The fallbacks keep the count and array consistent: a tap count of 256 matches the new
        // double[256] below. A new double array starts with every element 0.0, so the fallback
        // taps are 256 zeros.
        this.m_ChannelFilterAlpha = 0.2;
        this.m_ChannelFilterBandwidth = 0.8;
        this.m_ChannelFilterDelay = 0;
        this.m_ChannelFilterTapCount = 256;
        this.m_ChannelFilterShape = ChannelFilterShapeEnum.None;
        this.m_ChannelFilterTaps = new double[256];
        this.m_ForceFrameTrigSync = false;
      }

      // Guid is a struct, so these casts unbox. A null stored under either Guid key throws here
      // and sends all five keys of the group to their fallbacks.
      try
      {
        this.m_ResourceHandle = (Guid) info.GetValue("RealTimeSAParameters+m_ResourceHandle", typeof(Guid));
        this.m_AuxIFOutType = (AuxIFOutType) info.GetValue("RealTimeSAParameters+m_AuxIFOutType", typeof(AuxIFOutType));
        this.m_ArbIFOutFreq = (double) info.GetValue("RealTimeSAParameters+m_ArbIFOutFreq", typeof(double));
        this.m_SetupOnly = (bool) info.GetValue("RealTimeSAParameters+m_SetupOnly", typeof(bool));
        // Note that the fallback for this flag is true, while the other boolean fallbacks in this
        // group are false.
        this.m_EnableAuxTriggerDelay = (bool) info.GetValue("RealTimeSAParameters+m_EnableAuxTriggerDelay",
                                                            typeof(bool));

        this.m_IQPairsParams4 = this;
      }
      catch
      {
        this.m_IQPairsParams4 = null;
        this.m_ResourceHandle = Guid.Empty;
        this.m_AuxIFOutType = AuxIFOutType.Off;
        this.m_ArbIFOutFreq = 70000000;
        this.m_SetupOnly = false;
        this.m_EnableAuxTriggerDelay = true;
      }

      // This group restores fourteen keys, running from the reference lock bandwidth type to
      // capture bit packing. The catch assigns all fourteen, so one missing key, such as
      // m_CaptureBitPacking, discards the thirteen already read.
      try
      {
        this.m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType) info.GetValue(
          "RealTimeSAParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
        this.m_LowBandSwitchBypass = (bool) info.GetValue("RealTimeSAParameters+m_LowBandSwitchBypass", typeof(bool));
        this.m_MechanicalAttenuatorBypass = (bool) info.GetValue(
          "RealTimeSAParameters+m_MechanicalAttenuatorBypass", typeof(bool));
        // Like m_ResourceHandle above, this Guid cannot be null after unboxing. The capture name
        // on the next line is a string and may be restored as null.
        this.m_CaptureID = (Guid) info.GetValue("RealTimeSAParameters+m_CaptureID", typeof(Guid));
        this.m_CaptureName = (string) info.GetValue("RealTimeSAParameters+m_CaptureName", typeof(string));
        this.m_DeepCapture = (bool) info.GetValue("RealTimeSAParameters+m_DeepCapture", typeof(bool));
        this.m_ArbitrarySampleRate = (bool) info.GetValue("RealTimeSAParameters+m_ArbitrarySampleRate", typeof(bool));
        this.m_RelativeWBBurstTrigger = (bool) info.GetValue("RealTimeSAParameters+m_RelativeWBBurstTrigger",
                                                             typeof(bool));
        this.m_RelativeWBBurstTriggerPeakHoldTime = (double) info.GetValue(
          "RealTimeSAParameters+m_RelativeWBBurstTriggerPeakHoldTime", typeof(double));
        this.m_YtfLowNoise = (bool) info.GetValue("RealTimeSAParameters+m_YtfLowNoise", typeof(bool));
        this.m_AccumulationMode = (AccumulationModeEnum) info.GetValue("RealTimeSAParameters+m_AccumulationMode",
                                                                       typeof(AccumulationModeEnum));
        // Count and period are separate int keys. When this group falls back, both are set to 1
        // rather than 0.
        this.m_AccumulationCount = (int) info.GetValue("RealTimeSAParameters+m_AccumulationCount", typeof(int));
        this.m_AccumulationPeriod = (int) info.GetValue("RealTimeSAParameters+m_AccumulationPeriod", typeof(int));
        this.m_CaptureBitPacking = (CaptureBitPackingEnum) info.GetValue("RealTimeSAParameters+m_CaptureBitPacking",
                                                                         typeof(CaptureBitPackingEnum));

        this.m_IQPairsParams5 = this;
      }
      catch
      {
        this.m_IQPairsParams5 = null;

        this.m_ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
        this.m_LowBandSwitchBypass = false;
        this.m_MechanicalAttenuatorBypass = false;
        this.m_CaptureID = Guid.Empty;
        this.m_CaptureName = "";
        this.m_DeepCapture = false;
        this.m_ArbitrarySampleRate = false;
        this.m_RelativeWBBurstTrigger = false;
        this.m_RelativeWBBurstTriggerPeakHoldTime = 0.1;
        this.m_YtfLowNoise = false;
        this.m_AccumulationMode = AccumulationModeEnum.Off;
        this.m_AccumulationCount = 1;
        this.m_AccumulationPeriod = 1;
        this.m_CaptureBitPacking = CaptureBitPackingEnum.None;
      }

      // A whole object is restored under a single key and cast to DataMarshallingObject. If the
      // stored object is not of that type or cannot be converted, the group falls back.
      try
      {
        this.m_DataMarshallingObject = (DataMarshallingObject) info.GetValue(
          "RealTimeSAParameters+m_DataMarshallingObject", typeof(DataMarshallingObject));

        this.m_IQPairsParams6 = this;
      }
      catch
      {
        this.m_IQPairsParams6 = null;

        // The fallback constructs a default DataMarshallingObject, so this field is non-null after
        // the catch. A stream value is taken as stored.
        this.m_DataMarshallingObject = new DataMarshallingObject();
      }

      try
      {
        // The fallback sets m_HardbopControl to null, unlike the marshalling and mixer objects,
        // which get fresh instances. The two gate glitch masks read after it share its fate.
        this.m_HardbopControl = (FeldsparHardbopControl) info.GetValue("RealTimeSAParameters+m_HardbopControl", typeof(FeldsparHardbopControl));
        this.m_GateGlitchMaskHigh = (double) info.GetValue("RealTimeSAParameters+m_GateGlitchMaskHigh", typeof(double));
        this.m_GateGlitchMaskLow = (double) info.GetValue("RealTimeSAParameters+m_GateGlitchMaskLow", typeof(double));

        this.m_IQPairsParams7 = this;
      }
      catch
      {
        this.m_IQPairsParams7 = null;
        this.m_HardbopControl = null;
        this.m_GateGlitchMaskHigh = 0;
        this.m_GateGlitchMaskLow = 0;
      }

      try
      {
        // Five RF preselector keys form one group. If any one of them is missing, the flag falls
        // back to false and the two frequencies fall back to the constants in the catch.
        this.m_UseRFPreselector = (bool) info.GetValue("RealTimeSAParameters+m_UseRFPreselector", typeof(bool));
        this.m_RFPresel_BandLock = (RFPresel_BandLockEnum) info.GetValue("RealTimeSAParameters+m_RFPresel_BandLock", typeof(RFPresel_BandLockEnum));
        this.m_RFPresel_CalPath = (RFPresel_CalPathEnum) info.GetValue("RealTimeSAParameters+m_RFPresel_CalPath", typeof(RFPresel_CalPathEnum));
        this.m_RFPresel_FilterTuningFrequency = (double) info.GetValue("RealTimeSAParameters+m_RFPresel_FilterTuningFrequency", typeof(double));
        this.m_RFPresel_DDSFrequency  = (double) info.GetValue("RealTimeSAParameters+m_RFPresel_DDSFrequency", typeof(double));

        this.m_IQPairsParams8 = this;
      }
      catch
      {
        this.m_IQPairsParams8 = null;
        this.m_UseRFPreselector = false;
        this.m_RFPresel_BandLock = RFPresel_BandLockEnum.None;
        this.m_RFPresel_CalPath = RFPresel_CalPathEnum.Off;
        this.m_RFPresel_FilterTuningFrequency = 50000000;
        this.m_RFPresel_DDSFrequency = 30000000;
      }

      try
      {
        this.m_MixerSetup = (MixerSetup) info.GetValue("RealTimeSAParameters+m_MixerSetup", typeof(MixerSetup));

        this.m_IQPairsParams9 = this;
      }
      catch
      {
        this.m_IQPairsParams9 = null;

        // As with the marshalling object, the fallback is a newly constructed MixerSetup rather
        // than null, so code after this constructor always has a MixerSetup to read.
        this.m_MixerSetup = new MixerSetup();
      }

      try
      {
        // The switch box flag, input selection and preamp flag are restored together. The fallback
        // selects the RFInputOutput0 input with the switch box and preamp off.
        this.m_UseExternalSwitchBox = (bool) info.GetValue("RealTimeSAParameters+m_UseExternalSwitchBox", typeof(bool));
        this.m_ExternalRxInSwitch = (ExternalSignalInput) info.GetValue("RealTimeSAParameters+m_ExternalRxInSwitch", typeof(ExternalSignalInput));
        this.m_ExternalRxPreampOn = (bool) info.GetValue("RealTimeSAParameters+m_ExternalRxPreampOn", typeof(bool));

        this.m_IQPairsParams10 = this;
      }
      catch
      {
        this.m_IQPairsParams10 = null;
        this.m_UseExternalSwitchBox = false;
        this.m_ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
        this.m_ExternalRxPreampOn = false;
      }

      try
      {
        // This field can be null from either branch: a stored null passes through the string[]
        // cast, and the catch also assigns null. A null here therefore does not tell which path
        // ran; the marker does.
        this.m_ExtAmpCorIDs = (string[])info.GetValue("RealTimeSAParameters+m_ExtAmpCorIDs", typeof(string[]));
        this.m_ExtendIfFlatness = (bool)info.GetValue("RealTimeSAParameters+m_ExtendIfFlatness", typeof(bool));

        this.m_IQPairsParams11 = this;
      }
      catch
      {
        this.m_IQPairsParams11 = null;

        this.m_ExtAmpCorIDs = null;
        this.m_ExtendIfFlatness = false;
      }
      // In a group with a single key, the marker reports exactly whether that one key was
      // restored. Several later groups follow the same pattern.
      try
      {
        this.m_SyncRoute = (SyncConfig)info.GetValue("RealTimeSAParameters+m_SyncRoute", typeof(SyncConfig));

        this.m_IQPairsParams12 = this;
      }
      catch
      {
        this.m_IQPairsParams12 = null;
        this.m_SyncRoute = SyncConfig.None;
      }

      // frequency mask trigger
      try
      {
        // The setup object is taken as stored. The fallback is null rather than a default
        // instance.
        this.m_FrequencyMaskTriggerSetup = (FrequencyMaskTriggerSetup) info.GetValue("RealTimeSAParameters+m_FrequencyMaskTriggerSetup", typeof(FrequencyMaskTriggerSetup));

        this.m_IQPairsParams13 = this;
      }
      catch
      {
        this.m_IQPairsParams13 = null;

        this.m_FrequencyMaskTriggerSetup = null;
      }

      // preamp.   gain control
      try
      {
        // These four front-end gain keys share a marker. The fallback disables automatic gain mode
        // but still sets its gain value to -10.0, so that value is in place if the mode is later
        // enabled.
        this.m_VarPreampGain = (double) info.GetValue("RealTimeSAParameters+m_VarPreampGain", typeof(double));
        this.m_FeElectAttenuation = (double) info.GetValue("RealTimeSAParameters+m_FeElectAttenuation", typeof(double));
        this.m_AutoFeGainMode = (bool) info.GetValue("RealTimeSAParameters+m_AutoFeGainMode", typeof(bool));
        this.m_AutoFeGain = (double) info.GetValue("RealTimeSAParameters+m_AutoFeGain", typeof(double));

        this.m_IQPairsParams14 = this;
      }
      catch
      {
        this.m_IQPairsParams14 = null;

        this.m_VarPreampGain = 0.0;
        this.m_FeElectAttenuation = 0.0;
        this.m_AutoFeGainMode = false;
        this.m_AutoFeGain = -10.0;
      }

      try
      {
        // This group restores fourteen keys, covering the switch box preamp level, the user port
        // and LISN settings, the front end setup and path optimization. The catch assigns all
        // fourteen.
        this.m_ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel) info.GetValue("RealTimeSAParameters+m_ExternalRxPreampLevel", typeof(ExternalSwitchBoxPreampLevel));
        this.m_CustomUserPortEnabled = (bool) info.GetValue("RealTimeSAParameters+m_CustomUserPortEnabled", typeof(bool));
        this.m_IOBCustomOutput = (int) info.GetValue("RealTimeSAParameters+m_IOBCustomOutput", typeof(int));
        this.m_DiagnosticMode = (bool) info.GetValue("RealTimeSAParameters+m_DiagnosticMode", typeof(bool));
        this.m_Transceiver1Mode = (LISNTransceiverMode) info.GetValue("RealTimeSAParameters+m_Transceiver1Mode", typeof(LISNTransceiverMode));
        this.m_Transceiver2Mode = (LISNTransceiverMode) info.GetValue("RealTimeSAParameters+m_Transceiver2Mode", typeof(LISNTransceiverMode));
        this.m_UserPort1Direction = (LISNUserPortDirection) info.GetValue("RealTimeSAParameters+m_UserPort1Direction", typeof(LISNUserPortDirection));
        this.m_UserPort2Direction = (LISNUserPortDirection) info.GetValue("RealTimeSAParameters+m_UserPort2Direction", typeof(LISNUserPortDirection));
        this.m_LISNType = (LISNType) info.GetValue("RealTimeSAParameters+m_LISNType", typeof(LISNType));
        this.m_UserPortLine = (UserPortLine) info.GetValue("RealTimeSAParameters+m_UserPortLine", typeof(UserPortLine));
        this.m_ProtectiveEarthMode = (LISNPEarth) info.GetValue("RealTimeSAParameters+m_ProtectiveEarthMode", typeof(LISNPEarth));
        this.m_HighPassFilterMode = (bool) info.GetValue("RealTimeSAParameters+m_HighPassFilterMode", typeof(bool));
        // The key is read by interface type. The cast succeeds for any stored object whose
        // concrete type implements IFrontEndSetup, and a stored null also passes through.
        this.m_FrontEndSetup = (IFrontEndSetup) info.GetValue("RealTimeSAParameters+m_FrontEndSetup", typeof(IFrontEndSetup));
        this.m_SignalPathOptimization = (SignalPathOptimizationMode) info.GetValue("RealTimeSAParameters+m_SignalPathOptimization", typeof(SignalPathOptimizationMode));

        this.m_IQPairsParams15 = this;
      }
      catch
      {
        this.m_IQPairsParams15 = null;

        this.m_ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
        this.m_CustomUserPortEnabled = false;
        this.m_IOBCustomOutput = 255;
        this.m_DiagnosticMode = false;
        this.m_Transceiver1Mode = LISNTransceiverMode.Normal;
        this.m_Transceiver2Mode = LISNTransceiverMode.Normal;
        this.m_UserPort1Direction = LISNUserPortDirection.Output;
        this.m_UserPort2Direction = LISNUserPortDirection.Output;
        this.m_LISNType = LISNType.OFF;
        this.m_UserPortLine = UserPortLine.Off;
        this.m_ProtectiveEarthMode = LISNPEarth.GRO;
        this.m_HighPassFilterMode = false;
        this.m_FrontEndSetup = null;
        this.m_SignalPathOptimization = SignalPathOptimizationMode.Auto;
      }

      try
      {
        // Trigger outputs 3 and 4 fall back to Off with positive polarity, matching the style of
        // the PXI trigger output group further down.
        this.m_Trigger3Output = (TriggerOutType) info.GetValue("RealTimeSAParameters+m_Trigger3Output", typeof(TriggerOutType));
        this.m_Trigger3OutputPolarity = (TriggerOutPolarity) info.GetValue("RealTimeSAParameters+m_Trigger3OutputPolarity", typeof(TriggerOutPolarity));
        this.m_Trigger4Output = (TriggerOutType) info.GetValue("RealTimeSAParameters+m_Trigger4Output", typeof(TriggerOutType));
        this.m_Trigger4OutputPolarity = (TriggerOutPolarity) info.GetValue("RealTimeSAParameters+m_Trigger4OutputPolarity", typeof(TriggerOutPolarity));
        // An int[] that may be null from the stream or from the fallback. The connected module
        // numbers are not checked against anything here.
        this.m_SyncRouteConnectedModules = (int[]) info.GetValue("RealTimeSAParameters+m_SyncRouteConnectedModules", typeof(int[]));
        this.m_TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria) info.GetValue("RealTimeSAParameters+m_TriggerTimeQualificationCriterion", typeof(TriggerTimeQualificationCriteria));
        this.m_TriggerTimeQualifyDuration1 = (double) info.GetValue("RealTimeSAParameters+m_TriggerTimeQualifyDuration1", typeof(double));
        this.m_TriggerTimeQualifyDuration2 = (double) info.GetValue("RealTimeSAParameters+m_TriggerTimeQualifyDuration2", typeof(double));
        // The channel filter tap mode belongs to this trigger group, not the earlier channel
        // filter group. It falls back to Real whenever any trigger 3/4 or time qualification key
        // is missing.
        this.m_ChannelFilterMode = (ChannelFilterTapMode)info.GetValue("RealTimeSAParameters+m_ChannelFilterMode", typeof(ChannelFilterTapMode));

        this.m_IQPairsParams16 = this;
      }
      catch
      {
        this.m_IQPairsParams16 = null;

        this.m_Trigger3Output = TriggerOutType.Off;
        this.m_Trigger3OutputPolarity = TriggerOutPolarity.Positive;
        this.m_Trigger4Output = TriggerOutType.Off;
        this.m_Trigger4OutputPolarity = TriggerOutPolarity.Positive;
        this.m_SyncRouteConnectedModules = null;
        this.m_TriggerTimeQualificationCriterion = TriggerTimeQualificationCriteria.None;
        this.m_TriggerTimeQualifyDuration1 = 0;
        this.m_TriggerTimeQualifyDuration2 = 0;
        this.m_ChannelFilterMode = ChannelFilterTapMode.Real;
      }

      try
      {
        // The IF gain offset and the PXI trigger output settings share one marker. Their fallbacks
        // are offset 0, index 0, output Off and positive polarity.
        this.m_IFGainOffset = (int) info.GetValue("RealTimeSAParameters+m_IFGainOffset", typeof(int));
        this.m_PxiTriggerOutputIndex = (int) info.GetValue("RealTimeSAParameters+m_PxiTriggerOutputIndex", typeof(int));
        this.m_PxiTriggerOutput = (TriggerOutType) info.GetValue("RealTimeSAParameters+m_PxiTriggerOutput", typeof(TriggerOutType));
        this.m_PxiTriggerOutputPolarity = (TriggerOutPolarity) info.GetValue("RealTimeSAParameters+m_PxiTriggerOutputPolarity", typeof(TriggerOutPolarity));

        this.m_IQPairsParams17 = this;
      }
      catch
      {
        this.m_IQPairsParams17 = null;

        this.m_IFGainOffset = 0;
        this.m_PxiTriggerOutputIndex = 0;
        this.m_PxiTriggerOutput = TriggerOutType.Off;
        this.m_PxiTriggerOutputPolarity = TriggerOutPolarity.Positive;
      }

      try
      {
        // The segmented capture group has fifteen keys. Pre-trigger, post-trigger and length each
        // have a time key and a points key, and both are restored as saved without deriving one
        // from the other. The catch assigns all fifteen.
        this.m_SegmentedCapture = (bool) info.GetValue("RealTimeSAParameters+m_SegmentedCapture", typeof(bool));
        this.m_SegmentCount = (int) info.GetValue("RealTimeSAParameters+m_SegmentCount", typeof(int));
        this.m_SegmentPreTrigger = (double) info.GetValue("RealTimeSAParameters+m_SegmentPreTrigger", typeof(double));
        this.m_SegmentPreTriggerPoints = (int) info.GetValue("RealTimeSAParameters+m_SegmentPreTriggerPoints", typeof(int));
        this.m_SegmentPostTrigger = (double) info.GetValue("RealTimeSAParameters+m_SegmentPostTrigger", typeof(double));
        this.m_SegmentPostTriggerPoints = (int) info.GetValue("RealTimeSAParameters+m_SegmentPostTriggerPoints", typeof(int));
        this.m_FixedSegmentLength = (bool) info.GetValue("RealTimeSAParameters+m_FixedSegmentLength", typeof(bool));
        this.m_FastSegmentRearm = (bool) info.GetValue("RealTimeSAParameters+m_FastSegmentRearm", typeof(bool));
        this.m_SegmentTrigger = (TriggerSource) info.GetValue("RealTimeSAParameters+m_SegmentTrigger", typeof(TriggerSource));
        this.m_SegmentTriggerLevel = (double) info.GetValue("RealTimeSAParameters+m_SegmentTriggerLevel", typeof(double));
        this.m_SegmentTriggerSlope = (TriggerSlope) info.GetValue("RealTimeSAParameters+m_SegmentTriggerSlope", typeof(TriggerSlope));
        this.m_SegmentLength = (double) info.GetValue("RealTimeSAParameters+m_SegmentLength", typeof(double));
        this.m_SegmentLengthPoints = (int) info.GetValue("RealTimeSAParameters+m_SegmentLengthPoints", typeof(int));
        this.m_ImageProtect = (ImageProtectMode) info.GetValue("RealTimeSAParameters+m_ImageProtect", typeof(ImageProtectMode));
        this.m_SecondInputAttenuation = (double) info.GetValue("RealTimeSAParameters+m_SecondInputAttenuation", typeof(double));

        this.m_IQPairsParams18 = this;
      }
      catch
      {
        this.m_IQPairsParams18 = null;

        this.m_SegmentedCapture = false;
        this.m_SegmentCount = 0;
        this.m_SegmentPreTrigger = 0.0;
        this.m_SegmentPreTriggerPoints = 0;
        this.m_SegmentPostTrigger = 0.0;
        this.m_SegmentPostTriggerPoints = 0;
        this.m_FixedSegmentLength = false;
        this.m_FastSegmentRearm = false;
        // When this group falls back, segment triggering uses a Video source at level -40.0 with a
        // positive slope, and segmented capture itself is off.
        this.m_SegmentTrigger = TriggerSource.Video;
        this.m_SegmentTriggerLevel = -40.0;
        this.m_SegmentTriggerSlope = TriggerSlope.Positive;
        this.m_SegmentLength = 0.0;
        this.m_SegmentLengthPoints = 0;
        this.m_ImageProtect = ImageProtectMode.Off;
        this.m_SecondInputAttenuation = 20.0;
      }
      try
      {
        this.m_SyncRouteGroup = (SyncRouteGroup)info.GetValue("RealTimeSAParameters+m_SyncRouteGroup", typeof(SyncRouteGroup));

        this.m_IQPairsParams19 = this;
      }
      catch
      {
        this.m_IQPairsParams19 = null;
        this.m_SyncRouteGroup = SyncRouteGroup.None;
      }

      try
      {
        // These three keys set m_RealTimeSAParams2 rather than an IQPairs marker. A histogram or
        // detector key missing from the stream resets the impedance to 50.0 as well, since all
        // three share the catch.
        this.m_HistogramLinearMagnitudeMode = (bool) info.GetValue("RealTimeSAParameters+m_HistogramLinearMagnitudeMode", typeof(bool));
        this.m_InputImpendance = (double)info.GetValue("RealTimeSAParameters+m_InputImpendance", typeof(double));
        this.m_DetectorMode = (DetectorMode)info.GetValue("RealTimeSAParameters+m_DetectorMode", typeof(DetectorMode));

        this.m_RealTimeSAParams2 = this;
      }
      catch
      {
        this.m_RealTimeSAParams2 = null;
        this.m_HistogramLinearMagnitudeMode = false;
        this.m_InputImpendance = 50.0;
        this.m_DetectorMode = DetectorMode.Sample;
      }

      try
      {
        this.m_LoDithering = (bool)info.GetValue("RealTimeSAParameters+m_LoDithering", typeof(bool));

        this.m_IQPairsParams20 = this;
      }
      catch
      {
        this.m_IQPairsParams20 = null;
        this.m_LoDithering = false;
      }

      try
      {
        // The image shift type and the custom shift below are separate groups with separate
        // markers. A stream may therefore restore the type but fall back on the custom value, or
        // the reverse.
        this.m_ImageShiftType = (ImageShiftFrequency)info.GetValue("RealTimeSAParameters+m_ImageShiftType", typeof(ImageShiftFrequency));

        this.m_IQPairsParams21 = this;
      }
      catch
      {
        this.m_IQPairsParams21 = null;
        this.m_ImageShiftType = ImageShiftFrequency.None;
      }

      try
      {
        this.m_ImageShiftCustom = (double)info.GetValue("RealTimeSAParameters+m_ImageShiftCustom", typeof(double));
        // When this group falls back, the segment timeout becomes -1. That differs from the 0
        // fallback that the other segment times above use.
        this.m_SegmentTimeout = (double)info.GetValue("RealTimeSAParameters+m_SegmentTimeout", typeof(double));

        this.m_IQPairsParams22 = this;
      }
      catch
      {
        this.m_IQPairsParams22 = null;
        this.m_ImageShiftCustom = 0;
        this.m_SegmentTimeout = -1;
      }
      
      try
      {
        // Software filter, T/R port path, spur avoidance and segment trigger hysteresis are
        // restored together. Each of them falls back when any one is missing, with hysteresis set
        // to -1.0.
        this.m_SoftwareFilterSelect = (SoftwareFirFilterType)info.GetValue("RealTimeSAParameters+m_SoftwareFilterSelect", typeof(SoftwareFirFilterType));
        this.m_TRPortPathSelect = (TRPortPathSelection)info.GetValue("RealTimeSAParameters+m_TRPortPathSelect", typeof(TRPortPathSelection));
        this.m_DodgeSpurs = (bool)info.GetValue("RealTimeSAParameters+m_DodgeSpurs", typeof(bool));
        this.m_SegmentTriggerHysteresis = (double)info.GetValue("RealTimeSAParameters+m_SegmentTriggerHysteresis", typeof(double));

        this.m_IQPairsParams23 = this;
      }
      catch
      {
        this.m_IQPairsParams23 = null;
        this.m_SoftwareFilterSelect = SoftwareFirFilterType.None;
        this.m_TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
        this.m_DodgeSpurs = false;
        this.m_SegmentTriggerHysteresis = -1.0;
      }

      try
      {
        // This is a single-key group for the preselector filter selection, which falls back to
        // Normal.
        this.m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue("RealTimeSAParameters+m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));

        this.m_IQPairsParams24 = this;
      }
      catch
      {
        this.m_IQPairsParams24 = null;
        this.m_RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
      }

      // This block reads no key, so m_RealTimeSAParams10 is assigned this object whatever the
      // stream holds. The same applies to the blocks for markers 11, 3, 5, 7, 9 and 13 below.
      try
      {
        this.m_RealTimeSAParams10 = this;
      }
      catch
      {
        this.m_RealTimeSAParams10 = null;
      }

      try
      {
        // This 64-bit count is separate from the int m_AcquisitionPoints read in the first block.
        // A stream without this key leaves the 64-bit count at 0 while the int count keeps its
        // saved value.
        this.m_AcquisitionPoints64 = (long)info.GetValue("RealTimeSAParameters+m_AcquisitionPoints64", typeof(long));

        this.m_IQPairsParams25 = this;
      }
      catch
      {
        this.m_IQPairsParams25 = null;
        this.m_AcquisitionPoints64 = 0;
      }

      try
      {
        this.m_RealTimeSAParams11 = this;
      }
      catch
      {
        this.m_RealTimeSAParams11 = null;
      }

      try
      {
        this.m_UsePortInSharedMemoryMap = (bool)info.GetValue("RealTimeSAParameters+m_UsePortInSharedMemoryMap", typeof(bool));

        this.m_IQPairsParams26 = this;
      }
      catch
      {
        this.m_IQPairsParams26 = null;
      }

      try
      {
        // The Guid array may be null from the stream, and the catch also assigns null. As with
        // m_ExtAmpCorIDs, only the marker shows which path ran.
        this.m_ExternalCombCalibrationCorrections = (Guid[])info.GetValue("RealTimeSAParameters+m_ExternalCombCalibrationCorrections", typeof(Guid[]));

        this.m_IQPairsParams27 = this;
      }
      catch
      {
        this.m_IQPairsParams27 = null;
        this.m_ExternalCombCalibrationCorrections = null;
      }

      try
      {
        this.m_RealTimeSAParams3 = this;
      }
      catch
      {
        this.m_RealTimeSAParams3 = null;
      }

      try
      {
        // These offsets and counts are requested as uint. If the stream holds them as another
        // numeric type, the converter must change the type. A negative stored value cannot become
        // a uint, so it sends the whole group to its zero fallbacks.
        this.m_SpectrogramOffset = (uint)info.GetValue("RealTimeSAParameters+m_SpectrogramOffset", typeof(uint));
        this.m_PowerTraceDetectorMode = (DetectorMode)info.GetValue("RealTimeSAParameters+m_PowerTraceDetectorMode", typeof(DetectorMode));
        this.m_PowerVsTimeOffset = (uint)info.GetValue("RealTimeSAParameters+m_PowerVsTimeOffset", typeof(uint));
        this.m_UpdatesPerTrigger = (uint)info.GetValue("RealTimeSAParameters+m_UpdatesPerTrigger", typeof(uint));

        this.m_RealTimeSAParams4 = this;
      }
      catch
      {
        this.m_RealTimeSAParams4 = null;
        this.m_SpectrogramOffset = 0;
        this.m_PowerTraceDetectorMode = DetectorMode.Sample;
        this.m_PowerVsTimeOffset = 0;
        this.m_UpdatesPerTrigger = 0;
      }

      try
      {
        this.m_RealTimeSAParams5 = this;
      }
      catch
      {
        this.m_RealTimeSAParams5 = null;
      }

      try
      {
        // This is a single-key group for the IQ streaming state, which falls back to Off.
        this.m_IQStreaming = (IQStreamingState)info.GetValue("RealTimeSAParameters+m_IQStreaming", typeof(IQStreamingState));

        this.m_RealTimeSAParams6 = this;
      }
      catch
      {
        this.m_RealTimeSAParams6 = null;
        this.m_IQStreaming = IQStreamingState.Off;
      }

      try
      {
        this.m_RealTimeSAParams7 = this;
      }
      catch
      {
        this.m_RealTimeSAParams7 = null;
      }

      try
      {
        // Two streaming mark channels are restored as a source, level and slope each, together
        // with the auxiliary setup object. The fallback turns both marks Off, at level -6.0 with
        // positive slope, and leaves the auxiliary setup null.
        this.m_StreamingMark1 = (TriggerSource)info.GetValue("RealTimeSAParameters+m_StreamingMark1", typeof(TriggerSource));
        this.m_StreamingMark2 = (TriggerSource)info.GetValue("RealTimeSAParameters+m_StreamingMark2", typeof(TriggerSource));
        this.m_StreamingMarkLevel1 = (double)info.GetValue("RealTimeSAParameters+m_StreamingMarkLevel1", typeof(double));
        this.m_StreamingMarkLevel2 = (double)info.GetValue("RealTimeSAParameters+m_StreamingMarkLevel2", typeof(double));
        this.m_StreamingMarkSlope1 = (TriggerSlope)info.GetValue("RealTimeSAParameters+m_StreamingMarkSlope1", typeof(TriggerSlope));
        this.m_StreamingMarkSlope2 = (TriggerSlope)info.GetValue("RealTimeSAParameters+m_StreamingMarkSlope2", typeof(TriggerSlope));
        this.m_AuxiliaryRealTimeSA = (AuxiliaryRealTimeSASetup)info.GetValue("RealTimeSAParameters+m_AuxiliaryRealTimeSA", typeof(AuxiliaryRealTimeSASetup));

        this.m_RealTimeSAParams8 = this;
      }
      catch
      {
        this.m_RealTimeSAParams8 = null;
        this.m_StreamingMark1 = TriggerSource.Off;
        this.m_StreamingMark2 = TriggerSource.Off;
        this.m_StreamingMarkLevel1 = -6.0;
        this.m_StreamingMarkLevel2 = -6.0;
        this.m_StreamingMarkSlope1 = TriggerSlope.Positive;
        this.m_StreamingMarkSlope2 = TriggerSlope.Positive;
        this.m_AuxiliaryRealTimeSA = null;
      }

      try
      {
        this.m_RealTimeSAParams9 = this;
      }
      catch
      {
        this.m_RealTimeSAParams9 = null;
      }

      try
      {
        // This is the final marker assignment. After it, each marker field is either this object
        // or null, according to which groups the stream supplied.
        this.m_RealTimeSAParams13 = this;
      }
      catch
      {
        this.m_RealTimeSAParams13 = null;
      }
    }
  }
}
