/*
 * Rebuilds an EMCMonitorSpectrumParameters object from a SerializationInfo during deserialization,
 * reading each field under a key of the form "EMCMonitorSpectrumParameters+<field name>". A core
 * set of settings is read with no guard, so a missing or mistyped entry among them aborts
 * construction. Every later setting belongs to a guarded group. If any read in a group throws, all
 * of that group's fields that the catch lists are set to fixed defaults, and the group's marker
 * field is set to null. If the group loads, its marker is set to this. The markers therefore
 * record which groups were actually present in the stored data, while the object is always left
 * fully populated.
 */
using System;


using PelraRel.Physics;
using PelraRel.Physics.DataSource;

using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    public partial class EMCMonitorSpectrumParameters : PhysicsParameters, IEMCMonitorSpectrumParams10
    {
        /// <summary>
        /// Serialization constructor that is called with the SerializationInfo and StreamingContext
        /// of the stored object. By C# rules, the base PhysicsParameters constructor runs first
        /// with the same info and context, and only then are this class's fields read. Because each
        /// key is looked up by name, the order of the reads below does not have to match the order
        /// in which the entries were stored. The order of the guarded groups matters only in that
        /// each group fails or succeeds on its own.
        /// </summary>
        public EMCMonitorSpectrumParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Start of the unguarded reads. SerializationInfo.GetValue throws a
            // SerializationException when the key is absent, and nothing catches it here. Every
            // key from this line down to m_IQAccuracyMode must therefore exist, or the whole
            // deserialization fails. GetValue returns an object of the requested type, and the
            // cast unboxes it into the field.
            this.m_ADCDirect = (Boolean)info.GetValue("EMCMonitorSpectrumParameters+m_ADCDirect", typeof(Boolean));
            this.m_ADCDither = (ADCDitherMode)info.GetValue("EMCMonitorSpectrumParameters+m_ADCDither", typeof(ADCDitherMode));
            // This is the 32-bit point count. A separate 64-bit m_AcquisitionPoints64 is read much
            // later in its own guarded group. That field falls back to 0 instead of being copied
            // from this one.
            this.m_AcquisitionPoints = (Int32)info.GetValue("EMCMonitorSpectrumParameters+m_AcquisitionPoints", typeof(Int32));
            this.m_AcquisitionTime = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_AcquisitionTime", typeof(Double));
            this.m_AutoAttenuator = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_AutoAttenuator", typeof(bool));
            this.m_CenterFrequency = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_CenterFrequency", typeof(Double));
            this.m_DataFormat = (DataFormat)info.GetValue("EMCMonitorSpectrumParameters+m_DataFormat", typeof(DataFormat));
            // A string entry stored as null comes back as null, and the String cast accepts it.
            // This field can therefore be null even though the read succeeded.
            this.m_DataSourceLocation = (String)info.GetValue("EMCMonitorSpectrumParameters+m_DataSourceLocation", typeof(String));
            this.m_DataSourceLocationType = (LocationType)info.GetValue("EMCMonitorSpectrumParameters+m_DataSourceLocationType", typeof(LocationType));
            this.m_DataSourceSimulationType = (SimulationType)info.GetValue("EMCMonitorSpectrumParameters+m_DataSourceSimulationType", typeof(SimulationType));
            this.m_DCCoupled = (Boolean)info.GetValue("EMCMonitorSpectrumParameters+m_DCCoupled", typeof(Boolean));
            this.m_ElecAttBypass = (Boolean)info.GetValue("EMCMonitorSpectrumParameters+m_ElecAttBypass", typeof(Boolean));
            this.m_ElecAttenuation = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_ElecAttenuation", typeof(Double));
            this.m_ExternalAtten = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_ExternalAtten", typeof(Double));
            this.m_FilterShape = (RBWType)info.GetValue("EMCMonitorSpectrumParameters+m_FilterShape", typeof(RBWType));
            this.m_FrameTrigOffsetOnce = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_FrameTrigOffsetOnce", typeof(Double));
            this.m_FrameTriggerPeriod = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_FrameTriggerPeriod", typeof(Double));
            // Enum-typed entries are requested with their own enum type. A stored value of a
            // different type would make the conversion inside GetValue throw, which here would
            // abort construction.
            this.m_FrameTriggerSync = (PeriodTrigSyncSource)info.GetValue("EMCMonitorSpectrumParameters+m_FrameTriggerSync", typeof(PeriodTrigSyncSource));
            this.m_IFBW = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_IFBW", typeof(Double));
            this.m_IFMixACPFilter = (Boolean)info.GetValue("EMCMonitorSpectrumParameters+m_IFMixACPFilter", typeof(Boolean));
            this.m_IFWideMax = (Boolean)info.GetValue("EMCMonitorSpectrumParameters+m_IFWideMax", typeof(Boolean));
            this.m_IFGain = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_IFGain", typeof(Double));
            this.m_IFType = (IFTypes)info.GetValue("EMCMonitorSpectrumParameters+m_IFType", typeof(IFTypes));
            this.m_LOMode = (LOMode)info.GetValue("EMCMonitorSpectrumParameters+m_LOMode", typeof(LOMode));
            this.m_MechAttenuation = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_MechAttenuation", typeof(Double));
            this.m_PreFilterBW = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_PreFilterBW", typeof(Double));
            this.m_PreFilterEnable = (PreFilterEnable)info.GetValue("EMCMonitorSpectrumParameters+m_PreFilterEnable", typeof(PreFilterEnable));
            this.m_PreAmpMode = (PreAmpMode)info.GetValue("EMCMonitorSpectrumParameters+m_PreAmpMode", typeof(PreAmpMode));
            this.m_PreSelectorOffset = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_PreSelectorOffset", typeof(Double));
            this.m_RecycleData = (OffLowMedHigh)info.GetValue("EMCMonitorSpectrumParameters+m_RecycleData", typeof(OffLowMedHigh));
            this.m_RFGain = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_RFGain", typeof(Double));
            this.m_SampleTime = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_SampleTime", typeof(Double));
            this.m_SignalInput = (SignalInput)info.GetValue("EMCMonitorSpectrumParameters+m_SignalInput", typeof(SignalInput));
            this.m_TimeCorrections = (OnOff)info.GetValue("EMCMonitorSpectrumParameters+m_TimeCorrections", typeof(OnOff));
            this.m_TriggerDelay = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerDelay", typeof(Double));
            this.m_TriggerDelayPoints = (Int32)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerDelayPoints", typeof(Int32));
            this.m_TriggerGlitchMaskHigh = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerGlitchMaskHigh", typeof(Double));
            this.m_TriggerGlitchMaskLow = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerGlitchMaskLow", typeof(Double));
            this.m_TriggerHoldoff = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerHoldoff", typeof(Double));
            this.m_TriggerLevel = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerLevel", typeof(Double));
            this.m_TriggerSlope = (TriggerSlope)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerSlope", typeof(TriggerSlope));
            this.m_TriggerSource = (TriggerSource)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerSource", typeof(TriggerSource));
            this.m_TriggerTimeout = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerTimeout", typeof(Double));
            // The first two trigger outputs are required keys. Outputs 3 and 4 and the PXI trigger
            // output are read later inside guarded groups, and those fall back to Off with
            // Positive polarity.
            this.m_Trigger1Output = (TriggerOutType)info.GetValue("EMCMonitorSpectrumParameters+m_Trigger1Output", typeof(TriggerOutType));
            this.m_Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue("EMCMonitorSpectrumParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
            this.m_Trigger2Output = (TriggerOutType)info.GetValue("EMCMonitorSpectrumParameters+m_Trigger2Output", typeof(TriggerOutType));
            this.m_Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue("EMCMonitorSpectrumParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
            this.m_UsePreSelector = (Boolean)info.GetValue("EMCMonitorSpectrumParameters+m_UsePreSelector", typeof(Boolean));
            this.m_VideoDecimation = (Int32)info.GetValue("EMCMonitorSpectrumParameters+m_VideoDecimation", typeof(Int32));
            this.m_VideoDecimationMode = (AutoManual)info.GetValue("EMCMonitorSpectrumParameters+m_VideoDecimationMode", typeof(AutoManual));
            // The reference source, external reference frequency and IQ accuracy mode are still
            // part of the unguarded set. Stored data lacking any one of them cannot be loaded at
            // all.
            this.m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("EMCMonitorSpectrumParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
            this.m_ExternalReferenceFrequency = (Double)info.GetValue("EMCMonitorSpectrumParameters+m_ExternalReferenceFrequency", typeof(Double));
            this.m_IQAccuracyMode = (Boolean)info.GetValue("EMCMonitorSpectrumParameters+m_IQAccuracyMode", typeof(Boolean));

            // This base IQ-pairs marker is set outside any try block. It is reached only after
            // every unguarded read succeeded, so on a constructed object it always refers to this.
            this.m_IQPairsParams = this;

            // This marker involves no stored data. It is set to this as soon as the unguarded
            // reads have passed, with no group of fields tied to it.
            try
            {
                this.m_EMCMonitorSpectrumParams1 = this;
            }
            catch
            {
                this.m_EMCMonitorSpectrumParams1 = null;
            }

            // First guarded group. A bare catch handles any exception: a missing key, a stored
            // null unboxed into a value type, or a value that cannot be converted. Any of these
            // sends the group to its defaults, even when earlier reads in the same try had already
            // succeeded.
            try
            {
                this.m_FFTSize = (int)info.GetValue("EMCMonitorSpectrumParameters+m_FFTSize", typeof(int));
                this.m_RBW = (double)info.GetValue("EMCMonitorSpectrumParameters+m_RBW", typeof(double));
                this.m_PercentOverlap = (double)info.GetValue("EMCMonitorSpectrumParameters+m_PercentOverlap", typeof(double));
                this.m_NumberOfBinsPerRBW = (int)info.GetValue("EMCMonitorSpectrumParameters+m_NumberOfBinsPerRBW", typeof(int));
                // Each of the four detector slots is stored and read as a separate EMIDetector
                // entry. A stored value that is not convertible to EMIDetector fails the whole
                // group.
                this.m_DetectorMode1 = (EMIDetector)info.GetValue("EMCMonitorSpectrumParameters+m_DetectorMode1", typeof(EMIDetector));
                this.m_DetectorMode2 = (EMIDetector)info.GetValue("EMCMonitorSpectrumParameters+m_DetectorMode2", typeof(EMIDetector));
                this.m_DetectorMode3 = (EMIDetector)info.GetValue("EMCMonitorSpectrumParameters+m_DetectorMode3", typeof(EMIDetector));
                this.m_DetectorMode4 = (EMIDetector)info.GetValue("EMCMonitorSpectrumParameters+m_DetectorMode4", typeof(EMIDetector));
                this.m_NumDetectors = (int)info.GetValue("EMCMonitorSpectrumParameters+m_NumDetectors", typeof(int));
                this.m_DwellTime = (double)info.GetValue("EMCMonitorSpectrumParameters+m_DwellTime", typeof(double));
                this.m_AvailableIFBW = (double)info.GetValue("EMCMonitorSpectrumParameters+m_AvailableIFBW", typeof(double));
                this.m_NoiseCorrectionOn = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_NoiseCorrectionOn", typeof(bool));

                // The marker is assigned last in the try. It becomes this only when every read
                // above it succeeded; any throw skips it.
                this.m_EMCTimeDomainParams1 = this;
            }
            catch
            {
                //- failed to deserialize from EMC TD params, so set up locally
                this.m_EMCTimeDomainParams1 = null;

                // These assignments overwrite any values of this group that were read before the
                // failing key. For every field the catch lists, a partly stored group never leaves
                // a mix of stored and default values. With these defaults, all four detector slots
                // hold Peak while m_NumDetectors is 1.
                m_FFTSize = 128;
                m_RBW = 120000.0;
                m_PercentOverlap = 87.5;
                m_NumberOfBinsPerRBW = 2;
                m_DetectorMode1 = EMIDetector.Peak;
                m_DetectorMode2 = EMIDetector.Peak;
                m_DetectorMode3 = EMIDetector.Peak;
                m_DetectorMode4 = EMIDetector.Peak;
                m_NumDetectors = 1;
                m_DwellTime = 0.05;
                // The integer literal 10000000 is widened to the double field, giving 1.0E7.
                m_AvailableIFBW = 10000000;
                m_NoiseCorrectionOn = false;
            }

            // Each guarded group is independent. A failure in the group above does not stop this
            // group or any later one from being read from the stored data. For example, data with
            // the frame sync glitch masks but without the FFT keys loads the masks and uses
            // defaults only for the FFT settings.
            try
            {
                this.m_FrameTrigSyncGlitchMaskHigh = (double)info.GetValue("EMCMonitorSpectrumParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(double));
                this.m_FrameTrigSyncGlitchMaskLow = (double)info.GetValue("EMCMonitorSpectrumParameters+m_FrameTrigSyncGlitchMaskLow", typeof(double));
                this.m_IQPairsParams1 = this;
            }
            catch
            {
                this.m_IQPairsParams1 = null;
                // Both frame sync glitch masks fall back to 0.0 together, so neither keeps a value
                // from a half-read group.
                this.m_FrameTrigSyncGlitchMaskHigh = 0.0;
                this.m_FrameTrigSyncGlitchMaskLow = 0.0;
            }

            try
            {
                // The array cast accepts a stored null. After a successful read this field can
                // therefore be null, whereas the fallback below always gives a non-null array.
                this.m_HWAccListIQConfig = (HWAccListIQInfo[])info.GetValue("EMCMonitorSpectrumParameters+m_HWAccListIQConfig", typeof(HWAccListIQInfo[]));
                this.m_GateHoldOffMode = (GateHoldOffMode)info.GetValue("EMCMonitorSpectrumParameters+m_GateHoldOffMode", typeof(GateHoldOffMode));                
                this.m_GateHoldOff = (double)info.GetValue("EMCMonitorSpectrumParameters+m_GateHoldOff", typeof(double));
                this.m_GateRecoveryMode = (GateRecoveryMode)info.GetValue("EMCMonitorSpectrumParameters+m_GateRecoveryMode", typeof(GateRecoveryMode));                
                this.m_GateRecovery = (double)info.GetValue("EMCMonitorSpectrumParameters+m_GateRecovery", typeof(double));
                this.m_GateDelay = (double)info.GetValue("EMCMonitorSpectrumParameters+m_GateDelay", typeof(double));
                this.m_GateDuration = (double)info.GetValue("EMCMonitorSpectrumParameters+m_GateDuration", typeof(double));
                this.m_GateLevel = (double)info.GetValue("EMCMonitorSpectrumParameters+m_GateLevel", typeof(double));
                this.m_GateMethod = (GateMethod)info.GetValue("EMCMonitorSpectrumParameters+m_GateMethod", typeof(GateMethod));
                this.m_GateSlope = (GateSlope)info.GetValue("EMCMonitorSpectrumParameters+m_GateSlope", typeof(GateSlope));
                this.m_GateSource = (GateSource)info.GetValue("EMCMonitorSpectrumParameters+m_GateSource", typeof(GateSource));
                this.m_GateType = (GateType)info.GetValue("EMCMonitorSpectrumParameters+m_GateType", typeof(GateType));

                this.m_IQPairsParams2 = this;

            }
            catch
            {
                this.m_IQPairsParams2 = null;
                // The fallback is an empty array rather than null, so a loop over the fallback
                // configuration sees zero entries.
                this.m_HWAccListIQConfig = new HWAccListIQInfo[0];
                this.m_GateHoldOffMode = GateHoldOffMode.Auto;                
                this.m_GateRecoveryMode = GateRecoveryMode.Auto;
                this.m_GateRecovery = 0;
                this.m_GateDelay = 0;
                this.m_GateDuration = 0;
                // The integer literal 5 is widened to the double field, giving 5.0. It is the only
                // non-zero numeric fallback among the gate settings.
                this.m_GateLevel = 5;
                this.m_GateMethod = GateMethod.None;
                this.m_GateSlope = GateSlope.Positive;
                this.m_GateSource = GateSource.ExtRear;
                this.m_GateType = GateType.Edge;

            }


            try
            {
                // The channel filter settings and m_ForceFrameTrigSync share one marker,
                // m_IQPairsParams3. Data missing any one of these keys resets all seven.
                this.m_ChannelFilterAlpha = (double)info.GetValue("EMCMonitorSpectrumParameters+m_ChannelFilterAlpha", typeof(double));
                this.m_ChannelFilterBandwidth = (double)info.GetValue("EMCMonitorSpectrumParameters+m_ChannelFilterBandwidth", typeof(double));
                this.m_ChannelFilterDelay = (double)info.GetValue("EMCMonitorSpectrumParameters+m_ChannelFilterDelay", typeof(double));
                this.m_ChannelFilterTapCount = (int)info.GetValue("EMCMonitorSpectrumParameters+m_ChannelFilterTapCount", typeof(int));
                this.m_ChannelFilterShape = (ChannelFilterShapeEnum)info.GetValue("EMCMonitorSpectrumParameters+m_ChannelFilterShape", typeof(ChannelFilterShapeEnum));
                // The tap array is read as a whole double array, independent of the stored tap
                // count. No length check ties it to m_ChannelFilterTapCount after a successful
                // read.
                this.m_ChannelFilterTaps = (double[])info.GetValue("EMCMonitorSpectrumParameters+m_ChannelFilterTaps", typeof(double[]));
                this.m_ForceFrameTrigSync = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_ForceFrameTrigSync", typeof(bool));

                this.m_IQPairsParams3 = this;        
            }
            catch
            {
                this.m_IQPairsParams3 = null;
                this.m_ChannelFilterAlpha = 0.2;
                this.m_ChannelFilterBandwidth = 0.8;
                this.m_ChannelFilterDelay = 0;
                this.m_ChannelFilterTapCount = 256;
                this.m_ChannelFilterShape = ChannelFilterShapeEnum.None;
                // A new double array is zero-filled, so the fallback is 256 taps of 0.0. This
                // matches the fallback tap count of 256 set just above.
                this.m_ChannelFilterTaps = new double[256];
                this.m_ForceFrameTrigSync = false;
            }


            try
            {
                // Guid is a value type. A stored null here throws on unboxing and sends the group
                // to the fallback, which resets the handle to Guid.Empty.
                this.m_ResourceHandle = (Guid)info.GetValue("EMCMonitorSpectrumParameters+m_ResourceHandle", typeof(Guid));
                this.m_AuxIFOutType  = (AuxIFOutType)info.GetValue("EMCMonitorSpectrumParameters+m_AuxIFOutType", typeof(AuxIFOutType));
                this.m_ArbIFOutFreq = (double)info.GetValue("EMCMonitorSpectrumParameters+m_ArbIFOutFreq", typeof(double));
                this.m_SetupOnly = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_SetupOnly", typeof(bool));
                
                this.m_EnableAuxTriggerDelay = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_EnableAuxTriggerDelay", typeof(bool));

                this.m_IQPairsParams4 = this;  
            }
            catch
            {
                this.m_IQPairsParams4 = null;
                this.m_ResourceHandle = Guid.Empty;
                this.m_AuxIFOutType = AuxIFOutType.Off;
                // The integer literal 70000000 is widened to the double field, giving 7.0E7.
                this.m_ArbIFOutFreq = 70000000;
                this.m_SetupOnly = false;
                // m_EnableAuxTriggerDelay falls back to true, while the other boolean in this
                // group, m_SetupOnly, falls back to false.
                this.m_EnableAuxTriggerDelay = true;
            }

            try
            {

                // This group has fourteen reads, and the catch resets all fourteen of those
                // fields. Stored data that lacks even the last key, m_CaptureBitPacking, therefore
                // loses the capture ID, capture name and accumulation settings it did contain.
                this.m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("EMCMonitorSpectrumParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
                this.m_LowBandSwitchBypass = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_LowBandSwitchBypass", typeof(bool));
                this.m_MechanicalAttenuatorBypass = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_MechanicalAttenuatorBypass", typeof(bool));
                // The capture ID is a Guid read through unboxing, so a stored null fails the group
                // just like a missing key.
                this.m_CaptureID = (Guid)info.GetValue("EMCMonitorSpectrumParameters+m_CaptureID", typeof(Guid));
                this.m_CaptureName = (String)info.GetValue("EMCMonitorSpectrumParameters+m_CaptureName", typeof(String));
                this.m_DeepCapture = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_DeepCapture", typeof(bool));
                this.m_ArbitrarySampleRate = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_ArbitrarySampleRate", typeof(bool));
                this.m_RelativeWBBurstTrigger = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_RelativeWBBurstTrigger", typeof(bool));
                this.m_RelativeWBBurstTriggerPeakHoldTime = (double)info.GetValue("EMCMonitorSpectrumParameters+m_RelativeWBBurstTriggerPeakHoldTime", typeof(double));
                this.m_YtfLowNoise = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_YtfLowNoise", typeof(bool));
                this.m_AccumulationMode = (AccumulationModeEnum)info.GetValue("EMCMonitorSpectrumParameters+m_AccumulationMode", typeof(AccumulationModeEnum));
                this.m_AccumulationCount = (int)info.GetValue("EMCMonitorSpectrumParameters+m_AccumulationCount", typeof(int));
                this.m_AccumulationPeriod = (int)info.GetValue("EMCMonitorSpectrumParameters+m_AccumulationPeriod", typeof(int));
                this.m_CaptureBitPacking = (CaptureBitPackingEnum)info.GetValue("EMCMonitorSpectrumParameters+m_CaptureBitPacking", typeof(CaptureBitPackingEnum));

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
                // The accumulation count and period both fall back to 1 rather than 0.
                this.m_AccumulationCount = 1;
                this.m_AccumulationPeriod = 1; 
                this.m_CaptureBitPacking = CaptureBitPackingEnum.None;
            }

            try
            {
                // The reference-type cast accepts a stored null, so a successful read can leave
                // this field null. Only the fallback guarantees a freshly constructed
                // DataMarshallingObject.
                this.m_DataMarshallingObject = (DataMarshalling.DataMarshallingObject)info.GetValue("EMCMonitorSpectrumParameters+m_DataMarshallingObject", typeof(DataMarshalling.DataMarshallingObject));
                this.m_IQPairsParams6 = this;
            }
            catch
            {
                this.m_IQPairsParams6 = null;
                this.m_DataMarshallingObject = new DataMarshalling.DataMarshallingObject();
            }

            try
            {
                // Unlike m_DataMarshallingObject and m_MixerSetup, this control object falls back
                // to null rather than to a new instance. Null is therefore a normal value for
                // m_HardbopControl after deserialization.
                this.m_HardbopControl = (FeldsparHardbopControl)info.GetValue("EMCMonitorSpectrumParameters+m_HardbopControl", typeof(FeldsparHardbopControl));
                this.m_GateGlitchMaskHigh = (double)info.GetValue("EMCMonitorSpectrumParameters+m_GateGlitchMaskHigh", typeof(double));
                this.m_GateGlitchMaskLow = (double)info.GetValue("EMCMonitorSpectrumParameters+m_GateGlitchMaskLow", typeof(double));
                this.m_IQPairsParams7 = this;

            }
            catch
            {
                this.m_IQPairsParams7 = null;
                this.m_HardbopControl = null;
                // The gate glitch masks default to 0 here, matching the 0.0 fallback of the frame
                // sync glitch masks read earlier.
                this.m_GateGlitchMaskHigh = 0;
                this.m_GateGlitchMaskLow = 0;
            }

            try
            {
                // Five RF preselector reads share marker m_IQPairsParams8. An invalid stored enum
                // value for band lock or cal path fails them all, just as a missing key does.
                this.m_UseRFPreselector = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_UseRFPreselector", typeof(bool));                
                this.m_RFPresel_BandLock = (RFPresel_BandLockEnum)info.GetValue("EMCMonitorSpectrumParameters+m_RFPresel_BandLock", typeof(RFPresel_BandLockEnum));
                this.m_RFPresel_CalPath = (RFPresel_CalPathEnum)info.GetValue("EMCMonitorSpectrumParameters+m_RFPresel_CalPath", typeof(RFPresel_CalPathEnum));
                this.m_RFPresel_FilterTuningFrequency = (double)info.GetValue("EMCMonitorSpectrumParameters+m_RFPresel_FilterTuningFrequency", typeof(double));
                this.m_RFPresel_DDSFrequency = (double)info.GetValue("EMCMonitorSpectrumParameters+m_RFPresel_DDSFrequency", typeof(double));

                this.m_IQPairsParams8 = this;
            }
            catch
            {
                this.m_IQPairsParams8 = null;
                this.m_UseRFPreselector = false;
                this.m_RFPresel_BandLock = RFPresel_BandLockEnum.None;
                this.m_RFPresel_CalPath = RFPresel_CalPathEnum.Off;
                // The two frequency fallbacks are integer literals widened to double: 50000000
                // gives 5.0E7 and 30000000 gives 3.0E7.
                this.m_RFPresel_FilterTuningFrequency = 50000000;
                this.m_RFPresel_DDSFrequency = 30000000;                
            }

            try
            {
                // The mixer setup is read as one object under a single key. The fallback builds a
                // new MixerSetup with its own constructor defaults rather than leaving the field
                // null.
                this.m_MixerSetup = (PelraRel.SAPhysics.ExternalMixing.MixerSetup)info.GetValue("EMCMonitorSpectrumParameters+m_MixerSetup", typeof(PelraRel.SAPhysics.ExternalMixing.MixerSetup));
                this.m_IQPairsParams9 = this;
            }
            catch
            {
                this.m_IQPairsParams9 = null;
                this.m_MixerSetup = new PelraRel.SAPhysics.ExternalMixing.MixerSetup();
            }

            try
            {
                // The external switch box settings form their own group, so data from before these
                // keys existed still loads every other group normally.
                this.m_UseExternalSwitchBox = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_UseExternalSwitchBox", typeof(bool));
                this.m_ExternalRxInSwitch = (ExternalSignalInput)info.GetValue("EMCMonitorSpectrumParameters+m_ExternalRxInSwitch", typeof(ExternalSignalInput));
                this.m_ExternalRxPreampOn = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_ExternalRxPreampOn", typeof(bool));                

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
                // The string array may come back null after a successful read, and the fallback is
                // also null. Null and a stored array are the two states this field can have after
                // deserialization.
                this.m_ExtAmpCorIDs = (string[])info.GetValue("EMCMonitorSpectrumParameters+m_ExtAmpCorIDs", typeof(string[]));
                this.m_ExtendIfFlatness = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_ExtendIfFlatness", typeof(bool));

                this.m_IQPairsParams11 = this;
            }
            catch
            {
                this.m_IQPairsParams11 = null;
                this.m_ExtAmpCorIDs = null;
                this.m_ExtendIfFlatness = false;
            }

            try
            {
                // The single sync route read has its own marker, m_IQPairsParams12. The fallback
                // is SyncConfig.None.
                this.m_SyncRoute = (SyncConfig)info.GetValue("EMCMonitorSpectrumParameters+m_SyncRoute", typeof(SyncConfig));

                this.m_IQPairsParams12 = this;
            }
            catch
            {
                this.m_IQPairsParams12 = null;
                this.m_SyncRoute = SyncConfig.None;
            }

            try
            {
                // The frequency mask trigger setup falls back to null, not to a new instance, so
                // its absence from the stored data leaves no setup object at all.
                this.m_FrequencyMaskTriggerSetup = (PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup)info.GetValue("EMCMonitorSpectrumParameters+m_FrequencyMaskTriggerSetup", typeof(PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup));

                this.m_IQPairsParams13 = this;
            }
            catch
            {
                this.m_IQPairsParams13 = null;
                this.m_FrequencyMaskTriggerSetup = null;
            }
            
            try
            {
                // These four fields are assigned without "this." but are the same instance fields.
                // m_AutoFeGain falls back to -10.0, the only negative default in the group.
                m_VarPreampGain = (double)info.GetValue("EMCMonitorSpectrumParameters+m_VarPreampGain", typeof(double));
                m_FeElectAttenuation = (double)info.GetValue("EMCMonitorSpectrumParameters+m_FeElectAttenuation", typeof(double));
                m_AutoFeGainMode = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_AutoFeGainMode", typeof(bool));
                m_AutoFeGain = (double)info.GetValue("EMCMonitorSpectrumParameters+m_AutoFeGain", typeof(double));

                this.m_IQPairsParams14 = this;
            }
            catch
            {
                this.m_IQPairsParams14 = null;
                m_VarPreampGain = 0.0;
                m_FeElectAttenuation = 0.0;
                m_AutoFeGainMode = false;
                m_AutoFeGain = -10.0;
            }

            try
            {
                // This group ends with m_SignalPathOptimization. Stored data missing any earlier
                // key in the group, such as a LISN setting, also loses a stored signal path
                // optimization, which then falls back to Auto.
                this.m_ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)info.GetValue("EMCMonitorSpectrumParameters+m_ExternalRxPreampLevel", typeof(ExternalSwitchBoxPreampLevel));
                this.m_CustomUserPortEnabled = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_CustomUserPortEnabled", typeof(bool));
                this.m_IOBCustomOutput = (int)info.GetValue("EMCMonitorSpectrumParameters+m_IOBCustomOutput", typeof(int));
                this.m_DiagnosticMode = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_DiagnosticMode", typeof(bool));
                this.m_Transceiver1Mode = (LISNTransceiverMode)info.GetValue("EMCMonitorSpectrumParameters+m_Transceiver1Mode", typeof(LISNTransceiverMode));
                this.m_Transceiver2Mode = (LISNTransceiverMode)info.GetValue("EMCMonitorSpectrumParameters+m_Transceiver2Mode", typeof(LISNTransceiverMode));
                this.m_UserPort1Direction = (LISNUserPortDirection)info.GetValue("EMCMonitorSpectrumParameters+m_UserPort1Direction", typeof(LISNUserPortDirection));
                this.m_UserPort2Direction = (LISNUserPortDirection)info.GetValue("EMCMonitorSpectrumParameters+m_UserPort2Direction", typeof(LISNUserPortDirection));
                this.m_LISNType = (LISNType)info.GetValue("EMCMonitorSpectrumParameters+m_LISNType", typeof(LISNType));
                this.m_UserPortLine = (UserPortLine)info.GetValue("EMCMonitorSpectrumParameters+m_UserPortLine", typeof(UserPortLine));
                this.m_ProtectiveEarthMode = (LISNPEarth)info.GetValue("EMCMonitorSpectrumParameters+m_ProtectiveEarthMode", typeof(LISNPEarth));
                this.m_HighPassFilterMode = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_HighPassFilterMode", typeof(bool));
                // The requested type is the IFrontEndSetup interface, so the stored object must be
                // of a type that implements it. A stored object of any other type fails the group,
                // and the field falls back to null.
                this.m_FrontEndSetup = (PelraRel.SAPhysics.PowerRanging.IFrontEndSetup)info.GetValue("EMCMonitorSpectrumParameters+m_FrontEndSetup", typeof(PelraRel.SAPhysics.PowerRanging.IFrontEndSetup));

                this.m_SignalPathOptimization = (SignalPathOptimizationMode)info.GetValue("EMCMonitorSpectrumParameters+m_SignalPathOptimization", typeof(SignalPathOptimizationMode));

                this.m_IQPairsParams15 = this;              
            }
            catch
            {
                this.m_IQPairsParams15 = null;
                this.m_ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
                this.m_CustomUserPortEnabled = false;
                // 0xFF is 255 in decimal. It is the only integer fallback in this group.
                this.m_IOBCustomOutput = 0xFF;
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
                // Trigger outputs 3 and 4 load or fall back together, along with the sync route
                // module list and the time-qualification settings.
                this.m_Trigger3Output = (TriggerOutType)info.GetValue("EMCMonitorSpectrumParameters+m_Trigger3Output", typeof(TriggerOutType));
                this.m_Trigger3OutputPolarity = (TriggerOutPolarity)info.GetValue("EMCMonitorSpectrumParameters+m_Trigger3OutputPolarity", typeof(TriggerOutPolarity));
                this.m_Trigger4Output = (TriggerOutType)info.GetValue("EMCMonitorSpectrumParameters+m_Trigger4Output", typeof(TriggerOutType));
                this.m_Trigger4OutputPolarity = (TriggerOutPolarity)info.GetValue("EMCMonitorSpectrumParameters+m_Trigger4OutputPolarity", typeof(TriggerOutPolarity));
                // The connected-module list is an int array that may be null after a successful
                // read and is null in the fallback.
                this.m_SyncRouteConnectedModules = (int[])info.GetValue("EMCMonitorSpectrumParameters+m_SyncRouteConnectedModules", typeof(int[]));
                this.m_TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerTimeQualificationCriterion", typeof(TriggerTimeQualificationCriteria));
                this.m_TriggerTimeQualifyDuration1 = (double)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerTimeQualifyDuration1", typeof(double));
                this.m_TriggerTimeQualifyDuration2 = (double)info.GetValue("EMCMonitorSpectrumParameters+m_TriggerTimeQualifyDuration2", typeof(double));
                this.m_ChannelFilterMode = (ChannelFilterTapMode)info.GetValue("EMCMonitorSpectrumParameters+m_ChannelFilterMode", typeof(ChannelFilterTapMode));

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
                this.m_TriggerTimeQualifyDuration1 = 0.0;
                this.m_TriggerTimeQualifyDuration2 = 0.0;
                this.m_ChannelFilterMode = ChannelFilterTapMode.Real;
            }
           
            try
            {
                // The IF gain offset is stored as int, unlike the double m_IFGain read among the
                // unguarded fields.
                this.m_IFGainOffset = (int)info.GetValue("EMCMonitorSpectrumParameters+m_IFGainOffset", typeof(int));
                this.m_PxiTriggerOutputIndex = (int)info.GetValue("EMCMonitorSpectrumParameters+m_PxiTriggerOutputIndex", typeof(int));
                this.m_PxiTriggerOutput = (TriggerOutType)info.GetValue("EMCMonitorSpectrumParameters+m_PxiTriggerOutput", typeof(TriggerOutType));
                this.m_PxiTriggerOutputPolarity = (TriggerOutPolarity)info.GetValue("EMCMonitorSpectrumParameters+m_PxiTriggerOutputPolarity", typeof(TriggerOutPolarity));

                this.m_IQPairsParams17 = this;
            }
            catch
            {
                this.m_IQPairsParams17 = null;
                m_IFGainOffset = 0;
                m_PxiTriggerOutputIndex = 0;
                m_PxiTriggerOutput = TriggerOutType.Off;
                m_PxiTriggerOutputPolarity = TriggerOutPolarity.Positive;
            }


            try
            {
                // Segmented capture settings form one group. Every point count and time falls back
                // to zero, and the segment trigger falls back to Video.
                this.m_SegmentedCapture = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentedCapture", typeof(bool));
                this.m_SegmentCount = (int)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentCount", typeof(int));
                this.m_SegmentPreTrigger = (double)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentPreTrigger", typeof(double));
                this.m_SegmentPreTriggerPoints = (int)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentPreTriggerPoints", typeof(int));
                this.m_SegmentPostTrigger = (double)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentPostTrigger", typeof(double));
                this.m_SegmentPostTriggerPoints = (int)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentPostTriggerPoints", typeof(int));
                this.m_FixedSegmentLength = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_FixedSegmentLength", typeof(bool));
                this.m_FastSegmentRearm = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_FastSegmentRearm", typeof(bool));
                this.m_SegmentTrigger = (TriggerSource)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentTrigger", typeof(TriggerSource));
                this.m_SegmentTriggerLevel = (double)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentTriggerLevel", typeof(double));
                this.m_SegmentTriggerSlope = (TriggerSlope)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentTriggerSlope", typeof(TriggerSlope));
                this.m_SegmentLength = (double)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentLength", typeof(double));
                this.m_SegmentLengthPoints = (int)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentLengthPoints", typeof(int));
                this.m_ImageProtect = (ImageProtectMode)info.GetValue("EMCMonitorSpectrumParameters+m_ImageProtect", typeof(ImageProtectMode));
                this.m_SecondInputAttenuation = (double)info.GetValue("EMCMonitorSpectrumParameters+m_SecondInputAttenuation", typeof(double));

                this.m_IQPairsParams18 = this;
            }
            catch
            {
                this.m_IQPairsParams18 = null;
                
                m_SegmentedCapture = false;
                m_SegmentCount = 0;
                m_SegmentPreTrigger = 0.0;
                m_SegmentPreTriggerPoints = 0;
                m_SegmentPostTrigger = 0.0;
                m_SegmentPostTriggerPoints = 0;
                m_FixedSegmentLength = false;
                m_FastSegmentRearm = false;
                m_SegmentTrigger = TriggerSource.Video;
                // The integer literal -40 is widened to the double trigger level, giving -40.0.
                m_SegmentTriggerLevel = -40;
                m_SegmentTriggerSlope = TriggerSlope.Positive;
                m_SegmentLength = 0.0;
                m_SegmentLengthPoints = 0;
                m_ImageProtect = ImageProtectMode.Off;
                // The second input attenuation falls back to 20.0, the only non-zero numeric
                // fallback in this group apart from the trigger level.
                m_SecondInputAttenuation = 20.0;

            }

            try
            {
                // The sync route group enum is read under its own marker, separately from
                // m_SyncRoute.
                this.m_SyncRouteGroup = (SyncRouteGroup)info.GetValue("EMCMonitorSpectrumParameters+m_SyncRouteGroup", typeof(SyncRouteGroup));

                this.m_IQPairsParams19 = this;
            }
            catch
            {
                this.m_IQPairsParams19 = null;

                m_SyncRouteGroup = SyncRouteGroup.None;                
            }          

            // No data is read for this marker. It is set to this whenever construction reaches
            // this point.
            try
            {
                this.m_EMCTimeDomainParams2 = this;
            }
            catch
            {
                this.m_EMCTimeDomainParams2 = null;
            }

            try
            {
                // This marker also reads nothing. It becomes this on every object that gets
                // through the unguarded reads.
                this.m_EMCMonitorSpectrumParams2 = this;
            }
            catch
            {
                this.m_EMCMonitorSpectrumParams2 = null;
            }

            try
            {
                // The LO dithering flag has its own group and falls back to false.
                this.m_LoDithering = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_LoDithering", typeof(bool));

                this.m_IQPairsParams20 = this;
            }
            catch
            {
                this.m_IQPairsParams20 = null;

                this.m_LoDithering = false;
            }

            try
            {
                // The image shift type is read in a group of its own, separately from
                // m_ImageShiftCustom below.
                this.m_ImageShiftType = (ImageShiftFrequency)info.GetValue("EMCMonitorSpectrumParameters+m_ImageShiftType", typeof(ImageShiftFrequency));

                this.m_IQPairsParams21 = this;
            }
            catch
            {
                this.m_IQPairsParams21 = null;

                this.m_ImageShiftType = ImageShiftFrequency.None;
            }

            try
            {
                // Because this group is separate from the image shift type above, data holding the
                // type but not these keys keeps the stored type. In that case only the custom
                // shift falls back to 0.0 and the segment timeout to -1.0.
                this.m_ImageShiftCustom = (double)info.GetValue("EMCMonitorSpectrumParameters+m_ImageShiftCustom", typeof(double));
                this.m_SegmentTimeout = (double)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentTimeout", typeof(double));

                this.m_IQPairsParams22 = this;
            }
            catch
            {
                this.m_IQPairsParams22 = null;

                this.m_ImageShiftCustom = 0.0;
                this.m_SegmentTimeout = -1.0;
            }

            try
            {
                // The software filter, TR port path, spur dodging and segment trigger hysteresis
                // share marker m_IQPairsParams23.
                this.m_SoftwareFilterSelect = (SoftwareFirFilterType)info.GetValue("EMCMonitorSpectrumParameters+m_SoftwareFilterSelect", typeof(SoftwareFirFilterType));
                this.m_TRPortPathSelect = (TRPortPathSelection)info.GetValue("EMCMonitorSpectrumParameters+m_TRPortPathSelect", typeof(TRPortPathSelection));
                this.m_DodgeSpurs = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_DodgeSpurs", typeof(bool));
                this.m_SegmentTriggerHysteresis = (double)info.GetValue("EMCMonitorSpectrumParameters+m_SegmentTriggerHysteresis", typeof(double));

                this.m_IQPairsParams23 = this;
            }
            catch
            {
                this.m_IQPairsParams23 = null;

                this.m_SoftwareFilterSelect = SoftwareFirFilterType.None;
                this.m_TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
                this.m_DodgeSpurs = false;
                // The integer literal -1 is widened to the double hysteresis field, giving -1.0.
                this.m_SegmentTriggerHysteresis = -1;
            }

            try
            {
                // The RF preselector filter selection has its own group, apart from the other RF
                // preselector settings read earlier, and falls back to Normal.
                this.m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue("EMCMonitorSpectrumParameters+m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));

                this.m_IQPairsParams24 = this;
            }
            catch
            {
                this.m_IQPairsParams24 = null;

                this.m_RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            }

            try
            {
                // The 64-bit count is requested as long. A value stored under a different integral
                // type goes through the conversion inside GetValue, and if that fails, the
                // fallback of 0 applies.
                this.m_AcquisitionPoints64 = (long)info.GetValue("EMCMonitorSpectrumParameters+m_AcquisitionPoints64", typeof(long));

                this.m_IQPairsParams25 = this;
            }
            catch
            {
                this.m_IQPairsParams25 = null;

                this.m_AcquisitionPoints64 = 0;
            }

            try
            {
                this.m_UsePortInSharedMemoryMap = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_UsePortInSharedMemoryMap", typeof(bool));

                this.m_IQPairsParams26 = this;
            }
            catch
            {
                this.m_IQPairsParams26 = null;
            }

            try
            {
                // The Guid array of comb calibration corrections may be null after a successful
                // read, and it is null in the fallback.
                this.m_ExternalCombCalibrationCorrections = (Guid[])info.GetValue("EMCMonitorSpectrumParameters+m_ExternalCombCalibrationCorrections", typeof(Guid[]));
                
                this.m_IQPairsParams27 = this;
            }
            catch
            {
                this.m_IQPairsParams27 = null;
                m_ExternalCombCalibrationCorrections = null;
            }

            
            try
            {
                // Another marker with no reads, set to this whenever construction reaches this
                // point.
                this.m_EMCTimeDomainParams3 = this;
            }
            catch
            {
                this.m_EMCTimeDomainParams3 = null;
            }

            try
            {
                // The meter bin flag and index load together. If either key is missing, the index
                // falls back to 64 with the flag off.
                this.m_UseMeterBinIndex = (bool)info.GetValue("EMCMonitorSpectrumParameters+m_UseMeterBinIndex", typeof(bool));
                this.m_MeterBinIndex = (int)info.GetValue("EMCMonitorSpectrumParameters+m_MeterBinIndex", typeof(int));

                this.m_EMCMonitorSpectrumParams3 = this;
            }
            catch
            {
                this.m_EMCMonitorSpectrumParams3 = null;
                
                this.m_UseMeterBinIndex = false;
                this.m_MeterBinIndex = 64;
            }

            try
            {
                // The iteration count falls back to 1, so data without this key behaves as a
                // single iteration count rather than zero.
                this.m_NumIterations = (int)info.GetValue("EMCMonitorSpectrumParameters+m_NumIterations", typeof(int));

                this.m_EMCTimeDomainParams4 = this;
            }
            catch
            {
                this.m_EMCTimeDomainParams4 = null;

                m_NumIterations = 1;
            }

            try
            {
                // The demodulation flag falls back to true and the meter measurement count to -1.
                // These are set together whenever either key is missing.
                this.m_DemodEnabled = (Boolean)info.GetValue("EMCMonitorSpectrumParameters+m_DemodEnabled", typeof(Boolean));
                this.m_MeterMeasCount = (Int32)info.GetValue("EMCMonitorSpectrumParameters+m_MeterMeasCount", typeof(Int32));

                this.m_EMCMonitorSpectrumParams4 = this;
            }
            catch
            {
                this.m_EMCMonitorSpectrumParams4 = null;

                m_DemodEnabled = true;
                m_MeterMeasCount = -1;          
            }

            try
            {                
                // The last markers read no data. They are set to this on every object that
                // completes construction.
                this.m_EMCTimeDomainParams9 = this;
            }
            catch
            {
                this.m_EMCTimeDomainParams9 = null;

            }

            try
            {
                this.m_EMCMonitorSpectrumParams10 = this;
            }
            catch
            {
                this.m_EMCMonitorSpectrumParams10 = null;

            }
        }
    }
}
