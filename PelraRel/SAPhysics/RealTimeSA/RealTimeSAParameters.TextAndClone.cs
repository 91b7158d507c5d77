/*
 * Turns a real-time spectrum analysis parameter set into readable text and into an independent
 * copy, and points the object's interface-view fields at the object itself. ToString writes each
 * setting as one Name=value line in a fixed order. It joins array elements with commas and folds
 * each nested setup onto one line by swapping its '=', newline and ',' for '&', '|' and '%'. Clone
 * starts from a field-by-field copy, then swaps each array and each cloneable nested object for a
 * fresh copy, so edits to the clone stay out of the original. The constructor and Clone both point
 * each non-null view field at the instance that holds it.
 */
#pragma warning disable 1591
#pragma warning disable 419

namespace PelraRel.SAPhysics.RealTimeSA
{
   using System;
   using System.Text;
   using PelraRel.Physics;
   using PelraRel.SAPhysics.ExternalMixing;
   using PelraRel.SAPhysics.FrequencyMaskTrigger;

   #region Physics Contract

   /// <summary>
   /// Parameter information for Real-Time Spectrum Analysis/Time Domain.
   /// </summary>
   public partial class RealTimeSAParameters : PhysicsParameters,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams,
                                       IRealTimeSAParams1,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams1,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams2,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams3,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams4,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams5,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams6,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams7,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams8,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams9,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams10,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams11,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams12,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams13,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams14,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams15,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams16,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams17,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams18,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams19,
                                       IRealTimeSAParams2,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams20,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams21,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams22,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams23,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams24,
                                       IRealTimeSAParams3,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams25,
                                       IRealTimeSAParams4,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams26,
                                       PelraRel.SAPhysics.IQPairs.IIQPairsParams27,
                                       IRealTimeSAParams5,
                                       IRealTimeSAParams6,
                                       IRealTimeSAParams7,
                                       IRealTimeSAParams8,
                                       IRealTimeSAParams9,
                                       IRealTimeSAParams10,
                                       IRealTimeSAParams11,
                                       IRealTimeSAParams13,
                                       System.Runtime.Serialization.ISerializable
   {
      /// <summary>
      /// Override ToString in order to list every parameter as a name=value line
      /// </summary>
      /// <returns>a string</returns>
      public override string ToString()
      {
         // Builds one "Name=value" line per setting, in a fixed order, using AppendLine and so
         // Environment.NewLine. Numbers, enums and booleans go through string concatenation, which
         // formats them with the thread's current culture, so the same settings can give different
         // text on machines with different regional settings. The exceptions are the elements of
         // ResultsUpdateRate and ChannelFilterTaps, which are written with the invariant culture
         // because ParsePropertyFromString reads them back with the invariant culture.
         StringBuilder sb = new StringBuilder();

         // Each line is the key text, an '=', then the value. These key spellings are the only
         // link between a line and its property, so renaming a key changes the text format even if
         // the property keeps its name.
         sb.AppendLine("ADCDirect=" + ADCDirect);
         sb.AppendLine("ADCDither=" + ADCDither);
         sb.AppendLine("AcquisitionPoints=" + AcquisitionPoints);
         sb.AppendLine("AcquisitionTime=" + AcquisitionTime);
         sb.AppendLine("AutoAttenuator=" + AutoAttenuator);
         sb.AppendLine("CenterFrequency=" + CenterFrequency);
         sb.AppendLine("DataFormat=" + DataFormat);
         // Concatenating a null string already gives an empty value, so a null or an empty
         // location both produce 'DataSourceLocation=' with nothing after it, and the text cannot
         // tell the two apart.
         if (DataSourceLocation == null)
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
         sb.AppendLine("ActiveResults=" + ActiveResults);
         sb.AppendLine("HistogramFrequencyBins=" + HistogramFrequencyBins);
         sb.AppendLine("HistogramMagnitudeBins=" + HistogramMagnitudeBins);
         sb.AppendLine("HistogramCount=" + HistogramCount);
         sb.AppendLine("PersistenceDecayConstant=" + PersistenceDecayConstant);
         // A null array and a zero-length array both end up as 'ResultsUpdateRate=' with nothing
         // after it. The null branch writes that directly, and for an empty array the loop below
         // runs zero times.
         if (ResultsUpdateRate == null)
         {
            sb.AppendLine("ResultsUpdateRate=");
         }
         else
         {
            // Append rather than AppendLine keeps the key and all elements on one line; the
            // AppendLine("") after the loop then ends that line.
            sb.Append("ResultsUpdateRate=");
            for (int i = 0; i < ResultsUpdateRate.Length; i++)
            {
               // Each element after the first gets a leading comma. For example, {0.5, 2} gives
               // 'ResultsUpdateRate=0.5,2' even where the current culture would write 0,5, so the
               // comma stays a clear separator between values.
               sb.Append((i > 0 ? "," : "") + ResultsUpdateRate[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            sb.AppendLine("");
         }
         sb.AppendLine("AmplitudeScale=" + AmplitudeScale);
         sb.AppendLine("AmplitudeOffset=" + AmplitudeOffset);
         sb.AppendLine("FFTWindow=" + FFTWindow);
         sb.AppendLine("FFTWindowLength=" + FFTWindowLength);
         sb.AppendLine("FFTOverlapEnabled=" + FFTOverlapEnabled);
         sb.AppendLine("FFTOverlapPoints=" + FFTOverlapPoints);
         sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh);
         sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow);
         // Each element is written through its own ToString by concatenation, so a null element
         // adds an empty field after its comma. Unlike the nested setups further down, this
         // element text is not rewritten before it is appended.
         if (HWAccListIQConfig == null)
         {
            sb.AppendLine("HWAccListIQConfig=");
         }
         else
         {
            sb.Append("HWAccListIQConfig=");
            for (int i = 0; i < HWAccListIQConfig.Length; i++)
            {
               sb.Append((i > 0 ? "," : "") + HWAccListIQConfig[i]);
            }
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
         // Uses the same scheme as ResultsUpdateRate. Null and empty both write nothing after the
         // '=', and each tap is formatted with the invariant culture, so a tap of 0.25 is written
         // as '0.25'.
         if (ChannelFilterTaps == null)
         {
            sb.AppendLine("ChannelFilterTaps=");
         }
         else
         {
            sb.Append("ChannelFilterTaps=");
            for (int i = 0; i < ChannelFilterTaps.Length; i++)
            {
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
         // The name is written unchanged, so a null name and an empty name both give
         // 'CaptureName=' with nothing after it.
         if (CaptureName == null)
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
         // The setup's multi-line text is folded onto this single line. The replacements run in
         // order: '=', then Environment.NewLine, then ','. For example, nested text 'Loss=3',
         // newline, 'Band=2,4' becomes 'MixerSetup=Loss&3|Band&2%4'. A trailing newline in the
         // nested text becomes a trailing '|'.
         if (MixerSetup == null)
         {
            sb.AppendLine("MixerSetup=");
         }
         else
         {
            // Replace char encoding reserved charactors '=' => '&' and ',' => '%'
            // and new lines => '|'...
            sb.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
         }
         sb.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox);
         sb.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch);
         sb.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn);
         // The IDs are joined as they are. Concatenating a null ID yields an empty string, so a
         // null entry appears as an empty field between commas.
         if (ExtAmpCorIDs == null)
         {
            sb.AppendLine("ExtAmpCorIDs=");
         }
         else
         {
            sb.Append("ExtAmpCorIDs=");
            for (int i = 0; i < ExtAmpCorIDs.Length; i++)
            {
               sb.Append((i > 0 ? "," : "") + ExtAmpCorIDs[i]);
            }
            sb.AppendLine("");
         }
         sb.AppendLine("ExtendIfFlatness=" + ExtendIfFlatness);
         sb.AppendLine("SyncRoute=" + SyncRoute);
         // The trigger setup's own ToString output is folded onto one line in the same '=',
         // newline, ',' order as MixerSetup.
         if (FrequencyMaskTriggerSetup == null)
         {
            sb.AppendLine("FrequencyMaskTriggerSetup=");
         }
         else
         {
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
         // The front-end text is folded like MixerSetup. It comes from the ToString of whatever
         // object is assigned.
         if (FrontEndSetup == null)
         {
            sb.AppendLine("FrontEndSetup=");
         }
         else
         {
            sb.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
         }
         sb.AppendLine("SignalPathOptimization=" + SignalPathOptimization);
         sb.AppendLine("Trigger3Output=" + Trigger3Output);
         sb.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity);
         sb.AppendLine("Trigger4Output=" + Trigger4Output);
         sb.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity);
         // The module numbers are joined with commas. String concatenation formats each int with
         // the current culture.
         if (SyncRouteConnectedModules == null)
         {
            sb.AppendLine("SyncRouteConnectedModules=");
         }
         else
         {
            sb.Append("SyncRouteConnectedModules=");
            for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
            {
               sb.Append((i > 0 ? "," : "") + SyncRouteConnectedModules[i]);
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
         sb.AppendLine("HistogramLinearMagnitudeMode=" + HistogramLinearMagnitudeMode);
         sb.AppendLine("InputImpendance=" + InputImpendance);
         sb.AppendLine("DetectorMode=" + DetectorMode);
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
         // Each GUID prints in its default form: 32 hex digits grouped by hyphens. That form
         // contains no commas, so splitting the joined list on commas recovers each value.
         if (ExternalCombCalibrationCorrections == null)
         {
            sb.AppendLine("ExternalCombCalibrationCorrections=");
         }
         else
         {
            sb.Append("ExternalCombCalibrationCorrections=");
            for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
            {
               sb.Append((i > 0 ? "," : "") + ExternalCombCalibrationCorrections[i]);
            }
            sb.AppendLine("");
         }
         sb.AppendLine("SpectrogramOffset=" + SpectrogramOffset);
         sb.AppendLine("PowerTraceDetectorMode=" + PowerTraceDetectorMode);
         sb.AppendLine("PowerVsTimeOffset=" + PowerVsTimeOffset);
         sb.AppendLine("UpdatesPerTrigger=" + UpdatesPerTrigger);
         sb.AppendLine("IQStreaming=" + IQStreaming);
         sb.AppendLine("StreamingMark1=" + StreamingMark1);
         sb.AppendLine("StreamingMark2=" + StreamingMark2);
         sb.AppendLine("StreamingMarkLevel1=" + StreamingMarkLevel1);
         sb.AppendLine("StreamingMarkLevel2=" + StreamingMarkLevel2);
         sb.AppendLine("StreamingMarkSlope1=" + StreamingMarkSlope1);
         sb.AppendLine("StreamingMarkSlope2=" + StreamingMarkSlope2);
         // This is the final entry. It is folded like MixerSetup.
         if (AuxiliaryRealTimeSA == null)
         {
            sb.AppendLine("AuxiliaryRealTimeSA=");
         }
         else
         {
            sb.AppendLine("AuxiliaryRealTimeSA=" + AuxiliaryRealTimeSA.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
         }

         // Every line, including the last, ends with Environment.NewLine because each entry is
         // closed by AppendLine.
         return sb.ToString();
      }

      /// <summary>
      /// Override Clone to ensure deep copies of arrays.
      /// </summary>
      /// <returns>deep copy of RealTimeSAParameters.</returns>
      public override object Clone()
      {
         // MemberwiseClone copies every field as it is. Value-type settings are fully copied, but
         // arrays, nested setups and the interface-view fields still refer to this instance's
         // objects until the steps below replace them. The copy has the same runtime type as this
         // object, so the 'as' cast does not give null, even for a derived class.
         RealTimeSAParameters newR = (this.MemberwiseClone() as RealTimeSAParameters);
         // String.Clone returns the same instance, so the copy still shares this string. That
         // sharing does no harm because strings are immutable.
         if (this.DataSourceLocation != null) newR.DataSourceLocation = (this.DataSourceLocation.Clone() as string);
         // A fresh array of the same length receives copies of the doubles, so writing
         // newR.ResultsUpdateRate[0] leaves this instance's array untouched. A zero-length array
         // yields a new zero-length array, and null stays null from the memberwise copy.
         if (this.ResultsUpdateRate != null)
         {
            newR.ResultsUpdateRate = new double[this.ResultsUpdateRate.Length];
            Array.Copy(this.ResultsUpdateRate, newR.ResultsUpdateRate, this.ResultsUpdateRate.Length);
         }
         // Each entry is cloned separately so the copy does not share element objects. If an
         // entry's Clone returns something that is not an HWAccListIQInfo, the 'as' cast stores
         // null in that slot.
         if (this.HWAccListIQConfig != null)
         {
            newR.HWAccListIQConfig = new HWAccListIQInfo[this.HWAccListIQConfig.Length];
            for (int i = 0; i < this.HWAccListIQConfig.Length; i++)
            {
               newR.HWAccListIQConfig[i] = (this.HWAccListIQConfig[i].Clone() as HWAccListIQInfo);
            }
         }
         // This is the same independent value copy as for ResultsUpdateRate.
         if (this.ChannelFilterTaps != null)
         {
            newR.ChannelFilterTaps = new double[this.ChannelFilterTaps.Length];
            Array.Copy(this.ChannelFilterTaps, newR.ChannelFilterTaps, this.ChannelFilterTaps.Length);
         }
         if (this.CaptureName != null) newR.CaptureName = (this.CaptureName.Clone() as string);
         // DataMarshallingObject is deep-copied here even though ToString does not write it.
         if (this.DataMarshallingObject != null) newR.DataMarshallingObject = (this.DataMarshallingObject.Clone() as DataMarshalling.DataMarshallingObject);
         if (this.MixerSetup != null) newR.MixerSetup = (this.MixerSetup.Clone() as MixerSetup);
         // The 'is' test is false both for null and for an implementation that does not support
         // ICloneable. In either case the field keeps the reference copied by MemberwiseClone, so
         // a non-cloneable front end stays shared between the original and the copy.
         if (this.FrontEndSetup is ICloneable) newR.FrontEndSetup = (PowerRanging.IFrontEndSetup)((ICloneable)this.FrontEndSetup).Clone();
         // Each ID goes through String.Clone, which returns the same string. A null entry makes
         // this loop throw NullReferenceException, because the instance call is made on a null
         // reference.
         if (this.ExtAmpCorIDs != null)
         {
            newR.ExtAmpCorIDs = new string[this.ExtAmpCorIDs.Length];
            for (int i = 0; i < this.ExtAmpCorIDs.Length; i++)
            {
               newR.ExtAmpCorIDs[i] = (this.ExtAmpCorIDs[i].Clone() as string);
            }
         }
         if (this.FrequencyMaskTriggerSetup != null) newR.FrequencyMaskTriggerSetup = (this.FrequencyMaskTriggerSetup.Clone() as FrequencyMaskTriggerSetup);
         // int here and Guid below are value types, so Array.Copy gives the copy elements that are
         // fully independent of the original.
         if (this.SyncRouteConnectedModules != null)
         {
            newR.SyncRouteConnectedModules = new int[this.SyncRouteConnectedModules.Length];
            Array.Copy(this.SyncRouteConnectedModules, newR.SyncRouteConnectedModules, this.SyncRouteConnectedModules.Length);
         }
         if (this.ExternalCombCalibrationCorrections != null)
         {
            newR.ExternalCombCalibrationCorrections = new Guid[this.ExternalCombCalibrationCorrections.Length];
            Array.Copy(this.ExternalCombCalibrationCorrections, newR.ExternalCombCalibrationCorrections, this.ExternalCombCalibrationCorrections.Length);
         }
         if (this.AuxiliaryRealTimeSA != null) newR.AuxiliaryRealTimeSA = (this.AuxiliaryRealTimeSA.Clone() as AuxiliaryRealTimeSASetup);

         // The interface-view fields must point at the clone itself, not at this instance. A view
         // left null by the deserialization constructor stays null.
         if (m_IQPairsParams != null) newR.m_IQPairsParams = newR;
         // Without these assignments, each view field of the clone would still hold the original
         // object from the memberwise copy, and any code working through that view would read or
         // change the original's settings instead of the clone's.
         if (m_RealTimeSAParams1 != null) newR.m_RealTimeSAParams1 = newR;
         if (m_IQPairsParams1 != null) newR.m_IQPairsParams1 = newR;
         if (m_IQPairsParams2 != null) newR.m_IQPairsParams2 = newR;
         if (m_IQPairsParams3 != null) newR.m_IQPairsParams3 = newR;
         if (m_IQPairsParams4 != null) newR.m_IQPairsParams4 = newR;
         if (m_IQPairsParams5 != null) newR.m_IQPairsParams5 = newR;
         if (m_IQPairsParams6 != null) newR.m_IQPairsParams6 = newR;
         if (m_IQPairsParams7 != null) newR.m_IQPairsParams7 = newR;
         if (m_IQPairsParams8 != null) newR.m_IQPairsParams8 = newR;
         if (m_IQPairsParams9 != null) newR.m_IQPairsParams9 = newR;
         if (m_IQPairsParams10 != null) newR.m_IQPairsParams10 = newR;
         if (m_IQPairsParams11 != null) newR.m_IQPairsParams11 = newR;
         if (m_IQPairsParams12 != null) newR.m_IQPairsParams12 = newR;
         if (m_IQPairsParams13 != null) newR.m_IQPairsParams13 = newR;
         if (m_IQPairsParams14 != null) newR.m_IQPairsParams14 = newR;
         if (m_IQPairsParams15 != null) newR.m_IQPairsParams15 = newR;
         if (m_IQPairsParams16 != null) newR.m_IQPairsParams16 = newR;
         if (m_IQPairsParams17 != null) newR.m_IQPairsParams17 = newR;
         if (m_IQPairsParams18 != null) newR.m_IQPairsParams18 = newR;
         if (m_IQPairsParams19 != null) newR.m_IQPairsParams19 = newR;
         if (m_RealTimeSAParams2 != null) newR.m_RealTimeSAParams2 = newR;
         if (m_IQPairsParams20 != null) newR.m_IQPairsParams20 = newR;
         if (m_IQPairsParams21 != null) newR.m_IQPairsParams21 = newR;
         if (m_IQPairsParams22 != null) newR.m_IQPairsParams22 = newR;
         if (m_IQPairsParams23 != null) newR.m_IQPairsParams23 = newR;
         if (m_IQPairsParams24 != null) newR.m_IQPairsParams24 = newR;
         if (m_RealTimeSAParams10 != null) newR.m_RealTimeSAParams10 = newR;
         if (m_IQPairsParams25 != null) newR.m_IQPairsParams25 = newR;
         if (m_RealTimeSAParams11 != null) newR.m_RealTimeSAParams11 = newR;
         if (m_IQPairsParams26 != null) newR.m_IQPairsParams26 = newR;
         if (m_IQPairsParams27 != null) newR.m_IQPairsParams27 = newR;
         if (m_RealTimeSAParams3 != null) newR.m_RealTimeSAParams3 = newR;
         if (m_RealTimeSAParams4 != null) newR.m_RealTimeSAParams4 = newR;
         if (m_RealTimeSAParams5 != null) newR.m_RealTimeSAParams5 = newR;
         if (m_RealTimeSAParams6 != null) newR.m_RealTimeSAParams6 = newR;
         if (m_RealTimeSAParams7 != null) newR.m_RealTimeSAParams7 = newR;
         if (m_RealTimeSAParams8 != null) newR.m_RealTimeSAParams8 = newR;
         if (m_RealTimeSAParams9 != null) newR.m_RealTimeSAParams9 = newR;
         if (m_RealTimeSAParams13 != null) newR.m_RealTimeSAParams13 = newR;

         return newR;
      }

      // Points each interface-view field at the new instance itself, so every view starts out
      // referring to this object. Clone re-points only the view fields that are non-null on its
      // source.
      public RealTimeSAParameters()
      {
         this.m_IQPairsParams = this;
         this.m_RealTimeSAParams1 = this;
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
         this.m_RealTimeSAParams2 = this;
         this.m_IQPairsParams20 = this;
         this.m_IQPairsParams21 = this;
         this.m_IQPairsParams22 = this;
         this.m_IQPairsParams23 = this;
         this.m_IQPairsParams24 = this;
         this.m_RealTimeSAParams10 = this;
         this.m_IQPairsParams25 = this;
         this.m_RealTimeSAParams11 = this;
         this.m_IQPairsParams26 = this;
         this.m_IQPairsParams27 = this;
         this.m_RealTimeSAParams3 = this;
         this.m_RealTimeSAParams4 = this;
         this.m_RealTimeSAParams5 = this;
         this.m_RealTimeSAParams6 = this;
         this.m_RealTimeSAParams7 = this;
         this.m_RealTimeSAParams8 = this;
         this.m_RealTimeSAParams9 = this;
         this.m_RealTimeSAParams13 = this;
      }
   }

   #endregion
}
