/*
 * Turns a set of streaming IQ pair parameters into single-capture IQ pair parameters through an
 * explicit cast, so callers must write the cast, for example (IQPairsParameters)streamParams. The
 * conversion is a single pass of property copies from the source into a new target object, grouped
 * by area: segmented capture, user ports, front end, RF preselector, capture, channel filter,
 * gating, basic acquisition, triggering and request bookkeeping. Nothing is computed, checked or
 * rescaled on the way. The source is only read, and the result is a separate object handed back to
 * the caller. No state is shared between calls, so conversions can be done in any order.
 */
using System;
using System.Linq;

using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.DataMarshalling;

namespace PelraRel.SAPhysics.IQPairsStream 
{
    /// <summary>
    /// set of parameters needed for streaming of IQPair frame data from the hardware
    /// It is assumed that the Requestor of this type of data will also provide
    /// access a data object that will store the contents of the parameter settings,
    /// which will be un-marshaled from an accepted XML packet.
    /// </summary>
    /// 
    public partial class IQPairsStreamParameters : PhysicsParameters, IIQPairsStreamParams13
    {
        /// <summary>
        /// Builds the single-capture IQ pair parameters that match these streaming parameters.
        /// </summary>
        public static explicit operator IQPairsParameters(IQPairsStreamParameters convertValue)
        {
            IQPairsParameters target = new IQPairsParameters
            {
                ExternalCombCalibrationCorrections = convertValue.ExternalCombCalibrationCorrections,
                UsePortInSharedMemoryMap = convertValue.UsePortInSharedMemoryMap,
                AcquisitionPoints64 = convertValue.AcquisitionPoints64,
                RFPresel_Filter_Selection = convertValue.RFPresel_Filter_Selection,
                SoftwareFilterSelect = convertValue.SoftwareFilterSelect,
                TRPortPathSelect = convertValue.TRPortPathSelect,
                DodgeSpurs = convertValue.DodgeSpurs,
                SegmentTriggerHysteresis = convertValue.SegmentTriggerHysteresis,
                ImageShiftCustom = convertValue.ImageShiftCustom,
                SegmentTimeout = convertValue.SegmentTimeout,
                ImageShiftType = convertValue.ImageShiftType,
                LoDithering = convertValue.LoDithering,
                SyncRouteGroup = convertValue.SyncRouteGroup,

                // segmented capture
                SegmentedCapture = convertValue.SegmentedCapture,
                SegmentCount = convertValue.SegmentCount,
                SegmentPreTrigger = convertValue.SegmentPreTrigger,
                SegmentPreTriggerPoints = convertValue.SegmentPreTriggerPoints,
                SegmentPostTrigger = convertValue.SegmentPostTrigger,
                SegmentPostTriggerPoints = convertValue.SegmentPostTriggerPoints,
                FixedSegmentLength = convertValue.FixedSegmentLength,
                FastSegmentRearm = convertValue.FastSegmentRearm,
                SegmentTrigger = convertValue.SegmentTrigger,
                SegmentTriggerLevel = convertValue.SegmentTriggerLevel,
                SegmentTriggerSlope = convertValue.SegmentTriggerSlope,
                SegmentLength = convertValue.SegmentLength,
                SegmentLengthPoints = convertValue.SegmentLengthPoints,

                ImageProtect = convertValue.ImageProtect,
                SecondInputAttenuation = convertValue.SecondInputAttenuation,
                IFGainOffset = convertValue.IFGainOffset,
                PxiTriggerOutputIndex = convertValue.PxiTriggerOutputIndex,
                PxiTriggerOutput = convertValue.PxiTriggerOutput,
                PxiTriggerOutputPolarity = convertValue.PxiTriggerOutputPolarity,
                Trigger3Output = convertValue.Trigger3Output,
                Trigger3OutputPolarity = convertValue.Trigger3OutputPolarity,
                Trigger4Output = convertValue.Trigger4Output,
                Trigger4OutputPolarity = convertValue.Trigger4OutputPolarity,
                SyncRouteConnectedModules = convertValue.SyncRouteConnectedModules,
                TriggerTimeQualificationCriterion = convertValue.TriggerTimeQualificationCriterion,
                TriggerTimeQualifyDuration1 = convertValue.TriggerTimeQualifyDuration1,
                TriggerTimeQualifyDuration2 = convertValue.TriggerTimeQualifyDuration2,
                ChannelFilterMode = convertValue.ChannelFilterMode,
                ExternalRxPreampLevel = convertValue.ExternalRxPreampLevel,

                // LISN and user ports
                CustomUserPortEnabled = convertValue.CustomUserPortEnabled,
                IOBCustomOutput = convertValue.IOBCustomOutput,
                DiagnosticMode = convertValue.DiagnosticMode,
                Transceiver1Mode = convertValue.Transceiver1Mode,
                Transceiver2Mode = convertValue.Transceiver2Mode,
                UserPort1Direction = convertValue.UserPort1Direction,
                UserPort2Direction = convertValue.UserPort2Direction,
                LISNType = convertValue.LISNType,
                UserPortLine = convertValue.UserPortLine,
                ProtectiveEarthMode = convertValue.ProtectiveEarthMode,
                HighPassFilterMode = convertValue.HighPassFilterMode,

                // front end
                FrontEndSetup = convertValue.FrontEndSetup,
                SignalPathOptimization = convertValue.SignalPathOptimization,
                VarPreampGain = convertValue.VarPreampGain,
                FeElectAttenuation = convertValue.FeElectAttenuation,
                AutoFeGainMode = convertValue.AutoFeGainMode,
                AutoFeGain = convertValue.AutoFeGain,
                FrequencyMaskTriggerSetup = convertValue.FrequencyMaskTriggerSetup,
                SyncRoute = convertValue.SyncRoute,
                ExtAmpCorIDs = convertValue.ExtAmpCorIDs,
                ExtendIfFlatness = convertValue.ExtendIfFlatness,
                UseExternalSwitchBox = convertValue.UseExternalSwitchBox,
                ExternalRxInSwitch = convertValue.ExternalRxInSwitch,
                ExternalRxPreampOn = convertValue.ExternalRxPreampOn,
                MixerSetup = convertValue.MixerSetup,

                // RF preselector
                UseRFPreselector = convertValue.UseRFPreselector,
                RFPresel_BandLock = convertValue.RFPresel_BandLock,
                RFPresel_CalPath = convertValue.RFPresel_CalPath,
                RFPresel_FilterTuningFrequency = convertValue.RFPresel_FilterTuningFrequency,
                RFPresel_DDSFrequency = convertValue.RFPresel_DDSFrequency,

                HardbopControl = convertValue.HardbopControl,
                GateGlitchMaskHigh = convertValue.GateGlitchMaskHigh,
                GateGlitchMaskLow = convertValue.GateGlitchMaskLow,
                DataMarshallingObject = convertValue.DataMarshallingObject,
                ExternalReferenceLockBWType = convertValue.ExternalReferenceLockBWType,
                LowBandSwitchBypass = convertValue.LowBandSwitchBypass,
                MechanicalAttenuatorBypass = convertValue.MechanicalAttenuatorBypass,

                // capture
                CaptureID = convertValue.CaptureID,
                CaptureName = convertValue.CaptureName,
                DeepCapture = convertValue.DeepCapture,
                ArbitrarySampleRate = convertValue.ArbitrarySampleRate,
                RelativeWBBurstTrigger = convertValue.RelativeWBBurstTrigger,
                RelativeWBBurstTriggerPeakHoldTime = convertValue.RelativeWBBurstTriggerPeakHoldTime,
                YtfLowNoise = convertValue.YtfLowNoise,
                AccumulationMode = convertValue.AccumulationMode,
                AccumulationCount = convertValue.AccumulationCount,
                AccumulationPeriod = convertValue.AccumulationPeriod,
                CaptureBitPacking = convertValue.CaptureBitPacking,
                ResourceHandle = convertValue.ResourceHandle,
                AuxIFOutType = convertValue.AuxIFOutType,
                ArbIFOutFreq = convertValue.ArbIFOutFreq,
                SetupOnly = convertValue.SetupOnly,
                EnableAuxTriggerDelay = convertValue.EnableAuxTriggerDelay,

                // channel filter
                ChannelFilterAlpha = convertValue.ChannelFilterAlpha,
                ChannelFilterBandwidth = convertValue.ChannelFilterBandwidth,
                ChannelFilterDelay = convertValue.ChannelFilterDelay,
                ChannelFilterTapCount = convertValue.ChannelFilterTapCount,
                ChannelFilterShape = convertValue.ChannelFilterShape,
                ChannelFilterTaps = convertValue.ChannelFilterTaps,

                ForceFrameTrigSync = convertValue.ForceFrameTrigSync,
                HWAccListIQConfig = convertValue.HWAccListIQConfig,

                // gating
                GateHoldOffMode = convertValue.GateHoldOffMode,
                GateHoldOff = convertValue.GateHoldOff,
                GateRecoveryMode = convertValue.GateRecoveryMode,
                GateRecovery = convertValue.GateRecovery,
                GateDelay = convertValue.GateDelay,
                GateDuration = convertValue.GateDuration,
                GateLevel = convertValue.GateLevel,
                GateMethod = convertValue.GateMethod,
                GateSlope = convertValue.GateSlope,
                GateSource = convertValue.GateSource,
                GateType = convertValue.GateType,

                FrameTrigSyncGlitchMaskHigh = convertValue.FrameTrigSyncGlitchMaskHigh,
                FrameTrigSyncGlitchMaskLow = convertValue.FrameTrigSyncGlitchMaskLow,

                // basic acquisition
                ADCDirect = convertValue.ADCDirect,
                ADCDither = convertValue.ADCDither,
                AcquisitionPoints = convertValue.AcquisitionPoints,
                AcquisitionTime = convertValue.AcquisitionTime,
                AutoAttenuator = convertValue.AutoAttenuator,
                CenterFrequency = convertValue.CenterFrequency,
                DataFormat = convertValue.DataFormat,
                DataSourceLocation = convertValue.DataSourceLocation,
                DataSourceLocationType = convertValue.DataSourceLocationType,
                DataSourceSimulationType = convertValue.DataSourceSimulationType,
                DCCoupled = convertValue.DCCoupled,
                ElecAttBypass = convertValue.ElecAttBypass,
                ElecAttenuation = convertValue.ElecAttenuation,
                ExternalAtten = convertValue.ExternalAtten,
                FilterShape = convertValue.FilterShape,
                FrameTrigOffsetOnce = convertValue.FrameTrigOffsetOnce,
                FrameTriggerPeriod = convertValue.FrameTriggerPeriod,
                FrameTriggerSync = convertValue.FrameTriggerSync,
                IFBW = convertValue.IFBW,
                IFMixACPFilter = convertValue.IFMixACPFilter,
                IFWideMax = convertValue.IFWideMax,
                IFGain = convertValue.IFGain,
                IFType = convertValue.IFType,
                LOMode = convertValue.LOMode,
                MechAttenuation = convertValue.MechAttenuation,
                PreFilterBW = convertValue.PreFilterBW,
                PreFilterEnable = convertValue.PreFilterEnable,
                PreAmpMode = convertValue.PreAmpMode,
                PreSelectorOffset = convertValue.PreSelectorOffset,
                RecycleData = convertValue.RecycleData,
                RFGain = convertValue.RFGain,
                SampleTime = convertValue.SampleTime,
                SignalInput = convertValue.SignalInput,
                TimeCorrections = convertValue.TimeCorrections,

                // triggering
                TriggerDelay = convertValue.TriggerDelay,
                TriggerDelayPoints = convertValue.TriggerDelayPoints,
                TriggerGlitchMaskHigh = convertValue.TriggerGlitchMaskHigh,
                TriggerGlitchMaskLow = convertValue.TriggerGlitchMaskLow,
                TriggerHoldoff = convertValue.TriggerHoldoff,
                TriggerLevel = convertValue.TriggerLevel,
                TriggerSlope = convertValue.TriggerSlope,
                TriggerSource = convertValue.TriggerSource,
                TriggerTimeout = convertValue.TriggerTimeout,
                Trigger1Output = convertValue.Trigger1Output,
                Trigger1OutputPolarity = convertValue.Trigger1OutputPolarity,
                Trigger2Output = convertValue.Trigger2Output,
                Trigger2OutputPolarity = convertValue.Trigger2OutputPolarity,

                UsePreSelector = convertValue.UsePreSelector,
                VideoDecimation = convertValue.VideoDecimation,
                VideoDecimationMode = convertValue.VideoDecimationMode,
                FrequencyReferenceSource = convertValue.FrequencyReferenceSource,
                ExternalReferenceFrequency = convertValue.ExternalReferenceFrequency,
                IQAccuracyMode = convertValue.IQAccuracyMode,

                // request bookkeeping
                Guid = convertValue.Guid,
                AbortRequested = convertValue.AbortRequested,
                Algorithm = convertValue.Algorithm,
                CurrentIndex = convertValue.CurrentIndex,
                TotalCount = convertValue.TotalCount,
                RequestID = convertValue.RequestID,
                ClientName = convertValue.ClientName
            };
            // The language assigns the new object to target only after every setter in the
            // initializer has run. Because of this, the returned object has all of the listed
            // properties applied, and no half-filled instance is visible under this name. If a
            // setter throws partway through, the exception leaves this method and nothing is
            // returned.
            return target;
        }
    }
}
