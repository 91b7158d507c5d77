/*
 * Rebuilds a HardwareFFTParameters object from a SerializationInfo through the standard
 * ISerializable loading constructor. The base class restores its own part first. A fixed block of
 * entries is then read with no guard, so if any of them is absent the whole load fails. The
 * remaining entries are read in groups, each inside its own try. When a group loads, its
 * m_IQPairsParamsN marker is set to this; otherwise the marker becomes null and the group's fields
 * take constant defaults. Groups do not depend on each other, and m_HardwareFFTParams15 is
 * assigned only after every group has been tried.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.HardwareFFT
{
    public partial class HardwareFFTParameters : PhysicsParameters, IHardwareFFTParams15,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
        IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
        IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
        IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
        IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
        IIQPairsParams2, IIQPairsParams1, IIQPairsParams, ISerializable
    {
        #region Constructors

        #region Loading constructor

        /// <summary>
        /// Initializes a new instance of the HardwareFFTParameters class
        /// using the specified parameters.
        /// </summary>
        /// <param name="info">Serialization Info.</param>
        /// <param name="context">Streaming Context.</param>
        public HardwareFFTParameters(SerializationInfo info,
                                     StreamingContext context)
            : base(info, context)
        {
            // Every key is the class name, a plus sign and the field name, so the writing side
            // must emit exactly these strings. This first block has no try: if any entry here is
            // absent or will not convert, the exception leaves the constructor and no object is
            // produced.
            m_ADCDirect = (bool)info.GetValue("HardwareFFTParameters+m_ADCDirect", typeof(bool));
            // GetValue asks the formatter's converter for the requested type and returns it boxed,
            // and the cast then unboxes it into the enum. The stored value must therefore be of
            // that enum type or convertible to it.
            m_ADCDither = (ADCDitherMode)info.GetValue("HardwareFFTParameters+m_ADCDither", typeof(ADCDitherMode));
            m_AcquisitionPoints = (int)info.GetValue("HardwareFFTParameters+m_AcquisitionPoints", typeof(int));
            m_AcquisitionTime = (double)info.GetValue("HardwareFFTParameters+m_AcquisitionTime", typeof(double));
            m_AutoAttenuator = (bool)info.GetValue("HardwareFFTParameters+m_AutoAttenuator", typeof(bool));
            m_CenterFrequency = (double)info.GetValue("HardwareFFTParameters+m_CenterFrequency", typeof(double));
            m_DataFormat = (DataFormat)info.GetValue("HardwareFFTParameters+m_DataFormat", typeof(DataFormat));
            // A null string stored under this key comes back as null and passes the cast, so this
            // field may be null after loading.
            m_DataSourceLocation = (string)info.GetValue("HardwareFFTParameters+m_DataSourceLocation", typeof(string));
            m_DataSourceLocationType = (DataSource.LocationType)info.GetValue("HardwareFFTParameters+m_DataSourceLocationType", typeof(DataSource.LocationType));
            m_DataSourceSimulationType = (DataSource.SimulationType)info.GetValue("HardwareFFTParameters+m_DataSourceSimulationType", typeof(DataSource.SimulationType));
            m_DCCoupled = (bool)info.GetValue("HardwareFFTParameters+m_DCCoupled", typeof(bool));
            m_ElecAttBypass = (bool)info.GetValue("HardwareFFTParameters+m_ElecAttBypass", typeof(bool));
            m_ElecAttenuation = (double)info.GetValue("HardwareFFTParameters+m_ElecAttenuation", typeof(double));
            m_ExternalAtten = (double)info.GetValue("HardwareFFTParameters+m_ExternalAtten", typeof(double));
            m_FilterShape = (RBWType)info.GetValue("HardwareFFTParameters+m_FilterShape", typeof(RBWType));
            m_FrameTrigOffsetOnce = (double)info.GetValue("HardwareFFTParameters+m_FrameTrigOffsetOnce", typeof(double));
            m_FrameTriggerPeriod = (double)info.GetValue("HardwareFFTParameters+m_FrameTriggerPeriod", typeof(double));
            m_FrameTriggerSync = (PeriodTrigSyncSource)info.GetValue("HardwareFFTParameters+m_FrameTriggerSync", typeof(PeriodTrigSyncSource));
            m_IFBW = (double)info.GetValue("HardwareFFTParameters+m_IFBW", typeof(double));
            m_IFMixACPFilter = (bool)info.GetValue("HardwareFFTParameters+m_IFMixACPFilter", typeof(bool));
            m_IFWideMax = (bool)info.GetValue("HardwareFFTParameters+m_IFWideMax", typeof(bool));
            m_IFGain = (double)info.GetValue("HardwareFFTParameters+m_IFGain", typeof(double));
            m_IFType = (IFTypes)info.GetValue("HardwareFFTParameters+m_IFType", typeof(IFTypes));
            m_LOMode = (LOMode)info.GetValue("HardwareFFTParameters+m_LOMode", typeof(LOMode));
            m_MechAttenuation = (double)info.GetValue("HardwareFFTParameters+m_MechAttenuation", typeof(double));
            m_PreFilterBW = (double)info.GetValue("HardwareFFTParameters+m_PreFilterBW", typeof(double));
            m_PreFilterEnable = (PreFilterEnable)info.GetValue("HardwareFFTParameters+m_PreFilterEnable", typeof(PreFilterEnable));
            m_PreAmpMode = (PreAmpMode)info.GetValue("HardwareFFTParameters+m_PreAmpMode", typeof(PreAmpMode));
            m_PreSelectorOffset = (double)info.GetValue("HardwareFFTParameters+m_PreSelectorOffset", typeof(double));
            m_RecycleData = (OffLowMedHigh)info.GetValue("HardwareFFTParameters+m_RecycleData", typeof(OffLowMedHigh));
            m_RFGain = (double)info.GetValue("HardwareFFTParameters+m_RFGain", typeof(double));
            m_SampleTime = (double)info.GetValue("HardwareFFTParameters+m_SampleTime", typeof(double));
            m_SignalInput = (SignalInput)info.GetValue("HardwareFFTParameters+m_SignalInput", typeof(SignalInput));
            m_TimeCorrections = (OnOff)info.GetValue("HardwareFFTParameters+m_TimeCorrections", typeof(OnOff));
            m_TriggerDelay = (double)info.GetValue("HardwareFFTParameters+m_TriggerDelay", typeof(double));
            m_TriggerDelayPoints = (int)info.GetValue("HardwareFFTParameters+m_TriggerDelayPoints", typeof(int));
            // These trigger glitch masks are required. The frame-trigger-sync and gate glitch
            // masks are read later in guarded groups and can fall back to 0.
            m_TriggerGlitchMaskHigh = (double)info.GetValue("HardwareFFTParameters+m_TriggerGlitchMaskHigh", typeof(double));
            m_TriggerGlitchMaskLow = (double)info.GetValue("HardwareFFTParameters+m_TriggerGlitchMaskLow", typeof(double));
            m_TriggerHoldoff = (double)info.GetValue("HardwareFFTParameters+m_TriggerHoldoff", typeof(double));
            m_TriggerLevel = (double)info.GetValue("HardwareFFTParameters+m_TriggerLevel", typeof(double));
            m_TriggerSlope = (TriggerSlope)info.GetValue("HardwareFFTParameters+m_TriggerSlope", typeof(TriggerSlope));
            m_TriggerSource = (TriggerSource)info.GetValue("HardwareFFTParameters+m_TriggerSource", typeof(TriggerSource));
            m_TriggerTimeout = (double)info.GetValue("HardwareFFTParameters+m_TriggerTimeout", typeof(double));
            m_Trigger1Output = (TriggerOutType)info.GetValue("HardwareFFTParameters+m_Trigger1Output", typeof(TriggerOutType));
            m_Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue("HardwareFFTParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
            m_Trigger2Output = (TriggerOutType)info.GetValue("HardwareFFTParameters+m_Trigger2Output", typeof(TriggerOutType));
            m_Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue("HardwareFFTParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
            m_UsePreSelector = (bool)info.GetValue("HardwareFFTParameters+m_UsePreSelector", typeof(bool));
            m_VideoDecimation = (int)info.GetValue("HardwareFFTParameters+m_VideoDecimation", typeof(int));
            m_VideoDecimationMode = (AutoManual)info.GetValue("HardwareFFTParameters+m_VideoDecimationMode", typeof(AutoManual));
            m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("HardwareFFTParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
            m_ExternalReferenceFrequency = (double)info.GetValue("HardwareFFTParameters+m_ExternalReferenceFrequency", typeof(double));
            // This is the last required entry; everything after it is read in guarded groups.
            m_IQAccuracyMode = (bool)info.GetValue("HardwareFFTParameters+m_IQAccuracyMode", typeof(bool));


            // special case where this has been taken out into a separate interface
            // also, put some reasonable defaults into the 'catch' part
            m_IQPairsParams = this;
            // This is the first guarded group. SerializationInfo.GetValue throws when a name is
            // absent, and the bare catch also traps cast and conversion failures, so a problem
            // with either glitch-mask entry sends both to 0. The plain marker set just above
            // carries no condition, because reaching it already means the required block loaded.
            try
            {
                // Both masks are read before the marker is assigned, so the marker is reached only
                // when both entries loaded.
                m_FrameTrigSyncGlitchMaskHigh = (double)info.GetValue("HardwareFFTParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(double));
                m_FrameTrigSyncGlitchMaskLow = (double)info.GetValue("HardwareFFTParameters+m_FrameTrigSyncGlitchMaskLow", typeof(double));
                // Each group ends by pointing its marker at this object. Code that tests the
                // marker for null can tell whether the group came from the stream or from the
                // defaults in the catch.
                m_IQPairsParams1 = this;
            }
            catch
            {
                // Null marks the group as defaulted. Resetting both masks also overwrites a high
                // mask that loaded before the low one failed, so the pair never mixes a loaded
                // value with a default.
                m_IQPairsParams1 = null;
                m_FrameTrigSyncGlitchMaskHigh = 0;
                m_FrameTrigSyncGlitchMaskLow = 0;
            }

            // This gate group has twelve entries. A failure on any of them, even the last, sends
            // the group's fields listed in the catch back to defaults and clears its marker.
            try
            {
                // The list is deserialized as a whole array; a stored null comes back as null and
                // is kept.
                m_HWAccListIQConfig = (HWAccListIQInfo[])info.GetValue("HardwareFFTParameters+m_HWAccListIQConfig", typeof(HWAccListIQInfo[]));
                m_GateHoldOffMode = (GateHoldOffMode)info.GetValue("HardwareFFTParameters+m_GateHoldOffMode", typeof(GateHoldOffMode));
                m_GateHoldOff = (double)info.GetValue("HardwareFFTParameters+m_GateHoldOff", typeof(double));
                m_GateRecoveryMode = (GateRecoveryMode)info.GetValue("HardwareFFTParameters+m_GateRecoveryMode", typeof(GateRecoveryMode));
                m_GateRecovery = (double)info.GetValue("HardwareFFTParameters+m_GateRecovery", typeof(double));
                m_GateDelay = (double)info.GetValue("HardwareFFTParameters+m_GateDelay", typeof(double));
                m_GateDuration = (double)info.GetValue("HardwareFFTParameters+m_GateDuration", typeof(double));
                m_GateLevel = (double)info.GetValue("HardwareFFTParameters+m_GateLevel", typeof(double));
                m_GateMethod = (GateMethod)info.GetValue("HardwareFFTParameters+m_GateMethod", typeof(GateMethod));
                m_GateSlope = (GateSlope)info.GetValue("HardwareFFTParameters+m_GateSlope", typeof(GateSlope));
                m_GateSource = (GateSource)info.GetValue("HardwareFFTParameters+m_GateSource", typeof(GateSource));
                m_GateType = (GateType)info.GetValue("HardwareFFTParameters+m_GateType", typeof(GateType));
                m_IQPairsParams2 = this;
            }
            catch
            {
                m_IQPairsParams2 = null;
                // The list is set to an empty array rather than null, so code that walks it after
                // a defaulted load sees zero entries.
                m_HWAccListIQConfig = new HWAccListIQInfo[0];
                m_GateHoldOffMode = GateHoldOffMode.Auto;
                m_GateRecoveryMode = GateRecoveryMode.Auto;
                m_GateRecovery = 0;
                m_GateDelay = 0;
                m_GateDuration = 0;
                // The gate level defaults to 5, the only non-zero numeric default in this catch.
                m_GateLevel = 5;
                m_GateMethod = GateMethod.None;
                m_GateSlope = GateSlope.Positive;
                m_GateSource = GateSource.ExtRear;
                m_GateType = GateType.Edge;
            }

            // The channel filter settings form their own group, so they can fall back to defaults
            // while the gate group above loaded, or the other way round.
            try
            {
                m_ChannelFilterAlpha = (double)info.GetValue("HardwareFFTParameters+m_ChannelFilterAlpha", typeof(double));
                m_ChannelFilterBandwidth = (double)info.GetValue("HardwareFFTParameters+m_ChannelFilterBandwidth", typeof(double));
                m_ChannelFilterDelay = (double)info.GetValue("HardwareFFTParameters+m_ChannelFilterDelay", typeof(double));
                m_ChannelFilterTapCount = (int)info.GetValue("HardwareFFTParameters+m_ChannelFilterTapCount", typeof(int));
                m_ChannelFilterShape = (ChannelFilterShapeEnum)info.GetValue("HardwareFFTParameters+m_ChannelFilterShape", typeof(ChannelFilterShapeEnum));
                // The taps array is kept at whatever length it was stored with; nothing here
                // compares that length with the tap count read just above.
                m_ChannelFilterTaps = (double[])info.GetValue("HardwareFFTParameters+m_ChannelFilterTaps", typeof(double[]));
                m_ForceFrameTrigSync = (bool)info.GetValue("HardwareFFTParameters+m_ForceFrameTrigSync", typeof(bool));
                m_IQPairsParams3 = this;
            }
            catch
            {
                m_IQPairsParams3 = null;
                // Alpha defaults to 0.2 and bandwidth to 0.8; no unit is applied to either here.
                m_ChannelFilterAlpha = 0.2;
                m_ChannelFilterBandwidth = 0.8;
                m_ChannelFilterDelay = 0;
                // The tap count of 256 matches the zero-filled 256-element array two lines down,
                // so a defaulted filter has one zero coefficient per tap.
                m_ChannelFilterTapCount = 256;
                m_ChannelFilterShape = ChannelFilterShapeEnum.None;
                // A new array is allocated on each load, so no two defaulted objects share a tap
                // buffer.
                m_ChannelFilterTaps = new double[256];
                m_ForceFrameTrigSync = false;
            }

            #region Feldsparized Member Variables

            // This group mixes a resource handle, aux IF output settings and two flags; losing any
            // one of them resets all five.
            try
            {
                // A Guid is a value type, so the unboxing cast fails if the stored entry is not a
                // Guid, and the catch then turns the field into Guid.Empty.
                m_ResourceHandle = (Guid)info.GetValue("HardwareFFTParameters+m_ResourceHandle", typeof(Guid));
                m_AuxIFOutType = (AuxIFOutType)info.GetValue("HardwareFFTParameters+m_AuxIFOutType", typeof(AuxIFOutType));
                m_ArbIFOutFreq = (double)info.GetValue("HardwareFFTParameters+m_ArbIFOutFreq", typeof(double));
                m_SetupOnly = (bool)info.GetValue("HardwareFFTParameters+m_SetupOnly", typeof(bool));
                m_EnableAuxTriggerDelay = (bool)info.GetValue("HardwareFFTParameters+m_EnableAuxTriggerDelay", typeof(bool));
                m_IQPairsParams4 = this;
            }
            catch
            {
                m_IQPairsParams4 = null;
                m_ResourceHandle = Guid.Empty;
                m_AuxIFOutType = AuxIFOutType.Off;
                // The default frequency is 70.0e6, that is 70,000,000.
                m_ArbIFOutFreq = 70.0e6;
                m_SetupOnly = false;
                // Unlike the other flag in this catch, the auxiliary trigger delay defaults to
                // true.
                m_EnableAuxTriggerDelay = true;
            }

            // feldspar 2
            try
            {
                // This group has fourteen entries. If only the last one, the bit-packing entry, is
                // missing, the thirteen values already loaded are all replaced by the defaults in
                // the catch.
                m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("HardwareFFTParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
                m_LowBandSwitchBypass = (bool)info.GetValue("HardwareFFTParameters+m_LowBandSwitchBypass", typeof(bool));
                m_MechanicalAttenuatorBypass = (bool)info.GetValue("HardwareFFTParameters+m_MechanicalAttenuatorBypass", typeof(bool));
                m_CaptureID = (Guid)info.GetValue("HardwareFFTParameters+m_CaptureID", typeof(Guid));
                m_CaptureName = (string)info.GetValue("HardwareFFTParameters+m_CaptureName", typeof(string));
                m_DeepCapture = (bool)info.GetValue("HardwareFFTParameters+m_DeepCapture", typeof(bool));
                m_ArbitrarySampleRate = (bool)info.GetValue("HardwareFFTParameters+m_ArbitrarySampleRate", typeof(bool));
                m_RelativeWBBurstTrigger = (bool)info.GetValue("HardwareFFTParameters+m_RelativeWBBurstTrigger", typeof(bool));
                m_RelativeWBBurstTriggerPeakHoldTime = (double)info.GetValue("HardwareFFTParameters+m_RelativeWBBurstTriggerPeakHoldTime", typeof(double));
                m_YtfLowNoise = (bool)info.GetValue("HardwareFFTParameters+m_YtfLowNoise", typeof(bool));
                m_AccumulationMode = (AccumulationModeEnum)info.GetValue("HardwareFFTParameters+m_AccumulationMode", typeof(AccumulationModeEnum));
                m_AccumulationCount = (int)info.GetValue("HardwareFFTParameters+m_AccumulationCount", typeof(int));
                m_AccumulationPeriod = (int)info.GetValue("HardwareFFTParameters+m_AccumulationPeriod", typeof(int));
                m_CaptureBitPacking = (CaptureBitPackingEnum)info.GetValue("HardwareFFTParameters+m_CaptureBitPacking", typeof(CaptureBitPackingEnum));
                m_IQPairsParams5 = this;
            }
            catch
            {
                // defaults that should be the same as the standard constructor...
                m_IQPairsParams5 = null;
                m_ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
                m_LowBandSwitchBypass = false;
                m_MechanicalAttenuatorBypass = false;
                m_CaptureID = Guid.Empty;
                // The capture name is set to an empty string rather than null.
                m_CaptureName = "";
                m_DeepCapture = false;
                m_ArbitrarySampleRate = false;
                m_RelativeWBBurstTrigger = false;
                // A peak hold time of 0.1 is the only fractional default in this group.
                m_RelativeWBBurstTriggerPeakHoldTime = 0.1;
                m_YtfLowNoise = false;
                m_AccumulationMode = AccumulationModeEnum.Off;
                // The accumulation count and period both default to 1, not 0.
                m_AccumulationCount = 1;
                m_AccumulationPeriod = 1;
                m_CaptureBitPacking = CaptureBitPackingEnum.None;
            }

            // This group holds a single entry, so its marker says exactly whether the marshalling
            // object was present and convertible.
            try
            {
                m_DataMarshallingObject = (DataMarshallingObject)info.GetValue("HardwareFFTParameters+m_DataMarshallingObject", typeof(DataMarshallingObject));
                m_IQPairsParams6 = this;
            }
            catch
            {
                m_IQPairsParams6 = null;
                // A fresh DataMarshallingObject is created rather than null, so after a defaulted
                // load this field is not null and not shared with other objects.
                m_DataMarshallingObject = new DataMarshallingObject();
            }

            try
            {
                // If the control entry loads but either gate glitch mask fails, the catch still
                // resets the control to null.
                m_HardbopControl = (FeldsparHardbopControl)info.GetValue("HardwareFFTParameters+m_HardbopControl", typeof(FeldsparHardbopControl));
                m_GateGlitchMaskHigh = (double)info.GetValue("HardwareFFTParameters+m_GateGlitchMaskHigh", typeof(double));
                m_GateGlitchMaskLow = (double)info.GetValue("HardwareFFTParameters+m_GateGlitchMaskLow", typeof(double));
                m_IQPairsParams7 = this;
            }
            catch
            {
                m_IQPairsParams7 = null;
                // This field is set to null here, whereas the marshalling and mixer objects get
                // fresh instances in their catches.
                m_HardbopControl = null;
                m_GateGlitchMaskHigh = 0.0;
                m_GateGlitchMaskLow = 0.0;
            }

            try
            {
                // The RF preselector group reads a flag, two enums and two frequencies as one
                // unit.
                m_UseRFPreselector = (bool)info.GetValue("HardwareFFTParameters+m_UseRFPreselector", typeof(bool));
                m_RFPresel_BandLock = (RFPresel_BandLockEnum)info.GetValue("HardwareFFTParameters+m_RFPresel_BandLock", typeof(RFPresel_BandLockEnum));
                m_RFPresel_CalPath = (RFPresel_CalPathEnum)info.GetValue("HardwareFFTParameters+m_RFPresel_CalPath", typeof(RFPresel_CalPathEnum));
                m_RFPresel_FilterTuningFrequency = (double)info.GetValue("HardwareFFTParameters+m_RFPresel_FilterTuningFrequency", typeof(double));
                m_RFPresel_DDSFrequency = (double)info.GetValue("HardwareFFTParameters+m_RFPresel_DDSFrequency", typeof(double));
                m_IQPairsParams8 = this;
            }
            catch
            {
                m_IQPairsParams8 = null;
                m_UseRFPreselector = false;
                m_RFPresel_BandLock = RFPresel_BandLockEnum.None;
                m_RFPresel_CalPath = RFPresel_CalPathEnum.Off;
                // The filter tuning frequency defaults to 50e6 and the DDS frequency to 30e6, that
                // is 50,000,000 and 30,000,000.
                m_RFPresel_FilterTuningFrequency = 50e6;
                m_RFPresel_DDSFrequency = 30e6;
            }

            try
            {
                // The mixer setup is read whole as a single-entry group.
                m_MixerSetup = (MixerSetup)info.GetValue("HardwareFFTParameters+m_MixerSetup", typeof(MixerSetup));
                m_IQPairsParams9 = this;
            }
            catch
            {
                m_IQPairsParams9 = null;
                // A new MixerSetup is created for each object, so defaulted instances do not share
                // one setup.
                m_MixerSetup = new MixerSetup();
            }

            try
            {
                // The external switch box settings load or default together: the use flag, the
                // input selection and the preamp flag.
                m_UseExternalSwitchBox = (bool)info.GetValue("HardwareFFTParameters+m_UseExternalSwitchBox", typeof(bool));
                m_ExternalRxInSwitch = (ExternalSignalInput)info.GetValue("HardwareFFTParameters+m_ExternalRxInSwitch", typeof(ExternalSignalInput));
                m_ExternalRxPreampOn = (bool)info.GetValue("HardwareFFTParameters+m_ExternalRxPreampOn", typeof(bool));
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
                // This is stored as a string array. A stored null survives, and the catch also
                // uses null, so callers see a null list in both cases.
                m_ExtAmpCorIDs = (string[])info.GetValue("HardwareFFTParameters+m_ExtAmpCorIDs", typeof(string[]));
                m_ExtendIfFlatness = (bool)info.GetValue("HardwareFFTParameters+m_ExtendIfFlatness", typeof(bool));
                m_IQPairsParams11 = this;
            }
            catch
            {
                m_IQPairsParams11 = null;
                m_ExtAmpCorIDs = null;
                m_ExtendIfFlatness = false;
            }

            try
            {
                // The sync route enum is read alone, with None as its fallback.
                m_SyncRoute = (SyncConfig)info.GetValue("HardwareFFTParameters+m_SyncRoute", typeof(SyncConfig));
                m_IQPairsParams12 = this;
            }
            catch
            {
                m_IQPairsParams12 = null;
                m_SyncRoute = SyncConfig.None;
            }

            try
            {
                // The mask trigger setup is read as one object.
                m_FrequencyMaskTriggerSetup = (FrequencyMaskTriggerSetup)info.GetValue("HardwareFFTParameters+m_FrequencyMaskTriggerSetup", typeof(FrequencyMaskTriggerSetup));
                m_IQPairsParams13 = this;
            }
            catch
            {
                m_IQPairsParams13 = null;
                // A missing mask trigger setup leaves this field null rather than a new instance.
                m_FrequencyMaskTriggerSetup = null;
            }

            try
            {
                // These four front-end gain fields form one group.
                m_VarPreampGain = (double)info.GetValue("HardwareFFTParameters+m_VarPreampGain", typeof(double));
                m_FeElectAttenuation = (double)info.GetValue("HardwareFFTParameters+m_FeElectAttenuation", typeof(double));
                m_AutoFeGainMode = (bool)info.GetValue("HardwareFFTParameters+m_AutoFeGainMode", typeof(bool));
                m_AutoFeGain = (double)info.GetValue("HardwareFFTParameters+m_AutoFeGain", typeof(double));
                m_IQPairsParams14 = this;
            }
            catch
            {
                m_IQPairsParams14 = null;
                m_VarPreampGain = 0;
                m_FeElectAttenuation = 0;
                m_AutoFeGainMode = false;
                // AutoFeGain defaults to -10, while the other three fields in this group default
                // to zero or false.
                m_AutoFeGain = -10;
            }

            #region LISN
            // This is the largest guarded group, with fourteen entries. Any one of them failing
            // resets all of them, including the front-end setup object.
            try
            {
                m_ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)info.GetValue("HardwareFFTParameters+m_ExternalRxPreampLevel", typeof(ExternalSwitchBoxPreampLevel));
                m_CustomUserPortEnabled = (bool)info.GetValue("HardwareFFTParameters+m_CustomUserPortEnabled", typeof(bool));
                m_IOBCustomOutput = (int)info.GetValue("HardwareFFTParameters+m_IOBCustomOutput", typeof(int));
                m_DiagnosticMode = (bool)info.GetValue("HardwareFFTParameters+m_DiagnosticMode", typeof(bool));
                m_Transceiver1Mode = (LISNTransceiverMode)info.GetValue("HardwareFFTParameters+m_Transceiver1Mode", typeof(LISNTransceiverMode));
                m_Transceiver2Mode = (LISNTransceiverMode)info.GetValue("HardwareFFTParameters+m_Transceiver2Mode", typeof(LISNTransceiverMode));
                m_UserPort1Direction = (LISNUserPortDirection)info.GetValue("HardwareFFTParameters+m_UserPort1Direction", typeof(LISNUserPortDirection));
                m_UserPort2Direction = (LISNUserPortDirection)info.GetValue("HardwareFFTParameters+m_UserPort2Direction", typeof(LISNUserPortDirection));
                m_LISNType = (LISNType)info.GetValue("HardwareFFTParameters+m_LISNType", typeof(LISNType));
                m_UserPortLine = (UserPortLine)info.GetValue("HardwareFFTParameters+m_UserPortLine", typeof(UserPortLine));
                m_ProtectiveEarthMode = (LISNPEarth)info.GetValue("HardwareFFTParameters+m_ProtectiveEarthMode", typeof(LISNPEarth));
                m_HighPassFilterMode = (bool)info.GetValue("HardwareFFTParameters+m_HighPassFilterMode", typeof(bool));
                // The value is read through the interface type. If the stored object does not
                // implement IFrontEndSetup, the cast throws and the catch resets the whole group.
                m_FrontEndSetup = (IFrontEndSetup)info.GetValue("HardwareFFTParameters+m_FrontEndSetup", typeof(IFrontEndSetup));
                m_SignalPathOptimization = (SignalPathOptimizationMode)info.GetValue("HardwareFFTParameters+m_SignalPathOptimization", typeof(SignalPathOptimizationMode));
                m_IQPairsParams15 = this;
            }
            catch
            {
                m_IQPairsParams15 = null;
                m_ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
                m_CustomUserPortEnabled = false;
                // 0xff is 255, with the low eight bits all set.
                m_IOBCustomOutput = 0xff;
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
            #endregion

            // Trigger outputs 3 and 4, the sync-route module list, the time qualification settings
            // and the channel filter tap mode load together.
            try
            {
                m_Trigger3Output = (TriggerOutType)info.GetValue("HardwareFFTParameters+m_Trigger3Output", typeof(TriggerOutType));
                m_Trigger3OutputPolarity = (TriggerOutPolarity)info.GetValue("HardwareFFTParameters+m_Trigger3OutputPolarity", typeof(TriggerOutPolarity));
                m_Trigger4Output = (TriggerOutType)info.GetValue("HardwareFFTParameters+m_Trigger4Output", typeof(TriggerOutType));
                m_Trigger4OutputPolarity = (TriggerOutPolarity)info.GetValue("HardwareFFTParameters+m_Trigger4OutputPolarity", typeof(TriggerOutPolarity));
                // Module indices are stored as an int array, which is null when the group is
                // defaulted.
                m_SyncRouteConnectedModules = (int[])info.GetValue("HardwareFFTParameters+m_SyncRouteConnectedModules", typeof(int[]));
                m_TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)info.GetValue("HardwareFFTParameters+m_TriggerTimeQualificationCriterion", typeof(TriggerTimeQualificationCriteria));
                m_TriggerTimeQualifyDuration1 = (double)info.GetValue("HardwareFFTParameters+m_TriggerTimeQualifyDuration1", typeof(double));
                m_TriggerTimeQualifyDuration2 = (double)info.GetValue("HardwareFFTParameters+m_TriggerTimeQualifyDuration2", typeof(double));
                // The tap mode is grouped here rather than with the channel filter fields read
                // earlier, so it can default to Real while those fields are loaded from the
                // stream.
                m_ChannelFilterMode = (ChannelFilterTapMode)info.GetValue("HardwareFFTParameters+m_ChannelFilterMode", typeof(ChannelFilterTapMode));                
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

            // The IF gain offset and the PXI trigger output settings form their own group.
            try
            {
                m_IFGainOffset = (int)info.GetValue("HardwareFFTParameters+m_IFGainOffset", typeof(int));
                m_PxiTriggerOutputIndex = (int)info.GetValue("HardwareFFTParameters+m_PxiTriggerOutputIndex", typeof(int));
                m_PxiTriggerOutput = (TriggerOutType)info.GetValue("HardwareFFTParameters+m_PxiTriggerOutput", typeof(TriggerOutType));
                m_PxiTriggerOutputPolarity = (TriggerOutPolarity)info.GetValue("HardwareFFTParameters+m_PxiTriggerOutputPolarity", typeof(TriggerOutPolarity));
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
                // boolean SweptSA, & segmentation elements
                m_SegmentedCapture = (bool)info.GetValue("HardwareFFTParameters+m_SegmentedCapture", typeof(bool));
                // This group has fifteen entries. The time values and their point-count twins are
                // read side by side and are all reset to 0 by the catch, so after a defaulted load
                // neither form disagrees with the other.
                m_SegmentCount = (int)info.GetValue("HardwareFFTParameters+m_SegmentCount", typeof(int));
                m_SegmentPreTrigger = (double)info.GetValue("HardwareFFTParameters+m_SegmentPreTrigger", typeof(double));
                m_SegmentPreTriggerPoints = (int)info.GetValue("HardwareFFTParameters+m_SegmentPreTriggerPoints", typeof(int));
                m_SegmentPostTrigger = (double)info.GetValue("HardwareFFTParameters+m_SegmentPostTrigger", typeof(double));
                m_SegmentPostTriggerPoints = (int)info.GetValue("HardwareFFTParameters+m_SegmentPostTriggerPoints", typeof(int));
                m_FixedSegmentLength = (bool)info.GetValue("HardwareFFTParameters+m_FixedSegmentLength", typeof(bool));
                m_FastSegmentRearm = (bool)info.GetValue("HardwareFFTParameters+m_FastSegmentRearm", typeof(bool));
                m_SegmentTrigger = (TriggerSource)info.GetValue("HardwareFFTParameters+m_SegmentTrigger", typeof(TriggerSource));
                m_SegmentTriggerLevel = (double)info.GetValue("HardwareFFTParameters+m_SegmentTriggerLevel", typeof(double));
                m_SegmentTriggerSlope = (TriggerSlope)info.GetValue("HardwareFFTParameters+m_SegmentTriggerSlope", typeof(TriggerSlope));
                m_SegmentLength = (double)info.GetValue("HardwareFFTParameters+m_SegmentLength", typeof(double));
                m_SegmentLengthPoints = (int)info.GetValue("HardwareFFTParameters+m_SegmentLengthPoints", typeof(int));
                m_ImageProtect = (ImageProtectMode)info.GetValue("HardwareFFTParameters+m_ImageProtect", typeof(ImageProtectMode));
                m_SecondInputAttenuation = (double)info.GetValue("HardwareFFTParameters+m_SecondInputAttenuation", typeof(double));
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
                // The segment trigger defaults to Video at level -40 with a positive slope, and
                // the second input attenuation defaults to 20.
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
                // The sync route group is read alone; its enum falls back to None.
                m_SyncRouteGroup = (SyncRouteGroup)info.GetValue("HardwareFFTParameters+m_SyncRouteGroup", typeof(SyncRouteGroup));
                m_IQPairsParams19 = this;
            }
            catch
            {
                m_IQPairsParams19 = null;
                m_SyncRouteGroup = SyncRouteGroup.None;
            }

            try
            {
                // The LO dithering flag is read alone and defaults to false.
                m_LoDithering = (bool)info.GetValue("HardwareFFTParameters+m_LoDithering", typeof(bool));
                m_IQPairsParams20 = this;
            }
            catch
            {
                m_IQPairsParams20 = null;
                m_LoDithering = false;
            }

            try
            {
                // The image shift type is read alone, apart from the custom shift value in the
                // next group.
                m_ImageShiftType = (ImageShiftFrequency)info.GetValue("HardwareFFTParameters+m_ImageShiftType", typeof(ImageShiftFrequency));
                m_IQPairsParams21 = this;
            }
            catch
            {
                m_IQPairsParams21 = null;
                m_ImageShiftType = ImageShiftFrequency.None;
            }

            try
            {
                // The custom shift value and the segment timeout share a group, so the shift type
                // above can load while the custom value falls back to 0.
                m_ImageShiftCustom = (double)info.GetValue("HardwareFFTParameters+m_ImageShiftCustom", typeof(double));
                m_SegmentTimeout = (double)info.GetValue("HardwareFFTParameters+m_SegmentTimeout", typeof(double));
                m_IQPairsParams22 = this;
            }
            catch
            {
                m_IQPairsParams22 = null;
                m_ImageShiftCustom = 0;
                // The segment timeout defaults to -1, not 0.
                m_SegmentTimeout = -1;
            }

            try
            {
                // A filter selection, a port path selection, a spur flag and the segment trigger
                // hysteresis load together.
                m_SoftwareFilterSelect = (SoftwareFirFilterType)info.GetValue("HardwareFFTParameters+m_SoftwareFilterSelect", typeof(SoftwareFirFilterType));
                m_TRPortPathSelect = (TRPortPathSelection)info.GetValue("HardwareFFTParameters+m_TRPortPathSelect", typeof(TRPortPathSelection));
                m_DodgeSpurs = (bool)info.GetValue("HardwareFFTParameters+m_DodgeSpurs", typeof(bool));
                m_SegmentTriggerHysteresis = (double)info.GetValue("HardwareFFTParameters+m_SegmentTriggerHysteresis", typeof(double));
                m_IQPairsParams23 = this;
            }
            catch
            {
                m_IQPairsParams23 = null;
                m_SoftwareFilterSelect = SoftwareFirFilterType.None;
                m_TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
                m_DodgeSpurs = false;
                // The hysteresis also defaults to -1.
                m_SegmentTriggerHysteresis = -1;
            }

            try
            {
                // The preselector filter selection is read alone and defaults to Normal.
                m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue("HardwareFFTParameters+m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));
                m_IQPairsParams24 = this;
            }
            catch
            {
                m_IQPairsParams24 = null;
                m_RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            }

            try
            {
                // This 64-bit point count is read in its own group. When it is absent it is set to
                // 0, and the 32-bit count from the required block keeps its loaded value.
                m_AcquisitionPoints64 = (long)info.GetValue("HardwareFFTParameters+m_AcquisitionPoints64", typeof(long));
                m_IQPairsParams25 = this;
            }
            catch
            {
                m_IQPairsParams25 = null;
                m_AcquisitionPoints64 = 0;
            }

            try
            {
                // If this entry is missing, only the marker is cleared; the flag keeps whatever
                // value it held when the constructor body began.
                m_UsePortInSharedMemoryMap = (bool)info.GetValue("HardwareFFTParameters+m_UsePortInSharedMemoryMap", typeof(bool));
                m_IQPairsParams26 = this;
            }
            catch
            {
                m_IQPairsParams26 = null;
            }

            try
            {
                // The correction identifiers are read as a Guid array, and both a stored null and
                // the catch leave the field null.
                m_ExternalCombCalibrationCorrections = (Guid[])info.GetValue("HardwareFFTParameters+m_ExternalCombCalibrationCorrections", typeof(Guid[]));
                m_IQPairsParams27 = this;
            }
            catch
            {
                m_IQPairsParams27 = null;
                m_ExternalCombCalibrationCorrections = null;
            }

            #endregion


            #region Final interface marker
            // KEEP THIS LAST - ADD NEW DATA ABOVE THIS LAYER

            try
            {
                // This line is reached after every guarded group has run, whatever each one did. A
                // non-null marker here therefore shows the constructor completed, not that any
                // particular group loaded.
                m_HardwareFFTParams15 = this;
            }
            catch
            {
                m_HardwareFFTParams15 = null;
            }

            #endregion
        }

        #endregion
        #endregion

    }
}
