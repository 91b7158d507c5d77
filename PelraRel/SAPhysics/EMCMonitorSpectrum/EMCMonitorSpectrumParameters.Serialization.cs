/*
 * Writes an EMCMonitorSpectrumParameters instance into a SerializationInfo for ISerializable-based
 * serialization. The base class writes its own entries first. A fixed core set of fields follows,
 * and then further groups of fields are written, one group per interface name, each only when
 * m_InterfaceChecker.TypeInterfaceSupported reports that name as supported. Every key is the field
 * name prefixed by "EMCMonitorSpectrumParameters+", so a reader must look values up by exactly
 * these strings and must expect an optional group's keys to be absent. The only step that changes
 * object state is the frequency-mask group, which copies the base Algorithm into the trigger setup
 * before writing it.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;

using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.EMCTimeDomain;

using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
	public partial class EMCMonitorSpectrumParameters : PhysicsParameters, IEMCMonitorSpectrumParams, IIQPairsParams, IIQPairsParams1, IIQPairsParams2, IIQPairsParams3, IIQPairsParams4, IIQPairsParams5, IIQPairsParams6, IIQPairsParams7, IIQPairsParams8, IIQPairsParams9, IIQPairsParams10, IIQPairsParams11, IIQPairsParams12, IIQPairsParams13, IIQPairsParams14, IIQPairsParams15, IIQPairsParams16, IIQPairsParams17, IIQPairsParams18, IIQPairsParams19, IEMCTimeDomainParams1, IEMCMonitorSpectrumParams1, IEMCTimeDomainParams2, IEMCMonitorSpectrumParams2, IIQPairsParams20, IIQPairsParams21, IIQPairsParams22, IIQPairsParams23, IIQPairsParams24, IIQPairsParams25, IIQPairsParams26, IIQPairsParams27, IEMCTimeDomainParams3, IEMCMonitorSpectrumParams3, IEMCTimeDomainParams4, IEMCMonitorSpectrumParams4, IEMCTimeDomainParams9, IEMCMonitorSpectrumParams10, ISerializable
	{
		/// <summary>
		/// The formatter calls this through ISerializable with an info to fill; the method returns
		/// nothing, and its result is the set of name/value pairs left in info. The context
		/// argument is only forwarded to the base. SerializationInfo is keyed by name, so the order
		/// of AddValue calls does not affect lookup. A second AddValue with a name already present
		/// throws SerializationException, so each key here must be written only once.
		/// </summary>
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Base entries go in first so the inherited state is recorded alongside this class's
			// fields; dropping this call would leave everything the base class holds out of the
			// stored data.
			base.GetObjectData( info, context );

			// The core block is written for every instance with no interface check, so these keys
			// are present in any info this method fills. The class-name prefix with '+' keeps
			// these names apart from keys written by the base call under other names; a clash
			// would make AddValue throw.
			info.AddValue("EMCMonitorSpectrumParameters+m_ADCDirect", m_ADCDirect);
			info.AddValue("EMCMonitorSpectrumParameters+m_ADCDither", m_ADCDither);
			// m_AcquisitionPoints is always written here, while m_AcquisitionPoints64 is added
			// only under IIQPairsParams25 further down, so an info may hold either this one key or
			// both.
			info.AddValue("EMCMonitorSpectrumParameters+m_AcquisitionPoints", m_AcquisitionPoints);
			info.AddValue("EMCMonitorSpectrumParameters+m_AcquisitionTime", m_AcquisitionTime);
			info.AddValue("EMCMonitorSpectrumParameters+m_AutoAttenuator", m_AutoAttenuator);
			info.AddValue("EMCMonitorSpectrumParameters+m_CenterFrequency", m_CenterFrequency);
			info.AddValue("EMCMonitorSpectrumParameters+m_DataFormat", m_DataFormat);
			info.AddValue("EMCMonitorSpectrumParameters+m_DataSourceLocation", m_DataSourceLocation);
			info.AddValue("EMCMonitorSpectrumParameters+m_DataSourceLocationType", m_DataSourceLocationType);
			info.AddValue("EMCMonitorSpectrumParameters+m_DataSourceSimulationType", m_DataSourceSimulationType);
			info.AddValue("EMCMonitorSpectrumParameters+m_DCCoupled", m_DCCoupled);
			info.AddValue("EMCMonitorSpectrumParameters+m_ElecAttBypass", m_ElecAttBypass);
			info.AddValue("EMCMonitorSpectrumParameters+m_ElecAttenuation", m_ElecAttenuation);
			info.AddValue("EMCMonitorSpectrumParameters+m_ExternalAtten", m_ExternalAtten);
			info.AddValue("EMCMonitorSpectrumParameters+m_FilterShape", m_FilterShape);
			info.AddValue("EMCMonitorSpectrumParameters+m_FrameTrigOffsetOnce", m_FrameTrigOffsetOnce);
			info.AddValue("EMCMonitorSpectrumParameters+m_FrameTriggerPeriod", m_FrameTriggerPeriod);
			info.AddValue("EMCMonitorSpectrumParameters+m_FrameTriggerSync", m_FrameTriggerSync);
			info.AddValue("EMCMonitorSpectrumParameters+m_IFBW", m_IFBW);
			info.AddValue("EMCMonitorSpectrumParameters+m_IFMixACPFilter", m_IFMixACPFilter);
			info.AddValue("EMCMonitorSpectrumParameters+m_IFWideMax", m_IFWideMax);
			info.AddValue("EMCMonitorSpectrumParameters+m_IFGain", m_IFGain);
			info.AddValue("EMCMonitorSpectrumParameters+m_IFType", m_IFType);
			info.AddValue("EMCMonitorSpectrumParameters+m_LOMode", m_LOMode);
			info.AddValue("EMCMonitorSpectrumParameters+m_MechAttenuation", m_MechAttenuation);
			info.AddValue("EMCMonitorSpectrumParameters+m_PreFilterBW", m_PreFilterBW);
			info.AddValue("EMCMonitorSpectrumParameters+m_PreFilterEnable", m_PreFilterEnable);
			info.AddValue("EMCMonitorSpectrumParameters+m_PreAmpMode", m_PreAmpMode);
			info.AddValue("EMCMonitorSpectrumParameters+m_PreSelectorOffset", m_PreSelectorOffset);
			info.AddValue("EMCMonitorSpectrumParameters+m_RecycleData", m_RecycleData);
			info.AddValue("EMCMonitorSpectrumParameters+m_RFGain", m_RFGain);
			info.AddValue("EMCMonitorSpectrumParameters+m_SampleTime", m_SampleTime);
			info.AddValue("EMCMonitorSpectrumParameters+m_SignalInput", m_SignalInput);
			info.AddValue("EMCMonitorSpectrumParameters+m_TimeCorrections", m_TimeCorrections);
			// The delay is stored as two separate keys, once plain and once with a Points suffix;
			// both are written as they stand, so which one a reader applies is decided outside
			// this method.
			info.AddValue("EMCMonitorSpectrumParameters+m_TriggerDelay", m_TriggerDelay);
			info.AddValue("EMCMonitorSpectrumParameters+m_TriggerDelayPoints", m_TriggerDelayPoints);
			info.AddValue("EMCMonitorSpectrumParameters+m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh);
			info.AddValue("EMCMonitorSpectrumParameters+m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow);
			info.AddValue("EMCMonitorSpectrumParameters+m_TriggerHoldoff", m_TriggerHoldoff);
			info.AddValue("EMCMonitorSpectrumParameters+m_TriggerLevel", m_TriggerLevel);
			info.AddValue("EMCMonitorSpectrumParameters+m_TriggerSlope", m_TriggerSlope);
			info.AddValue("EMCMonitorSpectrumParameters+m_TriggerSource", m_TriggerSource);
			info.AddValue("EMCMonitorSpectrumParameters+m_TriggerTimeout", m_TriggerTimeout);
			info.AddValue("EMCMonitorSpectrumParameters+m_Trigger1Output", m_Trigger1Output);
			info.AddValue("EMCMonitorSpectrumParameters+m_Trigger1OutputPolarity", m_Trigger1OutputPolarity);
			info.AddValue("EMCMonitorSpectrumParameters+m_Trigger2Output", m_Trigger2Output);
			info.AddValue("EMCMonitorSpectrumParameters+m_Trigger2OutputPolarity", m_Trigger2OutputPolarity);
			info.AddValue("EMCMonitorSpectrumParameters+m_UsePreSelector", m_UsePreSelector);
			info.AddValue("EMCMonitorSpectrumParameters+m_VideoDecimation", m_VideoDecimation);
			info.AddValue("EMCMonitorSpectrumParameters+m_VideoDecimationMode", m_VideoDecimationMode);
			info.AddValue("EMCMonitorSpectrumParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
			info.AddValue("EMCMonitorSpectrumParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
			info.AddValue("EMCMonitorSpectrumParameters+m_IQAccuracyMode", m_IQAccuracyMode);
			// From here on, each group is guarded by an interface name passed as a string to
			// m_InterfaceChecker. Whether a group is written depends only on the checker's answer
			// for that name at run time, not on the interface list in the class declaration. For
			// example, if IIQPairsParams2 is not reported, the twelve gate keys from
			// m_HWAccListIQConfig to m_GateType are simply left out.
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCMonitorSpectrumParams1") == true )
			{
			}
			// Twelve keys, from m_FFTSize through m_NoiseCorrectionOn, are written together. An
			// info from an instance whose checker does not report IEMCTimeDomainParams1 has none
			// of them, and reading any of them with SerializationInfo.GetValue would then throw
			// SerializationException.
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCTimeDomainParams1") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_FFTSize", m_FFTSize);
				info.AddValue("EMCMonitorSpectrumParameters+m_RBW", m_RBW);
				info.AddValue("EMCMonitorSpectrumParameters+m_PercentOverlap", m_PercentOverlap);
				info.AddValue("EMCMonitorSpectrumParameters+m_NumberOfBinsPerRBW", m_NumberOfBinsPerRBW);
				info.AddValue("EMCMonitorSpectrumParameters+m_DetectorMode1", m_DetectorMode1);
				info.AddValue("EMCMonitorSpectrumParameters+m_DetectorMode2", m_DetectorMode2);
				info.AddValue("EMCMonitorSpectrumParameters+m_DetectorMode3", m_DetectorMode3);
				info.AddValue("EMCMonitorSpectrumParameters+m_DetectorMode4", m_DetectorMode4);
				// All four detector-mode slots above are written regardless of the value of
				// m_NumDetectors, so unused slots are stored with whatever values they hold.
				info.AddValue("EMCMonitorSpectrumParameters+m_NumDetectors", m_NumDetectors);
				info.AddValue("EMCMonitorSpectrumParameters+m_DwellTime", m_DwellTime);
				info.AddValue("EMCMonitorSpectrumParameters+m_AvailableIFBW", m_AvailableIFBW);
				info.AddValue("EMCMonitorSpectrumParameters+m_NoiseCorrectionOn", m_NoiseCorrectionOn);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams1") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_FrameTrigSyncGlitchMaskHigh", m_FrameTrigSyncGlitchMaskHigh);
				info.AddValue("EMCMonitorSpectrumParameters+m_FrameTrigSyncGlitchMaskLow", m_FrameTrigSyncGlitchMaskLow);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams2") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_HWAccListIQConfig", m_HWAccListIQConfig);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateHoldOffMode", m_GateHoldOffMode);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateHoldOff", m_GateHoldOff);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateRecoveryMode", m_GateRecoveryMode);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateRecovery", m_GateRecovery);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateDelay", m_GateDelay);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateDuration", m_GateDuration);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateLevel", m_GateLevel);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateMethod", m_GateMethod);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateSlope", m_GateSlope);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateSource", m_GateSource);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateType", m_GateType);
			}
			// The tap count and the tap values are separate keys and are written independently as
			// they stand; nothing here ties one to the other.
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams3") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_ChannelFilterAlpha", m_ChannelFilterAlpha);
				info.AddValue("EMCMonitorSpectrumParameters+m_ChannelFilterBandwidth", m_ChannelFilterBandwidth);
				info.AddValue("EMCMonitorSpectrumParameters+m_ChannelFilterDelay", m_ChannelFilterDelay);
				info.AddValue("EMCMonitorSpectrumParameters+m_ChannelFilterTapCount", m_ChannelFilterTapCount);
				info.AddValue("EMCMonitorSpectrumParameters+m_ChannelFilterShape", m_ChannelFilterShape);
				info.AddValue("EMCMonitorSpectrumParameters+m_ChannelFilterTaps", m_ChannelFilterTaps);
				info.AddValue("EMCMonitorSpectrumParameters+m_ForceFrameTrigSync", m_ForceFrameTrigSync);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams4") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_ResourceHandle", m_ResourceHandle);
				info.AddValue("EMCMonitorSpectrumParameters+m_AuxIFOutType", m_AuxIFOutType);
				info.AddValue("EMCMonitorSpectrumParameters+m_ArbIFOutFreq", m_ArbIFOutFreq);
				info.AddValue("EMCMonitorSpectrumParameters+m_SetupOnly", m_SetupOnly);
				info.AddValue("EMCMonitorSpectrumParameters+m_EnableAuxTriggerDelay", m_EnableAuxTriggerDelay);
			}
			// Fourteen keys covering capture identity, deep capture, accumulation and bit packing
			// are written together, and none of them is written unless IIQPairsParams5 is
			// reported.
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams5") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType);
				info.AddValue( "EMCMonitorSpectrumParameters+m_LowBandSwitchBypass", m_LowBandSwitchBypass );
				info.AddValue( "EMCMonitorSpectrumParameters+m_MechanicalAttenuatorBypass", m_MechanicalAttenuatorBypass );
				info.AddValue( "EMCMonitorSpectrumParameters+m_CaptureID", m_CaptureID );
				info.AddValue( "EMCMonitorSpectrumParameters+m_CaptureName", m_CaptureName );
				info.AddValue( "EMCMonitorSpectrumParameters+m_DeepCapture", m_DeepCapture );
				info.AddValue( "EMCMonitorSpectrumParameters+m_ArbitrarySampleRate", m_ArbitrarySampleRate );
				info.AddValue( "EMCMonitorSpectrumParameters+m_RelativeWBBurstTrigger", m_RelativeWBBurstTrigger );
				info.AddValue( "EMCMonitorSpectrumParameters+m_RelativeWBBurstTriggerPeakHoldTime", m_RelativeWBBurstTriggerPeakHoldTime );
				info.AddValue( "EMCMonitorSpectrumParameters+m_YtfLowNoise", m_YtfLowNoise );
				info.AddValue("EMCMonitorSpectrumParameters+m_AccumulationMode", m_AccumulationMode);
				info.AddValue("EMCMonitorSpectrumParameters+m_AccumulationCount", m_AccumulationCount);
				info.AddValue("EMCMonitorSpectrumParameters+m_AccumulationPeriod", m_AccumulationPeriod);
				info.AddValue("EMCMonitorSpectrumParameters+m_CaptureBitPacking", m_CaptureBitPacking);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams6") == true )
			{
				// The marshalling object is handed to AddValue as an object, so when a formatter
				// later writes info it must also be able to serialize that value's runtime type; a
				// null value is recorded as null.
				info.AddValue("EMCMonitorSpectrumParameters+m_DataMarshallingObject",m_DataMarshallingObject);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams7") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_HardbopControl", m_HardbopControl);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateGlitchMaskHigh", m_GateGlitchMaskHigh);
				info.AddValue("EMCMonitorSpectrumParameters+m_GateGlitchMaskLow", m_GateGlitchMaskLow);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams8") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_UseRFPreselector", m_UseRFPreselector);
				info.AddValue("EMCMonitorSpectrumParameters+m_RFPresel_BandLock", m_RFPresel_BandLock);
				info.AddValue("EMCMonitorSpectrumParameters+m_RFPresel_CalPath", m_RFPresel_CalPath);
				info.AddValue("EMCMonitorSpectrumParameters+m_RFPresel_FilterTuningFrequency", m_RFPresel_FilterTuningFrequency);
				info.AddValue("EMCMonitorSpectrumParameters+m_RFPresel_DDSFrequency", m_RFPresel_DDSFrequency);

			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams9") == true )
			{
				// Like the other object-valued entries, the mixer setup is held by reference in
				// info and is written by the formatter as part of the same object graph.
				info.AddValue("EMCMonitorSpectrumParameters+m_MixerSetup", m_MixerSetup);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams10") == true )
			{
				info.AddValue( "EMCMonitorSpectrumParameters+m_UseExternalSwitchBox", m_UseExternalSwitchBox );
				info.AddValue( "EMCMonitorSpectrumParameters+m_ExternalRxInSwitch", m_ExternalRxInSwitch );
				info.AddValue( "EMCMonitorSpectrumParameters+m_ExternalRxPreampOn", m_ExternalRxPreampOn );
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams11") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_ExtAmpCorIDs", m_ExtAmpCorIDs );
				info.AddValue("EMCMonitorSpectrumParameters+m_ExtendIfFlatness", m_ExtendIfFlatness );
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams12") == true )
			{
				// m_SyncRoute, m_SyncRouteConnectedModules and m_SyncRouteGroup are guarded by
				// three different interface names (12, 16 and 19), so an info can hold the route
				// without its connected modules or its group.
				info.AddValue("EMCMonitorSpectrumParameters+m_SyncRoute", m_SyncRoute);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams13") == true )
			{
				// The null test reads the FrequencyMaskTriggerSetup property, while the value
				// stored below is the m_FrequencyMaskTriggerSetup field. The AddValue call is
				// outside the if, so the entry is written even when the property is null, and the
				// stored value may then be null.
				if( FrequencyMaskTriggerSetup != null )
				{
					// Copies the base Algorithm into the trigger setup just before it is stored,
					// so the saved setup carries the same Algorithm as the base. This changes the
					// live object, so serializing has a side effect for this group.
					FrequencyMaskTriggerSetup.Algorithm = base.Algorithm;
				}
				info.AddValue("EMCMonitorSpectrumParameters+m_FrequencyMaskTriggerSetup", m_FrequencyMaskTriggerSetup);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams14") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_VarPreampGain",m_VarPreampGain);
				info.AddValue("EMCMonitorSpectrumParameters+m_FeElectAttenuation",m_FeElectAttenuation);
				info.AddValue("EMCMonitorSpectrumParameters+m_AutoFeGainMode",m_AutoFeGainMode);
				info.AddValue("EMCMonitorSpectrumParameters+m_AutoFeGain",m_AutoFeGain);
			}
			// Another fourteen-key group, covering external preamp level, user ports,
			// transceivers, LISN and front-end setup; all of them depend on IIQPairsParams15
			// alone.
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams15") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_ExternalRxPreampLevel",m_ExternalRxPreampLevel);
				info.AddValue("EMCMonitorSpectrumParameters+m_CustomUserPortEnabled",m_CustomUserPortEnabled);
				info.AddValue("EMCMonitorSpectrumParameters+m_IOBCustomOutput",m_IOBCustomOutput);
				info.AddValue("EMCMonitorSpectrumParameters+m_DiagnosticMode",m_DiagnosticMode);
				info.AddValue("EMCMonitorSpectrumParameters+m_Transceiver1Mode",m_Transceiver1Mode);
				info.AddValue("EMCMonitorSpectrumParameters+m_Transceiver2Mode", m_Transceiver2Mode);
				info.AddValue("EMCMonitorSpectrumParameters+m_UserPort1Direction",m_UserPort1Direction);
				info.AddValue("EMCMonitorSpectrumParameters+m_UserPort2Direction",m_UserPort2Direction);
				info.AddValue("EMCMonitorSpectrumParameters+m_LISNType",m_LISNType);
				info.AddValue("EMCMonitorSpectrumParameters+m_UserPortLine",m_UserPortLine);
				info.AddValue("EMCMonitorSpectrumParameters+m_ProtectiveEarthMode",m_ProtectiveEarthMode);
				info.AddValue("EMCMonitorSpectrumParameters+m_HighPassFilterMode",m_HighPassFilterMode);
				info.AddValue("EMCMonitorSpectrumParameters+m_FrontEndSetup",m_FrontEndSetup);
				info.AddValue("EMCMonitorSpectrumParameters+m_SignalPathOptimization",m_SignalPathOptimization);
			}
			// m_ChannelFilterMode belongs to this group rather than to the IIQPairsParams3
			// channel-filter group, so the filter mode can be missing while the other
			// channel-filter keys are present.
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams16") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_Trigger3Output",m_Trigger3Output);
				info.AddValue("EMCMonitorSpectrumParameters+m_Trigger3OutputPolarity",m_Trigger3OutputPolarity);
				info.AddValue("EMCMonitorSpectrumParameters+m_Trigger4Output",m_Trigger4Output);
				info.AddValue("EMCMonitorSpectrumParameters+m_Trigger4OutputPolarity",m_Trigger4OutputPolarity);
				info.AddValue("EMCMonitorSpectrumParameters+m_SyncRouteConnectedModules",m_SyncRouteConnectedModules);
				info.AddValue("EMCMonitorSpectrumParameters+m_TriggerTimeQualificationCriterion",m_TriggerTimeQualificationCriterion);
				info.AddValue("EMCMonitorSpectrumParameters+m_TriggerTimeQualifyDuration1",m_TriggerTimeQualifyDuration1);
				info.AddValue("EMCMonitorSpectrumParameters+m_TriggerTimeQualifyDuration2",m_TriggerTimeQualifyDuration2);
				info.AddValue("EMCMonitorSpectrumParameters+m_ChannelFilterMode",m_ChannelFilterMode);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams17") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_IFGainOffset",m_IFGainOffset);
				info.AddValue("EMCMonitorSpectrumParameters+m_PxiTriggerOutputIndex",m_PxiTriggerOutputIndex);
				info.AddValue("EMCMonitorSpectrumParameters+m_PxiTriggerOutput",m_PxiTriggerOutput);
				info.AddValue("EMCMonitorSpectrumParameters+m_PxiTriggerOutputPolarity",m_PxiTriggerOutputPolarity);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams18") == true )
			{
				// This is the largest optional group, with fifteen keys written together.
				// Pre-trigger, post-trigger and segment length each appear twice, once plain and
				// once with a Points suffix.
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentedCapture",m_SegmentedCapture);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentCount",m_SegmentCount);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentPreTrigger",m_SegmentPreTrigger);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentPreTriggerPoints",m_SegmentPreTriggerPoints);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentPostTrigger",m_SegmentPostTrigger);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentPostTriggerPoints",m_SegmentPostTriggerPoints);
				info.AddValue("EMCMonitorSpectrumParameters+m_FixedSegmentLength",m_FixedSegmentLength);
				info.AddValue("EMCMonitorSpectrumParameters+m_FastSegmentRearm",m_FastSegmentRearm);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentTrigger",m_SegmentTrigger);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentTriggerLevel",m_SegmentTriggerLevel);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentTriggerSlope",m_SegmentTriggerSlope);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentLength",m_SegmentLength);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentLengthPoints",m_SegmentLengthPoints);
				info.AddValue("EMCMonitorSpectrumParameters+m_ImageProtect",m_ImageProtect);
				info.AddValue("EMCMonitorSpectrumParameters+m_SecondInputAttenuation",m_SecondInputAttenuation);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams19") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_SyncRouteGroup",m_SyncRouteGroup);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCTimeDomainParams2") == true )
			{
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCMonitorSpectrumParams2") == true )
			{
			}
			// Groups 20 to 27 each add one to four keys. They are separate checks, so any subset
			// of them can appear in a given info.
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams20") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_LoDithering",m_LoDithering);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams21") == true )
			{
				info.AddValue( "EMCMonitorSpectrumParameters+m_ImageShiftType", m_ImageShiftType );
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams22") == true )
			{
				info.AddValue( "EMCMonitorSpectrumParameters+m_ImageShiftCustom", m_ImageShiftCustom );
				info.AddValue( "EMCMonitorSpectrumParameters+m_SegmentTimeout", m_SegmentTimeout );
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams23") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_SoftwareFilterSelect", m_SoftwareFilterSelect );
				info.AddValue("EMCMonitorSpectrumParameters+m_TRPortPathSelect", m_TRPortPathSelect);
				info.AddValue("EMCMonitorSpectrumParameters+m_DodgeSpurs", m_DodgeSpurs);
				info.AddValue("EMCMonitorSpectrumParameters+m_SegmentTriggerHysteresis", m_SegmentTriggerHysteresis);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams24") == true )
			{
				info.AddValue( "EMCMonitorSpectrumParameters+m_RFPresel_Filter_Selection", m_RFPresel_Filter_Selection );
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams25") == true )
			{
				// Because m_AcquisitionPoints64 sits in its own group, an info written when
				// IIQPairsParams25 is not reported carries only the core m_AcquisitionPoints
				// value.
				info.AddValue("EMCMonitorSpectrumParameters+m_AcquisitionPoints64", m_AcquisitionPoints64);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams26") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_UsePortInSharedMemoryMap", m_UsePortInSharedMemoryMap);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams27") == true )
			{
				info.AddValue("EMCMonitorSpectrumParameters+m_ExternalCombCalibrationCorrections", m_ExternalCombCalibrationCorrections);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCTimeDomainParams3") == true )
			{
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCMonitorSpectrumParams3") == true )
			{
				// Both meter-bin keys are written as a pair; m_MeterBinIndex is stored whatever
				// m_UseMeterBinIndex holds.
				info.AddValue("EMCMonitorSpectrumParameters+m_UseMeterBinIndex", m_UseMeterBinIndex);
				info.AddValue("EMCMonitorSpectrumParameters+m_MeterBinIndex", m_MeterBinIndex);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCTimeDomainParams4") == true )
			{
				// m_NumIterations is the only key written under IEMCTimeDomainParams4.
				info.AddValue("EMCMonitorSpectrumParameters+m_NumIterations", m_NumIterations);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCMonitorSpectrumParams4") == true )
			{
				// m_DemodEnabled and m_MeterMeasCount are written together, and only when
				// IEMCMonitorSpectrumParams4 is reported.
				info.AddValue("EMCMonitorSpectrumParameters+m_DemodEnabled", m_DemodEnabled);
				info.AddValue("EMCMonitorSpectrumParameters+m_MeterMeasCount", m_MeterMeasCount);
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCTimeDomainParams9") == true )
			{
			}
			if( m_InterfaceChecker.TypeInterfaceSupported("IEMCMonitorSpectrumParams10") == true )
			{
			}
		}
	}
}
