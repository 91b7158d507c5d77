/*
 * Turns an APD parameter set into text and into an independent copy. The constructor points a long
 * run of fields at the instance itself. ToString writes one name=value line per property in a
 * fixed order. Arrays become comma-separated lists, and nested setup objects are squeezed onto one
 * line by swapping '=', newlines and ',' for '&', '|' and '%'. Clone starts from a shallow
 * memberwise copy and then gives the copy its own arrays and its own nested setup objects, so
 * later edits to either object leave the other unchanged.
 */
namespace PelraRel.SAPhysics.Apd
{
    #region Using Directives
    using System;
    using System.Text;

    using PelraRel.Physics;
    using PelraRel.SAPhysics.ExternalMixing;
    using PelraRel.SAPhysics.FrequencyMaskTrigger;
    using PelraRel.SAPhysics.IQPairs;

    #endregion

    /// <summary>
    /// Parameter set for the APD physics objects.
    /// This physics is provided by an instrument
    /// </summary>
    public partial class ApdParameters : PhysicsParameters, IApdParams9
    {
        #region Contructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public ApdParameters()
        {
            // Each of these fields is assigned the instance itself, so code that reaches the
            // parameters through any of them reads and writes this same object's state, not a
            // separate store.
            m_IQPairsParams = this;
            m_ApdParams1 = this;
            m_IQPairsParams1 = this;
            m_IQPairsParams2 = this;
            m_IQPairsParams3 = this;
            m_IQPairsParams4 = this;
            m_IQPairsParams5 = this;
            m_IQPairsParams6 = this;
            m_IQPairsParams7 = this;
            m_IQPairsParams8 = this;
            m_IQPairsParams9 = this;
            m_IQPairsParams10 = this;
            m_IQPairsParams11 = this;
            m_IQPairsParams12 = this;
            m_IQPairsParams13 = this;
            m_IQPairsParams14 = this;
            m_IQPairsParams15 = this;
            m_IQPairsParams16 = this;
            m_IQPairsParams17 = this;
            m_IQPairsParams18 = this;
            m_IQPairsParams19 = this;
            m_ApdParams2 = this;
            m_IQPairsParams20 = this;
            m_IQPairsParams21 = this;
            m_IQPairsParams22 = this;
            m_IQPairsParams23 = this;
            m_IQPairsParams24 = this;
            m_IQPairsParams25 = this;
            m_IQPairsParams26 = this;
            m_IQPairsParams27 = this;
            m_ApdParams9 = this;
        }

    #endregion

    #region Methods

