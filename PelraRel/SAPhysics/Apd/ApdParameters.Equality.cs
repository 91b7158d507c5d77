/*
 * Gives ApdParameters value-style equality and hashing over its settings, so two instances with
 * the same settings count as equal. Equals compares scalar settings one by one. It compares array
 * settings element by element and nested setup objects through their own Equals. GetHashCode XORs
 * the hash of the same members in the same order, skipping null references. The two methods must
 * stay in step: any member hashed in GetHashCode must also be compared in Equals, or two equal
 * instances could get different hashes.
 */
using System;

namespace PelraRel.SAPhysics.Apd
{
	public partial class ApdParameters : PelraRel.Physics.PhysicsParameters, IApdParams9
									//IQ Pairs
									, PelraRel.SAPhysics.IQPairs.IIQPairsParams27, PelraRel.SAPhysics.IQPairs.IIQPairsParams26, PelraRel.SAPhysics.IQPairs.IIQPairsParams25,
									 PelraRel.SAPhysics.IQPairs.IIQPairsParams24,
									PelraRel.SAPhysics.IQPairs.IIQPairsParams23, PelraRel.SAPhysics.IQPairs.IIQPairsParams22, PelraRel.SAPhysics.IQPairs.IIQPairsParams21,
									PelraRel.SAPhysics.IQPairs.IIQPairsParams20, PelraRel.SAPhysics.IQPairs.IIQPairsParams19, PelraRel.SAPhysics.IQPairs.IIQPairsParams18,
									PelraRel.SAPhysics.IQPairs.IIQPairsParams17, PelraRel.SAPhysics.IQPairs.IIQPairsParams16, PelraRel.SAPhysics.IQPairs.IIQPairsParams15,
									PelraRel.SAPhysics.IQPairs.IIQPairsParams14, PelraRel.SAPhysics.IQPairs.IIQPairsParams13, PelraRel.SAPhysics.IQPairs.IIQPairsParams12,
									PelraRel.SAPhysics.IQPairs.IIQPairsParams11, PelraRel.SAPhysics.IQPairs.IIQPairsParams10, PelraRel.SAPhysics.IQPairs.IIQPairsParams9,
									PelraRel.SAPhysics.IQPairs.IIQPairsParams8, PelraRel.SAPhysics.IQPairs.IIQPairsParams7, PelraRel.SAPhysics.IQPairs.IIQPairsParams6,
									PelraRel.SAPhysics.IQPairs.IIQPairsParams5, PelraRel.SAPhysics.IQPairs.IIQPairsParams4, PelraRel.SAPhysics.IQPairs.IIQPairsParams3,
									PelraRel.SAPhysics.IQPairs.IIQPairsParams2, PelraRel.SAPhysics.IQPairs.IIQPairsParams1, PelraRel.SAPhysics.IQPairs.IIQPairsParams,
									IApdParams2, IApdParams1, System.Runtime.Serialization.ISerializable
	{
		#region Code Behind

        /// <summary>
        /// Returns true only when obj is an ApdParameters whose settings all match this instance.
        /// Scalars use ==, arrays are compared element by element, and nested setups use their own
        /// Equals. Only members named here take part: base-class PhysicsParameters state is not
        /// compared, because base.Equals is never called. An instance of a class derived from
        /// ApdParameters also passes the type check. It is then judged on these members alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false; // Special case for comparing to something that is null.
            // The as cast yields null for any object that is not an ApdParameters or a type
            // derived from it. The next line turns that into a false result instead of a null
            // dereference further down.
            ApdParameters other = obj as ApdParameters;
            if (other == null) return false; // Special case for comparing to something that is not a ApdParameters

            // equal starts true and is ANDed with each comparison. Bool &= does not short-circuit,
            // so every later comparison still runs after a mismatch, but the result can never
            // return to true. For example, if ADCDirect differs, equal becomes false at the first
            // comparison and stays false to the end.
            bool equal = true;
            equal &= ADCDirect == other.ADCDirect;
            equal &= ADCDither == other.ADCDither;
            equal &= AcquisitionPoints == other.AcquisitionPoints;
            equal &= AcquisitionTime == other.AcquisitionTime;
            equal &= AutoAttenuator == other.AutoAttenuator;
            equal &= CenterFrequency == other.CenterFrequency;
            equal &= DataFormat == other.DataFormat;
            equal &= DataSourceLocation == other.DataSourceLocation;
            equal &= DataSourceLocationType == other.DataSourceLocationType;
            equal &= DataSourceSimulationType == other.DataSourceSimulationType;
            equal &= DCCoupled == other.DCCoupled;
            equal &= ElecAttBypass == other.ElecAttBypass;
            equal &= ElecAttenuation == other.ElecAttenuation;
            equal &= ExternalAtten == other.ExternalAtten;
            equal &= FilterShape == other.FilterShape;
            equal &= FrameTrigOffsetOnce == other.FrameTrigOffsetOnce;
            equal &= FrameTriggerPeriod == other.FrameTriggerPeriod;
            equal &= FrameTriggerSync == other.FrameTriggerSync;
            equal &= IFBW == other.IFBW;
            equal &= IFMixACPFilter == other.IFMixACPFilter;
            equal &= IFWideMax == other.IFWideMax;
            equal &= IFGain == other.IFGain;
            equal &= IFType == other.IFType;
            equal &= LOMode == other.LOMode;
            equal &= MechAttenuation == other.MechAttenuation;
            equal &= PreFilterBW == other.PreFilterBW;
            equal &= PreFilterEnable == other.PreFilterEnable;
            equal &= PreAmpMode == other.PreAmpMode;
            equal &= PreSelectorOffset == other.PreSelectorOffset;
            equal &= RecycleData == other.RecycleData;
            equal &= RFGain == other.RFGain;
            equal &= SampleTime == other.SampleTime;
            equal &= SignalInput == other.SignalInput;
            equal &= TimeCorrections == other.TimeCorrections;
            equal &= TriggerDelay == other.TriggerDelay;
            equal &= TriggerDelayPoints == other.TriggerDelayPoints;
            equal &= TriggerGlitchMaskHigh == other.TriggerGlitchMaskHigh;
            equal &= TriggerGlitchMaskLow == other.TriggerGlitchMaskLow;
            equal &= TriggerHoldoff == other.TriggerHoldoff;
            equal &= TriggerLevel == other.TriggerLevel;
            equal &= TriggerSlope == other.TriggerSlope;
            equal &= TriggerSource == other.TriggerSource;
            equal &= TriggerTimeout == other.TriggerTimeout;
            equal &= Trigger1Output == other.Trigger1Output;
            equal &= Trigger1OutputPolarity == other.Trigger1OutputPolarity;
            equal &= Trigger2Output == other.Trigger2Output;
            equal &= Trigger2OutputPolarity == other.Trigger2OutputPolarity;
            equal &= UsePreSelector == other.UsePreSelector;
            equal &= VideoDecimation == other.VideoDecimation;
            equal &= VideoDecimationMode == other.VideoDecimationMode;
            equal &= FrequencyReferenceSource == other.FrequencyReferenceSource;
            equal &= ExternalReferenceFrequency == other.ExternalReferenceFrequency;
            equal &= IQAccuracyMode == other.IQAccuracyMode;
            equal &= SingleCapture == other.SingleCapture;
            equal &= CenterAmptd == other.CenterAmptd;
            equal &= AmptdBinRes == other.AmptdBinRes;
            equal &= MeasTime == other.MeasTime;
            equal &= BlocksPerCapture == other.BlocksPerCapture;
            equal &= HistogramUpdateRate == other.HistogramUpdateRate;
            equal &= SampleRate == other.SampleRate;
            equal &= HistogramSize == other.HistogramSize;
            equal &= BlockSize == other.BlockSize;
            equal &= Shift == other.Shift;
            equal &= Offset == other.Offset;
            equal &= HistogramOutOfRange == other.HistogramOutOfRange;
            equal &= ContinuousCapture == other.ContinuousCapture;
            equal &= FrameTrigSyncGlitchMaskHigh == other.FrameTrigSyncGlitchMaskHigh;
            equal &= FrameTrigSyncGlitchMaskLow == other.FrameTrigSyncGlitchMaskLow;
            // XORing the two null tests catches the case where exactly one side is null. That case
            // returns false at once, before the loop reads Length on a null array. When both are
            // null the arrays count as equal and the loop is skipped.
            if ((HWAccListIQConfig == null) != (other.HWAccListIQConfig == null)) return false;
            if (HWAccListIQConfig != null)
            {
                // Both arrays are non-null here. A length mismatch returns false before indexing,
                // so other.HWAccListIQConfig[i] cannot go out of range for a shorter array. Arrays
                // of equal length and equal elements match even if they are different array
                // instances.
                if (HWAccListIQConfig.Length != other.HWAccListIQConfig.Length) return false;
                for (int i = 0; i < HWAccListIQConfig.Length; i++)
                {
                    // object.Equals returns true when both elements are null and false when only
                    // one is. Otherwise it calls the element's own Equals, so null entries in
                    // either array are handled without an exception.
                    equal &= object.Equals(HWAccListIQConfig[i], other.HWAccListIQConfig[i]);
                }
            }
            equal &= GateHoldOffMode == other.GateHoldOffMode;
            equal &= GateHoldOff == other.GateHoldOff;
            equal &= GateRecoveryMode == other.GateRecoveryMode;
            equal &= GateRecovery == other.GateRecovery;
            equal &= GateDelay == other.GateDelay;
            equal &= GateDuration == other.GateDuration;
            equal &= GateLevel == other.GateLevel;
            equal &= GateMethod == other.GateMethod;
            equal &= GateSlope == other.GateSlope;
            equal &= GateSource == other.GateSource;
            equal &= GateType == other.GateType;
            equal &= ChannelFilterAlpha == other.ChannelFilterAlpha;
            equal &= ChannelFilterBandwidth == other.ChannelFilterBandwidth;
            equal &= ChannelFilterDelay == other.ChannelFilterDelay;
            equal &= ChannelFilterTapCount == other.ChannelFilterTapCount;
            equal &= ChannelFilterShape == other.ChannelFilterShape;
            // Same null, length and element pattern as the array above. Two null tap arrays are
            // equal, and a null array never equals an empty one, because the null tests differ.
            if ((ChannelFilterTaps == null) != (other.ChannelFilterTaps == null)) return false;
            if (ChannelFilterTaps != null)
            {
                if (ChannelFilterTaps.Length != other.ChannelFilterTaps.Length) return false;
                for (int i = 0; i < ChannelFilterTaps.Length; i++)
                {
                    // Elements are compared with the element type's == operator. The result
                    // follows that operator rather than object.Equals.
                    equal &= ChannelFilterTaps[i] == other.ChannelFilterTaps[i];
                }
            }
            equal &= ForceFrameTrigSync == other.ForceFrameTrigSync;
            equal &= ResourceHandle == other.ResourceHandle;
            equal &= AuxIFOutType == other.AuxIFOutType;
            equal &= ArbIFOutFreq == other.ArbIFOutFreq;
            equal &= SetupOnly == other.SetupOnly;
            equal &= EnableAuxTriggerDelay == other.EnableAuxTriggerDelay;
            equal &= ExternalReferenceLockBWType == other.ExternalReferenceLockBWType;
            equal &= LowBandSwitchBypass == other.LowBandSwitchBypass;
            equal &= MechanicalAttenuatorBypass == other.MechanicalAttenuatorBypass;
            // CaptureID and CaptureName both take part in equality. Two parameter sets with
            // identical hardware settings but different capture identity are therefore unequal.
            equal &= CaptureID == other.CaptureID;
            // CaptureName is compared with == and may be null on either side. GetHashCode skips it
            // when null.
            equal &= CaptureName == other.CaptureName;
            equal &= DeepCapture == other.DeepCapture;
            equal &= ArbitrarySampleRate == other.ArbitrarySampleRate;
            equal &= RelativeWBBurstTrigger == other.RelativeWBBurstTrigger;
            equal &= RelativeWBBurstTriggerPeakHoldTime == other.RelativeWBBurstTriggerPeakHoldTime;
            equal &= YtfLowNoise == other.YtfLowNoise;
            equal &= AccumulationMode == other.AccumulationMode;
            equal &= AccumulationCount == other.AccumulationCount;
            equal &= AccumulationPeriod == other.AccumulationPeriod;
            equal &= CaptureBitPacking == other.CaptureBitPacking;
            equal &= GateGlitchMaskHigh == other.GateGlitchMaskHigh;
            equal &= GateGlitchMaskLow == other.GateGlitchMaskLow;
            equal &= UseRFPreselector == other.UseRFPreselector;
            equal &= RFPresel_BandLock == other.RFPresel_BandLock;
            equal &= RFPresel_CalPath == other.RFPresel_CalPath;
            equal &= RFPresel_FilterTuningFrequency == other.RFPresel_FilterTuningFrequency;
            equal &= RFPresel_DDSFrequency == other.RFPresel_DDSFrequency;
            // For nested setup objects, this instance's object decides equality through its own
            // Equals and receives other.MixerSetup even when that is null. When this side is null,
            // equality needs the other side to be null too, so a null on only one side gives
            // false.
            if (MixerSetup != null)
            {
                equal &= MixerSetup.Equals(other.MixerSetup);
            }
            else
            {
                // Reached only when this.MixerSetup is null. A non-null MixerSetup on the other
                // instance makes the whole result false.
                equal &= other.MixerSetup == null;
            }
            equal &= UseExternalSwitchBox == other.UseExternalSwitchBox;
            equal &= ExternalRxInSwitch == other.ExternalRxInSwitch;
            equal &= ExternalRxPreampOn == other.ExternalRxPreampOn;
            // ExtAmpCorIDs follows the same pattern: a null on only one side or a length
            // difference returns false immediately, and otherwise elements are compared in order.
            // The same IDs in a different order therefore do not match here, although GetHashCode
            // gives the same hash for both orders.
            if ((ExtAmpCorIDs == null) != (other.ExtAmpCorIDs == null)) return false;
            if (ExtAmpCorIDs != null)
            {
                if (ExtAmpCorIDs.Length != other.ExtAmpCorIDs.Length) return false;
                for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                {
                    // Elements go through ==. GetHashCode null-checks these elements, so they can
                    // be null, and == on two nulls is true.
                    equal &= ExtAmpCorIDs[i] == other.ExtAmpCorIDs[i];
                }
            }
            equal &= ExtendIfFlatness == other.ExtendIfFlatness;
            equal &= SyncRoute == other.SyncRoute;
            // Same one-sided null handling as MixerSetup. The nested object's Equals defines what
            // counts as the same mask trigger setup.
            if (FrequencyMaskTriggerSetup != null)
            {
                equal &= FrequencyMaskTriggerSetup.Equals(other.FrequencyMaskTriggerSetup);
            }
            else
            {
                equal &= other.FrequencyMaskTriggerSetup == null;
            }
            equal &= VarPreampGain == other.VarPreampGain;
            equal &= FeElectAttenuation == other.FeElectAttenuation;
            equal &= AutoFeGainMode == other.AutoFeGainMode;
            equal &= AutoFeGain == other.AutoFeGain;
            equal &= ExternalRxPreampLevel == other.ExternalRxPreampLevel;
            equal &= CustomUserPortEnabled == other.CustomUserPortEnabled;
            equal &= IOBCustomOutput == other.IOBCustomOutput;
            equal &= DiagnosticMode == other.DiagnosticMode;
            equal &= Transceiver1Mode == other.Transceiver1Mode;
            equal &= Transceiver2Mode == other.Transceiver2Mode;
            equal &= UserPort1Direction == other.UserPort1Direction;
            equal &= UserPort2Direction == other.UserPort2Direction;
            equal &= LISNType == other.LISNType;
            equal &= UserPortLine == other.UserPortLine;
            equal &= ProtectiveEarthMode == other.ProtectiveEarthMode;
            equal &= HighPassFilterMode == other.HighPassFilterMode;
            // FrontEndSetup uses the same rule. Non-null on this side delegates to its Equals;
            // null on this side requires null on the other.
            if (FrontEndSetup != null)
            {
                equal &= FrontEndSetup.Equals(other.FrontEndSetup);
            }
            else
            {
                equal &= other.FrontEndSetup == null;
            }
            equal &= SignalPathOptimization == other.SignalPathOptimization;
            equal &= Trigger3Output == other.Trigger3Output;
            equal &= Trigger3OutputPolarity == other.Trigger3OutputPolarity;
            equal &= Trigger4Output == other.Trigger4Output;
            equal &= Trigger4OutputPolarity == other.Trigger4OutputPolarity;
            // The module array gets the usual early exits on a one-sided null or a length
            // difference, then an ordered element comparison.
            if ((SyncRouteConnectedModules == null) != (other.SyncRouteConnectedModules == null)) return false;
            if (SyncRouteConnectedModules != null)
            {
                if (SyncRouteConnectedModules.Length != other.SyncRouteConnectedModules.Length) return false;
                for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                {
                    // The comparison is positional, so [a, b] and [b, a] are unequal even though
                    // they hold the same modules.
                    equal &= SyncRouteConnectedModules[i] == other.SyncRouteConnectedModules[i];
                }
            }
            equal &= TriggerTimeQualificationCriterion == other.TriggerTimeQualificationCriterion;
            equal &= TriggerTimeQualifyDuration1 == other.TriggerTimeQualifyDuration1;
            equal &= TriggerTimeQualifyDuration2 == other.TriggerTimeQualifyDuration2;
            equal &= ChannelFilterMode == other.ChannelFilterMode;
            equal &= IFGainOffset == other.IFGainOffset;
            equal &= PxiTriggerOutputIndex == other.PxiTriggerOutputIndex;
            equal &= PxiTriggerOutput == other.PxiTriggerOutput;
            equal &= PxiTriggerOutputPolarity == other.PxiTriggerOutputPolarity;
            equal &= SegmentedCapture == other.SegmentedCapture;
            equal &= SegmentCount == other.SegmentCount;
            equal &= SegmentPreTrigger == other.SegmentPreTrigger;
            equal &= SegmentPreTriggerPoints == other.SegmentPreTriggerPoints;
            equal &= SegmentPostTrigger == other.SegmentPostTrigger;
            equal &= SegmentPostTriggerPoints == other.SegmentPostTriggerPoints;
            equal &= FixedSegmentLength == other.FixedSegmentLength;
            equal &= FastSegmentRearm == other.FastSegmentRearm;
            equal &= SegmentTrigger == other.SegmentTrigger;
            equal &= SegmentTriggerLevel == other.SegmentTriggerLevel;
            equal &= SegmentTriggerSlope == other.SegmentTriggerSlope;
            equal &= SegmentLength == other.SegmentLength;
            equal &= SegmentLengthPoints == other.SegmentLengthPoints;
            equal &= ImageProtect == other.ImageProtect;
            equal &= SecondInputAttenuation == other.SecondInputAttenuation;
            equal &= SyncRouteGroup == other.SyncRouteGroup;
            equal &= LoDithering == other.LoDithering;
            equal &= ImageShiftType == other.ImageShiftType;
            equal &= ImageShiftCustom == other.ImageShiftCustom;
            equal &= SegmentTimeout == other.SegmentTimeout;
            equal &= SoftwareFilterSelect == other.SoftwareFilterSelect;
            equal &= TRPortPathSelect == other.TRPortPathSelect;
            equal &= DodgeSpurs == other.DodgeSpurs;
            equal &= SegmentTriggerHysteresis == other.SegmentTriggerHysteresis;
            equal &= RFPresel_Filter_Selection == other.RFPresel_Filter_Selection;
            equal &= AcquisitionPoints64 == other.AcquisitionPoints64;
            equal &= UsePortInSharedMemoryMap == other.UsePortInSharedMemoryMap;
            // ExternalCombCalibrationCorrections is the last array. Like the others, it can still
            // force a false return here after all earlier scalar comparisons have already run.
            if ((ExternalCombCalibrationCorrections == null) != (other.ExternalCombCalibrationCorrections == null)) return false;
            if (ExternalCombCalibrationCorrections != null)
            {
                if (ExternalCombCalibrationCorrections.Length != other.ExternalCombCalibrationCorrections.Length) return false;
                for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                {
                    // Positional element comparison with ==. A single differing correction makes
                    // the whole result false.
                    equal &= ExternalCombCalibrationCorrections[i] == other.ExternalCombCalibrationCorrections[i];
                }
            }
            // Reaching this line means no array or null shape check failed. The result is true
            // only if every accumulated comparison was true.
            return equal;
        }


