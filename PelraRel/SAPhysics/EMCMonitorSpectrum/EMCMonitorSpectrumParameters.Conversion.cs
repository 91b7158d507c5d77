/*
 * Converts a monitor-spectrum parameter set into a new IQ-pairs parameter set by copying a long
 * list of same-named properties, one assignment per setting. EMCMonitorSpectrumParameters is
 * partial, so the properties read here are declared in its other parts or required by the many
 * interfaces in its declaration. The only code is one explicit conversion operator, so callers
 * must write a cast to reach it. It reads the source and writes only the new target. Any
 * IQPairsParameters property not named in the list keeps whatever its parameterless constructor
 * gives it.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Parameters for the EMCMonitorSpectrum physics.
    /// </summary>
    public partial class EMCMonitorSpectrumParameters : PhysicsParameters, IEMCMonitorSpectrumParams10, EMCTimeDomain.IEMCTimeDomainParams9,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22, IIQPairsParams21,
        IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14,
        IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7,
        IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
        EMCTimeDomain.IEMCTimeDomainParams4, EMCTimeDomain.IEMCTimeDomainParams1, IEMCMonitorSpectrumParams4, EMCTimeDomain.IEMCTimeDomainParams3,
        IEMCMonitorSpectrumParams3, IEMCMonitorSpectrumParams2, EMCTimeDomain.IEMCTimeDomainParams2, IEMCMonitorSpectrumParams1,
        System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Builds the result in two stages: allocate an empty target, then copy values from the
        /// source through its getters into the target's setters, in the order written. No value is
        /// checked, scaled or recomputed on the way. If convertValue is null, the target is still
        /// allocated first, and the property read on the next assignment then throws
        /// NullReferenceException. Each call returns a distinct object.
        /// </summary>
        static public explicit operator PelraRel.SAPhysics.IQPairs.IQPairsParameters(EMCMonitorSpectrumParameters convertValue)
        {
            // The constructor's defaults remain for every property not assigned below. A setting
            // added to IQPairsParameters therefore reaches the converted object only if a matching
            // assignment is added to this list.
            PelraRel.SAPhysics.IQPairs.IQPairsParameters returnValue = new IQPairs.IQPairsParameters();

            // This is the first read of convertValue, so a null source fails here before any other
            // property is touched.
            returnValue.UsePortInSharedMemoryMap = convertValue.UsePortInSharedMemoryMap;
            // AcquisitionPoints64 is written here, while AcquisitionPoints is written much later
            // in the list. If the target's setters tie the two together, the later assignment
            // decides what the target finally holds, so keep that order in mind when moving lines.
            returnValue.AcquisitionPoints64 = convertValue.AcquisitionPoints64;
            returnValue.RFPresel_Filter_Selection = convertValue.RFPresel_Filter_Selection;
            returnValue.SoftwareFilterSelect = convertValue.SoftwareFilterSelect;
            returnValue.TRPortPathSelect = convertValue.TRPortPathSelect;
            returnValue.DodgeSpurs = convertValue.DodgeSpurs;
            // The segment settings are copied both as times (SegmentPreTrigger,
            // SegmentPostTrigger, SegmentLength) and as point counts (the matching ...Points
            // properties). Each is passed through as stored, so the target's pairs agree only as
            // far as the source's pairs already did.
            returnValue.SegmentTriggerHysteresis = convertValue.SegmentTriggerHysteresis;
            returnValue.ImageShiftCustom = convertValue.ImageShiftCustom;
            returnValue.SegmentTimeout = convertValue.SegmentTimeout;
            returnValue.ImageShiftType = convertValue.ImageShiftType;
            returnValue.LoDithering = convertValue.LoDithering;
            returnValue.SyncRouteGroup = convertValue.SyncRouteGroup;
            returnValue.SegmentedCapture = convertValue.SegmentedCapture;
            returnValue.SegmentCount = convertValue.SegmentCount;
            returnValue.SegmentPreTrigger = convertValue.SegmentPreTrigger;
            returnValue.SegmentPreTriggerPoints = convertValue.SegmentPreTriggerPoints;
            returnValue.SegmentPostTrigger = convertValue.SegmentPostTrigger;
            returnValue.SegmentPostTriggerPoints = convertValue.SegmentPostTriggerPoints;
            returnValue.FixedSegmentLength = convertValue.FixedSegmentLength;
            returnValue.FastSegmentRearm = convertValue.FastSegmentRearm;
            returnValue.SegmentTrigger = convertValue.SegmentTrigger;
            returnValue.SegmentTriggerLevel = convertValue.SegmentTriggerLevel;
            returnValue.SegmentTriggerSlope = convertValue.SegmentTriggerSlope;
            returnValue.SegmentLength = convertValue.SegmentLength;
            returnValue.SegmentLengthPoints = convertValue.SegmentLengthPoints;
            returnValue.ImageProtect = convertValue.ImageProtect;
            returnValue.SecondInputAttenuation = convertValue.SecondInputAttenuation;
            returnValue.IFGainOffset = convertValue.IFGainOffset;
            // The PXI output and trigger outputs 3 and 4 are copied here, each with its polarity.
            // Trigger outputs 1 and 2 come further down, so all four numbered outputs and the PXI
            // output reach the target, but in two separate places.
            returnValue.PxiTriggerOutputIndex = convertValue.PxiTriggerOutputIndex;
            returnValue.PxiTriggerOutput = convertValue.PxiTriggerOutput;
            returnValue.PxiTriggerOutputPolarity = convertValue.PxiTriggerOutputPolarity;
            returnValue.Trigger3Output = convertValue.Trigger3Output;
            returnValue.Trigger3OutputPolarity = convertValue.Trigger3OutputPolarity;
            returnValue.Trigger4Output = convertValue.Trigger4Output;
            returnValue.Trigger4OutputPolarity = convertValue.Trigger4OutputPolarity;
            returnValue.SyncRouteConnectedModules = convertValue.SyncRouteConnectedModules;
            // The qualification criterion and both of its durations are copied together, so the
            // target receives the complete set the source held.
            returnValue.TriggerTimeQualificationCriterion = convertValue.TriggerTimeQualificationCriterion;
            returnValue.TriggerTimeQualifyDuration1 = convertValue.TriggerTimeQualifyDuration1;
            returnValue.TriggerTimeQualifyDuration2 = convertValue.TriggerTimeQualifyDuration2;
            returnValue.ChannelFilterMode = convertValue.ChannelFilterMode;
            returnValue.ExternalRxPreampLevel = convertValue.ExternalRxPreampLevel;
            returnValue.CustomUserPortEnabled = convertValue.CustomUserPortEnabled;
            returnValue.IOBCustomOutput = convertValue.IOBCustomOutput;
            returnValue.DiagnosticMode = convertValue.DiagnosticMode;
            returnValue.Transceiver1Mode = convertValue.Transceiver1Mode;
            returnValue.Transceiver2Mode = convertValue.Transceiver2Mode;
            returnValue.UserPort1Direction = convertValue.UserPort1Direction;
            returnValue.UserPort2Direction = convertValue.UserPort2Direction;
            returnValue.LISNType = convertValue.LISNType;
            returnValue.UserPortLine = convertValue.UserPortLine;
            returnValue.ProtectiveEarthMode = convertValue.ProtectiveEarthMode;
            returnValue.HighPassFilterMode = convertValue.HighPassFilterMode;
            // This block carries the front-end settings, including the preamp, electronic
            // attenuation and auto-gain values, exactly as read from the source.
            returnValue.FrontEndSetup = convertValue.FrontEndSetup;
            returnValue.SignalPathOptimization = convertValue.SignalPathOptimization;
            returnValue.VarPreampGain = convertValue.VarPreampGain;
            returnValue.FeElectAttenuation = convertValue.FeElectAttenuation;
            returnValue.AutoFeGainMode = convertValue.AutoFeGainMode;
            returnValue.AutoFeGain = convertValue.AutoFeGain;
            returnValue.FrequencyMaskTriggerSetup = convertValue.FrequencyMaskTriggerSetup;
            returnValue.SyncRoute = convertValue.SyncRoute;
            returnValue.ExtAmpCorIDs = convertValue.ExtAmpCorIDs;
            returnValue.ExtendIfFlatness = convertValue.ExtendIfFlatness;
            returnValue.UseExternalSwitchBox = convertValue.UseExternalSwitchBox;
            returnValue.ExternalRxInSwitch = convertValue.ExternalRxInSwitch;
            returnValue.ExternalRxPreampOn = convertValue.ExternalRxPreampOn;
            returnValue.MixerSetup = convertValue.MixerSetup;
            // The RF preselector block copies the on/off flag, band lock, cal path and both
            // frequencies. UsePreSelector and PreSelectorOffset are separate properties and are
            // assigned later in the list.
            returnValue.UseRFPreselector = convertValue.UseRFPreselector;
            returnValue.RFPresel_BandLock = convertValue.RFPresel_BandLock;
            returnValue.RFPresel_CalPath = convertValue.RFPresel_CalPath;
            returnValue.RFPresel_FilterTuningFrequency = convertValue.RFPresel_FilterTuningFrequency;
            returnValue.RFPresel_DDSFrequency = convertValue.RFPresel_DDSFrequency;
            returnValue.HardbopControl = convertValue.HardbopControl;
            // The gate glitch masks are copied here, while the remaining gate settings (hold-off,
            // recovery, delay, duration, level, method, slope, source, type) come in a later
            // block. All of them must be copied for the gate configuration to arrive whole.
            returnValue.GateGlitchMaskHigh = convertValue.GateGlitchMaskHigh;
            returnValue.GateGlitchMaskLow = convertValue.GateGlitchMaskLow;
            // DataMarshallingObject is handed over as whatever the source getter returns, with no
            // conversion of its own in this method.
            returnValue.DataMarshallingObject = convertValue.DataMarshallingObject;
            returnValue.ExternalReferenceLockBWType = convertValue.ExternalReferenceLockBWType;
            returnValue.LowBandSwitchBypass = convertValue.LowBandSwitchBypass;
            returnValue.MechanicalAttenuatorBypass = convertValue.MechanicalAttenuatorBypass;
            returnValue.CaptureID = convertValue.CaptureID;
            returnValue.CaptureName = convertValue.CaptureName;
            returnValue.DeepCapture = convertValue.DeepCapture;
            returnValue.ArbitrarySampleRate = convertValue.ArbitrarySampleRate;
            returnValue.RelativeWBBurstTrigger = convertValue.RelativeWBBurstTrigger;
            returnValue.RelativeWBBurstTriggerPeakHoldTime = convertValue.RelativeWBBurstTriggerPeakHoldTime;
            returnValue.YtfLowNoise = convertValue.YtfLowNoise;
            returnValue.AccumulationMode = convertValue.AccumulationMode;
            returnValue.AccumulationCount = convertValue.AccumulationCount;
            returnValue.AccumulationPeriod = convertValue.AccumulationPeriod;
            returnValue.CaptureBitPacking = convertValue.CaptureBitPacking;
            // ResourceHandle, like DataMarshallingObject, is passed straight from the getter to
            // the setter, so both parameter objects end up describing the same handle value.
            returnValue.ResourceHandle = convertValue.ResourceHandle;
            returnValue.AuxIFOutType = convertValue.AuxIFOutType;
            returnValue.ArbIFOutFreq = convertValue.ArbIFOutFreq;
            returnValue.SetupOnly = convertValue.SetupOnly;
            returnValue.EnableAuxTriggerDelay = convertValue.EnableAuxTriggerDelay;
            // The channel filter's alpha, bandwidth, delay, tap count, shape and taps are copied
            // independently. Nothing here checks that ChannelFilterTapCount agrees with
            // ChannelFilterTaps, so the pair keeps whatever relation it had in the source.
            returnValue.ChannelFilterAlpha = convertValue.ChannelFilterAlpha;
            returnValue.ChannelFilterBandwidth = convertValue.ChannelFilterBandwidth;
            returnValue.ChannelFilterDelay = convertValue.ChannelFilterDelay;
            returnValue.ChannelFilterTapCount = convertValue.ChannelFilterTapCount;
            returnValue.ChannelFilterShape = convertValue.ChannelFilterShape;
            returnValue.ChannelFilterTaps = convertValue.ChannelFilterTaps;
            returnValue.ForceFrameTrigSync = convertValue.ForceFrameTrigSync;
            returnValue.HWAccListIQConfig = convertValue.HWAccListIQConfig;
            returnValue.GateHoldOffMode = convertValue.GateHoldOffMode;
            returnValue.GateHoldOff = convertValue.GateHoldOff;
            returnValue.GateRecoveryMode = convertValue.GateRecoveryMode;
            returnValue.GateRecovery = convertValue.GateRecovery;
            returnValue.GateDelay = convertValue.GateDelay;
            returnValue.GateDuration = convertValue.GateDuration;
            returnValue.GateLevel = convertValue.GateLevel;
            returnValue.GateMethod = convertValue.GateMethod;
            returnValue.GateSlope = convertValue.GateSlope;
            returnValue.GateSource = convertValue.GateSource;
            returnValue.GateType = convertValue.GateType;
            returnValue.FrameTrigSyncGlitchMaskHigh = convertValue.FrameTrigSyncGlitchMaskHigh;
            returnValue.FrameTrigSyncGlitchMaskLow = convertValue.FrameTrigSyncGlitchMaskLow;
            // This block copies the general acquisition and signal-path settings (ADC,
            // attenuation, frequency, IF, LO, preamp, trigger), which are interleaved with values
            // already set above.
            returnValue.ADCDirect = convertValue.ADCDirect;
            returnValue.ADCDither = convertValue.ADCDither;
            // This is the later of the two acquisition-point assignments (see AcquisitionPoints64
            // above).
            returnValue.AcquisitionPoints = convertValue.AcquisitionPoints;
            returnValue.AcquisitionTime = convertValue.AcquisitionTime;
            returnValue.AutoAttenuator = convertValue.AutoAttenuator;
            returnValue.CenterFrequency = convertValue.CenterFrequency;
            returnValue.DataFormat = convertValue.DataFormat;
            returnValue.DataSourceLocation = convertValue.DataSourceLocation;
            returnValue.DataSourceLocationType = convertValue.DataSourceLocationType;
            returnValue.DataSourceSimulationType = convertValue.DataSourceSimulationType;
            returnValue.DCCoupled = convertValue.DCCoupled;
            returnValue.ElecAttBypass = convertValue.ElecAttBypass;
            returnValue.ElecAttenuation = convertValue.ElecAttenuation;
            returnValue.ExternalAtten = convertValue.ExternalAtten;
            returnValue.FilterShape = convertValue.FilterShape;
            returnValue.FrameTrigOffsetOnce = convertValue.FrameTrigOffsetOnce;
            returnValue.FrameTriggerPeriod = convertValue.FrameTriggerPeriod;
            returnValue.FrameTriggerSync = convertValue.FrameTriggerSync;
            returnValue.IFBW = convertValue.IFBW;
            returnValue.IFMixACPFilter = convertValue.IFMixACPFilter;
            returnValue.IFWideMax = convertValue.IFWideMax;
            returnValue.IFGain = convertValue.IFGain;
            returnValue.IFType = convertValue.IFType;
            returnValue.LOMode = convertValue.LOMode;
            returnValue.MechAttenuation = convertValue.MechAttenuation;
            returnValue.PreFilterBW = convertValue.PreFilterBW;
            returnValue.PreFilterEnable = convertValue.PreFilterEnable;
            returnValue.PreAmpMode = convertValue.PreAmpMode;
            returnValue.PreSelectorOffset = convertValue.PreSelectorOffset;
            returnValue.RecycleData = convertValue.RecycleData;
            returnValue.RFGain = convertValue.RFGain;
            returnValue.SampleTime = convertValue.SampleTime;
            returnValue.SignalInput = convertValue.SignalInput;
            returnValue.TimeCorrections = convertValue.TimeCorrections;
            // TriggerDelay and TriggerDelayPoints are both copied as given, the same time/points
            // pattern used for the segment settings, with no recomputation of one from the other.
            returnValue.TriggerDelay = convertValue.TriggerDelay;
            returnValue.TriggerDelayPoints = convertValue.TriggerDelayPoints;
            returnValue.TriggerGlitchMaskHigh = convertValue.TriggerGlitchMaskHigh;
            returnValue.TriggerGlitchMaskLow = convertValue.TriggerGlitchMaskLow;
            returnValue.TriggerHoldoff = convertValue.TriggerHoldoff;
            returnValue.TriggerLevel = convertValue.TriggerLevel;
            returnValue.TriggerSlope = convertValue.TriggerSlope;
            returnValue.TriggerSource = convertValue.TriggerSource;
            returnValue.TriggerTimeout = convertValue.TriggerTimeout;
            // Trigger outputs 1 and 2 complete the set begun with the PXI, 3 and 4 outputs
            // earlier.
            returnValue.Trigger1Output = convertValue.Trigger1Output;
            returnValue.Trigger1OutputPolarity = convertValue.Trigger1OutputPolarity;
            returnValue.Trigger2Output = convertValue.Trigger2Output;
            returnValue.Trigger2OutputPolarity = convertValue.Trigger2OutputPolarity;
            returnValue.UsePreSelector = convertValue.UsePreSelector;
            returnValue.VideoDecimation = convertValue.VideoDecimation;
            returnValue.VideoDecimationMode = convertValue.VideoDecimationMode;
            // The reference source, the external reference frequency and the IQ accuracy mode are
            // copied together here.
            returnValue.FrequencyReferenceSource = convertValue.FrequencyReferenceSource;
            returnValue.ExternalReferenceFrequency = convertValue.ExternalReferenceFrequency;
            returnValue.IQAccuracyMode = convertValue.IQAccuracyMode;
            // The request and bookkeeping values are copied as well: Guid, AbortRequested,
            // Algorithm, CurrentIndex, TotalCount, RequestID and ClientName. After conversion, two
            // objects therefore share the same Guid and RequestID. Code that looks parameters up
            // by these values can find either one.
            returnValue.Guid = convertValue.Guid;
            returnValue.AbortRequested = convertValue.AbortRequested;
            returnValue.Algorithm = convertValue.Algorithm;
            returnValue.CurrentIndex = convertValue.CurrentIndex;
            returnValue.TotalCount = convertValue.TotalCount;
            returnValue.RequestID = convertValue.RequestID;
            returnValue.ClientName = convertValue.ClientName;

            // The returned object is new and fully populated by the assignments above. The source
            // is read only and is not written by this method.
            return returnValue;
        }

    }
}
