/*
 * Writes the state of a RealTimeSAParameters object into a SerializationInfo for .NET
 * ISerializable serialization. GetObjectData first lets the PhysicsParameters base add its own
 * entries. It then adds a fixed core set of fields, followed by further groups of fields, each
 * guarded by a call to m_InterfaceChecker.TypeInterfaceSupported with an interface name string.
 * That checker decides which groups reach the output, so two objects of this class can produce
 * different sets of keys. Every key is the field name prefixed with "RealTimeSAParameters+". Two
 * nested objects get their Algorithm set from the base just before they are stored.
 */
namespace PelraRel.SAPhysics.RealTimeSA
{
    public partial class RealTimeSAParameters : PelraRel.Physics.PhysicsParameters, IRealTimeSAParams13, PelraRel.SAPhysics.IQPairs.IIQPairsParams27, PelraRel.SAPhysics.IQPairs.IIQPairsParams26, PelraRel.SAPhysics.IQPairs.IIQPairsParams25, PelraRel.SAPhysics.IQPairs.IIQPairsParams24, PelraRel.SAPhysics.IQPairs.IIQPairsParams23, PelraRel.SAPhysics.IQPairs.IIQPairsParams22, PelraRel.SAPhysics.IQPairs.IIQPairsParams21, PelraRel.SAPhysics.IQPairs.IIQPairsParams20, PelraRel.SAPhysics.IQPairs.IIQPairsParams19, PelraRel.SAPhysics.IQPairs.IIQPairsParams18, PelraRel.SAPhysics.IQPairs.IIQPairsParams17, PelraRel.SAPhysics.IQPairs.IIQPairsParams16, PelraRel.SAPhysics.IQPairs.IIQPairsParams15, PelraRel.SAPhysics.IQPairs.IIQPairsParams14, PelraRel.SAPhysics.IQPairs.IIQPairsParams13, PelraRel.SAPhysics.IQPairs.IIQPairsParams12, PelraRel.SAPhysics.IQPairs.IIQPairsParams11, PelraRel.SAPhysics.IQPairs.IIQPairsParams10, PelraRel.SAPhysics.IQPairs.IIQPairsParams9, PelraRel.SAPhysics.IQPairs.IIQPairsParams8, PelraRel.SAPhysics.IQPairs.IIQPairsParams7, PelraRel.SAPhysics.IQPairs.IIQPairsParams6, PelraRel.SAPhysics.IQPairs.IIQPairsParams5, PelraRel.SAPhysics.IQPairs.IIQPairsParams4, PelraRel.SAPhysics.IQPairs.IIQPairsParams3, PelraRel.SAPhysics.IQPairs.IIQPairsParams2, PelraRel.SAPhysics.IQPairs.IIQPairsParams1, PelraRel.SAPhysics.IQPairs.IIQPairsParams,
        IRealTimeSAParams11, IRealTimeSAParams10, IRealTimeSAParams9, IRealTimeSAParams8, IRealTimeSAParams7, IRealTimeSAParams6, IRealTimeSAParams5, IRealTimeSAParams4, IRealTimeSAParams3, IRealTimeSAParams2, IRealTimeSAParams1, System.Runtime.Serialization.ISerializable
    {
        // A formatter that honours ISerializable calls this method. It only adds entries to the
        // given info, on top of those the base call puts there first. The context argument is used
        // only to forward to the base call.
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base call runs first, so its entries are in info before any of this class's.
            // SerializationInfo throws when AddValue is given a name it already holds, so the
            // prefixed keys below cannot clash with base entries unless the base also uses this
            // exact prefix.
            base.GetObjectData ( info , context );
            // These 53 entries, through m_IQAccuracyMode, are written on every call with no
            // interface check, so any stream from this method holds each of these keys. Each key
            // is a literal string, not derived from the field. Renaming a field leaves its key
            // unchanged, while editing a key string means a lookup by the new name will not find
            // entries written under the old one.
            info.AddValue ( "RealTimeSAParameters+m_ADCDirect" , m_ADCDirect );
            info.AddValue ( "RealTimeSAParameters+m_ADCDither" , m_ADCDither );
            // m_AcquisitionPoints is always stored here. m_AcquisitionPoints64 is added further
            // down only under the IIQPairsParams25 check, so a stream can hold both keys or just
            // this one.
            info.AddValue ( "RealTimeSAParameters+m_AcquisitionPoints" , m_AcquisitionPoints );
            info.AddValue ( "RealTimeSAParameters+m_AcquisitionTime" , m_AcquisitionTime );
            info.AddValue ( "RealTimeSAParameters+m_AutoAttenuator" , m_AutoAttenuator );
            info.AddValue ( "RealTimeSAParameters+m_CenterFrequency" , m_CenterFrequency );
            info.AddValue ( "RealTimeSAParameters+m_DataFormat" , m_DataFormat );
            info.AddValue ( "RealTimeSAParameters+m_DataSourceLocation" , m_DataSourceLocation );
            info.AddValue ( "RealTimeSAParameters+m_DataSourceLocationType" , m_DataSourceLocationType );
            info.AddValue ( "RealTimeSAParameters+m_DataSourceSimulationType" , m_DataSourceSimulationType );
            info.AddValue ( "RealTimeSAParameters+m_DCCoupled" , m_DCCoupled );
            info.AddValue ( "RealTimeSAParameters+m_ElecAttBypass" , m_ElecAttBypass );
            info.AddValue ( "RealTimeSAParameters+m_ElecAttenuation" , m_ElecAttenuation );
            info.AddValue ( "RealTimeSAParameters+m_ExternalAtten" , m_ExternalAtten );
            info.AddValue ( "RealTimeSAParameters+m_FilterShape" , m_FilterShape );
            info.AddValue ( "RealTimeSAParameters+m_FrameTrigOffsetOnce" , m_FrameTrigOffsetOnce );
            info.AddValue ( "RealTimeSAParameters+m_FrameTriggerPeriod" , m_FrameTriggerPeriod );
            info.AddValue ( "RealTimeSAParameters+m_FrameTriggerSync" , m_FrameTriggerSync );
            info.AddValue ( "RealTimeSAParameters+m_IFBW" , m_IFBW );
            info.AddValue ( "RealTimeSAParameters+m_IFMixACPFilter" , m_IFMixACPFilter );
            info.AddValue ( "RealTimeSAParameters+m_IFWideMax" , m_IFWideMax );
            info.AddValue ( "RealTimeSAParameters+m_IFGain" , m_IFGain );
            info.AddValue ( "RealTimeSAParameters+m_IFType" , m_IFType );
            info.AddValue ( "RealTimeSAParameters+m_LOMode" , m_LOMode );
            info.AddValue ( "RealTimeSAParameters+m_MechAttenuation" , m_MechAttenuation );
            info.AddValue ( "RealTimeSAParameters+m_PreFilterBW" , m_PreFilterBW );
            info.AddValue ( "RealTimeSAParameters+m_PreFilterEnable" , m_PreFilterEnable );
            info.AddValue ( "RealTimeSAParameters+m_PreAmpMode" , m_PreAmpMode );
            info.AddValue ( "RealTimeSAParameters+m_PreSelectorOffset" , m_PreSelectorOffset );
            info.AddValue ( "RealTimeSAParameters+m_RecycleData" , m_RecycleData );
            info.AddValue ( "RealTimeSAParameters+m_RFGain" , m_RFGain );
            info.AddValue ( "RealTimeSAParameters+m_SampleTime" , m_SampleTime );
            info.AddValue ( "RealTimeSAParameters+m_SignalInput" , m_SignalInput );
            info.AddValue ( "RealTimeSAParameters+m_TimeCorrections" , m_TimeCorrections );
            info.AddValue ( "RealTimeSAParameters+m_TriggerDelay" , m_TriggerDelay );
            info.AddValue ( "RealTimeSAParameters+m_TriggerDelayPoints" , m_TriggerDelayPoints );
            info.AddValue ( "RealTimeSAParameters+m_TriggerGlitchMaskHigh" , m_TriggerGlitchMaskHigh );
            info.AddValue ( "RealTimeSAParameters+m_TriggerGlitchMaskLow" , m_TriggerGlitchMaskLow );
            info.AddValue ( "RealTimeSAParameters+m_TriggerHoldoff" , m_TriggerHoldoff );
            info.AddValue ( "RealTimeSAParameters+m_TriggerLevel" , m_TriggerLevel );
            info.AddValue ( "RealTimeSAParameters+m_TriggerSlope" , m_TriggerSlope );
            info.AddValue ( "RealTimeSAParameters+m_TriggerSource" , m_TriggerSource );
            info.AddValue ( "RealTimeSAParameters+m_TriggerTimeout" , m_TriggerTimeout );
            info.AddValue ( "RealTimeSAParameters+m_Trigger1Output" , m_Trigger1Output );
            info.AddValue ( "RealTimeSAParameters+m_Trigger1OutputPolarity" , m_Trigger1OutputPolarity );
            info.AddValue ( "RealTimeSAParameters+m_Trigger2Output" , m_Trigger2Output );
            info.AddValue ( "RealTimeSAParameters+m_Trigger2OutputPolarity" , m_Trigger2OutputPolarity );
            info.AddValue ( "RealTimeSAParameters+m_UsePreSelector" , m_UsePreSelector );
            info.AddValue ( "RealTimeSAParameters+m_VideoDecimation" , m_VideoDecimation );
            info.AddValue ( "RealTimeSAParameters+m_VideoDecimationMode" , m_VideoDecimationMode );
            info.AddValue ( "RealTimeSAParameters+m_FrequencyReferenceSource" , m_FrequencyReferenceSource );
            info.AddValue ( "RealTimeSAParameters+m_ExternalReferenceFrequency" , m_ExternalReferenceFrequency );
            info.AddValue ( "RealTimeSAParameters+m_IQAccuracyMode" , m_IQAccuracyMode );
            // From here each group is tested on its own: the ifs are not nested and none depends
            // on another's result. For example, if the checker reports IIQPairsParams2 but not
            // IRealTimeSAParams1, the 12 gate entries are written and the 12 entries of this block
            // are not. This group adds the histogram, persistence, update rate, amplitude and FFT
            // settings.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams1")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_ActiveResults" , m_ActiveResults );
                info.AddValue ( "RealTimeSAParameters+m_HistogramFrequencyBins" , m_HistogramFrequencyBins );
                info.AddValue ( "RealTimeSAParameters+m_HistogramMagnitudeBins" , m_HistogramMagnitudeBins );
                info.AddValue ( "RealTimeSAParameters+m_HistogramCount" , m_HistogramCount );
                info.AddValue ( "RealTimeSAParameters+m_PersistenceDecayConstant" , m_PersistenceDecayConstant );
                info.AddValue ( "RealTimeSAParameters+m_ResultsUpdateRate" , m_ResultsUpdateRate );
                info.AddValue ( "RealTimeSAParameters+m_AmplitudeScale" , m_AmplitudeScale );
                info.AddValue ( "RealTimeSAParameters+m_AmplitudeOffset" , m_AmplitudeOffset );
                info.AddValue ( "RealTimeSAParameters+m_FFTWindow" , m_FFTWindow );
                info.AddValue ( "RealTimeSAParameters+m_FFTWindowLength" , m_FFTWindowLength );
                info.AddValue ( "RealTimeSAParameters+m_FFTOverlapEnabled" , m_FFTOverlapEnabled );
                info.AddValue ( "RealTimeSAParameters+m_FFTOverlapPoints" , m_FFTOverlapPoints );
            }
            // Two keys, the high and low frame trigger sync glitch masks, which are written
            // together or not at all.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams1")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_FrameTrigSyncGlitchMaskHigh" , m_FrameTrigSyncGlitchMaskHigh );
                info.AddValue ( "RealTimeSAParameters+m_FrameTrigSyncGlitchMaskLow" , m_FrameTrigSyncGlitchMaskLow );
            }
            // Twelve keys: m_HWAccListIQConfig plus the gate settings. If this name is reported
            // unsupported, none of m_GateHoldOffMode through m_GateType reach info, even when
            // later groups do.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams2")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_HWAccListIQConfig" , m_HWAccListIQConfig );
                info.AddValue ( "RealTimeSAParameters+m_GateHoldOffMode" , m_GateHoldOffMode );
                info.AddValue ( "RealTimeSAParameters+m_GateHoldOff" , m_GateHoldOff );
                info.AddValue ( "RealTimeSAParameters+m_GateRecoveryMode" , m_GateRecoveryMode );
                info.AddValue ( "RealTimeSAParameters+m_GateRecovery" , m_GateRecovery );
                info.AddValue ( "RealTimeSAParameters+m_GateDelay" , m_GateDelay );
                info.AddValue ( "RealTimeSAParameters+m_GateDuration" , m_GateDuration );
                info.AddValue ( "RealTimeSAParameters+m_GateLevel" , m_GateLevel );
                info.AddValue ( "RealTimeSAParameters+m_GateMethod" , m_GateMethod );
                info.AddValue ( "RealTimeSAParameters+m_GateSlope" , m_GateSlope );
                info.AddValue ( "RealTimeSAParameters+m_GateSource" , m_GateSource );
                info.AddValue ( "RealTimeSAParameters+m_GateType" , m_GateType );
            }
            // Seven keys: the channel filter alpha, bandwidth, delay, tap count, shape and taps,
            // plus m_ForceFrameTrigSync.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams3")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_ChannelFilterAlpha" , m_ChannelFilterAlpha );
                info.AddValue ( "RealTimeSAParameters+m_ChannelFilterBandwidth" , m_ChannelFilterBandwidth );
                info.AddValue ( "RealTimeSAParameters+m_ChannelFilterDelay" , m_ChannelFilterDelay );
                info.AddValue ( "RealTimeSAParameters+m_ChannelFilterTapCount" , m_ChannelFilterTapCount );
                info.AddValue ( "RealTimeSAParameters+m_ChannelFilterShape" , m_ChannelFilterShape );
                info.AddValue ( "RealTimeSAParameters+m_ChannelFilterTaps" , m_ChannelFilterTaps );
                info.AddValue ( "RealTimeSAParameters+m_ForceFrameTrigSync" , m_ForceFrameTrigSync );
            }
            // Five keys, starting with m_ResourceHandle. Values are handed to AddValue as they
            // are, so the formatter that writes info must also handle each value's type.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams4")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_ResourceHandle" , m_ResourceHandle );
                info.AddValue ( "RealTimeSAParameters+m_AuxIFOutType" , m_AuxIFOutType );
                info.AddValue ( "RealTimeSAParameters+m_ArbIFOutFreq" , m_ArbIFOutFreq );
                info.AddValue ( "RealTimeSAParameters+m_SetupOnly" , m_SetupOnly );
                info.AddValue ( "RealTimeSAParameters+m_EnableAuxTriggerDelay" , m_EnableAuxTriggerDelay );
            }
            // Fourteen keys under one gate, mixing reference lock bandwidth type, bypass switches,
            // capture identity, deep capture, sample rate, burst trigger, YTF noise, accumulation
            // and bit packing settings.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams5")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_ExternalReferenceLockBWType" , m_ExternalReferenceLockBWType );
                info.AddValue ( "RealTimeSAParameters+m_LowBandSwitchBypass" , m_LowBandSwitchBypass );
                info.AddValue ( "RealTimeSAParameters+m_MechanicalAttenuatorBypass" , m_MechanicalAttenuatorBypass );
                info.AddValue ( "RealTimeSAParameters+m_CaptureID" , m_CaptureID );
                info.AddValue ( "RealTimeSAParameters+m_CaptureName" , m_CaptureName );
                info.AddValue ( "RealTimeSAParameters+m_DeepCapture" , m_DeepCapture );
                info.AddValue ( "RealTimeSAParameters+m_ArbitrarySampleRate" , m_ArbitrarySampleRate );
                info.AddValue ( "RealTimeSAParameters+m_RelativeWBBurstTrigger" , m_RelativeWBBurstTrigger );
                info.AddValue ( "RealTimeSAParameters+m_RelativeWBBurstTriggerPeakHoldTime" , m_RelativeWBBurstTriggerPeakHoldTime );
                info.AddValue ( "RealTimeSAParameters+m_YtfLowNoise" , m_YtfLowNoise );
                info.AddValue ( "RealTimeSAParameters+m_AccumulationMode" , m_AccumulationMode );
                info.AddValue ( "RealTimeSAParameters+m_AccumulationCount" , m_AccumulationCount );
                info.AddValue ( "RealTimeSAParameters+m_AccumulationPeriod" , m_AccumulationPeriod );
                info.AddValue ( "RealTimeSAParameters+m_CaptureBitPacking" , m_CaptureBitPacking );
            }
            // A single object-valued entry. Whatever m_DataMarshallingObject holds is stored under
            // this key, and a null reference is stored as null.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams6")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_DataMarshallingObject" , m_DataMarshallingObject );
            }
            // Three keys: m_HardbopControl and the gate glitch mask pair. These are separate from
            // the trigger and frame trigger sync glitch masks stored elsewhere.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams7")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_HardbopControl" , m_HardbopControl );
                info.AddValue ( "RealTimeSAParameters+m_GateGlitchMaskHigh" , m_GateGlitchMaskHigh );
                info.AddValue ( "RealTimeSAParameters+m_GateGlitchMaskLow" , m_GateGlitchMaskLow );
            }
            // Five keys for the RF preselector, starting with m_UseRFPreselector. The
            // m_UsePreSelector entry in the core block is written regardless of this check.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams8")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_UseRFPreselector" , m_UseRFPreselector );
                info.AddValue ( "RealTimeSAParameters+m_RFPresel_BandLock" , m_RFPresel_BandLock );
                info.AddValue ( "RealTimeSAParameters+m_RFPresel_CalPath" , m_RFPresel_CalPath );
                info.AddValue ( "RealTimeSAParameters+m_RFPresel_FilterTuningFrequency" , m_RFPresel_FilterTuningFrequency );
                info.AddValue ( "RealTimeSAParameters+m_RFPresel_DDSFrequency" , m_RFPresel_DDSFrequency );
            }
            // One key, m_MixerSetup, stored as a whole object.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams9")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_MixerSetup" , m_MixerSetup );
            }
            // Three keys for the external switch box, the external receive input switch and the
            // external receive preamp state.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams10")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_UseExternalSwitchBox" , m_UseExternalSwitchBox );
                info.AddValue ( "RealTimeSAParameters+m_ExternalRxInSwitch" , m_ExternalRxInSwitch );
                info.AddValue ( "RealTimeSAParameters+m_ExternalRxPreampOn" , m_ExternalRxPreampOn );
            }
            // Two keys: m_ExtAmpCorIDs and m_ExtendIfFlatness.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams11")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_ExtAmpCorIDs" , m_ExtAmpCorIDs );
                info.AddValue ( "RealTimeSAParameters+m_ExtendIfFlatness" , m_ExtendIfFlatness );
            }
            // This block writes m_SyncRoute alone. The related m_SyncRouteConnectedModules and
            // m_SyncRouteGroup are gated separately under IIQPairsParams16 and IIQPairsParams19,
            // so a stream can carry the route without them.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams12")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_SyncRoute" , m_SyncRoute );
            }
            // Only this group and the IRealTimeSAParams8 group change object state while
            // serializing.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams13")
                 )
            {
                // The FrequencyMaskTriggerSetup property is read, and when it is not null its
                // Algorithm is overwritten with base.Algorithm, so calling GetObjectData modifies
                // that nested object. The null test keeps a missing setup from throwing a
                // NullReferenceException.
                if ( FrequencyMaskTriggerSetup != null)
                    FrequencyMaskTriggerSetup.Algorithm = base.Algorithm;
                // The value stored is the m_FrequencyMaskTriggerSetup field, not the property read
                // above, and it is written whether or not it is null.
                info.AddValue ( "RealTimeSAParameters+m_FrequencyMaskTriggerSetup" , m_FrequencyMaskTriggerSetup );
            }
            // Four keys: the variable preamp gain, the front-end electronic attenuation and the
            // auto front-end gain mode and value.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams14")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_VarPreampGain" , m_VarPreampGain );
                info.AddValue ( "RealTimeSAParameters+m_FeElectAttenuation" , m_FeElectAttenuation );
                info.AddValue ( "RealTimeSAParameters+m_AutoFeGainMode" , m_AutoFeGainMode );
                info.AddValue ( "RealTimeSAParameters+m_AutoFeGain" , m_AutoFeGain );
            }
            // Fourteen keys covering the external preamp level, user port and transceiver
            // settings, LISN type, protective earth and high-pass modes, and front-end path
            // options.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams15")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_ExternalRxPreampLevel" , m_ExternalRxPreampLevel );
                info.AddValue ( "RealTimeSAParameters+m_CustomUserPortEnabled" , m_CustomUserPortEnabled );
                info.AddValue ( "RealTimeSAParameters+m_IOBCustomOutput" , m_IOBCustomOutput );
                info.AddValue ( "RealTimeSAParameters+m_DiagnosticMode" , m_DiagnosticMode );
                info.AddValue ( "RealTimeSAParameters+m_Transceiver1Mode" , m_Transceiver1Mode );
                info.AddValue ( "RealTimeSAParameters+m_Transceiver2Mode" , m_Transceiver2Mode );
                info.AddValue ( "RealTimeSAParameters+m_UserPort1Direction" , m_UserPort1Direction );
                info.AddValue ( "RealTimeSAParameters+m_UserPort2Direction" , m_UserPort2Direction );
                info.AddValue ( "RealTimeSAParameters+m_LISNType" , m_LISNType );
                info.AddValue ( "RealTimeSAParameters+m_UserPortLine" , m_UserPortLine );
                info.AddValue ( "RealTimeSAParameters+m_ProtectiveEarthMode" , m_ProtectiveEarthMode );
                info.AddValue ( "RealTimeSAParameters+m_HighPassFilterMode" , m_HighPassFilterMode );
                info.AddValue ( "RealTimeSAParameters+m_FrontEndSetup" , m_FrontEndSetup );
                info.AddValue ( "RealTimeSAParameters+m_SignalPathOptimization" , m_SignalPathOptimization );
            }
            // Nine keys: triggers 3 and 4 with their polarities, the connected sync route modules,
            // and trigger time qualification. m_ChannelFilterMode is also stored here, apart from
            // the other channel filter keys under IIQPairsParams3.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams16")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_Trigger3Output" , m_Trigger3Output );
                info.AddValue ( "RealTimeSAParameters+m_Trigger3OutputPolarity" , m_Trigger3OutputPolarity );
                info.AddValue ( "RealTimeSAParameters+m_Trigger4Output" , m_Trigger4Output );
                info.AddValue ( "RealTimeSAParameters+m_Trigger4OutputPolarity" , m_Trigger4OutputPolarity );
                info.AddValue ( "RealTimeSAParameters+m_SyncRouteConnectedModules" , m_SyncRouteConnectedModules );
                info.AddValue ( "RealTimeSAParameters+m_TriggerTimeQualificationCriterion" , m_TriggerTimeQualificationCriterion );
                info.AddValue ( "RealTimeSAParameters+m_TriggerTimeQualifyDuration1" , m_TriggerTimeQualifyDuration1 );
                info.AddValue ( "RealTimeSAParameters+m_TriggerTimeQualifyDuration2" , m_TriggerTimeQualifyDuration2 );
                info.AddValue ( "RealTimeSAParameters+m_ChannelFilterMode" , m_ChannelFilterMode );
            }
            // Four keys: m_IFGainOffset and the PXI trigger output index, output and polarity.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams17")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_IFGainOffset" , m_IFGainOffset );
                info.AddValue ( "RealTimeSAParameters+m_PxiTriggerOutputIndex" , m_PxiTriggerOutputIndex );
                info.AddValue ( "RealTimeSAParameters+m_PxiTriggerOutput" , m_PxiTriggerOutput );
                info.AddValue ( "RealTimeSAParameters+m_PxiTriggerOutputPolarity" , m_PxiTriggerOutputPolarity );
            }
            // Fifteen keys, the largest gated group: segmented capture settings plus
            // m_ImageProtect and m_SecondInputAttenuation. Pre-trigger, post-trigger and segment
            // length are each stored both as a time field and as a Points field, so both values of
            // each pair are written.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams18")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_SegmentedCapture" , m_SegmentedCapture );
                info.AddValue ( "RealTimeSAParameters+m_SegmentCount" , m_SegmentCount );
                info.AddValue ( "RealTimeSAParameters+m_SegmentPreTrigger" , m_SegmentPreTrigger );
                info.AddValue ( "RealTimeSAParameters+m_SegmentPreTriggerPoints" , m_SegmentPreTriggerPoints );
                info.AddValue ( "RealTimeSAParameters+m_SegmentPostTrigger" , m_SegmentPostTrigger );
                info.AddValue ( "RealTimeSAParameters+m_SegmentPostTriggerPoints" , m_SegmentPostTriggerPoints );
                info.AddValue ( "RealTimeSAParameters+m_FixedSegmentLength" , m_FixedSegmentLength );
                info.AddValue ( "RealTimeSAParameters+m_FastSegmentRearm" , m_FastSegmentRearm );
                info.AddValue ( "RealTimeSAParameters+m_SegmentTrigger" , m_SegmentTrigger );
                info.AddValue ( "RealTimeSAParameters+m_SegmentTriggerLevel" , m_SegmentTriggerLevel );
                info.AddValue ( "RealTimeSAParameters+m_SegmentTriggerSlope" , m_SegmentTriggerSlope );
                info.AddValue ( "RealTimeSAParameters+m_SegmentLength" , m_SegmentLength );
                info.AddValue ( "RealTimeSAParameters+m_SegmentLengthPoints" , m_SegmentLengthPoints );
                info.AddValue ( "RealTimeSAParameters+m_ImageProtect" , m_ImageProtect );
                info.AddValue ( "RealTimeSAParameters+m_SecondInputAttenuation" , m_SecondInputAttenuation );
            }
            // One key, m_SyncRouteGroup, which completes the sync route values split across three
            // checks.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams19")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_SyncRouteGroup" , m_SyncRouteGroup );
            }
            // This IRealTimeSAParams group sits between IIQPairsParams19 and IIQPairsParams20. The
            // order in which groups are added sets the order of entries in info, but not which
            // keys exist. It writes three keys, with field names and keys kept exactly as written.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams2")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_HistogramLinearMagnitudeMode" , m_HistogramLinearMagnitudeMode );
                info.AddValue ( "RealTimeSAParameters+m_InputImpendance" , m_InputImpendance );
                info.AddValue ( "RealTimeSAParameters+m_DetectorMode" , m_DetectorMode );
            }
            // One key, m_LoDithering.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams20")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_LoDithering" , m_LoDithering );
            }
            // m_ImageShiftType alone. Its companion m_ImageShiftCustom is under the next check, so
            // one can be present without the other.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams21")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_ImageShiftType" , m_ImageShiftType );
            }
            // Two keys: m_ImageShiftCustom and m_SegmentTimeout. m_SegmentTimeout is gated apart
            // from the other segment keys under IIQPairsParams18.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams22")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_ImageShiftCustom" , m_ImageShiftCustom );
                info.AddValue ( "RealTimeSAParameters+m_SegmentTimeout" , m_SegmentTimeout );
            }
            // Four keys, including m_SegmentTriggerHysteresis, which likewise sits apart from
            // m_SegmentTriggerLevel and m_SegmentTriggerSlope.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams23")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_SoftwareFilterSelect" , m_SoftwareFilterSelect );
                info.AddValue ( "RealTimeSAParameters+m_TRPortPathSelect" , m_TRPortPathSelect );
                info.AddValue ( "RealTimeSAParameters+m_DodgeSpurs" , m_DodgeSpurs );
                info.AddValue ( "RealTimeSAParameters+m_SegmentTriggerHysteresis" , m_SegmentTriggerHysteresis );
            }
            // One key for the RF preselector filter selection, gated apart from the five RF
            // preselector keys under IIQPairsParams8.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams24")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_RFPresel_Filter_Selection" , m_RFPresel_Filter_Selection );
            }
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams10")
                 )
            {
            }
            // One key, m_AcquisitionPoints64, added alongside the core m_AcquisitionPoints entry
            // and not replacing it.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams25")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_AcquisitionPoints64" , m_AcquisitionPoints64 );
            }
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams11")
                 )
            {
            }
            // One key, m_UsePortInSharedMemoryMap.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams26")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_UsePortInSharedMemoryMap" , m_UsePortInSharedMemoryMap );
            }
            // One key holding the m_ExternalCombCalibrationCorrections value as it stands.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IIQPairsParams27")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_ExternalCombCalibrationCorrections" , m_ExternalCombCalibrationCorrections );
            }
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams3")
                 )
            {
            }
            // Four keys: the spectrogram and power-versus-time offsets, the power trace detector
            // mode and m_UpdatesPerTrigger.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams4")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_SpectrogramOffset" , m_SpectrogramOffset );
                info.AddValue ( "RealTimeSAParameters+m_PowerTraceDetectorMode" , m_PowerTraceDetectorMode );
                info.AddValue ( "RealTimeSAParameters+m_PowerVsTimeOffset" , m_PowerVsTimeOffset );
                info.AddValue ( "RealTimeSAParameters+m_UpdatesPerTrigger" , m_UpdatesPerTrigger );
            }
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams5")
                 )
            {
            }
            // One key, m_IQStreaming.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams6")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_IQStreaming" , m_IQStreaming );
            }
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams7")
                 )
            {
            }
            // Seven keys: two streaming marks with their levels and slopes, then the auxiliary
            // real-time SA object.
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams8")
                 )
            {
                info.AddValue ( "RealTimeSAParameters+m_StreamingMark1" , m_StreamingMark1 );
                info.AddValue ( "RealTimeSAParameters+m_StreamingMark2" , m_StreamingMark2 );
                info.AddValue ( "RealTimeSAParameters+m_StreamingMarkLevel1" , m_StreamingMarkLevel1 );
                info.AddValue ( "RealTimeSAParameters+m_StreamingMarkLevel2" , m_StreamingMarkLevel2 );
                info.AddValue ( "RealTimeSAParameters+m_StreamingMarkSlope1" , m_StreamingMarkSlope1 );
                info.AddValue ( "RealTimeSAParameters+m_StreamingMarkSlope2" , m_StreamingMarkSlope2 );
                // This follows the same pattern as the frequency mask trigger setup: when the
                // AuxiliaryRealTimeSA property returns an object, that object's Algorithm is set
                // to base.Algorithm before the field is stored.
                if ( AuxiliaryRealTimeSA != null)
                    AuxiliaryRealTimeSA.Algorithm = base.Algorithm;
                // m_AuxiliaryRealTimeSA is stored whole under one key, and a null reference is
                // stored as null.
                info.AddValue ( "RealTimeSAParameters+m_AuxiliaryRealTimeSA" , m_AuxiliaryRealTimeSA );
            }
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams9")
                 )
            {
            }
            if ( m_InterfaceChecker.TypeInterfaceSupported ("IRealTimeSAParams13") )
            {
            }
        }
    }
}
