/*
 * Turns an EMC time domain parameter set into a readable text dump and makes independent copies of
 * it. ToString writes one "Name=value" line per setting in a fixed order, printing null strings
 * and arrays as an empty value, joining array elements with commas, and folding nested setup
 * objects onto a single line. Clone starts from a shallow memberwise copy, then repoints the
 * interface view fields at the copy and replaces string, array and nested object fields with their
 * own copies. The constructor and Clone share one rule: every non-null view field refers to the
 * object that holds it.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using PelraRel.Physics;
using System.Runtime.Serialization;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// A set of parameters a user wants to set (configure) when using the EMC Time Domain hardware.
    /// </summary>
    public partial class EMCTimeDomainParameters : PhysicsParameters, IEMCTimeDomainParams9, ISerializable
    {
        #region ToString

        //-------------------------------------------------------------------------
        public override string ToString()
        {
            // Builds the dump as a list of lines, each ended by Environment.NewLine through
            // AppendLine; the order of the statements below is the order of the lines in the
            // output.
            StringBuilder sb = new StringBuilder();

            // Scalar values go through string concatenation, which calls each value's ToString
            // with the current culture, so a double such as 1.5 may print as "1,5" under a culture
            // with a comma decimal separator; only ChannelFilterTaps below is formatted with the
            // invariant culture.
            sb.AppendLine("ADCDirect=" + this.ADCDirect);
            sb.AppendLine("ADCDither=" + this.ADCDither);
            sb.AppendLine("AcquisitionPoints=" + this.AcquisitionPoints);
            sb.AppendLine("AcquisitionTime=" + this.AcquisitionTime);
            sb.AppendLine("AutoAttenuator=" + this.AutoAttenuator);
            sb.AppendLine("CenterFrequency=" + this.CenterFrequency);
            sb.AppendLine("DataFormat=" + this.DataFormat);
			// A null DataSourceLocation is written as the key with nothing after the "=", so the
			// line is still present and the position of every later line stays the same.
			if (this.DataSourceLocation == null)
			{
			    sb.AppendLine("DataSourceLocation=");
			}
			else
			{
                sb.AppendLine("DataSourceLocation=" + this.DataSourceLocation);
			}
            sb.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType);
            sb.AppendLine("DataSourceSimulationType=" + this.DataSourceSimulationType);
            sb.AppendLine("DCCoupled=" + this.DCCoupled);
            sb.AppendLine("ElecAttBypass=" + this.ElecAttBypass);
            sb.AppendLine("ElecAttenuation=" + this.ElecAttenuation);
            sb.AppendLine("ExternalAtten=" + this.ExternalAtten);
            sb.AppendLine("FilterShape=" + this.FilterShape);
            sb.AppendLine("FrameTrigOffsetOnce=" + this.FrameTrigOffsetOnce);
            sb.AppendLine("FrameTriggerPeriod=" + this.FrameTriggerPeriod);
            sb.AppendLine("FrameTriggerSync=" + this.FrameTriggerSync);
            sb.AppendLine("IFBW=" + this.IFBW);
            sb.AppendLine("IFMixACPFilter=" + this.IFMixACPFilter);
            sb.AppendLine("IFWideMax=" + this.IFWideMax);
            sb.AppendLine("IFGain=" + this.IFGain);
            sb.AppendLine("IFType=" + this.IFType);
            sb.AppendLine("LOMode=" + this.LOMode);
            sb.AppendLine("MechAttenuation=" + this.MechAttenuation);
            sb.AppendLine("PreFilterBW=" + this.PreFilterBW);
            sb.AppendLine("PreFilterEnable=" + this.PreFilterEnable);
            sb.AppendLine("PreAmpMode=" + this.PreAmpMode);
            sb.AppendLine("PreSelectorOffset=" + this.PreSelectorOffset);
            sb.AppendLine("RecycleData=" + this.RecycleData);
            sb.AppendLine("RFGain=" + this.RFGain);
            sb.AppendLine("SampleTime=" + this.SampleTime);
            sb.AppendLine("SignalInput=" + this.SignalInput);
            sb.AppendLine("TimeCorrections=" + this.TimeCorrections);
            sb.AppendLine("TriggerDelay=" + this.TriggerDelay);
            sb.AppendLine("TriggerDelayPoints=" + this.TriggerDelayPoints);
            sb.AppendLine("TriggerGlitchMaskHigh=" + this.TriggerGlitchMaskHigh);
            sb.AppendLine("TriggerGlitchMaskLow=" + this.TriggerGlitchMaskLow);
            sb.AppendLine("TriggerHoldoff=" + this.TriggerHoldoff);
            sb.AppendLine("TriggerLevel=" + this.TriggerLevel);
            sb.AppendLine("TriggerSlope=" + this.TriggerSlope);
            sb.AppendLine("TriggerSource=" + this.TriggerSource);
            sb.AppendLine("TriggerTimeout=" + this.TriggerTimeout);
            sb.AppendLine("Trigger1Output=" + this.Trigger1Output);
            sb.AppendLine("Trigger1OutputPolarity=" + this.Trigger1OutputPolarity);
            sb.AppendLine("Trigger2Output=" + this.Trigger2Output);
            sb.AppendLine("Trigger2OutputPolarity=" + this.Trigger2OutputPolarity);
            sb.AppendLine("UsePreSelector=" + this.UsePreSelector);
            sb.AppendLine("VideoDecimation=" + this.VideoDecimation);
            sb.AppendLine("VideoDecimationMode=" + this.VideoDecimationMode);
            sb.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource);
            sb.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency);
            sb.AppendLine("IQAccuracyMode=" + this.IQAccuracyMode);
            sb.AppendLine("FFTSize=" + this.FFTSize);
            sb.AppendLine("RBW=" + this.RBW);
            sb.AppendLine("PercentOverlap=" + this.PercentOverlap);
            sb.AppendLine("NumberOfBinsPerRBW=" + this.NumberOfBinsPerRBW);
            sb.AppendLine("DetectorMode1=" + this.DetectorMode1);
            sb.AppendLine("DetectorMode2=" + this.DetectorMode2);
            sb.AppendLine("DetectorMode3=" + this.DetectorMode3);
            sb.AppendLine("DetectorMode4=" + this.DetectorMode4);
            sb.AppendLine("NumDetectors=" + this.NumDetectors);
            sb.AppendLine("DwellTime=" + this.DwellTime);
            sb.AppendLine("AvailableIFBW=" + this.AvailableIFBW);
            sb.AppendLine("NoiseCorrectionOn=" + this.NoiseCorrectionOn);
            sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + this.FrameTrigSyncGlitchMaskHigh);
            sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + this.FrameTrigSyncGlitchMaskLow);
			// A null HWAccListIQConfig and an empty one both produce "HWAccListIQConfig=" with no
			// value, so the text alone cannot tell the two apart.
			if (this.HWAccListIQConfig == null)
			{
                sb.AppendLine("HWAccListIQConfig=");
			}
			else
			{
                sb.Append("HWAccListIQConfig=");
                // Each element is concatenated through its own ToString, with a comma before every
                // element except the first, so two entries a and b give "HWAccListIQConfig=a,b".
                for (int i = 0; i < this.HWAccListIQConfig.Length; i++)
                {
                    sb.Append(((i > 0) ? "," : "") + this.HWAccListIQConfig[i]);
                }
                // Ends the line started by Append above; without it the next key would run on
                // directly after the last element.
                sb.AppendLine("");
			}
            sb.AppendLine("GateHoldOffMode=" + this.GateHoldOffMode);
            sb.AppendLine("GateHoldOff=" + this.GateHoldOff);
            sb.AppendLine("GateRecoveryMode=" + this.GateRecoveryMode);
            sb.AppendLine("GateRecovery=" + this.GateRecovery);
            sb.AppendLine("GateDelay=" + this.GateDelay);
            sb.AppendLine("GateDuration=" + this.GateDuration);
            sb.AppendLine("GateLevel=" + this.GateLevel);
            sb.AppendLine("GateMethod=" + this.GateMethod);
            sb.AppendLine("GateSlope=" + this.GateSlope);
            sb.AppendLine("GateSource=" + this.GateSource);
            sb.AppendLine("GateType=" + this.GateType);
            sb.AppendLine("ChannelFilterAlpha=" + this.ChannelFilterAlpha);
            sb.AppendLine("ChannelFilterBandwidth=" + this.ChannelFilterBandwidth);
            sb.AppendLine("ChannelFilterDelay=" + this.ChannelFilterDelay);
            sb.AppendLine("ChannelFilterTapCount=" + this.ChannelFilterTapCount);
            sb.AppendLine("ChannelFilterShape=" + this.ChannelFilterShape);
			if (this.ChannelFilterTaps == null)
			{
                sb.AppendLine("ChannelFilterTaps=");
			}
			else
			{
                sb.Append("ChannelFilterTaps=");
                // Taps are listed with "," between them; for {0.5, 1} the line reads
                // "ChannelFilterTaps=0.5,1", using the invariant culture's number format.
                for (int i = 0; i < this.ChannelFilterTaps.Length; i++)
                {
                    sb.Append(((i > 0) ? "," : "") + this.ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                sb.AppendLine("");
			}
            sb.AppendLine("ForceFrameTrigSync=" + this.ForceFrameTrigSync);
            sb.AppendLine("ResourceHandle=" + this.ResourceHandle);
            sb.AppendLine("AuxIFOutType=" + this.AuxIFOutType);
            sb.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq);
            sb.AppendLine("SetupOnly=" + this.SetupOnly);
            sb.AppendLine("EnableAuxTriggerDelay=" + this.EnableAuxTriggerDelay);
            sb.AppendLine("ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType);
            sb.AppendLine("LowBandSwitchBypass=" + this.LowBandSwitchBypass);
            sb.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass);
            sb.AppendLine("CaptureID=" + this.CaptureID);
			if (this.CaptureName == null)
			{
                sb.AppendLine("CaptureName=");
			}
			else
			{
                sb.AppendLine("CaptureName=" + this.CaptureName);
			}
            sb.AppendLine("DeepCapture=" + this.DeepCapture);
            sb.AppendLine("ArbitrarySampleRate=" + this.ArbitrarySampleRate);
            sb.AppendLine("RelativeWBBurstTrigger=" + this.RelativeWBBurstTrigger);
            sb.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + this.RelativeWBBurstTriggerPeakHoldTime);
            sb.AppendLine("YtfLowNoise=" + this.YtfLowNoise);
            sb.AppendLine("AccumulationMode=" + this.AccumulationMode);
            sb.AppendLine("AccumulationCount=" + this.AccumulationCount);
            sb.AppendLine("AccumulationPeriod=" + this.AccumulationPeriod);
            sb.AppendLine("CaptureBitPacking=" + this.CaptureBitPacking);
            sb.AppendLine("GateGlitchMaskHigh=" + this.GateGlitchMaskHigh);
            sb.AppendLine("GateGlitchMaskLow=" + this.GateGlitchMaskLow);
            sb.AppendLine("UseRFPreselector=" + this.UseRFPreselector);
            sb.AppendLine("RFPresel_BandLock=" + this.RFPresel_BandLock);
            sb.AppendLine("RFPresel_CalPath=" + this.RFPresel_CalPath);
            sb.AppendLine("RFPresel_FilterTuningFrequency=" + this.RFPresel_FilterTuningFrequency);
            sb.AppendLine("RFPresel_DDSFrequency=" + this.RFPresel_DDSFrequency);
			if (this.MixerSetup == null)
			{
                sb.AppendLine("MixerSetup=");
			}
			else
			{
                // Rewrites the nested setup's multi-line text so it stays on this one line and
                // does not clash with the outer separators: "=" becomes "&", each
                // Environment.NewLine becomes "|", and "," becomes "%". Nested text "A=1", a line
                // break, then "B=2,3" comes out as "MixerSetup=A&1|B&2%3".
                sb.AppendLine("MixerSetup=" + this.MixerSetup.ToString().Replace("=","&").Replace(Environment.NewLine,"|").Replace(",","%"));
			}
            sb.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox);
            sb.AppendLine("ExternalRxInSwitch=" + this.ExternalRxInSwitch);
            sb.AppendLine("ExternalRxPreampOn=" + this.ExternalRxPreampOn);
			if (this.ExtAmpCorIDs == null)
			{
                sb.AppendLine("ExtAmpCorIDs=");
			}
			else
			{
                sb.Append("ExtAmpCorIDs=");
                for (int i = 0; i < this.ExtAmpCorIDs.Length; i++)
                {
                    sb.Append(((i > 0) ? "," : "") + this.ExtAmpCorIDs[i]);
                }
                sb.AppendLine("");
			}
            sb.AppendLine("ExtendIfFlatness=" + this.ExtendIfFlatness);
            sb.AppendLine("SyncRoute=" + this.SyncRoute);
			if (this.FrequencyMaskTriggerSetup == null)
			{
                sb.AppendLine("FrequencyMaskTriggerSetup=");
			}
			else
			{
                // Same three replacements as for MixerSetup, in the same order, so the frequency
                // mask trigger setup also fits on a single line.
                sb.AppendLine("FrequencyMaskTriggerSetup=" + this.FrequencyMaskTriggerSetup.ToString().Replace("=","&").Replace(Environment.NewLine,"|").Replace(",","%"));
			}
            sb.AppendLine("VarPreampGain=" + this.VarPreampGain);
            sb.AppendLine("FeElectAttenuation=" + this.FeElectAttenuation);
            sb.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode);
            sb.AppendLine("AutoFeGain=" + this.AutoFeGain);
            sb.AppendLine("ExternalRxPreampLevel=" + this.ExternalRxPreampLevel);
            sb.AppendLine("CustomUserPortEnabled=" + this.CustomUserPortEnabled);
            sb.AppendLine("IOBCustomOutput=" + this.IOBCustomOutput);
            sb.AppendLine("DiagnosticMode=" + this.DiagnosticMode);
            sb.AppendLine("Transceiver1Mode=" + this.Transceiver1Mode);
            sb.AppendLine("Transceiver2Mode=" + this.Transceiver2Mode);
            sb.AppendLine("UserPort1Direction=" + this.UserPort1Direction);
            sb.AppendLine("UserPort2Direction=" + this.UserPort2Direction);
            sb.AppendLine("LISNType=" + this.LISNType);
            sb.AppendLine("UserPortLine=" + this.UserPortLine);
            sb.AppendLine("ProtectiveEarthMode=" + this.ProtectiveEarthMode);
            sb.AppendLine("HighPassFilterMode=" + this.HighPassFilterMode);
			// FrontEndSetup is printed through its ToString whatever its concrete type; Clone
			// below treats it differently and copies it only when it implements ICloneable.
			if (this.FrontEndSetup == null)
			{
                sb.AppendLine("FrontEndSetup=");
			}
			else
			{
                sb.AppendLine("FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=","&").Replace(Environment.NewLine,"|").Replace(",","%"));
			}
            sb.AppendLine("SignalPathOptimization=" + this.SignalPathOptimization);
            sb.AppendLine("Trigger3Output=" + this.Trigger3Output);
            sb.AppendLine("Trigger3OutputPolarity=" + this.Trigger3OutputPolarity);
            sb.AppendLine("Trigger4Output=" + this.Trigger4Output);
            sb.AppendLine("Trigger4OutputPolarity=" + this.Trigger4OutputPolarity);
			// The connected module numbers are joined with commas like the other arrays; an empty
			// array prints the same as a null one.
			if (this.SyncRouteConnectedModules == null)
			{
                sb.AppendLine("SyncRouteConnectedModules=");
			}
			else
			{
                sb.Append("SyncRouteConnectedModules=");
                for (int i = 0; i < this.SyncRouteConnectedModules.Length; i++)
                {
                    sb.Append(((i > 0) ? "," : "") + this.SyncRouteConnectedModules[i]);
                }
                sb.AppendLine("");
			}
            sb.AppendLine("TriggerTimeQualificationCriterion=" + this.TriggerTimeQualificationCriterion);
            sb.AppendLine("TriggerTimeQualifyDuration1=" + this.TriggerTimeQualifyDuration1);
            sb.AppendLine("TriggerTimeQualifyDuration2=" + this.TriggerTimeQualifyDuration2);
            sb.AppendLine("ChannelFilterMode=" + this.ChannelFilterMode);
            sb.AppendLine("IFGainOffset=" + this.IFGainOffset);
            sb.AppendLine("PxiTriggerOutputIndex=" + this.PxiTriggerOutputIndex);
            sb.AppendLine("PxiTriggerOutput=" + this.PxiTriggerOutput);
            sb.AppendLine("PxiTriggerOutputPolarity=" + this.PxiTriggerOutputPolarity);
            sb.AppendLine("SegmentedCapture=" + this.SegmentedCapture);
            sb.AppendLine("SegmentCount=" + this.SegmentCount);
            sb.AppendLine("SegmentPreTrigger=" + this.SegmentPreTrigger);
            sb.AppendLine("SegmentPreTriggerPoints=" + this.SegmentPreTriggerPoints);
            sb.AppendLine("SegmentPostTrigger=" + this.SegmentPostTrigger);
            sb.AppendLine("SegmentPostTriggerPoints=" + this.SegmentPostTriggerPoints);
            sb.AppendLine("FixedSegmentLength=" + this.FixedSegmentLength);
            sb.AppendLine("FastSegmentRearm=" + this.FastSegmentRearm);
            sb.AppendLine("SegmentTrigger=" + this.SegmentTrigger);
            sb.AppendLine("SegmentTriggerLevel=" + this.SegmentTriggerLevel);
            sb.AppendLine("SegmentTriggerSlope=" + this.SegmentTriggerSlope);
            sb.AppendLine("SegmentLength=" + this.SegmentLength);
            sb.AppendLine("SegmentLengthPoints=" + this.SegmentLengthPoints);
            sb.AppendLine("ImageProtect=" + this.ImageProtect);
            sb.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation);
            sb.AppendLine("SyncRouteGroup=" + this.SyncRouteGroup);
            sb.AppendLine("LoDithering=" + this.LoDithering);
            sb.AppendLine("ImageShiftType=" + this.ImageShiftType);
            sb.AppendLine("ImageShiftCustom=" + this.ImageShiftCustom);
            sb.AppendLine("SegmentTimeout=" + this.SegmentTimeout);
            sb.AppendLine("SoftwareFilterSelect=" + this.SoftwareFilterSelect);
            sb.AppendLine("TRPortPathSelect=" + this.TRPortPathSelect);
            sb.AppendLine("DodgeSpurs=" + this.DodgeSpurs);
            sb.AppendLine("SegmentTriggerHysteresis=" + this.SegmentTriggerHysteresis);
            sb.AppendLine("RFPresel_Filter_Selection=" + this.RFPresel_Filter_Selection);
            sb.AppendLine("AcquisitionPoints64=" + this.AcquisitionPoints64);
            sb.AppendLine("UsePortInSharedMemoryMap=" + this.UsePortInSharedMemoryMap);
			// Each Guid prints through concatenation in its default hyphenated form, with commas
			// between entries.
			if (this.ExternalCombCalibrationCorrections == null)
			{
                sb.AppendLine("ExternalCombCalibrationCorrections=");
			}
			else
			{
                sb.Append("ExternalCombCalibrationCorrections=");
                for (int i = 0; i < this.ExternalCombCalibrationCorrections.Length; i++)
                {
                    sb.Append(((i > 0) ? "," : "") + this.ExternalCombCalibrationCorrections[i]);
                }
                sb.AppendLine("");
			}
            sb.AppendLine("NumIterations=" + this.NumIterations);
            // The returned text ends with a line break, since the last entry is also written with
            // AppendLine.
            return sb.ToString();
        }
        #endregion


        //-------------------------------------------------------------------------
        public override object Clone()
        {
            // MemberwiseClone copies every field as it is: value-type fields become independent,
            // but every reference field still points at the original's objects, which is why the
            // steps below replace them. Its result has the same runtime type as this object, so
            // the "as" cast yields a non-null copy.
            EMCTimeDomainParameters clone = this.MemberwiseClone() as EMCTimeDomainParameters;

            // Each interface view field of the copy refers to the copy itself; an absent version stays null.
			clone.m_IQPairsParams = clone;
			clone.m_EMCTimeDomainParams1 = m_EMCTimeDomainParams1 == null ? null : clone;
			clone.m_IQPairsParams1 = m_IQPairsParams1 == null ? null : clone;
			clone.m_IQPairsParams2 = m_IQPairsParams2 == null ? null : clone;
			clone.m_IQPairsParams3 = m_IQPairsParams3 == null ? null : clone;
			clone.m_IQPairsParams4 = m_IQPairsParams4 == null ? null : clone;
			clone.m_IQPairsParams5 = m_IQPairsParams5 == null ? null : clone;
			clone.m_IQPairsParams6 = m_IQPairsParams6 == null ? null : clone;
			clone.m_IQPairsParams7 = m_IQPairsParams7 == null ? null : clone;
			clone.m_IQPairsParams8 = m_IQPairsParams8 == null ? null : clone;
			clone.m_IQPairsParams9 = m_IQPairsParams9 == null ? null : clone;
			clone.m_IQPairsParams10 = m_IQPairsParams10 == null ? null : clone;
			clone.m_IQPairsParams11 = m_IQPairsParams11 == null ? null : clone;
			clone.m_IQPairsParams12 = m_IQPairsParams12 == null ? null : clone;
			clone.m_IQPairsParams13 = m_IQPairsParams13 == null ? null : clone;
			clone.m_IQPairsParams14 = m_IQPairsParams14 == null ? null : clone;
			clone.m_IQPairsParams15 = m_IQPairsParams15 == null ? null : clone;
			clone.m_IQPairsParams16 = m_IQPairsParams16 == null ? null : clone;
			clone.m_IQPairsParams17 = m_IQPairsParams17 == null ? null : clone;
			clone.m_IQPairsParams18 = m_IQPairsParams18 == null ? null : clone;
			clone.m_IQPairsParams19 = m_IQPairsParams19 == null ? null : clone;
			clone.m_IQPairsParams20 = m_IQPairsParams20 == null ? null : clone;
			clone.m_IQPairsParams21 = m_IQPairsParams21 == null ? null : clone;
			clone.m_IQPairsParams22 = m_IQPairsParams22 == null ? null : clone;
			clone.m_IQPairsParams23 = m_IQPairsParams23 == null ? null : clone;
			clone.m_IQPairsParams24 = m_IQPairsParams24 == null ? null : clone;
			clone.m_IQPairsParams25 = m_IQPairsParams25 == null ? null : clone;
			clone.m_IQPairsParams26 = m_IQPairsParams26 == null ? null : clone;
			clone.m_IQPairsParams27 = m_IQPairsParams27 == null ? null : clone;
			clone.m_EMCTimeDomainParams4 = m_EMCTimeDomainParams4 == null ? null : clone;
			clone.m_EMCTimeDomainParams9 = m_EMCTimeDomainParams9 == null ? null : clone;

            // string.Clone returns the same instance; strings are immutable, so sharing it cannot
            // let the copy and the original change each other.
            if (this.DataSourceLocation != null)
                clone.DataSourceLocation = (string)this.DataSourceLocation.Clone();
            // A fresh array is needed: with the array shared by MemberwiseClone, storing a new
            // element in one object's array would show up in the other's as well.
            if (this.HWAccListIQConfig != null)
            {
                clone.HWAccListIQConfig = new HWAccListIQInfo[this.HWAccListIQConfig.Length];
                for (int i = 0; i < this.HWAccListIQConfig.Length; i++)
                {
                    // Each element is cloned, so the copy owns its own entries; a null element
                    // stays null.
                    clone.HWAccListIQConfig[i] = this.HWAccListIQConfig[i] == null ? null : this.HWAccListIQConfig[i].Clone() as HWAccListIQInfo;
                }
            }
            // Doubles are values, so Array.Copy into a new array of equal length makes the taps
            // fully independent; a zero-length array becomes a new zero-length array.
            if (this.ChannelFilterTaps != null)
            {
                clone.ChannelFilterTaps = new double[this.ChannelFilterTaps.Length];
                Array.Copy(this.ChannelFilterTaps, clone.ChannelFilterTaps, this.ChannelFilterTaps.Length);
            }
            // A null CaptureName needs no step here, because MemberwiseClone has already carried
            // the null into the copy.
            if (this.CaptureName != null)
                clone.CaptureName = (string)this.CaptureName.Clone();
            // The nested object's own Clone decides how deep this copy goes; if it returns
            // something that is not a DataMarshallingObject, the "as" cast leaves the copy's field
            // null.
            if (this.DataMarshallingObject != null)
                clone.DataMarshallingObject = this.DataMarshallingObject.Clone() as DataMarshalling.DataMarshallingObject;
            // With its own MixerSetup the copy can change its mixer settings without touching the
            // original's; the "as" cast gives null if Clone returns another type.
            if (this.MixerSetup != null)
            {
                clone.MixerSetup = this.MixerSetup.Clone() as ExternalMixing.MixerSetup;
            }
            // The "is" test is false both for null and for a setup that does not implement
            // ICloneable; in either case the copy keeps the reference MemberwiseClone gave it, so
            // such a front-end setup stays shared between the two objects.
            if (this.FrontEndSetup is ICloneable)
                clone.FrontEndSetup = (PowerRanging.IFrontEndSetup)((ICloneable)this.FrontEndSetup).Clone();
            // A new array of the same length is filled element by element, so replacing an ID in
            // one object's array leaves the other's unchanged.
            if (this.ExtAmpCorIDs != null)
            {
                clone.ExtAmpCorIDs = new string[this.ExtAmpCorIDs.Length];
                for (int i = 0; i < this.ExtAmpCorIDs.Length; i++)
                {
                    // A null entry in ExtAmpCorIDs stays null.
                    clone.ExtAmpCorIDs[i] = this.ExtAmpCorIDs[i] == null ? null : this.ExtAmpCorIDs[i].Clone() as string;
                }
            }
            // Same pattern as MixerSetup: the copy gets its own frequency mask trigger setup from
            // that object's Clone.
            if (this.FrequencyMaskTriggerSetup != null)
            {
                clone.FrequencyMaskTriggerSetup = this.FrequencyMaskTriggerSetup.Clone() as FrequencyMaskTrigger.FrequencyMaskTriggerSetup;
            }
            // Ints are values, so Array.Copy into a new array gives the copy a fully separate list
            // of connected modules.
            if (this.SyncRouteConnectedModules != null)
            {
                clone.SyncRouteConnectedModules = new int[this.SyncRouteConnectedModules.Length];
                Array.Copy(this.SyncRouteConnectedModules, clone.SyncRouteConnectedModules, this.SyncRouteConnectedModules.Length);
            }
            // Guid is a value type, so copying the entries into a new array also gives independent
            // storage.
            if (this.ExternalCombCalibrationCorrections != null)
            {
                clone.ExternalCombCalibrationCorrections = new Guid[this.ExternalCombCalibrationCorrections.Length];
                Array.Copy(this.ExternalCombCalibrationCorrections, clone.ExternalCombCalibrationCorrections, this.ExternalCombCalibrationCorrections.Length);
            }

            // Every field not replaced above keeps what MemberwiseClone copied, so any reference
            // it holds is shared with the original.
            return clone;
        }

        /// <summary>
        /// Points each interface view field at the new object itself, so every one of them is
        /// non-null right after construction; Clone then reproduces this by testing the same fields
        /// for null and repointing the non-null ones at the copy.
        /// </summary>
        public EMCTimeDomainParameters()
        {
			m_IQPairsParams = this;
			m_EMCTimeDomainParams1 = this;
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
			m_IQPairsParams20 = this;
			m_IQPairsParams21 = this;
			m_IQPairsParams22 = this;
			m_IQPairsParams23 = this;
			m_IQPairsParams24 = this;
			m_IQPairsParams25 = this;
			m_IQPairsParams26 = this;
			m_IQPairsParams27 = this;
			m_EMCTimeDomainParams4 = this;
			m_EMCTimeDomainParams9 = this;
        }
    }
}
