/*
 * Computes a hash code for a RealTimeSAParameters set by XOR-folding the hash of each setting, and
 * converts the set into an IQPairsParameters by copying its settings one property at a time.
 * GetHashCode reads only this instance's members. Scalar members go straight in, reference members
 * guarded by a null check are skipped when null, and array members add the XOR of their element
 * hashes. The explicit conversion builds a fresh IQPairsParameters and assigns it the members the
 * two types share. Several members that feed the hash, such as the histogram, FFT, streaming and
 * auxiliary settings, are not carried over, and some that are carried over, such as Guid and
 * ClientName, never feed the hash.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.RealTimeSA
{
    public partial class RealTimeSAParameters : PhysicsParameters, IRealTimeSAParams13,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
        IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
        IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
        IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
        IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
        IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
        IRealTimeSAParams11, IRealTimeSAParams10, IRealTimeSAParams9, IRealTimeSAParams8,
        IRealTimeSAParams7, IRealTimeSAParams6, IRealTimeSAParams5, IRealTimeSAParams4,
        IRealTimeSAParams3, IRealTimeSAParams2, IRealTimeSAParams1, ISerializable
    {

        /// <summary>
        /// Every listed member is combined with XOR starting from zero, so the result does not
        /// depend on the order of the lines, and a new member can be added anywhere in the list.
        /// base.GetHashCode is never called, so only the members named here affect the result.
        /// </summary>
        public override int GetHashCode()
        {
            // Zero is the identity for XOR, so an instance whose contributions all hash to zero,
            // or cancel in pairs, yields 0.
            int hashCode = 0;

            // Worked example: if the only contributions were 5 (binary 0101) and 3 (0011), the
            // result would be 6 (0110), and a further contribution of 6 would bring it back to 0.
            hashCode ^= ADCDirect.GetHashCode();
            hashCode ^= ADCDither.GetHashCode();
            hashCode ^= AcquisitionPoints.GetHashCode();
            hashCode ^= AcquisitionTime.GetHashCode();
            hashCode ^= AutoAttenuator.GetHashCode();
            hashCode ^= CenterFrequency.GetHashCode();
            hashCode ^= DataFormat.GetHashCode();
            // A null DataSourceLocation is skipped rather than dereferenced, so it contributes the
            // same as a location whose hash is 0.
            if (DataSourceLocation != null)
            {
                hashCode ^= DataSourceLocation.GetHashCode();
            }
            // DataSourceLocationType is hashed unconditionally, so its contribution stays in place
            // even when the location above was null.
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
            // Because x ^ x is 0, two members of the same type that hold equal values cancel each
            // other and leave the hash unchanged. For example, this happens when the high and low
            // trigger glitch masks are set alike.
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
            // ActiveResults is hashed here but is not copied by the conversion below.
            hashCode ^= ActiveResults.GetHashCode();

            // The histogram and persistence members are not assigned by the conversion below, so a
            // cast result keeps whatever values IQPairsParameters starts with for them.
            hashCode ^= HistogramFrequencyBins.GetHashCode();
            hashCode ^= HistogramMagnitudeBins.GetHashCode();
            hashCode ^= HistogramCount.GetHashCode();
            hashCode ^= PersistenceDecayConstant.GetHashCode();

            // A null ResultsUpdateRate and an empty one both add nothing. Each element is folded
            // in on its own, so element order is ignored: {a, b} and {b, a} hash alike. A value
            // listed twice cancels itself, so {a, b, a} hashes like {b}.
            if (ResultsUpdateRate != null)
            {
                for (int i = 0; i < ResultsUpdateRate.Length; i++)
                {
                    hashCode ^= ResultsUpdateRate[i].GetHashCode();
                }
            }

            /* Version 6.2 implementation. */
            hashCode ^= AmplitudeScale.GetHashCode();
            // Together with AmplitudeScale above, the amplitude offset and the FFT members are
            // hashed but not copied by the conversion to IQPairsParameters.
            hashCode ^= AmplitudeOffset.GetHashCode();
            hashCode ^= FFTWindow.GetHashCode();
            hashCode ^= FFTWindowLength.GetHashCode();
            hashCode ^= FFTOverlapEnabled.GetHashCode();
            hashCode ^= FFTOverlapPoints.GetHashCode();
            hashCode ^= FrameTrigSyncGlitchMaskHigh.GetHashCode();
            hashCode ^= FrameTrigSyncGlitchMaskLow.GetHashCode();

            // Null entries in HWAccListIQConfig map to 0 instead of being dereferenced, so a null
            // entry hashes the same as no entry at all. A null array also contributes nothing.
            if (HWAccListIQConfig != null)
            {
                for (int i = 0; i < HWAccListIQConfig.Length; i++)
                {
                    hashCode ^= (HWAccListIQConfig[i] == null ? 0 : HWAccListIQConfig[i].GetHashCode());
                }
            }

            // The gate members from here to GateType are all copied by the conversion as well, so
            // the hash and the cast cover the same gate settings.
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
            // ChannelFilterTaps uses the same element-wise XOR as ResultsUpdateRate, so reordered
            // tap arrays hash alike. Telling them apart is left to equality, not to the hash.
            if (ChannelFilterTaps != null)
            {
                for (int i = 0; i < ChannelFilterTaps.Length; i++)
                {
                    hashCode ^= ChannelFilterTaps[i].GetHashCode();
                }
            }

            hashCode ^= ForceFrameTrigSync.GetHashCode();
            /* End of Version 6.2 implementation. */

            /* Version 7.0 implementation. */
            hashCode ^= ResourceHandle.GetHashCode();
            hashCode ^= AuxIFOutType.GetHashCode();
            hashCode ^= ArbIFOutFreq.GetHashCode();
            hashCode ^= SetupOnly.GetHashCode();
            hashCode ^= EnableAuxTriggerDelay.GetHashCode();
            /* End of Version 7.0 implementation. */

            /* Updated API for Version 23.0 */
            hashCode ^= ExternalReferenceLockBWType.GetHashCode();
            hashCode ^= LowBandSwitchBypass.GetHashCode();
            hashCode ^= MechanicalAttenuatorBypass.GetHashCode();
            /* End of Version 23.0 implementation. */

            /* Version 24.0 IQN API update */
            hashCode ^= CaptureID.GetHashCode();
            // A null CaptureName is skipped. Hash codes of strings are not guaranteed to stay the
            // same between runs, so neither is this result; it should only be compared within one
            // process.
            if(CaptureName != null)
            {
                hashCode ^= CaptureName.GetHashCode();
            }
            // DeepCapture and ArbitrarySampleRate are hashed whether or not CaptureName was null.
            hashCode ^= DeepCapture.GetHashCode();
            hashCode ^= ArbitrarySampleRate.GetHashCode();
            /* End of Version 24.0 update */

            /* Version 26.3 IQN API update */
            hashCode ^= RelativeWBBurstTrigger.GetHashCode();
            hashCode ^= RelativeWBBurstTriggerPeakHoldTime.GetHashCode();
            /* End of Version 26.3 update */

            /* Version 27.0 IQN API Update*/
            hashCode ^= YtfLowNoise.GetHashCode();
            /* End Version 27.0 IQN API Update */

            /* Version 29.6 IQN API update */
            hashCode ^= AccumulationMode.GetHashCode();
            hashCode ^= AccumulationCount.GetHashCode();
            hashCode ^= AccumulationPeriod.GetHashCode();
            /* End of Version 29.6 update */

            /* Version 29.8 IQN API update */
            hashCode ^= CaptureBitPacking.GetHashCode();
            /* End of Version 29.8 update */

            /* Version 30.1 IQN API update */
            hashCode ^= GateGlitchMaskHigh.GetHashCode();
            hashCode ^= GateGlitchMaskLow.GetHashCode();
            /* End of Version 30.1 update */

            /* Version 30.4 IQN API update */
            hashCode ^= UseRFPreselector.GetHashCode();
            hashCode ^= RFPresel_BandLock.GetHashCode();
            hashCode ^= RFPresel_CalPath.GetHashCode();
            hashCode ^= RFPresel_FilterTuningFrequency.GetHashCode();
            hashCode ^= RFPresel_DDSFrequency.GetHashCode();
            /* End of Version 30.4 update */

            /* Version 30.5 IQN API update */
            if (MixerSetup != null) hashCode ^= MixerSetup.GetHashCode();
            /* End of Version 30.5 update */

            /* Version 30.7 IQN API update */
            hashCode ^= UseExternalSwitchBox.GetHashCode();
            hashCode ^= ExternalRxInSwitch.GetHashCode();
            hashCode ^= ExternalRxPreampOn.GetHashCode();
            /* End of Version 30.7 update */

            /* Version 31.2 IQN API update */
            if (ExtAmpCorIDs != null)
            {
                // ExtAmpCorIDs is walked with its own index. As with HWAccListIQConfig, null
                // entries map to 0.
                for (int j = 0; j < ExtAmpCorIDs.Length; j++)
                {
                    hashCode ^= (ExtAmpCorIDs[j] == null ? 0 : ExtAmpCorIDs[j].GetHashCode());
                }
            }
            hashCode ^= ExtendIfFlatness.GetHashCode();
            /* End of Version 31.2 update */

            // Updated for Version 33
            hashCode ^= SyncRoute.GetHashCode();
            // FrequencyMaskTriggerSetup is included only when non-null, like MixerSetup above, and
            // adds whatever its own GetHashCode returns.
            if (FrequencyMaskTriggerSetup != null) hashCode ^= FrequencyMaskTriggerSetup.GetHashCode();

            // Updated for Version 36.0 
            hashCode ^= VarPreampGain.GetHashCode();
            hashCode ^= FeElectAttenuation.GetHashCode();
            hashCode ^= AutoFeGainMode.GetHashCode();
            hashCode ^= AutoFeGain.GetHashCode();

            // Updated for Version 36.6
            hashCode ^= ExternalRxPreampLevel.GetHashCode();

            // Updated for Version 36.10
            hashCode ^= CustomUserPortEnabled.GetHashCode();
            hashCode ^= IOBCustomOutput.GetHashCode();
            hashCode ^= DiagnosticMode.GetHashCode();
            hashCode ^= Transceiver1Mode.GetHashCode();
            hashCode ^= Transceiver2Mode.GetHashCode();

            // Updated for Version 36.11
            hashCode ^= UserPort1Direction.GetHashCode();
            hashCode ^= UserPort2Direction.GetHashCode();

            // Updated for Version 36.12
            hashCode ^= LISNType.GetHashCode();
            hashCode ^= UserPortLine.GetHashCode();
            hashCode ^= ProtectiveEarthMode.GetHashCode();
            hashCode ^= HighPassFilterMode.GetHashCode();

            // Updated for Version 36.12.1
            if (FrontEndSetup != null) hashCode ^= FrontEndSetup.GetHashCode();
            // FrontEndSetup on the line above is skipped when null, while SignalPathOptimization
            // is hashed unconditionally.
            hashCode ^= SignalPathOptimization.GetHashCode();


            // Updated for Version 36.13.1
            hashCode ^= Trigger3Output.GetHashCode();
            // Trigger outputs 3 and 4 follow the pattern of outputs 1 and 2, so equal same-typed
            // settings on two outputs cancel under XOR.
            hashCode ^= Trigger3OutputPolarity.GetHashCode();
            hashCode ^= Trigger4Output.GetHashCode();
            hashCode ^= Trigger4OutputPolarity.GetHashCode();

            // Each connected module's hash is XORed in. A null or empty SyncRouteConnectedModules
            // leaves the hash untouched, and module order has no effect.
            if (SyncRouteConnectedModules != null)
            {
                for (int index = 0; index < SyncRouteConnectedModules.Length; index++)
                {
                    hashCode ^= SyncRouteConnectedModules[index].GetHashCode();
                }
            }

            // Updated for Version 36.13.3
            hashCode ^= TriggerTimeQualificationCriterion.GetHashCode();
            hashCode ^= TriggerTimeQualifyDuration1.GetHashCode();
            hashCode ^= TriggerTimeQualifyDuration2.GetHashCode();

            // Updated for Version 36.14.0
            hashCode ^= ChannelFilterMode.GetHashCode();
            hashCode ^= IFGainOffset.GetHashCode();

            // Updated for Version 36.14.1
            hashCode ^= PxiTriggerOutputIndex.GetHashCode();
            hashCode ^= PxiTriggerOutput.GetHashCode();
            hashCode ^= PxiTriggerOutputPolarity.GetHashCode();

            // Updated for Version 36.14.1
            hashCode ^= SegmentedCapture.GetHashCode();
            // The time-based and point-based forms of the segment members, such as
            // SegmentPreTrigger and SegmentPreTriggerPoints, are hashed as independent members,
            // and the conversion copies both forms.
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

            // Updated for Version 36.15.0
            hashCode ^= ImageProtect.GetHashCode();
            hashCode ^= SecondInputAttenuation.GetHashCode();

            // Updated for 37.2.2
            hashCode ^= SyncRouteGroup.GetHashCode();
            // HistogramLinearMagnitudeMode is hashed but not copied by the conversion, unlike
            // SyncRouteGroup on the line above.
            hashCode ^= HistogramLinearMagnitudeMode.GetHashCode();

            //Updated for 37.2.3
            hashCode ^= InputImpendance.GetHashCode();

            //Updated for 37.2.4
            hashCode ^= DetectorMode.GetHashCode();

            //Updated for 37.2.6
            hashCode ^= LoDithering.GetHashCode();
            hashCode ^= ImageShiftType.GetHashCode();
            hashCode ^= ImageShiftCustom.GetHashCode();

            //Updated for 37.3.0
            hashCode ^= SegmentTimeout.GetHashCode();
            hashCode ^= SoftwareFilterSelect.GetHashCode();

            //Updated for 37.6
            hashCode ^= TRPortPathSelect.GetHashCode();

            //Updated for 37.7
            hashCode ^= DodgeSpurs.GetHashCode();
            hashCode ^= SegmentTriggerHysteresis.GetHashCode();

            //Updated for 37.8
            hashCode ^= RFPresel_Filter_Selection.GetHashCode();
            // AcquisitionPoints64 is hashed alongside AcquisitionPoints, so the two contribute
            // separately and are treated as independent members.
            hashCode ^= AcquisitionPoints64.GetHashCode();

            //Udated for 37.10
            hashCode ^= UsePortInSharedMemoryMap.GetHashCode();

            //Updated for 37.12
            if (ExternalCombCalibrationCorrections != null)
            {
                // ExternalCombCalibrationCorrections elements are folded in like the other arrays,
                // ignoring their order. A null array adds nothing.
                for (int j = 0; j < ExternalCombCalibrationCorrections.Length; j++)
                {
                    hashCode ^= ExternalCombCalibrationCorrections[j].GetHashCode();
                }
            }

            // From here to the streaming marks, members are hashed but not copied by the
            // conversion to IQPairsParameters.
            hashCode ^= SpectrogramOffset.GetHashCode();
            hashCode ^= PowerTraceDetectorMode.GetHashCode();
            hashCode ^= PowerVsTimeOffset.GetHashCode();
            hashCode ^= UpdatesPerTrigger.GetHashCode();

            // Each streaming mark's enable, level and slope are hashed as separate members, so
            // equal same-typed settings on mark 1 and mark 2 cancel in pairs.
            hashCode ^= IQStreaming.GetHashCode();
            hashCode ^= StreamingMark1.GetHashCode();
            hashCode ^= StreamingMark2.GetHashCode();
            hashCode ^= StreamingMarkLevel1.GetHashCode();
            hashCode ^= StreamingMarkLevel2.GetHashCode();
            hashCode ^= StreamingMarkSlope1.GetHashCode();
            hashCode ^= StreamingMarkSlope2.GetHashCode();

            // Updated for Version 37.13.0
            if (AuxiliaryRealTimeSA != null) hashCode ^= AuxiliaryRealTimeSA.GetHashCode();

            // The XOR is returned as is, with no further mixing. If any member read above changes
            // while the instance is a key in a Dictionary or HashSet, the stored hash no longer
            // matches and lookups for that key fail.
            return hashCode;
        }

        /// <summary>
        /// Converts RealTimeSAParameters to IQPairsParameters.
        /// </summary>
        public static explicit operator IQPairsParameters(RealTimeSAParameters convertValue)
        {
            // Each member is read through convertValue, so casting a null reference throws
            // NullReferenceException on the first read and no instance is returned. Callers need
            // an explicit cast, such as (IQPairsParameters)parameters.
            IQPairsParameters output = new IQPairsParameters();

            // Assignments run roughly in the reverse of the order in which GetHashCode reads
            // members. When a member is added to both types, it needs a line here as well as a
            // line in GetHashCode above.
            output.ExternalCombCalibrationCorrections = convertValue.ExternalCombCalibrationCorrections;
            output.UsePortInSharedMemoryMap = convertValue.UsePortInSharedMemoryMap;
            output.AcquisitionPoints64 = convertValue.AcquisitionPoints64;
            output.RFPresel_Filter_Selection = convertValue.RFPresel_Filter_Selection;
            output.SoftwareFilterSelect = convertValue.SoftwareFilterSelect;
            output.TRPortPathSelect = convertValue.TRPortPathSelect;
            output.DodgeSpurs = convertValue.DodgeSpurs;
            output.SegmentTriggerHysteresis = convertValue.SegmentTriggerHysteresis;
            output.ImageShiftCustom = convertValue.ImageShiftCustom;
            output.SegmentTimeout = convertValue.SegmentTimeout;
            output.ImageShiftType = convertValue.ImageShiftType;
            output.LoDithering = convertValue.LoDithering;
            output.SyncRouteGroup = convertValue.SyncRouteGroup;
            output.SegmentedCapture = convertValue.SegmentedCapture;
            output.SegmentCount = convertValue.SegmentCount;
            output.SegmentPreTrigger = convertValue.SegmentPreTrigger;
            output.SegmentPreTriggerPoints = convertValue.SegmentPreTriggerPoints;
            output.SegmentPostTrigger = convertValue.SegmentPostTrigger;
            output.SegmentPostTriggerPoints = convertValue.SegmentPostTriggerPoints;
            output.FixedSegmentLength = convertValue.FixedSegmentLength;
            output.FastSegmentRearm = convertValue.FastSegmentRearm;
            output.SegmentTrigger = convertValue.SegmentTrigger;
            output.SegmentTriggerLevel = convertValue.SegmentTriggerLevel;
            output.SegmentTriggerSlope = convertValue.SegmentTriggerSlope;
            output.SegmentLength = convertValue.SegmentLength;
            output.SegmentLengthPoints = convertValue.SegmentLengthPoints;
            output.ImageProtect = convertValue.ImageProtect;
            output.SecondInputAttenuation = convertValue.SecondInputAttenuation;
            output.IFGainOffset = convertValue.IFGainOffset;
            output.PxiTriggerOutputIndex = convertValue.PxiTriggerOutputIndex;
            output.PxiTriggerOutput = convertValue.PxiTriggerOutput;
            output.PxiTriggerOutputPolarity = convertValue.PxiTriggerOutputPolarity;
            output.Trigger3Output = convertValue.Trigger3Output;
            output.Trigger3OutputPolarity = convertValue.Trigger3OutputPolarity;
            output.Trigger4Output = convertValue.Trigger4Output;
            output.Trigger4OutputPolarity = convertValue.Trigger4OutputPolarity;
            // Array and object members such as SyncRouteConnectedModules, FrontEndSetup and
            // MixerSetup go through the same plain property assignment as scalars. This method
            // makes no copies itself, so any copying is up to the setters.
            output.SyncRouteConnectedModules = convertValue.SyncRouteConnectedModules;
            output.TriggerTimeQualificationCriterion = convertValue.TriggerTimeQualificationCriterion;
            output.TriggerTimeQualifyDuration1 = convertValue.TriggerTimeQualifyDuration1;
            output.TriggerTimeQualifyDuration2 = convertValue.TriggerTimeQualifyDuration2;
            output.ChannelFilterMode = convertValue.ChannelFilterMode;
            output.ExternalRxPreampLevel = convertValue.ExternalRxPreampLevel;
            output.CustomUserPortEnabled = convertValue.CustomUserPortEnabled;
            output.IOBCustomOutput = convertValue.IOBCustomOutput;
            output.DiagnosticMode = convertValue.DiagnosticMode;
            output.Transceiver1Mode = convertValue.Transceiver1Mode;
            output.Transceiver2Mode = convertValue.Transceiver2Mode;
            output.UserPort1Direction = convertValue.UserPort1Direction;
            output.UserPort2Direction = convertValue.UserPort2Direction;
            output.LISNType = convertValue.LISNType;
            output.UserPortLine = convertValue.UserPortLine;
            output.ProtectiveEarthMode = convertValue.ProtectiveEarthMode;
            output.HighPassFilterMode = convertValue.HighPassFilterMode;
            output.FrontEndSetup = convertValue.FrontEndSetup;
            output.SignalPathOptimization = convertValue.SignalPathOptimization;
            output.VarPreampGain = convertValue.VarPreampGain;
            output.FeElectAttenuation = convertValue.FeElectAttenuation;
            output.AutoFeGainMode = convertValue.AutoFeGainMode;
            output.AutoFeGain = convertValue.AutoFeGain;
            output.FrequencyMaskTriggerSetup = convertValue.FrequencyMaskTriggerSetup;
            output.SyncRoute = convertValue.SyncRoute;
            output.ExtAmpCorIDs = convertValue.ExtAmpCorIDs;
            output.ExtendIfFlatness = convertValue.ExtendIfFlatness;
            output.UseExternalSwitchBox = convertValue.UseExternalSwitchBox;
            output.ExternalRxInSwitch = convertValue.ExternalRxInSwitch;
            output.ExternalRxPreampOn = convertValue.ExternalRxPreampOn;
            output.MixerSetup = convertValue.MixerSetup;
            output.UseRFPreselector = convertValue.UseRFPreselector;
            output.RFPresel_BandLock = convertValue.RFPresel_BandLock;
            output.RFPresel_CalPath = convertValue.RFPresel_CalPath;
            output.RFPresel_FilterTuningFrequency = convertValue.RFPresel_FilterTuningFrequency;
            output.RFPresel_DDSFrequency = convertValue.RFPresel_DDSFrequency;
            // HardbopControl is copied here but is not read by GetHashCode, so two sets that
            // differ only in it share a hash code.
            output.HardbopControl = convertValue.HardbopControl;
            output.GateGlitchMaskHigh = convertValue.GateGlitchMaskHigh;
            output.GateGlitchMaskLow = convertValue.GateGlitchMaskLow;
            // DataMarshallingObject is likewise copied but not hashed.
            output.DataMarshallingObject = convertValue.DataMarshallingObject;
            output.ExternalReferenceLockBWType = convertValue.ExternalReferenceLockBWType;
            output.LowBandSwitchBypass = convertValue.LowBandSwitchBypass;
            output.MechanicalAttenuatorBypass = convertValue.MechanicalAttenuatorBypass;
            output.CaptureID = convertValue.CaptureID;
            output.CaptureName = convertValue.CaptureName;
            output.DeepCapture = convertValue.DeepCapture;
            output.ArbitrarySampleRate = convertValue.ArbitrarySampleRate;
            output.RelativeWBBurstTrigger = convertValue.RelativeWBBurstTrigger;
            output.RelativeWBBurstTriggerPeakHoldTime = convertValue.RelativeWBBurstTriggerPeakHoldTime;
            output.YtfLowNoise = convertValue.YtfLowNoise;
            output.AccumulationMode = convertValue.AccumulationMode;
            output.AccumulationCount = convertValue.AccumulationCount;
            output.AccumulationPeriod = convertValue.AccumulationPeriod;
            output.CaptureBitPacking = convertValue.CaptureBitPacking;
            output.ResourceHandle = convertValue.ResourceHandle;
            output.AuxIFOutType = convertValue.AuxIFOutType;
            output.ArbIFOutFreq = convertValue.ArbIFOutFreq;
            output.SetupOnly = convertValue.SetupOnly;
            output.EnableAuxTriggerDelay = convertValue.EnableAuxTriggerDelay;
            output.ChannelFilterAlpha = convertValue.ChannelFilterAlpha;
            output.ChannelFilterBandwidth = convertValue.ChannelFilterBandwidth;
            output.ChannelFilterDelay = convertValue.ChannelFilterDelay;
            output.ChannelFilterTapCount = convertValue.ChannelFilterTapCount;
            output.ChannelFilterShape = convertValue.ChannelFilterShape;
            output.ChannelFilterTaps = convertValue.ChannelFilterTaps;
            output.ForceFrameTrigSync = convertValue.ForceFrameTrigSync;
            // Null entries inside HWAccListIQConfig and the other arrays pass through unchanged,
            // because the conversion does no filtering.
            output.HWAccListIQConfig = convertValue.HWAccListIQConfig;
            output.GateHoldOffMode = convertValue.GateHoldOffMode;
            output.GateHoldOff = convertValue.GateHoldOff;
            output.GateRecoveryMode = convertValue.GateRecoveryMode;
            output.GateRecovery = convertValue.GateRecovery;
            output.GateDelay = convertValue.GateDelay;
            output.GateDuration = convertValue.GateDuration;
            output.GateLevel = convertValue.GateLevel;
            output.GateMethod = convertValue.GateMethod;
            output.GateSlope = convertValue.GateSlope;
            output.GateSource = convertValue.GateSource;
            output.GateType = convertValue.GateType;
            output.FrameTrigSyncGlitchMaskHigh = convertValue.FrameTrigSyncGlitchMaskHigh;
            output.FrameTrigSyncGlitchMaskLow = convertValue.FrameTrigSyncGlitchMaskLow;
            // The block from ADCDirect to IQAccuracyMode mirrors the first block of GetHashCode,
            // member for member and in the same order.
            output.ADCDirect = convertValue.ADCDirect;
            output.ADCDither = convertValue.ADCDither;
            output.AcquisitionPoints = convertValue.AcquisitionPoints;
            output.AcquisitionTime = convertValue.AcquisitionTime;
            output.AutoAttenuator = convertValue.AutoAttenuator;
            output.CenterFrequency = convertValue.CenterFrequency;
            output.DataFormat = convertValue.DataFormat;
            output.DataSourceLocation = convertValue.DataSourceLocation;
            output.DataSourceLocationType = convertValue.DataSourceLocationType;
            output.DataSourceSimulationType = convertValue.DataSourceSimulationType;
            output.DCCoupled = convertValue.DCCoupled;
            output.ElecAttBypass = convertValue.ElecAttBypass;
            output.ElecAttenuation = convertValue.ElecAttenuation;
            output.ExternalAtten = convertValue.ExternalAtten;
            output.FilterShape = convertValue.FilterShape;
            output.FrameTrigOffsetOnce = convertValue.FrameTrigOffsetOnce;
            output.FrameTriggerPeriod = convertValue.FrameTriggerPeriod;
            output.FrameTriggerSync = convertValue.FrameTriggerSync;
            output.IFBW = convertValue.IFBW;
            output.IFMixACPFilter = convertValue.IFMixACPFilter;
            output.IFWideMax = convertValue.IFWideMax;
            output.IFGain = convertValue.IFGain;
            output.IFType = convertValue.IFType;
            output.LOMode = convertValue.LOMode;
            output.MechAttenuation = convertValue.MechAttenuation;
            output.PreFilterBW = convertValue.PreFilterBW;
            output.PreFilterEnable = convertValue.PreFilterEnable;
            output.PreAmpMode = convertValue.PreAmpMode;
            output.PreSelectorOffset = convertValue.PreSelectorOffset;
            output.RecycleData = convertValue.RecycleData;
            output.RFGain = convertValue.RFGain;
            output.SampleTime = convertValue.SampleTime;
            output.SignalInput = convertValue.SignalInput;
            output.TimeCorrections = convertValue.TimeCorrections;
            output.TriggerDelay = convertValue.TriggerDelay;
            output.TriggerDelayPoints = convertValue.TriggerDelayPoints;
            output.TriggerGlitchMaskHigh = convertValue.TriggerGlitchMaskHigh;
            output.TriggerGlitchMaskLow = convertValue.TriggerGlitchMaskLow;
            output.TriggerHoldoff = convertValue.TriggerHoldoff;
            output.TriggerLevel = convertValue.TriggerLevel;
            output.TriggerSlope = convertValue.TriggerSlope;
            output.TriggerSource = convertValue.TriggerSource;
            output.TriggerTimeout = convertValue.TriggerTimeout;
            output.Trigger1Output = convertValue.Trigger1Output;
            output.Trigger1OutputPolarity = convertValue.Trigger1OutputPolarity;
            output.Trigger2Output = convertValue.Trigger2Output;
            output.Trigger2OutputPolarity = convertValue.Trigger2OutputPolarity;
            output.UsePreSelector = convertValue.UsePreSelector;
            output.VideoDecimation = convertValue.VideoDecimation;
            output.VideoDecimationMode = convertValue.VideoDecimationMode;
            output.FrequencyReferenceSource = convertValue.FrequencyReferenceSource;
            output.ExternalReferenceFrequency = convertValue.ExternalReferenceFrequency;
            output.IQAccuracyMode = convertValue.IQAccuracyMode;
            // Guid, AbortRequested, Algorithm, CurrentIndex, TotalCount, RequestID and ClientName
            // are copied but not hashed, so two sets that differ only in these share a hash code.
            output.Guid = convertValue.Guid;
            output.AbortRequested = convertValue.AbortRequested;
            output.Algorithm = convertValue.Algorithm;
            output.CurrentIndex = convertValue.CurrentIndex;
            output.TotalCount = convertValue.TotalCount;
            output.RequestID = convertValue.RequestID;
            output.ClientName = convertValue.ClientName;

            // Any member not assigned above keeps whatever value the IQPairsParameters constructor
            // gave it.
            return output;
        }

    } // class RealTimeSAParameters
} // namespace PelraRel.SAPhysics.RealTimeSA
