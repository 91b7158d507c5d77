/*
 * Writes the state of an IQPairsStream parameter set into a SerializationInfo for .NET runtime
 * serialization. GetObjectData first lets the PhysicsParameters base add its own entries. It then
 * adds one fixed group of fields every time, followed by further groups that are each gated by
 * m_InterfaceChecker.TypeInterfaceSupported, called with an interface name as a string. Every key
 * is "IQPairsStreamParameters+" followed by the field name. Code that reads these entries back
 * must use the identical strings, because SerializationInfo finds entries by name, not by
 * position.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace PelraRel.SAPhysics.IQPairsStream
{
	#region Class: IQPairsStreamParameters

	#region IQPairsStreamParameters
	/// <summary>
	/// This class implements the physics parameters for the IQPairsStream algorithm.
	/// </summary>
    public partial class IQPairsStreamParameters : PhysicsParameters, IIQPairsStreamParams13,
		IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22,
		IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16,
		IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10,
		IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4,
		IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
		IIQPairsStreamParams12, IIQPairsStreamParams11, IIQPairsStreamParams10, IIQPairsStreamParams9,
		IIQPairsStreamParams8, IIQPairsStreamParams7, IIQPairsStreamParams6, IIQPairsStreamParams5,
		IIQPairsStreamParams4, IIQPairsStreamParams3, IIQPairsStreamParams2, IIQPairsStreamParams,
		IIQPairsStreamParams1, ISerializable
	{
		#region GetObjectData
		/// <summary>
		/// Implements ISerializable, so a runtime formatter calls this to collect the object's
		/// state. The context argument is only passed on to the base call. The result is the set of
		/// named entries left in info: the base entries, the fixed group, and each gated group
		/// whose interface name the checker accepts. Two instances with different checker answers
		/// therefore produce entries with different key sets.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Runs before any entry here is added, and both calls write into the same info.
			// SerializationInfo.AddValue throws when a name is already present. A key added below
			// must therefore not repeat one the base writes, or serialization fails at that line.
			base.GetObjectData(info, context);

			// This group of AddValue calls runs without any interface check, so these keys are
			// present in every serialized instance. A field moved into a gated block would be
			// missing whenever that check is false.
			info.AddValue("IQPairsStreamParameters+m_ADCDirect", @m_ADCDirect);
			// The "@m_" and "this.m_" spellings in these lines name the same kind of member. The @
			// prefix is only C#'s verbatim-identifier marker and has no effect on the value or key
			// written.
			info.AddValue("IQPairsStreamParameters+m_ADCDither", this.m_ADCDither);
			// m_AcquisitionPoints is always written here. A separate m_AcquisitionPoints64 entry
			// is added further down only when IIQPairsParams25 is supported, so a reader can find
			// both keys in the same info.
			info.AddValue("IQPairsStreamParameters+m_AcquisitionPoints", @m_AcquisitionPoints);
			info.AddValue("IQPairsStreamParameters+m_AcquisitionTime", @m_AcquisitionTime);
			info.AddValue("IQPairsStreamParameters+m_AutoAttenuator", @m_AutoAttenuator);
			info.AddValue("IQPairsStreamParameters+m_CenterFrequency", @m_CenterFrequency);
			info.AddValue("IQPairsStreamParameters+m_DataFormat", this.m_DataFormat);
			info.AddValue("IQPairsStreamParameters+m_DataSourceLocation", this.m_DataSourceLocation);
			info.AddValue("IQPairsStreamParameters+m_DataSourceLocationType", this.m_DataSourceLocationType);
			info.AddValue("IQPairsStreamParameters+m_DataSourceSimulationType", this.m_DataSourceSimulationType);
			info.AddValue("IQPairsStreamParameters+m_DCCoupled", @m_DCCoupled);
			info.AddValue("IQPairsStreamParameters+m_ElecAttBypass", @m_ElecAttBypass);
			info.AddValue("IQPairsStreamParameters+m_ElecAttenuation", @m_ElecAttenuation);
			info.AddValue("IQPairsStreamParameters+m_ExternalAtten", @m_ExternalAtten);
			info.AddValue("IQPairsStreamParameters+m_FilterShape", this.m_FilterShape);
			info.AddValue("IQPairsStreamParameters+m_FrameTrigOffsetOnce", @m_FrameTrigOffsetOnce);
			info.AddValue("IQPairsStreamParameters+m_FrameTriggerPeriod", @m_FrameTriggerPeriod);
			info.AddValue("IQPairsStreamParameters+m_FrameTriggerSync", this.m_FrameTriggerSync);
			info.AddValue("IQPairsStreamParameters+m_IFBW", @m_IFBW);
			info.AddValue("IQPairsStreamParameters+m_IFMixACPFilter", @m_IFMixACPFilter);
			info.AddValue("IQPairsStreamParameters+m_IFWideMax", @m_IFWideMax);
			info.AddValue("IQPairsStreamParameters+m_IFGain", @m_IFGain);
			info.AddValue("IQPairsStreamParameters+m_IFType", this.m_IFType);
			info.AddValue("IQPairsStreamParameters+m_LOMode", this.m_LOMode);
			info.AddValue("IQPairsStreamParameters+m_MechAttenuation", @m_MechAttenuation);
			info.AddValue("IQPairsStreamParameters+m_PreFilterBW", @m_PreFilterBW);
			info.AddValue("IQPairsStreamParameters+m_PreFilterEnable", this.m_PreFilterEnable);
			info.AddValue("IQPairsStreamParameters+m_PreAmpMode", this.m_PreAmpMode);
			info.AddValue("IQPairsStreamParameters+m_PreSelectorOffset", this.m_PreSelectorOffset);
			info.AddValue("IQPairsStreamParameters+m_RecycleData", this.m_RecycleData);
			info.AddValue("IQPairsStreamParameters+m_RFGain", @m_RFGain);
			info.AddValue("IQPairsStreamParameters+m_SampleTime", @m_SampleTime);
			info.AddValue("IQPairsStreamParameters+m_SignalInput", this.m_SignalInput);
			info.AddValue("IQPairsStreamParameters+m_TimeCorrections", this.m_TimeCorrections);
			info.AddValue("IQPairsStreamParameters+m_TriggerDelay", @m_TriggerDelay);
			info.AddValue("IQPairsStreamParameters+m_TriggerDelayPoints", @m_TriggerDelayPoints);
			info.AddValue("IQPairsStreamParameters+m_TriggerGlitchMaskHigh", @m_TriggerGlitchMaskHigh);
			info.AddValue("IQPairsStreamParameters+m_TriggerGlitchMaskLow", @m_TriggerGlitchMaskLow);
			info.AddValue("IQPairsStreamParameters+m_TriggerHoldoff", @m_TriggerHoldoff);
			info.AddValue("IQPairsStreamParameters+m_TriggerLevel", @m_TriggerLevel);
			info.AddValue("IQPairsStreamParameters+m_TriggerSlope", this.m_TriggerSlope);
			info.AddValue("IQPairsStreamParameters+m_TriggerSource", this.m_TriggerSource);
			info.AddValue("IQPairsStreamParameters+m_TriggerTimeout", @m_TriggerTimeout);
			info.AddValue("IQPairsStreamParameters+m_Trigger1Output", this.m_Trigger1Output);
			info.AddValue("IQPairsStreamParameters+m_Trigger1OutputPolarity", this.m_Trigger1OutputPolarity);
			info.AddValue("IQPairsStreamParameters+m_Trigger2Output", this.m_Trigger2Output);
			info.AddValue("IQPairsStreamParameters+m_Trigger2OutputPolarity", this.m_Trigger2OutputPolarity);
			info.AddValue("IQPairsStreamParameters+m_UsePreSelector", @m_UsePreSelector);
			info.AddValue("IQPairsStreamParameters+m_VideoDecimation", @m_VideoDecimation);
			info.AddValue("IQPairsStreamParameters+m_VideoDecimationMode", this.m_VideoDecimationMode);
			info.AddValue("IQPairsStreamParameters+m_FrequencyReferenceSource", this.m_FrequencyReferenceSource);
			info.AddValue("IQPairsStreamParameters+m_ExternalReferenceFrequency", @m_ExternalReferenceFrequency);
			// Last entry of the fixed group; from here on, each group is added only when its
			// interface name is reported as supported.
			info.AddValue("IQPairsStreamParameters+m_IQAccuracyMode", @m_IQAccuracyMode);

			// The interface name is a plain string, so it must be spelled exactly as the checker
			// knows it. If the check is false, the whole block is skipped and its keys are absent
			// from info. SerializationInfo.GetValue throws on a missing name, so readers have to
			// check for these keys before reading them.
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams1"))
			{
				// Streaming-specific entries, gated by a stream interface name rather than an
				// IQPairs one.
				info.AddValue("IQPairsStreamParameters+m_StreamingPort", this.m_StreamingPort);
				info.AddValue("IQPairsStreamParameters+m_UpdateRate", @m_UpdateRate);
				info.AddValue("IQPairsStreamParameters+m_OverloadStatusPollingRate", @m_OverloadStatusPollingRate);
				info.AddValue("IQPairsStreamParameters+m_StreamLength", @m_StreamLength);
			}
			// From here on, most groups follow the IIQPairsParams numbering. Each block is
			// independent, so one interface being unsupported does not stop later blocks from
			// being written.
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams1"))
			{
				info.AddValue("IQPairsStreamParameters+m_FrameTrigSyncGlitchMaskHigh", @m_FrameTrigSyncGlitchMaskHigh);
				info.AddValue("IQPairsStreamParameters+m_FrameTrigSyncGlitchMaskLow", @m_FrameTrigSyncGlitchMaskLow);
			}
			// Twelve gating-related fields plus m_HWAccListIQConfig are written together, so they
			// are either all present or all absent.
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams2"))
			{
				info.AddValue("IQPairsStreamParameters+m_HWAccListIQConfig", this.m_HWAccListIQConfig);
				info.AddValue("IQPairsStreamParameters+m_GateHoldOffMode", this.m_GateHoldOffMode);
				info.AddValue("IQPairsStreamParameters+m_GateHoldOff", @m_GateHoldOff);
				info.AddValue("IQPairsStreamParameters+m_GateRecoveryMode", this.m_GateRecoveryMode);
				info.AddValue("IQPairsStreamParameters+m_GateRecovery", @m_GateRecovery);
				info.AddValue("IQPairsStreamParameters+m_GateDelay", @m_GateDelay);
				info.AddValue("IQPairsStreamParameters+m_GateDuration", @m_GateDuration);
				info.AddValue("IQPairsStreamParameters+m_GateLevel", @m_GateLevel);
				info.AddValue("IQPairsStreamParameters+m_GateMethod", this.m_GateMethod);
				info.AddValue("IQPairsStreamParameters+m_GateSlope", this.m_GateSlope);
				info.AddValue("IQPairsStreamParameters+m_GateSource", this.m_GateSource);
				info.AddValue("IQPairsStreamParameters+m_GateType", this.m_GateType);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams3"))
			{
				info.AddValue("IQPairsStreamParameters+m_ChannelFilterAlpha", @m_ChannelFilterAlpha);
				info.AddValue("IQPairsStreamParameters+m_ChannelFilterBandwidth", @m_ChannelFilterBandwidth);
				info.AddValue("IQPairsStreamParameters+m_ChannelFilterDelay", @m_ChannelFilterDelay);
				info.AddValue("IQPairsStreamParameters+m_ChannelFilterTapCount", @m_ChannelFilterTapCount);
				info.AddValue("IQPairsStreamParameters+m_ChannelFilterShape", this.m_ChannelFilterShape);
				// Values such as m_ChannelFilterTaps go in through AddValue's object overload. The
				// formatter then serializes their whole object graph, so their runtime type must
				// be serializable by that formatter or serialization fails when this info is
				// processed.
				info.AddValue("IQPairsStreamParameters+m_ChannelFilterTaps", this.m_ChannelFilterTaps);
				info.AddValue("IQPairsStreamParameters+m_ForceFrameTrigSync", @m_ForceFrameTrigSync);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams4"))
			{
				info.AddValue("IQPairsStreamParameters+m_ResourceHandle", this.m_ResourceHandle);
				info.AddValue("IQPairsStreamParameters+m_AuxIFOutType", this.m_AuxIFOutType);
				info.AddValue("IQPairsStreamParameters+m_ArbIFOutFreq", @m_ArbIFOutFreq);
				info.AddValue("IQPairsStreamParameters+m_SetupOnly", @m_SetupOnly);
				info.AddValue("IQPairsStreamParameters+m_EnableAuxTriggerDelay", @m_EnableAuxTriggerDelay);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams5"))
			{
				info.AddValue("IQPairsStreamParameters+m_ExternalReferenceLockBWType", this.m_ExternalReferenceLockBWType);
				info.AddValue("IQPairsStreamParameters+m_LowBandSwitchBypass", @m_LowBandSwitchBypass);
				info.AddValue("IQPairsStreamParameters+m_MechanicalAttenuatorBypass", @m_MechanicalAttenuatorBypass);
				info.AddValue("IQPairsStreamParameters+m_CaptureID", this.m_CaptureID);
				info.AddValue("IQPairsStreamParameters+m_CaptureName", this.m_CaptureName);
				info.AddValue("IQPairsStreamParameters+m_DeepCapture", @m_DeepCapture);
				info.AddValue("IQPairsStreamParameters+m_ArbitrarySampleRate", @m_ArbitrarySampleRate);
				info.AddValue("IQPairsStreamParameters+m_RelativeWBBurstTrigger", @m_RelativeWBBurstTrigger);
				info.AddValue("IQPairsStreamParameters+m_RelativeWBBurstTriggerPeakHoldTime", @m_RelativeWBBurstTriggerPeakHoldTime);
				info.AddValue("IQPairsStreamParameters+m_YtfLowNoise", @m_YtfLowNoise);
				info.AddValue("IQPairsStreamParameters+m_AccumulationMode", this.m_AccumulationMode);
				info.AddValue("IQPairsStreamParameters+m_AccumulationCount", @m_AccumulationCount);
				info.AddValue("IQPairsStreamParameters+m_AccumulationPeriod", @m_AccumulationPeriod);
				info.AddValue("IQPairsStreamParameters+m_CaptureBitPacking", this.m_CaptureBitPacking);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams6"))
			{
				// A single object-valued entry; the same serializability requirement holds for
				// everything reachable from it.
				info.AddValue("IQPairsStreamParameters+m_DataMarshallingObject", this.m_DataMarshallingObject);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams7"))
			{
				info.AddValue("IQPairsStreamParameters+m_HardbopControl", this.m_HardbopControl);
				info.AddValue("IQPairsStreamParameters+m_GateGlitchMaskHigh", @m_GateGlitchMaskHigh);
				info.AddValue("IQPairsStreamParameters+m_GateGlitchMaskLow", @m_GateGlitchMaskLow);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams8"))
			{
				info.AddValue("IQPairsStreamParameters+m_UseRFPreselector", @m_UseRFPreselector);
				info.AddValue("IQPairsStreamParameters+m_RFPresel_BandLock", this.m_RFPresel_BandLock);
				info.AddValue("IQPairsStreamParameters+m_RFPresel_CalPath", this.m_RFPresel_CalPath);
				info.AddValue("IQPairsStreamParameters+m_RFPresel_FilterTuningFrequency", @m_RFPresel_FilterTuningFrequency);
				info.AddValue("IQPairsStreamParameters+m_RFPresel_DDSFrequency", @m_RFPresel_DDSFrequency);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams9"))
			{
				info.AddValue("IQPairsStreamParameters+m_MixerSetup", this.m_MixerSetup);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams10"))
			{
				info.AddValue("IQPairsStreamParameters+m_UseExternalSwitchBox", @m_UseExternalSwitchBox);
				info.AddValue("IQPairsStreamParameters+m_ExternalRxInSwitch", this.m_ExternalRxInSwitch);
				info.AddValue("IQPairsStreamParameters+m_ExternalRxPreampOn", @m_ExternalRxPreampOn);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams11"))
			{
				info.AddValue("IQPairsStreamParameters+m_ExtAmpCorIDs", this.m_ExtAmpCorIDs);
				info.AddValue("IQPairsStreamParameters+m_ExtendIfFlatness", @m_ExtendIfFlatness);
			}
			// The checks do not run in numeric interface order; stream and IQPairs names are
			// interleaved. Entry order in SerializationInfo has no effect on lookup by name, so a
			// new group can be placed anywhere as long as its keys are new.
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams12"))
			{
				info.AddValue("IQPairsStreamParameters+m_SyncRoute", this.m_SyncRoute);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams13"))
			{
				// The null test guards only the property assignment on the next line. When it is
				// null, the assignment is skipped, but the field is still written below.
				if (this.FrequencyMaskTriggerSetup != null)
				{
					// Copies the base Algorithm onto the setup object before it is serialized.
					// This changes live state as a side effect of GetObjectData, not just the
					// serialized copy.
					this.FrequencyMaskTriggerSetup.Algorithm = base.Algorithm;
				}
				// AddValue accepts a null value, so this key is present whenever IIQPairsParams13
				// is supported, even if m_FrequencyMaskTriggerSetup is null.
				info.AddValue("IQPairsStreamParameters+m_FrequencyMaskTriggerSetup", this.m_FrequencyMaskTriggerSetup);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams14"))
			{
				info.AddValue("IQPairsStreamParameters+m_VarPreampGain", @m_VarPreampGain);
				info.AddValue("IQPairsStreamParameters+m_FeElectAttenuation", @m_FeElectAttenuation);
				info.AddValue("IQPairsStreamParameters+m_AutoFeGainMode", this.m_AutoFeGainMode);
				info.AddValue("IQPairsStreamParameters+m_AutoFeGain", @m_AutoFeGain);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams15"))
			{
				info.AddValue("IQPairsStreamParameters+m_ExternalRxPreampLevel", this.m_ExternalRxPreampLevel);
				info.AddValue("IQPairsStreamParameters+m_CustomUserPortEnabled", @m_CustomUserPortEnabled);
				info.AddValue("IQPairsStreamParameters+m_IOBCustomOutput", @m_IOBCustomOutput);
				info.AddValue("IQPairsStreamParameters+m_DiagnosticMode", @m_DiagnosticMode);
				info.AddValue("IQPairsStreamParameters+m_Transceiver1Mode", this.m_Transceiver1Mode);
				info.AddValue("IQPairsStreamParameters+m_Transceiver2Mode", this.m_Transceiver2Mode);
				info.AddValue("IQPairsStreamParameters+m_UserPort1Direction", this.m_UserPort1Direction);
				info.AddValue("IQPairsStreamParameters+m_UserPort2Direction", this.m_UserPort2Direction);
				info.AddValue("IQPairsStreamParameters+m_LISNType", this.m_LISNType);
				info.AddValue("IQPairsStreamParameters+m_UserPortLine", this.m_UserPortLine);
				info.AddValue("IQPairsStreamParameters+m_ProtectiveEarthMode", this.m_ProtectiveEarthMode);
				info.AddValue("IQPairsStreamParameters+m_HighPassFilterMode", @m_HighPassFilterMode);
				info.AddValue("IQPairsStreamParameters+m_FrontEndSetup", this.m_FrontEndSetup);
				info.AddValue("IQPairsStreamParameters+m_SignalPathOptimization", this.m_SignalPathOptimization);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams16"))
			{
				info.AddValue("IQPairsStreamParameters+m_Trigger3Output", this.m_Trigger3Output);
				info.AddValue("IQPairsStreamParameters+m_Trigger3OutputPolarity", this.m_Trigger3OutputPolarity);
				info.AddValue("IQPairsStreamParameters+m_Trigger4Output", this.m_Trigger4Output);
				info.AddValue("IQPairsStreamParameters+m_Trigger4OutputPolarity", this.m_Trigger4OutputPolarity);
				info.AddValue("IQPairsStreamParameters+m_SyncRouteConnectedModules", this.m_SyncRouteConnectedModules);
				info.AddValue("IQPairsStreamParameters+m_TriggerTimeQualificationCriterion", this.m_TriggerTimeQualificationCriterion);
				info.AddValue("IQPairsStreamParameters+m_TriggerTimeQualifyDuration1", @m_TriggerTimeQualifyDuration1);
				info.AddValue("IQPairsStreamParameters+m_TriggerTimeQualifyDuration2", @m_TriggerTimeQualifyDuration2);
				info.AddValue("IQPairsStreamParameters+m_ChannelFilterMode", this.m_ChannelFilterMode);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams17"))
			{
				info.AddValue("IQPairsStreamParameters+m_IFGainOffset", @m_IFGainOffset);
				info.AddValue("IQPairsStreamParameters+m_PxiTriggerOutputIndex", @m_PxiTriggerOutputIndex);
				info.AddValue("IQPairsStreamParameters+m_PxiTriggerOutput", this.m_PxiTriggerOutput);
				info.AddValue("IQPairsStreamParameters+m_PxiTriggerOutputPolarity", this.m_PxiTriggerOutputPolarity);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams18"))
			{
				// Segmented-capture settings are stored as one group. Both time and point forms of
				// pre-trigger, post-trigger and length are written side by side.
				info.AddValue("IQPairsStreamParameters+m_SegmentedCapture", @m_SegmentedCapture);
				info.AddValue("IQPairsStreamParameters+m_SegmentCount", @m_SegmentCount);
				info.AddValue("IQPairsStreamParameters+m_SegmentPreTrigger", @m_SegmentPreTrigger);
				info.AddValue("IQPairsStreamParameters+m_SegmentPreTriggerPoints", @m_SegmentPreTriggerPoints);
				info.AddValue("IQPairsStreamParameters+m_SegmentPostTrigger", @m_SegmentPostTrigger);
				info.AddValue("IQPairsStreamParameters+m_SegmentPostTriggerPoints", @m_SegmentPostTriggerPoints);
				info.AddValue("IQPairsStreamParameters+m_FixedSegmentLength", @m_FixedSegmentLength);
				info.AddValue("IQPairsStreamParameters+m_FastSegmentRearm", @m_FastSegmentRearm);
				info.AddValue("IQPairsStreamParameters+m_SegmentTrigger", this.m_SegmentTrigger);
				info.AddValue("IQPairsStreamParameters+m_SegmentTriggerLevel", @m_SegmentTriggerLevel);
				info.AddValue("IQPairsStreamParameters+m_SegmentTriggerSlope", this.m_SegmentTriggerSlope);
				info.AddValue("IQPairsStreamParameters+m_SegmentLength", @m_SegmentLength);
				info.AddValue("IQPairsStreamParameters+m_SegmentLengthPoints", @m_SegmentLengthPoints);
				info.AddValue("IQPairsStreamParameters+m_ImageProtect", this.m_ImageProtect);
				info.AddValue("IQPairsStreamParameters+m_SecondInputAttenuation", @m_SecondInputAttenuation);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams19"))
			{
				info.AddValue("IQPairsStreamParameters+m_SyncRouteGroup", this.m_SyncRouteGroup);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams2"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams20"))
			{
				info.AddValue("IQPairsStreamParameters+m_LoDithering", @m_LoDithering);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams21"))
			{
				info.AddValue("IQPairsStreamParameters+m_ImageShiftType", this.m_ImageShiftType);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams22"))
			{
				info.AddValue("IQPairsStreamParameters+m_ImageShiftCustom", @m_ImageShiftCustom);
				info.AddValue("IQPairsStreamParameters+m_SegmentTimeout", @m_SegmentTimeout);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams23"))
			{
				info.AddValue("IQPairsStreamParameters+m_SoftwareFilterSelect", this.m_SoftwareFilterSelect);
				info.AddValue("IQPairsStreamParameters+m_TRPortPathSelect", this.m_TRPortPathSelect);
				info.AddValue("IQPairsStreamParameters+m_DodgeSpurs", @m_DodgeSpurs);
				info.AddValue("IQPairsStreamParameters+m_SegmentTriggerHysteresis", @m_SegmentTriggerHysteresis);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams24"))
			{
				info.AddValue("IQPairsStreamParameters+m_RFPresel_Filter_Selection", this.m_RFPresel_Filter_Selection);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams10"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams25"))
			{
				// The 64-bit acquisition point count is added alongside the m_AcquisitionPoints
				// entry from the fixed group; neither replaces the other in info.
				info.AddValue("IQPairsStreamParameters+m_AcquisitionPoints64", @m_AcquisitionPoints64);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams11"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams26"))
			{
				// One entry, present only when IIQPairsParams26 is reported as supported.
				info.AddValue("IQPairsStreamParameters+m_UsePortInSharedMemoryMap", @m_UsePortInSharedMemoryMap);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams12"))
			{
			}
			// An object-valued entry, so its type needs to be serializable by the formatter in
			// use.
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsParams27"))
			{
				info.AddValue("IQPairsStreamParameters+m_ExternalCombCalibrationCorrections", this.m_ExternalCombCalibrationCorrections);
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams3"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams4"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams5"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams6"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams7"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams8"))
			{
			}
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams9"))
			{
			}
			// This last name matches the first interface after PhysicsParameters in the class
			// declaration. Every interface in that declaration list has a check in this method.
			if (m_InterfaceChecker.TypeInterfaceSupported("IIQPairsStreamParams13"))
			{
			}
		}
		#endregion

	}

	#endregion

	#endregion

}
