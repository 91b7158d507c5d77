/*
 * Writes a hardware FFT parameter set into a SerializationInfo for .NET ISerializable
 * serialization. GetObjectData first has the base PhysicsParameters add its entries, then always
 * adds 53 fields, each under the key "HardwareFFTParameters+" followed by the field name. After
 * that it adds further groups of fields, one group for each of IIQPairsParams1 through
 * IIQPairsParams27 in ascending order, and a group is written only when m_InterfaceChecker reports
 * that interface name as supported. The method also has a side effect: before writing the
 * frequency mask trigger setup, it copies the current Algorithm onto that setup object.
 */
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.IQPairs;


namespace PelraRel.SAPhysics.HardwareFFT
{
    /// <summary>
    /// Hardware FFT parameters
    /// </summary>
    public partial class HardwareFFTParameters : PhysicsParameters, IHardwareFFTParams15,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
        IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
        IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
        IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
        IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
        IIQPairsParams2, IIQPairsParams1, IIQPairsParams, ISerializable
    {
        #region ISerializable Members

        /// <summary>
        /// Populates a SerializationInfo object with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The SerializationInfo to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The method is declared new, so it hides the base method rather than overriding it.
            // Because the class lists ISerializable again in its base list, calls made through the
            // interface map to this method, and the base entries reach the SerializationInfo only
            // through this explicit call. SerializationInfo.AddValue throws SerializationException
            // on a duplicate name, so every key added below must differ from each key the base has
            // just added; the class-name prefix on every key keeps them distinct.
            base.GetObjectData(info, context);
            // These 53 entries are written unconditionally, whatever the interface checker
            // reports. A reader of the stream looks each value up by its exact key string, so
            // renaming a key or a field's key text stops stored data from being found under the
            // old name.
            info.AddValue("HardwareFFTParameters+m_ADCDirect", m_ADCDirect);
            info.AddValue("HardwareFFTParameters+m_ADCDither", m_ADCDither);
            // The point count is stored here in every case, while m_AcquisitionPoints64 is added
            // only in the IIQPairsParams25 group further down. A stream therefore carries either
            // this one value or both values, never the 64-bit one alone.
            info.AddValue("HardwareFFTParameters+m_AcquisitionPoints", m_AcquisitionPoints);
            info.AddValue("HardwareFFTParameters+m_AcquisitionTime", m_AcquisitionTime);
            info.AddValue("HardwareFFTParameters+m_AutoAttenuator", m_AutoAttenuator);
            info.AddValue("HardwareFFTParameters+m_CenterFrequency", m_CenterFrequency);
            info.AddValue("HardwareFFTParameters+m_DataFormat", m_DataFormat);
            info.AddValue("HardwareFFTParameters+m_DataSourceLocation", m_DataSourceLocation);
            info.AddValue("HardwareFFTParameters+m_DataSourceLocationType", m_DataSourceLocationType);
            info.AddValue("HardwareFFTParameters+m_DataSourceSimulationType", m_DataSourceSimulationType);
            info.AddValue("HardwareFFTParameters+m_DCCoupled", m_DCCoupled);
            info.AddValue("HardwareFFTParameters+m_ElecAttBypass", m_ElecAttBypass);
            info.AddValue("HardwareFFTParameters+m_ElecAttenuation", m_ElecAttenuation);
            info.AddValue("HardwareFFTParameters+m_ExternalAtten", m_ExternalAtten);
            // Values go in as object, so for value types AddValue stores a boxed copy of the field
            // as it is at this moment, and later changes to the field are not reflected.
            info.AddValue("HardwareFFTParameters+m_FilterShape", m_FilterShape);
            info.AddValue("HardwareFFTParameters+m_FrameTrigOffsetOnce", m_FrameTrigOffsetOnce);
            info.AddValue("HardwareFFTParameters+m_FrameTriggerPeriod", m_FrameTriggerPeriod);
            info.AddValue("HardwareFFTParameters+m_FrameTriggerSync", m_FrameTriggerSync);
            info.AddValue("HardwareFFTParameters+m_IFBW", m_IFBW);
            info.AddValue("HardwareFFTParameters+m_IFMixACPFilter", m_IFMixACPFilter);
            info.AddValue("HardwareFFTParameters+m_IFWideMax", m_IFWideMax);
            info.AddValue("HardwareFFTParameters+m_IFGain", m_IFGain);
            info.AddValue("HardwareFFTParameters+m_IFType", m_IFType);
            info.AddValue("HardwareFFTParameters+m_LOMode", m_LOMode);
            info.AddValue("HardwareFFTParameters+m_MechAttenuation", m_MechAttenuation);
            info.AddValue("HardwareFFTParameters+m_PreFilterBW", m_PreFilterBW);
            info.AddValue("HardwareFFTParameters+m_PreFilterEnable", m_PreFilterEnable);
            info.AddValue("HardwareFFTParameters+m_PreAmpMode", m_PreAmpMode);
            info.AddValue("HardwareFFTParameters+m_PreSelectorOffset", m_PreSelectorOffset);
            info.AddValue("HardwareFFTParameters+m_RecycleData", m_RecycleData);
            info.AddValue("HardwareFFTParameters+m_RFGain", m_RFGain);
            info.AddValue("HardwareFFTParameters+m_SampleTime", m_SampleTime);
            info.AddValue("HardwareFFTParameters+m_SignalInput", m_SignalInput);
            info.AddValue("HardwareFFTParameters+m_TimeCorrections", m_TimeCorrections);
            // The trigger delay is stored twice, once as a time and once as a point count. This
            // method writes both exactly as they are and does not check that they agree.
            info.AddValue("HardwareFFTParameters+m_TriggerDelay", m_TriggerDelay);
            info.AddValue("HardwareFFTParameters+m_TriggerDelayPoints", m_TriggerDelayPoints);
            info.AddValue("HardwareFFTParameters+m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh);
            info.AddValue("HardwareFFTParameters+m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow);
            info.AddValue("HardwareFFTParameters+m_TriggerHoldoff", m_TriggerHoldoff);
            info.AddValue("HardwareFFTParameters+m_TriggerLevel", m_TriggerLevel);
            info.AddValue("HardwareFFTParameters+m_TriggerSlope", m_TriggerSlope);
            info.AddValue("HardwareFFTParameters+m_TriggerSource", m_TriggerSource);
            info.AddValue("HardwareFFTParameters+m_TriggerTimeout", m_TriggerTimeout);
            // Only trigger outputs 1 and 2 and their polarities are unconditional; outputs 3 and 4
            // are written later, and only when IIQPairsParams16 is supported.
            info.AddValue("HardwareFFTParameters+m_Trigger1Output", m_Trigger1Output);
            info.AddValue("HardwareFFTParameters+m_Trigger1OutputPolarity", m_Trigger1OutputPolarity);
            info.AddValue("HardwareFFTParameters+m_Trigger2Output", m_Trigger2Output);
            info.AddValue("HardwareFFTParameters+m_Trigger2OutputPolarity", m_Trigger2OutputPolarity);
            info.AddValue("HardwareFFTParameters+m_UsePreSelector", m_UsePreSelector);
            info.AddValue("HardwareFFTParameters+m_VideoDecimation", m_VideoDecimation);
            info.AddValue("HardwareFFTParameters+m_VideoDecimationMode", m_VideoDecimationMode);
            // The reference source and the external reference frequency are both written, even
            // when the frequency is not in use, so the stream keeps whatever value the field
            // currently holds.
            info.AddValue("HardwareFFTParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
            info.AddValue("HardwareFFTParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
            info.AddValue("HardwareFFTParameters+m_IQAccuracyMode", m_IQAccuracyMode);

            // One flag is reused for every group check below. Each check overwrites it, so a group
            // depends only on its own interface name.
            bool isSupported;

            // TypeInterfaceSupported is passed the interface name as a plain string and decides
            // whether this group is written. The string has to match the checker's expectations
            // exactly, because an unmatched name leaves the whole group out of the stream without
            // any error.
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams1");
            if (isSupported)
            {
                // Frame trigger sync glitch masks are written as a high/low pair. They always
                // travel together, because both sit under the same check.
                info.AddValue("HardwareFFTParameters+m_FrameTrigSyncGlitchMaskHigh", m_FrameTrigSyncGlitchMaskHigh);
                info.AddValue("HardwareFFTParameters+m_FrameTrigSyncGlitchMaskLow", m_FrameTrigSyncGlitchMaskLow);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams2");
            if (isSupported)
            {
                // This group has twelve entries. If the checker supports IIQPairsParams1 and
                // IIQPairsParams2 but not IIQPairsParams3, the method adds 53 + 2 + 12 = 67
                // entries on top of those added by the base.
                info.AddValue("HardwareFFTParameters+m_HWAccListIQConfig", m_HWAccListIQConfig);
                info.AddValue("HardwareFFTParameters+m_GateHoldOffMode", m_GateHoldOffMode);
                info.AddValue("HardwareFFTParameters+m_GateHoldOff", m_GateHoldOff);
                info.AddValue("HardwareFFTParameters+m_GateRecoveryMode", m_GateRecoveryMode);
                info.AddValue("HardwareFFTParameters+m_GateRecovery", m_GateRecovery);
                info.AddValue("HardwareFFTParameters+m_GateDelay", m_GateDelay);
                info.AddValue("HardwareFFTParameters+m_GateDuration", m_GateDuration);
                info.AddValue("HardwareFFTParameters+m_GateLevel", m_GateLevel);
                info.AddValue("HardwareFFTParameters+m_GateMethod", m_GateMethod);
                info.AddValue("HardwareFFTParameters+m_GateSlope", m_GateSlope);
                info.AddValue("HardwareFFTParameters+m_GateSource", m_GateSource);
                info.AddValue("HardwareFFTParameters+m_GateType", m_GateType);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams3");
            if (isSupported)
            {
                // The channel filter's tap count and its tap values are stored as separate
                // entries. Nothing here checks that the count matches the number of taps stored,
                // so the reading side has to cope with any mismatch.
                info.AddValue("HardwareFFTParameters+m_ChannelFilterAlpha", m_ChannelFilterAlpha);
                info.AddValue("HardwareFFTParameters+m_ChannelFilterBandwidth", m_ChannelFilterBandwidth);
                info.AddValue("HardwareFFTParameters+m_ChannelFilterDelay", m_ChannelFilterDelay);
                info.AddValue("HardwareFFTParameters+m_ChannelFilterTapCount", m_ChannelFilterTapCount);
                info.AddValue("HardwareFFTParameters+m_ChannelFilterShape", m_ChannelFilterShape);
                info.AddValue("HardwareFFTParameters+m_ChannelFilterTaps", m_ChannelFilterTaps);
                info.AddValue("HardwareFFTParameters+m_ForceFrameTrigSync", m_ForceFrameTrigSync);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams4");
            if (isSupported)
            {
                // This group mixes routing settings (auxiliary IF output type and frequency) with
                // the setup-only and auxiliary trigger delay flags. All five are written or
                // skipped together.
                info.AddValue("HardwareFFTParameters+m_ResourceHandle", m_ResourceHandle);
                info.AddValue("HardwareFFTParameters+m_AuxIFOutType", m_AuxIFOutType);
                info.AddValue("HardwareFFTParameters+m_ArbIFOutFreq", m_ArbIFOutFreq);
                info.AddValue("HardwareFFTParameters+m_SetupOnly", m_SetupOnly);
                info.AddValue("HardwareFFTParameters+m_EnableAuxTriggerDelay", m_EnableAuxTriggerDelay);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams5");
            if (isSupported)
            {
                // At fourteen entries this is the largest group after IIQPairsParams15. It covers
                // the external reference lock bandwidth, bypass switches, capture identity, deep
                // capture, sample rate, burst trigger, accumulation and bit packing.
                info.AddValue("HardwareFFTParameters+m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType);
                info.AddValue("HardwareFFTParameters+m_LowBandSwitchBypass", m_LowBandSwitchBypass);
                info.AddValue("HardwareFFTParameters+m_MechanicalAttenuatorBypass", m_MechanicalAttenuatorBypass);
                info.AddValue("HardwareFFTParameters+m_CaptureID", m_CaptureID);
                info.AddValue("HardwareFFTParameters+m_CaptureName", m_CaptureName);
                info.AddValue("HardwareFFTParameters+m_DeepCapture", m_DeepCapture);
                info.AddValue("HardwareFFTParameters+m_ArbitrarySampleRate", m_ArbitrarySampleRate);
                info.AddValue("HardwareFFTParameters+m_RelativeWBBurstTrigger", m_RelativeWBBurstTrigger);
                info.AddValue("HardwareFFTParameters+m_RelativeWBBurstTriggerPeakHoldTime", m_RelativeWBBurstTriggerPeakHoldTime);
                info.AddValue("HardwareFFTParameters+m_YtfLowNoise", m_YtfLowNoise);
                info.AddValue("HardwareFFTParameters+m_AccumulationMode", m_AccumulationMode);
                info.AddValue("HardwareFFTParameters+m_AccumulationCount", m_AccumulationCount);
                info.AddValue("HardwareFFTParameters+m_AccumulationPeriod", m_AccumulationPeriod);
                info.AddValue("HardwareFFTParameters+m_CaptureBitPacking", m_CaptureBitPacking);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams6");
            if (isSupported)
            {
                // The marshalling object is added as an object graph. A formatter such as
                // BinaryFormatter throws a SerializationException when it later writes this entry
                // if the object's runtime type is not serializable.
                info.AddValue("HardwareFFTParameters+m_DataMarshallingObject", m_DataMarshallingObject);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams7");
            if (isSupported)
            {
                // The gate glitch masks live in IIQPairsParams7, apart from the other gate
                // settings in IIQPairsParams2. A stream can therefore hold gate settings without
                // glitch masks.
                info.AddValue("HardwareFFTParameters+m_HardbopControl", m_HardbopControl);
                info.AddValue("HardwareFFTParameters+m_GateGlitchMaskHigh", m_GateGlitchMaskHigh);
                info.AddValue("HardwareFFTParameters+m_GateGlitchMaskLow", m_GateGlitchMaskLow);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams8");
            if (isSupported)
            {
                // The RF preselector enable flag is written alongside its band lock, calibration
                // path, filter tuning and DDS frequency values. The filter selection itself waits
                // for IIQPairsParams24.
                info.AddValue("HardwareFFTParameters+m_UseRFPreselector", m_UseRFPreselector);
                info.AddValue("HardwareFFTParameters+m_RFPresel_BandLock", m_RFPresel_BandLock);
                info.AddValue("HardwareFFTParameters+m_RFPresel_CalPath", m_RFPresel_CalPath);
                info.AddValue("HardwareFFTParameters+m_RFPresel_FilterTuningFrequency", m_RFPresel_FilterTuningFrequency);
                info.AddValue("HardwareFFTParameters+m_RFPresel_DDSFrequency", m_RFPresel_DDSFrequency);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams9");
            if (isSupported)
            {
                info.AddValue("HardwareFFTParameters+m_MixerSetup", m_MixerSetup);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams10");
            if (isSupported)
            {
                // The external switch box enable, its input switch and its preamp state form one
                // group. The preamp level is added only under IIQPairsParams15.
                info.AddValue("HardwareFFTParameters+m_UseExternalSwitchBox", m_UseExternalSwitchBox);
                info.AddValue("HardwareFFTParameters+m_ExternalRxInSwitch", m_ExternalRxInSwitch);
                info.AddValue("HardwareFFTParameters+m_ExternalRxPreampOn", m_ExternalRxPreampOn);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams11");
            if (isSupported)
            {
                // External amplitude correction identifiers and the IF flatness extension flag are
                // written together under IIQPairsParams11.
                info.AddValue("HardwareFFTParameters+m_ExtAmpCorIDs", m_ExtAmpCorIDs);
                info.AddValue("HardwareFFTParameters+m_ExtendIfFlatness", m_ExtendIfFlatness);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams12");
            if (isSupported)
            {
                // The sync route is a single entry. Connected modules are added under
                // IIQPairsParams16 and the route group under IIQPairsParams19.
                info.AddValue("HardwareFFTParameters+m_SyncRoute", m_SyncRoute);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams13");
            if (isSupported)
            {
                // The null check reads the FrequencyMaskTriggerSetup property, while the entry
                // written below is the m_FrequencyMaskTriggerSetup field. When the setup is null
                // no Algorithm is copied, but the key is still added with a null value.
                if (FrequencyMaskTriggerSetup != null)
                {
                    // The current Algorithm is copied onto the setup before the entry is added, so
                    // the serialized setup carries the algorithm in effect now. As a result,
                    // serializing also changes the live setup object.
                    FrequencyMaskTriggerSetup.Algorithm = Algorithm;
                }
                info.AddValue("HardwareFFTParameters+m_FrequencyMaskTriggerSetup", m_FrequencyMaskTriggerSetup);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams14");
            if (isSupported)
            {
                // The variable preamp gain, front-end electronic attenuation and automatic
                // front-end gain values are grouped under IIQPairsParams14.
                info.AddValue("HardwareFFTParameters+m_VarPreampGain", m_VarPreampGain);
                info.AddValue("HardwareFFTParameters+m_FeElectAttenuation", m_FeElectAttenuation);
                info.AddValue("HardwareFFTParameters+m_AutoFeGainMode", m_AutoFeGainMode);
                info.AddValue("HardwareFFTParameters+m_AutoFeGain", m_AutoFeGain);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams15");
            if (isSupported)
            {
                // This group has fourteen entries, the largest of any group. It covers the
                // external preamp level, custom user port, I/O custom output, diagnostic mode,
                // transceiver and user port settings, LISN type, protective earth, high-pass
                // filter, front-end setup and signal path optimization.
                info.AddValue("HardwareFFTParameters+m_ExternalRxPreampLevel", m_ExternalRxPreampLevel);
                info.AddValue("HardwareFFTParameters+m_CustomUserPortEnabled", m_CustomUserPortEnabled);
                info.AddValue("HardwareFFTParameters+m_IOBCustomOutput", m_IOBCustomOutput);
                info.AddValue("HardwareFFTParameters+m_DiagnosticMode", m_DiagnosticMode);
                info.AddValue("HardwareFFTParameters+m_Transceiver1Mode", m_Transceiver1Mode);
                info.AddValue("HardwareFFTParameters+m_Transceiver2Mode", m_Transceiver2Mode);
                info.AddValue("HardwareFFTParameters+m_UserPort1Direction", m_UserPort1Direction);
                info.AddValue("HardwareFFTParameters+m_UserPort2Direction", m_UserPort2Direction);
                info.AddValue("HardwareFFTParameters+m_LISNType", m_LISNType);
                info.AddValue("HardwareFFTParameters+m_UserPortLine", m_UserPortLine);
                info.AddValue("HardwareFFTParameters+m_ProtectiveEarthMode", m_ProtectiveEarthMode);
                info.AddValue("HardwareFFTParameters+m_HighPassFilterMode", m_HighPassFilterMode);
                info.AddValue("HardwareFFTParameters+m_FrontEndSetup", m_FrontEndSetup);
                info.AddValue("HardwareFFTParameters+m_SignalPathOptimization", m_SignalPathOptimization);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams16");
            if (isSupported)
            {
                // Trigger outputs 3 and 4 follow the same value/polarity pairing used for outputs
                // 1 and 2 in the unconditional block.
                info.AddValue("HardwareFFTParameters+m_Trigger3Output", m_Trigger3Output);
                info.AddValue("HardwareFFTParameters+m_Trigger3OutputPolarity", m_Trigger3OutputPolarity);
                info.AddValue("HardwareFFTParameters+m_Trigger4Output", m_Trigger4Output);
                info.AddValue("HardwareFFTParameters+m_Trigger4OutputPolarity", m_Trigger4OutputPolarity);
                info.AddValue("HardwareFFTParameters+m_SyncRouteConnectedModules", m_SyncRouteConnectedModules);
                info.AddValue("HardwareFFTParameters+m_TriggerTimeQualificationCriterion", m_TriggerTimeQualificationCriterion);
                info.AddValue("HardwareFFTParameters+m_TriggerTimeQualifyDuration1", m_TriggerTimeQualifyDuration1);
                info.AddValue("HardwareFFTParameters+m_TriggerTimeQualifyDuration2", m_TriggerTimeQualifyDuration2);
                info.AddValue("HardwareFFTParameters+m_ChannelFilterMode", m_ChannelFilterMode);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams17");
            if (isSupported)
            {
                // The PXI trigger output index, output and polarity are grouped with the IF gain
                // offset under IIQPairsParams17.
                info.AddValue("HardwareFFTParameters+m_IFGainOffset", m_IFGainOffset);
                info.AddValue("HardwareFFTParameters+m_PxiTriggerOutputIndex", m_PxiTriggerOutputIndex);
                info.AddValue("HardwareFFTParameters+m_PxiTriggerOutput", m_PxiTriggerOutput);
                info.AddValue("HardwareFFTParameters+m_PxiTriggerOutputPolarity", m_PxiTriggerOutputPolarity);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams18");
            if (isSupported)
            {
                // Segmented capture settings store each pre-trigger, post-trigger and length value
                // twice, once as a time and once as a point count, in the same way as the trigger
                // delay.
                info.AddValue("HardwareFFTParameters+m_SegmentedCapture", m_SegmentedCapture);
                info.AddValue("HardwareFFTParameters+m_SegmentCount", m_SegmentCount);
                info.AddValue("HardwareFFTParameters+m_SegmentPreTrigger", m_SegmentPreTrigger);
                info.AddValue("HardwareFFTParameters+m_SegmentPreTriggerPoints", m_SegmentPreTriggerPoints);
                info.AddValue("HardwareFFTParameters+m_SegmentPostTrigger", m_SegmentPostTrigger);
                info.AddValue("HardwareFFTParameters+m_SegmentPostTriggerPoints", m_SegmentPostTriggerPoints);
                info.AddValue("HardwareFFTParameters+m_FixedSegmentLength", m_FixedSegmentLength);
                info.AddValue("HardwareFFTParameters+m_FastSegmentRearm", m_FastSegmentRearm);
                info.AddValue("HardwareFFTParameters+m_SegmentTrigger", m_SegmentTrigger);
                info.AddValue("HardwareFFTParameters+m_SegmentTriggerLevel", m_SegmentTriggerLevel);
                info.AddValue("HardwareFFTParameters+m_SegmentTriggerSlope", m_SegmentTriggerSlope);
                info.AddValue("HardwareFFTParameters+m_SegmentLength", m_SegmentLength);
                info.AddValue("HardwareFFTParameters+m_SegmentLengthPoints", m_SegmentLengthPoints);
                info.AddValue("HardwareFFTParameters+m_ImageProtect", m_ImageProtect);
                info.AddValue("HardwareFFTParameters+m_SecondInputAttenuation", m_SecondInputAttenuation);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams19");
            if (isSupported)
            {
                // The sync route group is added as its own single-entry step, separate from the
                // sync route and the connected modules.
                info.AddValue("HardwareFFTParameters+m_SyncRouteGroup", m_SyncRouteGroup);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams20");
            if (isSupported)
            {
                // LO dithering is a single entry gated by IIQPairsParams20.
                info.AddValue("HardwareFFTParameters+m_LoDithering", m_LoDithering);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams21");
            if (isSupported)
            {
                // The image shift type is written here. Its custom value is added only under
                // IIQPairsParams22, so a stream can hold the type without the custom value.
                info.AddValue("HardwareFFTParameters+m_ImageShiftType", m_ImageShiftType);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams22");
            if (isSupported)
            {
                // The custom image shift is paired with the segment timeout, which belongs with
                // the segmented capture settings in IIQPairsParams18.
                info.AddValue("HardwareFFTParameters+m_ImageShiftCustom", m_ImageShiftCustom);
                info.AddValue("HardwareFFTParameters+m_SegmentTimeout", m_SegmentTimeout);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams23");
            if (isSupported)
            {
                // This group covers software filter selection, TR port path selection, spur
                // dodging and the segment trigger hysteresis, which completes the segment trigger
                // level and slope from IIQPairsParams18.
                info.AddValue("HardwareFFTParameters+m_SoftwareFilterSelect", m_SoftwareFilterSelect);
                info.AddValue("HardwareFFTParameters+m_TRPortPathSelect", m_TRPortPathSelect);
                info.AddValue("HardwareFFTParameters+m_DodgeSpurs", m_DodgeSpurs);
                info.AddValue("HardwareFFTParameters+m_SegmentTriggerHysteresis", m_SegmentTriggerHysteresis);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams24");
            if (isSupported)
            {
                // Preselector filter selection completes the RF preselector settings written under
                // IIQPairsParams8.
                info.AddValue("HardwareFFTParameters+m_RFPresel_Filter_Selection", m_RFPresel_Filter_Selection);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams25");
            if (isSupported)
            {
                // The 64-bit point count is written in addition to m_AcquisitionPoints, never
                // instead of it, so both keys are present when this check passes.
                info.AddValue("HardwareFFTParameters+m_AcquisitionPoints64", m_AcquisitionPoints64);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams26");
            if (isSupported)
            {
                // A single flag, gated by IIQPairsParams26.
                info.AddValue("HardwareFFTParameters+m_UsePortInSharedMemoryMap", m_UsePortInSharedMemoryMap);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams27");
            if (isSupported)
            {
                // External comb calibration corrections are the last group gated by an
                // IIQPairsParams name. Their value goes in as an object graph, so its runtime type
                // has to be serializable by the formatter in use.
                info.AddValue("HardwareFFTParameters+m_ExternalCombCalibrationCorrections", m_ExternalCombCalibrationCorrections);
            }
            isSupported = m_InterfaceChecker.TypeInterfaceSupported("IHardwareFFTParams15");
            if (isSupported)
            {
            }
        }

        #endregion
    }
}
