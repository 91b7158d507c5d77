/*
 * Holds the settings of an IQ pairs stream measurement and provides two operations on the whole
 * object: a text dump and a copy. The constructor points each interface view field at the object
 * itself, so code that reads settings through any of the versioned interfaces reaches this same
 * instance. ToString walks the settings in a fixed order and writes one "Name=value" line for
 * each. It flattens arrays to comma lists and nested setup objects to single escaped lines. Clone
 * starts from MemberwiseClone, replaces the reference members it knows about with fresh copies,
 * and then points the view fields at the copy, so the copy never reads through the original.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// stores IQPairsStream param.
    /// </summary>
    /// <remarks>
    ///<para>This class should use the following rules for versioning:
    ///When a new member is created in the parameters; need to increment VERSION1, VERSION2.
    ///When an existing member is removed; need to increment VERSION1 only
    ///When a new class is derived from parameter, need to increment VERSION3</para>
    /// </remarks>
#pragma warning disable 0618
    public partial class IQPairsStreamParameters : PhysicsParameters,
        IIQPairsStreamParams13, IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams, IIQPairsStreamParams12, IIQPairsStreamParams11, IIQPairsStreamParams10, IIQPairsStreamParams9, IIQPairsStreamParams8, IIQPairsStreamParams7, IIQPairsStreamParams6, IIQPairsStreamParams5, IIQPairsStreamParams4, IIQPairsStreamParams3, IIQPairsStreamParams2, IIQPairsStreamParams, IIQPairsStreamParams1, ISerializable
    {
        /// <summary>
        /// Creates the parameters and points every interface view at this object.
        /// </summary>
        public IQPairsStreamParameters()
        {
            // Every interface view field must point at this object; after MemberwiseClone in Clone
            // these fields are reassigned so a clone's views refer to the clone itself.
            this.m_IQPairsParams = this;
            // Each assignment only stores this, so their order has no effect. What matters is that
            // every view field handled in Clone is also set here. Otherwise a new object would
            // hold a null view, and Clone would carry that null over to the copy.
            this.m_IQPairsStreamParams1 = this;
            this.m_IQPairsParams1 = this;
            this.m_IQPairsParams2 = this;
            this.m_IQPairsParams3 = this;
            this.m_IQPairsParams4 = this;
            this.m_IQPairsParams5 = this;
            this.m_IQPairsParams6 = this;
            this.m_IQPairsParams7 = this;
            this.m_IQPairsParams8 = this;
            this.m_IQPairsParams9 = this;
            this.m_IQPairsParams10 = this;
            this.m_IQPairsParams11 = this;
            this.m_IQPairsStreamParams = this;
            this.m_IQPairsParams12 = this;
            this.m_IQPairsParams13 = this;
            this.m_IQPairsParams14 = this;
            this.m_IQPairsParams15 = this;
            this.m_IQPairsParams16 = this;
            this.m_IQPairsParams17 = this;
            this.m_IQPairsParams18 = this;
            this.m_IQPairsParams19 = this;
            this.m_IQPairsStreamParams2 = this;
            this.m_IQPairsParams20 = this;
            this.m_IQPairsParams21 = this;
            this.m_IQPairsParams22 = this;
            this.m_IQPairsParams23 = this;
            this.m_IQPairsParams24 = this;
            // The fields are listed here in the same order as at the end of Clone, one statement
            // for one statement, which makes it easy to check that each field appears in both
            // places.
            this.m_IQPairsStreamParams10 = this;
            this.m_IQPairsParams25 = this;
            this.m_IQPairsStreamParams11 = this;
            this.m_IQPairsParams26 = this;
            this.m_IQPairsStreamParams12 = this;
            this.m_IQPairsParams27 = this;
            this.m_IQPairsStreamParams3 = this;
            this.m_IQPairsStreamParams4 = this;
            this.m_IQPairsStreamParams5 = this;
            this.m_IQPairsStreamParams6 = this;
            this.m_IQPairsStreamParams7 = this;
            this.m_IQPairsStreamParams8 = this;
            this.m_IQPairsStreamParams9 = this;
            // A view field added for a new interface version needs a line here and a matching line
            // at the end of Clone. If it is added only here, MemberwiseClone copies the reference,
            // and the clone's view keeps pointing back at the original object.
            this.m_IQPairsStreamParams13 = this;
        }

        /// <summary>
        /// Stringization of the Params object.
        /// Differs from ToStringVerbose() in that fields are ordered weirdly to chronologically ensure proper hardware config
        /// </summary>
        /// <returns>The current Params object as a string</returns>
        public override string ToString()
        {
            // Each setting goes on its own line, and AppendLine ends every line with
            // Environment.NewLine. That is the same sequence the nested setups below replace with
            // "|", which keeps one setting per line.
            var params_string = new System.Text.StringBuilder();
            // Each value comes from its own ToString. If a setting is an enum, its member name is
            // written; a bool is written as "True" or "False".
            params_string.AppendLine("ADCDirect=" + this.ADCDirect.ToString());
            params_string.AppendLine("ADCDither=" + this.ADCDither.ToString());
            params_string.AppendLine("AcquisitionPoints=" + this.AcquisitionPoints.ToString());
            params_string.AppendLine("AcquisitionTime=" + this.AcquisitionTime.ToString());
            params_string.AppendLine("AutoAttenuator=" + this.AutoAttenuator.ToString());
            params_string.AppendLine("CenterFrequency=" + this.CenterFrequency.ToString());
            params_string.AppendLine("DataFormat=" + this.DataFormat.ToString());
            // A null location and an empty one produce the same line, "DataSourceLocation=", so
            // the text alone cannot tell them apart. The location is written without escaping.
            if (this.DataSourceLocation == null)
                params_string.AppendLine("DataSourceLocation=");
            else
            {
                params_string.AppendLine("DataSourceLocation=" + this.DataSourceLocation);
            }
            params_string.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType.ToString());
            params_string.AppendLine("DataSourceSimulationType=" + this.DataSourceSimulationType.ToString());
            params_string.AppendLine("DCCoupled=" + this.DCCoupled.ToString());
            params_string.AppendLine("ElecAttBypass=" + this.ElecAttBypass.ToString());
            params_string.AppendLine("ElecAttenuation=" + this.ElecAttenuation.ToString());
            params_string.AppendLine("ExternalAtten=" + this.ExternalAtten.ToString());
            params_string.AppendLine("FilterShape=" + this.FilterShape.ToString());
            params_string.AppendLine("FrameTrigOffsetOnce=" + this.FrameTrigOffsetOnce.ToString());
            params_string.AppendLine("FrameTriggerPeriod=" + this.FrameTriggerPeriod.ToString());
            params_string.AppendLine("FrameTriggerSync=" + this.FrameTriggerSync.ToString());
            params_string.AppendLine("IFBW=" + this.IFBW.ToString());
            params_string.AppendLine("IFMixACPFilter=" + this.IFMixACPFilter.ToString());
            params_string.AppendLine("IFWideMax=" + this.IFWideMax.ToString());
            params_string.AppendLine("IFGain=" + this.IFGain.ToString());
            params_string.AppendLine("IFType=" + this.IFType.ToString());
            params_string.AppendLine("LOMode=" + this.LOMode.ToString());
            params_string.AppendLine("MechAttenuation=" + this.MechAttenuation.ToString());
            params_string.AppendLine("PreFilterBW=" + this.PreFilterBW.ToString());
            params_string.AppendLine("PreFilterEnable=" + this.PreFilterEnable.ToString());
            params_string.AppendLine("PreAmpMode=" + this.PreAmpMode.ToString());
            params_string.AppendLine("PreSelectorOffset=" + this.PreSelectorOffset.ToString());
            params_string.AppendLine("RecycleData=" + this.RecycleData.ToString());
            params_string.AppendLine("RFGain=" + this.RFGain.ToString());
            params_string.AppendLine("SampleTime=" + this.SampleTime.ToString());
            params_string.AppendLine("SignalInput=" + this.SignalInput.ToString());
            params_string.AppendLine("TimeCorrections=" + this.TimeCorrections.ToString());
            params_string.AppendLine("TriggerDelay=" + this.TriggerDelay.ToString());
            params_string.AppendLine("TriggerDelayPoints=" + this.TriggerDelayPoints.ToString());
            params_string.AppendLine("TriggerGlitchMaskHigh=" + this.TriggerGlitchMaskHigh.ToString());
            params_string.AppendLine("TriggerGlitchMaskLow=" + this.TriggerGlitchMaskLow.ToString());
            params_string.AppendLine("TriggerHoldoff=" + this.TriggerHoldoff.ToString());
            params_string.AppendLine("TriggerLevel=" + this.TriggerLevel.ToString());
            params_string.AppendLine("TriggerSlope=" + this.TriggerSlope.ToString());
            params_string.AppendLine("TriggerSource=" + this.TriggerSource.ToString());
            params_string.AppendLine("TriggerTimeout=" + this.TriggerTimeout.ToString());
            params_string.AppendLine("Trigger1Output=" + this.Trigger1Output.ToString());
            params_string.AppendLine("Trigger1OutputPolarity=" + this.Trigger1OutputPolarity.ToString());
            params_string.AppendLine("Trigger2Output=" + this.Trigger2Output.ToString());
            params_string.AppendLine("Trigger2OutputPolarity=" + this.Trigger2OutputPolarity.ToString());
            params_string.AppendLine("UsePreSelector=" + this.UsePreSelector.ToString());
            params_string.AppendLine("VideoDecimation=" + this.VideoDecimation.ToString());
            params_string.AppendLine("VideoDecimationMode=" + this.VideoDecimationMode.ToString());
            params_string.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString());
            params_string.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString());
            params_string.AppendLine("IQAccuracyMode=" + this.IQAccuracyMode.ToString());
            params_string.AppendLine("StreamingPort=" + this.StreamingPort.ToString());
            params_string.AppendLine("UpdateRate=" + this.UpdateRate.ToString());
            params_string.AppendLine("OverloadStatusPollingRate=" + this.OverloadStatusPollingRate.ToString());
            params_string.AppendLine("StreamLength=" + this.StreamLength.ToString());
            params_string.AppendLine("FrameTrigSyncGlitchMaskHigh=" + this.FrameTrigSyncGlitchMaskHigh.ToString());
            params_string.AppendLine("FrameTrigSyncGlitchMaskLow=" + this.FrameTrigSyncGlitchMaskLow.ToString());
            // A null array and an empty one both give "HWAccListIQConfig=" with nothing after it.
            // The null branch writes that directly; for length zero the loop body never runs
            // before the closing AppendLine.
            if (this.HWAccListIQConfig == null)
                params_string.AppendLine("HWAccListIQConfig=");
            else
            {
                // Append rather than AppendLine starts this entry, so the elements follow the key
                // on the same line. The AppendLine("") after the loop supplies the line end.
                params_string.Append("HWAccListIQConfig=");
                // Each element is turned to text through its ToString by the concatenation. That
                // text is inserted unescaped, so any comma or line break inside it appears in the
                // output as it is.
                for (int i = 0; i < this.HWAccListIQConfig.Length; i++)
                {
                    // Elements are joined with "," and no trailing separator; for three entries
                    // the value reads "a,b,c". A null element is written empty.
                    params_string.Append(((i > 0) ? "," : "") + this.HWAccListIQConfig[i]);
                }
                params_string.AppendLine("");
            }
            // Lines are emitted in exactly this statement order, not sorted by name. Moving a
            // statement moves its line in the output.
            params_string.AppendLine("GateHoldOffMode=" + this.GateHoldOffMode.ToString());
            params_string.AppendLine("GateHoldOff=" + this.GateHoldOff.ToString());
            params_string.AppendLine("GateRecoveryMode=" + this.GateRecoveryMode.ToString());
            params_string.AppendLine("GateRecovery=" + this.GateRecovery.ToString());
            params_string.AppendLine("GateDelay=" + this.GateDelay.ToString());
            params_string.AppendLine("GateDuration=" + this.GateDuration.ToString());
            params_string.AppendLine("GateLevel=" + this.GateLevel.ToString());
            params_string.AppendLine("GateMethod=" + this.GateMethod.ToString());
            params_string.AppendLine("GateSlope=" + this.GateSlope.ToString());
            params_string.AppendLine("GateSource=" + this.GateSource.ToString());
            params_string.AppendLine("GateType=" + this.GateType.ToString());
            // ChannelFilterTapCount is written as its own stored value. This method does not
            // compare it with the length of the ChannelFilterTaps array written a few lines
            // further on.
            params_string.AppendLine("ChannelFilterAlpha=" + this.ChannelFilterAlpha.ToString());
            params_string.AppendLine("ChannelFilterBandwidth=" + this.ChannelFilterBandwidth.ToString());
            params_string.AppendLine("ChannelFilterDelay=" + this.ChannelFilterDelay.ToString());
            params_string.AppendLine("ChannelFilterTapCount=" + this.ChannelFilterTapCount.ToString());
            params_string.AppendLine("ChannelFilterShape=" + this.ChannelFilterShape.ToString());
            // As with the HW list, a null tap array and an empty one both end as
            // "ChannelFilterTaps=" with no values after it.
            if (this.ChannelFilterTaps == null)
                params_string.AppendLine("ChannelFilterTaps=");
            else
            {
                params_string.Append("ChannelFilterTaps=");
                for (int i = 0; i < this.ChannelFilterTaps.Length; i++)
                {
                    // Each tap is written under the invariant culture, so a tap of 0.5 never
                    // becomes "0,5", which could not be told apart from the list separator.
                    params_string.Append(((i > 0) ? "," : "") + this.ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                params_string.AppendLine("");
            }
            params_string.AppendLine("ForceFrameTrigSync=" + this.ForceFrameTrigSync.ToString());
            params_string.AppendLine("ResourceHandle=" + this.ResourceHandle.ToString());
            params_string.AppendLine("AuxIFOutType=" + this.AuxIFOutType.ToString());
            params_string.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq.ToString());
            params_string.AppendLine("SetupOnly=" + this.SetupOnly.ToString());
            params_string.AppendLine("EnableAuxTriggerDelay=" + this.EnableAuxTriggerDelay.ToString());
            params_string.AppendLine("ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType.ToString());
            params_string.AppendLine("LowBandSwitchBypass=" + this.LowBandSwitchBypass.ToString());
            params_string.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass.ToString());
            params_string.AppendLine("CaptureID=" + this.CaptureID.ToString());
            // Like DataSourceLocation, a null name writes an empty value. Unlike the nested setups
            // further down, the name is not escaped, so a line break inside it is copied into the
            // output.
            if (this.CaptureName == null)
                params_string.AppendLine("CaptureName=");
            else
            {
                params_string.AppendLine("CaptureName=" + this.CaptureName);
            }
            params_string.AppendLine("DeepCapture=" + this.DeepCapture.ToString());
            params_string.AppendLine("ArbitrarySampleRate=" + this.ArbitrarySampleRate.ToString());
            params_string.AppendLine("RelativeWBBurstTrigger=" + this.RelativeWBBurstTrigger.ToString());
            params_string.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + this.RelativeWBBurstTriggerPeakHoldTime.ToString());
            params_string.AppendLine("YtfLowNoise=" + this.YtfLowNoise.ToString());
            params_string.AppendLine("AccumulationMode=" + this.AccumulationMode.ToString());
            params_string.AppendLine("AccumulationCount=" + this.AccumulationCount.ToString());
            params_string.AppendLine("AccumulationPeriod=" + this.AccumulationPeriod.ToString());
            params_string.AppendLine("CaptureBitPacking=" + this.CaptureBitPacking.ToString());
            params_string.AppendLine("GateGlitchMaskHigh=" + this.GateGlitchMaskHigh.ToString());
            params_string.AppendLine("GateGlitchMaskLow=" + this.GateGlitchMaskLow.ToString());
            params_string.AppendLine("UseRFPreselector=" + this.UseRFPreselector.ToString());
            params_string.AppendLine("RFPresel_BandLock=" + this.RFPresel_BandLock.ToString());
            params_string.AppendLine("RFPresel_CalPath=" + this.RFPresel_CalPath.ToString());
            params_string.AppendLine("RFPresel_FilterTuningFrequency=" + this.RFPresel_FilterTuningFrequency.ToString());
            params_string.AppendLine("RFPresel_DDSFrequency=" + this.RFPresel_DDSFrequency.ToString());
            // The nested object's own text is made to fit on one line: every "=" becomes "&",
            // every Environment.NewLine becomes "|", and every "," becomes "%". For nested text
            // "A=1", a newline, then "B=2,3", the line reads "MixerSetup=A&1|B&2%3". The
            // replacements touch only the nested text before the key is prepended, so the key's
            // own "=" is kept.
            if (this.MixerSetup == null)
                params_string.AppendLine("MixerSetup=");
            else
            {
                params_string.AppendLine("MixerSetup=" + this.MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            params_string.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox.ToString());
            params_string.AppendLine("ExternalRxInSwitch=" + this.ExternalRxInSwitch.ToString());
            params_string.AppendLine("ExternalRxPreampOn=" + this.ExternalRxPreampOn.ToString());
            // A null ID list and an empty one both give "ExtAmpCorIDs=" with nothing after it.
            if (this.ExtAmpCorIDs == null)
                params_string.AppendLine("ExtAmpCorIDs=");
            else
            {
                params_string.Append("ExtAmpCorIDs=");
                for (int i = 0; i < this.ExtAmpCorIDs.Length; i++)
                {
                    // IDs are written as they are, so an ID that itself contains "," would read
                    // back as two entries. A null element is written empty.
                    params_string.Append(((i > 0) ? "," : "") + this.ExtAmpCorIDs[i]);
                }
                params_string.AppendLine("");
            }
            params_string.AppendLine("ExtendIfFlatness=" + this.ExtendIfFlatness.ToString());
            params_string.AppendLine("SyncRoute=" + this.SyncRoute.ToString());
            // The mask trigger setup uses the same three replacements as MixerSetup. A setup whose
            // own text is empty writes the same line as a null one.
            if (this.FrequencyMaskTriggerSetup == null)
                params_string.AppendLine("FrequencyMaskTriggerSetup=");
            else
            {
                params_string.AppendLine("FrequencyMaskTriggerSetup=" + this.FrequencyMaskTriggerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            params_string.AppendLine("VarPreampGain=" + this.VarPreampGain.ToString());
            params_string.AppendLine("FeElectAttenuation=" + this.FeElectAttenuation.ToString());
            params_string.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode.ToString());
            params_string.AppendLine("AutoFeGain=" + this.AutoFeGain.ToString());
            params_string.AppendLine("ExternalRxPreampLevel=" + this.ExternalRxPreampLevel.ToString());
            params_string.AppendLine("CustomUserPortEnabled=" + this.CustomUserPortEnabled.ToString());
            params_string.AppendLine("IOBCustomOutput=" + this.IOBCustomOutput.ToString());
            params_string.AppendLine("DiagnosticMode=" + this.DiagnosticMode.ToString());
            params_string.AppendLine("Transceiver1Mode=" + this.Transceiver1Mode.ToString());
            params_string.AppendLine("Transceiver2Mode=" + this.Transceiver2Mode.ToString());
            params_string.AppendLine("UserPort1Direction=" + this.UserPort1Direction.ToString());
            params_string.AppendLine("UserPort2Direction=" + this.UserPort2Direction.ToString());
            params_string.AppendLine("LISNType=" + this.LISNType.ToString());
            params_string.AppendLine("UserPortLine=" + this.UserPortLine.ToString());
            params_string.AppendLine("ProtectiveEarthMode=" + this.ProtectiveEarthMode.ToString());
            params_string.AppendLine("HighPassFilterMode=" + this.HighPassFilterMode.ToString());
            // Any non-null front end setup is written here, whether or not it implements
            // ICloneable. That differs from Clone, which copies it only in the cloneable case.
            if (this.FrontEndSetup == null)
                params_string.AppendLine("FrontEndSetup=");
            else
            {
                params_string.AppendLine("FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            params_string.AppendLine("SignalPathOptimization=" + this.SignalPathOptimization.ToString());
            params_string.AppendLine("Trigger3Output=" + this.Trigger3Output.ToString());
            params_string.AppendLine("Trigger3OutputPolarity=" + this.Trigger3OutputPolarity.ToString());
            params_string.AppendLine("Trigger4Output=" + this.Trigger4Output.ToString());
            params_string.AppendLine("Trigger4OutputPolarity=" + this.Trigger4OutputPolarity.ToString());
            // The module numbers are joined the same way as the other lists. With modules 2 and 5
            // the line reads "SyncRouteConnectedModules=2,5".
            if (this.SyncRouteConnectedModules == null)
                params_string.AppendLine("SyncRouteConnectedModules=");
            else
            {
                params_string.Append("SyncRouteConnectedModules=");
                for (int i = 0; i < this.SyncRouteConnectedModules.Length; i++)
                {
                    params_string.Append(((i > 0) ? "," : "") + this.SyncRouteConnectedModules[i].ToString());
                }
                params_string.AppendLine("");
            }
            params_string.AppendLine("TriggerTimeQualificationCriterion=" + this.TriggerTimeQualificationCriterion.ToString());
            params_string.AppendLine("TriggerTimeQualifyDuration1=" + this.TriggerTimeQualifyDuration1.ToString());
            params_string.AppendLine("TriggerTimeQualifyDuration2=" + this.TriggerTimeQualifyDuration2.ToString());
            params_string.AppendLine("ChannelFilterMode=" + this.ChannelFilterMode.ToString());
            params_string.AppendLine("IFGainOffset=" + this.IFGainOffset.ToString());
            params_string.AppendLine("PxiTriggerOutputIndex=" + this.PxiTriggerOutputIndex.ToString());
            params_string.AppendLine("PxiTriggerOutput=" + this.PxiTriggerOutput.ToString());
            params_string.AppendLine("PxiTriggerOutputPolarity=" + this.PxiTriggerOutputPolarity.ToString());
            // Both the time form and the point form of the segment pre-trigger, post-trigger and
            // length are written, each as stored. Neither value is derived from the other here.
            params_string.AppendLine("SegmentedCapture=" + this.SegmentedCapture.ToString());
            params_string.AppendLine("SegmentCount=" + this.SegmentCount.ToString());
            params_string.AppendLine("SegmentPreTrigger=" + this.SegmentPreTrigger.ToString());
            params_string.AppendLine("SegmentPreTriggerPoints=" + this.SegmentPreTriggerPoints.ToString());
            params_string.AppendLine("SegmentPostTrigger=" + this.SegmentPostTrigger.ToString());
            params_string.AppendLine("SegmentPostTriggerPoints=" + this.SegmentPostTriggerPoints.ToString());
            params_string.AppendLine("FixedSegmentLength=" + this.FixedSegmentLength.ToString());
            params_string.AppendLine("FastSegmentRearm=" + this.FastSegmentRearm.ToString());
            params_string.AppendLine("SegmentTrigger=" + this.SegmentTrigger.ToString());
            params_string.AppendLine("SegmentTriggerLevel=" + this.SegmentTriggerLevel.ToString());
            params_string.AppendLine("SegmentTriggerSlope=" + this.SegmentTriggerSlope.ToString());
            params_string.AppendLine("SegmentLength=" + this.SegmentLength.ToString());
            params_string.AppendLine("SegmentLengthPoints=" + this.SegmentLengthPoints.ToString());
            params_string.AppendLine("ImageProtect=" + this.ImageProtect.ToString());
            params_string.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation.ToString());
            params_string.AppendLine("SyncRouteGroup=" + this.SyncRouteGroup.ToString());
            params_string.AppendLine("LoDithering=" + this.LoDithering.ToString());
            params_string.AppendLine("ImageShiftType=" + this.ImageShiftType.ToString());
            params_string.AppendLine("ImageShiftCustom=" + this.ImageShiftCustom.ToString());
            params_string.AppendLine("SegmentTimeout=" + this.SegmentTimeout.ToString());
            params_string.AppendLine("SoftwareFilterSelect=" + this.SoftwareFilterSelect.ToString());
            params_string.AppendLine("TRPortPathSelect=" + this.TRPortPathSelect.ToString());
            params_string.AppendLine("DodgeSpurs=" + this.DodgeSpurs.ToString());
            params_string.AppendLine("SegmentTriggerHysteresis=" + this.SegmentTriggerHysteresis.ToString());
            params_string.AppendLine("RFPresel_Filter_Selection=" + this.RFPresel_Filter_Selection.ToString());
            // This is written separately from AcquisitionPoints near the top. The two are distinct
            // properties, and this method does not reconcile them.
            params_string.AppendLine("AcquisitionPoints64=" + this.AcquisitionPoints64.ToString());
            params_string.AppendLine("UsePortInSharedMemoryMap=" + this.UsePortInSharedMemoryMap.ToString());
            // Each Guid uses its default ToString, the hyphenated 36-character form without
            // braces. Two corrections therefore read as two such strings joined by a single comma.
            if (this.ExternalCombCalibrationCorrections == null)
                params_string.AppendLine("ExternalCombCalibrationCorrections=");
            else
            {
                params_string.Append("ExternalCombCalibrationCorrections=");
                for (int i = 0; i < this.ExternalCombCalibrationCorrections.Length; i++)
                {
                    params_string.Append(((i > 0) ? "," : "") + this.ExternalCombCalibrationCorrections[i].ToString());
                }
                params_string.AppendLine("");
            }
            // Nothing is cached. Each call rebuilds the whole text from the current property
            // values, so the result shows the object as it is at the moment of the call.
            return params_string.ToString();

        }

        /// <summary>
        /// Shallow clone followed by copies of the referenced members.
        /// Ensures that all references are cloned and not
        /// referencing the original
        /// </summary>
        /// <returns>A clone of the current param</returns>
        public override object Clone()
        {
            //Shallow clone will clone values, will not clone references.
            IQPairsStreamParameters mClone = (IQPairsStreamParameters)this.MemberwiseClone();

            //Clone heap refs manually
            if (this.DataSourceLocation != null)
                mClone.DataSourceLocation = (string)this.DataSourceLocation.Clone();
            // MemberwiseClone copied only the array reference; a new array with cloned elements
            // keeps the clone's edits from reaching the original. A null element stays null.
            if (this.HWAccListIQConfig != null)
            {
                // The new array has the same length as the source. Each element's Clone returns
                // object, so its result is cast back to HWAccListIQInfo; how deep that element
                // copy goes is decided by the element's own Clone.
                mClone.HWAccListIQConfig = new Physics.HWAccListIQInfo[this.HWAccListIQConfig.Length];
                for (int i = 0; i < this.HWAccListIQConfig.Length; i++)
                {
                    mClone.HWAccListIQConfig[i] = this.HWAccListIQConfig[i] == null ? null : (Physics.HWAccListIQInfo)this.HWAccListIQConfig[i].Clone();
                }
            }
            if (this.ChannelFilterTaps != null)
            {
                // Doubles are values, so a new array of equal length filled by Array.Copy is a
                // fully independent copy. Passing the source length copies every tap.
                mClone.ChannelFilterTaps = new double[this.ChannelFilterTaps.Length];
                Array.Copy(this.ChannelFilterTaps, mClone.ChannelFilterTaps, this.ChannelFilterTaps.Length);
            }
            // Strings cannot be changed in place. Assigning a new CaptureName or
            // DataSourceLocation to either object later never affects the other.
            if (this.CaptureName != null)
                mClone.CaptureName = (string)this.CaptureName.Clone();

            // DataMarshallingObject is copied here although ToString never writes it. It is
            // therefore part of a clone but not part of the text form.
            if (this.DataMarshallingObject != null)
                mClone.DataMarshallingObject = (SAPhysics.DataMarshalling.DataMarshallingObject)this.DataMarshallingObject.Clone();
            if (this.MixerSetup != null)
                mClone.MixerSetup = (SAPhysics.ExternalMixing.MixerSetup)this.MixerSetup.Clone();
            // FrontEndSetup is typed as an interface, so it is copied only when the object behind
            // it implements ICloneable. A null value also fails the is test and stays null from
            // MemberwiseClone. A non-cloneable instance stays shared between the original and the
            // clone.
            if (this.FrontEndSetup is ICloneable)
                mClone.FrontEndSetup = (SAPhysics.PowerRanging.IFrontEndSetup)((ICloneable)this.FrontEndSetup).Clone();
            // The array is rebuilt so the clone owns its own list; a null ID inside it stays null.
            if (this.ExtAmpCorIDs != null)
            {
                mClone.ExtAmpCorIDs = new string[this.ExtAmpCorIDs.Length];
                for (int i = 0; i < this.ExtAmpCorIDs.Length; i++)
                {
                    mClone.ExtAmpCorIDs[i] = this.ExtAmpCorIDs[i] == null ? null : (string)this.ExtAmpCorIDs[i].Clone();
                }
            }
            if (this.FrequencyMaskTriggerSetup != null)
                mClone.FrequencyMaskTriggerSetup = (SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup)this.FrequencyMaskTriggerSetup.Clone();
            // int and Guid are value types, so these two arrays, like the taps, need only a new
            // array and Array.Copy to become independent of the original.
            if (this.SyncRouteConnectedModules != null)
            {
                mClone.SyncRouteConnectedModules = new int[this.SyncRouteConnectedModules.Length];
                Array.Copy(this.SyncRouteConnectedModules, mClone.SyncRouteConnectedModules, this.SyncRouteConnectedModules.Length);
            }
            // An empty array is still replaced with a new empty array. The original and the clone
            // therefore never share an instance of any array handled above.
            if (this.ExternalCombCalibrationCorrections != null)
            {
                mClone.ExternalCombCalibrationCorrections = new Guid[this.ExternalCombCalibrationCorrections.Length];
                Array.Copy(this.ExternalCombCalibrationCorrections, mClone.ExternalCombCalibrationCorrections, this.ExternalCombCalibrationCorrections.Length);
            }

            // The interface view fields must point at the clone, not the original.
            mClone.m_IQPairsParams = mClone;
            // Each of the remaining views is set to the clone only if the original's field is
            // non-null. The constructor sets them all, so an object built normally passes every
            // test and its clone points each view at itself. m_IQPairsParams, just above, is set
            // without this test.
            mClone.m_IQPairsStreamParams1 = m_IQPairsStreamParams1 == null ? null : mClone;
            mClone.m_IQPairsParams1 = m_IQPairsParams1 == null ? null : mClone;
            mClone.m_IQPairsParams2 = m_IQPairsParams2 == null ? null : mClone;
            mClone.m_IQPairsParams3 = m_IQPairsParams3 == null ? null : mClone;
            mClone.m_IQPairsParams4 = m_IQPairsParams4 == null ? null : mClone;
            mClone.m_IQPairsParams5 = m_IQPairsParams5 == null ? null : mClone;
            mClone.m_IQPairsParams6 = m_IQPairsParams6 == null ? null : mClone;
            mClone.m_IQPairsParams7 = m_IQPairsParams7 == null ? null : mClone;
            mClone.m_IQPairsParams8 = m_IQPairsParams8 == null ? null : mClone;
            mClone.m_IQPairsParams9 = m_IQPairsParams9 == null ? null : mClone;
            mClone.m_IQPairsParams10 = m_IQPairsParams10 == null ? null : mClone;
            mClone.m_IQPairsParams11 = m_IQPairsParams11 == null ? null : mClone;
            mClone.m_IQPairsStreamParams = m_IQPairsStreamParams == null ? null : mClone;
            mClone.m_IQPairsParams12 = m_IQPairsParams12 == null ? null : mClone;
            mClone.m_IQPairsParams13 = m_IQPairsParams13 == null ? null : mClone;
            mClone.m_IQPairsParams14 = m_IQPairsParams14 == null ? null : mClone;
            mClone.m_IQPairsParams15 = m_IQPairsParams15 == null ? null : mClone;
            mClone.m_IQPairsParams16 = m_IQPairsParams16 == null ? null : mClone;
            mClone.m_IQPairsParams17 = m_IQPairsParams17 == null ? null : mClone;
            mClone.m_IQPairsParams18 = m_IQPairsParams18 == null ? null : mClone;
            mClone.m_IQPairsParams19 = m_IQPairsParams19 == null ? null : mClone;
            mClone.m_IQPairsStreamParams2 = m_IQPairsStreamParams2 == null ? null : mClone;
            mClone.m_IQPairsParams20 = m_IQPairsParams20 == null ? null : mClone;
            mClone.m_IQPairsParams21 = m_IQPairsParams21 == null ? null : mClone;
            mClone.m_IQPairsParams22 = m_IQPairsParams22 == null ? null : mClone;
            mClone.m_IQPairsParams23 = m_IQPairsParams23 == null ? null : mClone;
            mClone.m_IQPairsParams24 = m_IQPairsParams24 == null ? null : mClone;
            mClone.m_IQPairsStreamParams10 = m_IQPairsStreamParams10 == null ? null : mClone;
            mClone.m_IQPairsParams25 = m_IQPairsParams25 == null ? null : mClone;
            mClone.m_IQPairsStreamParams11 = m_IQPairsStreamParams11 == null ? null : mClone;
            mClone.m_IQPairsParams26 = m_IQPairsParams26 == null ? null : mClone;
            mClone.m_IQPairsStreamParams12 = m_IQPairsStreamParams12 == null ? null : mClone;
            mClone.m_IQPairsParams27 = m_IQPairsParams27 == null ? null : mClone;
            mClone.m_IQPairsStreamParams3 = m_IQPairsStreamParams3 == null ? null : mClone;
            mClone.m_IQPairsStreamParams4 = m_IQPairsStreamParams4 == null ? null : mClone;
            mClone.m_IQPairsStreamParams5 = m_IQPairsStreamParams5 == null ? null : mClone;
            mClone.m_IQPairsStreamParams6 = m_IQPairsStreamParams6 == null ? null : mClone;
            mClone.m_IQPairsStreamParams7 = m_IQPairsStreamParams7 == null ? null : mClone;
            mClone.m_IQPairsStreamParams8 = m_IQPairsStreamParams8 == null ? null : mClone;
            mClone.m_IQPairsStreamParams9 = m_IQPairsStreamParams9 == null ? null : mClone;
            // From here on, each view field of the clone refers to mClone or is null, never to
            // this. This matters because MemberwiseClone had copied references to the original
            // into all of them.
            mClone.m_IQPairsStreamParams13 = m_IQPairsStreamParams13 == null ? null : mClone;

            // Members not handled above keep the values or shared references from MemberwiseClone.
            return mClone;

        }
    }
#pragma warning restore 0618
}
