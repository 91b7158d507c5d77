/*
 * Saves the parameter object's state into a SerializationInfo for the .NET ISerializable
 * mechanism. GetObjectData first lets the PhysicsParameters base add its own values. It then adds
 * a fixed set of acquisition, attenuation, IF, trigger and reference fields, each under a key made
 * of the class name, a plus sign and the field name. The remaining fields come in groups, and each
 * group is written only when m_InterfaceChecker reports its interface name as supported, so the
 * set of stored keys depends on that checker's answers at call time. One group also assigns a
 * property on the frequency-mask trigger setup before storing it, so a call can change the
 * object's state as well as read it.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCTimeDomain
{
    #region AmpCorr
    public partial class EMCTimeDomainParameters : PhysicsParameters, IEMCTimeDomainParams9, ISerializable
    {
        #region ISerializable
        /// <summary>
        /// Public function for ISerializable support   
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base call puts the inherited state into the same info before any key below is
            // added; without it only this class's fields would be stored. AddValue throws
            // SerializationException when a name is already present, so a base key whose text
            // matched one of the keys below would make serialization fail at that later line
            // rather than here.
            base.GetObjectData(info, context);

            // Every key is the text "EMCTimeDomainParameters+" followed by the field name; for
            // example m_ADCDirect is stored under "EMCTimeDomainParameters+m_ADCDirect". Values in
            // a SerializationInfo are read back by these exact strings, so renaming a key changes
            // what a reader must ask for. Duplicate names are rejected by AddValue, so each key in
            // this method must differ from every other one.
            info.AddValue("EMCTimeDomainParameters+m_ADCDirect", m_ADCDirect);
            info.AddValue("EMCTimeDomainParameters+m_ADCDither", m_ADCDither);
            info.AddValue("EMCTimeDomainParameters+m_AcquisitionPoints", m_AcquisitionPoints);
            info.AddValue("EMCTimeDomainParameters+m_AcquisitionTime", m_AcquisitionTime);
            info.AddValue("EMCTimeDomainParameters+m_AutoAttenuator", m_AutoAttenuator);
            info.AddValue("EMCTimeDomainParameters+m_CenterFrequency", m_CenterFrequency);
            info.AddValue("EMCTimeDomainParameters+m_DataFormat", m_DataFormat);
            info.AddValue("EMCTimeDomainParameters+m_DataSourceLocation", m_DataSourceLocation);
            info.AddValue("EMCTimeDomainParameters+m_DataSourceLocationType", m_DataSourceLocationType);
            info.AddValue("EMCTimeDomainParameters+m_DataSourceSimulationType", m_DataSourceSimulationType);
            info.AddValue("EMCTimeDomainParameters+m_DCCoupled", m_DCCoupled);
            info.AddValue("EMCTimeDomainParameters+m_ElecAttBypass", m_ElecAttBypass);
            info.AddValue("EMCTimeDomainParameters+m_ElecAttenuation", m_ElecAttenuation);
            info.AddValue("EMCTimeDomainParameters+m_ExternalAtten", m_ExternalAtten);
            info.AddValue("EMCTimeDomainParameters+m_FilterShape", m_FilterShape);

            // The frame-trigger offset, period and sync values are written without any condition,
            // like every key from m_ADCDirect through m_IQAccuracyMode, so a reader can count on
            // all of these being present.
            info.AddValue("EMCTimeDomainParameters+m_FrameTrigOffsetOnce", m_FrameTrigOffsetOnce);
            info.AddValue("EMCTimeDomainParameters+m_FrameTriggerPeriod", m_FrameTriggerPeriod);
            info.AddValue("EMCTimeDomainParameters+m_FrameTriggerSync", m_FrameTriggerSync);
            info.AddValue("EMCTimeDomainParameters+m_IFBW", m_IFBW);
            info.AddValue("EMCTimeDomainParameters+m_IFMixACPFilter", m_IFMixACPFilter);
            info.AddValue("EMCTimeDomainParameters+m_IFWideMax", m_IFWideMax);
            info.AddValue("EMCTimeDomainParameters+m_IFGain", m_IFGain);
            info.AddValue("EMCTimeDomainParameters+m_IFType", m_IFType);
            info.AddValue("EMCTimeDomainParameters+m_LOMode", m_LOMode);
            info.AddValue("EMCTimeDomainParameters+m_MechAttenuation", m_MechAttenuation);
            info.AddValue("EMCTimeDomainParameters+m_PreFilterBW", m_PreFilterBW);
            info.AddValue("EMCTimeDomainParameters+m_PreFilterEnable", m_PreFilterEnable);
            info.AddValue("EMCTimeDomainParameters+m_PreAmpMode", m_PreAmpMode);
            info.AddValue("EMCTimeDomainParameters+m_PreSelectorOffset", m_PreSelectorOffset);
            info.AddValue("EMCTimeDomainParameters+m_RecycleData", m_RecycleData);
            info.AddValue("EMCTimeDomainParameters+m_RFGain", m_RFGain);
            info.AddValue("EMCTimeDomainParameters+m_SampleTime", m_SampleTime);
            info.AddValue("EMCTimeDomainParameters+m_SignalInput", m_SignalInput);

            // Time Domain Correction Params
            info.AddValue("EMCTimeDomainParameters+m_TimeCorrections", m_TimeCorrections);

            info.AddValue("EMCTimeDomainParameters+m_TriggerDelay", m_TriggerDelay);
            info.AddValue("EMCTimeDomainParameters+m_TriggerDelayPoints", m_TriggerDelayPoints);
            info.AddValue("EMCTimeDomainParameters+m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh);
            info.AddValue("EMCTimeDomainParameters+m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow);
            info.AddValue("EMCTimeDomainParameters+m_TriggerHoldoff", m_TriggerHoldoff);
            info.AddValue("EMCTimeDomainParameters+m_TriggerLevel", m_TriggerLevel);

            info.AddValue("EMCTimeDomainParameters+m_TriggerSlope", m_TriggerSlope);
            info.AddValue("EMCTimeDomainParameters+m_TriggerSource", m_TriggerSource);
            info.AddValue("EMCTimeDomainParameters+m_TriggerTimeout", m_TriggerTimeout);
            // Trigger outputs 1 and 2 and their polarities are stored on every call; outputs 3 and
            // 4 are stored only inside the IIQPairsParams16 block further down.
            info.AddValue("EMCTimeDomainParameters+m_Trigger1Output", m_Trigger1Output);
            info.AddValue("EMCTimeDomainParameters+m_Trigger1OutputPolarity", m_Trigger1OutputPolarity);
            info.AddValue("EMCTimeDomainParameters+m_Trigger2Output", m_Trigger2Output);
            info.AddValue("EMCTimeDomainParameters+m_Trigger2OutputPolarity", m_Trigger2OutputPolarity);
            info.AddValue("EMCTimeDomainParameters+m_UsePreSelector", m_UsePreSelector);
            info.AddValue("EMCTimeDomainParameters+m_VideoDecimation", m_VideoDecimation);
            info.AddValue("EMCTimeDomainParameters+m_VideoDecimationMode", m_VideoDecimationMode);
            info.AddValue("EMCTimeDomainParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
            info.AddValue("EMCTimeDomainParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
            // m_IQAccuracyMode is the last key written without a condition; every key after this
            // point depends on an interface check.
            info.AddValue("EMCTimeDomainParameters+m_IQAccuracyMode", m_IQAccuracyMode);

            // Each block from here on is guarded by its own TypeInterfaceSupported call with a
            // fixed name. The blocks are neither nested nor followed by an early return, so each
            // one is tested on its own. For example, if the checker accepts IIQPairsParams2 but
            // not IIQPairsParams1, the gate keys are written and the two frame-trigger-sync glitch
            // masks are left out. GetValue throws SerializationException for a name that is not
            // present, so a reader has to know whether a gated key was written before it asks for
            // that key.
            if (m_InterfaceChecker.TypeInterfaceSupported("IEMCTimeDomainParams1"))
            {
                // All twelve keys in this block, from the FFT size through the noise-correction
                // flag, are written together or not at all, depending on the single
                // IEMCTimeDomainParams1 check above.
                info.AddValue("EMCTimeDomainParameters+m_FFTSize", m_FFTSize);
                info.AddValue("EMCTimeDomainParameters+m_RBW", m_RBW);
                info.AddValue("EMCTimeDomainParameters+m_PercentOverlap", m_PercentOverlap);
                info.AddValue("EMCTimeDomainParameters+m_NumberOfBinsPerRBW", m_NumberOfBinsPerRBW);
                info.AddValue("EMCTimeDomainParameters+m_DetectorMode1", m_DetectorMode1);
                info.AddValue("EMCTimeDomainParameters+m_DetectorMode2", m_DetectorMode2);
                info.AddValue("EMCTimeDomainParameters+m_DetectorMode3", m_DetectorMode3);
                info.AddValue("EMCTimeDomainParameters+m_DetectorMode4", m_DetectorMode4);
                info.AddValue("EMCTimeDomainParameters+m_NumDetectors", m_NumDetectors);
                info.AddValue("EMCTimeDomainParameters+m_DwellTime", m_DwellTime);

                info.AddValue("EMCTimeDomainParameters+m_AvailableIFBW", m_AvailableIFBW);
                info.AddValue("EMCTimeDomainParameters+m_NoiseCorrectionOn", m_NoiseCorrectionOn);
            }

            // IIQPairsParams1 controls only the two frame-trigger-sync glitch masks.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams1"))
            {
                info.AddValue("EMCTimeDomainParameters+m_FrameTrigSyncGlitchMaskHigh", m_FrameTrigSyncGlitchMaskHigh);
                info.AddValue("EMCTimeDomainParameters+m_FrameTrigSyncGlitchMaskLow", m_FrameTrigSyncGlitchMaskLow);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams2"))
            {
                // The hardware list-IQ configuration shares this check with the eleven gate
                // settings, so it appears in the stored data only when IIQPairsParams2 is
                // supported.
                info.AddValue("EMCTimeDomainParameters+m_HWAccListIQConfig", m_HWAccListIQConfig);
                info.AddValue("EMCTimeDomainParameters+m_GateHoldOffMode", m_GateHoldOffMode);
                info.AddValue("EMCTimeDomainParameters+m_GateHoldOff", m_GateHoldOff);
                info.AddValue("EMCTimeDomainParameters+m_GateRecoveryMode", m_GateRecoveryMode);
                info.AddValue("EMCTimeDomainParameters+m_GateRecovery", m_GateRecovery);
                info.AddValue("EMCTimeDomainParameters+m_GateDelay", m_GateDelay);
                info.AddValue("EMCTimeDomainParameters+m_GateDuration", m_GateDuration);
                info.AddValue("EMCTimeDomainParameters+m_GateLevel", m_GateLevel);
                info.AddValue("EMCTimeDomainParameters+m_GateMethod", m_GateMethod);
                info.AddValue("EMCTimeDomainParameters+m_GateSlope", m_GateSlope);
                info.AddValue("EMCTimeDomainParameters+m_GateSource", m_GateSource);
                info.AddValue("EMCTimeDomainParameters+m_GateType", m_GateType);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams3"))
            {
                info.AddValue("EMCTimeDomainParameters+m_ChannelFilterAlpha", m_ChannelFilterAlpha);
                info.AddValue("EMCTimeDomainParameters+m_ChannelFilterBandwidth", m_ChannelFilterBandwidth);
                info.AddValue("EMCTimeDomainParameters+m_ChannelFilterDelay", m_ChannelFilterDelay);
                info.AddValue("EMCTimeDomainParameters+m_ChannelFilterTapCount", m_ChannelFilterTapCount);
                info.AddValue("EMCTimeDomainParameters+m_ChannelFilterShape", m_ChannelFilterShape);
                // The tap count and the taps are stored as separate keys, and nothing here checks
                // that they agree; both are written exactly as they are held.
                info.AddValue("EMCTimeDomainParameters+m_ChannelFilterTaps", m_ChannelFilterTaps);
                info.AddValue("EMCTimeDomainParameters+m_ForceFrameTrigSync", m_ForceFrameTrigSync);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams4"))
            {
                // IIQPairsParams4 adds five keys together, from the resource handle through the
                // auxiliary trigger delay flag.
                info.AddValue("EMCTimeDomainParameters+m_ResourceHandle", m_ResourceHandle);
                info.AddValue("EMCTimeDomainParameters+m_AuxIFOutType", m_AuxIFOutType);
                info.AddValue("EMCTimeDomainParameters+m_ArbIFOutFreq", m_ArbIFOutFreq);
                info.AddValue("EMCTimeDomainParameters+m_SetupOnly", m_SetupOnly);
                info.AddValue("EMCTimeDomainParameters+m_EnableAuxTriggerDelay", m_EnableAuxTriggerDelay);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams5"))
            {
                // Fourteen keys share this single IIQPairsParams5 check, from the external
                // reference lock bandwidth type through capture bit packing. None of them can be
                // present in the stored data without the others.
                info.AddValue("EMCTimeDomainParameters+m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType);
                info.AddValue("EMCTimeDomainParameters+m_LowBandSwitchBypass", m_LowBandSwitchBypass);
                info.AddValue("EMCTimeDomainParameters+m_MechanicalAttenuatorBypass", m_MechanicalAttenuatorBypass);
                info.AddValue("EMCTimeDomainParameters+m_CaptureID", m_CaptureID);
                info.AddValue("EMCTimeDomainParameters+m_CaptureName", m_CaptureName);
				info.AddValue("EMCTimeDomainParameters+m_DeepCapture", m_DeepCapture);
				info.AddValue("EMCTimeDomainParameters+m_ArbitrarySampleRate", m_ArbitrarySampleRate);

                info.AddValue("EMCTimeDomainParameters+m_RelativeWBBurstTrigger", m_RelativeWBBurstTrigger);
                info.AddValue("EMCTimeDomainParameters+m_RelativeWBBurstTriggerPeakHoldTime", m_RelativeWBBurstTriggerPeakHoldTime);

                info.AddValue("EMCTimeDomainParameters+m_YtfLowNoise", m_YtfLowNoise);
                info.AddValue("EMCTimeDomainParameters+m_AccumulationMode", m_AccumulationMode);
                info.AddValue("EMCTimeDomainParameters+m_AccumulationCount", m_AccumulationCount);
                info.AddValue("EMCTimeDomainParameters+m_AccumulationPeriod", m_AccumulationPeriod);
                info.AddValue("EMCTimeDomainParameters+m_CaptureBitPacking", m_CaptureBitPacking);
            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams6"))
            {
                // Whatever object m_DataMarshallingObject holds becomes part of the serialized
                // graph when the formatter processes this info, so its runtime type must itself be
                // serializable for the formatter to complete.
                info.AddValue("EMCTimeDomainParameters+m_DataMarshallingObject", m_DataMarshallingObject);

            }
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams7"))
            {
                // IIQPairsParams7 adds the gate glitch masks. They sit apart from the other gate
                // settings in IIQPairsParams2, so data can hold the gate settings without these
                // masks.
                info.AddValue("EMCTimeDomainParameters+m_HardbopControl", m_HardbopControl);
                info.AddValue("EMCTimeDomainParameters+m_GateGlitchMaskHigh", m_GateGlitchMaskHigh);
                info.AddValue("EMCTimeDomainParameters+m_GateGlitchMaskLow", m_GateGlitchMaskLow);
            }
            
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams8"))
            {

                // IIQPairsParams8 controls the five RF preselector values as one unit: the use
                // flag, band lock, cal path, filter tuning frequency and DDS frequency.
                info.AddValue("EMCTimeDomainParameters+m_UseRFPreselector", m_UseRFPreselector);
                info.AddValue("EMCTimeDomainParameters+m_RFPresel_BandLock", m_RFPresel_BandLock);
                info.AddValue("EMCTimeDomainParameters+m_RFPresel_CalPath", m_RFPresel_CalPath);
                info.AddValue("EMCTimeDomainParameters+m_RFPresel_FilterTuningFrequency", m_RFPresel_FilterTuningFrequency);
                info.AddValue("EMCTimeDomainParameters+m_RFPresel_DDSFrequency", m_RFPresel_DDSFrequency);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams9"))
            {

                info.AddValue("EMCTimeDomainParameters+m_MixerSetup", m_MixerSetup);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams10"))
            {
                // The external switch box flag, receiver input switch and receiver preamp state
                // are stored together. The preamp level that goes with them is written only under
                // IIQPairsParams15.
                info.AddValue("EMCTimeDomainParameters+m_UseExternalSwitchBox", m_UseExternalSwitchBox);
                info.AddValue("EMCTimeDomainParameters+m_ExternalRxInSwitch", m_ExternalRxInSwitch);
                info.AddValue("EMCTimeDomainParameters+m_ExternalRxPreampOn", m_ExternalRxPreampOn);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams11"))
            {

                // IIQPairsParams11 and IIQPairsParams12 each add a small, separate set of keys:
                // the amplitude-correction IDs with the IF flatness flag, and then the sync route
                // alone.
                info.AddValue("EMCTimeDomainParameters+m_ExtAmpCorIDs", m_ExtAmpCorIDs);
                info.AddValue("EMCTimeDomainParameters+m_ExtendIfFlatness", m_ExtendIfFlatness);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams12"))
            {
                info.AddValue("EMCTimeDomainParameters+m_SyncRoute", m_SyncRoute);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams13"))
            {
				// Before the setup is stored, its Algorithm property is overwritten with the base
				// class's Algorithm value. Serializing therefore changes the live setup object,
				// not only the stored copy. The null check guards only this assignment.
				if(FrequencyMaskTriggerSetup != null)
					FrequencyMaskTriggerSetup.Algorithm = base.Algorithm;
                // The key is written even when the setup is null, because AddValue accepts a null
                // reference and stores null under the name. A reader can therefore find this key
                // whenever IIQPairsParams13 was supported, and it must handle a null value.
                info.AddValue("EMCTimeDomainParameters+m_FrequencyMaskTriggerSetup", m_FrequencyMaskTriggerSetup);
            }
            
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams14"))
            {
                // IIQPairsParams14 adds the variable preamp gain, front-end electronic attenuation
                // and the automatic front-end gain mode and value as one group.
                info.AddValue("EMCTimeDomainParameters+m_VarPreampGain", m_VarPreampGain);
                info.AddValue("EMCTimeDomainParameters+m_FeElectAttenuation", m_FeElectAttenuation);
                info.AddValue("EMCTimeDomainParameters+m_AutoFeGainMode", m_AutoFeGainMode);
                info.AddValue("EMCTimeDomainParameters+m_AutoFeGain", m_AutoFeGain);
            }
            
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams15"))
            {
                // External Source
                info.AddValue("EMCTimeDomainParameters+m_ExternalRxPreampLevel", m_ExternalRxPreampLevel);

                // UserPort
                info.AddValue("EMCTimeDomainParameters+m_CustomUserPortEnabled", m_CustomUserPortEnabled);
                // IIQPairsParams15 writes fourteen keys, from the external receiver preamp level
                // to the signal path optimization. The user-port values here are all stored
                // together with the front-end setup object.
                info.AddValue("EMCTimeDomainParameters+m_IOBCustomOutput", m_IOBCustomOutput);
                info.AddValue("EMCTimeDomainParameters+m_DiagnosticMode", m_DiagnosticMode);
                info.AddValue("EMCTimeDomainParameters+m_Transceiver1Mode", m_Transceiver1Mode);
                info.AddValue("EMCTimeDomainParameters+m_Transceiver2Mode", m_Transceiver2Mode);
                info.AddValue("EMCTimeDomainParameters+m_UserPort1Direction", m_UserPort1Direction);
                info.AddValue("EMCTimeDomainParameters+m_UserPort2Direction", m_UserPort2Direction);
                info.AddValue("EMCTimeDomainParameters+m_LISNType", m_LISNType); 
                info.AddValue("EMCTimeDomainParameters+m_UserPortLine", m_UserPortLine);
                info.AddValue("EMCTimeDomainParameters+m_ProtectiveEarthMode", m_ProtectiveEarthMode);
                info.AddValue("EMCTimeDomainParameters+m_HighPassFilterMode", m_HighPassFilterMode);

                // FE Setman
                info.AddValue("EMCTimeDomainParameters+m_FrontEndSetup", m_FrontEndSetup);

                // N9041B OE Options
                info.AddValue("EMCTimeDomainParameters+m_SignalPathOptimization", m_SignalPathOptimization);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams16"))
            {
                // Outputs 3 and 4 mirror the always-written outputs 1 and 2 above, each with its
                // polarity, but they exist only when IIQPairsParams16 is supported.
                info.AddValue("EMCTimeDomainParameters+m_Trigger3Output", m_Trigger3Output);
                info.AddValue("EMCTimeDomainParameters+m_Trigger3OutputPolarity", m_Trigger3OutputPolarity);
                info.AddValue("EMCTimeDomainParameters+m_Trigger4Output", m_Trigger4Output);
                info.AddValue("EMCTimeDomainParameters+m_Trigger4OutputPolarity", m_Trigger4OutputPolarity);

                // The list of connected modules for the sync route is stored here, apart from
                // m_SyncRoute under IIQPairsParams12 and m_SyncRouteGroup under IIQPairsParams19.
                // Each of the three keys can be present or absent independently.
                info.AddValue("EMCTimeDomainParameters+m_SyncRouteConnectedModules", m_SyncRouteConnectedModules);

                // Trigger Time Qualification
                info.AddValue("EMCTimeDomainParameters+m_TriggerTimeQualificationCriterion", m_TriggerTimeQualificationCriterion);
                // Both qualification durations are stored whatever the criterion is; this method
                // does not look at the criterion to decide whether one or two durations matter.
                info.AddValue("EMCTimeDomainParameters+m_TriggerTimeQualifyDuration1", m_TriggerTimeQualifyDuration1);
                info.AddValue("EMCTimeDomainParameters+m_TriggerTimeQualifyDuration2", m_TriggerTimeQualifyDuration2);

                // The channel filter mode sits in IIQPairsParams16, apart from the channel filter
                // settings in IIQPairsParams3, so stored data can carry those settings without the
                // mode.
                info.AddValue("EMCTimeDomainParameters+m_ChannelFilterMode", m_ChannelFilterMode);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams17"))
            {
                info.AddValue("EMCTimeDomainParameters+m_IFGainOffset", m_IFGainOffset);
                // IIQPairsParams17 adds the IF gain offset and the PXI trigger output index,
                // output and polarity as one group.
                info.AddValue("EMCTimeDomainParameters+m_PxiTriggerOutputIndex", m_PxiTriggerOutputIndex);
                info.AddValue("EMCTimeDomainParameters+m_PxiTriggerOutput", m_PxiTriggerOutput);
                info.AddValue("EMCTimeDomainParameters+m_PxiTriggerOutputPolarity", m_PxiTriggerOutputPolarity);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams18"))
            {
                // IIQPairsParams18 holds the segmented-capture settings together with two
                // unrelated values at its end: image protect and the second input attenuation.
                info.AddValue("EMCTimeDomainParameters+m_SegmentedCapture", m_SegmentedCapture);

                info.AddValue("EMCTimeDomainParameters+m_SegmentCount", m_SegmentCount);

                // Pre-trigger, post-trigger and segment length are each kept twice, as a value and
                // as a points count. This method writes both forms as held and converts neither
                // into the other, so the two can disagree in stored data if they disagree in
                // memory.
                info.AddValue("EMCTimeDomainParameters+m_SegmentPreTrigger", m_SegmentPreTrigger);
                info.AddValue("EMCTimeDomainParameters+m_SegmentPreTriggerPoints", m_SegmentPreTriggerPoints);
                info.AddValue("EMCTimeDomainParameters+m_SegmentPostTrigger", m_SegmentPostTrigger);
                info.AddValue("EMCTimeDomainParameters+m_SegmentPostTriggerPoints", m_SegmentPostTriggerPoints);

                info.AddValue("EMCTimeDomainParameters+m_FixedSegmentLength", m_FixedSegmentLength);

                info.AddValue("EMCTimeDomainParameters+m_FastSegmentRearm", m_FastSegmentRearm);

                info.AddValue("EMCTimeDomainParameters+m_SegmentTrigger", m_SegmentTrigger);
                info.AddValue("EMCTimeDomainParameters+m_SegmentTriggerLevel", m_SegmentTriggerLevel);
                info.AddValue("EMCTimeDomainParameters+m_SegmentTriggerSlope", m_SegmentTriggerSlope);

                info.AddValue("EMCTimeDomainParameters+m_SegmentLength", m_SegmentLength);
                info.AddValue("EMCTimeDomainParameters+m_SegmentLengthPoints", m_SegmentLengthPoints);

                info.AddValue("EMCTimeDomainParameters+m_ImageProtect", m_ImageProtect);
                info.AddValue("EMCTimeDomainParameters+m_SecondInputAttenuation", m_SecondInputAttenuation);
            }

            // From IIQPairsParams19 through IIQPairsParams22, each block adds only one or two
            // keys: the sync route group, LO dithering, the image shift type, then the custom
            // image shift with the segment timeout.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams19"))
            {
                info.AddValue("EMCTimeDomainParameters+m_SyncRouteGroup", m_SyncRouteGroup);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams20"))
            {
                info.AddValue("EMCTimeDomainParameters+m_LoDithering", m_LoDithering);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams21"))
            {
                info.AddValue("EMCTimeDomainParameters+m_ImageShiftType", m_ImageShiftType);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams22"))
            {
                info.AddValue("EMCTimeDomainParameters+m_ImageShiftCustom", m_ImageShiftCustom);
                info.AddValue("EMCTimeDomainParameters+m_SegmentTimeout", m_SegmentTimeout);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams23"))
            {
                // IIQPairsParams23 combines the software filter select, TR port path, spur dodging
                // and segment trigger hysteresis under one check.
                info.AddValue("EMCTimeDomainParameters+m_SoftwareFilterSelect", m_SoftwareFilterSelect);
                info.AddValue("EMCTimeDomainParameters+m_TRPortPathSelect", m_TRPortPathSelect);
                info.AddValue("EMCTimeDomainParameters+m_DodgeSpurs", m_DodgeSpurs);
                info.AddValue("EMCTimeDomainParameters+m_SegmentTriggerHysteresis", m_SegmentTriggerHysteresis); // N7799AA-BH18
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams24"))
            {
                info.AddValue("EMCTimeDomainParameters+m_RFPresel_Filter_Selection", m_RFPresel_Filter_Selection);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams25"))
            {
                // The 64-bit acquisition point count is an extra key next to m_AcquisitionPoints,
                // which is always written. When IIQPairsParams25 is supported, both keys are
                // stored with whatever values the two fields hold.
                info.AddValue("EMCTimeDomainParameters+m_AcquisitionPoints64", m_AcquisitionPoints64);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams26"))
            {
                // IIQPairsParams26 and IIQPairsParams27 each add one key: the shared-memory-map
                // port flag, then the external comb calibration corrections.
                info.AddValue("EMCTimeDomainParameters+m_UsePortInSharedMemoryMap", m_UsePortInSharedMemoryMap);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams27"))
            {
                info.AddValue("EMCTimeDomainParameters+m_ExternalCombCalibrationCorrections", m_ExternalCombCalibrationCorrections);
            }

            // This check comes after all the IQ-pairs blocks. SerializationInfo entries are looked
            // up by name, so a block's position makes no difference to a reader; only its key
            // names and its gate do.
            if (m_InterfaceChecker.TypeInterfaceSupported("IEMCTimeDomainParams4"))
            {
                info.AddValue("EMCTimeDomainParameters+m_NumIterations", m_NumIterations);
            }

			if (m_InterfaceChecker.TypeInterfaceSupported("IEMCTimeDomainParams9"))
			{
			}


        }
        
        #endregion
    }
    #endregion
}