        /// <summary>
        /// Folds each member's hash into one int with XOR. The method follows the member order of
        /// Equals and uses the same null handling: null references add nothing. Members with equal
        /// values produce equal hashes, so instances that Equals judges equal get the same hash as
        /// long as each member type's hash agrees with the comparison Equals uses. XOR does not
        /// depend on order, so reordering these lines does not change the result.
        /// </summary>
        public override int GetHashCode()
        {
            // Zero is the identity for XOR, so a member that adds nothing, such as a null
            // reference, leaves retval as it was.
            int retval = 0;

            // Each value-type member is hashed directly. A property that Equals compares but that
            // is left out here still keeps hashing consistent, only with more collisions. The
            // reverse, hashing a member that Equals ignores, would let equal instances hash
            // differently.
            retval ^= ADCDirect.GetHashCode();
            retval ^= ADCDither.GetHashCode();
            retval ^= AcquisitionPoints.GetHashCode();
            retval ^= AcquisitionTime.GetHashCode();
            retval ^= AutoAttenuator.GetHashCode();
            retval ^= CenterFrequency.GetHashCode();
            retval ^= DataFormat.GetHashCode();
            // A null reference member contributes nothing instead of calling GetHashCode on null.
            // A null DataSourceLocation and one whose hash is 0 therefore give the same
            // contribution.
            if (DataSourceLocation != null)
            {
                retval ^= DataSourceLocation.GetHashCode();
            }
            retval ^= DataSourceLocationType.GetHashCode();
            retval ^= DataSourceSimulationType.GetHashCode();
            retval ^= DCCoupled.GetHashCode();
            retval ^= ElecAttBypass.GetHashCode();
            retval ^= ElecAttenuation.GetHashCode();
            retval ^= ExternalAtten.GetHashCode();
            retval ^= FilterShape.GetHashCode();
            retval ^= FrameTrigOffsetOnce.GetHashCode();
            retval ^= FrameTriggerPeriod.GetHashCode();
            retval ^= FrameTriggerSync.GetHashCode();
            retval ^= IFBW.GetHashCode();
            retval ^= IFMixACPFilter.GetHashCode();
            retval ^= IFWideMax.GetHashCode();
            retval ^= IFGain.GetHashCode();
            retval ^= IFType.GetHashCode();
            retval ^= LOMode.GetHashCode();
            retval ^= MechAttenuation.GetHashCode();
            retval ^= PreFilterBW.GetHashCode();
            retval ^= PreFilterEnable.GetHashCode();
            retval ^= PreAmpMode.GetHashCode();
            retval ^= PreSelectorOffset.GetHashCode();
            retval ^= RecycleData.GetHashCode();
            retval ^= RFGain.GetHashCode();
            retval ^= SampleTime.GetHashCode();
            retval ^= SignalInput.GetHashCode();
            retval ^= TimeCorrections.GetHashCode();
            retval ^= TriggerDelay.GetHashCode();
            retval ^= TriggerDelayPoints.GetHashCode();
            retval ^= TriggerGlitchMaskHigh.GetHashCode();
            retval ^= TriggerGlitchMaskLow.GetHashCode();
            retval ^= TriggerHoldoff.GetHashCode();
            retval ^= TriggerLevel.GetHashCode();
            retval ^= TriggerSlope.GetHashCode();
            retval ^= TriggerSource.GetHashCode();
            retval ^= TriggerTimeout.GetHashCode();
            retval ^= Trigger1Output.GetHashCode();
            retval ^= Trigger1OutputPolarity.GetHashCode();
            retval ^= Trigger2Output.GetHashCode();
            retval ^= Trigger2OutputPolarity.GetHashCode();
            retval ^= UsePreSelector.GetHashCode();
            retval ^= VideoDecimation.GetHashCode();
            retval ^= VideoDecimationMode.GetHashCode();
            retval ^= FrequencyReferenceSource.GetHashCode();
            retval ^= ExternalReferenceFrequency.GetHashCode();
            retval ^= IQAccuracyMode.GetHashCode();
            retval ^= SingleCapture.GetHashCode();
            retval ^= CenterAmptd.GetHashCode();
            retval ^= AmptdBinRes.GetHashCode();
            retval ^= MeasTime.GetHashCode();
            retval ^= BlocksPerCapture.GetHashCode();
            retval ^= HistogramUpdateRate.GetHashCode();
            retval ^= SampleRate.GetHashCode();
            retval ^= HistogramSize.GetHashCode();
            retval ^= BlockSize.GetHashCode();
            retval ^= Shift.GetHashCode();
            retval ^= Offset.GetHashCode();
            retval ^= HistogramOutOfRange.GetHashCode();
            retval ^= ContinuousCapture.GetHashCode();
            retval ^= FrameTrigSyncGlitchMaskHigh.GetHashCode();
            retval ^= FrameTrigSyncGlitchMaskLow.GetHashCode();
            // Array elements are XORed in one after another, so the position of an element does
            // not affect the hash. For example, [x, y] and [y, x] give x^y either way. That is
            // allowed, because unequal instances may share a hash.
            if (HWAccListIQConfig != null)
            {
                for (int i = 0; i < HWAccListIQConfig.Length; i++)
                {
                    // Null elements contribute 0, which matches Equals, where object.Equals treats
                    // two nulls as equal.
                    retval ^= (HWAccListIQConfig[i] == null ? 0 : HWAccListIQConfig[i].GetHashCode());
                }
            }
            retval ^= GateHoldOffMode.GetHashCode();
            retval ^= GateHoldOff.GetHashCode();
            retval ^= GateRecoveryMode.GetHashCode();
            retval ^= GateRecovery.GetHashCode();
            retval ^= GateDelay.GetHashCode();
            retval ^= GateDuration.GetHashCode();
            retval ^= GateLevel.GetHashCode();
            retval ^= GateMethod.GetHashCode();
            retval ^= GateSlope.GetHashCode();
            retval ^= GateSource.GetHashCode();
            retval ^= GateType.GetHashCode();
            retval ^= ChannelFilterAlpha.GetHashCode();
            retval ^= ChannelFilterBandwidth.GetHashCode();
            retval ^= ChannelFilterDelay.GetHashCode();
            retval ^= ChannelFilterTapCount.GetHashCode();
            retval ^= ChannelFilterShape.GetHashCode();
            // A null tap array and an empty one both leave retval unchanged, so they hash alike
            // even though Equals treats them as different. Only equal instances need matching
            // hashes, so this is consistent.
            if (ChannelFilterTaps != null)
            {
                for (int i = 0; i < ChannelFilterTaps.Length; i++)
                {
                    // Two taps with the same hash cancel out, because h^h = 0. For example, taps
                    // [t, t] contribute nothing, the same as an empty array.
                    retval ^= ChannelFilterTaps[i].GetHashCode();
                }
            }
            retval ^= ForceFrameTrigSync.GetHashCode();
            retval ^= ResourceHandle.GetHashCode();
            retval ^= AuxIFOutType.GetHashCode();
            retval ^= ArbIFOutFreq.GetHashCode();
            retval ^= SetupOnly.GetHashCode();
            retval ^= EnableAuxTriggerDelay.GetHashCode();
            retval ^= ExternalReferenceLockBWType.GetHashCode();
            retval ^= LowBandSwitchBypass.GetHashCode();
            retval ^= MechanicalAttenuatorBypass.GetHashCode();
            retval ^= CaptureID.GetHashCode();
            // Skipping a null CaptureName avoids a NullReferenceException. Equals still tells null
            // apart from a non-null name.
            if (CaptureName != null)
            {
                retval ^= CaptureName.GetHashCode();
            }
            retval ^= DeepCapture.GetHashCode();
            retval ^= ArbitrarySampleRate.GetHashCode();
            retval ^= RelativeWBBurstTrigger.GetHashCode();
            retval ^= RelativeWBBurstTriggerPeakHoldTime.GetHashCode();
            retval ^= YtfLowNoise.GetHashCode();
            retval ^= AccumulationMode.GetHashCode();
            retval ^= AccumulationCount.GetHashCode();
            retval ^= AccumulationPeriod.GetHashCode();
            retval ^= CaptureBitPacking.GetHashCode();
            retval ^= GateGlitchMaskHigh.GetHashCode();
            retval ^= GateGlitchMaskLow.GetHashCode();
            retval ^= UseRFPreselector.GetHashCode();
            retval ^= RFPresel_BandLock.GetHashCode();
            retval ^= RFPresel_CalPath.GetHashCode();
            retval ^= RFPresel_FilterTuningFrequency.GetHashCode();
            retval ^= RFPresel_DDSFrequency.GetHashCode();
            // A null MixerSetup adds nothing. A non-null one must hash in agreement with its own
            // Equals for the outer Equals and hash to stay consistent.
            if (MixerSetup != null) retval ^= MixerSetup.GetHashCode();
            retval ^= UseExternalSwitchBox.GetHashCode();
            retval ^= ExternalRxInSwitch.GetHashCode();
            retval ^= ExternalRxPreampOn.GetHashCode();
            // Each non-null ID is folded in and null entries are skipped. Reordered or duplicated
            // IDs can give the same value, so equal hashes here do not mean equal ID lists.
            if (ExtAmpCorIDs != null)
            {
                for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                {
                    retval ^= (ExtAmpCorIDs[i] == null ? 0 : ExtAmpCorIDs[i].GetHashCode());
                }
            }
            retval ^= ExtendIfFlatness.GetHashCode();
            retval ^= SyncRoute.GetHashCode();
            // Same null skip as MixerSetup. The nested trigger setup's own GetHashCode supplies
            // its contribution.
            if (FrequencyMaskTriggerSetup != null) retval ^= FrequencyMaskTriggerSetup.GetHashCode();
            retval ^= VarPreampGain.GetHashCode();
            retval ^= FeElectAttenuation.GetHashCode();
            retval ^= AutoFeGainMode.GetHashCode();
            retval ^= AutoFeGain.GetHashCode();
            retval ^= ExternalRxPreampLevel.GetHashCode();
            retval ^= CustomUserPortEnabled.GetHashCode();
            retval ^= IOBCustomOutput.GetHashCode();
            retval ^= DiagnosticMode.GetHashCode();
            retval ^= Transceiver1Mode.GetHashCode();
            retval ^= Transceiver2Mode.GetHashCode();
            retval ^= UserPort1Direction.GetHashCode();
            retval ^= UserPort2Direction.GetHashCode();
            retval ^= LISNType.GetHashCode();
            retval ^= UserPortLine.GetHashCode();
            retval ^= ProtectiveEarthMode.GetHashCode();
            retval ^= HighPassFilterMode.GetHashCode();
            // FrontEndSetup contributes only when present, matching the one-sided null check in
            // Equals.
            if (FrontEndSetup != null) retval ^= FrontEndSetup.GetHashCode();
            retval ^= SignalPathOptimization.GetHashCode();
            retval ^= Trigger3Output.GetHashCode();
            retval ^= Trigger3OutputPolarity.GetHashCode();
            retval ^= Trigger4Output.GetHashCode();
            retval ^= Trigger4OutputPolarity.GetHashCode();
            // Module entries are folded in without a per-element null check. Each entry is used
            // directly as the receiver of GetHashCode.
            if (SyncRouteConnectedModules != null)
            {
                for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                {
                    // With XOR, an even number of modules with the same hash cancel to 0, and an
                    // odd number leave one copy. For example, three equal hashes h give h^h^h = h.
                    retval ^= SyncRouteConnectedModules[i].GetHashCode();
                }
            }
            retval ^= TriggerTimeQualificationCriterion.GetHashCode();
            retval ^= TriggerTimeQualifyDuration1.GetHashCode();
            retval ^= TriggerTimeQualifyDuration2.GetHashCode();
            retval ^= ChannelFilterMode.GetHashCode();
            retval ^= IFGainOffset.GetHashCode();
            retval ^= PxiTriggerOutputIndex.GetHashCode();
            retval ^= PxiTriggerOutput.GetHashCode();
            retval ^= PxiTriggerOutputPolarity.GetHashCode();
            retval ^= SegmentedCapture.GetHashCode();
            retval ^= SegmentCount.GetHashCode();
            retval ^= SegmentPreTrigger.GetHashCode();
            retval ^= SegmentPreTriggerPoints.GetHashCode();
            retval ^= SegmentPostTrigger.GetHashCode();
            retval ^= SegmentPostTriggerPoints.GetHashCode();
            retval ^= FixedSegmentLength.GetHashCode();
            retval ^= FastSegmentRearm.GetHashCode();
            retval ^= SegmentTrigger.GetHashCode();
            retval ^= SegmentTriggerLevel.GetHashCode();
            retval ^= SegmentTriggerSlope.GetHashCode();
            retval ^= SegmentLength.GetHashCode();
            retval ^= SegmentLengthPoints.GetHashCode();
            retval ^= ImageProtect.GetHashCode();
            retval ^= SecondInputAttenuation.GetHashCode();
            retval ^= SyncRouteGroup.GetHashCode();
            retval ^= LoDithering.GetHashCode();
            retval ^= ImageShiftType.GetHashCode();
            retval ^= ImageShiftCustom.GetHashCode();
            retval ^= SegmentTimeout.GetHashCode();
            retval ^= SoftwareFilterSelect.GetHashCode();
            retval ^= TRPortPathSelect.GetHashCode();
            retval ^= DodgeSpurs.GetHashCode();
            retval ^= SegmentTriggerHysteresis.GetHashCode();
            retval ^= RFPresel_Filter_Selection.GetHashCode();
            retval ^= AcquisitionPoints64.GetHashCode();
            retval ^= UsePortInSharedMemoryMap.GetHashCode();
            // The correction array is folded in last, with the same order-independent XOR as the
            // other arrays. A null array leaves retval as it is.
            if (ExternalCombCalibrationCorrections != null)
            {
                for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                {
                    retval ^= ExternalCombCalibrationCorrections[i].GetHashCode();
                }
            }
            // The result is the plain XOR of every contribution, with no multiply or shift step.
            // Members whose hashes happen to be equal cancel each other out, which can raise
            // collisions but never breaks the rule that equal instances must hash equal.
            return retval;
        }
        #endregion
	}
}
