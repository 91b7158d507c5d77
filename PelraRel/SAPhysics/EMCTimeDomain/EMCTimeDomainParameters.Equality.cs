/*
 * Gives EMCTimeDomainParameters value equality, so two parameter sets count as equal only when
 * each compared setting matches, and a hash code to go with it for hashed collections. Equals
 * checks the incoming object's type, then folds a long run of per-setting comparisons into one
 * boolean. Arrays and nested setup objects take their own paths. GetHashCode walks the same
 * settings in largely the same order and XORs their hashes into one integer, skipping null
 * references. The two methods must be kept in step: any setting that feeds the hash must also be
 * compared in Equals, or two equal objects could get different hash codes.
 */
using System;
using System.Xml.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCTimeDomain
{
    public partial class EMCTimeDomainParameters : PhysicsParameters,
                                      IEMCTimeDomainParams9,
                                      IIQPairsParams27,
                                      IIQPairsParams26,
                                      IIQPairsParams25,
                                      IIQPairsParams24,
                                      IIQPairsParams23,
                                      IIQPairsParams22,
                                      IIQPairsParams21,
                                      IIQPairsParams20,
                                      IIQPairsParams19,
                                      IIQPairsParams18,
                                      IIQPairsParams17,
                                      IIQPairsParams16,
                                      IIQPairsParams15,
                                      IIQPairsParams14,
                                      IIQPairsParams13,
                                      IIQPairsParams12,
                                      IIQPairsParams11,
                                      IIQPairsParams10,
                                      IIQPairsParams9,
                                      IIQPairsParams8,
                                      IIQPairsParams7,
                                      IIQPairsParams6,
                                      IIQPairsParams5,
                                      IIQPairsParams4,
                                      IIQPairsParams3,
                                      IIQPairsParams2,
                                      IIQPairsParams1,
                                      IIQPairsParams,
                                      IEMCTimeDomainParams4,
                                      IEMCTimeDomainParams1,
                                      System.Runtime.Serialization.ISerializable
    {
        #region Equals

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>. </param><filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            // The cast is taken before the null and type checks. When obj is null or of an
            // unrelated type, Other is simply null and one of the next two lines returns false, so
            // Other is never dereferenced in that case.
            EMCTimeDomainParameters Other = obj as EMCTimeDomainParameters;
            // Equality with null is always false, as the Object.Equals contract requires.
            if (null == obj) return false;
            // The is test also accepts subclasses of EMCTimeDomainParameters, so a derived
            // instance whose settings match is treated as equal here.
            if (obj is EMCTimeDomainParameters == false) return false;
            // val starts true and is ANDed with each comparison below. Once one comparison fails,
            // the && short-circuit stops the later property pairs from being read or compared, but
            // execution still runs to the final return.
            Boolean val = true;
            // Plain settings are compared with ==, so for reference-typed properties the result
            // depends on that type's == operator. Adding a new setting means adding a line here
            // and a matching line in GetHashCode.
            val = val && ADCDirect == Other.ADCDirect;
            val = val && ADCDither == Other.ADCDither;
            val = val && AcquisitionPoints == Other.AcquisitionPoints;
            val = val && AcquisitionTime == Other.AcquisitionTime;
            val = val && AutoAttenuator == Other.AutoAttenuator;
            val = val && CenterFrequency == Other.CenterFrequency;
            val = val && DataFormat == Other.DataFormat;
            val = val && DataSourceLocation == Other.DataSourceLocation;
            val = val && DataSourceLocationType == Other.DataSourceLocationType;
            val = val && DataSourceSimulationType == Other.DataSourceSimulationType;
            val = val && DCCoupled == Other.DCCoupled;
            val = val && ElecAttBypass == Other.ElecAttBypass;
            val = val && ElecAttenuation == Other.ElecAttenuation;
            val = val && ExternalAtten == Other.ExternalAtten;
            val = val && FilterShape == Other.FilterShape;
            val = val && FrameTrigOffsetOnce == Other.FrameTrigOffsetOnce;
            val = val && FrameTriggerPeriod == Other.FrameTriggerPeriod;
            val = val && FrameTriggerSync == Other.FrameTriggerSync;
            val = val && IFBW == Other.IFBW;
            val = val && IFMixACPFilter == Other.IFMixACPFilter;
            val = val && IFWideMax == Other.IFWideMax;
            val = val && IFGain == Other.IFGain;
            val = val && IFType == Other.IFType;
            val = val && LOMode == Other.LOMode;
            val = val && MechAttenuation == Other.MechAttenuation;
            val = val && PreFilterBW == Other.PreFilterBW;
            val = val && PreFilterEnable == Other.PreFilterEnable;
            val = val && PreAmpMode == Other.PreAmpMode;
            val = val && PreSelectorOffset == Other.PreSelectorOffset;
            val = val && RecycleData == Other.RecycleData;
            val = val && RFGain == Other.RFGain;
            val = val && SampleTime == Other.SampleTime;
            val = val && SignalInput == Other.SignalInput;
            val = val && TimeCorrections == Other.TimeCorrections;
            val = val && TriggerDelay == Other.TriggerDelay;
            val = val && TriggerDelayPoints == Other.TriggerDelayPoints;
            val = val && TriggerGlitchMaskHigh == Other.TriggerGlitchMaskHigh;
            val = val && TriggerGlitchMaskLow == Other.TriggerGlitchMaskLow;
            val = val && TriggerHoldoff == Other.TriggerHoldoff;
            val = val && TriggerLevel == Other.TriggerLevel;
            val = val && TriggerSlope == Other.TriggerSlope;
            val = val && TriggerSource == Other.TriggerSource;
            val = val && TriggerTimeout == Other.TriggerTimeout;
            val = val && Trigger1Output == Other.Trigger1Output;
            val = val && Trigger1OutputPolarity == Other.Trigger1OutputPolarity;
            val = val && Trigger2Output == Other.Trigger2Output;
            val = val && Trigger2OutputPolarity == Other.Trigger2OutputPolarity;
            val = val && UsePreSelector == Other.UsePreSelector;
            val = val && VideoDecimation == Other.VideoDecimation;
            val = val && VideoDecimationMode == Other.VideoDecimationMode;
            val = val && FrequencyReferenceSource == Other.FrequencyReferenceSource;
            val = val && ExternalReferenceFrequency == Other.ExternalReferenceFrequency;
            val = val && IQAccuracyMode == Other.IQAccuracyMode;

            // From here the comparisons cover the FFT and detector settings, continuing the same
            // val && pattern.
            val = val && FFTSize == Other.FFTSize;
            val = val && RBW == Other.RBW;
            val = val && PercentOverlap == Other.PercentOverlap;
            val = val && NumberOfBinsPerRBW == Other.NumberOfBinsPerRBW;
            val = val && DetectorMode1 == Other.DetectorMode1;
            val = val && DetectorMode2 == Other.DetectorMode2;
            val = val && DetectorMode3 == Other.DetectorMode3;
            val = val && DetectorMode4 == Other.DetectorMode4;
            val = val && NumDetectors == Other.NumDetectors;
            val = val && DwellTime == Other.DwellTime;
            val = val && AvailableIFBW == Other.AvailableIFBW;
            val = val && NoiseCorrectionOn == Other.NoiseCorrectionOn;

            val = val && FrameTrigSyncGlitchMaskHigh == Other.FrameTrigSyncGlitchMaskHigh;
            val = val && FrameTrigSyncGlitchMaskLow == Other.FrameTrigSyncGlitchMaskLow;
            // Array settings use a four-step rule. If both are null, they count as equal and the
            // block is skipped. If only one is null, the method returns false at once. If the
            // lengths differ, it returns false at once. Otherwise the elements are compared
            // pairwise by index. For example, null against an empty array returns false, but two
            // empty arrays leave val unchanged.
            if (null != HWAccListIQConfig || null != Other.HWAccListIQConfig)
            {
                // This early return exits straight away whatever val holds, because indexing the
                // null side would throw.
                if (null == HWAccListIQConfig || null == Other.HWAccListIQConfig)
                {
                    return false;
                }
                // Checking lengths before the loop stops Other.HWAccListIQConfig[i] from going out
                // of range when the other array is shorter.
                if (!(HWAccListIQConfig.Length == Other.HWAccListIQConfig.Length))
                    return false;
                if (null != HWAccListIQConfig)
                {
                    for (int i = 0; i < HWAccListIQConfig.Length; i++)
                    {
                        // object.Equals is used here, not ==. It treats two null elements as equal
                        // and otherwise calls the element's own Equals, so elements are compared
                        // by their content rather than by reference.
                        val = val && object.Equals(HWAccListIQConfig[i], Other.HWAccListIQConfig[i]);
                    }
                }
            }
            val = val && GateHoldOffMode == Other.GateHoldOffMode;
            val = val && GateHoldOff == Other.GateHoldOff;
            val = val && GateRecoveryMode == Other.GateRecoveryMode;
            val = val && GateRecovery == Other.GateRecovery;
            val = val && GateDelay == Other.GateDelay;
            val = val && GateDuration == Other.GateDuration;
            val = val && GateLevel == Other.GateLevel;
            val = val && GateMethod == Other.GateMethod;
            val = val && GateSlope == Other.GateSlope;
            val = val && GateSource == Other.GateSource;
            val = val && GateType == Other.GateType;
            val = val && ChannelFilterAlpha == Other.ChannelFilterAlpha;
            val = val && ChannelFilterBandwidth == Other.ChannelFilterBandwidth;
            val = val && ChannelFilterDelay == Other.ChannelFilterDelay;
            val = val && ChannelFilterTapCount == Other.ChannelFilterTapCount;
            val = val && ChannelFilterShape == Other.ChannelFilterShape;
            // ChannelFilterTaps follows the same null, length and element rule as
            // HWAccListIQConfig. The difference is that elements are compared with ==.
            if (null != ChannelFilterTaps || null != Other.ChannelFilterTaps)
            {
                if (null == ChannelFilterTaps || null == Other.ChannelFilterTaps)
                {
                    return false;
                }
                if (!(ChannelFilterTaps.Length == Other.ChannelFilterTaps.Length))
                    return false;
                if (null != ChannelFilterTaps)
                {
                    for (int i = 0; i < ChannelFilterTaps.Length; i++)
                    {
                        // Order matters here: taps {1, 2} and {2, 1} are unequal because each
                        // index is compared with the same index on the other side.
                        val = val && ChannelFilterTaps[i] == Other.ChannelFilterTaps[i];
                    }
                }
            }
            val = val && ForceFrameTrigSync == Other.ForceFrameTrigSync;

            // ResourceHandle is part of equality. Two parameter sets with identical measurement
            // settings but different handles are therefore not equal.
            val = val && ResourceHandle == Other.ResourceHandle;
            val = val && AuxIFOutType == Other.AuxIFOutType;
            val = val && ArbIFOutFreq == Other.ArbIFOutFreq;
            val = val && SetupOnly == Other.SetupOnly;
            val = val && EnableAuxTriggerDelay == Other.EnableAuxTriggerDelay;
            val = val && ExternalReferenceLockBWType == Other.ExternalReferenceLockBWType;
            val = val && LowBandSwitchBypass == Other.LowBandSwitchBypass;
            val = val && MechanicalAttenuatorBypass == Other.MechanicalAttenuatorBypass;
            // The capture identity fields, CaptureID and CaptureName, also take part in equality.
            // Copies that differ only in capture naming compare unequal.
            val = val && CaptureID == Other.CaptureID;
            val = val && CaptureName == Other.CaptureName;

            val = val && DeepCapture == Other.DeepCapture;
            val = val && ArbitrarySampleRate == Other.ArbitrarySampleRate;
            val = val && RelativeWBBurstTrigger == Other.RelativeWBBurstTrigger;
            val = val && RelativeWBBurstTriggerPeakHoldTime == Other.RelativeWBBurstTriggerPeakHoldTime;
            val = val && YtfLowNoise == Other.YtfLowNoise;
            val = val && AccumulationMode == Other.AccumulationMode;
            val = val && AccumulationCount == Other.AccumulationCount;
            val = val && AccumulationPeriod == Other.AccumulationPeriod;
            val = val && CaptureBitPacking == Other.CaptureBitPacking;
            val = val && GateGlitchMaskHigh == Other.GateGlitchMaskHigh;
            val = val && GateGlitchMaskLow == Other.GateGlitchMaskLow;
            val = val && UseRFPreselector == Other.UseRFPreselector;
            val = val && RFPresel_BandLock == Other.RFPresel_BandLock;
            val = val && RFPresel_CalPath == Other.RFPresel_CalPath;
            val = val && RFPresel_FilterTuningFrequency == Other.RFPresel_FilterTuningFrequency;
            val = val && RFPresel_DDSFrequency == Other.RFPresel_DDSFrequency;
            // Nested setup objects are compared through their own Equals when this side is
            // non-null. When this side is null, the other side must also be null. If this side is
            // set and the other is null, the result rests on MixerSetup's Equals.
            if (null != MixerSetup)
                val = val && MixerSetup.Equals(Other.MixerSetup);
            else
                val = val && Other.MixerSetup == null;

            val = val && UseExternalSwitchBox == Other.UseExternalSwitchBox;
            val = val && ExternalRxInSwitch == Other.ExternalRxInSwitch;
            val = val && ExternalRxPreampOn == Other.ExternalRxPreampOn;
            // ExtAmpCorIDs follows the same null, length and per-index rule as the other arrays.
            // Its elements are compared with ==.
            if (null != ExtAmpCorIDs || null != Other.ExtAmpCorIDs)
            {
                if (null == ExtAmpCorIDs || null == Other.ExtAmpCorIDs)
                {
                    return false;
                }
                if (!(ExtAmpCorIDs.Length == Other.ExtAmpCorIDs.Length))
                    return false;
                if (null != ExtAmpCorIDs)
                {
                    for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                    {
                        val = val && ExtAmpCorIDs[i] == Other.ExtAmpCorIDs[i];
                    }
                }
            }
            val = val && ExtendIfFlatness == Other.ExtendIfFlatness;

            val = val && SyncRoute == Other.SyncRoute;
            // FrequencyMaskTriggerSetup is handled like MixerSetup, delegating to the nested
            // object's own Equals when this side is present.
            if (null != FrequencyMaskTriggerSetup)
                val = val && FrequencyMaskTriggerSetup.Equals(Other.FrequencyMaskTriggerSetup);
            else
                val = val && Other.FrequencyMaskTriggerSetup == null;

            val = val && VarPreampGain == Other.VarPreampGain;
            val = val && FeElectAttenuation == Other.FeElectAttenuation;
            val = val && AutoFeGainMode == Other.AutoFeGainMode;
            val = val && AutoFeGain == Other.AutoFeGain;
            val = val && ExternalRxPreampLevel == Other.ExternalRxPreampLevel;

            val = val && CustomUserPortEnabled == Other.CustomUserPortEnabled;
            val = val && IOBCustomOutput == Other.IOBCustomOutput;
            val = val && DiagnosticMode == Other.DiagnosticMode;
            val = val && Transceiver1Mode == Other.Transceiver1Mode;
            val = val && Transceiver2Mode == Other.Transceiver2Mode;
            val = val && UserPort1Direction == Other.UserPort1Direction;
            val = val && UserPort2Direction == Other.UserPort2Direction;
            val = val && LISNType == Other.LISNType;
            val = val && UserPortLine == Other.UserPortLine;
            val = val && ProtectiveEarthMode == Other.ProtectiveEarthMode;
            val = val && HighPassFilterMode == Other.HighPassFilterMode;
            // FrontEndSetup is handled like MixerSetup and FrequencyMaskTriggerSetup.
            if (null != FrontEndSetup)
                val = val && FrontEndSetup.Equals(Other.FrontEndSetup);
            else
                val = val && Other.FrontEndSetup == null;

            val = val && SignalPathOptimization == Other.SignalPathOptimization;
            val = val && Trigger3Output == Other.Trigger3Output;
            val = val && Trigger3OutputPolarity == Other.Trigger3OutputPolarity;
            val = val && Trigger4Output == Other.Trigger4Output;
            val = val && Trigger4OutputPolarity == Other.Trigger4OutputPolarity;
            // SyncRouteConnectedModules uses the same null, length and per-index rule, comparing
            // elements with ==.
            if (null != SyncRouteConnectedModules || null != Other.SyncRouteConnectedModules)
            {
                if (null == SyncRouteConnectedModules || null == Other.SyncRouteConnectedModules)
                {
                    return false;
                }
                if (!(SyncRouteConnectedModules.Length == Other.SyncRouteConnectedModules.Length))
                    return false;
                if (null != SyncRouteConnectedModules)
                {
                    for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                    {
                        val = val && SyncRouteConnectedModules[i] == Other.SyncRouteConnectedModules[i];
                    }
                }
            }
            val = val && TriggerTimeQualificationCriterion == Other.TriggerTimeQualificationCriterion;
            val = val && TriggerTimeQualifyDuration1 == Other.TriggerTimeQualifyDuration1;
            val = val && TriggerTimeQualifyDuration2 == Other.TriggerTimeQualifyDuration2;
            val = val && ChannelFilterMode == Other.ChannelFilterMode;
            val = val && IFGainOffset == Other.IFGainOffset;

            val = val && PxiTriggerOutputIndex == Other.PxiTriggerOutputIndex;
            val = val && PxiTriggerOutput == Other.PxiTriggerOutput;
            val = val && PxiTriggerOutputPolarity == Other.PxiTriggerOutputPolarity;
            val = val && SegmentedCapture == Other.SegmentedCapture;
            val = val && SegmentCount == Other.SegmentCount;
            val = val && SegmentPreTrigger == Other.SegmentPreTrigger;
            val = val && SegmentPreTriggerPoints == Other.SegmentPreTriggerPoints;
            val = val && SegmentPostTrigger == Other.SegmentPostTrigger;
            val = val && SegmentPostTriggerPoints == Other.SegmentPostTriggerPoints;
            val = val && FixedSegmentLength == Other.FixedSegmentLength;
            val = val && FastSegmentRearm == Other.FastSegmentRearm;
            val = val && SegmentTrigger == Other.SegmentTrigger;
            val = val && SegmentTriggerLevel == Other.SegmentTriggerLevel;
            val = val && SegmentTriggerSlope == Other.SegmentTriggerSlope;
            val = val && SegmentLength == Other.SegmentLength;
            val = val && SegmentLengthPoints == Other.SegmentLengthPoints;

            val = val && ImageProtect == Other.ImageProtect;
            val = val && SecondInputAttenuation == Other.SecondInputAttenuation;
            val = val && SyncRouteGroup == Other.SyncRouteGroup;
            val = val && LoDithering == Other.LoDithering;
            val = val && ImageShiftType == Other.ImageShiftType;
            val = val && ImageShiftCustom == Other.ImageShiftCustom;
            val = val && SegmentTimeout == Other.SegmentTimeout;
            val = val && SoftwareFilterSelect == Other.SoftwareFilterSelect;

            val = val && TRPortPathSelect == Other.TRPortPathSelect;
            val = val && DodgeSpurs == Other.DodgeSpurs;
            val = val && SegmentTriggerHysteresis == Other.SegmentTriggerHysteresis;
            val = val && RFPresel_Filter_Selection == Other.RFPresel_Filter_Selection;

            val = val && AcquisitionPoints64 == Other.AcquisitionPoints64;
            val = val && UsePortInSharedMemoryMap == Other.UsePortInSharedMemoryMap;
            // ExternalCombCalibrationCorrections is the last array checked. It uses the same null,
            // length and per-index rule with ==.
            if (null != ExternalCombCalibrationCorrections || null != Other.ExternalCombCalibrationCorrections)
            {
                if (null == ExternalCombCalibrationCorrections || null == Other.ExternalCombCalibrationCorrections)
                {
                    return false;
                }
                if (!(ExternalCombCalibrationCorrections.Length == Other.ExternalCombCalibrationCorrections.Length))
                    return false;
                if (null != ExternalCombCalibrationCorrections)
                {
                    for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                    {
                        val = val && ExternalCombCalibrationCorrections[i] == Other.ExternalCombCalibrationCorrections[i];
                    }
                }
            }
            // NumIterations is the final compared setting. A new setting can be added after it,
            // with the matching XOR line added at the end of GetHashCode.
            val = val && NumIterations == Other.NumIterations;
            // Reaching this line means no early return fired, so the result is simply whether
            // every comparison kept val true.
            return val;
        }

        // Combines the hash of each setting with XOR, so objects that Equals considers equal
        // produce the same value as long as every hashed setting is also compared. XOR is
        // order-independent and self-cancelling. For example, 5 ^ 3 = 6 and 6 ^ 3 = 5, so a value
        // that appears twice contributes nothing. Unequal objects may share a hash, and Equals
        // still decides between them.
        public override int GetHashCode()
        {
            // The hash starts at 0, the identity for XOR, so the first setting's hash passes
            // through unchanged.
            int val = 0;
            // Value-typed settings are hashed directly with no null check.
            val = val ^ ADCDirect.GetHashCode();
            val = val ^ ADCDither.GetHashCode();
            val = val ^ AcquisitionPoints.GetHashCode();
            val = val ^ AcquisitionTime.GetHashCode();
            val = val ^ AutoAttenuator.GetHashCode();
            val = val ^ CenterFrequency.GetHashCode();
            val = val ^ DataFormat.GetHashCode();
            // Null reference settings are skipped rather than hashed, so a null setting adds the
            // same as a setting whose hash is 0. Equals still tells these cases apart.
            if (null != DataSourceLocation)
                val = val ^ DataSourceLocation.GetHashCode();
            val = val ^ DataSourceLocationType.GetHashCode();
            val = val ^ DataSourceSimulationType.GetHashCode();
            val = val ^ DCCoupled.GetHashCode();
            val = val ^ ElecAttBypass.GetHashCode();
            val = val ^ ElecAttenuation.GetHashCode();
            val = val ^ ExternalAtten.GetHashCode();
            val = val ^ FilterShape.GetHashCode();
            val = val ^ FrameTrigOffsetOnce.GetHashCode();
            val = val ^ FrameTriggerPeriod.GetHashCode();
            val = val ^ FrameTriggerSync.GetHashCode();
            val = val ^ IFBW.GetHashCode();
            val = val ^ IFMixACPFilter.GetHashCode();
            val = val ^ IFWideMax.GetHashCode();
            val = val ^ IFGain.GetHashCode();
            val = val ^ IFType.GetHashCode();
            val = val ^ LOMode.GetHashCode();
            val = val ^ MechAttenuation.GetHashCode();
            val = val ^ PreFilterBW.GetHashCode();
            val = val ^ PreFilterEnable.GetHashCode();
            val = val ^ PreAmpMode.GetHashCode();
            val = val ^ PreSelectorOffset.GetHashCode();
            val = val ^ RecycleData.GetHashCode();
            val = val ^ RFGain.GetHashCode();
            val = val ^ SampleTime.GetHashCode();
            val = val ^ SignalInput.GetHashCode();
            val = val ^ TimeCorrections.GetHashCode();
            val = val ^ TriggerDelay.GetHashCode();
            val = val ^ TriggerDelayPoints.GetHashCode();
            val = val ^ TriggerGlitchMaskHigh.GetHashCode();
            val = val ^ TriggerGlitchMaskLow.GetHashCode();
            val = val ^ TriggerHoldoff.GetHashCode();
            val = val ^ TriggerLevel.GetHashCode();
            val = val ^ TriggerSlope.GetHashCode();
            val = val ^ TriggerSource.GetHashCode();
            val = val ^ TriggerTimeout.GetHashCode();
            val = val ^ Trigger1Output.GetHashCode();
            val = val ^ Trigger1OutputPolarity.GetHashCode();
            val = val ^ Trigger2Output.GetHashCode();
            val = val ^ Trigger2OutputPolarity.GetHashCode();
            val = val ^ UsePreSelector.GetHashCode();
            val = val ^ VideoDecimation.GetHashCode();
            val = val ^ VideoDecimationMode.GetHashCode();
            val = val ^ FrequencyReferenceSource.GetHashCode();
            val = val ^ ExternalReferenceFrequency.GetHashCode();
            val = val ^ IQAccuracyMode.GetHashCode();
            val = val ^ FFTSize.GetHashCode();
            val = val ^ RBW.GetHashCode();
            val = val ^ PercentOverlap.GetHashCode();
            val = val ^ NumberOfBinsPerRBW.GetHashCode();
            val = val ^ DetectorMode1.GetHashCode();
            val = val ^ DetectorMode2.GetHashCode();
            val = val ^ DetectorMode3.GetHashCode();
            val = val ^ DetectorMode4.GetHashCode();
            val = val ^ NumDetectors.GetHashCode();
            val = val ^ DwellTime.GetHashCode();
            val = val ^ AvailableIFBW.GetHashCode();
            val = val ^ NoiseCorrectionOn.GetHashCode();
            val = val ^ FrameTrigSyncGlitchMaskHigh.GetHashCode();
            val = val ^ FrameTrigSyncGlitchMaskLow.GetHashCode();
            // A null array adds nothing, and an empty array also adds nothing because its loop
            // does not run. Both hash the same even though Equals treats null and empty as
            // unequal.
            if (null != HWAccListIQConfig)
            {
                for (int i = 0; i < HWAccListIQConfig.Length; i++)
                {
                    // Null elements contribute 0 here, matching the way object.Equals in Equals
                    // accepts two null elements as equal.
                    val = val ^ (HWAccListIQConfig[i] == null ? 0 : HWAccListIQConfig[i].GetHashCode());
                }
            }
            val = val ^ GateHoldOffMode.GetHashCode();
            val = val ^ GateHoldOff.GetHashCode();
            val = val ^ GateRecoveryMode.GetHashCode();
            val = val ^ GateRecovery.GetHashCode();
            val = val ^ GateDelay.GetHashCode();
            val = val ^ GateDuration.GetHashCode();
            val = val ^ GateLevel.GetHashCode();
            val = val ^ GateMethod.GetHashCode();
            val = val ^ GateSlope.GetHashCode();
            val = val ^ GateSource.GetHashCode();
            val = val ^ GateType.GetHashCode();
            val = val ^ ChannelFilterAlpha.GetHashCode();
            val = val ^ ChannelFilterBandwidth.GetHashCode();
            val = val ^ ChannelFilterDelay.GetHashCode();
            val = val ^ ChannelFilterTapCount.GetHashCode();
            val = val ^ ChannelFilterShape.GetHashCode();
            // Each tap's hash is XORed in separately. Because XOR ignores order, {1, 2} and {2, 1}
            // hash alike, while Equals still separates them by index.
            if (null != ChannelFilterTaps)
            {
                for (int i = 0; i < ChannelFilterTaps.Length; i++)
                {
                    // The tap elements are hashed without a null check, unlike the
                    // HWAccListIQConfig and ExtAmpCorIDs elements.
                    val = val ^ ChannelFilterTaps[i].GetHashCode();
                }
            }
            val = val ^ ForceFrameTrigSync.GetHashCode();
            val = val ^ ResourceHandle.GetHashCode();
            val = val ^ AuxIFOutType.GetHashCode();
            val = val ^ ArbIFOutFreq.GetHashCode();
            val = val ^ SetupOnly.GetHashCode();
            val = val ^ EnableAuxTriggerDelay.GetHashCode();
            val = val ^ ExternalReferenceLockBWType.GetHashCode();
            val = val ^ LowBandSwitchBypass.GetHashCode();
            val = val ^ MechanicalAttenuatorBypass.GetHashCode();
            val = val ^ CaptureID.GetHashCode();
            // CaptureName is null-guarded like DataSourceLocation, so a missing name adds nothing
            // to the hash.
            if (null != CaptureName)
                val = val ^ CaptureName.GetHashCode();
            val = val ^ DeepCapture.GetHashCode();
            val = val ^ ArbitrarySampleRate.GetHashCode();
            val = val ^ RelativeWBBurstTrigger.GetHashCode();
            val = val ^ RelativeWBBurstTriggerPeakHoldTime.GetHashCode();
            val = val ^ YtfLowNoise.GetHashCode();
            val = val ^ AccumulationMode.GetHashCode();
            val = val ^ AccumulationCount.GetHashCode();
            val = val ^ AccumulationPeriod.GetHashCode();
            val = val ^ CaptureBitPacking.GetHashCode();
            val = val ^ GateGlitchMaskHigh.GetHashCode();
            val = val ^ GateGlitchMaskLow.GetHashCode();
            val = val ^ UseRFPreselector.GetHashCode();
            val = val ^ RFPresel_BandLock.GetHashCode();
            val = val ^ RFPresel_CalPath.GetHashCode();
            val = val ^ RFPresel_FilterTuningFrequency.GetHashCode();
            val = val ^ RFPresel_DDSFrequency.GetHashCode();
            // Each nested setup object contributes its own GetHashCode only when present. This
            // stays consistent with Equals only while that type's Equals and GetHashCode agree
            // with each other.
            if (null != MixerSetup)
                val = val ^ MixerSetup.GetHashCode();
            val = val ^ UseExternalSwitchBox.GetHashCode();
            val = val ^ ExternalRxInSwitch.GetHashCode();
            val = val ^ ExternalRxPreampOn.GetHashCode();
            // ExtAmpCorIDs elements are null-checked one by one before hashing, so a null entry
            // adds 0 instead of throwing.
            if (null != ExtAmpCorIDs)
            {
                for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                {
                    // Two identical IDs in the array cancel out under XOR, leaving the same hash
                    // as if neither were present.
                    val = val ^ (ExtAmpCorIDs[i] == null ? 0 : ExtAmpCorIDs[i].GetHashCode());
                }
            }
            val = val ^ ExtendIfFlatness.GetHashCode();
            val = val ^ SyncRoute.GetHashCode();
            if (null != FrequencyMaskTriggerSetup)
                val = val ^ FrequencyMaskTriggerSetup.GetHashCode();
            val = val ^ VarPreampGain.GetHashCode();
            val = val ^ FeElectAttenuation.GetHashCode();
            val = val ^ AutoFeGainMode.GetHashCode();
            val = val ^ AutoFeGain.GetHashCode();
            val = val ^ ExternalRxPreampLevel.GetHashCode();
            val = val ^ CustomUserPortEnabled.GetHashCode();
            val = val ^ IOBCustomOutput.GetHashCode();
            val = val ^ DiagnosticMode.GetHashCode();
            val = val ^ Transceiver1Mode.GetHashCode();
            val = val ^ Transceiver2Mode.GetHashCode();
            val = val ^ UserPort1Direction.GetHashCode();
            val = val ^ UserPort2Direction.GetHashCode();
            val = val ^ LISNType.GetHashCode();
            val = val ^ UserPortLine.GetHashCode();
            val = val ^ ProtectiveEarthMode.GetHashCode();
            val = val ^ HighPassFilterMode.GetHashCode();
            if (null != FrontEndSetup)
                val = val ^ FrontEndSetup.GetHashCode();
            val = val ^ SignalPathOptimization.GetHashCode();
            val = val ^ Trigger3Output.GetHashCode();
            val = val ^ Trigger3OutputPolarity.GetHashCode();
            val = val ^ Trigger4Output.GetHashCode();
            val = val ^ Trigger4OutputPolarity.GetHashCode();
            // SyncRouteConnectedModules elements are hashed without a null check, the same way as
            // ChannelFilterTaps.
            if (null != SyncRouteConnectedModules)
            {
                for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                {
                    val = val ^ SyncRouteConnectedModules[i].GetHashCode();
                }
            }
            val = val ^ TriggerTimeQualificationCriterion.GetHashCode();
            val = val ^ TriggerTimeQualifyDuration1.GetHashCode();
            val = val ^ TriggerTimeQualifyDuration2.GetHashCode();
            val = val ^ ChannelFilterMode.GetHashCode();
            val = val ^ IFGainOffset.GetHashCode();
            val = val ^ PxiTriggerOutputIndex.GetHashCode();
            val = val ^ PxiTriggerOutput.GetHashCode();
            val = val ^ PxiTriggerOutputPolarity.GetHashCode();
            val = val ^ SegmentedCapture.GetHashCode();
            val = val ^ SegmentCount.GetHashCode();
            val = val ^ SegmentPreTrigger.GetHashCode();
            val = val ^ SegmentPreTriggerPoints.GetHashCode();
            val = val ^ SegmentPostTrigger.GetHashCode();
            val = val ^ SegmentPostTriggerPoints.GetHashCode();
            val = val ^ FixedSegmentLength.GetHashCode();
            val = val ^ FastSegmentRearm.GetHashCode();
            val = val ^ SegmentTrigger.GetHashCode();
            val = val ^ SegmentTriggerLevel.GetHashCode();
            val = val ^ SegmentTriggerSlope.GetHashCode();
            val = val ^ SegmentLength.GetHashCode();
            val = val ^ SegmentLengthPoints.GetHashCode();
            val = val ^ ImageProtect.GetHashCode();
            val = val ^ SecondInputAttenuation.GetHashCode();
            val = val ^ SyncRouteGroup.GetHashCode();
            val = val ^ LoDithering.GetHashCode();
            val = val ^ ImageShiftType.GetHashCode();
            val = val ^ ImageShiftCustom.GetHashCode();
            val = val ^ SegmentTimeout.GetHashCode();
            val = val ^ SoftwareFilterSelect.GetHashCode();
            val = val ^ TRPortPathSelect.GetHashCode();
            val = val ^ DodgeSpurs.GetHashCode();
            val = val ^ SegmentTriggerHysteresis.GetHashCode();
            val = val ^ RFPresel_Filter_Selection.GetHashCode();
            val = val ^ AcquisitionPoints64.GetHashCode();
            val = val ^ UsePortInSharedMemoryMap.GetHashCode();
            // The correction values are XORed in one by one, in the same position in the sequence
            // that Equals uses for this array.
            if (null != ExternalCombCalibrationCorrections)
            {
                for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                {
                    val = val ^ ExternalCombCalibrationCorrections[i].GetHashCode();
                }
            }
            // NumIterations closes the hash, mirroring the final comparison in Equals. A new
            // setting should be added in both places together.
            val = val ^ NumIterations.GetHashCode();
            // The result is a plain XOR fold with no multiplier or seed. It is stable for a given
            // set of values but can repeat for different settings that hash alike.
            return val;
        }

        #endregion Equals

    }

}
