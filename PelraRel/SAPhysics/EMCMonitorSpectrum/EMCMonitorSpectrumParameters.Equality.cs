/*
 * Gives EMCMonitorSpectrumParameters value equality: two instances match when their configuration
 * fields, arrays and nested setup objects all compare equal. The != operator and the static Equals
 * both route into the instance Equals override, which walks the fields in a fixed order and ANDs
 * each result into one flag. Arrays are checked first for matching nullness and length, then
 * compared position by position. Nested setup objects defer to their own Equals. GetHashCode XORs
 * the hashes of the same fields in the same order, skipping nulls, so instances that Equals treats
 * as equal produce the same hash.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{    
    public partial class EMCMonitorSpectrumParameters : PhysicsParameters, IEMCMonitorSpectrumParams10, IIQPairsParams27, IEMCTimeDomainParams9
    {
        #region Equals override

        /// <summary>
        /// Returns the opposite of == for the same two operands, so the two operators always give
        /// opposite answers. Null operands are passed to == as they are, and != makes no null check
        /// of its own.
        /// </summary>
        public static bool operator !=(
            EMCMonitorSpectrumParameters obj1,
            EMCMonitorSpectrumParameters obj2)
        {
            // Negates == instead of repeating the field walk, so any change to what counts as
            // equal only has to be made in one place.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Hides the inherited static object.Equals(object, object) for calls written against this
        /// class. It adds a typed route when both arguments are parameter sets and otherwise
        /// behaves like an ordinary Equals call on the first argument.
        /// </summary>
        public static bool Equals(object o, object o2)
        {
            // A null first argument equals only a null second argument, so Equals(null, null) is
            // true and Equals(null, p) is false. This also prevents the o.Equals call below from
            // being made on null.
            if (o == null) return o2==null;
            // When both arguments are parameter sets, they are cast and compared with the
            // field-by-field instance comparison.
            if (o is EMCMonitorSpectrumParameters&& o2 is EMCMonitorSpectrumParameters)
                return ((EMCMonitorSpectrumParameters)o).Equals((EMCMonitorSpectrumParameters)o2);
            // Mixed or foreign types fall back to the first argument's own Equals. For Equals(p,
            // null), null fails the type test above, so p.Equals(null) reaches the override below
            // and returns false.
            return o.Equals(o2);
        }
        /// <summary>
        /// Compares obj with this instance field by field, returning true only when every scalar,
        /// array element and nested setup matches. Null, or any object that is not this class or
        /// derived from it, gives false. The only early exits are these guards and the array
        /// nullness and length checks. Every other mismatch only clears the flag, and the flag is
        /// returned at the end.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The as cast yields null, not an exception, when obj is another type. The two guards
            // below return before objcs3 is ever dereferenced in that case.
            EMCMonitorSpectrumParameters objcs3 = obj as EMCMonitorSpectrumParameters;
            // Comparing against null is false, never an exception, which matches the static Equals
            // result for Equals(p, null).
            if(obj==null) return false;

            // Rejects any obj that is not this class or a subclass. These are exactly the cases in
            // which objcs3 would still be null.
            if (!(obj is EMCMonitorSpectrumParameters))
                return false;

            // The flag starts true and is ANDed with each comparison. Because &= on bool does not
            // short-circuit, every scalar comparison runs even after one has failed. The result is
            // false as soon as any single comparison is false.
            bool flag = true;

            // Scalar fields are compared with their type's == operator, in the same order that
            // GetHashCode later hashes them, which makes it easier to keep the two lists in step.
            flag &= ADCDirect == objcs3.ADCDirect ;
            flag &= ADCDither == objcs3.ADCDither ;
            flag &= AcquisitionPoints == objcs3.AcquisitionPoints ;
            flag &= AcquisitionTime == objcs3.AcquisitionTime ;
            flag &= AutoAttenuator == objcs3.AutoAttenuator ;
            flag &= CenterFrequency == objcs3.CenterFrequency ;
            flag &= DataFormat == objcs3.DataFormat ;
            flag &= DataSourceLocation == objcs3.DataSourceLocation ;
            flag &= DataSourceLocationType == objcs3.DataSourceLocationType ;
            flag &= DataSourceSimulationType == objcs3.DataSourceSimulationType ;
            flag &= DCCoupled == objcs3.DCCoupled ;
            flag &= ElecAttBypass == objcs3.ElecAttBypass ;
            flag &= ElecAttenuation == objcs3.ElecAttenuation ;
            flag &= ExternalAtten == objcs3.ExternalAtten ;
            flag &= FilterShape == objcs3.FilterShape ;
            flag &= FrameTrigOffsetOnce == objcs3.FrameTrigOffsetOnce ;
            flag &= FrameTriggerPeriod == objcs3.FrameTriggerPeriod ;
            flag &= FrameTriggerSync == objcs3.FrameTriggerSync ;
            flag &= IFBW == objcs3.IFBW ;
            flag &= IFMixACPFilter == objcs3.IFMixACPFilter ;
            flag &= IFWideMax == objcs3.IFWideMax ;
            flag &= IFGain == objcs3.IFGain ;
            flag &= IFType  == objcs3.IFType  ;
            flag &= LOMode == objcs3.LOMode ;
            flag &= MechAttenuation == objcs3.MechAttenuation ;
            flag &= PreFilterBW  == objcs3.PreFilterBW  ;
            flag &= PreFilterEnable == objcs3.PreFilterEnable ;
            flag &= PreAmpMode == objcs3.PreAmpMode ;
            flag &= PreSelectorOffset == objcs3.PreSelectorOffset ;
            flag &= RecycleData == objcs3.RecycleData ;
            flag &= RFGain == objcs3.RFGain ;
            flag &= SampleTime == objcs3.SampleTime ;
            flag &= SignalInput == objcs3.SignalInput ;
            flag &= TimeCorrections == objcs3.TimeCorrections ;
            flag &= TriggerDelay == objcs3.TriggerDelay ;
            flag &= TriggerDelayPoints == objcs3.TriggerDelayPoints ;
            flag &= TriggerGlitchMaskHigh == objcs3.TriggerGlitchMaskHigh ;
            flag &= TriggerGlitchMaskLow == objcs3.TriggerGlitchMaskLow ;
            flag &= TriggerHoldoff == objcs3.TriggerHoldoff ;
            flag &= TriggerLevel == objcs3.TriggerLevel ;
            flag &= TriggerSlope == objcs3.TriggerSlope ;
            flag &= TriggerSource == objcs3.TriggerSource ;
            flag &= TriggerTimeout == objcs3.TriggerTimeout ;
            flag &= Trigger1Output == objcs3.Trigger1Output ;
            flag &= Trigger1OutputPolarity == objcs3.Trigger1OutputPolarity ;
            flag &= Trigger2Output == objcs3.Trigger2Output ;
            flag &= Trigger2OutputPolarity == objcs3.Trigger2OutputPolarity ;
            flag &= UsePreSelector == objcs3.UsePreSelector ;
            flag &= VideoDecimation == objcs3.VideoDecimation ;
            flag &= VideoDecimationMode == objcs3.VideoDecimationMode ;
            flag &= FrequencyReferenceSource == objcs3.FrequencyReferenceSource ;
            flag &= ExternalReferenceFrequency == objcs3.ExternalReferenceFrequency ;
            flag &= IQAccuracyMode == objcs3.IQAccuracyMode ;
            flag &= FFTSize == objcs3.FFTSize ;
            flag &= RBW == objcs3.RBW ;
            flag &= PercentOverlap == objcs3.PercentOverlap ;
            flag &= NumberOfBinsPerRBW == objcs3.NumberOfBinsPerRBW ;
            flag &= DetectorMode1 == objcs3.DetectorMode1 ;
            flag &= DetectorMode2 == objcs3.DetectorMode2 ;
            flag &= DetectorMode3 == objcs3.DetectorMode3 ;
            flag &= DetectorMode4 == objcs3.DetectorMode4 ;
            flag &= NumDetectors == objcs3.NumDetectors ;
            flag &= DwellTime == objcs3.DwellTime ;
            flag &= AvailableIFBW == objcs3.AvailableIFBW ;
            flag &= NoiseCorrectionOn == objcs3.NoiseCorrectionOn ;
            flag &= FrameTrigSyncGlitchMaskHigh == objcs3.FrameTrigSyncGlitchMaskHigh ;
            flag &= FrameTrigSyncGlitchMaskLow == objcs3.FrameTrigSyncGlitchMaskLow ;
            // Array fields follow a three-step pattern: matching nullness, then matching length,
            // then element-by-element comparison. If either array is set, both must be set. For
            // example, null against an empty array returns false here, while null against null
            // skips every step and adds nothing to the flag.
            if(   HWAccListIQConfig!=null||   objcs3.HWAccListIQConfig!=null) 
                if (HWAccListIQConfig == null || objcs3.HWAccListIQConfig == null)
                {
                    return false;
                }
            // Reaching this line with this array non-null means the other array is non-null too. A
            // length mismatch such as 3 against 4 returns false before the loop, which also keeps
            // index i inside objcs3's array.
            if (HWAccListIQConfig != null && 
                HWAccListIQConfig.Length != objcs3.HWAccListIQConfig.Length) return false;

            if (HWAccListIQConfig != null)
            {
                for (int i = 0; i < HWAccListIQConfig.Length; i++)
                {
                    // The static object.Equals treats two null elements as equal and a single null
                    // as unequal, and otherwise uses the element's own Equals. This lets entries
                    // in this list be null without throwing.
                    flag &= object.Equals(HWAccListIQConfig[i], objcs3.HWAccListIQConfig[i]);
                }
            }

            // Gate settings are compared the same way as the scalar fields above.
            flag &= GateHoldOffMode == objcs3.GateHoldOffMode;
            flag &= GateHoldOff == objcs3.GateHoldOff;
            flag &= GateRecoveryMode == objcs3.GateRecoveryMode;
            flag &= GateRecovery == objcs3.GateRecovery;
            flag &= GateDelay == objcs3.GateDelay;
            flag &= GateDuration == objcs3.GateDuration;
            flag &= GateLevel == objcs3.GateLevel;
            flag &= GateMethod == objcs3.GateMethod;
            flag &= GateSlope == objcs3.GateSlope;
            flag &= GateSource == objcs3.GateSource;
            flag &= GateType == objcs3.GateType;
            flag &= ChannelFilterAlpha == objcs3.ChannelFilterAlpha;
            flag &= ChannelFilterBandwidth == objcs3.ChannelFilterBandwidth;
            flag &= ChannelFilterDelay == objcs3.ChannelFilterDelay;
            flag &= ChannelFilterTapCount == objcs3.ChannelFilterTapCount;
            flag &= ChannelFilterShape == objcs3.ChannelFilterShape;
            // Same nullness-then-length guard as HWAccListIQConfig, applied to the channel filter
            // taps, so the element loop below never reads past either array.
            if (ChannelFilterTaps != null ||
                objcs3.ChannelFilterTaps != null)
                if (ChannelFilterTaps == null || objcs3.ChannelFilterTaps == null)
                {
                    return false;
                }
            if (ChannelFilterTaps != null &&
                ChannelFilterTaps.Length != objcs3.ChannelFilterTaps.Length) return false;

            if (ChannelFilterTaps != null)
            {
                for (int i = 0; i < ChannelFilterTaps.Length; i++)
                {
                    // Taps are compared position by position with ==, so the same values in a
                    // different order are not equal.
                    flag &= ChannelFilterTaps[i] == objcs3.ChannelFilterTaps[i];
                }
            }

            // Scalar comparisons resume after the taps array. A mismatch from the tap loop stays
            // in the flag, because nothing here resets it.
            flag &= ForceFrameTrigSync == objcs3.ForceFrameTrigSync;
            flag &= ResourceHandle == objcs3.ResourceHandle;
            flag &= AuxIFOutType == objcs3.AuxIFOutType;
            flag &= ArbIFOutFreq == objcs3.ArbIFOutFreq;
            flag &= SetupOnly == objcs3.SetupOnly;
            flag &= EnableAuxTriggerDelay == objcs3.EnableAuxTriggerDelay;
            flag &= ExternalReferenceLockBWType == objcs3.ExternalReferenceLockBWType;
            flag &= LowBandSwitchBypass == objcs3.LowBandSwitchBypass;
            flag &= MechanicalAttenuatorBypass == objcs3.MechanicalAttenuatorBypass;
            flag &= CaptureID == objcs3.CaptureID;
            flag &= CaptureName == objcs3.CaptureName;
            flag &= DeepCapture == objcs3.DeepCapture;
            flag &= ArbitrarySampleRate == objcs3.ArbitrarySampleRate;
            flag &= RelativeWBBurstTrigger == objcs3.RelativeWBBurstTrigger;
            flag &= RelativeWBBurstTriggerPeakHoldTime == objcs3.RelativeWBBurstTriggerPeakHoldTime;
            flag &= YtfLowNoise == objcs3.YtfLowNoise;
            flag &= AccumulationMode == objcs3.AccumulationMode;
            flag &= AccumulationCount == objcs3.AccumulationCount;
            flag &= AccumulationPeriod == objcs3.AccumulationPeriod;
            flag &= CaptureBitPacking == objcs3.CaptureBitPacking;
            flag &= GateGlitchMaskHigh == objcs3.GateGlitchMaskHigh;
            flag &= GateGlitchMaskLow == objcs3.GateGlitchMaskLow;
            flag &= UseRFPreselector == objcs3.UseRFPreselector;
            flag &= RFPresel_BandLock == objcs3.RFPresel_BandLock;
            flag &= RFPresel_CalPath == objcs3.RFPresel_CalPath;
            flag &= RFPresel_FilterTuningFrequency == objcs3.RFPresel_FilterTuningFrequency;
            flag &= RFPresel_DDSFrequency == objcs3.RFPresel_DDSFrequency;
            // A nested setup object is compared with its own Equals when it is present. Its result
            // therefore depends on how that type defines equality, not on reference identity.
            if (MixerSetup != null)
            {
                flag &= MixerSetup.Equals(objcs3.MixerSetup);
            }
            else
            {
                // With no mixer setup here, a match requires the other side to have none as well.
                // This covers the one case the Equals call above cannot handle, because it would
                // be a call on null.
                flag &= objcs3.MixerSetup == null;
            }
            flag &= UseExternalSwitchBox == objcs3.UseExternalSwitchBox;
            flag &= ExternalRxInSwitch == objcs3.ExternalRxInSwitch;
            flag &= ExternalRxPreampOn == objcs3.ExternalRxPreampOn;
            // The external amplitude-correction ID list uses the same nullness and length guard,
            // so a missing list never matches a present one, even an empty one.
            if (ExtAmpCorIDs != null ||
                objcs3.ExtAmpCorIDs != null)
                if (ExtAmpCorIDs == null || objcs3.ExtAmpCorIDs == null)
                {
                    return false;
                }
            if (ExtAmpCorIDs != null &&
                ExtAmpCorIDs.Length != objcs3.ExtAmpCorIDs.Length) return false;

            if (ExtAmpCorIDs != null)
            {
                for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                {
                    // IDs are matched position by position, so [a, b] and [b, a] differ here.
                    flag &= ExtAmpCorIDs[i] == objcs3.ExtAmpCorIDs[i];
                }
            }

            flag &= ExtendIfFlatness == objcs3.ExtendIfFlatness;
            flag &= SyncRoute == objcs3.SyncRoute;
            // Same present-or-both-null rule as MixerSetup, delegating to the frequency-mask
            // trigger setup's own Equals.
            if (FrequencyMaskTriggerSetup != null)
            {
                flag &= FrequencyMaskTriggerSetup.Equals(objcs3.FrequencyMaskTriggerSetup);
            }
            else
            {
                flag &= objcs3.FrequencyMaskTriggerSetup == null;
            }
            flag &= VarPreampGain == objcs3.VarPreampGain;
            flag &= FeElectAttenuation == objcs3.FeElectAttenuation;
            flag &= AutoFeGainMode == objcs3.AutoFeGainMode;
            flag &= AutoFeGain == objcs3.AutoFeGain;
            flag &= ExternalRxPreampLevel == objcs3.ExternalRxPreampLevel;
            flag &= CustomUserPortEnabled == objcs3.CustomUserPortEnabled;
            flag &= IOBCustomOutput == objcs3.IOBCustomOutput;
            flag &= DiagnosticMode == objcs3.DiagnosticMode;
            flag &= Transceiver1Mode == objcs3.Transceiver1Mode;
            flag &= Transceiver2Mode == objcs3.Transceiver2Mode;
            flag &= UserPort1Direction == objcs3.UserPort1Direction;
            flag &= UserPort2Direction == objcs3.UserPort2Direction;
            flag &= LISNType == objcs3.LISNType;
            flag &= UserPortLine == objcs3.UserPortLine;
            flag &= ProtectiveEarthMode == objcs3.ProtectiveEarthMode;
            flag &= HighPassFilterMode == objcs3.HighPassFilterMode;
            // Same present-or-both-null rule, applied to the front-end setup.
            if (FrontEndSetup != null)
            {
                flag &= FrontEndSetup.Equals(objcs3.FrontEndSetup);
            }
            else
            {
                flag &= objcs3.FrontEndSetup == null;
            }
            flag &= SignalPathOptimization == objcs3.SignalPathOptimization;
            flag &= Trigger3Output == objcs3.Trigger3Output;
            flag &= Trigger3OutputPolarity == objcs3.Trigger3OutputPolarity;
            flag &= Trigger4Output == objcs3.Trigger4Output;
            flag &= Trigger4OutputPolarity == objcs3.Trigger4OutputPolarity;
            // The connected-module list is guarded like the other arrays. A length mismatch
            // returns false at once instead of clearing the flag.
            if (SyncRouteConnectedModules != null ||
                objcs3.SyncRouteConnectedModules != null)
                if (SyncRouteConnectedModules == null || objcs3.SyncRouteConnectedModules == null)
                {
                    return false;
                }
            if (SyncRouteConnectedModules != null &&
                SyncRouteConnectedModules.Length != objcs3.SyncRouteConnectedModules.Length) return false;

            if (SyncRouteConnectedModules != null)
            {
                for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                {
                    flag &= SyncRouteConnectedModules[i] == objcs3.SyncRouteConnectedModules[i];
                }
            }

            // Trigger qualification, segmented-capture, image-shift and routing fields follow, all
            // compared as plain scalars with ==.
            flag &= TriggerTimeQualificationCriterion == objcs3.TriggerTimeQualificationCriterion;
            flag &= TriggerTimeQualifyDuration1 == objcs3.TriggerTimeQualifyDuration1;
            flag &= TriggerTimeQualifyDuration2 == objcs3.TriggerTimeQualifyDuration2;
            flag &= ChannelFilterMode == objcs3.ChannelFilterMode;
            flag &= IFGainOffset == objcs3.IFGainOffset;
            flag &= PxiTriggerOutputIndex == objcs3.PxiTriggerOutputIndex;
            flag &= PxiTriggerOutput == objcs3.PxiTriggerOutput;
            flag &= PxiTriggerOutputPolarity == objcs3.PxiTriggerOutputPolarity;
            flag &= SegmentedCapture == objcs3.SegmentedCapture;
            flag &= SegmentCount == objcs3.SegmentCount;
            flag &= SegmentPreTrigger == objcs3.SegmentPreTrigger;
            flag &= SegmentPreTriggerPoints == objcs3.SegmentPreTriggerPoints;
            flag &= SegmentPostTrigger == objcs3.SegmentPostTrigger;
            flag &= SegmentPostTriggerPoints == objcs3.SegmentPostTriggerPoints;
            flag &= FixedSegmentLength == objcs3.FixedSegmentLength;
            flag &= FastSegmentRearm == objcs3.FastSegmentRearm;
            flag &= SegmentTrigger == objcs3.SegmentTrigger;
            flag &= SegmentTriggerLevel == objcs3.SegmentTriggerLevel;
            flag &= SegmentTriggerSlope == objcs3.SegmentTriggerSlope;
            flag &= SegmentLength == objcs3.SegmentLength;
            flag &= SegmentLengthPoints == objcs3.SegmentLengthPoints;
            flag &= ImageProtect == objcs3.ImageProtect;
            flag &= SecondInputAttenuation == objcs3.SecondInputAttenuation;
            flag &= SyncRouteGroup == objcs3.SyncRouteGroup;
            flag &= LoDithering == objcs3.LoDithering;
            flag &= ImageShiftType == objcs3.ImageShiftType;
            flag &= ImageShiftCustom == objcs3.ImageShiftCustom;
            flag &= SegmentTimeout == objcs3.SegmentTimeout;
            flag &= SoftwareFilterSelect == objcs3.SoftwareFilterSelect;
            flag &= TRPortPathSelect == objcs3.TRPortPathSelect;
            flag &= DodgeSpurs == objcs3.DodgeSpurs;
            flag &= SegmentTriggerHysteresis == objcs3.SegmentTriggerHysteresis;
            flag &= RFPresel_Filter_Selection == objcs3.RFPresel_Filter_Selection;
            flag &= AcquisitionPoints64 == objcs3.AcquisitionPoints64;
            flag &= UsePortInSharedMemoryMap == objcs3.UsePortInSharedMemoryMap;
            // The comb calibration corrections array uses the same guard pattern, so a null array
            // and an empty array are not treated as equal.
            if (ExternalCombCalibrationCorrections != null ||
                objcs3.ExternalCombCalibrationCorrections != null)
                if (ExternalCombCalibrationCorrections == null || objcs3.ExternalCombCalibrationCorrections == null)
                {
                    return false;
                }
            if (ExternalCombCalibrationCorrections != null &&
                ExternalCombCalibrationCorrections.Length != objcs3.ExternalCombCalibrationCorrections.Length) return false;

            if (ExternalCombCalibrationCorrections != null)
            {
                for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                {
                    // Corrections are matched index by index, so any single differing entry clears
                    // the flag while the loop still runs to the end.
                    flag &= ExternalCombCalibrationCorrections[i] == objcs3.ExternalCombCalibrationCorrections[i];
                }
            }

            // The last scalar fields are ANDed in the same way, and their order matches
            // GetHashCode.
            flag &= UseMeterBinIndex == objcs3.UseMeterBinIndex;
            flag &= MeterBinIndex == objcs3.MeterBinIndex;
            flag &= NumIterations == objcs3.NumIterations;
            flag &= DemodEnabled == objcs3.DemodEnabled;
            flag &= MeterMeasCount == objcs3.MeterMeasCount;

            // True only if no comparison above cleared the flag. Every mismatch that is not an
            // array nullness or length difference ends up here as false.
            return flag;
        }
        /// <summary>
        /// Combines the hashes of the fields compared in Equals with XOR, starting from 0. A field
        /// that is null, or an array that is null, adds nothing. Equals and this method must stay
        /// in step: a field hashed here must also be compared there, or two instances that compare
        /// equal could produce different hashes.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR does not depend on order, and equal contributions cancel. For example, two bool
            // fields both true give 1 ^ 1 = 0, the same as both false. Such collisions are
            // allowed, because hash-based lookups still call Equals to decide a match.
            int result = 0;
            result ^= ADCDirect.GetHashCode();
            result ^= ADCDither.GetHashCode();
            result ^= AcquisitionPoints.GetHashCode();
            result ^= AcquisitionTime.GetHashCode();
            result ^= AutoAttenuator.GetHashCode();
            result ^= CenterFrequency.GetHashCode();
            result ^= DataFormat.GetHashCode();
           // A null location is skipped instead of dereferenced. Two instances that both have null
           // here then hash the same, just as they compare equal.
           if(DataSourceLocation != null)
            result ^= DataSourceLocation.GetHashCode();
            result ^= DataSourceLocationType.GetHashCode();
            result ^= DataSourceSimulationType.GetHashCode();
            result ^= DCCoupled.GetHashCode();
            result ^= ElecAttBypass.GetHashCode();
            result ^= ElecAttenuation.GetHashCode();
            result ^= ExternalAtten.GetHashCode();
            result ^= FilterShape.GetHashCode();
            result ^= FrameTrigOffsetOnce.GetHashCode();
            result ^= FrameTriggerPeriod.GetHashCode();
            result ^= FrameTriggerSync.GetHashCode();
            result ^= IFBW.GetHashCode();
            result ^= IFMixACPFilter.GetHashCode();
            result ^= IFWideMax.GetHashCode();
            result ^= IFGain.GetHashCode();
            result ^= IFType .GetHashCode();
            result ^= LOMode.GetHashCode();
            result ^= MechAttenuation.GetHashCode();
            result ^= PreFilterBW .GetHashCode();
            result ^= PreFilterEnable.GetHashCode();
            result ^= PreAmpMode.GetHashCode();
            result ^= PreSelectorOffset.GetHashCode();
            result ^= RecycleData.GetHashCode();
            result ^= RFGain.GetHashCode();
            result ^= SampleTime.GetHashCode();
            result ^= SignalInput.GetHashCode();
            result ^= TimeCorrections.GetHashCode();
            result ^= TriggerDelay.GetHashCode();
            result ^= TriggerDelayPoints.GetHashCode();
            result ^= TriggerGlitchMaskHigh.GetHashCode();
            result ^= TriggerGlitchMaskLow.GetHashCode();
            result ^= TriggerHoldoff.GetHashCode();
            result ^= TriggerLevel.GetHashCode();
            result ^= TriggerSlope.GetHashCode();
            result ^= TriggerSource.GetHashCode();
            result ^= TriggerTimeout.GetHashCode();
            result ^= Trigger1Output.GetHashCode();
            result ^= Trigger1OutputPolarity.GetHashCode();
            result ^= Trigger2Output.GetHashCode();
            result ^= Trigger2OutputPolarity.GetHashCode();
            result ^= UsePreSelector.GetHashCode();
            result ^= VideoDecimation.GetHashCode();
            result ^= VideoDecimationMode.GetHashCode();
            result ^= FrequencyReferenceSource.GetHashCode();
            result ^= ExternalReferenceFrequency.GetHashCode();
            result ^= IQAccuracyMode.GetHashCode();
            result ^= FFTSize.GetHashCode();
            result ^= RBW.GetHashCode();
            result ^= PercentOverlap.GetHashCode();
            result ^= NumberOfBinsPerRBW.GetHashCode();
            result ^= DetectorMode1.GetHashCode();
            result ^= DetectorMode2.GetHashCode();
            result ^= DetectorMode3.GetHashCode();
            result ^= DetectorMode4.GetHashCode();
            result ^= NumDetectors.GetHashCode();
            result ^= DwellTime.GetHashCode();
            result ^= AvailableIFBW.GetHashCode();
            result ^= NoiseCorrectionOn.GetHashCode();
            result ^= FrameTrigSyncGlitchMaskHigh.GetHashCode();
            result ^= FrameTrigSyncGlitchMaskLow.GetHashCode();
            // A null array and an empty array both contribute nothing, so they hash alike even
            // though Equals tells them apart. Element order is also lost: [a, b] and [b, a] give
            // the same value, and Equals still separates them.
            if (HWAccListIQConfig != null)
            {
                for (int i = 0; i < HWAccListIQConfig.Length; i++)
                {
                    // Null entries contribute 0, consistent with object.Equals treating two null
                    // entries as equal in the comparison.
                    result ^= (HWAccListIQConfig[i] == null ? 0 : HWAccListIQConfig[i].GetHashCode());
                }
            }

            result ^= GateHoldOffMode.GetHashCode();
            result ^= GateHoldOff.GetHashCode();
            result ^= GateRecoveryMode.GetHashCode();
            result ^= GateRecovery.GetHashCode();
            result ^= GateDelay.GetHashCode();
            result ^= GateDuration.GetHashCode();
            result ^= GateLevel.GetHashCode();
            result ^= GateMethod.GetHashCode();
            result ^= GateSlope.GetHashCode();
            result ^= GateSource.GetHashCode();
            result ^= GateType.GetHashCode();
            result ^= ChannelFilterAlpha.GetHashCode();
            result ^= ChannelFilterBandwidth.GetHashCode();
            result ^= ChannelFilterDelay.GetHashCode();
            result ^= ChannelFilterTapCount.GetHashCode();
            result ^= ChannelFilterShape.GetHashCode();
            if (ChannelFilterTaps != null)
            {
                for (int i = 0; i < ChannelFilterTaps.Length; i++)
                {
                    // Each tap's hash is XORed in without a null check. Any pair of taps with
                    // equal hashes cancels out of the result.
                    result ^= ChannelFilterTaps[i].GetHashCode();
                }
            }

            result ^= ForceFrameTrigSync.GetHashCode();
            result ^= ResourceHandle.GetHashCode();
            result ^= AuxIFOutType.GetHashCode();
            result ^= ArbIFOutFreq.GetHashCode();
            result ^= SetupOnly.GetHashCode();
            result ^= EnableAuxTriggerDelay.GetHashCode();
            result ^= ExternalReferenceLockBWType.GetHashCode();
            result ^= LowBandSwitchBypass.GetHashCode();
            result ^= MechanicalAttenuatorBypass.GetHashCode();
            result ^= CaptureID.GetHashCode();
            // CaptureName is only hashed when present. A null name then contributes the same as
            // leaving the field out, and two null names hash alike.
            if(CaptureName!=null)
            result ^= CaptureName.GetHashCode();
            result ^= DeepCapture.GetHashCode();
            result ^= ArbitrarySampleRate.GetHashCode();
            result ^= RelativeWBBurstTrigger.GetHashCode();
            result ^= RelativeWBBurstTriggerPeakHoldTime.GetHashCode();
            result ^= YtfLowNoise.GetHashCode();
            result ^= AccumulationMode.GetHashCode();
            result ^= AccumulationCount.GetHashCode();
            result ^= AccumulationPeriod.GetHashCode();
            result ^= CaptureBitPacking.GetHashCode();
            result ^= GateGlitchMaskHigh.GetHashCode();
            result ^= GateGlitchMaskLow.GetHashCode();
            result ^= UseRFPreselector.GetHashCode();
            result ^= RFPresel_BandLock.GetHashCode();
            result ^= RFPresel_CalPath.GetHashCode();
            result ^= RFPresel_FilterTuningFrequency.GetHashCode();
            result ^= RFPresel_DDSFrequency.GetHashCode();
            // A nested setup's hash comes from its own GetHashCode. It only keeps equal instances
            // hashing alike if that type's GetHashCode agrees with its Equals.
            if (MixerSetup!=null)
                result ^= MixerSetup.GetHashCode();
            result ^= UseExternalSwitchBox.GetHashCode();
            result ^= ExternalRxInSwitch.GetHashCode();
            result ^= ExternalRxPreampOn.GetHashCode();
            if (ExtAmpCorIDs != null)
            {
                for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                {
                    // Null IDs contribute 0, mirroring the null-safe handling of HWAccListIQConfig
                    // entries.
                    result ^= (ExtAmpCorIDs[i] == null ? 0 : ExtAmpCorIDs[i].GetHashCode());
                }
            }

            result ^= ExtendIfFlatness.GetHashCode();
            result ^= SyncRoute.GetHashCode();
            // Skipped when absent, matching the rule in Equals that an absent setup only equals
            // another absent one.
            if (FrequencyMaskTriggerSetup != null)
                result ^= FrequencyMaskTriggerSetup.GetHashCode();
            result ^= VarPreampGain.GetHashCode();
            result ^= FeElectAttenuation.GetHashCode();
            result ^= AutoFeGainMode.GetHashCode();
            result ^= AutoFeGain.GetHashCode();
            result ^= ExternalRxPreampLevel.GetHashCode();
            result ^= CustomUserPortEnabled.GetHashCode();
            result ^= IOBCustomOutput.GetHashCode();
            result ^= DiagnosticMode.GetHashCode();
            result ^= Transceiver1Mode.GetHashCode();
            result ^= Transceiver2Mode.GetHashCode();
            result ^= UserPort1Direction.GetHashCode();
            result ^= UserPort2Direction.GetHashCode();
            result ^= LISNType.GetHashCode();
            result ^= UserPortLine.GetHashCode();
            result ^= ProtectiveEarthMode.GetHashCode();
            result ^= HighPassFilterMode.GetHashCode();
            // The front-end setup follows the same skip-when-null rule as the other nested setups.
            if (FrontEndSetup != null)
                result ^= FrontEndSetup.GetHashCode();
            result ^= SignalPathOptimization.GetHashCode();
            result ^= Trigger3Output.GetHashCode();
            result ^= Trigger3OutputPolarity.GetHashCode();
            result ^= Trigger4Output.GetHashCode();
            result ^= Trigger4OutputPolarity.GetHashCode();
            if (SyncRouteConnectedModules != null)
            {
                for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                {
                    // Module entries are XORed in, so their order does not affect the hash, though
                    // Equals still compares them by position.
                    result ^= SyncRouteConnectedModules[i].GetHashCode();
                }
            }

            result ^= TriggerTimeQualificationCriterion.GetHashCode();
            result ^= TriggerTimeQualifyDuration1.GetHashCode();
            result ^= TriggerTimeQualifyDuration2.GetHashCode();
            result ^= ChannelFilterMode.GetHashCode();
            result ^= IFGainOffset.GetHashCode();
            result ^= PxiTriggerOutputIndex.GetHashCode();
            result ^= PxiTriggerOutput.GetHashCode();
            result ^= PxiTriggerOutputPolarity.GetHashCode();
            result ^= SegmentedCapture.GetHashCode();
            result ^= SegmentCount.GetHashCode();
            result ^= SegmentPreTrigger.GetHashCode();
            result ^= SegmentPreTriggerPoints.GetHashCode();
            result ^= SegmentPostTrigger.GetHashCode();
            result ^= SegmentPostTriggerPoints.GetHashCode();
            result ^= FixedSegmentLength.GetHashCode();
            result ^= FastSegmentRearm.GetHashCode();
            result ^= SegmentTrigger.GetHashCode();
            result ^= SegmentTriggerLevel.GetHashCode();
            result ^= SegmentTriggerSlope.GetHashCode();
            result ^= SegmentLength.GetHashCode();
            result ^= SegmentLengthPoints.GetHashCode();
            result ^= ImageProtect.GetHashCode();
            result ^= SecondInputAttenuation.GetHashCode();
            result ^= SyncRouteGroup.GetHashCode();
            result ^= LoDithering.GetHashCode();
            result ^= ImageShiftType.GetHashCode();
            result ^= ImageShiftCustom.GetHashCode();
            result ^= SegmentTimeout.GetHashCode();
            result ^= SoftwareFilterSelect.GetHashCode();
            result ^= TRPortPathSelect.GetHashCode();
            result ^= DodgeSpurs.GetHashCode();
            result ^= SegmentTriggerHysteresis.GetHashCode();
            result ^= RFPresel_Filter_Selection.GetHashCode();
            result ^= AcquisitionPoints64.GetHashCode();
            result ^= UsePortInSharedMemoryMap.GetHashCode();
            // Correction entries are XORed in, and a null array adds nothing, the same handling as
            // the other arrays.
            if (ExternalCombCalibrationCorrections != null)
            {
                for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                {
                    result ^= ExternalCombCalibrationCorrections[i].GetHashCode();
                }
            }

            result ^= UseMeterBinIndex.GetHashCode();
            result ^= MeterBinIndex.GetHashCode();
            result ^= NumIterations.GetHashCode();
            result ^= DemodEnabled.GetHashCode();
            result ^= MeterMeasCount.GetHashCode();

            // The accumulated XOR is the hash. Equal instances always reach the same value because
            // they pass the same non-null fields through the same GetHashCode calls.
            return result;
        }
        #endregion
    }
}