        /// <summary>
        /// Create a text representation of the current object
        /// </summary>
        /// <returns> One name=value line per parameter
        /// </returns>
        public override string ToString()
        {
            // Every entry is finished with AppendLine, so each line, including the last one, ends
            // with Environment.NewLine, and the key order below is the order a reader of the text
            // sees.
            StringBuilder sb = new StringBuilder();
            // Scalar values are joined by string concatenation, which calls each value's ToString
            // in the current culture; of the values here, only the channel filter taps are forced
            // to the invariant culture.
            sb.AppendLine("ADCDirect=" + ADCDirect);
            sb.AppendLine("ADCDither=" + ADCDither);
            sb.AppendLine("AcquisitionPoints=" + AcquisitionPoints);
            sb.AppendLine("AcquisitionTime=" + AcquisitionTime);
            sb.AppendLine("AutoAttenuator=" + AutoAttenuator);
            sb.AppendLine("CenterFrequency=" + CenterFrequency);
            sb.AppendLine("DataFormat=" + DataFormat);
            // A null location still produces its key with an empty value, so the set of keys in
            // the output does not depend on which properties are set.
            if (this.DataSourceLocation == null)
            {
                sb.AppendLine("DataSourceLocation=");
            }
            else
            {
                sb.AppendLine("DataSourceLocation=" + DataSourceLocation);
            }
            sb.AppendLine("DataSourceLocationType=" + DataSourceLocationType);
            sb.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType);
            sb.AppendLine("DCCoupled=" + DCCoupled);
            sb.AppendLine("ElecAttBypass=" + ElecAttBypass);
            sb.AppendLine("ElecAttenuation=" + ElecAttenuation);
            sb.AppendLine("ExternalAtten=" + ExternalAtten);
            sb.AppendLine("FilterShape=" + FilterShape);
            sb.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce);
            sb.AppendLine("FrameTriggerPeriod=" + FrameTriggerPeriod);
            sb.AppendLine("FrameTriggerSync=" + FrameTriggerSync);
            sb.AppendLine("IFBW=" + IFBW);
            sb.AppendLine("IFMixACPFilter=" + IFMixACPFilter);
            sb.AppendLine("IFWideMax=" + IFWideMax);
            sb.AppendLine("IFGain=" + IFGain);
            sb.AppendLine("IFType=" + IFType);
            sb.AppendLine("LOMode=" + LOMode);
            sb.AppendLine("MechAttenuation=" + MechAttenuation);
            sb.AppendLine("PreFilterBW=" + PreFilterBW);
            sb.AppendLine("PreFilterEnable=" + PreFilterEnable);
            sb.AppendLine("PreAmpMode=" + PreAmpMode);
            sb.AppendLine("PreSelectorOffset=" + PreSelectorOffset);
            sb.AppendLine("RecycleData=" + RecycleData);
            sb.AppendLine("RFGain=" + RFGain);
            sb.AppendLine("SampleTime=" + SampleTime);
            sb.AppendLine("SignalInput=" + SignalInput);
            sb.AppendLine("TimeCorrections=" + TimeCorrections);
            sb.AppendLine("TriggerDelay=" + TriggerDelay);
            sb.AppendLine("TriggerDelayPoints=" + TriggerDelayPoints);
            sb.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh);
            sb.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow);
            sb.AppendLine("TriggerHoldoff=" + TriggerHoldoff);
            sb.AppendLine("TriggerLevel=" + TriggerLevel);
            sb.AppendLine("TriggerSlope=" + TriggerSlope);
            sb.AppendLine("TriggerSource=" + TriggerSource);
            sb.AppendLine("TriggerTimeout=" + TriggerTimeout);
            sb.AppendLine("Trigger1Output=" + Trigger1Output);
            sb.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity);
            sb.AppendLine("Trigger2Output=" + Trigger2Output);
            sb.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity);
            sb.AppendLine("UsePreSelector=" + UsePreSelector);
            sb.AppendLine("VideoDecimation=" + VideoDecimation);
            sb.AppendLine("VideoDecimationMode=" + VideoDecimationMode);
            sb.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource);
            sb.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency);
            sb.AppendLine("IQAccuracyMode=" + IQAccuracyMode);
            sb.AppendLine("SingleCapture=" + SingleCapture);
            sb.AppendLine("CenterAmptd=" + CenterAmptd);
            sb.AppendLine("AmptdBinRes=" + AmptdBinRes);
            sb.AppendLine("MeasTime=" + MeasTime);
            sb.AppendLine("BlocksPerCapture=" + BlocksPerCapture);
            sb.AppendLine("HistogramUpdateRate=" + HistogramUpdateRate);
            sb.AppendLine("SampleRate=" + SampleRate);
            sb.AppendLine("HistogramSize=" + HistogramSize);
            sb.AppendLine("BlockSize=" + BlockSize);
            sb.AppendLine("Shift=" + Shift);
            sb.AppendLine("Offset=" + Offset);
            sb.AppendLine("HistogramOutOfRange=" + HistogramOutOfRange);
            sb.AppendLine("ContinuousCapture=" + ContinuousCapture);
            sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh);
            sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow);
            // Null gives an empty value, and an empty array gives the same "HWAccListIQConfig="
            // line, so the text does not tell null from empty; every element must be non-null
            // because ToString is called on it.
            if (HWAccListIQConfig == null)
            {
                sb.AppendLine("HWAccListIQConfig=");
            }
            else
            {
                sb.Append("HWAccListIQConfig=");
                // The comma is written before every element except the first, so three entries A,
                // B and C give "A,B,C" with no leading or trailing comma.
                for (int i = 0; i < HWAccListIQConfig.Length; i++)
                {
                    sb.Append((i > 0 ? "," : "") + HWAccListIQConfig[i].ToString());
                }
                // Appending an empty line only ends the list line started with Append, so the next
                // key begins on its own line.
                sb.AppendLine("");
            }
            sb.AppendLine("GateHoldOffMode=" + GateHoldOffMode);
            sb.AppendLine("GateHoldOff=" + GateHoldOff);
            sb.AppendLine("GateRecoveryMode=" + GateRecoveryMode);
            sb.AppendLine("GateRecovery=" + GateRecovery);
            sb.AppendLine("GateDelay=" + GateDelay);
            sb.AppendLine("GateDuration=" + GateDuration);
            sb.AppendLine("GateLevel=" + GateLevel);
            sb.AppendLine("GateMethod=" + GateMethod);
            sb.AppendLine("GateSlope=" + GateSlope);
            sb.AppendLine("GateSource=" + GateSource);
            sb.AppendLine("GateType=" + GateType);
            sb.AppendLine("ChannelFilterAlpha=" + ChannelFilterAlpha);
            sb.AppendLine("ChannelFilterBandwidth=" + ChannelFilterBandwidth);
            sb.AppendLine("ChannelFilterDelay=" + ChannelFilterDelay);
            sb.AppendLine("ChannelFilterTapCount=" + ChannelFilterTapCount);
            sb.AppendLine("ChannelFilterShape=" + ChannelFilterShape);
            // Taps are written in the invariant culture, one after another, separated by commas.
            if (ChannelFilterTaps == null)
            {
                sb.AppendLine("ChannelFilterTaps=");
            }
            else
            {
                sb.Append("ChannelFilterTaps=");
                for (int i = 0; i < ChannelFilterTaps.Length; i++)
                {
                    // With the invariant culture the decimal mark is always '.', so a tap of 0.25
                    // prints as "0.25"; in a culture that uses a decimal comma it would print as
                    // "0,25" and could not be told apart from the list separator.
                    sb.Append((i > 0 ? "," : "") + ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                sb.AppendLine("");
            }
            sb.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync);
            sb.AppendLine("ResourceHandle=" + ResourceHandle);
            sb.AppendLine("AuxIFOutType=" + AuxIFOutType);
            sb.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq);
            sb.AppendLine("SetupOnly=" + SetupOnly);
            sb.AppendLine("EnableAuxTriggerDelay=" + EnableAuxTriggerDelay);
            sb.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType);
            sb.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass);
            sb.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass);
            sb.AppendLine("CaptureID=" + CaptureID);
            // A null capture name is written as an empty value, in the same way as the data source
            // location.
            if (this.CaptureName == null)
            {
                sb.AppendLine("CaptureName=");
            }
            else
            {
                sb.AppendLine("CaptureName=" + CaptureName);
            }
            sb.AppendLine("DeepCapture=" + DeepCapture);
            sb.AppendLine("ArbitrarySampleRate=" + ArbitrarySampleRate);
            sb.AppendLine("RelativeWBBurstTrigger=" + RelativeWBBurstTrigger);
            sb.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + RelativeWBBurstTriggerPeakHoldTime);
            sb.AppendLine("YtfLowNoise=" + YtfLowNoise);
            sb.AppendLine("AccumulationMode=" + AccumulationMode);
            sb.AppendLine("AccumulationCount=" + AccumulationCount);
            sb.AppendLine("AccumulationPeriod=" + AccumulationPeriod);
            sb.AppendLine("CaptureBitPacking=" + CaptureBitPacking);
            sb.AppendLine("GateGlitchMaskHigh=" + GateGlitchMaskHigh);
            sb.AppendLine("GateGlitchMaskLow=" + GateGlitchMaskLow);
            sb.AppendLine("UseRFPreselector=" + UseRFPreselector);
            sb.AppendLine("RFPresel_BandLock=" + RFPresel_BandLock);
            sb.AppendLine("RFPresel_CalPath=" + RFPresel_CalPath);
            sb.AppendLine("RFPresel_FilterTuningFrequency=" + RFPresel_FilterTuningFrequency);
            sb.AppendLine("RFPresel_DDSFrequency=" + RFPresel_DDSFrequency);
            // A null mixer setup gives an empty value; otherwise its own multi-line text is
            // flattened below.
            if (this.MixerSetup == null)
            {
                sb.AppendLine("MixerSetup=");
            }
            else
            {
                // The nested name=value text is put on one line by replacing '=' with '&', each
                // Environment.NewLine with '|' and ',' with '%', in that order; for example "A=1",
                // newline, "B=2,3", newline becomes "A&1|B&2%3|". This keeps the nested text from
                // adding extra lines, keys or list separators to the outer output.
                sb.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox);
            sb.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch);
            sb.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn);
            // Null and empty arrays give the same empty value, and each ID must be non-null
            // because ToString is called on it.
            if (ExtAmpCorIDs == null)
            {
                sb.AppendLine("ExtAmpCorIDs=");
            }
            else
            {
                sb.Append("ExtAmpCorIDs=");
                for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                {
                    sb.Append((i > 0 ? "," : "") + ExtAmpCorIDs[i].ToString());
                }
                sb.AppendLine("");
            }
            sb.AppendLine("ExtendIfFlatness=" + ExtendIfFlatness);
            sb.AppendLine("SyncRoute=" + SyncRoute);
            if (this.FrequencyMaskTriggerSetup == null)
            {
                sb.AppendLine("FrequencyMaskTriggerSetup=");
            }
            else
            {
                // The trigger setup is flattened with the same '&', '|' and '%' replacements as
                // the mixer setup, so both nested objects fit on a single line.
                sb.AppendLine("FrequencyMaskTriggerSetup=" + FrequencyMaskTriggerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("VarPreampGain=" + VarPreampGain);
            sb.AppendLine("FeElectAttenuation=" + FeElectAttenuation);
            sb.AppendLine("AutoFeGainMode=" + AutoFeGainMode);
            sb.AppendLine("AutoFeGain=" + AutoFeGain);
            sb.AppendLine("ExternalRxPreampLevel=" + ExternalRxPreampLevel);
            sb.AppendLine("CustomUserPortEnabled=" + CustomUserPortEnabled);
            sb.AppendLine("IOBCustomOutput=" + IOBCustomOutput);
            sb.AppendLine("DiagnosticMode=" + DiagnosticMode);
            sb.AppendLine("Transceiver1Mode=" + Transceiver1Mode);
            sb.AppendLine("Transceiver2Mode=" + Transceiver2Mode);
            sb.AppendLine("UserPort1Direction=" + UserPort1Direction);
            sb.AppendLine("UserPort2Direction=" + UserPort2Direction);
            sb.AppendLine("LISNType=" + LISNType);
            sb.AppendLine("UserPortLine=" + UserPortLine);
            sb.AppendLine("ProtectiveEarthMode=" + ProtectiveEarthMode);
            sb.AppendLine("HighPassFilterMode=" + HighPassFilterMode);
            if (this.FrontEndSetup == null)
            {
                sb.AppendLine("FrontEndSetup=");
            }
            else
            {
                // The front-end setup is flattened the same way; the null check covers any
                // implementation of the interface, including types that are not cloneable.
                sb.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("SignalPathOptimization=" + SignalPathOptimization);
            sb.AppendLine("Trigger3Output=" + Trigger3Output);
            sb.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity);
            sb.AppendLine("Trigger4Output=" + Trigger4Output);
            sb.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity);
            // Module numbers are joined with commas in array order; null and empty both give an
            // empty value.
            if (SyncRouteConnectedModules == null)
            {
                sb.AppendLine("SyncRouteConnectedModules=");
            }
            else
            {
                sb.Append("SyncRouteConnectedModules=");
                for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                {
                    sb.Append((i > 0 ? "," : "") + SyncRouteConnectedModules[i].ToString());
                }
                sb.AppendLine("");
            }
            sb.AppendLine("TriggerTimeQualificationCriterion=" + TriggerTimeQualificationCriterion);
            sb.AppendLine("TriggerTimeQualifyDuration1=" + TriggerTimeQualifyDuration1);
            sb.AppendLine("TriggerTimeQualifyDuration2=" + TriggerTimeQualifyDuration2);
            sb.AppendLine("ChannelFilterMode=" + ChannelFilterMode);
            sb.AppendLine("IFGainOffset=" + IFGainOffset);
            sb.AppendLine("PxiTriggerOutputIndex=" + PxiTriggerOutputIndex);
            sb.AppendLine("PxiTriggerOutput=" + PxiTriggerOutput);
            sb.AppendLine("PxiTriggerOutputPolarity=" + PxiTriggerOutputPolarity);
            sb.AppendLine("SegmentedCapture=" + SegmentedCapture);
            sb.AppendLine("SegmentCount=" + SegmentCount);
            sb.AppendLine("SegmentPreTrigger=" + SegmentPreTrigger);
            sb.AppendLine("SegmentPreTriggerPoints=" + SegmentPreTriggerPoints);
            sb.AppendLine("SegmentPostTrigger=" + SegmentPostTrigger);
            sb.AppendLine("SegmentPostTriggerPoints=" + SegmentPostTriggerPoints);
            sb.AppendLine("FixedSegmentLength=" + FixedSegmentLength);
            sb.AppendLine("FastSegmentRearm=" + FastSegmentRearm);
            sb.AppendLine("SegmentTrigger=" + SegmentTrigger);
            sb.AppendLine("SegmentTriggerLevel=" + SegmentTriggerLevel);
            sb.AppendLine("SegmentTriggerSlope=" + SegmentTriggerSlope);
            sb.AppendLine("SegmentLength=" + SegmentLength);
            sb.AppendLine("SegmentLengthPoints=" + SegmentLengthPoints);
            sb.AppendLine("ImageProtect=" + ImageProtect);
            sb.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation);
            sb.AppendLine("SyncRouteGroup=" + SyncRouteGroup);
            sb.AppendLine("LoDithering=" + LoDithering);
            sb.AppendLine("ImageShiftType=" + ImageShiftType);
            sb.AppendLine("ImageShiftCustom=" + ImageShiftCustom);
            sb.AppendLine("SegmentTimeout=" + SegmentTimeout);
            sb.AppendLine("SoftwareFilterSelect=" + SoftwareFilterSelect);
            sb.AppendLine("TRPortPathSelect=" + TRPortPathSelect);
            sb.AppendLine("DodgeSpurs=" + DodgeSpurs);
            sb.AppendLine("SegmentTriggerHysteresis=" + SegmentTriggerHysteresis);
            sb.AppendLine("RFPresel_Filter_Selection=" + RFPresel_Filter_Selection);
            sb.AppendLine("AcquisitionPoints64=" + AcquisitionPoints64);
            sb.AppendLine("UsePortInSharedMemoryMap=" + UsePortInSharedMemoryMap);
            // Null and empty arrays both give an empty value.
            if (ExternalCombCalibrationCorrections == null)
            {
                sb.AppendLine("ExternalCombCalibrationCorrections=");
            }
            else
            {
                sb.Append("ExternalCombCalibrationCorrections=");
                for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                {
                    // Guid.ToString uses the hyphenated 32-hex-digit form, which contains no
                    // commas, so the list separator stays clear.
                    sb.Append((i > 0 ? "," : "") + ExternalCombCalibrationCorrections[i].ToString());
                }
                sb.AppendLine("");
            }
            // The result is a single string with one line per key, in the order written above.
            return sb.ToString();
        }

        /// <summary>
        /// Create a copy of the current Object
        /// </summary>
        /// <returns> A copy of the current object
        /// </returns>
        public override object Clone()
        {
            // MemberwiseClone copies every field as it stands, so value-type fields are already
            // separate, but reference fields still point at the source's objects until they are
            // replaced below. The runtime type is kept, so the cast succeeds for this class and
            // for any subclass.
            ApdParameters res = MemberwiseClone() as ApdParameters;
            // Strings are immutable, so the clone and the source can hold the same text without
            // either one changing the other.
            if (DataSourceLocation != null) res.DataSourceLocation = DataSourceLocation.Clone() as string;
            if (HWAccListIQConfig != null)
            {
                // Each element is cloned on its own, so the clone's list shares neither the array
                // nor its entries with the source; a null element would throw here, so entries
                // must be non-null.
                res.HWAccListIQConfig = new HWAccListIQInfo[HWAccListIQConfig.Length];
                for (int i = 0; i < HWAccListIQConfig.Length; i++)
                {
                    res.HWAccListIQConfig[i] = HWAccListIQConfig[i].Clone() as HWAccListIQInfo;
                }
            }
            if (ChannelFilterTaps != null)
            {
                // The taps are doubles, a value type, so copying them into a new array of the same
                // length gives a fully separate copy: changing a tap in the clone leaves the
                // source's taps unchanged.
                res.ChannelFilterTaps = new double[ChannelFilterTaps.Length];
                Array.Copy(ChannelFilterTaps, res.ChannelFilterTaps, ChannelFilterTaps.Length);
            }
            if (CaptureName != null) res.CaptureName = CaptureName.Clone() as string;
            // This object is copied even though ToString does not write it; the 'as' cast yields
            // null if its Clone returns some other type.
            if (DataMarshallingObject != null) res.DataMarshallingObject = DataMarshallingObject.Clone() as PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject;
            // The mixer setup gets its own copy, so changes made through the clone do not reach
            // the source's mixer setup.
            if (MixerSetup != null) res.MixerSetup = MixerSetup.Clone() as MixerSetup;
            if (ExtAmpCorIDs != null)
            {
                // A new string array is built, so adding or replacing IDs in the clone does not
                // touch the source's array; each element must be non-null because Clone is called
                // on it.
                res.ExtAmpCorIDs = new string[ExtAmpCorIDs.Length];
                for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                {
                    res.ExtAmpCorIDs[i] = ExtAmpCorIDs[i].Clone() as string;
                }
            }
            // The trigger setup is cloned the same way as the mixer setup; a null setup keeps the
            // null that MemberwiseClone copied.
            if (FrequencyMaskTriggerSetup != null) res.FrequencyMaskTriggerSetup = FrequencyMaskTriggerSetup.Clone() as FrequencyMaskTriggerSetup;
            // The front-end setup is copied only when its runtime type implements ICloneable; 'is'
            // is false for null, and in the other cases the clone keeps the same reference it got
            // from MemberwiseClone. The direct cast throws InvalidCastException if Clone returns
            // something that is not an IFrontEndSetup.
            if (FrontEndSetup is ICloneable) res.FrontEndSetup = (PowerRanging.IFrontEndSetup)((ICloneable)FrontEndSetup).Clone();
            if (SyncRouteConnectedModules != null)
            {
                // The module numbers are ints, so Array.Copy into a new array gives an independent
                // copy of the same length.
                res.SyncRouteConnectedModules = new int[SyncRouteConnectedModules.Length];
                Array.Copy(SyncRouteConnectedModules, res.SyncRouteConnectedModules, SyncRouteConnectedModules.Length);
            }
            if (ExternalCombCalibrationCorrections != null)
            {
                // Guid is a value type, so the copied array holds separate values and shares
                // nothing with the source.
                res.ExternalCombCalibrationCorrections = new Guid[ExternalCombCalibrationCorrections.Length];
                Array.Copy(ExternalCombCalibrationCorrections, res.ExternalCombCalibrationCorrections, ExternalCombCalibrationCorrections.Length);
            }
            // The clone's arrays and nested setup objects are now its own, except for a front-end
            // setup that is not cloneable, which stays shared.
            return res;
        }

        #endregion
    }
}
