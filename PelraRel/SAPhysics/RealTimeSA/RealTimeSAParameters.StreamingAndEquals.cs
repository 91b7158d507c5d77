/*
 * Adds the streaming-marker properties and the auxiliary real-time setup to RealTimeSAParameters,
 * exposes two read-only interface views, and defines the class's value equality. The == and !=
 * operators go through a static Equals that settles null cases and then hands off to the instance
 * Equals override. That override checks the settings one at a time, folding each result into one
 * flag. Scalars are compared with ==. Arrays are checked for null, then length, then element by
 * element. Nested setup objects are compared through their own Equals. Any setting not listed in
 * the override does not affect equality, so two instances that differ only in an unlisted setting
 * compare equal.
 */
using System;
using PelraRel.Physics;
using System.ComponentModel;
using System.Runtime.Serialization;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.RealTimeSA
{
	/// <summary>
	/// Class to help contain all parameters to be included with a getRtsaWithHistogram request
	/// </summary>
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
		/// The Category attribute groups the six streaming properties under "Streaming" when a
		/// PropertyGrid shows them. Each property reads and writes its backing field directly, with
		/// no validation or change notification. Marks 1 and 2 are independent, and each has its
		/// own source, level and slope.
		/// </summary>
		[Category("Streaming")]
		public virtual TriggerSource StreamingMark1
		{
			get { return m_StreamingMark1; }
			set { m_StreamingMark1 = value ;}
		}
		/// <summary>
		/// Second mark source, independent of StreamingMark1; Equals compares both.
		/// </summary>
		[Category("Streaming")]
		public virtual TriggerSource StreamingMark2
		{
			get { return m_StreamingMark2; }
			set { m_StreamingMark2 = value ;}
		}
		/// <summary>
		/// Stored as given, with no range check. Equals compares it with exact ==, with no
		/// tolerance, so 0.1 + 0.2, which evaluates to 0.30000000000000004, does not match a level
		/// of 0.3.
		/// </summary>
		[Category("Streaming")]
		public virtual double StreamingMarkLevel1
		{
			get { return m_StreamingMarkLevel1; }
			set { m_StreamingMarkLevel1 = value ;}
		}
		/// <summary>
		/// Level for the second mark; it is compared exactly in Equals, like StreamingMarkLevel1.
		/// </summary>
		[Category("Streaming")]
		public virtual double StreamingMarkLevel2
		{
			get { return m_StreamingMarkLevel2; }
			set { m_StreamingMarkLevel2 = value ;}
		}
		/// <summary>
		/// Slope that goes with StreamingMark1 and StreamingMarkLevel1; Equals compares the enum
		/// values directly.
		/// </summary>
		[Category("Streaming")]
		public virtual TriggerSlope StreamingMarkSlope1
		{
                    get { return m_StreamingMarkSlope1; }
                    set { m_StreamingMarkSlope1 = value ;}
		}
		/// <summary>
		/// Slope that goes with the second mark; it is compared in Equals like StreamingMarkSlope1.
		/// </summary>
		[Category("Streaming")]
		public virtual TriggerSlope StreamingMarkSlope2
		{
                    get { return m_StreamingMarkSlope2; }
                    set { m_StreamingMarkSlope2 = value ;}
		}

		/// <summary>
		/// The setter accepts null. Equals treats null on both sides as equal, and otherwise uses
		/// this object's own Equals. The editor attribute names AuxiliaryRealTimeSASetupEditor for
		/// editing this value.
		/// </summary>
		[Category("RTSA")]
		[PhysicsTestEditorAttribute("AuxiliaryRealTimeSASetupEditor", false)] 
		public virtual AuxiliaryRealTimeSASetup AuxiliaryRealTimeSA
		{
			get { return m_AuxiliaryRealTimeSA; }
			set { m_AuxiliaryRealTimeSA = value ;}
		}

		/// <summary>
		/// Read-only view that returns the m_RealTimeSAParams9 field as stored. It has no setter,
		/// and Equals does not compare it.
		/// </summary>
		public IRealTimeSAParams9 RealTimeSAParams9
		{
			get { return m_RealTimeSAParams9; }
		}
		/// <summary>
		/// Read-only view that returns the m_RealTimeSAParams13 field. Like RealTimeSAParams9,
		/// Equals leaves it out.
		/// </summary>
		public IRealTimeSAParams13 RealTimeSAParams13
		{
			get { return m_RealTimeSAParams13; }
		}

		/// <summary>
		/// Inside this class, the unqualified Equals with two arguments binds to the static method
		/// below, which hides object.Equals. For example, null == null gives true, and p == null
		/// returns false through the instance override.
		/// </summary>
		public static bool operator==(RealTimeSAParameters obj1, RealTimeSAParameters obj2)
		{
			return Equals(obj1, obj2);
		}

		/// <summary>
		/// Defined as the exact negation of ==, so the two operators always agree.
		/// </summary>
		public static bool operator!=(RealTimeSAParameters obj1, RealTimeSAParameters obj2)
		{
			return !(obj1 == obj2);
		}
		/// <summary>
		/// First case: if o is null, the result is true only when o2 is also null. Second case: if
		/// both are RealTimeSAParameters, the instance override compares them field by field. In
		/// every other case, o.Equals(o2) is called; for a RealTimeSAParameters paired with null or
		/// another type, that call still reaches the override and returns false.
		/// </summary>
		public static new bool Equals(object o, object o2)
		{
			if (o == null)
				return (o2 == null);
			else if(o is RealTimeSAParameters && o2 is RealTimeSAParameters)
				return ((RealTimeSAParameters)o).Equals((RealTimeSAParameters)o2);
			else
				return o.Equals(o2);
		}
		/// <summary>
		/// Returns true only when every compared setting matches. A null-versus-non-null array or
		/// an array length mismatch returns false at once.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The as cast gives null for an argument of another type. Both guards below return
			// before likeObj is used, so it is never dereferenced while null.
			RealTimeSAParameters likeObj = obj as RealTimeSAParameters;
			// Because obj is typed as object, this is a reference comparison. It does not route
			// back into this class's == operator.
			if(obj == null)
				return false;
			// A subclass instance passes this check and is compared only on the settings listed
			// here.
			if(!(obj is RealTimeSAParameters))
				return false;
			// The bool &= operator does not short-circuit. After a mismatch, the remaining getters
			// and comparisons still run, and the flag simply stays false. The array checks are the
			// only places that leave early.
			bool equals = true;
            equals &= ADCDirect == likeObj.ADCDirect;
            equals &= ADCDither == likeObj.ADCDither;
            equals &= AcquisitionPoints == likeObj.AcquisitionPoints;
            equals &= AcquisitionTime == likeObj.AcquisitionTime;
            equals &= AutoAttenuator == likeObj.AutoAttenuator;
            equals &= CenterFrequency == likeObj.CenterFrequency;
            equals &= DataFormat == likeObj.DataFormat;
            equals &= DataSourceLocation == likeObj.DataSourceLocation;
            equals &= DataSourceLocationType == likeObj.DataSourceLocationType;
            equals &= DataSourceSimulationType == likeObj.DataSourceSimulationType;
            equals &= DCCoupled == likeObj.DCCoupled;
            equals &= ElecAttBypass == likeObj.ElecAttBypass;
            equals &= ElecAttenuation == likeObj.ElecAttenuation;
            equals &= ExternalAtten == likeObj.ExternalAtten;
            equals &= FilterShape == likeObj.FilterShape;
            equals &= FrameTrigOffsetOnce == likeObj.FrameTrigOffsetOnce;
            equals &= FrameTriggerPeriod == likeObj.FrameTriggerPeriod;
            equals &= FrameTriggerSync == likeObj.FrameTriggerSync;
            equals &= IFBW == likeObj.IFBW;
            equals &= IFMixACPFilter == likeObj.IFMixACPFilter;
            equals &= IFWideMax == likeObj.IFWideMax;
            equals &= IFGain == likeObj.IFGain;
            equals &= IFType == likeObj.IFType;
            equals &= LOMode == likeObj.LOMode;
            equals &= MechAttenuation == likeObj.MechAttenuation;
            equals &= PreFilterBW == likeObj.PreFilterBW;
            equals &= PreFilterEnable == likeObj.PreFilterEnable;
            equals &= PreAmpMode == likeObj.PreAmpMode;
            equals &= PreSelectorOffset == likeObj.PreSelectorOffset;
            equals &= RecycleData == likeObj.RecycleData;
            equals &= RFGain == likeObj.RFGain;
            equals &= SampleTime == likeObj.SampleTime;
            equals &= SignalInput == likeObj.SignalInput;
            equals &= TimeCorrections == likeObj.TimeCorrections;
            equals &= TriggerDelay == likeObj.TriggerDelay;
            equals &= TriggerDelayPoints == likeObj.TriggerDelayPoints;
            equals &= TriggerGlitchMaskHigh == likeObj.TriggerGlitchMaskHigh;
            equals &= TriggerGlitchMaskLow == likeObj.TriggerGlitchMaskLow;
            equals &= TriggerHoldoff == likeObj.TriggerHoldoff;
            equals &= TriggerLevel == likeObj.TriggerLevel;
            equals &= TriggerSlope == likeObj.TriggerSlope;
            equals &= TriggerSource == likeObj.TriggerSource;
            equals &= TriggerTimeout == likeObj.TriggerTimeout;
            equals &= Trigger1Output == likeObj.Trigger1Output;
            equals &= Trigger1OutputPolarity == likeObj.Trigger1OutputPolarity;
            equals &= Trigger2Output == likeObj.Trigger2Output;
            equals &= Trigger2OutputPolarity == likeObj.Trigger2OutputPolarity;
            equals &= UsePreSelector == likeObj.UsePreSelector;
            equals &= VideoDecimation == likeObj.VideoDecimation;
            equals &= VideoDecimationMode == likeObj.VideoDecimationMode;
            equals &= FrequencyReferenceSource == likeObj.FrequencyReferenceSource;
            equals &= ExternalReferenceFrequency == likeObj.ExternalReferenceFrequency;
            equals &= IQAccuracyMode == likeObj.IQAccuracyMode;
            equals &= ActiveResults == likeObj.ActiveResults;
            equals &= HistogramFrequencyBins == likeObj.HistogramFrequencyBins;
            equals &= HistogramMagnitudeBins == likeObj.HistogramMagnitudeBins;
            equals &= HistogramCount == likeObj.HistogramCount;
            equals &= PersistenceDecayConstant == likeObj.PersistenceDecayConstant;
            // Array pattern, repeated for each array setting: null against non-null returns false,
            // and so does a length mismatch. Two nulls add nothing to the flag. Equal lengths are
            // compared element by element with ==. For example, {1, 2} against {1, 3} sets equals
            // to false, but checking carries on to the next setting.
            if((ResultsUpdateRate == null && likeObj.ResultsUpdateRate != null) || (ResultsUpdateRate != null && likeObj.ResultsUpdateRate == null))
                return false;
            else if(ResultsUpdateRate != null && !(ResultsUpdateRate.Length == likeObj.ResultsUpdateRate.Length))
                return false;
            else
            {
                // Once the null and length guards pass, both arrays have the same length, so
                // indexing likeObj's array by i stays in range.
                if(ResultsUpdateRate != null)
                    for(int i=0; i < ResultsUpdateRate.Length; i++)
                        equals &= ResultsUpdateRate[i] == likeObj.ResultsUpdateRate[i];
            }
            equals &= AmplitudeScale == likeObj.AmplitudeScale;
            equals &= AmplitudeOffset == likeObj.AmplitudeOffset;
            equals &= FFTWindow == likeObj.FFTWindow;
            equals &= FFTWindowLength == likeObj.FFTWindowLength;
            equals &= FFTOverlapEnabled == likeObj.FFTOverlapEnabled;
            equals &= FFTOverlapPoints == likeObj.FFTOverlapPoints;
            equals &= FrameTrigSyncGlitchMaskHigh == likeObj.FrameTrigSyncGlitchMaskHigh;
            equals &= FrameTrigSyncGlitchMaskLow == likeObj.FrameTrigSyncGlitchMaskLow;
            // Same null and length guards as ResultsUpdateRate. The elements here go through
            // System.Object's static Equals, written as object.Equals so it is not the static
            // method above. That call accepts null elements and uses each element's virtual
            // Equals, whereas the other arrays use ==.
            if((HWAccListIQConfig == null && likeObj.HWAccListIQConfig != null) || (HWAccListIQConfig != null && likeObj.HWAccListIQConfig == null))
                return false;
            else if(HWAccListIQConfig != null && !(HWAccListIQConfig.Length == likeObj.HWAccListIQConfig.Length))
                return false;
            else
            {
                if(HWAccListIQConfig != null)
                    for(int i=0; i < HWAccListIQConfig.Length; i++)
                        equals &= object.Equals(HWAccListIQConfig[i], likeObj.HWAccListIQConfig[i]);
            }
            equals &= GateHoldOffMode == likeObj.GateHoldOffMode;
            equals &= GateHoldOff == likeObj.GateHoldOff;
            equals &= GateRecoveryMode == likeObj.GateRecoveryMode;
            equals &= GateRecovery == likeObj.GateRecovery;
            equals &= GateDelay == likeObj.GateDelay;
            equals &= GateDuration == likeObj.GateDuration;
            equals &= GateLevel == likeObj.GateLevel;
            equals &= GateMethod == likeObj.GateMethod;
            equals &= GateSlope == likeObj.GateSlope;
            equals &= GateSource == likeObj.GateSource;
            equals &= GateType == likeObj.GateType;
            equals &= ChannelFilterAlpha == likeObj.ChannelFilterAlpha;
            equals &= ChannelFilterBandwidth == likeObj.ChannelFilterBandwidth;
            equals &= ChannelFilterDelay == likeObj.ChannelFilterDelay;
            equals &= ChannelFilterTapCount == likeObj.ChannelFilterTapCount;
            equals &= ChannelFilterShape ==likeObj.ChannelFilterShape;
            // Taps go through the same null and length guards, then an exact == per element. A
            // filter with the same tap count but one differing coefficient is unequal.
            if((ChannelFilterTaps == null && likeObj.ChannelFilterTaps != null) || (ChannelFilterTaps != null && likeObj.ChannelFilterTaps == null))
                return false;
            else if(ChannelFilterTaps != null && !(ChannelFilterTaps.Length == likeObj.ChannelFilterTaps.Length))
                return false;
            else
            {
                if(ChannelFilterTaps != null)
                    for(int i=0; i < ChannelFilterTaps.Length; i++)
                        equals &= ChannelFilterTaps[i] == likeObj.ChannelFilterTaps[i];
            }
            equals &= ForceFrameTrigSync == likeObj.ForceFrameTrigSync;
            equals &= ResourceHandle == likeObj.ResourceHandle;
            equals &= AuxIFOutType == likeObj.AuxIFOutType;
            equals &= ArbIFOutFreq == likeObj.ArbIFOutFreq;
            equals &= SetupOnly == likeObj.SetupOnly;
            equals &= EnableAuxTriggerDelay == likeObj.EnableAuxTriggerDelay;
            equals &= ExternalReferenceLockBWType == likeObj.ExternalReferenceLockBWType;
            equals &= LowBandSwitchBypass == likeObj.LowBandSwitchBypass;
            equals &= MechanicalAttenuatorBypass == likeObj.MechanicalAttenuatorBypass;
            equals &= CaptureID == likeObj.CaptureID;
            equals &= CaptureName == likeObj.CaptureName;
            equals &= DeepCapture == likeObj.DeepCapture;
            equals &= ArbitrarySampleRate == likeObj.ArbitrarySampleRate;
            equals &= RelativeWBBurstTrigger == likeObj.RelativeWBBurstTrigger;
            equals &= RelativeWBBurstTriggerPeakHoldTime == likeObj.RelativeWBBurstTriggerPeakHoldTime;
            equals &= YtfLowNoise == likeObj.YtfLowNoise;
            equals &= AccumulationMode == likeObj.AccumulationMode;
            equals &= AccumulationCount == likeObj.AccumulationCount;
            equals &= AccumulationPeriod == likeObj.AccumulationPeriod;
            equals &= CaptureBitPacking == likeObj.CaptureBitPacking;
            equals &= GateGlitchMaskHigh == likeObj.GateGlitchMaskHigh;
            equals &= GateGlitchMaskLow == likeObj.GateGlitchMaskLow;
            equals &= UseRFPreselector == likeObj.UseRFPreselector;
            equals &= RFPresel_BandLock == likeObj.RFPresel_BandLock;
            equals &= RFPresel_CalPath == likeObj.RFPresel_CalPath;
            equals &= RFPresel_FilterTuningFrequency == likeObj.RFPresel_FilterTuningFrequency;
            equals &= RFPresel_DDSFrequency == likeObj.RFPresel_DDSFrequency;
            // Nested setup pattern: when this side is non-null, its Equals receives the other's
            // value, which may be null. When this side is null, the other side must be null too.
            if(MixerSetup != null)
                equals &= MixerSetup.Equals(likeObj.MixerSetup);
            else
                equals &= likeObj.MixerSetup == null;
            equals &= UseExternalSwitchBox == likeObj.UseExternalSwitchBox;
            equals &= ExternalRxInSwitch == likeObj.ExternalRxInSwitch;
            equals &= ExternalRxPreampOn == likeObj.ExternalRxPreampOn;
            // Correction IDs follow the array pattern. Order matters because elements are matched
            // by index, so {a, b} and {b, a} are unequal.
            if((ExtAmpCorIDs == null && likeObj.ExtAmpCorIDs != null) || (ExtAmpCorIDs != null && likeObj.ExtAmpCorIDs == null))
                return false;
            else if(ExtAmpCorIDs != null && !(ExtAmpCorIDs.Length == likeObj.ExtAmpCorIDs.Length))
                return false;
            else
            {
                if(ExtAmpCorIDs != null)
                    for(int i=0; i < ExtAmpCorIDs.Length; i++)
                        equals &= ExtAmpCorIDs[i] == likeObj.ExtAmpCorIDs[i];
            }
            equals &= ExtendIfFlatness == likeObj.ExtendIfFlatness;
            equals &= SyncRoute == likeObj.SyncRoute;
            // Compared through its own Equals, using the same null handling as MixerSetup.
            if(FrequencyMaskTriggerSetup != null )
                equals &= FrequencyMaskTriggerSetup.Equals(likeObj.FrequencyMaskTriggerSetup);
            else
                equals &= likeObj.FrequencyMaskTriggerSetup == null;
            equals &= VarPreampGain == likeObj.VarPreampGain;
            equals &= FeElectAttenuation == likeObj.FeElectAttenuation;
            equals &= AutoFeGainMode == likeObj.AutoFeGainMode;
            equals &= AutoFeGain == likeObj.AutoFeGain;
            equals &= ExternalRxPreampLevel == likeObj.ExternalRxPreampLevel;
            equals &= CustomUserPortEnabled == likeObj.CustomUserPortEnabled;
            equals &= IOBCustomOutput == likeObj.IOBCustomOutput;
            equals &= DiagnosticMode == likeObj.DiagnosticMode;
            equals &= Transceiver1Mode == likeObj.Transceiver1Mode;
			equals &= Transceiver2Mode == likeObj.Transceiver2Mode;
            equals &= UserPort1Direction == likeObj.UserPort1Direction;
            equals &= UserPort2Direction == likeObj.UserPort2Direction;
            equals &= LISNType == likeObj.LISNType;
            equals &= UserPortLine == likeObj.UserPortLine;
            equals &= ProtectiveEarthMode == likeObj.ProtectiveEarthMode;
            equals &= HighPassFilterMode == likeObj.HighPassFilterMode;
            // The front-end setup uses the same nested pattern. Whether a null argument returns
            // false depends on that type's Equals.
            if(FrontEndSetup != null)
               equals &= FrontEndSetup.Equals(likeObj.FrontEndSetup);
            else
                equals &= likeObj.FrontEndSetup == null;
            equals &= SignalPathOptimization == likeObj.SignalPathOptimization;
            equals &= Trigger3Output == likeObj.Trigger3Output;
            equals &= Trigger3OutputPolarity == likeObj.Trigger3OutputPolarity;
            equals &= Trigger4Output == likeObj.Trigger4Output;
            equals &= Trigger4OutputPolarity == likeObj.Trigger4OutputPolarity;
            // Connected modules follow the array pattern and are matched by position, so the same
            // set of modules in a different order is unequal.
            if((SyncRouteConnectedModules == null && likeObj.SyncRouteConnectedModules !=null) || (SyncRouteConnectedModules != null && likeObj.SyncRouteConnectedModules == null))
                return false;
            else if(SyncRouteConnectedModules != null && !(SyncRouteConnectedModules.Length == likeObj.SyncRouteConnectedModules.Length))
                return false;
            else
            {
                if(SyncRouteConnectedModules != null)
                    for(int i=0; i < SyncRouteConnectedModules.Length; i++)
                        equals &= SyncRouteConnectedModules[i] == likeObj.SyncRouteConnectedModules[i];
            }
            equals &= TriggerTimeQualificationCriterion == likeObj.TriggerTimeQualificationCriterion;
            equals &= TriggerTimeQualifyDuration1 == likeObj.TriggerTimeQualifyDuration1;
            equals &= TriggerTimeQualifyDuration2 == likeObj.TriggerTimeQualifyDuration2;
            equals &= ChannelFilterMode == likeObj.ChannelFilterMode;
            equals &= IFGainOffset == likeObj.IFGainOffset;
            equals &= PxiTriggerOutputIndex == likeObj.PxiTriggerOutputIndex;
            equals &= PxiTriggerOutput == likeObj.PxiTriggerOutput;
            equals &= PxiTriggerOutputPolarity == likeObj.PxiTriggerOutputPolarity;
            equals &= SegmentedCapture == likeObj.SegmentedCapture;
            equals &= SegmentCount == likeObj.SegmentCount;
            equals &= SegmentPreTrigger == likeObj.SegmentPreTrigger;
            equals &= SegmentPreTriggerPoints == likeObj.SegmentPreTriggerPoints;
            equals &= SegmentPostTrigger == likeObj.SegmentPostTrigger;
            equals &= SegmentPostTriggerPoints == likeObj.SegmentPostTriggerPoints;
            equals &= FixedSegmentLength == likeObj.FixedSegmentLength;
            equals &= FastSegmentRearm == likeObj.FastSegmentRearm;
            equals &= SegmentTrigger == likeObj.SegmentTrigger;
            equals &= SegmentTriggerLevel == likeObj.SegmentTriggerLevel;
            equals &= SegmentTriggerSlope == likeObj.SegmentTriggerSlope;
            equals &= SegmentLength == likeObj.SegmentLength;
            equals &= SegmentLengthPoints == likeObj.SegmentLengthPoints;
            equals &= ImageProtect == likeObj.ImageProtect;
            equals &= SecondInputAttenuation == likeObj.SecondInputAttenuation;
            equals &= SyncRouteGroup == likeObj.SyncRouteGroup;
            equals &= HistogramLinearMagnitudeMode == likeObj.HistogramLinearMagnitudeMode;
            equals &= InputImpendance == likeObj.InputImpendance;
            equals &= DetectorMode == likeObj.DetectorMode;
            equals &= LoDithering == likeObj.LoDithering;
            equals &= ImageShiftType == likeObj.ImageShiftType;
            equals &= ImageShiftCustom == likeObj.ImageShiftCustom;
            equals &= SegmentTimeout == likeObj.SegmentTimeout;
            equals &= SoftwareFilterSelect == likeObj.SoftwareFilterSelect;
            equals &= TRPortPathSelect == likeObj.TRPortPathSelect;
            equals &= DodgeSpurs == likeObj.DodgeSpurs;
            equals &= SegmentTriggerHysteresis == likeObj.SegmentTriggerHysteresis;
            equals &= RFPresel_Filter_Selection == likeObj.RFPresel_Filter_Selection;
            equals &= AcquisitionPoints64 == likeObj.AcquisitionPoints64;
            equals &= UsePortInSharedMemoryMap == likeObj.UsePortInSharedMemoryMap;
            // Comb calibration corrections follow the array pattern, with an exact == per element.
            if((ExternalCombCalibrationCorrections== null && likeObj.ExternalCombCalibrationCorrections != null) || (ExternalCombCalibrationCorrections != null && likeObj.ExternalCombCalibrationCorrections == null))
                return false;
            else if(ExternalCombCalibrationCorrections != null && !(ExternalCombCalibrationCorrections.Length == likeObj.ExternalCombCalibrationCorrections.Length))
                return false;
            else
            {
                if(ExternalCombCalibrationCorrections != null)
                    for(int i=0; i < ExternalCombCalibrationCorrections.Length; i++)
                        equals &= ExternalCombCalibrationCorrections[i] == likeObj.ExternalCombCalibrationCorrections[i];

            }
            equals &= SpectrogramOffset == likeObj.SpectrogramOffset;
            equals &= PowerTraceDetectorMode == likeObj.PowerTraceDetectorMode;
            equals &= PowerVsTimeOffset == likeObj.PowerVsTimeOffset;
            equals &= UpdatesPerTrigger == likeObj.UpdatesPerTrigger;
            equals &= IQStreaming == likeObj.IQStreaming;
            // The streaming mark sources, levels and slopes defined above are all part of
            // equality. A change to any one of the six makes two parameter sets unequal.
            equals &= StreamingMark1 == likeObj.StreamingMark1;
            equals &= StreamingMark2 == likeObj.StreamingMark2;
            equals &= StreamingMarkLevel1 == likeObj.StreamingMarkLevel1;
            equals &= StreamingMarkLevel2 == likeObj.StreamingMarkLevel2;
            equals &= StreamingMarkSlope1 == likeObj.StreamingMarkSlope1;
            equals &= StreamingMarkSlope2 == likeObj.StreamingMarkSlope2;
			// The auxiliary setup comes last and uses the nested pattern. This side's Equals
			// receives the other value, or, when this side is null, the other must also be null.
			if(AuxiliaryRealTimeSA != null)
				equals &= AuxiliaryRealTimeSA.Equals(likeObj.AuxiliaryRealTimeSA);
			else
				equals &= likeObj.AuxiliaryRealTimeSA == null;
            // True only if no comparison above cleared the flag.
            return equals;
        }
	}
}
