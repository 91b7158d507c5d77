/*
 * Writes the state of an ApdParameters object into a SerializationInfo so that a formatter can
 * persist it. GetObjectData first lets the base class add its own state. It then adds a fixed core
 * set of fields, and after that adds further groups of fields only when m_InterfaceChecker reports
 * that a named interface is supported, so the set of stored keys varies with that checker. Each
 * key is the field name prefixed with "ApdParameters+"; SerializationInfo looks values up by name,
 * so anything reading the data back must use the same strings and the same value types. Because
 * the class lists ISerializable again and declares GetObjectData with new, calls made through the
 * ISerializable interface are re-mapped to this method, while a call through a base-class-typed
 * reference reaches the base version. One group also writes this.Algorithm onto
 * FrequencyMaskTriggerSetup before storing it, so serializing can change object state.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelraRel.SAPhysics.Apd
{
    public partial class ApdParameters : ISerializable
    {
        #region ISerializable Members
        /// <summary>
        /// Method called when serializing a <see cref="ApdParameters"/> to pass in serialization info.
        /// </summary>
        [SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
         public new void GetObjectData(				SerializationInfo info, StreamingContext context )
        {
            //retrieve base class state into the info object
            base.GetObjectData( info, context );    

            // The core fields from here down to m_IQAccuracyMode are written every time, whatever
            // m_InterfaceChecker reports. SerializationInfo.AddValue throws SerializationException
            // when a name has already been added, so each key in this method must be unique and
            // must also differ from every name that the base GetObjectData call above stored.
            info.AddValue( "ApdParameters+m_ADCDirect", m_ADCDirect );
            info.AddValue( "ApdParameters+m_ADCDither", m_ADCDither );
            info.AddValue( "ApdParameters+m_AcquisitionPoints", m_AcquisitionPoints );
            info.AddValue( "ApdParameters+m_AcquisitionTime", m_AcquisitionTime );
            info.AddValue( "ApdParameters+m_AutoAttenuator", m_AutoAttenuator );
            info.AddValue( "ApdParameters+m_CenterFrequency", m_CenterFrequency );
            info.AddValue( "ApdParameters+m_DataFormat", m_DataFormat );

            // The order of AddValue calls does not affect reading, because values are fetched by
            // name rather than by position; the blank-line grouping is only layout.
            info.AddValue( "ApdParameters+m_DataSourceLocation", m_DataSourceLocation);
            info.AddValue( "ApdParameters+m_DataSourceLocationType", m_DataSourceLocationType );
            info.AddValue( "ApdParameters+m_DataSourceSimulationType", m_DataSourceSimulationType );
            info.AddValue( "ApdParameters+m_DCCoupled", m_DCCoupled );
            info.AddValue( "ApdParameters+m_ElecAttBypass", m_ElecAttBypass );
            info.AddValue( "ApdParameters+m_ElecAttenuation", m_ElecAttenuation );
            info.AddValue( "ApdParameters+m_ExternalAtten", m_ExternalAtten );
            info.AddValue( "ApdParameters+m_FilterShape", m_FilterShape );
            
            info.AddValue( "ApdParameters+m_FrameTrigOffsetOnce", m_FrameTrigOffsetOnce );
            info.AddValue( "ApdParameters+m_FrameTriggerPeriod", m_FrameTriggerPeriod );
            info.AddValue( "ApdParameters+m_FrameTriggerSync", m_FrameTriggerSync );
            info.AddValue( "ApdParameters+m_IFBW", m_IFBW );
            info.AddValue( "ApdParameters+m_IFMixACPFilter", m_IFMixACPFilter );
            info.AddValue( "ApdParameters+m_IFWideMax", m_IFWideMax );
            info.AddValue( "ApdParameters+m_IFGain", m_IFGain );
            info.AddValue( "ApdParameters+m_IFType", m_IFType );

            info.AddValue( "ApdParameters+m_LOMode", m_LOMode );
            info.AddValue( "ApdParameters+m_MechAttenuation", m_MechAttenuation );
            info.AddValue( "ApdParameters+m_PreFilterBW", m_PreFilterBW );
            info.AddValue( "ApdParameters+m_PreFilterEnable", m_PreFilterEnable);
            info.AddValue( "ApdParameters+m_PreAmpMode", m_PreAmpMode);
            info.AddValue( "ApdParameters+m_PreSelectorOffset", m_PreSelectorOffset );
            info.AddValue( "ApdParameters+m_RecycleData", m_RecycleData );

            info.AddValue( "ApdParameters+m_RFGain", m_RFGain );
            info.AddValue( "ApdParameters+m_SampleTime", m_SampleTime );
            info.AddValue( "ApdParameters+m_SignalInput", m_SignalInput );
            info.AddValue( "ApdParameters+m_TimeCorrections", m_TimeCorrections );
            info.AddValue( "ApdParameters+m_TriggerDelay", m_TriggerDelay );
            info.AddValue( "ApdParameters+m_TriggerDelayPoints", m_TriggerDelayPoints );
            info.AddValue( "ApdParameters+m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh );
            info.AddValue( "ApdParameters+m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow );
            info.AddValue( "ApdParameters+m_TriggerHoldoff", m_TriggerHoldoff );
            info.AddValue( "ApdParameters+m_TriggerLevel", m_TriggerLevel );
            info.AddValue( "ApdParameters+m_TriggerSlope", m_TriggerSlope );
            info.AddValue( "ApdParameters+m_TriggerSource", m_TriggerSource ); 
            // Unlike the entries above it, the timeout and trigger output entries have no spaces
            // inside the parentheses, which makes no difference to the key strings.
            info.AddValue("ApdParameters+m_TriggerTimeout", m_TriggerTimeout);

            info.AddValue("ApdParameters+m_Trigger1Output", m_Trigger1Output);
            info.AddValue("ApdParameters+m_Trigger1OutputPolarity", m_Trigger1OutputPolarity);
            info.AddValue("ApdParameters+m_Trigger2Output", m_Trigger2Output);
            info.AddValue("ApdParameters+m_Trigger2OutputPolarity", m_Trigger2OutputPolarity);

            info.AddValue("ApdParameters+m_UsePreSelector", m_UsePreSelector);
            info.AddValue("ApdParameters+m_VideoDecimation", m_VideoDecimation);
            info.AddValue("ApdParameters+m_VideoDecimationMode", m_VideoDecimationMode);
            info.AddValue("ApdParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
            info.AddValue("ApdParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
            info.AddValue("ApdParameters+m_IQAccuracyMode", m_IQAccuracyMode);

            #region parameters for IApdParams1...
            // Each interface block from here on is tested on its own, with no block depending on
            // an earlier one. For example, if the checker reports "IIQPairsParams5" but not
            // "IIQPairsParams4", the group 5 entries are stored and m_ResourceHandle is not. Keys
            // in a skipped block are simply absent, and SerializationInfo.GetValue throws
            // SerializationException when asked for a name that is not present.
            if (m_InterfaceChecker.TypeInterfaceSupported("IApdParams1"))
            {
                // The IApdParams1 group stores thirteen values. They are all written together or
                // not at all.
                info.AddValue("ApdParameters+m_SingleCapture", m_SingleCapture);
                info.AddValue("ApdParameters+m_CenterAmptd", m_CenterAmptd);
                info.AddValue("ApdParameters+m_AmptdBinRes", m_AmptdBinRes);
                info.AddValue("ApdParameters+m_MeasTime", m_MeasTime);
                info.AddValue("ApdParameters+m_BlocksPerCapture", m_BlocksPerCapture);
                info.AddValue("ApdParameters+m_HistogramUpdateRate", m_HistogramUpdateRate);
                info.AddValue("ApdParameters+m_SampleRate", m_SampleRate);
                info.AddValue("ApdParameters+m_HistogramSize", m_HistogramSize);
                info.AddValue("ApdParameters+m_BlockSize", m_BlockSize);
                info.AddValue("ApdParameters+m_Shift", m_Shift);
                info.AddValue("ApdParameters+m_Offset", m_Offset);
                info.AddValue("ApdParameters+m_HistogramOutOfRange", m_HistogramOutOfRange);
                info.AddValue("ApdParameters+m_ContinuousCapture", m_ContinuousCapture);
            }
            #endregion

            // for newer physics
            // parameters for IIQPairsParams1...
            #region parameters for IIQPairsParams1...
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams1"))
            {
                // Only the two frame-trigger-sync glitch mask values belong to IIQPairsParams1;
                // the other frame trigger fields were already written in the core set.
                info.AddValue("ApdParameters+m_FrameTrigSyncGlitchMaskHigh", m_FrameTrigSyncGlitchMaskHigh);
                info.AddValue("ApdParameters+m_FrameTrigSyncGlitchMaskLow", m_FrameTrigSyncGlitchMaskLow);
            }
            #endregion

            #region parameters for IIQPairsParams2...
            // The IIQPairsParams2 group adds twelve entries, the hardware list configuration and
            // the gate settings. All of them depend on this one checker result.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams2"))
            {
                info.AddValue("ApdParameters+m_HWAccListIQConfig", m_HWAccListIQConfig);
                info.AddValue("ApdParameters+m_GateHoldOffMode", m_GateHoldOffMode);
                info.AddValue("ApdParameters+m_GateHoldOff", m_GateHoldOff);
                info.AddValue("ApdParameters+m_GateRecoveryMode", m_GateRecoveryMode);
                info.AddValue("ApdParameters+m_GateRecovery", m_GateRecovery);
                info.AddValue("ApdParameters+m_GateDelay", m_GateDelay);
                info.AddValue("ApdParameters+m_GateDuration", m_GateDuration);
                info.AddValue("ApdParameters+m_GateLevel", m_GateLevel);
                info.AddValue("ApdParameters+m_GateMethod", m_GateMethod);
                info.AddValue("ApdParameters+m_GateSlope", m_GateSlope);
                info.AddValue("ApdParameters+m_GateSource", m_GateSource);
                info.AddValue("ApdParameters+m_GateType", m_GateType);
            }
            #endregion

            #region parameters for IIQPairsParams3
            // The IIQPairsParams3 group adds seven entries: six channel filter values plus
            // m_ForceFrameTrigSync.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams3"))
            {
                info.AddValue("ApdParameters+m_ChannelFilterAlpha", m_ChannelFilterAlpha);
                info.AddValue("ApdParameters+m_ChannelFilterBandwidth", m_ChannelFilterBandwidth);
                info.AddValue("ApdParameters+m_ChannelFilterDelay", m_ChannelFilterDelay);
                info.AddValue("ApdParameters+m_ChannelFilterTapCount", m_ChannelFilterTapCount);
                info.AddValue("ApdParameters+m_ChannelFilterShape", m_ChannelFilterShape);
                info.AddValue("ApdParameters+m_ChannelFilterTaps", m_ChannelFilterTaps);
                info.AddValue("ApdParameters+m_ForceFrameTrigSync", m_ForceFrameTrigSync);
            }
            #endregion

            #region parameters for IIQPairsParams4
            // The IIQPairsParams4 group adds five entries.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams4"))
            {
                info.AddValue("ApdParameters+m_ResourceHandle", m_ResourceHandle);
                info.AddValue("ApdParameters+m_AuxIFOutType", m_AuxIFOutType);
                info.AddValue("ApdParameters+m_ArbIFOutFreq", m_ArbIFOutFreq);
                info.AddValue("ApdParameters+m_SetupOnly", m_SetupOnly);
                info.AddValue("ApdParameters+m_EnableAuxTriggerDelay", m_EnableAuxTriggerDelay);
            }
            #endregion


            #region parameters for IIQPairsParams5
            // The IIQPairsParams5 group adds fourteen entries, from the reference lock bandwidth
            // type through capture bit packing.
            if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams5"))
            {
                info.AddValue("ApdParameters+m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType);
                info.AddValue("ApdParameters+m_LowBandSwitchBypass", m_LowBandSwitchBypass);
                info.AddValue("ApdParameters+m_MechanicalAttenuatorBypass", m_MechanicalAttenuatorBypass);
                info.AddValue("ApdParameters+m_CaptureID", m_CaptureID);
                info.AddValue("ApdParameters+m_CaptureName", m_CaptureName);
                info.AddValue("ApdParameters+m_DeepCapture", m_DeepCapture);
                info.AddValue("ApdParameters+m_ArbitrarySampleRate", m_ArbitrarySampleRate);
                info.AddValue("ApdParameters+m_RelativeWBBurstTrigger", m_RelativeWBBurstTrigger);
                info.AddValue("ApdParameters+m_RelativeWBBurstTriggerPeakHoldTime", m_RelativeWBBurstTriggerPeakHoldTime);
                info.AddValue("ApdParameters+m_YtfLowNoise", m_YtfLowNoise);
                info.AddValue("ApdParameters+m_AccumulationMode", m_AccumulationMode);
                info.AddValue("ApdParameters+m_AccumulationCount", m_AccumulationCount);
                // The cast routes m_AccumulationPeriod through the double overload, so it is
                // stored with type double whatever the field's own type is. Reading it back
                // therefore means getting a double under this key.
                info.AddValue("ApdParameters+m_AccumulationPeriod", (double)m_AccumulationPeriod);
                // Values that are not primitive types are stored as objects, and the formatter
                // then has to serialize the object they refer to as well.
                info.AddValue("ApdParameters+m_CaptureBitPacking", m_CaptureBitPacking);
            }
            #endregion

            #region IIQPairsParams6
            // Groups 6, 9, 12 and 19 each hold a single entry, so the key is present exactly when
            // the checker reports that name.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams6"))
            {
                // The this. prefix used here and in later groups has no effect on which field is
                // read.
                info.AddValue("ApdParameters+m_DataMarshallingObject", this.m_DataMarshallingObject);
            }
            #endregion IIQPairsParams6

            #region IIQPairsParams7
            // The IIQPairsParams7 group adds three entries: m_HardbopControl and the two gate
            // glitch masks.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams7"))
            {
                info.AddValue("ApdParameters+m_HardbopControl", this.m_HardbopControl);
                info.AddValue("ApdParameters+m_GateGlitchMaskHigh", m_GateGlitchMaskHigh);
                info.AddValue("ApdParameters+m_GateGlitchMaskLow", m_GateGlitchMaskLow);
            }
            #endregion IIQPairsParams7

            #region IIQPairsParams8
            // The IIQPairsParams8 group adds five entries for the RF preselector.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams8"))
            {
                info.AddValue("ApdParameters+m_UseRFPreselector", m_UseRFPreselector);
                info.AddValue("ApdParameters+m_RFPresel_BandLock", this.m_RFPresel_BandLock);
                info.AddValue("ApdParameters+m_RFPresel_CalPath", this.m_RFPresel_CalPath);
                info.AddValue("ApdParameters+m_RFPresel_FilterTuningFrequency", m_RFPresel_FilterTuningFrequency);
                info.AddValue("ApdParameters+m_RFPresel_DDSFrequency", m_RFPresel_DDSFrequency);
            }
            #endregion IIQPairsParams8

            #region IIQPairsParams9
            // Group 9 stores only m_MixerSetup.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams9"))
            {
                info.AddValue("ApdParameters+m_MixerSetup", this.m_MixerSetup);
            }
            #endregion IIQPairsParams9

            #region IIQPairsParams10
            // The IIQPairsParams10 group adds three entries for the external switch box and
            // receiver preamp.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams10"))
            {
                info.AddValue("ApdParameters+m_UseExternalSwitchBox", m_UseExternalSwitchBox);
                info.AddValue("ApdParameters+m_ExternalRxInSwitch", this.m_ExternalRxInSwitch);
                info.AddValue("ApdParameters+m_ExternalRxPreampOn", m_ExternalRxPreampOn);
            }
            #endregion IIQPairsParams10

            #region IIQPairsParams11
            // The IIQPairsParams11 group adds two entries.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams11"))
            {
                info.AddValue("ApdParameters+m_ExtAmpCorIDs", m_ExtAmpCorIDs);
                info.AddValue("ApdParameters+m_ExtendIfFlatness", m_ExtendIfFlatness);
            }
            #endregion IIQPairsParams11

            #region IIQPairsParams12
            // Group 12 stores only m_SyncRoute. The routing values added later,
            // m_SyncRouteConnectedModules and m_SyncRouteGroup, are under separate checks.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams12"))
            {
                info.AddValue("ApdParameters+m_SyncRoute", this.m_SyncRoute);
            }

            #endregion IIQPairsParams12

            #region IIQPairsParams13
            // Of all the groups, only this one changes state before it writes.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams13"))
            {
                // When FrequencyMaskTriggerSetup is null the assignment is skipped, but the
                // AddValue below still runs. AddValue accepts a null value, so the key is stored
                // in both cases.
                if (FrequencyMaskTriggerSetup != null)
                {
                    // This runs before the AddValue so that, when the property refers to the
                    // object held in m_FrequencyMaskTriggerSetup, the stored setup carries the
                    // current Algorithm. It is a write to live state and happens on every
                    // serialization while IIQPairsParams13 is supported.
                    FrequencyMaskTriggerSetup.Algorithm = this.Algorithm;
                }

                info.AddValue("ApdParameters+m_FrequencyMaskTriggerSetup", m_FrequencyMaskTriggerSetup);
            }

            #endregion IIQPairsParams13

           #region PA channel gain chain extension
            // The region label names a gain chain extension, but the check is for
            // "IIQPairsParams14". It adds four gain and attenuation entries.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams14"))
            {
                info.AddValue("ApdParameters+m_VarPreampGain", m_VarPreampGain);
                info.AddValue("ApdParameters+m_FeElectAttenuation", m_FeElectAttenuation);
                info.AddValue("ApdParameters+m_AutoFeGainMode", m_AutoFeGainMode);
                info.AddValue("ApdParameters+m_AutoFeGain", m_AutoFeGain);
            }
            #endregion PA channel gain chain extension


            #region IIQPairsParams15
            // The IIQPairsParams15 group adds fourteen entries, covering user ports, transceiver
            // modes, front-end setup and signal path optimization.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams15"))
            {
                info.AddValue("ApdParameters+m_ExternalRxPreampLevel", this.m_ExternalRxPreampLevel);
                info.AddValue("ApdParameters+m_CustomUserPortEnabled", m_CustomUserPortEnabled);
                info.AddValue("ApdParameters+m_IOBCustomOutput", m_IOBCustomOutput);
                info.AddValue("ApdParameters+m_DiagnosticMode", m_DiagnosticMode);
                info.AddValue("ApdParameters+m_Transceiver1Mode", this.m_Transceiver1Mode);
                info.AddValue("ApdParameters+m_Transceiver2Mode", this.m_Transceiver2Mode);
                info.AddValue("ApdParameters+m_UserPort1Direction", this.m_UserPort1Direction);
                info.AddValue("ApdParameters+m_UserPort2Direction", this.m_UserPort2Direction);
                info.AddValue("ApdParameters+m_LISNType", this.m_LISNType);
                info.AddValue("ApdParameters+m_UserPortLine", this.m_UserPortLine);
                info.AddValue("ApdParameters+m_ProtectiveEarthMode", this.m_ProtectiveEarthMode);
                info.AddValue("ApdParameters+m_HighPassFilterMode", this.m_HighPassFilterMode);
                info.AddValue("ApdParameters+m_FrontEndSetup", this.m_FrontEndSetup);
                info.AddValue("ApdParameters+m_SignalPathOptimization", this.m_SignalPathOptimization);
            }
            #endregion IIQPairsParams15

            #region IIQPairsParams16
            // The IIQPairsParams16 group adds nine entries: trigger outputs 3 and 4 with their
            // polarities, connected sync modules, trigger time qualification and
            // m_ChannelFilterMode.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams16"))
            {
                info.AddValue("ApdParameters+m_Trigger3Output", this.m_Trigger3Output);
                info.AddValue("ApdParameters+m_Trigger3OutputPolarity", this.m_Trigger3OutputPolarity);
                info.AddValue("ApdParameters+m_Trigger4Output", this.m_Trigger4Output);
                info.AddValue("ApdParameters+m_Trigger4OutputPolarity", this.m_Trigger4OutputPolarity);

                info.AddValue("ApdParameters+m_SyncRouteConnectedModules", this.m_SyncRouteConnectedModules);
                info.AddValue("ApdParameters+m_TriggerTimeQualificationCriterion", this.m_TriggerTimeQualificationCriterion);
                // The two qualify durations are stored as separate keys, so a reader that needs
                // both must get each one by name.
                info.AddValue("ApdParameters+m_TriggerTimeQualifyDuration1", m_TriggerTimeQualifyDuration1);
                info.AddValue("ApdParameters+m_TriggerTimeQualifyDuration2", m_TriggerTimeQualifyDuration2);
                info.AddValue("ApdParameters+m_ChannelFilterMode", this.m_ChannelFilterMode);
            }
            #endregion IIQPairsParams16            

            #region IIQPairsParams17
            // The IIQPairsParams17 group adds four entries for the IF gain offset and the PXI
            // trigger output.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams17"))
            {
                // Like m_AccumulationPeriod, m_IFGainOffset is cast and stored as a double
                // regardless of its declared type.
                info.AddValue("ApdParameters+m_IFGainOffset", (double)this.m_IFGainOffset);
                info.AddValue("ApdParameters+m_PxiTriggerOutputIndex", m_PxiTriggerOutputIndex);
                info.AddValue("ApdParameters+m_PxiTriggerOutput", this.m_PxiTriggerOutput);
                info.AddValue("ApdParameters+m_PxiTriggerOutputPolarity", this.m_PxiTriggerOutputPolarity);                
            }
            #endregion IIQPairsParams17

            #region IIQPairsParams18
            // The IIQPairsParams18 group adds fifteen entries for segmented capture, plus
            // m_ImageProtect and m_SecondInputAttenuation.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams18"))
            {
                info.AddValue("ApdParameters+m_SegmentedCapture", m_SegmentedCapture);
                info.AddValue("ApdParameters+m_SegmentCount", m_SegmentCount);
                info.AddValue("ApdParameters+m_SegmentPreTrigger", m_SegmentPreTrigger);
                // The three *Points values are cast to long, so they go through the Int64 overload
                // and are stored as long. Time-based values such as m_SegmentPreTrigger keep their
                // own types.
                info.AddValue("ApdParameters+m_SegmentPreTriggerPoints", (long)this.m_SegmentPreTriggerPoints);
                info.AddValue("ApdParameters+m_SegmentPostTrigger", m_SegmentPostTrigger);
                info.AddValue("ApdParameters+m_SegmentPostTriggerPoints", (long)this.m_SegmentPostTriggerPoints);
                info.AddValue("ApdParameters+m_FixedSegmentLength", m_FixedSegmentLength);
                info.AddValue("ApdParameters+m_FastSegmentRearm", m_FastSegmentRearm);
                info.AddValue("ApdParameters+m_SegmentTrigger", this.m_SegmentTrigger);
                info.AddValue("ApdParameters+m_SegmentTriggerLevel", m_SegmentTriggerLevel);
                info.AddValue("ApdParameters+m_SegmentTriggerSlope", this.m_SegmentTriggerSlope);
                info.AddValue("ApdParameters+m_SegmentLength", m_SegmentLength);
                info.AddValue("ApdParameters+m_SegmentLengthPoints", (long)this.m_SegmentLengthPoints);
                info.AddValue("ApdParameters+m_ImageProtect", this.m_ImageProtect);
                info.AddValue("ApdParameters+m_SecondInputAttenuation", m_SecondInputAttenuation);
            }
            #endregion IIQPairsParams18

            #region IIQPairsParams19
            // Group 19 stores only m_SyncRouteGroup.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams19"))
            {
                info.AddValue("ApdParameters+m_SyncRouteGroup", this.m_SyncRouteGroup);
            }
            #endregion IIQPairsParams19

            #region IApdParams2

            // newer physics
            if (m_InterfaceChecker.TypeInterfaceSupported("IApdParams2"))
            {
                ;
            }
            #endregion

            #region IIQPairsParams20
            // Group 20 stores only m_LoDithering.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams20"))
            {
                info.AddValue("ApdParameters+m_LoDithering", m_LoDithering);
            }

            #endregion IIQPairsParams20

            #region IIQPairsParams21
            // Group 21 stores only m_ImageShiftType. The custom image shift value is under the
            // separate IIQPairsParams22 check below.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams21"))
            {
                info.AddValue("ApdParameters+m_ImageShiftType", this.m_ImageShiftType);
            }

            #endregion IIQPairsParams21

            #region IIQPairsParams22
            // The IIQPairsParams22 group adds m_ImageShiftCustom together with m_SegmentTimeout.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams22"))
            {
                info.AddValue("ApdParameters+m_ImageShiftCustom", m_ImageShiftCustom);
                info.AddValue("ApdParameters+m_SegmentTimeout", m_SegmentTimeout);
            }

            #endregion IIQPairsParams22

            #region IIQPairsParams23
            // The IIQPairsParams23 group adds four entries. These include
            // m_SegmentTriggerHysteresis, which is stored apart from the other segment trigger
            // settings of group 18.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams23"))
            {
                info.AddValue("ApdParameters+m_SoftwareFilterSelect", this.m_SoftwareFilterSelect);
                info.AddValue("ApdParameters+m_TRPortPathSelect", this.m_TRPortPathSelect);
                info.AddValue("ApdParameters+m_DodgeSpurs", m_DodgeSpurs);
                info.AddValue("ApdParameters+m_SegmentTriggerHysteresis", m_SegmentTriggerHysteresis);
            }
            #endregion IIQPairsParams23

            #region IIQPairsParams24
            // Group 24 stores only m_RFPresel_Filter_Selection, separately from the group 8
            // preselector entries.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams24"))
            {
                info.AddValue("ApdParameters+m_RFPresel_Filter_Selection", this.m_RFPresel_Filter_Selection);
            }

            #endregion IIQPairsParams24

            #region parameters for IIQPairsParams25...
            // m_AcquisitionPoints is always written in the core set, so when IIQPairsParams25 is
            // supported both that key and this one are present in the stored data.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams25"))
            {
                info.AddValue("ApdParameters+m_AcquisitionPoints64", m_AcquisitionPoints64);
            }
            #endregion IIQPairsParams25

            #region IIQPairsParams26
            // Group 26 stores only m_UsePortInSharedMemoryMap.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams26"))
            {
                info.AddValue("ApdParameters+m_UsePortInSharedMemoryMap", m_UsePortInSharedMemoryMap);
            }
            #endregion IIQPairsParams26

            #region IIQPairsParams27
            // Group 27 stores only m_ExternalCombCalibrationCorrections.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams27"))
            {
                info.AddValue("ApdParameters+m_ExternalCombCalibrationCorrections", m_ExternalCombCalibrationCorrections);
            }

            #endregion IIQPairsParams27

            #region IApdParams9
            // newer physics
            if (m_InterfaceChecker.TypeInterfaceSupported("IApdParams9"))
            {
                ;
            }
            #endregion
        }
        #endregion ISerializable Members
    }
}
