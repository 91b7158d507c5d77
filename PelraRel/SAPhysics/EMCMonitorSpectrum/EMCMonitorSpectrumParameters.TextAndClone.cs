/*
 * Turns the parameter set into text and copies it. ToString writes one Name=value line per setting
 * in a fixed order, and joins array items with commas. It writes a null string, array or setup as
 * an empty value, and flattens each nested setup onto a single line by swapping its '=', line
 * breaks and commas for other characters. Clone starts from MemberwiseClone, gives the copy its
 * own arrays and nested setups, and points the copy's interface view fields at the copy. The
 * constructor points those view fields at the new object itself, and Clone uses whether each one
 * is null to decide which views the copy gets.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;
using System.Text;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>Field object with EMC Monitor Spectrum parameters.</summary>
    public partial class EMCMonitorSpectrumParameters : PelraRel.Physics.PhysicsParameters, IEMCMonitorSpectrumParams10, PelraRel.SAPhysics.EMCTimeDomain.IEMCTimeDomainParams9, PelraRel.SAPhysics.IQPairs.IIQPairsParams27, ISerializable
    {
        /// <summary>Returns a string representation of the object.</summary>
        /// <returns>A String that represents the current Object.</returns>
        public override string ToString()
        {
            // The text is built in one StringBuilder pass with a fixed line order, and every
            // setting gets one line of the form Name=value. Two objects with equal settings
            // therefore give the same text under the same culture. The m_ interface view fields
            // and DataMarshallingObject are not written, so they have no effect on the output.
            StringBuilder outStr = new StringBuilder();
                // Scalar values use their type's parameterless ToString, which formats numeric
                // types with the current culture. Only ChannelFilterTaps below forces the
                // invariant culture. The same settings can therefore print differently on machines
                // with different culture settings.
                outStr.AppendLine("ADCDirect=" + ADCDirect.ToString());
                outStr.AppendLine("ADCDither=" + ADCDither.ToString());
                // AcquisitionPoints, AcquisitionTime and the later AcquisitionPoints64 are each
                // written as stored. ToString doesn't check them against one another.
                outStr.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString());
                outStr.AppendLine("AcquisitionTime=" + AcquisitionTime.ToString());
                outStr.AppendLine("AutoAttenuator=" + AutoAttenuator.ToString());
                outStr.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
                outStr.AppendLine("DataFormat=" + DataFormat.ToString());
                // A null string is written as an empty value, the same output as an empty string,
                // so the text alone can't tell null from "".
                if (DataSourceLocation == null)
                {
                    // Writing the bare name still emits a line, so the number of lines in the
                    // output doesn't depend on which members are null. The same holds for every
                    // null branch below.
                    outStr.AppendLine("DataSourceLocation=");
                }
                else
                {
                    // The string goes in unescaped, unlike the nested setups further down. An '='
                    // or a line break inside it appears as is, and a line break would split this
                    // setting across two lines of output.
                    outStr.AppendLine("DataSourceLocation=" + DataSourceLocation);
                }
                outStr.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());
                outStr.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString());
                outStr.AppendLine("DCCoupled=" + DCCoupled.ToString());
                outStr.AppendLine("ElecAttBypass=" + ElecAttBypass.ToString());
                outStr.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
                outStr.AppendLine("ExternalAtten=" + ExternalAtten.ToString());
                outStr.AppendLine("FilterShape=" + FilterShape.ToString());
                // The frame trigger settings here are separate from the frame-sync glitch masks
                // and ForceFrameTrigSync, which appear much later. The output order follows this
                // method, not any grouping by feature.
                outStr.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce.ToString());
                outStr.AppendLine("FrameTriggerPeriod=" + FrameTriggerPeriod.ToString());
                outStr.AppendLine("FrameTriggerSync=" + FrameTriggerSync.ToString());
                outStr.AppendLine("IFBW=" + IFBW.ToString());
                outStr.AppendLine("IFMixACPFilter=" + IFMixACPFilter.ToString());
                outStr.AppendLine("IFWideMax=" + IFWideMax.ToString());
                outStr.AppendLine("IFGain=" + IFGain.ToString());
                outStr.AppendLine("IFType=" + IFType.ToString());
                outStr.AppendLine("LOMode=" + LOMode.ToString());
                outStr.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
                outStr.AppendLine("PreFilterBW=" + PreFilterBW.ToString());
                outStr.AppendLine("PreFilterEnable=" + PreFilterEnable.ToString());
                outStr.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
                outStr.AppendLine("PreSelectorOffset=" + PreSelectorOffset.ToString());
                outStr.AppendLine("RecycleData=" + RecycleData.ToString());
                outStr.AppendLine("RFGain=" + RFGain.ToString());
                outStr.AppendLine("SampleTime=" + SampleTime.ToString());
                outStr.AppendLine("SignalInput=" + SignalInput.ToString());
                outStr.AppendLine("TimeCorrections=" + TimeCorrections.ToString());
                // TriggerDelay and TriggerDelayPoints are both written. So are the segment
                // pre-trigger, post-trigger and length values, each next to its Points form
                // further down. Nothing here checks that a time value and its point count agree.
                outStr.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
                outStr.AppendLine("TriggerDelayPoints=" + TriggerDelayPoints.ToString());
                // Glitch masks appear in three high/low pairs: for the trigger here, for frame
                // trigger sync just before HWAccListIQConfig, and for the gate just before
                // UseRFPreselector.
                outStr.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString());
                outStr.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString());
                outStr.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());
                outStr.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
                outStr.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
                outStr.AppendLine("TriggerSource=" + TriggerSource.ToString());
                outStr.AppendLine("TriggerTimeout=" + TriggerTimeout.ToString());
                // Trigger outputs 1 and 2 are written here. Outputs 3 and 4 follow
                // SignalPathOptimization, and the PXI trigger output comes after IFGainOffset.
                // Each output has its polarity on the line right after it.
                outStr.AppendLine("Trigger1Output=" + Trigger1Output.ToString());
                outStr.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString());
                outStr.AppendLine("Trigger2Output=" + Trigger2Output.ToString());
                outStr.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString());
                outStr.AppendLine("UsePreSelector=" + UsePreSelector.ToString());
                outStr.AppendLine("VideoDecimation=" + VideoDecimation.ToString());
                outStr.AppendLine("VideoDecimationMode=" + VideoDecimationMode.ToString());
                outStr.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
                outStr.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
                outStr.AppendLine("IQAccuracyMode=" + IQAccuracyMode.ToString());
                outStr.AppendLine("FFTSize=" + FFTSize.ToString());
                outStr.AppendLine("RBW=" + RBW.ToString());
                outStr.AppendLine("PercentOverlap=" + PercentOverlap.ToString());
                outStr.AppendLine("NumberOfBinsPerRBW=" + NumberOfBinsPerRBW.ToString());
                // DetectorMode1 to DetectorMode4 are written whatever NumDetectors holds, so
                // detector slots beyond that count still appear in the text.
                outStr.AppendLine("DetectorMode1=" + DetectorMode1.ToString());
                outStr.AppendLine("DetectorMode2=" + DetectorMode2.ToString());
                outStr.AppendLine("DetectorMode3=" + DetectorMode3.ToString());
                outStr.AppendLine("DetectorMode4=" + DetectorMode4.ToString());
                outStr.AppendLine("NumDetectors=" + NumDetectors.ToString());
                outStr.AppendLine("DwellTime=" + DwellTime.ToString());
                outStr.AppendLine("AvailableIFBW=" + AvailableIFBW.ToString());
                outStr.AppendLine("NoiseCorrectionOn=" + NoiseCorrectionOn.ToString());
                outStr.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString());
                outStr.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString());
                // A null array gives "HWAccListIQConfig=" with nothing after it, and so does an
                // empty array, because the loop adds nothing. Each element's own ToString text is
                // used as it is.
                if (HWAccListIQConfig == null)
                {
                    outStr.AppendLine("HWAccListIQConfig=");
                }
                else
                {
                    outStr.Append("HWAccListIQConfig=");
                    // Adding a null element to a string gives an empty item, so an array holding
                    // a, null, b prints as a,,b. The item count stays visible from the commas.
                    for (int countHWAccListIQConfig = 0; countHWAccListIQConfig < HWAccListIQConfig.Length; countHWAccListIQConfig++)
                    {
                        // The comma goes before every item except the first, so three items print
                        // as a,b,c with no trailing comma.
                        outStr.Append((countHWAccListIQConfig > 0 ? "," : "") + HWAccListIQConfig[countHWAccListIQConfig]);
                    }
                    // Append writes the items without a line break, so this ends the line before
                    // the next setting is written.
                    outStr.AppendLine("");
                }
                // The gate settings from GateHoldOffMode to GateType form one block here. The gate
                // glitch masks are written separately, much further down.
                outStr.AppendLine("GateHoldOffMode=" + GateHoldOffMode.ToString());
                outStr.AppendLine("GateHoldOff=" + GateHoldOff.ToString());
                outStr.AppendLine("GateRecoveryMode=" + GateRecoveryMode.ToString());
                outStr.AppendLine("GateRecovery=" + GateRecovery.ToString());
                outStr.AppendLine("GateDelay=" + GateDelay.ToString());
                outStr.AppendLine("GateDuration=" + GateDuration.ToString());
                outStr.AppendLine("GateLevel=" + GateLevel.ToString());
                outStr.AppendLine("GateMethod=" + GateMethod.ToString());
                outStr.AppendLine("GateSlope=" + GateSlope.ToString());
                outStr.AppendLine("GateSource=" + GateSource.ToString());
                outStr.AppendLine("GateType=" + GateType.ToString());
                // The channel filter settings run from ChannelFilterAlpha to ChannelFilterTaps.
                // ChannelFilterMode is written much later, after TriggerTimeQualifyDuration2.
                outStr.AppendLine("ChannelFilterAlpha=" + ChannelFilterAlpha.ToString());
                outStr.AppendLine("ChannelFilterBandwidth=" + ChannelFilterBandwidth.ToString());
                outStr.AppendLine("ChannelFilterDelay=" + ChannelFilterDelay.ToString());
                // ChannelFilterTapCount is written as stored and isn't compared with the length of
                // ChannelFilterTaps a few lines below, so the two can disagree in the text.
                outStr.AppendLine("ChannelFilterTapCount=" + ChannelFilterTapCount.ToString());
                outStr.AppendLine("ChannelFilterShape=" + ChannelFilterShape.ToString());
                // Taps are written with the invariant culture, so a value like 1.5 never prints
                // as 1,5, which could not be told apart from the item separator.
                if (ChannelFilterTaps == null)
                {
                    outStr.AppendLine("ChannelFilterTaps=");
                }
                else
                {
                    outStr.Append("ChannelFilterTaps=");
                    for (int countChannelFilterTaps = 0; countChannelFilterTaps < ChannelFilterTaps.Length; countChannelFilterTaps++)
                    {
                        // Taps of 0.25 and -1 print as ChannelFilterTaps=0.25,-1 on any machine,
                        // because each value is formatted with the invariant culture before it is
                        // joined to the text.
                        outStr.Append((countChannelFilterTaps > 0 ? "," : "") + ChannelFilterTaps[countChannelFilterTaps].ToString(System.Globalization.CultureInfo.InvariantCulture));
                    }
                    outStr.AppendLine("");
                }
                outStr.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync.ToString());
                outStr.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
                outStr.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
                outStr.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
                outStr.AppendLine("SetupOnly=" + SetupOnly.ToString());
                outStr.AppendLine("EnableAuxTriggerDelay=" + EnableAuxTriggerDelay.ToString());
                outStr.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
                outStr.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());
                outStr.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
                outStr.AppendLine("CaptureID=" + CaptureID.ToString());
                // Null prints as an empty value, the same as for DataSourceLocation.
                if (CaptureName == null)
                {
                    outStr.AppendLine("CaptureName=");
                }
                else
                {
                    // Like DataSourceLocation, the capture name is written without escaping, so
                    // any '=' or line break in it shows up unchanged.
                    outStr.AppendLine("CaptureName=" + CaptureName);
                }
                outStr.AppendLine("DeepCapture=" + DeepCapture.ToString());
                outStr.AppendLine("ArbitrarySampleRate=" + ArbitrarySampleRate.ToString());
                outStr.AppendLine("RelativeWBBurstTrigger=" + RelativeWBBurstTrigger.ToString());
                outStr.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + RelativeWBBurstTriggerPeakHoldTime.ToString());
                outStr.AppendLine("YtfLowNoise=" + YtfLowNoise.ToString());
                outStr.AppendLine("AccumulationMode=" + AccumulationMode.ToString());
                outStr.AppendLine("AccumulationCount=" + AccumulationCount.ToString());
                outStr.AppendLine("AccumulationPeriod=" + AccumulationPeriod.ToString());
                outStr.AppendLine("CaptureBitPacking=" + CaptureBitPacking.ToString());
                outStr.AppendLine("GateGlitchMaskHigh=" + GateGlitchMaskHigh.ToString());
                outStr.AppendLine("GateGlitchMaskLow=" + GateGlitchMaskLow.ToString());
                outStr.AppendLine("UseRFPreselector=" + UseRFPreselector.ToString());
                // The RFPresel_ settings are written in two places: four here, and
                // RFPresel_Filter_Selection after SegmentTriggerHysteresis. UseRFPreselector leads
                // this block, and UsePreSelector is an earlier, separate line.
                outStr.AppendLine("RFPresel_BandLock=" + RFPresel_BandLock.ToString());
                outStr.AppendLine("RFPresel_CalPath=" + RFPresel_CalPath.ToString());
                outStr.AppendLine("RFPresel_FilterTuningFrequency=" + RFPresel_FilterTuningFrequency.ToString());
                outStr.AppendLine("RFPresel_DDSFrequency=" + RFPresel_DDSFrequency.ToString());
                // Suppose a nested setup's text is Gain=3 and Mode=1 on two lines, each ending in
                // Environment.NewLine. It is written as MixerSetup=Gain&3|Mode&1|, with one '|'
                // for each line ending, the last included. Only the exact Environment.NewLine
                // sequence is replaced, so a line break written any other way stays in the text.
                if (MixerSetup == null)
                {
                    outStr.AppendLine("MixerSetup=");
                }
                else
                {
                    // The nested setup's own text is already name=value lines, so '=', newlines
                    // and ',' are swapped for '&', '|' and '%'. That keeps the whole setup on one
                    // MixerSetup= line and stops its pairs being read as top-level settings or as
                    // array items.
                    outStr.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }
                outStr.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
                outStr.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch.ToString());
                outStr.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn.ToString());
                // Each ID is written as it is, so an ID that contains a comma reads back as two
                // items.
                if (ExtAmpCorIDs == null)
                {
                    outStr.AppendLine("ExtAmpCorIDs=");
                }
                else
                {
                    outStr.Append("ExtAmpCorIDs=");
                    // Each ID is added to the text directly, so an ID containing '=' or a line
                    // break is written as is. Only the comma case changes how the items read.
                    for (int countExtAmpCorIDs = 0; countExtAmpCorIDs < ExtAmpCorIDs.Length; countExtAmpCorIDs++)
                    {
                        // A null element inside the array is written empty.
                        outStr.Append((countExtAmpCorIDs > 0 ? "," : "") + ExtAmpCorIDs[countExtAmpCorIDs]);
                    }
                    outStr.AppendLine("");
                }
                outStr.AppendLine("ExtendIfFlatness=" + ExtendIfFlatness.ToString());
                outStr.AppendLine("SyncRoute=" + SyncRoute.ToString());
                // A null mask-trigger setup and a setup whose text is empty both write
                // FrequencyMaskTriggerSetup= with nothing after it, because running Replace on an
                // empty string gives an empty string.
                if (FrequencyMaskTriggerSetup == null)
                {
                    outStr.AppendLine("FrequencyMaskTriggerSetup=");
                }
                else
                {
                    // Same escaping as MixerSetup, so the mask-trigger setup stays a single line.
                    // A value that already holds '&', '|' or '%' can't be told apart from an
                    // escaped character in the output.
                    outStr.AppendLine("FrequencyMaskTriggerSetup=" + FrequencyMaskTriggerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }
                outStr.AppendLine("VarPreampGain=" + VarPreampGain.ToString());
                outStr.AppendLine("FeElectAttenuation=" + FeElectAttenuation.ToString());
                outStr.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
                outStr.AppendLine("AutoFeGain=" + AutoFeGain.ToString());
                outStr.AppendLine("ExternalRxPreampLevel=" + ExternalRxPreampLevel.ToString());
                outStr.AppendLine("CustomUserPortEnabled=" + CustomUserPortEnabled.ToString());
                outStr.AppendLine("IOBCustomOutput=" + IOBCustomOutput.ToString());
                outStr.AppendLine("DiagnosticMode=" + DiagnosticMode.ToString());
                outStr.AppendLine("Transceiver1Mode=" + Transceiver1Mode.ToString());
                outStr.AppendLine("Transceiver2Mode=" + Transceiver2Mode.ToString());
                outStr.AppendLine("UserPort1Direction=" + UserPort1Direction.ToString());
                outStr.AppendLine("UserPort2Direction=" + UserPort2Direction.ToString());
                outStr.AppendLine("LISNType=" + LISNType.ToString());
                outStr.AppendLine("UserPortLine=" + UserPortLine.ToString());
                outStr.AppendLine("ProtectiveEarthMode=" + ProtectiveEarthMode.ToString());
                outStr.AppendLine("HighPassFilterMode=" + HighPassFilterMode.ToString());
                // FrontEndSetup is held through an interface type. The escaped text therefore
                // comes from whatever ToString the implementing object provides.
                if (FrontEndSetup == null)
                {
                    outStr.AppendLine("FrontEndSetup=");
                }
                else
                {
                    // Same escaping as the other nested setups, so the front-end setup stays a
                    // single line.
                    outStr.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }
                outStr.AppendLine("SignalPathOptimization=" + SignalPathOptimization.ToString());
                outStr.AppendLine("Trigger3Output=" + Trigger3Output.ToString());
                outStr.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity.ToString());
                outStr.AppendLine("Trigger4Output=" + Trigger4Output.ToString());
                outStr.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity.ToString());
                // Null and empty arrays both give an empty value, as for the arrays above.
                if (SyncRouteConnectedModules == null)
                {
                    outStr.AppendLine("SyncRouteConnectedModules=");
                }
                else
                {
                    outStr.Append("SyncRouteConnectedModules=");
                    for (int countSyncRouteConnectedModules = 0; countSyncRouteConnectedModules < SyncRouteConnectedModules.Length; countSyncRouteConnectedModules++)
                    {
                        // Each int prints with its plain ToString, so modules 3 and 7 give
                        // SyncRouteConnectedModules=3,7.
                        outStr.Append((countSyncRouteConnectedModules > 0 ? "," : "") + SyncRouteConnectedModules[countSyncRouteConnectedModules].ToString());
                    }
                    outStr.AppendLine("");
                }
                outStr.AppendLine("TriggerTimeQualificationCriterion=" + TriggerTimeQualificationCriterion.ToString());
                outStr.AppendLine("TriggerTimeQualifyDuration1=" + TriggerTimeQualifyDuration1.ToString());
                outStr.AppendLine("TriggerTimeQualifyDuration2=" + TriggerTimeQualifyDuration2.ToString());
                outStr.AppendLine("ChannelFilterMode=" + ChannelFilterMode.ToString());
                outStr.AppendLine("IFGainOffset=" + IFGainOffset.ToString());
                outStr.AppendLine("PxiTriggerOutputIndex=" + PxiTriggerOutputIndex.ToString());
                outStr.AppendLine("PxiTriggerOutput=" + PxiTriggerOutput.ToString());
                outStr.AppendLine("PxiTriggerOutputPolarity=" + PxiTriggerOutputPolarity.ToString());
                // Segment settings are written as a block from SegmentedCapture to
                // SegmentLengthPoints. SegmentTimeout and SegmentTriggerHysteresis come later,
                // after ImageShiftCustom and DodgeSpurs.
                outStr.AppendLine("SegmentedCapture=" + SegmentedCapture.ToString());
                outStr.AppendLine("SegmentCount=" + SegmentCount.ToString());
                outStr.AppendLine("SegmentPreTrigger=" + SegmentPreTrigger.ToString());
                outStr.AppendLine("SegmentPreTriggerPoints=" + SegmentPreTriggerPoints.ToString());
                outStr.AppendLine("SegmentPostTrigger=" + SegmentPostTrigger.ToString());
                outStr.AppendLine("SegmentPostTriggerPoints=" + SegmentPostTriggerPoints.ToString());
                outStr.AppendLine("FixedSegmentLength=" + FixedSegmentLength.ToString());
                outStr.AppendLine("FastSegmentRearm=" + FastSegmentRearm.ToString());
                outStr.AppendLine("SegmentTrigger=" + SegmentTrigger.ToString());
                outStr.AppendLine("SegmentTriggerLevel=" + SegmentTriggerLevel.ToString());
                outStr.AppendLine("SegmentTriggerSlope=" + SegmentTriggerSlope.ToString());
                outStr.AppendLine("SegmentLength=" + SegmentLength.ToString());
                outStr.AppendLine("SegmentLengthPoints=" + SegmentLengthPoints.ToString());
                outStr.AppendLine("ImageProtect=" + ImageProtect.ToString());
                outStr.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation.ToString());
                outStr.AppendLine("SyncRouteGroup=" + SyncRouteGroup.ToString());
                outStr.AppendLine("LoDithering=" + LoDithering.ToString());
                outStr.AppendLine("ImageShiftType=" + ImageShiftType.ToString());
                outStr.AppendLine("ImageShiftCustom=" + ImageShiftCustom.ToString());
                outStr.AppendLine("SegmentTimeout=" + SegmentTimeout.ToString());
                outStr.AppendLine("SoftwareFilterSelect=" + SoftwareFilterSelect.ToString());
                outStr.AppendLine("TRPortPathSelect=" + TRPortPathSelect.ToString());
                outStr.AppendLine("DodgeSpurs=" + DodgeSpurs.ToString());
                outStr.AppendLine("SegmentTriggerHysteresis=" + SegmentTriggerHysteresis.ToString());
                outStr.AppendLine("RFPresel_Filter_Selection=" + RFPresel_Filter_Selection.ToString());
                outStr.AppendLine("AcquisitionPoints64=" + AcquisitionPoints64.ToString());
                outStr.AppendLine("UsePortInSharedMemoryMap=" + UsePortInSharedMemoryMap.ToString());
                // The GUIDs are written with the default Guid format, comma-separated.
                if (ExternalCombCalibrationCorrections == null)
                {
                    outStr.AppendLine("ExternalCombCalibrationCorrections=");
                }
                else
                {
                    outStr.Append("ExternalCombCalibrationCorrections=");
                    for (int countExternalCombCalibrationCorrections = 0; countExternalCombCalibrationCorrections < ExternalCombCalibrationCorrections.Length; countExternalCombCalibrationCorrections++)
                    {
                        // Guid.ToString with no format gives hexadecimal digits in hyphenated
                        // groups and never a comma. The comma between items therefore always marks
                        // a boundary.
                        outStr.Append((countExternalCombCalibrationCorrections > 0 ? "," : "") + ExternalCombCalibrationCorrections[countExternalCombCalibrationCorrections].ToString());
                    }
                    outStr.AppendLine("");
                }
                // IEMCMonitorSpectrumParams
                outStr.AppendLine("UseMeterBinIndex=" + UseMeterBinIndex.ToString());
                // These last settings come from this class's own parameter interfaces and are
                // written after all the shared IQ and time-domain settings.
                outStr.AppendLine("MeterBinIndex=" + MeterBinIndex.ToString());
                // The settings from UseMeterBinIndex onward are the last lines written. A setting
                // appended at the end leaves every earlier line in its place.
                outStr.AppendLine("NumIterations=" + NumIterations.ToString());
                // IEMCMonitorSpectrumParams1
                outStr.AppendLine("DemodEnabled=" + DemodEnabled.ToString());
                // IEMCMonitorSpectrumParams2
                outStr.AppendLine("MeterMeasCount=" + MeterMeasCount.ToString());
            // Every line, including the last, ends with Environment.NewLine.
            return outStr.ToString();
        }
        /// <summary>Returns a copy of the EMC Monitor Spectrum Parameters.</summary>
        /// <returns>Copy of the parameters as an object.</returns>
        public override object Clone()
        {
            // MemberwiseClone copies every field, so scalar settings need no further work here;
            // each reference-typed member below is replaced so the copy shares no array or setup
            // object with the source. A reference member added to this class and not handled below
            // stays shared between the original and its copy.
            EMCMonitorSpectrumParameters newEMCMonitorSpectrumParameters = base.MemberwiseClone() as EMCMonitorSpectrumParameters;
            // Strings can't be changed, so cloning one returns the same instance. This and the
            // CaptureName line only keep the copy pattern uniform.
            if (DataSourceLocation != null)
                newEMCMonitorSpectrumParameters.DataSourceLocation = DataSourceLocation.Clone() as String;
            // When an array or setup member is null, nothing needs doing, because MemberwiseClone
            // has already copied the null. The copy's member is null too.
            if (HWAccListIQConfig != null)
            {
                // Each element is cloned in turn, so changing an entry in the copy doesn't reach
                // the original. A null element stays null.
                newEMCMonitorSpectrumParameters.HWAccListIQConfig = new PelraRel.Physics.HWAccListIQInfo[HWAccListIQConfig.Length];
                // The new array has the source's length, so a zero-length array gives a new
                // zero-length array, not null.
                for (int iCounter = 0; iCounter < HWAccListIQConfig.Length; iCounter++)
                {
                    // The 'as' cast gives null when an element's Clone returns an object of
                    // another type. Such an entry would come through as null in the copy.
                    newEMCMonitorSpectrumParameters.HWAccListIQConfig[iCounter] = HWAccListIQConfig[iCounter] == null ? null : HWAccListIQConfig[iCounter].Clone() as PelraRel.Physics.HWAccListIQInfo;
                }
            }
            if (ChannelFilterTaps != null)
            {
                // Double is a value type, so Array.Copy gives a copy that shares no storage with
                // the original.
                newEMCMonitorSpectrumParameters.ChannelFilterTaps = new Double[ChannelFilterTaps.Length];
                // The full length is copied, so the copy's taps match the source value for value.
                // Later edits to either array don't show in the other.
                Array.Copy(ChannelFilterTaps, newEMCMonitorSpectrumParameters.ChannelFilterTaps, ChannelFilterTaps.Length);
            }
            if (CaptureName != null)
                newEMCMonitorSpectrumParameters.CaptureName = CaptureName.Clone() as String;
            // DataMarshallingObject is deep-copied but isn't written by ToString.
            if (DataMarshallingObject != null) newEMCMonitorSpectrumParameters.DataMarshallingObject = DataMarshallingObject.Clone() as DataMarshalling.DataMarshallingObject;
            // MixerSetup, FrequencyMaskTriggerSetup and DataMarshallingObject are each replaced by
            // the result of their own Clone. How deep those copies go is decided by those types'
            // Clone methods, and the 'as' cast gives null if a Clone returns another type.
            if (MixerSetup != null) newEMCMonitorSpectrumParameters.MixerSetup = MixerSetup.Clone() as ExternalMixing.MixerSetup;
            // The is test is false both for null and for a setup that doesn't implement
            // ICloneable. In both cases nothing is assigned and the copy keeps the value
            // MemberwiseClone gave it. For a setup that doesn't implement ICloneable, that is the
            // same object the source holds.
            if (FrontEndSetup is ICloneable) newEMCMonitorSpectrumParameters.FrontEndSetup = (PowerRanging.IFrontEndSetup)((ICloneable)FrontEndSetup).Clone();
            if (ExtAmpCorIDs != null)
            {
                // A new array is built, so replacing an entry in the copy doesn't change the
                // original's array. A null entry stays null.
                newEMCMonitorSpectrumParameters.ExtAmpCorIDs = new String[ExtAmpCorIDs.Length];
                for (int countExtAmpCorIDs = 0; countExtAmpCorIDs < ExtAmpCorIDs.Length; countExtAmpCorIDs++)
                    newEMCMonitorSpectrumParameters.ExtAmpCorIDs[countExtAmpCorIDs] = ExtAmpCorIDs[countExtAmpCorIDs] == null ? null : ExtAmpCorIDs[countExtAmpCorIDs].Clone() as String;
            }
            if (FrequencyMaskTriggerSetup != null) newEMCMonitorSpectrumParameters.FrequencyMaskTriggerSetup = FrequencyMaskTriggerSetup.Clone() as FrequencyMaskTrigger.FrequencyMaskTriggerSetup;
            if (SyncRouteConnectedModules != null)
            {
                // For int and Guid arrays, Array.Copy copies the values themselves, so the copy
                // shares nothing with the original.
                newEMCMonitorSpectrumParameters.SyncRouteConnectedModules = new int[SyncRouteConnectedModules.Length];
                // A zero-length source is allowed: Array.Copy then copies nothing, and the copy
                // holds its own empty array.
                Array.Copy(SyncRouteConnectedModules, newEMCMonitorSpectrumParameters.SyncRouteConnectedModules, SyncRouteConnectedModules.Length);
            }
            if (ExternalCombCalibrationCorrections != null)
            {
                newEMCMonitorSpectrumParameters.ExternalCombCalibrationCorrections = new Guid[ExternalCombCalibrationCorrections.Length];
                Array.Copy(ExternalCombCalibrationCorrections, newEMCMonitorSpectrumParameters.ExternalCombCalibrationCorrections, ExternalCombCalibrationCorrections.Length);
            }

            // The copy's interface view fields refer to the copy; an absent version stays null.
            newEMCMonitorSpectrumParameters.m_IQPairsParams = newEMCMonitorSpectrumParameters;
            // MemberwiseClone copied each view field as a reference to the source object. Without
            // these lines, the copy's interface views would read and write the original's
            // settings. Only null is tested: if the source's view is non-null, even when it points
            // at some other object, the copy's view becomes the copy itself.
            newEMCMonitorSpectrumParameters.m_EMCMonitorSpectrumParams1 = m_EMCMonitorSpectrumParams1 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_EMCTimeDomainParams1 = m_EMCTimeDomainParams1 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams1 = m_IQPairsParams1 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams2 = m_IQPairsParams2 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams3 = m_IQPairsParams3 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams4 = m_IQPairsParams4 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams5 = m_IQPairsParams5 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams6 = m_IQPairsParams6 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams7 = m_IQPairsParams7 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams8 = m_IQPairsParams8 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams9 = m_IQPairsParams9 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams10 = m_IQPairsParams10 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams11 = m_IQPairsParams11 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams12 = m_IQPairsParams12 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams13 = m_IQPairsParams13 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams14 = m_IQPairsParams14 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams15 = m_IQPairsParams15 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams16 = m_IQPairsParams16 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams17 = m_IQPairsParams17 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams18 = m_IQPairsParams18 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams19 = m_IQPairsParams19 == null ? null : newEMCMonitorSpectrumParameters;
            // The view fields are set in the same order as in the constructor. A view field added
            // to the class needs a line both there and here, or the copy keeps pointing that view
            // at the source.
            newEMCMonitorSpectrumParameters.m_EMCTimeDomainParams2 = m_EMCTimeDomainParams2 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_EMCMonitorSpectrumParams2 = m_EMCMonitorSpectrumParams2 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams20 = m_IQPairsParams20 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams21 = m_IQPairsParams21 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams22 = m_IQPairsParams22 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams23 = m_IQPairsParams23 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams24 = m_IQPairsParams24 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams25 = m_IQPairsParams25 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams26 = m_IQPairsParams26 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_IQPairsParams27 = m_IQPairsParams27 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_EMCTimeDomainParams3 = m_EMCTimeDomainParams3 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_EMCMonitorSpectrumParams3 = m_EMCMonitorSpectrumParams3 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_EMCTimeDomainParams4 = m_EMCTimeDomainParams4 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_EMCMonitorSpectrumParams4 = m_EMCMonitorSpectrumParams4 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_EMCTimeDomainParams9 = m_EMCTimeDomainParams9 == null ? null : newEMCMonitorSpectrumParameters;
            newEMCMonitorSpectrumParameters.m_EMCMonitorSpectrumParams10 = m_EMCMonitorSpectrumParams10 == null ? null : newEMCMonitorSpectrumParameters;
            // If this object's runtime type derives from this class, the copy has that same
            // derived type, because MemberwiseClone keeps the runtime type.
            return newEMCMonitorSpectrumParameters;
        }
        /// <summary>Constructor with no parameters.</summary>
        public EMCMonitorSpectrumParameters()
        {
            // IQPairsParams: Must set this.m_IQPairsParams to get consistent serialization.
            m_IQPairsParams                                 = this;
            // IEMCMonitorSpectrumParams: Must set this.m_EMCMonitorSpectrumParams1 to get consistent serialization.
            m_EMCMonitorSpectrumParams1                     = this;
            // IEMCTimeDomainParams: Must set this.m_EMCTimeDomainParams1 to get consistent serialization.
            m_EMCTimeDomainParams1                          = this;
            // IIQPairsParams1: Only need to set to this if this.m_IQPairsParams has the default constructor.
            m_IQPairsParams1                                = this;
            // Each numbered IQ-pairs view is pointed at this object, so every interface version
            // reads and writes the same fields. If one is left unset, that view stays null in a
            // new instance.
            m_IQPairsParams2                                = this;
            // Clone re-points a view on the copy only when the source's view is non-null. Because
            // every view is set here, a copy of a freshly built object gets all of its views
            // pointing at the copy.
            m_IQPairsParams3                                = this;
            m_IQPairsParams4                                = this;
            m_IQPairsParams5                                = this;
            m_IQPairsParams6                                = this;
            m_IQPairsParams7                                = this;
            m_IQPairsParams8                                = this;
            m_IQPairsParams9                                = this;
            m_IQPairsParams10                               = this;
            m_IQPairsParams11                               = this;
            m_IQPairsParams12                               = this;
            m_IQPairsParams13                               = this;
            m_IQPairsParams14                               = this;
            m_IQPairsParams15                               = this;
            m_IQPairsParams16                               = this;
            m_IQPairsParams17                               = this;
            m_IQPairsParams18                               = this;
            m_IQPairsParams19                               = this;
            // IEMCTimeDomainParams1: Only need to set to this if this.m_EMCTimeDomainParams has the default constructor.
            m_EMCTimeDomainParams2                          = this;
            // IEMCMonitorSpectrumParams1: Only need to set to this if this.m_EMCMonitorSpectrumParams has the default constructor.
            m_EMCMonitorSpectrumParams2                     = this;
            // IIQPairsParams2:
            m_IQPairsParams20                               = this;
            // IIQPairsParams3:
            m_IQPairsParams21                               = this;
            // IIQPairsParams4:
            m_IQPairsParams22                               = this;
            // IIQPairsParams5:
            m_IQPairsParams23                               = this;
            // IIQPairsParams6:
            m_IQPairsParams24                               = this;
            // IIQPairsParams7:
            m_IQPairsParams25                               = this;
            // IIQPairsParams8:
            m_IQPairsParams26                               = this;
            // IIQPairsParams27:
            m_IQPairsParams27                               = this;
            // IEMCTimeDomainParams3:
            m_EMCTimeDomainParams3                          = this;
            // IEMCMonitorSpectrumParams3:
            m_EMCMonitorSpectrumParams3                     = this;
            // IEMCTimeDomainParams4:
            m_EMCTimeDomainParams4                          = this;
            // IEMCMonitorSpectrumParams4:
            m_EMCMonitorSpectrumParams4                     = this;
            // IEMCTimeDomainParams9:
            m_EMCTimeDomainParams9                          = this;
            // IEMCMonitorSpectrumParams10:
            m_EMCMonitorSpectrumParams10                    = this;
        }
    }
}
