/*
 * Defines an explicit cast that turns a hardware FFT capture setup into an IQ pairs request by
 * building a new IQPairsParameters and copying each listed setting across under the same property
 * name. The cast holds no state of its own and changes nothing on the source object. It is used as
 * (IQPairsParameters)someHardwareFFTParameters, and it is the only link between the two parameter
 * types in this code. The copied settings cover front-end and attenuation choices, triggers and
 * segments, gating, channel filters, data source and format, and the request bookkeeping such as
 * CaptureID, RequestID and ClientName.
 */
using System;

using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.HardwareFFT
{
   /// <summary>
   /// Hardware FFT physical setup
   /// </summary>
   public partial class HardwareFFTParameters : PhysicsParameters,
                                        IHardwareFFTParams15
   {
       #region Methods
       /// <summary>
       /// Copies every setting of this capture into a new IQ pairs request.
       /// </summary>
       /// <returns>The IQ pairs request holding the same settings.</returns>
       public static explicit operator IQPairsParameters( HardwareFFTParameters convertValue )
       {
           // The object initializer first runs the parameterless IQPairsParameters constructor,
           // then performs the assignments one at a time from top to bottom. If convertValue is
           // null, the first property read throws NullReferenceException before any object is
           // returned. Any IQPairsParameters property not named here keeps whatever the
           // constructor gives it, so a setting added to both types must also be added to this
           // list to carry over. Paired values such as AcquisitionPoints and AcquisitionPoints64,
           // or SegmentLength and SegmentLengthPoints, are each copied as they stand, and nothing
           // here recomputes one from the other.
           return new IQPairsParameters()
           {
               UsePortInSharedMemoryMap = convertValue.UsePortInSharedMemoryMap,//bool
               AcquisitionPoints64 = convertValue.AcquisitionPoints64,//Int64
               RFPresel_Filter_Selection = convertValue.RFPresel_Filter_Selection,//RFPresel_Filter_Selection
               SoftwareFilterSelect = convertValue.SoftwareFilterSelect,//SoftwareFirFilterType
               TRPortPathSelect = convertValue.TRPortPathSelect,//TRPortPathSelection
               DodgeSpurs = convertValue.DodgeSpurs,//bool
               SegmentTriggerHysteresis = convertValue.SegmentTriggerHysteresis,//double
               ImageShiftCustom = convertValue.ImageShiftCustom,//double
               SegmentTimeout = convertValue.SegmentTimeout,//double
               ImageShiftType = convertValue.ImageShiftType,//ImageShiftFrequency
               LoDithering = convertValue.LoDithering,//bool
               SyncRouteGroup = convertValue.SyncRouteGroup,//SyncRouteGroup
               SegmentedCapture = convertValue.SegmentedCapture,//bool
               SegmentCount = convertValue.SegmentCount,//int
               SegmentPreTrigger = convertValue.SegmentPreTrigger,//double
               SegmentPreTriggerPoints = convertValue.SegmentPreTriggerPoints,//int
               SegmentPostTrigger = convertValue.SegmentPostTrigger,//double
               SegmentPostTriggerPoints = convertValue.SegmentPostTriggerPoints,//int
               FixedSegmentLength = convertValue.FixedSegmentLength,//bool
               FastSegmentRearm = convertValue.FastSegmentRearm,//bool
               SegmentTrigger = convertValue.SegmentTrigger,//TriggerSource
               SegmentTriggerLevel = convertValue.SegmentTriggerLevel,//double
               SegmentTriggerSlope = convertValue.SegmentTriggerSlope,//TriggerSlope
               SegmentLength = convertValue.SegmentLength,//double
               SegmentLengthPoints = convertValue.SegmentLengthPoints,//int
               ImageProtect = convertValue.ImageProtect,//ImageProtectMode
               SecondInputAttenuation = convertValue.SecondInputAttenuation,//double
               IFGainOffset = convertValue.IFGainOffset,//int
               PxiTriggerOutputIndex = convertValue.PxiTriggerOutputIndex,//int
               PxiTriggerOutput = convertValue.PxiTriggerOutput,//TriggerOutType
               PxiTriggerOutputPolarity = convertValue.PxiTriggerOutputPolarity,//TriggerOutPolarity
               Trigger3Output = convertValue.Trigger3Output,//TriggerOutType
               Trigger3OutputPolarity = convertValue.Trigger3OutputPolarity,//TriggerOutPolarity
               Trigger4Output = convertValue.Trigger4Output,//TriggerOutType
               Trigger4OutputPolarity = convertValue.Trigger4OutputPolarity,//TriggerOutPolarity
               SyncRouteConnectedModules = convertValue.SyncRouteConnectedModules,//int[]
               TriggerTimeQualificationCriterion = convertValue.TriggerTimeQualificationCriterion,//TriggerTimeQualificationCriteria
               TriggerTimeQualifyDuration1 = convertValue.TriggerTimeQualifyDuration1,//double
               TriggerTimeQualifyDuration2 = convertValue.TriggerTimeQualifyDuration2,//double
               ChannelFilterMode = convertValue.ChannelFilterMode,//ChannelFilterTapMode
               ExternalRxPreampLevel = convertValue.ExternalRxPreampLevel,//ExternalSwitchBoxPreampLevel
               CustomUserPortEnabled = convertValue.CustomUserPortEnabled,//bool
               IOBCustomOutput = convertValue.IOBCustomOutput,//int
               DiagnosticMode = convertValue.DiagnosticMode,//bool
               Transceiver1Mode = convertValue.Transceiver1Mode,//LISNTransceiverMode
               Transceiver2Mode = convertValue.Transceiver2Mode,//LISNTransceiverMode
               UserPort1Direction = convertValue.UserPort1Direction,//LISNUserPortDirection
               UserPort2Direction = convertValue.UserPort2Direction,//LISNUserPortDirection
               LISNType = convertValue.LISNType,//LISNType
               UserPortLine = convertValue.UserPortLine,//UserPortLine
               ProtectiveEarthMode = convertValue.ProtectiveEarthMode,//LISNPEarth
               HighPassFilterMode = convertValue.HighPassFilterMode,//bool
               FrontEndSetup = convertValue.FrontEndSetup,//IFrontEndSetup
               SignalPathOptimization = convertValue.SignalPathOptimization,//SignalPathOptimizationMode
               VarPreampGain = convertValue.VarPreampGain,//double
               FeElectAttenuation = convertValue.FeElectAttenuation,//double
               AutoFeGainMode = convertValue.AutoFeGainMode,//bool
               AutoFeGain = convertValue.AutoFeGain,//double
               FrequencyMaskTriggerSetup = convertValue.FrequencyMaskTriggerSetup,//FrequencyMaskTriggerSetup
               SyncRoute = convertValue.SyncRoute,//SyncConfig
               ExtAmpCorIDs = convertValue.ExtAmpCorIDs,//string[]
               ExtendIfFlatness = convertValue.ExtendIfFlatness,//bool
               UseExternalSwitchBox = convertValue.UseExternalSwitchBox,//bool
               ExternalRxInSwitch = convertValue.ExternalRxInSwitch,//ExternalSignalInput
               ExternalRxPreampOn = convertValue.ExternalRxPreampOn,//bool
               MixerSetup = convertValue.MixerSetup,//MixerSetup
               UseRFPreselector = convertValue.UseRFPreselector,//bool
               RFPresel_BandLock = convertValue.RFPresel_BandLock,//RFPresel_BandLockEnum
               RFPresel_CalPath = convertValue.RFPresel_CalPath,//RFPresel_CalPathEnum
               RFPresel_FilterTuningFrequency = convertValue.RFPresel_FilterTuningFrequency,//double
               RFPresel_DDSFrequency = convertValue.RFPresel_DDSFrequency,//double
               HardbopControl = convertValue.HardbopControl,//FeldsparHardbopControl
               GateGlitchMaskHigh = convertValue.GateGlitchMaskHigh,//double
               GateGlitchMaskLow = convertValue.GateGlitchMaskLow,//double
               DataMarshallingObject = convertValue.DataMarshallingObject,//DataMarshallingObject
               ExternalReferenceLockBWType = convertValue.ExternalReferenceLockBWType,//ExternalReferenceLockBWType
               LowBandSwitchBypass = convertValue.LowBandSwitchBypass,//bool
               MechanicalAttenuatorBypass = convertValue.MechanicalAttenuatorBypass,//bool
               CaptureID = convertValue.CaptureID,//Guid
               CaptureName = convertValue.CaptureName,//string
               DeepCapture = convertValue.DeepCapture,//bool
               ArbitrarySampleRate = convertValue.ArbitrarySampleRate,//bool
               RelativeWBBurstTrigger = convertValue.RelativeWBBurstTrigger,//bool
               RelativeWBBurstTriggerPeakHoldTime = convertValue.RelativeWBBurstTriggerPeakHoldTime,//double
               YtfLowNoise = convertValue.YtfLowNoise,//bool
               AccumulationMode = convertValue.AccumulationMode,//AccumulationModeEnum
               AccumulationCount = convertValue.AccumulationCount,//int
               AccumulationPeriod = convertValue.AccumulationPeriod,//int
               CaptureBitPacking = convertValue.CaptureBitPacking,//CaptureBitPackingEnum
               ResourceHandle = convertValue.ResourceHandle,//Guid
               AuxIFOutType = convertValue.AuxIFOutType,//AuxIFOutType
               ArbIFOutFreq = convertValue.ArbIFOutFreq,//double
               SetupOnly = convertValue.SetupOnly,//bool
               EnableAuxTriggerDelay = convertValue.EnableAuxTriggerDelay,//bool
               ChannelFilterAlpha = convertValue.ChannelFilterAlpha,//double
               ChannelFilterBandwidth = convertValue.ChannelFilterBandwidth,//double
               ChannelFilterDelay = convertValue.ChannelFilterDelay,//double
               ChannelFilterTapCount = convertValue.ChannelFilterTapCount,//int
               ChannelFilterShape = convertValue.ChannelFilterShape,//ChannelFilterShapeEnum
               ChannelFilterTaps = convertValue.ChannelFilterTaps,//Double[]
               ForceFrameTrigSync = convertValue.ForceFrameTrigSync,//bool
               HWAccListIQConfig = convertValue.HWAccListIQConfig,//HWAccListIQInfo[]
               GateHoldOffMode = convertValue.GateHoldOffMode,//GateHoldOffMode
               GateHoldOff = convertValue.GateHoldOff,//double
               GateRecoveryMode = convertValue.GateRecoveryMode,//GateRecoveryMode
               GateRecovery = convertValue.GateRecovery,//double
               GateDelay = convertValue.GateDelay,//double
               GateDuration = convertValue.GateDuration,//double
               GateLevel = convertValue.GateLevel,//double
               GateMethod = convertValue.GateMethod,//GateMethod
               GateSlope = convertValue.GateSlope,//GateSlope
               GateSource = convertValue.GateSource,//GateSource
               GateType = convertValue.GateType,//GateType
               FrameTrigSyncGlitchMaskHigh = convertValue.FrameTrigSyncGlitchMaskHigh,//double
               FrameTrigSyncGlitchMaskLow = convertValue.FrameTrigSyncGlitchMaskLow,//double
               ADCDirect = convertValue.ADCDirect,//bool
               ADCDither = convertValue.ADCDither,//ADCDitherMode
               AcquisitionPoints = convertValue.AcquisitionPoints,//int
               AcquisitionTime = convertValue.AcquisitionTime,//double
               AutoAttenuator = convertValue.AutoAttenuator,//bool
               CenterFrequency = convertValue.CenterFrequency,//double
               DataFormat = convertValue.DataFormat,//DataFormat
               DataSourceLocation = convertValue.DataSourceLocation,//string
               DataSourceLocationType = convertValue.DataSourceLocationType,//DataSource.LocationType
               DataSourceSimulationType = convertValue.DataSourceSimulationType,//DataSource.SimulationType
               DCCoupled = convertValue.DCCoupled,//bool
               ElecAttBypass = convertValue.ElecAttBypass,//bool
               ElecAttenuation = convertValue.ElecAttenuation,//double
               ExternalAtten = convertValue.ExternalAtten,//double
               FilterShape = convertValue.FilterShape,//RBWType
               FrameTrigOffsetOnce = convertValue.FrameTrigOffsetOnce,//double
               FrameTriggerPeriod = convertValue.FrameTriggerPeriod,//double
               FrameTriggerSync = convertValue.FrameTriggerSync,//PeriodTrigSyncSource
               IFBW = convertValue.IFBW,//double
               IFMixACPFilter = convertValue.IFMixACPFilter,//bool
               IFWideMax = convertValue.IFWideMax,//bool
               IFGain = convertValue.IFGain,//double
               IFType = convertValue.IFType,//IFTypes
               LOMode = convertValue.LOMode,//LOMode
               MechAttenuation = convertValue.MechAttenuation,//double
               PreFilterBW = convertValue.PreFilterBW,//double
               PreFilterEnable = convertValue.PreFilterEnable,//PreFilterEnable
               PreAmpMode = convertValue.PreAmpMode,//PreAmpMode
               PreSelectorOffset = convertValue.PreSelectorOffset,//double
               RecycleData = convertValue.RecycleData,//OffLowMedHigh
               RFGain = convertValue.RFGain,//double
               SampleTime = convertValue.SampleTime,//double
               SignalInput = convertValue.SignalInput,//SignalInput
               TimeCorrections = convertValue.TimeCorrections,//OnOff
               TriggerDelay = convertValue.TriggerDelay,//double
               TriggerDelayPoints = convertValue.TriggerDelayPoints,//int
               TriggerGlitchMaskHigh = convertValue.TriggerGlitchMaskHigh,//double
               TriggerGlitchMaskLow = convertValue.TriggerGlitchMaskLow,//double
               TriggerHoldoff = convertValue.TriggerHoldoff,//double
               TriggerLevel = convertValue.TriggerLevel,//double
               TriggerSlope = convertValue.TriggerSlope,//TriggerSlope
               TriggerSource = convertValue.TriggerSource,//TriggerSource
               TriggerTimeout = convertValue.TriggerTimeout,//double
               Trigger1Output = convertValue.Trigger1Output,//TriggerOutType
               Trigger1OutputPolarity = convertValue.Trigger1OutputPolarity,//TriggerOutPolarity
               Trigger2Output = convertValue.Trigger2Output,//TriggerOutType
               Trigger2OutputPolarity = convertValue.Trigger2OutputPolarity,//TriggerOutPolarity
               UsePreSelector = convertValue.UsePreSelector,//bool
               VideoDecimation = convertValue.VideoDecimation,//int
               VideoDecimationMode = convertValue.VideoDecimationMode,//AutoManual
               FrequencyReferenceSource = convertValue.FrequencyReferenceSource,//FrequencyReferenceType
               ExternalReferenceFrequency = convertValue.ExternalReferenceFrequency,//double
               IQAccuracyMode = convertValue.IQAccuracyMode,//bool
               Guid = convertValue.Guid,//System.Guid
               AbortRequested = convertValue.AbortRequested,//bool
               Algorithm = convertValue.Algorithm,//Algorithm
               CurrentIndex = convertValue.CurrentIndex,//int
               TotalCount = convertValue.TotalCount,//int
               RequestID = convertValue.RequestID,//long
               ClientName = convertValue.ClientName //string
           };

       }
       #endregion Methods
   }
}
