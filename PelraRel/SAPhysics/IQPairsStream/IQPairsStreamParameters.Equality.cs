/*
 * Gives IQPairsStreamParameters value-based equality and a matching hash code, so two separately
 * built parameter sets describing the same capture setup compare equal. Equals compares the scalar
 * settings one by one with ==, and compares array members element by element after checking nulls
 * and lengths. Nested setup objects are compared through their own Equals. GetHashCode walks the
 * same members in the same order and XORs their hash codes, skipping null references, so instances
 * that Equals accepts also hash alike. The results depend only on current member values, so a
 * mutated instance can change both its equality and its hash.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Permissions;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.Physics;


namespace PelraRel.SAPhysics.IQPairsStream
{
	/// <summary>
	/// Wrapper class for the TransferParameters from I/Q Capture
    /// See 89600SmU7663_20001_if_iq.pdf
	/// </summary>
    public partial class IQPairsStreamParameters : PhysicsParameters, IIQPairsStreamParams13,
		IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
		IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
		IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
		IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
		IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
		IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
		IIQPairsStreamParams12, IIQPairsStreamParams11, IIQPairsStreamParams10, IIQPairsStreamParams9,
		IIQPairsStreamParams8, IIQPairsStreamParams7, IIQPairsStreamParams6, IIQPairsStreamParams5,
		IIQPairsStreamParams4, IIQPairsStreamParams3, IIQPairsStreamParams2, IIQPairsStreamParams,
		IIQPairsStreamParams1, System.Runtime.Serialization.ISerializable
	{

	#region override bool Equals(object obj)

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal
		/// to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current
		/// <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current 
		/// <see cref="T:System.Object"/>. 
		///   </param>
		public override bool Equals(object obj) {
			// The as-cast yields null when obj is null or of another type; the two checks below
			// return before p is dereferenced in either case, so from there on p is a non-null
			// instance of this class or a subclass.
			IQPairsStreamParameters p = obj as IQPairsStreamParameters;
			// A null argument is never equal to an existing instance, which keeps the comparison
			// from touching p.
			if (obj == null)
				return false;

			// The is test also accepts derived types, so a subclass instance is compared here on
			// the members declared for this class only.
			if (obj is IQPairsStreamParameters == false)
				return false;

			// The result is built with &= rather than early returns, so one mismatch makes the
			// final answer false while the later scalar comparisons still run; only the array null
			// and length checks below leave early.
			bool equal = true;
			// Scalar members are compared with their type's == operator, so each result follows
			// whatever equality that member type defines.
			equal &= this.ADCDirect == p.ADCDirect;
			equal &= this.ADCDither == p.ADCDither;
			equal &= this.AcquisitionPoints == p.AcquisitionPoints;
			equal &= this.AcquisitionTime == p.AcquisitionTime;
			equal &= this.AutoAttenuator == p.AutoAttenuator;
			equal &= this.CenterFrequency == p.CenterFrequency;
			equal &= this.DataFormat == p.DataFormat;
			equal &= this.DataSourceLocation == p.DataSourceLocation;
			equal &= this.DataSourceLocationType == p.DataSourceLocationType;
			equal &= this.DataSourceSimulationType == p.DataSourceSimulationType;
			equal &= this.DCCoupled == p.DCCoupled;
			equal &= this.ElecAttBypass == p.ElecAttBypass;
			equal &= this.ElecAttenuation == p.ElecAttenuation;
			equal &= this.ExternalAtten == p.ExternalAtten;
			equal &= this.FilterShape == p.FilterShape;
			equal &= this.FrameTrigOffsetOnce == p.FrameTrigOffsetOnce;
			equal &= this.FrameTriggerPeriod == p.FrameTriggerPeriod;
			equal &= this.FrameTriggerSync == p.FrameTriggerSync;
			equal &= this.IFBW == p.IFBW;
			equal &= this.IFMixACPFilter == p.IFMixACPFilter;
			equal &= this.IFWideMax == p.IFWideMax;
			equal &= this.IFGain == p.IFGain;
			equal &= this.IFType == p.IFType;
			equal &= this.LOMode == p.LOMode;
			equal &= this.MechAttenuation == p.MechAttenuation;
			equal &= this.PreFilterBW == p.PreFilterBW;
			equal &= this.PreFilterEnable == p.PreFilterEnable;
			equal &= this.PreAmpMode == p.PreAmpMode;
			equal &= this.PreSelectorOffset == p.PreSelectorOffset;
			equal &= this.RecycleData == p.RecycleData;
			equal &= this.RFGain == p.RFGain;
			equal &= this.SampleTime == p.SampleTime;
			equal &= this.SignalInput == p.SignalInput;
			equal &= this.TimeCorrections == p.TimeCorrections;
			equal &= this.TriggerDelay == p.TriggerDelay;
			equal &= this.TriggerDelayPoints == p.TriggerDelayPoints;
			equal &= this.TriggerGlitchMaskHigh == p.TriggerGlitchMaskHigh;
			equal &= this.TriggerGlitchMaskLow == p.TriggerGlitchMaskLow;
			equal &= this.TriggerHoldoff == p.TriggerHoldoff;
			equal &= this.TriggerLevel == p.TriggerLevel;
			equal &= this.TriggerSlope == p.TriggerSlope;
			equal &= this.TriggerSource == p.TriggerSource;
			equal &= this.TriggerTimeout == p.TriggerTimeout;
			equal &= this.Trigger1Output == p.Trigger1Output;
			equal &= this.Trigger1OutputPolarity == p.Trigger1OutputPolarity;
			equal &= this.Trigger2Output == p.Trigger2Output;
			equal &= this.Trigger2OutputPolarity == p.Trigger2OutputPolarity;
			equal &= this.UsePreSelector == p.UsePreSelector;
			equal &= this.VideoDecimation == p.VideoDecimation;
			equal &= this.VideoDecimationMode == p.VideoDecimationMode;
			equal &= this.FrequencyReferenceSource == p.FrequencyReferenceSource;
			equal &= this.ExternalReferenceFrequency == p.ExternalReferenceFrequency;
			equal &= this.IQAccuracyMode == p.IQAccuracyMode;
			equal &= this.StreamingPort == p.StreamingPort;
			equal &= this.UpdateRate == p.UpdateRate;
			equal &= this.OverloadStatusPollingRate == p.OverloadStatusPollingRate;
			equal &= this.StreamLength == p.StreamLength;
			equal &= this.FrameTrigSyncGlitchMaskHigh == p.FrameTrigSyncGlitchMaskHigh;
			equal &= this.FrameTrigSyncGlitchMaskLow == p.FrameTrigSyncGlitchMaskLow;
			// Array members are equal only when both are null or both are non-null; a null on one
			// side alone makes the whole objects unequal at once, before any element is read.
			if (this.HWAccListIQConfig == null && p.HWAccListIQConfig != null
				|| this.HWAccListIQConfig != null && p.HWAccListIQConfig == null) {
				// Returning here is what stops the length check below from dereferencing a null
				// p.HWAccListIQConfig.
				return false;
			}
			else if (this.HWAccListIQConfig != null
				&& this.HWAccListIQConfig.Length != p.HWAccListIQConfig.Length) {
				// A length mismatch also returns immediately; for example 3 entries against 2
				// would otherwise make the loop read p.HWAccListIQConfig[2], past the end of the
				// shorter array.
				return false;
			}
			// With both arrays non-null and of equal length, elements are compared pairwise by
			// index, so the same entries in another order are treated as different.
			if (this.HWAccListIQConfig != null) {
				for (int i = 0; i < this.HWAccListIQConfig.Length; i++) {
					// object.Equals is used for these elements so that two null entries count as
					// equal and a null against a non-null entry counts as unequal, without calling
					// a method on a null element.
					equal &= object.Equals(this.HWAccListIQConfig[i], p.HWAccListIQConfig[i]);
				}
			}
			// The gate settings are compared as plain scalars after the HWAccListIQConfig array,
			// following the same order used in GetHashCode below.
			equal &= this.GateHoldOffMode == p.GateHoldOffMode;
			equal &= this.GateHoldOff == p.GateHoldOff;
			equal &= this.GateRecoveryMode == p.GateRecoveryMode;
			equal &= this.GateRecovery == p.GateRecovery;
			equal &= this.GateDelay == p.GateDelay;
			equal &= this.GateDuration == p.GateDuration;
			equal &= this.GateLevel == p.GateLevel;
			equal &= this.GateMethod == p.GateMethod;
			equal &= this.GateSlope == p.GateSlope;
			equal &= this.GateSource == p.GateSource;
			equal &= this.GateType == p.GateType;
			equal &= this.ChannelFilterAlpha == p.ChannelFilterAlpha;
			equal &= this.ChannelFilterBandwidth == p.ChannelFilterBandwidth;
			equal &= this.ChannelFilterDelay == p.ChannelFilterDelay;
			equal &= this.ChannelFilterTapCount == p.ChannelFilterTapCount;
			equal &= this.ChannelFilterShape == p.ChannelFilterShape;
			// ChannelFilterTaps follows the same null and length rules as HWAccListIQConfig, so
			// the index loop below never reads past the end of p.ChannelFilterTaps.
			if (this.ChannelFilterTaps == null && p.ChannelFilterTaps != null
				|| this.ChannelFilterTaps != null && p.ChannelFilterTaps == null) {
				return false;
			}
			else if (this.ChannelFilterTaps != null
				&& this.ChannelFilterTaps.Length != p.ChannelFilterTaps.Length) {
				return false;
			}
			if (this.ChannelFilterTaps != null) {
				for (int i = 0; i < this.ChannelFilterTaps.Length; i++) {
					// Unlike the HWAccListIQConfig loop, taps are compared with the element type's
					// == operator, and no per-element null handling is added.
					equal &= this.ChannelFilterTaps[i] == p.ChannelFilterTaps[i];
				}
			}
			equal &= this.ForceFrameTrigSync == p.ForceFrameTrigSync;
			// ResourceHandle takes part in equality like every other scalar here, so two otherwise
			// identical setups with different handles compare unequal.
			equal &= this.ResourceHandle == p.ResourceHandle;
			equal &= this.AuxIFOutType == p.AuxIFOutType;
			equal &= this.ArbIFOutFreq == p.ArbIFOutFreq;
			equal &= this.SetupOnly == p.SetupOnly;
            equal &= this.EnableAuxTriggerDelay == p.EnableAuxTriggerDelay;
            equal &= this.ExternalReferenceLockBWType == p.ExternalReferenceLockBWType;
            equal &= this.LowBandSwitchBypass == p.LowBandSwitchBypass;
            equal &= this.MechanicalAttenuatorBypass == p.MechanicalAttenuatorBypass;
            equal &= this.CaptureID == p.CaptureID;
            // CaptureName is compared with an operator, not with a call on the instance, so it
            // needs none of the null guard that GetHashCode uses before CaptureName.GetHashCode().
            equal &= this.CaptureName == p.CaptureName;
            equal &= this.DeepCapture == p.DeepCapture;
            equal &= this.ArbitrarySampleRate == p.ArbitrarySampleRate;
            equal &= this.RelativeWBBurstTrigger == p.RelativeWBBurstTrigger;
            equal &= this.RelativeWBBurstTriggerPeakHoldTime == p.RelativeWBBurstTriggerPeakHoldTime;
            equal &= this.YtfLowNoise == p.YtfLowNoise;
            equal &= this.AccumulationMode == p.AccumulationMode;
            equal &= this.AccumulationCount == p.AccumulationCount;
            equal &= this.AccumulationPeriod == p.AccumulationPeriod;
            equal &= this.CaptureBitPacking == p.CaptureBitPacking;
            equal &= this.GateGlitchMaskHigh == p.GateGlitchMaskHigh;
            equal &= this.GateGlitchMaskLow == p.GateGlitchMaskLow;
            equal &= this.UseRFPreselector == p.UseRFPreselector;
            equal &= this.RFPresel_BandLock == p.RFPresel_BandLock;
            equal &= this.RFPresel_CalPath == p.RFPresel_CalPath;
            equal &= this.RFPresel_FilterTuningFrequency == p.RFPresel_FilterTuningFrequency;
            equal &= this.RFPresel_DDSFrequency == p.RFPresel_DDSFrequency;
            // A nested MixerSetup is compared through its own Equals, so its notion of equality
            // decides this part of the result.
            if(this.MixerSetup != null) {
				// When p.MixerSetup is null and this one is not, the outcome is whatever
				// MixerSetup's Equals returns for a null argument.
				equal &= this.MixerSetup.Equals(p.MixerSetup);
			}
			else {
				// With no local MixerSetup, the two objects match on this member only if the other
				// side also has none.
				equal &= p.MixerSetup == null;
			}
			equal &= this.UseExternalSwitchBox == p.UseExternalSwitchBox;
			equal &= this.ExternalRxInSwitch == p.ExternalRxInSwitch;
			equal &= this.ExternalRxPreampOn == p.ExternalRxPreampOn;
			// ExtAmpCorIDs uses the same null and length pre-checks as the other arrays, so
			// unequal presence or lengths end the comparison with false.
			if (this.ExtAmpCorIDs == null && p.ExtAmpCorIDs != null
				|| this.ExtAmpCorIDs != null && p.ExtAmpCorIDs == null) {
				return false;
			}
			else if (this.ExtAmpCorIDs != null
				&& this.ExtAmpCorIDs.Length != p.ExtAmpCorIDs.Length) {
				return false;
			}
			if (this.ExtAmpCorIDs != null) {
				for (int i = 0; i < this.ExtAmpCorIDs.Length; i++) {
					// Elements are compared with ==; GetHashCode below null-checks each of these
					// elements, so null entries can occur and are matched by the operator.
					equal &= this.ExtAmpCorIDs[i] == p.ExtAmpCorIDs[i];
				}
			}
			equal &= this.ExtendIfFlatness == p.ExtendIfFlatness;
			equal &= this.SyncRoute == p.SyncRoute;
			// FrequencyMaskTriggerSetup follows the MixerSetup pattern: its own Equals when
			// present, otherwise equal only if the other side is also null.
			if(this.FrequencyMaskTriggerSetup != null) {
				equal &= this.FrequencyMaskTriggerSetup.Equals(p.FrequencyMaskTriggerSetup);
			}
			else {
				equal &= p.FrequencyMaskTriggerSetup == null;
			}
            equal &= this.VarPreampGain == p.VarPreampGain;
            equal &= this.FeElectAttenuation == p.FeElectAttenuation;
            equal &= this.AutoFeGainMode == p.AutoFeGainMode;
            equal &= this.AutoFeGain == p.AutoFeGain;
            equal &= this.ExternalRxPreampLevel == p.ExternalRxPreampLevel;
            equal &= this.CustomUserPortEnabled == p.CustomUserPortEnabled;
            equal &= this.IOBCustomOutput == p.IOBCustomOutput;
            equal &= this.DiagnosticMode == p.DiagnosticMode;
            equal &= this.Transceiver1Mode == p.Transceiver1Mode;
            equal &= this.Transceiver2Mode == p.Transceiver2Mode;
            equal &= this.UserPort1Direction == p.UserPort1Direction;
            equal &= this.UserPort2Direction == p.UserPort2Direction;
            equal &= this.LISNType == p.LISNType;
            equal &= this.UserPortLine == p.UserPortLine;
            equal &= this.ProtectiveEarthMode == p.ProtectiveEarthMode;
            equal &= this.HighPassFilterMode == p.HighPassFilterMode;
            // FrontEndSetup is handled the same way as the other nested setups, delegating to its
            // Equals when this side is non-null.
            if(this.FrontEndSetup != null) {
				equal &= this.FrontEndSetup.Equals(p.FrontEndSetup);
			}
			else {
				equal &= p.FrontEndSetup == null;
			}
            equal &= this.SignalPathOptimization == p.SignalPathOptimization;
            equal &= this.Trigger3Output == p.Trigger3Output;
            equal &= this.Trigger3OutputPolarity == p.Trigger3OutputPolarity;
            equal &= this.Trigger4Output == p.Trigger4Output;
            equal &= this.Trigger4OutputPolarity == p.Trigger4OutputPolarity;
			// SyncRouteConnectedModules is checked for null and length first, then compared index
			// by index with ==, so order matters.
			if (this.SyncRouteConnectedModules == null && p.SyncRouteConnectedModules != null
				|| this.SyncRouteConnectedModules != null && p.SyncRouteConnectedModules == null) {
				return false;
			}
			else if (this.SyncRouteConnectedModules != null
				&& this.SyncRouteConnectedModules.Length != p.SyncRouteConnectedModules.Length) {
				return false;
			}
			if (this.SyncRouteConnectedModules != null) {
				for (int i = 0; i < this.SyncRouteConnectedModules.Length; i++) {
					equal &= this.SyncRouteConnectedModules[i] == p.SyncRouteConnectedModules[i];
				}
			}
			equal &= this.TriggerTimeQualificationCriterion == p.TriggerTimeQualificationCriterion;
			equal &= this.TriggerTimeQualifyDuration1 == p.TriggerTimeQualifyDuration1;
			equal &= this.TriggerTimeQualifyDuration2 == p.TriggerTimeQualifyDuration2;
			equal &= this.ChannelFilterMode == p.ChannelFilterMode;
			equal &= this.IFGainOffset == p.IFGainOffset;
			equal &= this.PxiTriggerOutputIndex == p.PxiTriggerOutputIndex;
			equal &= this.PxiTriggerOutput == p.PxiTriggerOutput;
			equal &= this.PxiTriggerOutputPolarity == p.PxiTriggerOutputPolarity;
			// The segmented-capture settings are scalar members compared in the same
			// accumulate-with-&= style.
			equal &= this.SegmentedCapture == p.SegmentedCapture;
			equal &= this.SegmentCount == p.SegmentCount;
			equal &= this.SegmentPreTrigger == p.SegmentPreTrigger;
			equal &= this.SegmentPreTriggerPoints == p.SegmentPreTriggerPoints;
			equal &= this.SegmentPostTrigger == p.SegmentPostTrigger;
			equal &= this.SegmentPostTriggerPoints == p.SegmentPostTriggerPoints;
			equal &= this.FixedSegmentLength == p.FixedSegmentLength;
			equal &= this.FastSegmentRearm == p.FastSegmentRearm;
			equal &= this.SegmentTrigger == p.SegmentTrigger;
			equal &= this.SegmentTriggerLevel == p.SegmentTriggerLevel;
			equal &= this.SegmentTriggerSlope == p.SegmentTriggerSlope;
			equal &= this.SegmentLength == p.SegmentLength;
			equal &= this.SegmentLengthPoints == p.SegmentLengthPoints;
			equal &= this.ImageProtect == p.ImageProtect;
			equal &= this.SecondInputAttenuation == p.SecondInputAttenuation;
			equal &= this.SyncRouteGroup == p.SyncRouteGroup;
			equal &= this.LoDithering == p.LoDithering;
			equal &= this.ImageShiftType == p.ImageShiftType;
			equal &= this.ImageShiftCustom == p.ImageShiftCustom;
			equal &= this.SegmentTimeout == p.SegmentTimeout;
			equal &= this.SoftwareFilterSelect == p.SoftwareFilterSelect;
			equal &= this.TRPortPathSelect == p.TRPortPathSelect;
			equal &= this.DodgeSpurs == p.DodgeSpurs;
			equal &= this.SegmentTriggerHysteresis == p.SegmentTriggerHysteresis;
			equal &= this.RFPresel_Filter_Selection == p.RFPresel_Filter_Selection;
			// AcquisitionPoints64 is compared in addition to AcquisitionPoints, so both members
			// have to match.
			equal &= this.AcquisitionPoints64 == p.AcquisitionPoints64;
			equal &= this.UsePortInSharedMemoryMap == p.UsePortInSharedMemoryMap;
			// ExternalCombCalibrationCorrections is the last array compared; the same null and
			// length rules give an early false on any mismatch.
			if (this.ExternalCombCalibrationCorrections == null && p.ExternalCombCalibrationCorrections != null
				|| this.ExternalCombCalibrationCorrections != null && p.ExternalCombCalibrationCorrections == null) {
				return false;
			}
			else if (this.ExternalCombCalibrationCorrections != null
				&& this.ExternalCombCalibrationCorrections.Length != p.ExternalCombCalibrationCorrections.Length) {
				return false;
			}
			if (this.ExternalCombCalibrationCorrections != null) {
				for (int i = 0; i < this.ExternalCombCalibrationCorrections.Length; i++) {
					// Entries are compared with ==, position by position, over the full length
					// already checked to match.
					equal &= this.ExternalCombCalibrationCorrections[i] == p.ExternalCombCalibrationCorrections[i];
				}
			}
			// True only if none of the accumulated comparisons above failed; the early returns
			// cover only array and null mismatches.
			return equal;
        }

        #endregion override bool Equals(object obj)

        #region override int GetHashCode()

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode() {
            // The hash starts at 0 and each member's hash is XORed in; XOR can't overflow, so no
            // checked-arithmetic concern arises, and 0 is also what a skipped null member
            // contributes.
            int hash = 0;
            // For example, if two members hashed to 3 and 5 and nothing else contributed, the
            // result would be 0 ^ 3 ^ 5 = 6; the same value comes out in either order, which is
            // acceptable because only equal objects must share a hash.
            hash ^= this.ADCDirect.GetHashCode();
            hash ^= this.ADCDither.GetHashCode();
            hash ^= this.AcquisitionPoints.GetHashCode();
            hash ^= this.AcquisitionTime.GetHashCode();
            hash ^= this.AutoAttenuator.GetHashCode();
            hash ^= this.CenterFrequency.GetHashCode();
            hash ^= this.DataFormat.GetHashCode();
            // A null DataSourceLocation adds nothing instead of throwing, matching Equals, where
            // two nulls compare equal with ==.
            if (this.DataSourceLocation != null)
            {
                hash ^= this.DataSourceLocation.GetHashCode();
            }
            hash ^= this.DataSourceLocationType.GetHashCode();
            hash ^= this.DataSourceSimulationType.GetHashCode();
            hash ^= this.DCCoupled.GetHashCode();
            hash ^= this.ElecAttBypass.GetHashCode();
            hash ^= this.ElecAttenuation.GetHashCode();
            hash ^= this.ExternalAtten.GetHashCode();
            hash ^= this.FilterShape.GetHashCode();
            hash ^= this.FrameTrigOffsetOnce.GetHashCode();
            hash ^= this.FrameTriggerPeriod.GetHashCode();
            hash ^= this.FrameTriggerSync.GetHashCode();
            hash ^= this.IFBW.GetHashCode();
            hash ^= this.IFMixACPFilter.GetHashCode();
            hash ^= this.IFWideMax.GetHashCode();
            hash ^= this.IFGain.GetHashCode();
            hash ^= this.IFType.GetHashCode();
            hash ^= this.LOMode.GetHashCode();
            hash ^= this.MechAttenuation.GetHashCode();
            hash ^= this.PreFilterBW.GetHashCode();
            hash ^= this.PreFilterEnable.GetHashCode();
            hash ^= this.PreAmpMode.GetHashCode();
            hash ^= this.PreSelectorOffset.GetHashCode();
            hash ^= this.RecycleData.GetHashCode();
            hash ^= this.RFGain.GetHashCode();
            hash ^= this.SampleTime.GetHashCode();
            hash ^= this.SignalInput.GetHashCode();
            hash ^= this.TimeCorrections.GetHashCode();
            hash ^= this.TriggerDelay.GetHashCode();
            hash ^= this.TriggerDelayPoints.GetHashCode();
            hash ^= this.TriggerGlitchMaskHigh.GetHashCode();
            hash ^= this.TriggerGlitchMaskLow.GetHashCode();
            hash ^= this.TriggerHoldoff.GetHashCode();
            hash ^= this.TriggerLevel.GetHashCode();
            hash ^= this.TriggerSlope.GetHashCode();
            hash ^= this.TriggerSource.GetHashCode();
            hash ^= this.TriggerTimeout.GetHashCode();
            hash ^= this.Trigger1Output.GetHashCode();
            hash ^= this.Trigger1OutputPolarity.GetHashCode();
            hash ^= this.Trigger2Output.GetHashCode();
            hash ^= this.Trigger2OutputPolarity.GetHashCode();
            hash ^= this.UsePreSelector.GetHashCode();
            hash ^= this.VideoDecimation.GetHashCode();
            hash ^= this.VideoDecimationMode.GetHashCode();
            hash ^= this.FrequencyReferenceSource.GetHashCode();
            hash ^= this.ExternalReferenceFrequency.GetHashCode();
            hash ^= this.IQAccuracyMode.GetHashCode();
            hash ^= this.StreamingPort.GetHashCode();
            hash ^= this.UpdateRate.GetHashCode();
            hash ^= this.OverloadStatusPollingRate.GetHashCode();
            hash ^= this.StreamLength.GetHashCode();
            hash ^= this.FrameTrigSyncGlitchMaskHigh.GetHashCode();
            hash ^= this.FrameTrigSyncGlitchMaskLow.GetHashCode();
            // Array elements are folded in one by one, so arrays that Equals accepts (same length,
            // pairwise equal entries) produce the same contribution; a null array adds nothing.
            if (this.HWAccListIQConfig != null) {
                for (int i = 0; i < this.HWAccListIQConfig.Length; i++) {
                    // Null elements count as 0, consistent with object.Equals treating two null
                    // entries as equal.
                    hash ^= (this.HWAccListIQConfig[i] == null ? 0 : this.HWAccListIQConfig[i].GetHashCode());
                }
            }
            // The gate members follow in the same order as in Equals, which makes it easy to check
            // that each compared member is also hashed.
            hash ^= this.GateHoldOffMode.GetHashCode();
            hash ^= this.GateHoldOff.GetHashCode();
            hash ^= this.GateRecoveryMode.GetHashCode();
            hash ^= this.GateRecovery.GetHashCode();
            hash ^= this.GateDelay.GetHashCode();
            hash ^= this.GateDuration.GetHashCode();
            hash ^= this.GateLevel.GetHashCode();
            hash ^= this.GateMethod.GetHashCode();
            hash ^= this.GateSlope.GetHashCode();
            hash ^= this.GateSource.GetHashCode();
            hash ^= this.GateType.GetHashCode();
            hash ^= this.ChannelFilterAlpha.GetHashCode();
            hash ^= this.ChannelFilterBandwidth.GetHashCode();
            hash ^= this.ChannelFilterDelay.GetHashCode();
            hash ^= this.ChannelFilterTapCount.GetHashCode();
            hash ^= this.ChannelFilterShape.GetHashCode();
            // Taps are hashed element by element like HWAccListIQConfig, but without a per-element
            // null check.
            if (this.ChannelFilterTaps != null) {
                for (int i = 0; i < this.ChannelFilterTaps.Length; i++) {
                    hash ^= this.ChannelFilterTaps[i].GetHashCode();
                }
            }
            hash ^= this.ForceFrameTrigSync.GetHashCode();
            // ResourceHandle is hashed because Equals compares it; leaving it out would still be
            // legal but would make equal hashes more frequent.
            hash ^= this.ResourceHandle.GetHashCode();
            hash ^= this.AuxIFOutType.GetHashCode();
            hash ^= this.ArbIFOutFreq.GetHashCode();
            hash ^= this.SetupOnly.GetHashCode();
            hash ^= this.EnableAuxTriggerDelay.GetHashCode();
            hash ^= this.ExternalReferenceLockBWType.GetHashCode();
            hash ^= this.LowBandSwitchBypass.GetHashCode();
            hash ^= this.MechanicalAttenuatorBypass.GetHashCode();
            // CaptureID is called directly, while CaptureName on the next lines is guarded against
            // null before its GetHashCode call.
            hash ^= this.CaptureID.GetHashCode();
            // Skipping a null CaptureName keeps GetHashCode from throwing and leaves the hash
            // unchanged, as for every other guarded reference here.
            if(this.CaptureName != null) {
            hash ^= this.CaptureName.GetHashCode();
            }
            hash ^= this.DeepCapture.GetHashCode();
            hash ^= this.ArbitrarySampleRate.GetHashCode();
            hash ^= this.RelativeWBBurstTrigger.GetHashCode();
            hash ^= this.RelativeWBBurstTriggerPeakHoldTime.GetHashCode();
            hash ^= this.YtfLowNoise.GetHashCode();
            hash ^= this.AccumulationMode.GetHashCode();
            hash ^= this.AccumulationCount.GetHashCode();
            hash ^= this.AccumulationPeriod.GetHashCode();
            hash ^= this.CaptureBitPacking.GetHashCode();
            hash ^= this.GateGlitchMaskHigh.GetHashCode();
            hash ^= this.GateGlitchMaskLow.GetHashCode();
            hash ^= this.UseRFPreselector.GetHashCode();
            hash ^= this.RFPresel_BandLock.GetHashCode();
            hash ^= this.RFPresel_CalPath.GetHashCode();
            hash ^= this.RFPresel_FilterTuningFrequency.GetHashCode();
            hash ^= this.RFPresel_DDSFrequency.GetHashCode();
            // MixerSetup's own GetHashCode has to agree with its Equals, which the Equals method
            // above relies on, or equal parameter sets could hash differently.
            if(this.MixerSetup != null) hash ^= this.MixerSetup.GetHashCode();
            hash ^= this.UseExternalSwitchBox.GetHashCode();
            hash ^= this.ExternalRxInSwitch.GetHashCode();
            hash ^= this.ExternalRxPreampOn.GetHashCode();
			// ExtAmpCorIDs entries may be null, so each is mapped to 0 in that case before XORing.
			if (this.ExtAmpCorIDs != null) {
				for (int i = 0; i < this.ExtAmpCorIDs.Length; i++) {
					hash ^= (this.ExtAmpCorIDs[i] == null ? 0 : this.ExtAmpCorIDs[i].GetHashCode());
				}
			}
			hash ^= this.ExtendIfFlatness.GetHashCode();
			hash ^= this.SyncRoute.GetHashCode();
			// Nested setups contribute their own hash only when present, mirroring the null
			// branches in Equals.
			if(this.FrequencyMaskTriggerSetup != null) hash ^= this.FrequencyMaskTriggerSetup.GetHashCode();
            hash ^= this.VarPreampGain.GetHashCode();
            hash ^= this.FeElectAttenuation.GetHashCode();
            hash ^= this.AutoFeGainMode.GetHashCode();
            hash ^= this.AutoFeGain.GetHashCode();
            hash ^= this.ExternalRxPreampLevel.GetHashCode();
            hash ^= this.CustomUserPortEnabled.GetHashCode();
            hash ^= this.IOBCustomOutput.GetHashCode();
            hash ^= this.DiagnosticMode.GetHashCode();
            hash ^= this.Transceiver1Mode.GetHashCode();
            hash ^= this.Transceiver2Mode.GetHashCode();
            hash ^= this.UserPort1Direction.GetHashCode();
            hash ^= this.UserPort2Direction.GetHashCode();
            hash ^= this.LISNType.GetHashCode();
            hash ^= this.UserPortLine.GetHashCode();
            hash ^= this.ProtectiveEarthMode.GetHashCode();
            hash ^= this.HighPassFilterMode.GetHashCode();
            // FrontEndSetup is skipped when null, like MixerSetup and FrequencyMaskTriggerSetup.
            if(this.FrontEndSetup != null) hash ^= this.FrontEndSetup.GetHashCode();
            hash ^= this.SignalPathOptimization.GetHashCode();
            hash ^= this.Trigger3Output.GetHashCode();
            hash ^= this.Trigger3OutputPolarity.GetHashCode();
            hash ^= this.Trigger4Output.GetHashCode();
            hash ^= this.Trigger4OutputPolarity.GetHashCode();
			// Module entries are XORed in directly, matching the == element comparison in Equals.
			if(this.SyncRouteConnectedModules != null) {
				for (int i = 0; i < this.SyncRouteConnectedModules.Length; i++) {
					hash ^= this.SyncRouteConnectedModules[i].GetHashCode();
				}
			}
			// The remaining scalar members are mixed in the same order as they appear in Equals.
			hash ^= this.TriggerTimeQualificationCriterion.GetHashCode();
			hash ^= this.TriggerTimeQualifyDuration1.GetHashCode();
			hash ^= this.TriggerTimeQualifyDuration2.GetHashCode();
			hash ^= this.ChannelFilterMode.GetHashCode();
			hash ^= this.IFGainOffset.GetHashCode();
			hash ^= this.PxiTriggerOutputIndex.GetHashCode();
			hash ^= this.PxiTriggerOutput.GetHashCode();
			hash ^= this.PxiTriggerOutputPolarity.GetHashCode();
			hash ^= this.SegmentedCapture.GetHashCode();
			hash ^= this.SegmentCount.GetHashCode();
			hash ^= this.SegmentPreTrigger.GetHashCode();
			hash ^= this.SegmentPreTriggerPoints.GetHashCode();
			hash ^= this.SegmentPostTrigger.GetHashCode();
			hash ^= this.SegmentPostTriggerPoints.GetHashCode();
			hash ^= this.FixedSegmentLength.GetHashCode();
			hash ^= this.FastSegmentRearm.GetHashCode();
			hash ^= this.SegmentTrigger.GetHashCode();
			hash ^= this.SegmentTriggerLevel.GetHashCode();
			hash ^= this.SegmentTriggerSlope.GetHashCode();
			hash ^= this.SegmentLength.GetHashCode();
			hash ^= this.SegmentLengthPoints.GetHashCode();
			hash ^= this.ImageProtect.GetHashCode();
			hash ^= this.SecondInputAttenuation.GetHashCode();
			hash ^= this.SyncRouteGroup.GetHashCode();
			hash ^= this.LoDithering.GetHashCode();
			hash ^= this.ImageShiftType.GetHashCode();
			hash ^= this.ImageShiftCustom.GetHashCode();
			hash ^= this.SegmentTimeout.GetHashCode();
			hash ^= this.SoftwareFilterSelect.GetHashCode();
			hash ^= this.TRPortPathSelect.GetHashCode();
			hash ^= this.DodgeSpurs.GetHashCode();
			hash ^= this.SegmentTriggerHysteresis.GetHashCode();
			hash ^= this.RFPresel_Filter_Selection.GetHashCode();
			// Both AcquisitionPoints and AcquisitionPoints64 are hashed, matching Equals, which
			// compares both.
			hash ^= this.AcquisitionPoints64.GetHashCode();
			hash ^= this.UsePortInSharedMemoryMap.GetHashCode();
			// The last array is folded in like the others, one XOR per element and nothing for a
			// null array.
			if (this.ExternalCombCalibrationCorrections != null) {
				for (int i = 0; i < this.ExternalCombCalibrationCorrections.Length; i++) {
					hash ^= this.ExternalCombCalibrationCorrections[i].GetHashCode();
				}
			}
			// Hash-based collections group candidates by this value and then call Equals to
			// decide, so it has to stay in step with the member list compared above.
			return hash;
        }

        #endregion override int GetHashCode()
	}
}
