/*
 * Gives HardwareFFTParameters value equality: Equals decides whether two instances hold the same
 * acquisition, trigger, gate, filter, segment, routing and front-end settings, and GetHashCode
 * folds those same settings, in the same order, into one integer. Scalar settings are compared
 * with ==. Array settings are checked for matching null state and length, then element by element.
 * The nested setup objects are compared through their own Equals. The two methods must stay in
 * step: a setting added to GetHashCode but not to Equals would let two equal objects hash
 * differently and break hashed collections, so any new property belongs in Equals and, ideally, in
 * both.
 */
using System;


using System.Xml.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.HardwareFFT
{
    //===========================================================
    // HardwareFFTParameters
    //
    /// <summary>
    /// HardwareFFTParameters.
    /// Holds IQ Acquisition arguments for both I and Q paired data.
    /// </summary>
    public partial class HardwareFFTParameters : PhysicsParameters, IHardwareFFTParams15
    {
       

        //===========================================================
        // Equals
        //
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">
        /// Object to compare with.
        /// </param>
        /// <returns>
        /// Returns true if the two parameters objects are equal.
        /// </returns>
        public override bool Equals(Object obj)
        {
            // The as cast yields null when obj is null or of another type, but testObj is only
            // dereferenced after the two checks below have ruled both cases out.
            HardwareFFTParameters testObj = obj as HardwareFFTParameters;

            // A null argument is never equal; without this check every testObj access below would
            // throw.
            if (obj == null)
                return false;
            else if (!(obj is HardwareFFTParameters))
                return false;
            else
            {
                // Starts true and is ANDed with every comparison. Since &= on bool evaluates both
                // sides, all scalar comparisons still run after a mismatch and the result turns
                // false as soon as any one fails. Only the array checks below leave early, by
                // returning false directly.
                bool equal = true;

                // Each scalar uses the == of its own type. For value types and enums that is a
                // plain value test. For a reference type it is whatever == that type defines.
                equal &= ADCDirect == testObj.ADCDirect;
                equal &= ADCDither == testObj.ADCDither;
                equal &= AcquisitionPoints == testObj.AcquisitionPoints;
                equal &= AcquisitionTime == testObj.AcquisitionTime;
                equal &= AutoAttenuator == testObj.AutoAttenuator;
                equal &= CenterFrequency == testObj.CenterFrequency;
                equal &= DataFormat == testObj.DataFormat;
                equal &= DataSourceLocation == testObj.DataSourceLocation;
                equal &= DataSourceLocationType == testObj.DataSourceLocationType;
                equal &= DataSourceSimulationType == testObj.DataSourceSimulationType;
                equal &= DCCoupled == testObj.DCCoupled;
                equal &= ElecAttBypass == testObj.ElecAttBypass;
                equal &= ElecAttenuation == testObj.ElecAttenuation;
                equal &= ExternalAtten == testObj.ExternalAtten;
                equal &= FilterShape == testObj.FilterShape;
                equal &= FrameTrigOffsetOnce == testObj.FrameTrigOffsetOnce;
                equal &= FrameTriggerPeriod == testObj.FrameTriggerPeriod;
                equal &= FrameTriggerSync == testObj.FrameTriggerSync;
                equal &= IFBW == testObj.IFBW;
                equal &= IFMixACPFilter == testObj.IFMixACPFilter;
                equal &= IFWideMax == testObj.IFWideMax;
                equal &= IFGain == testObj.IFGain;
                equal &= IFType == testObj.IFType;
                equal &= LOMode == testObj.LOMode;
                equal &= MechAttenuation == testObj.MechAttenuation;
                equal &= PreFilterBW == testObj.PreFilterBW;
                equal &= PreFilterEnable == testObj.PreFilterEnable;
                equal &= PreAmpMode == testObj.PreAmpMode;
                equal &= PreSelectorOffset == testObj.PreSelectorOffset;
                equal &= RecycleData == testObj.RecycleData;
                equal &= RFGain == testObj.RFGain;
                equal &= SampleTime == testObj.SampleTime;
                equal &= SignalInput == testObj.SignalInput;
                equal &= TimeCorrections == testObj.TimeCorrections;
                equal &= TriggerDelay == testObj.TriggerDelay;
                equal &= TriggerDelayPoints == testObj.TriggerDelayPoints;
                equal &= TriggerGlitchMaskHigh == testObj.TriggerGlitchMaskHigh;
                equal &= TriggerGlitchMaskLow == testObj.TriggerGlitchMaskLow;
                equal &= TriggerHoldoff == testObj.TriggerHoldoff;
                equal &= TriggerLevel == testObj.TriggerLevel;
                equal &= TriggerSlope == testObj.TriggerSlope;
                equal &= TriggerSource == testObj.TriggerSource;
                equal &= TriggerTimeout == testObj.TriggerTimeout;
                equal &= Trigger1Output == testObj.Trigger1Output;
                equal &= Trigger1OutputPolarity == testObj.Trigger1OutputPolarity;
                equal &= Trigger2Output == testObj.Trigger2Output;
                equal &= Trigger2OutputPolarity == testObj.Trigger2OutputPolarity;
                equal &= UsePreSelector == testObj.UsePreSelector;
                equal &= VideoDecimation == testObj.VideoDecimation;
                equal &= VideoDecimationMode == testObj.VideoDecimationMode;
                equal &= FrequencyReferenceSource == testObj.FrequencyReferenceSource;
                equal &= ExternalReferenceFrequency == testObj.ExternalReferenceFrequency;
                equal &= IQAccuracyMode == testObj.IQAccuracyMode;
                equal &= FrameTrigSyncGlitchMaskHigh == testObj.FrameTrigSyncGlitchMaskHigh;
                equal &= FrameTrigSyncGlitchMaskLow == testObj.FrameTrigSyncGlitchMaskLow;
                // && binds tighter than ||, so this reads (this null and other not) or (this not
                // and other null). A null array and an empty array therefore count as different,
                // even though GetHashCode hashes both as zero contributions.
                if (HWAccListIQConfig == null && testObj.HWAccListIQConfig != null || HWAccListIQConfig != null && testObj.HWAccListIQConfig == null)
                    return false;
                else if (HWAccListIQConfig != null && HWAccListIQConfig.Length != testObj.HWAccListIQConfig.Length)
                    return false;
                else
                {
                    // object.Equals returns true when both elements are null, false when only one
                    // is, and otherwise calls the element's own Equals. This lets the list hold
                    // null entries without throwing.
                    if (HWAccListIQConfig != null)
                        for (int x = 0; x < HWAccListIQConfig.Length; x++)
                            equal &= object.Equals(HWAccListIQConfig[x], testObj.HWAccListIQConfig[x]);
                }
                equal &= GateHoldOffMode == testObj.GateHoldOffMode;
                equal &= GateHoldOff == testObj.GateHoldOff;
                equal &= GateRecoveryMode == testObj.GateRecoveryMode;
                equal &= GateRecovery == testObj.GateRecovery;
                equal &= GateDelay == testObj.GateDelay;
                equal &= GateDuration == testObj.GateDuration;
                equal &= GateLevel == testObj.GateLevel;
                equal &= GateMethod == testObj.GateMethod;
                equal &= GateSlope == testObj.GateSlope;
                equal &= GateSource == testObj.GateSource;
                equal &= GateType == testObj.GateType;
                equal &= ChannelFilterAlpha == testObj.ChannelFilterAlpha;
                equal &= ChannelFilterBandwidth == testObj.ChannelFilterBandwidth;
                equal &= ChannelFilterDelay == testObj.ChannelFilterDelay;
                equal &= ChannelFilterTapCount == testObj.ChannelFilterTapCount;
                equal &= ChannelFilterShape == testObj.ChannelFilterShape;
                // Same null-state and length guard as above, applied to the channel filter taps
                // before they are compared index by index.
                if (ChannelFilterTaps == null && testObj.ChannelFilterTaps != null || ChannelFilterTaps != null && testObj.ChannelFilterTaps == null)
                    return false;
                else if (ChannelFilterTaps != null && ChannelFilterTaps.Length != testObj.ChannelFilterTaps.Length)
                    return false;
                else
                {
                    // Taps are compared by position, so {a, b} and {b, a} are unequal here,
                    // although the XOR in GetHashCode gives them the same hash. That is allowed,
                    // because only equal objects are required to share a hash.
                    if (ChannelFilterTaps != null)
                        for (int x = 0; x < ChannelFilterTaps.Length; x++)
                            equal &= ChannelFilterTaps[x] == testObj.ChannelFilterTaps[x];
                }
                equal &= ForceFrameTrigSync == testObj.ForceFrameTrigSync;
                equal &= ResourceHandle == testObj.ResourceHandle;
                equal &= AuxIFOutType == testObj.AuxIFOutType;
                equal &= ArbIFOutFreq == testObj.ArbIFOutFreq;
                equal &= SetupOnly == testObj.SetupOnly;
                equal &= EnableAuxTriggerDelay == testObj.EnableAuxTriggerDelay;
                equal &= ExternalReferenceLockBWType == testObj.ExternalReferenceLockBWType;
                equal &= LowBandSwitchBypass == testObj.LowBandSwitchBypass;
                equal &= MechanicalAttenuatorBypass == testObj.MechanicalAttenuatorBypass;
                equal &= CaptureID == testObj.CaptureID;
                equal &= CaptureName == testObj.CaptureName;
                equal &= DeepCapture == testObj.DeepCapture;
                equal &= ArbitrarySampleRate == testObj.ArbitrarySampleRate;
                equal &= RelativeWBBurstTrigger == testObj.RelativeWBBurstTrigger;
                equal &= RelativeWBBurstTriggerPeakHoldTime == testObj.RelativeWBBurstTriggerPeakHoldTime;
                equal &= YtfLowNoise == testObj.YtfLowNoise;
                equal &= AccumulationMode == testObj.AccumulationMode;
                equal &= AccumulationCount == testObj.AccumulationCount;
                equal &= AccumulationPeriod == testObj.AccumulationPeriod;
                equal &= CaptureBitPacking == testObj.CaptureBitPacking;
                equal &= GateGlitchMaskHigh == testObj.GateGlitchMaskHigh;
                equal &= GateGlitchMaskLow == testObj.GateGlitchMaskLow;
                equal &= UseRFPreselector == testObj.UseRFPreselector;
                equal &= RFPresel_BandLock == testObj.RFPresel_BandLock;
                equal &= RFPresel_CalPath == testObj.RFPresel_CalPath;
                equal &= RFPresel_FilterTuningFrequency == testObj.RFPresel_FilterTuningFrequency;
                equal &= RFPresel_DDSFrequency == testObj.RFPresel_DDSFrequency;
                // The comparison is left to MixerSetup's own Equals, which receives
                // testObj.MixerSetup even when that is null. How a null argument is treated is
                // then decided by that type.
                if (MixerSetup != null)
                {
                    equal &= MixerSetup.Equals(testObj.MixerSetup);
                }
                else
                {
                    // When this side has no mixer setup, the other side must have none either for
                    // the objects to stay equal.
                    equal &= testObj.MixerSetup == null;
                }
                equal &= UseExternalSwitchBox == testObj.UseExternalSwitchBox;
                equal &= ExternalRxInSwitch == testObj.ExternalRxInSwitch;
                equal &= ExternalRxPreampOn == testObj.ExternalRxPreampOn;
                // Same null-state and length guard, for the external amplitude correction ID list.
                // Either mismatch returns false at once, before any later settings are compared.
                if (ExtAmpCorIDs == null && testObj.ExtAmpCorIDs != null || ExtAmpCorIDs != null && testObj.ExtAmpCorIDs == null)
                    return false;
                else if (ExtAmpCorIDs != null && ExtAmpCorIDs.Length != testObj.ExtAmpCorIDs.Length)
                    return false;
                else
                {
                    // Elements are compared with the element type's ==, in order, after the length
                    // check has made every index valid on both sides.
                    if (ExtAmpCorIDs != null)
                        for (int x = 0; x < ExtAmpCorIDs.Length; x++)
                            equal &= ExtAmpCorIDs[x] == testObj.ExtAmpCorIDs[x];
                }
                equal &= ExtendIfFlatness == testObj.ExtendIfFlatness;
                equal &= SyncRoute == testObj.SyncRoute;
                // The frequency mask trigger setup follows the same delegate-or-both-null pattern
                // as MixerSetup above.
                if (FrequencyMaskTriggerSetup != null)
                {
                    equal &= FrequencyMaskTriggerSetup.Equals(testObj.FrequencyMaskTriggerSetup);
                }
                else
                {
                    equal &= testObj.FrequencyMaskTriggerSetup == null;
                }
                equal &= VarPreampGain == testObj.VarPreampGain;
                equal &= FeElectAttenuation == testObj.FeElectAttenuation;
                equal &= AutoFeGainMode == testObj.AutoFeGainMode;
                equal &= AutoFeGain == testObj.AutoFeGain;
                equal &= ExternalRxPreampLevel == testObj.ExternalRxPreampLevel;
                equal &= CustomUserPortEnabled == testObj.CustomUserPortEnabled;
                equal &= IOBCustomOutput == testObj.IOBCustomOutput;
                equal &= DiagnosticMode == testObj.DiagnosticMode;
                equal &= Transceiver1Mode == testObj.Transceiver1Mode;
                equal &= Transceiver2Mode == testObj.Transceiver2Mode;
                equal &= UserPort1Direction == testObj.UserPort1Direction;
                equal &= UserPort2Direction == testObj.UserPort2Direction;
                equal &= LISNType == testObj.LISNType;
                equal &= UserPortLine == testObj.UserPortLine;
                equal &= ProtectiveEarthMode == testObj.ProtectiveEarthMode;
                equal &= HighPassFilterMode == testObj.HighPassFilterMode;
                // FrontEndSetup follows the same pattern, so the result depends on that type's
                // Equals when this side is non-null.
                if (FrontEndSetup != null)
                {
                    equal &= FrontEndSetup.Equals(testObj.FrontEndSetup);
                }
                else
                {
                    equal &= testObj.FrontEndSetup == null;
                }
                equal &= SignalPathOptimization == testObj.SignalPathOptimization;
                equal &= Trigger3Output == testObj.Trigger3Output;
                equal &= Trigger3OutputPolarity == testObj.Trigger3OutputPolarity;
                equal &= Trigger4Output == testObj.Trigger4Output;
                equal &= Trigger4OutputPolarity == testObj.Trigger4OutputPolarity;
                // Same guard for the connected module list of the sync route. A missing list on
                // one side only makes the objects unequal.
                if (SyncRouteConnectedModules == null && testObj.SyncRouteConnectedModules != null || SyncRouteConnectedModules != null && testObj.SyncRouteConnectedModules == null)
                    return false;
                else if (SyncRouteConnectedModules != null && SyncRouteConnectedModules.Length != testObj.SyncRouteConnectedModules.Length)
                    return false;
                else
                {
                    // Position-wise == comparison, so a reordered module list makes the objects
                    // unequal.
                    if (SyncRouteConnectedModules != null)
                        for (int x = 0; x < SyncRouteConnectedModules.Length; x++)
                            equal &= SyncRouteConnectedModules[x] == testObj.SyncRouteConnectedModules[x];
                }
                equal &= TriggerTimeQualificationCriterion == testObj.TriggerTimeQualificationCriterion;
                equal &= TriggerTimeQualifyDuration1 == testObj.TriggerTimeQualifyDuration1;
                equal &= TriggerTimeQualifyDuration2 == testObj.TriggerTimeQualifyDuration2;
                equal &= ChannelFilterMode == testObj.ChannelFilterMode;
                equal &= IFGainOffset == testObj.IFGainOffset;
                equal &= PxiTriggerOutputIndex == testObj.PxiTriggerOutputIndex;
                equal &= PxiTriggerOutput == testObj.PxiTriggerOutput;
                equal &= PxiTriggerOutputPolarity == testObj.PxiTriggerOutputPolarity;
                equal &= SegmentedCapture == testObj.SegmentedCapture;
                equal &= SegmentCount == testObj.SegmentCount;
                equal &= SegmentPreTrigger == testObj.SegmentPreTrigger;
                equal &= SegmentPreTriggerPoints == testObj.SegmentPreTriggerPoints;
                equal &= SegmentPostTrigger == testObj.SegmentPostTrigger;
                equal &= SegmentPostTriggerPoints == testObj.SegmentPostTriggerPoints;
                equal &= FixedSegmentLength == testObj.FixedSegmentLength;
                equal &= FastSegmentRearm == testObj.FastSegmentRearm;
                equal &= SegmentTrigger == testObj.SegmentTrigger;
                equal &= SegmentTriggerLevel == testObj.SegmentTriggerLevel;
                equal &= SegmentTriggerSlope == testObj.SegmentTriggerSlope;
                equal &= SegmentLength == testObj.SegmentLength;
                equal &= SegmentLengthPoints == testObj.SegmentLengthPoints;
                equal &= ImageProtect == testObj.ImageProtect;
                equal &= SecondInputAttenuation == testObj.SecondInputAttenuation;
                equal &= SyncRouteGroup == testObj.SyncRouteGroup;
                equal &= LoDithering == testObj.LoDithering;
                equal &= ImageShiftType == testObj.ImageShiftType;
                equal &= ImageShiftCustom == testObj.ImageShiftCustom;
                equal &= SegmentTimeout == testObj.SegmentTimeout;
                equal &= SoftwareFilterSelect == testObj.SoftwareFilterSelect;
                equal &= TRPortPathSelect == testObj.TRPortPathSelect;
                equal &= DodgeSpurs == testObj.DodgeSpurs;
                equal &= SegmentTriggerHysteresis == testObj.SegmentTriggerHysteresis;
                equal &= RFPresel_Filter_Selection == testObj.RFPresel_Filter_Selection;
                equal &= AcquisitionPoints64 == testObj.AcquisitionPoints64;
                equal &= UsePortInSharedMemoryMap == testObj.UsePortInSharedMemoryMap;
                // Same guard for the external comb calibration corrections, which are the last
                // array in the comparison.
                if (ExternalCombCalibrationCorrections == null && testObj.ExternalCombCalibrationCorrections != null || ExternalCombCalibrationCorrections != null && testObj.ExternalCombCalibrationCorrections == null)
                    return false;
                else if (ExternalCombCalibrationCorrections != null && ExternalCombCalibrationCorrections.Length != testObj.ExternalCombCalibrationCorrections.Length)
                    return false;
                else
                {
                    if (ExternalCombCalibrationCorrections != null)
                        for (int x = 0; x < ExternalCombCalibrationCorrections.Length; x++)
                            equal &= ExternalCombCalibrationCorrections[x] == testObj.ExternalCombCalibrationCorrections[x];
                }
                // Reached only when no array guard returned early. It is true exactly when every
                // scalar, element and nested comparison above held.
                return equal;
            }
        }



        //===========================================================
        // GetHashCode
        //
        /// <summary>
        /// GetHashCode
        /// XOR's all the items together
        /// </summary>
        /// <returns>
        /// Returns the hashcode for this object based upon the object parameters.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR starts from 0, so an object whose settings all hash to zero returns 0. XOR is
            // order-free and self-cancelling, which keeps the result consistent with Equals but
            // lets many different objects collide.
            int hashCode = 0;
            // bool.GetHashCode gives 1 for true and 0 for false. If ADCDirect and ADCDither are
            // both true, their 1s cancel (1 ^ 1 = 0), giving the same partial hash as both false.
            hashCode ^= ADCDirect.GetHashCode();
            hashCode ^= ADCDither.GetHashCode();
            hashCode ^= AcquisitionPoints.GetHashCode();
            hashCode ^= AcquisitionTime.GetHashCode();
            hashCode ^= AutoAttenuator.GetHashCode();
            hashCode ^= CenterFrequency.GetHashCode();
            hashCode ^= DataFormat.GetHashCode();
            // A null reference contributes nothing, matching the == test in Equals, where two
            // nulls are equal. Calling GetHashCode on null would throw instead.
            if (DataSourceLocation != null)
                hashCode ^= DataSourceLocation.GetHashCode();
            hashCode ^= DataSourceLocationType.GetHashCode();
            hashCode ^= DataSourceSimulationType.GetHashCode();
            hashCode ^= DCCoupled.GetHashCode();
            hashCode ^= ElecAttBypass.GetHashCode();
            hashCode ^= ElecAttenuation.GetHashCode();
            hashCode ^= ExternalAtten.GetHashCode();
            hashCode ^= FilterShape.GetHashCode();
            hashCode ^= FrameTrigOffsetOnce.GetHashCode();
            hashCode ^= FrameTriggerPeriod.GetHashCode();
            hashCode ^= FrameTriggerSync.GetHashCode();
            hashCode ^= IFBW.GetHashCode();
            hashCode ^= IFMixACPFilter.GetHashCode();
            hashCode ^= IFWideMax.GetHashCode();
            hashCode ^= IFGain.GetHashCode();
            hashCode ^= IFType.GetHashCode();
            hashCode ^= LOMode.GetHashCode();
            hashCode ^= MechAttenuation.GetHashCode();
            hashCode ^= PreFilterBW.GetHashCode();
            hashCode ^= PreFilterEnable.GetHashCode();
            hashCode ^= PreAmpMode.GetHashCode();
            hashCode ^= PreSelectorOffset.GetHashCode();
            hashCode ^= RecycleData.GetHashCode();
            hashCode ^= RFGain.GetHashCode();
            hashCode ^= SampleTime.GetHashCode();
            hashCode ^= SignalInput.GetHashCode();
            hashCode ^= TimeCorrections.GetHashCode();
            hashCode ^= TriggerDelay.GetHashCode();
            hashCode ^= TriggerDelayPoints.GetHashCode();
            hashCode ^= TriggerGlitchMaskHigh.GetHashCode();
            hashCode ^= TriggerGlitchMaskLow.GetHashCode();
            hashCode ^= TriggerHoldoff.GetHashCode();
            hashCode ^= TriggerLevel.GetHashCode();
            hashCode ^= TriggerSlope.GetHashCode();
            hashCode ^= TriggerSource.GetHashCode();
            hashCode ^= TriggerTimeout.GetHashCode();
            hashCode ^= Trigger1Output.GetHashCode();
            hashCode ^= Trigger1OutputPolarity.GetHashCode();
            hashCode ^= Trigger2Output.GetHashCode();
            hashCode ^= Trigger2OutputPolarity.GetHashCode();
            hashCode ^= UsePreSelector.GetHashCode();
            hashCode ^= VideoDecimation.GetHashCode();
            hashCode ^= VideoDecimationMode.GetHashCode();
            hashCode ^= FrequencyReferenceSource.GetHashCode();
            hashCode ^= ExternalReferenceFrequency.GetHashCode();
            hashCode ^= IQAccuracyMode.GetHashCode();
            hashCode ^= FrameTrigSyncGlitchMaskHigh.GetHashCode();
            hashCode ^= FrameTrigSyncGlitchMaskLow.GetHashCode();
            // Each element's hash is XORed in, and a null element counts as 0, mirroring
            // object.Equals treating two nulls as equal. A null list and an empty list both add
            // nothing.
            if (HWAccListIQConfig != null)
                for (int x = 0; x < HWAccListIQConfig.Length; x++)
                    hashCode ^= (HWAccListIQConfig[x] == null ? 0 : HWAccListIQConfig[x].GetHashCode());
            hashCode ^= GateHoldOffMode.GetHashCode();
            hashCode ^= GateHoldOff.GetHashCode();
            hashCode ^= GateRecoveryMode.GetHashCode();
            hashCode ^= GateRecovery.GetHashCode();
            hashCode ^= GateDelay.GetHashCode();
            hashCode ^= GateDuration.GetHashCode();
            hashCode ^= GateLevel.GetHashCode();
            hashCode ^= GateMethod.GetHashCode();
            hashCode ^= GateSlope.GetHashCode();
            hashCode ^= GateSource.GetHashCode();
            hashCode ^= GateType.GetHashCode();
            hashCode ^= ChannelFilterAlpha.GetHashCode();
            hashCode ^= ChannelFilterBandwidth.GetHashCode();
            hashCode ^= ChannelFilterDelay.GetHashCode();
            hashCode ^= ChannelFilterTapCount.GetHashCode();
            hashCode ^= ChannelFilterShape.GetHashCode();
            // Equal taps cancel in pairs. For example, taps {1.5, 1.5} add h ^ h = 0, the same as
            // no taps at all, and a reordered tap array hashes the same as the original.
            if (ChannelFilterTaps != null)
                for (int x = 0; x < ChannelFilterTaps.Length; x++)
                    hashCode ^= ChannelFilterTaps[x].GetHashCode();
            hashCode ^= ForceFrameTrigSync.GetHashCode();
            // The handle takes part in both Equals and the hash, so two parameter sets that differ
            // only in the resource they target are neither equal nor guaranteed to share a hash.
            hashCode ^= ResourceHandle.GetHashCode();
            hashCode ^= AuxIFOutType.GetHashCode();
            hashCode ^= ArbIFOutFreq.GetHashCode();
            hashCode ^= SetupOnly.GetHashCode();
            hashCode ^= EnableAuxTriggerDelay.GetHashCode();
            hashCode ^= ExternalReferenceLockBWType.GetHashCode();
            hashCode ^= LowBandSwitchBypass.GetHashCode();
            hashCode ^= MechanicalAttenuatorBypass.GetHashCode();
            hashCode ^= CaptureID.GetHashCode();
            // Null capture name is skipped, in line with the null-safe handling of
            // DataSourceLocation above.
            if (CaptureName != null)
                hashCode ^= CaptureName.GetHashCode();
            hashCode ^= DeepCapture.GetHashCode();
            hashCode ^= ArbitrarySampleRate.GetHashCode();
            hashCode ^= RelativeWBBurstTrigger.GetHashCode();
            hashCode ^= RelativeWBBurstTriggerPeakHoldTime.GetHashCode();
            hashCode ^= YtfLowNoise.GetHashCode();
            hashCode ^= AccumulationMode.GetHashCode();
            hashCode ^= AccumulationCount.GetHashCode();
            hashCode ^= AccumulationPeriod.GetHashCode();
            hashCode ^= CaptureBitPacking.GetHashCode();
            hashCode ^= GateGlitchMaskHigh.GetHashCode();
            hashCode ^= GateGlitchMaskLow.GetHashCode();
            hashCode ^= UseRFPreselector.GetHashCode();
            hashCode ^= RFPresel_BandLock.GetHashCode();
            hashCode ^= RFPresel_CalPath.GetHashCode();
            hashCode ^= RFPresel_FilterTuningFrequency.GetHashCode();
            hashCode ^= RFPresel_DDSFrequency.GetHashCode();
            // The nested setup's own GetHashCode is used. It stays consistent with the
            // MixerSetup.Equals call in Equals only if that type keeps its Equals and GetHashCode
            // in agreement.
            if (MixerSetup != null)
                hashCode ^= MixerSetup.GetHashCode();
            hashCode ^= UseExternalSwitchBox.GetHashCode();
            hashCode ^= ExternalRxInSwitch.GetHashCode();
            hashCode ^= ExternalRxPreampOn.GetHashCode();
            // Null IDs contribute 0. As with the taps, duplicate IDs cancel, and the order of IDs
            // does not affect the hash.
            if (ExtAmpCorIDs != null)
                for (int x = 0; x < ExtAmpCorIDs.Length; x++)
                    hashCode ^= (ExtAmpCorIDs[x] == null ? 0 : ExtAmpCorIDs[x].GetHashCode());
            hashCode ^= ExtendIfFlatness.GetHashCode();
            hashCode ^= SyncRoute.GetHashCode();
            // Skipped when null. When set, the hash relies on the same Equals/GetHashCode
            // agreement inside the frequency mask trigger setup type.
            if (FrequencyMaskTriggerSetup != null)
                hashCode ^= FrequencyMaskTriggerSetup.GetHashCode();
            hashCode ^= VarPreampGain.GetHashCode();
            hashCode ^= FeElectAttenuation.GetHashCode();
            hashCode ^= AutoFeGainMode.GetHashCode();
            hashCode ^= AutoFeGain.GetHashCode();
            hashCode ^= ExternalRxPreampLevel.GetHashCode();
            hashCode ^= CustomUserPortEnabled.GetHashCode();
            hashCode ^= IOBCustomOutput.GetHashCode();
            hashCode ^= DiagnosticMode.GetHashCode();
            hashCode ^= Transceiver1Mode.GetHashCode();
            hashCode ^= Transceiver2Mode.GetHashCode();
            hashCode ^= UserPort1Direction.GetHashCode();
            hashCode ^= UserPort2Direction.GetHashCode();
            hashCode ^= LISNType.GetHashCode();
            hashCode ^= UserPortLine.GetHashCode();
            hashCode ^= ProtectiveEarthMode.GetHashCode();
            hashCode ^= HighPassFilterMode.GetHashCode();
            // Same null-skip as the other nested setups, so a missing front-end setup leaves the
            // hash unchanged.
            if (FrontEndSetup != null) hashCode ^= FrontEndSetup.GetHashCode();
            hashCode ^= SignalPathOptimization.GetHashCode();
            hashCode ^= Trigger3Output.GetHashCode();
            hashCode ^= Trigger3OutputPolarity.GetHashCode();
            hashCode ^= Trigger4Output.GetHashCode();
            hashCode ^= Trigger4OutputPolarity.GetHashCode();
            // Each connected module's hash is XORed in, so module lists that are permutations of
            // each other hash alike while Equals still tells them apart.
            if (SyncRouteConnectedModules != null)
                for (int x = 0; x < SyncRouteConnectedModules.Length; x++)
                    hashCode ^= SyncRouteConnectedModules[x].GetHashCode();
            hashCode ^= TriggerTimeQualificationCriterion.GetHashCode();
            hashCode ^= TriggerTimeQualifyDuration1.GetHashCode();
            hashCode ^= TriggerTimeQualifyDuration2.GetHashCode();
            hashCode ^= ChannelFilterMode.GetHashCode();
            hashCode ^= IFGainOffset.GetHashCode();
            hashCode ^= PxiTriggerOutputIndex.GetHashCode();
            hashCode ^= PxiTriggerOutput.GetHashCode();
            hashCode ^= PxiTriggerOutputPolarity.GetHashCode();
            hashCode ^= SegmentedCapture.GetHashCode();
            hashCode ^= SegmentCount.GetHashCode();
            hashCode ^= SegmentPreTrigger.GetHashCode();
            hashCode ^= SegmentPreTriggerPoints.GetHashCode();
            hashCode ^= SegmentPostTrigger.GetHashCode();
            hashCode ^= SegmentPostTriggerPoints.GetHashCode();
            hashCode ^= FixedSegmentLength.GetHashCode();
            hashCode ^= FastSegmentRearm.GetHashCode();
            hashCode ^= SegmentTrigger.GetHashCode();
            hashCode ^= SegmentTriggerLevel.GetHashCode();
            hashCode ^= SegmentTriggerSlope.GetHashCode();
            hashCode ^= SegmentLength.GetHashCode();
            hashCode ^= SegmentLengthPoints.GetHashCode();
            hashCode ^= ImageProtect.GetHashCode();
            hashCode ^= SecondInputAttenuation.GetHashCode();
            hashCode ^= SyncRouteGroup.GetHashCode();
            hashCode ^= LoDithering.GetHashCode();
            hashCode ^= ImageShiftType.GetHashCode();
            hashCode ^= ImageShiftCustom.GetHashCode();
            hashCode ^= SegmentTimeout.GetHashCode();
            hashCode ^= SoftwareFilterSelect.GetHashCode();
            hashCode ^= TRPortPathSelect.GetHashCode();
            hashCode ^= DodgeSpurs.GetHashCode();
            hashCode ^= SegmentTriggerHysteresis.GetHashCode();
            hashCode ^= RFPresel_Filter_Selection.GetHashCode();
            // Both the 32-bit and 64-bit point counts are hashed, just as Equals compares both, so
            // the two stay in step when either is changed.
            hashCode ^= AcquisitionPoints64.GetHashCode();
            hashCode ^= UsePortInSharedMemoryMap.GetHashCode();
            // Each correction's hash is XORed in. A null array adds nothing, as does an even
            // number of identical corrections.
            if (ExternalCombCalibrationCorrections != null)
                for (int x = 0; x < ExternalCombCalibrationCorrections.Length; x++)
                    hashCode ^= ExternalCombCalibrationCorrections[x].GetHashCode();

            // The combined XOR is returned as is, with no mixing step, so any two settings with
            // equal hash values cancel each other out.
            return hashCode;
        }

    }

}
