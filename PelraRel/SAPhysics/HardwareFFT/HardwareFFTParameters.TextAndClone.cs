/*
 * Gives the real-time acquisition parameter class a text dump, a copy routine and a constructor.
 * ToString writes one "Name=value" line per setting into a StringBuilder, joins array settings
 * with commas on a single line, and rewrites the text of nested setup objects so that each fits on
 * one line. Clone starts from a memberwise copy of the whole object and then gives selected
 * reference-typed settings instances of their own. It also points the copy's interface view fields
 * at the copy instead of the source. The constructor points every view field at the new instance.
 * Clone later re-points each non-null view field at the copy and leaves null ones null, except
 * m_IQPairsParams, which it sets to the copy without a test.
 */
#region

using System;
using System.Xml.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;

#endregion

namespace PelraRel.SAPhysics.HardwareFFT
    {
    /// <summary>
    /// The parameters used for real-time acquisitions and processing
    /// </summary>
    public partial class HardwareFFTParameters : PhysicsParameters, IHardwareFFTParams15, IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams, System.Runtime.Serialization.ISerializable
        {
        /// <summary>
        /// Cast an object of type HardwareFFTParameters into a string.
        /// </summary>
        /// <returns>A string representation of this object.</returns>
        public override string ToString()
            {
            // Each value goes through its own parameterless ToString, and for .NET numeric types
            // that uses the current culture: a double of 1.5 prints as "1.5" under an English
            // culture but "1,5" under one with a decimal comma. Only the ChannelFilterTaps items
            // below force the invariant culture.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine("ADCDirect=" + this.ADCDirect.ToString());
            sb.AppendLine("ADCDither=" + this.ADCDither.ToString());
            sb.AppendLine("AcquisitionPoints=" + this.AcquisitionPoints.ToString());
            sb.AppendLine("AcquisitionTime=" + this.AcquisitionTime.ToString());
            sb.AppendLine("AutoAttenuator=" + this.AutoAttenuator.ToString());
            sb.AppendLine("CenterFrequency=" + this.CenterFrequency.ToString());
            sb.AppendLine("DataFormat=" + this.DataFormat.ToString());
            // A null location is written as an empty value, so a null location and an empty string
            // give the same "DataSourceLocation=" line.
            if (this.DataSourceLocation == null)
                {
                sb.AppendLine("DataSourceLocation=");
                }
            else
                {
                sb.AppendLine("DataSourceLocation=" + this.DataSourceLocation);
                }

            sb.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType.ToString());
            sb.AppendLine("DataSourceSimulationType=" + this.DataSourceSimulationType.ToString());
            sb.AppendLine("DCCoupled=" + this.DCCoupled.ToString());
            sb.AppendLine("ElecAttBypass=" + this.ElecAttBypass.ToString());
            sb.AppendLine("ElecAttenuation=" + this.ElecAttenuation.ToString());
            sb.AppendLine("ExternalAtten=" + this.ExternalAtten.ToString());
            sb.AppendLine("FilterShape=" + this.FilterShape.ToString());
            sb.AppendLine("FrameTrigOffsetOnce=" + this.FrameTrigOffsetOnce.ToString());
            sb.AppendLine("FrameTriggerPeriod=" + this.FrameTriggerPeriod.ToString());
            sb.AppendLine("FrameTriggerSync=" + this.FrameTriggerSync.ToString());
            sb.AppendLine("IFBW=" + this.IFBW.ToString());
            sb.AppendLine("IFMixACPFilter=" + this.IFMixACPFilter.ToString());
            sb.AppendLine("IFWideMax=" + this.IFWideMax.ToString());
            sb.AppendLine("IFGain=" + this.IFGain.ToString());
            sb.AppendLine("IFType=" + this.IFType.ToString());
            sb.AppendLine("LOMode=" + this.LOMode.ToString());
            sb.AppendLine("MechAttenuation=" + this.MechAttenuation.ToString());
            sb.AppendLine("PreFilterBW=" + this.PreFilterBW.ToString());
            sb.AppendLine("PreFilterEnable=" + this.PreFilterEnable.ToString());
            sb.AppendLine("PreAmpMode=" + this.PreAmpMode.ToString());
            sb.AppendLine("PreSelectorOffset=" + this.PreSelectorOffset.ToString());
            sb.AppendLine("RecycleData=" + this.RecycleData.ToString());
            sb.AppendLine("RFGain=" + this.RFGain.ToString());
            sb.AppendLine("SampleTime=" + this.SampleTime.ToString());
            sb.AppendLine("SignalInput=" + this.SignalInput.ToString());
            sb.AppendLine("TimeCorrections=" + this.TimeCorrections.ToString());
            sb.AppendLine("TriggerDelay=" + this.TriggerDelay.ToString());
            sb.AppendLine("TriggerDelayPoints=" + this.TriggerDelayPoints.ToString());
            sb.AppendLine("TriggerGlitchMaskHigh=" + this.TriggerGlitchMaskHigh.ToString());
            sb.AppendLine("TriggerGlitchMaskLow=" + this.TriggerGlitchMaskLow.ToString());
            sb.AppendLine("TriggerHoldoff=" + this.TriggerHoldoff.ToString());
            sb.AppendLine("TriggerLevel=" + this.TriggerLevel.ToString());
            sb.AppendLine("TriggerSlope=" + this.TriggerSlope.ToString());
            sb.AppendLine("TriggerSource=" + this.TriggerSource.ToString());
            sb.AppendLine("TriggerTimeout=" + this.TriggerTimeout.ToString());
            sb.AppendLine("Trigger1Output=" + this.Trigger1Output.ToString());
            sb.AppendLine("Trigger1OutputPolarity=" + this.Trigger1OutputPolarity.ToString());
            sb.AppendLine("Trigger2Output=" + this.Trigger2Output.ToString());
            sb.AppendLine("Trigger2OutputPolarity=" + this.Trigger2OutputPolarity.ToString());
            sb.AppendLine("UsePreSelector=" + this.UsePreSelector.ToString());
            sb.AppendLine("VideoDecimation=" + this.VideoDecimation.ToString());
            sb.AppendLine("VideoDecimationMode=" + this.VideoDecimationMode.ToString());
            sb.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString());
            sb.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString());
            sb.AppendLine("IQAccuracyMode=" + this.IQAccuracyMode.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + this.FrameTrigSyncGlitchMaskHigh.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + this.FrameTrigSyncGlitchMaskLow.ToString());
            // The null test keeps the Length read below from throwing on a null array. A null
            // array and an empty array both give the bare "HWAccListIQConfig=" line.
            if (this.HWAccListIQConfig == null)
                {
                sb.AppendLine("HWAccListIQConfig=");
                }
            else
                {
                // Append, not AppendLine, keeps the name and every item of the array on one line
                // until the closing AppendLine below.
                sb.Append("HWAccListIQConfig=");
                    for (int i = 0; i < this.HWAccListIQConfig.Length; i++)
                    {
                        // Concatenating with a string calls each element's ToString, and a null
                        // element adds nothing, so elements a, null, b print as "a,,b". The comma
                        // goes before every element but the first, so the list has no trailing
                        // separator.
                        sb.Append((i > 0 ? "," : "") + this.HWAccListIQConfig[i]);
                    }
                // Ends the joined line, so the next setting starts on a line of its own.
                sb.AppendLine("");
                }
            sb.AppendLine("GateHoldOffMode=" + this.GateHoldOffMode.ToString());
            sb.AppendLine("GateHoldOff=" + this.GateHoldOff.ToString());
            sb.AppendLine("GateRecoveryMode=" + this.GateRecoveryMode.ToString());
            sb.AppendLine("GateRecovery=" + this.GateRecovery.ToString());
            sb.AppendLine("GateDelay=" + this.GateDelay.ToString());
            sb.AppendLine("GateDuration=" + this.GateDuration.ToString());
            sb.AppendLine("GateLevel=" + this.GateLevel.ToString());
            sb.AppendLine("GateMethod=" + this.GateMethod.ToString());
            sb.AppendLine("GateSlope=" + this.GateSlope.ToString());
            sb.AppendLine("GateSource=" + this.GateSource.ToString());
            sb.AppendLine("GateType=" + this.GateType.ToString());
            sb.AppendLine("ChannelFilterAlpha=" + this.ChannelFilterAlpha.ToString());
            sb.AppendLine("ChannelFilterBandwidth=" + this.ChannelFilterBandwidth.ToString());
            sb.AppendLine("ChannelFilterDelay=" + this.ChannelFilterDelay.ToString());
            sb.AppendLine("ChannelFilterTapCount=" + this.ChannelFilterTapCount.ToString());
            sb.AppendLine("ChannelFilterShape=" + this.ChannelFilterShape.ToString());
            // As with the other arrays, a null tap array and an empty one both print as
            // "ChannelFilterTaps=" with nothing after the '='.
            if (this.ChannelFilterTaps == null)
                {
                sb.AppendLine("ChannelFilterTaps=");
                }
            else
                {
                sb.Append("ChannelFilterTaps=");
                    for (int i = 0; i < this.ChannelFilterTaps.Length; i++)
                    {
                        // Each tap uses the invariant culture, so no decimal comma can match the
                        // "," between items.
                        sb.Append((i > 0 ? "," : "") + this.ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                // Closes the tap list line; without it the GateHoldOff-style entries that follow
                // would run on after the last tap.
                sb.AppendLine("");
                }
            sb.AppendLine("ForceFrameTrigSync=" + this.ForceFrameTrigSync.ToString());
            sb.AppendLine("ResourceHandle=" + this.ResourceHandle.ToString());
            sb.AppendLine("AuxIFOutType=" + this.AuxIFOutType.ToString());
            sb.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq.ToString());
            sb.AppendLine("SetupOnly=" + this.SetupOnly.ToString());
            sb.AppendLine("EnableAuxTriggerDelay=" + this.EnableAuxTriggerDelay.ToString());
            sb.AppendLine("ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType.ToString());
            sb.AppendLine("LowBandSwitchBypass=" + this.LowBandSwitchBypass.ToString());
            sb.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass.ToString());
            sb.AppendLine("CaptureID=" + this.CaptureID.ToString());
            // A null capture name prints as an empty value, the same as an empty string.
            if (this.CaptureName == null)
                {
                sb.AppendLine("CaptureName=");
                }
            else
                {
                sb.AppendLine("CaptureName=" + this.CaptureName);
                }

            sb.AppendLine("DeepCapture=" + this.DeepCapture.ToString());
            sb.AppendLine("ArbitrarySampleRate=" + this.ArbitrarySampleRate.ToString());
            sb.AppendLine("RelativeWBBurstTrigger=" + this.RelativeWBBurstTrigger.ToString());
            sb.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + this.RelativeWBBurstTriggerPeakHoldTime.ToString());
            sb.AppendLine("YtfLowNoise=" + this.YtfLowNoise.ToString());
            sb.AppendLine("AccumulationMode=" + this.AccumulationMode.ToString());
            sb.AppendLine("AccumulationCount=" + this.AccumulationCount.ToString());
            sb.AppendLine("AccumulationPeriod=" + this.AccumulationPeriod.ToString());
            sb.AppendLine("CaptureBitPacking=" + this.CaptureBitPacking.ToString());
            sb.AppendLine("GateGlitchMaskHigh=" + this.GateGlitchMaskHigh.ToString());
            sb.AppendLine("GateGlitchMaskLow=" + this.GateGlitchMaskLow.ToString());
            sb.AppendLine("UseRFPreselector=" + this.UseRFPreselector.ToString());
            sb.AppendLine("RFPresel_BandLock=" + this.RFPresel_BandLock.ToString());
            sb.AppendLine("RFPresel_CalPath=" + this.RFPresel_CalPath.ToString());
            sb.AppendLine("RFPresel_FilterTuningFrequency=" + this.RFPresel_FilterTuningFrequency.ToString());
            sb.AppendLine("RFPresel_DDSFrequency=" + this.RFPresel_DDSFrequency.ToString());
            // The null test is needed because the other branch calls MixerSetup.ToString(), which
            // would throw on a null reference.
            if (this.MixerSetup == null)
                {
                sb.AppendLine("MixerSetup=");
                }
            else
                {
                // The nested setup's text is rewritten so it fits on this one line and holds no
                // '=' or ','. The replacements run in order: '=' to '&', line break to '|', ',' to
                // '%'. For example, "A=1" + NewLine + "B=2,3" becomes "A&1|B&2,3" after the first
                // two steps and "A&1|B&2%3" after the third. A line break at the end of the nested
                // text leaves a trailing '|', and characters that already are '&', '|' or '%' pass
                // through unchanged.
                sb.AppendLine("MixerSetup=" + this.MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }

            sb.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox.ToString());
            sb.AppendLine("ExternalRxInSwitch=" + this.ExternalRxInSwitch.ToString());
            sb.AppendLine("ExternalRxPreampOn=" + this.ExternalRxPreampOn.ToString());
            // ExtAmpCorIDs is a string array; a null array and an empty array both give
            // "ExtAmpCorIDs=".
            if (this.ExtAmpCorIDs == null)
                {
                sb.AppendLine("ExtAmpCorIDs=");
                }
            else
                {
                sb.Append("ExtAmpCorIDs=");
                    for (int i = 0; i < this.ExtAmpCorIDs.Length; i++)
                    {
                        // Each ID is written as it is between commas; a null ID leaves an empty
                        // slot, so IDs "x", null, "y" give "x,,y".
                        sb.Append((i > 0 ? "," : "") + this.ExtAmpCorIDs[i]);
                    }
                sb.AppendLine("");
                }
            sb.AppendLine("ExtendIfFlatness=" + this.ExtendIfFlatness.ToString());
            sb.AppendLine("SyncRoute=" + this.SyncRoute.ToString());
            // A null trigger setup prints as an empty value instead of calling ToString on null.
            if (this.FrequencyMaskTriggerSetup == null)
                {
                sb.AppendLine("FrequencyMaskTriggerSetup=");
                }
            else
                {
                // Flattened with the same three replacements, in the same order, as MixerSetup
                // above.
                sb.AppendLine("FrequencyMaskTriggerSetup=" + this.FrequencyMaskTriggerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }

            sb.AppendLine("VarPreampGain=" + this.VarPreampGain.ToString());
            sb.AppendLine("FeElectAttenuation=" + this.FeElectAttenuation.ToString());
            sb.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode.ToString());
            sb.AppendLine("AutoFeGain=" + this.AutoFeGain.ToString());
            sb.AppendLine("ExternalRxPreampLevel=" + this.ExternalRxPreampLevel.ToString());
            sb.AppendLine("CustomUserPortEnabled=" + this.CustomUserPortEnabled.ToString());
            sb.AppendLine("IOBCustomOutput=" + this.IOBCustomOutput.ToString());
            sb.AppendLine("DiagnosticMode=" + this.DiagnosticMode.ToString());
            sb.AppendLine("Transceiver1Mode=" + this.Transceiver1Mode.ToString());
            sb.AppendLine("Transceiver2Mode=" + this.Transceiver2Mode.ToString());
            sb.AppendLine("UserPort1Direction=" + this.UserPort1Direction.ToString());
            sb.AppendLine("UserPort2Direction=" + this.UserPort2Direction.ToString());
            sb.AppendLine("LISNType=" + this.LISNType.ToString());
            sb.AppendLine("UserPortLine=" + this.UserPortLine.ToString());
            sb.AppendLine("ProtectiveEarthMode=" + this.ProtectiveEarthMode.ToString());
            sb.AppendLine("HighPassFilterMode=" + this.HighPassFilterMode.ToString());
            // FrontEndSetup here is the same property as this.FrontEndSetup. A null setup prints
            // an empty value rather than calling ToString on it.
            if (FrontEndSetup == null)
                {
                sb.AppendLine("FrontEndSetup=");
                }
            else
                {
                // Uses the same '=', line break and ',' replacements as the other nested setups,
                // so the front-end text also stays on one line.
                sb.AppendLine("FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }

            sb.AppendLine("SignalPathOptimization=" + this.SignalPathOptimization.ToString());
            sb.AppendLine("Trigger3Output=" + this.Trigger3Output.ToString());
            sb.AppendLine("Trigger3OutputPolarity=" + this.Trigger3OutputPolarity.ToString());
            sb.AppendLine("Trigger4Output=" + this.Trigger4Output.ToString());
            sb.AppendLine("Trigger4OutputPolarity=" + this.Trigger4OutputPolarity.ToString());
            // A null module list and an empty one both give "SyncRouteConnectedModules=".
            if (this.SyncRouteConnectedModules == null)
                {
                sb.AppendLine("SyncRouteConnectedModules=");
                }
            else
                {
                sb.Append("SyncRouteConnectedModules=");
                    for (int i = 0; i < this.SyncRouteConnectedModules.Length; i++)
                    {
                        // The elements are ints, and the default ToString prints them without
                        // group separators, so no element adds a comma that could be mistaken for
                        // the separator.
                        sb.Append((i > 0 ? "," : "") + this.SyncRouteConnectedModules[i].ToString());
                    }
                sb.AppendLine("");
                }
            sb.AppendLine("TriggerTimeQualificationCriterion=" + this.TriggerTimeQualificationCriterion.ToString());
            sb.AppendLine("TriggerTimeQualifyDuration1=" + this.TriggerTimeQualifyDuration1.ToString());
            sb.AppendLine("TriggerTimeQualifyDuration2=" + this.TriggerTimeQualifyDuration2.ToString());
            sb.AppendLine("ChannelFilterMode=" + this.ChannelFilterMode.ToString());
            sb.AppendLine("IFGainOffset=" + this.IFGainOffset.ToString());
            sb.AppendLine("PxiTriggerOutputIndex=" + this.PxiTriggerOutputIndex.ToString());
            sb.AppendLine("PxiTriggerOutput=" + this.PxiTriggerOutput.ToString());
            sb.AppendLine("PxiTriggerOutputPolarity=" + this.PxiTriggerOutputPolarity.ToString());
            sb.AppendLine("SegmentedCapture=" + this.SegmentedCapture.ToString());
            sb.AppendLine("SegmentCount=" + this.SegmentCount.ToString());
            sb.AppendLine("SegmentPreTrigger=" + this.SegmentPreTrigger.ToString());
            sb.AppendLine("SegmentPreTriggerPoints=" + this.SegmentPreTriggerPoints.ToString());
            sb.AppendLine("SegmentPostTrigger=" + this.SegmentPostTrigger.ToString());
            sb.AppendLine("SegmentPostTriggerPoints=" + this.SegmentPostTriggerPoints.ToString());
            sb.AppendLine("FixedSegmentLength=" + this.FixedSegmentLength.ToString());
            sb.AppendLine("FastSegmentRearm=" + this.FastSegmentRearm.ToString());
            sb.AppendLine("SegmentTrigger=" + this.SegmentTrigger.ToString());
            sb.AppendLine("SegmentTriggerLevel=" + this.SegmentTriggerLevel.ToString());
            sb.AppendLine("SegmentTriggerSlope=" + this.SegmentTriggerSlope.ToString());
            sb.AppendLine("SegmentLength=" + this.SegmentLength.ToString());
            sb.AppendLine("SegmentLengthPoints=" + this.SegmentLengthPoints.ToString());
            sb.AppendLine("ImageProtect=" + this.ImageProtect.ToString());
            sb.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation.ToString());
            sb.AppendLine("SyncRouteGroup=" + this.SyncRouteGroup.ToString());
            sb.AppendLine("LoDithering=" + this.LoDithering.ToString());
            sb.AppendLine("ImageShiftType=" + this.ImageShiftType.ToString());
            sb.AppendLine("ImageShiftCustom=" + this.ImageShiftCustom.ToString());
            sb.AppendLine("SegmentTimeout=" + this.SegmentTimeout.ToString());
            sb.AppendLine("SoftwareFilterSelect=" + this.SoftwareFilterSelect.ToString());
            sb.AppendLine("TRPortPathSelect=" + this.TRPortPathSelect.ToString());
            sb.AppendLine("DodgeSpurs=" + this.DodgeSpurs.ToString());
            sb.AppendLine("SegmentTriggerHysteresis=" + this.SegmentTriggerHysteresis.ToString());
            sb.AppendLine("RFPresel_Filter_Selection=" + this.RFPresel_Filter_Selection.ToString());
            sb.AppendLine("AcquisitionPoints64=" + this.AcquisitionPoints64.ToString());
            sb.AppendLine("UsePortInSharedMemoryMap=" + this.UsePortInSharedMemoryMap.ToString());
            // A null corrections array and an empty one both give
            // "ExternalCombCalibrationCorrections=".
            if (this.ExternalCombCalibrationCorrections == null)
                {
                sb.AppendLine("ExternalCombCalibrationCorrections=");
                }
            else
                {
                sb.Append("ExternalCombCalibrationCorrections=");
                    for (int i = 0; i < this.ExternalCombCalibrationCorrections.Length; i++)
                    {
                        // Each Guid prints in its default form, 32 hex digits in hyphen-separated
                        // groups, so no entry holds a comma.
                        sb.Append((i > 0 ? "," : "") + this.ExternalCombCalibrationCorrections[i].ToString());
                    }

                sb.AppendLine("");
                }

            // Every setting, the last one included, ends with a line break, so the returned text
            // ends with one as well.
            return sb.ToString();
            }

        /// <summary>
        /// Returns a copy of this object
        /// </summary>
        /// <returns> A copy of this object.</returns>
        public override object Clone()
            {
            // now copy this object
            // shallow copy
            HardwareFFTParameters newObject = this.MemberwiseClone() as HardwareFFTParameters;
            // At this point every field of the copy equals the source's, so each reference-typed
            // setting is shared by both objects. The steps below give selected settings instances
            // of their own.
            if (this.DataSourceLocation != null)
                {
                // String.Clone returns the same instance, so the copy still refers to the source's
                // string. Strings are immutable, so neither object can change the other's value
                // through it.
                newObject.DataSourceLocation = this.DataSourceLocation.Clone() as string;
                }

            if (this.HWAccListIQConfig != null)
                {
                // A fresh array of the same length means that replacing an element in the copy
                // does not touch the source's array.
                newObject.HWAccListIQConfig = new HWAccListIQInfo[this.HWAccListIQConfig.Length];
                for(int i = 0; i < this.HWAccListIQConfig.Length; i++)
                    {
                    // Each element is copied through its own Clone, so the elements are not shared
                    // either. A null element stays null, and the "as" cast stores null if Clone
                    // returns an object of another type.
                    newObject.HWAccListIQConfig[i] = this.HWAccListIQConfig[i] == null ? null : this.HWAccListIQConfig[i].Clone() as HWAccListIQInfo;
                    }
                }

            if (this.ChannelFilterTaps != null)
                {
                newObject.ChannelFilterTaps = new double[this.ChannelFilterTaps.Length];
                // Doubles are values, so copying them into a new array leaves the two tap arrays
                // fully independent. An empty source array gives an empty copy.
                Array.Copy(this.ChannelFilterTaps, newObject.ChannelFilterTaps, this.ChannelFilterTaps.Length);
                }

            if (this.CaptureName != null)
                {
                // As with DataSourceLocation, the copy ends up holding the same immutable string
                // instance.
                newObject.CaptureName = this.CaptureName.Clone() as string;
                }

            if (this.DataMarshallingObject != null)
                {
                // DataMarshallingObject is not printed by ToString but is copied here. A null
                // marshalling object stays null from the memberwise copy.
                newObject.DataMarshallingObject = this.DataMarshallingObject.Clone() as DataMarshallingObject;
                }

            if (this.MixerSetup != null)
                {
                // MixerSetup, and FrequencyMaskTriggerSetup below, are copied through their own
                // Clone. A null setup stays null, and if Clone returns another type the "as" cast
                // stores null.
                newObject.MixerSetup = this.MixerSetup.Clone() as MixerSetup;
                }

            // The "is" test is false for null, so a null FrontEndSetup stays null. A setup that
            // does not implement ICloneable is left shared by reference between the source and the
            // copy.
            if (this.FrontEndSetup is ICloneable)
                {
                // The explicit cast throws InvalidCastException if the setup's Clone returns an
                // object that does not implement PowerRanging.IFrontEndSetup.
                newObject.FrontEndSetup = (PowerRanging.IFrontEndSetup)((ICloneable)this.FrontEndSetup).Clone();
                }

            if (this.ExtAmpCorIDs != null)
                {
                // The array itself is new, so the two ID lists can be edited apart. Each ID goes
                // through String.Clone, which hands back the same immutable instance.
                newObject.ExtAmpCorIDs = new string[this.ExtAmpCorIDs.Length];
                for(int i = 0; i < this.ExtAmpCorIDs.Length; i++)
                    {
                    // A null entry in ExtAmpCorIDs stays null.
                    newObject.ExtAmpCorIDs[i] = this.ExtAmpCorIDs[i] == null ? null : this.ExtAmpCorIDs[i].Clone() as string;
                    }
                }

            if (this.FrequencyMaskTriggerSetup != null)
                {
                // If this Clone returns an object of another type, the "as" cast leaves the copy's
                // trigger setup null.
                newObject.FrequencyMaskTriggerSetup = this.FrequencyMaskTriggerSetup.Clone() as FrequencyMaskTriggerSetup;
                }

            if (this.SyncRouteConnectedModules != null)
                {
                newObject.SyncRouteConnectedModules = new int[this.SyncRouteConnectedModules.Length];
                // The module numbers are ints, so the copied array holds independent values.
                Array.Copy(this.SyncRouteConnectedModules, newObject.SyncRouteConnectedModules, this.SyncRouteConnectedModules.Length);
                }

            if (this.ExternalCombCalibrationCorrections != null)
                {
                newObject.ExternalCombCalibrationCorrections = new Guid[this.ExternalCombCalibrationCorrections.Length];
                // Guid is a value type, so copying the elements gives the copy corrections that no
                // change to the source array can reach.
                Array.Copy(this.ExternalCombCalibrationCorrections, newObject.ExternalCombCalibrationCorrections, this.ExternalCombCalibrationCorrections.Length);
                }

            // Fields not handled above keep whatever MemberwiseClone gave them.
            // The copy's interface view fields refer to the copy; an absent version stays null.
            newObject.m_IQPairsParams = newObject;
            // Without these assignments the memberwise copy would leave every view field pointing
            // at the source, so anything reached through the copy's view fields would read or
            // change the source. The unqualified names on the right read the source's own fields:
            // a null there gives null in the copy, and anything else gives the copy itself.
            newObject.m_IQPairsParams1 = m_IQPairsParams1 == null ? null : newObject;
            newObject.m_IQPairsParams2 = m_IQPairsParams2 == null ? null : newObject;
            newObject.m_IQPairsParams3 = m_IQPairsParams3 == null ? null : newObject;
            newObject.m_IQPairsParams4 = m_IQPairsParams4 == null ? null : newObject;
            newObject.m_IQPairsParams5 = m_IQPairsParams5 == null ? null : newObject;
            newObject.m_IQPairsParams6 = m_IQPairsParams6 == null ? null : newObject;
            newObject.m_IQPairsParams7 = m_IQPairsParams7 == null ? null : newObject;
            newObject.m_IQPairsParams8 = m_IQPairsParams8 == null ? null : newObject;
            newObject.m_IQPairsParams9 = m_IQPairsParams9 == null ? null : newObject;
            newObject.m_IQPairsParams10 = m_IQPairsParams10 == null ? null : newObject;
            newObject.m_IQPairsParams11 = m_IQPairsParams11 == null ? null : newObject;
            newObject.m_IQPairsParams12 = m_IQPairsParams12 == null ? null : newObject;
            newObject.m_IQPairsParams13 = m_IQPairsParams13 == null ? null : newObject;
            newObject.m_IQPairsParams14 = m_IQPairsParams14 == null ? null : newObject;
            newObject.m_IQPairsParams15 = m_IQPairsParams15 == null ? null : newObject;
            newObject.m_IQPairsParams16 = m_IQPairsParams16 == null ? null : newObject;
            newObject.m_IQPairsParams17 = m_IQPairsParams17 == null ? null : newObject;
            newObject.m_IQPairsParams18 = m_IQPairsParams18 == null ? null : newObject;
            newObject.m_IQPairsParams19 = m_IQPairsParams19 == null ? null : newObject;
            newObject.m_IQPairsParams20 = m_IQPairsParams20 == null ? null : newObject;
            newObject.m_IQPairsParams21 = m_IQPairsParams21 == null ? null : newObject;
            newObject.m_IQPairsParams22 = m_IQPairsParams22 == null ? null : newObject;
            newObject.m_IQPairsParams23 = m_IQPairsParams23 == null ? null : newObject;
            newObject.m_IQPairsParams24 = m_IQPairsParams24 == null ? null : newObject;
            newObject.m_IQPairsParams25 = m_IQPairsParams25 == null ? null : newObject;
            newObject.m_IQPairsParams26 = m_IQPairsParams26 == null ? null : newObject;
            newObject.m_IQPairsParams27 = m_IQPairsParams27 == null ? null : newObject;
            // The hardware FFT view field follows the same rule as the IQ pair view fields above.
            newObject.m_HardwareFFTParams15 = m_HardwareFFTParams15 == null ? null : newObject;
            // Returned as object; a caller casts it back to HardwareFFTParameters to reach the
            // settings.
            return newObject;
            }
        /// <summary>
        /// The constructor, sets all the class instance references to this object.
        /// </summary>
        public HardwareFFTParameters()
        {
        // Each view field starts non-null and refers to the new instance itself. The assignments
        // cover the same fields, in the same order, that Clone re-points at the copy.
        this.m_IQPairsParams = this;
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
        this.m_IQPairsParams12 = this;
        this.m_IQPairsParams13 = this;
        this.m_IQPairsParams14 = this;
        this.m_IQPairsParams15 = this;
        this.m_IQPairsParams16 = this;
        this.m_IQPairsParams17 = this;
        this.m_IQPairsParams18 = this;
        this.m_IQPairsParams19 = this;
        this.m_IQPairsParams20 = this;
        this.m_IQPairsParams21 = this;
        this.m_IQPairsParams22 = this;
        this.m_IQPairsParams23 = this;
        this.m_IQPairsParams24 = this;
        this.m_IQPairsParams25 = this;
        this.m_IQPairsParams26 = this;
        this.m_IQPairsParams27 = this;
        // After this constructor a view field can only be null if it is set to null later. In that
        // case Clone keeps it null in the copy, except m_IQPairsParams, which Clone always points
        // at the copy.
        this.m_HardwareFFTParams15 = this;
        }
    }
    }
