/*
 * Holds the settings for one segment of a frequency sweep. These include the requested and actual
 * frequency range, bucket counts, timing and gating delays, flatness limits, preamp, internal TG,
 * preselection and band routing, plus four lists of LO, internal TG, preselector and RF
 * preselector sub-segments. Most members are plain properties over private fields, and the
 * constructor sets their starting values and sentinels. The remaining members read from these
 * fields and lists. UserSweepType maps preselection state and image shift type to a sweep type,
 * the two CalcLOYtf methods combine the first LO and first preselector pre-sweep times,
 * ApplySegmentTypePolicy sets the synthesizer type from the first LO segment's class, and Clone
 * copies the lists shallowly. The LO list must be filled before ApplySegmentTypePolicy or the
 * CalcLOYtf methods are called.
 */
using System;
using System.Text;
using PelraRel;
using PelraRel.Physics;
using System.Collections;
using System.Collections.Generic;
using HADS;

namespace HADS
{
    /// <summary>
    /// Settings of one segment of a frequency sweep, plus the LO, preselector and internal TG
    /// sub-segment lists that drive the hardware for it.
    /// </summary>
    public class SweepSegmentInfo
    {
        /// <summary>
        /// The constructor does not set this flag, so it starts false.
        /// </summary>
        bool m_ytfFreqStepSegment;
        double m_ytfStepFreqInHz; //Units - Hz

        public bool YtfFreqStepSegment { get => m_ytfFreqStepSegment; set => m_ytfFreqStepSegment = value; }
        /// <summary>
        /// The property name drops the unit, but the value is the same Hz figure held in
        /// m_ytfStepFreqInHz.
        /// </summary>
        public double YtfStepFreq { get => m_ytfStepFreqInHz; set => m_ytfStepFreqInHz = value; }
        /// <summary>
        /// Read-only here; only ApplySegmentTypePolicy changes the stored type, so it reads
        /// Heterodyne until that method runs on a DirectLODataAcqSegment.
        /// </summary>
        public TypeOfSynthesizerSegment SynthSegmentType => m_SynthSegmentType;
        
        int m_SegmentNumberOffset;
        /// <summary>
        /// Starts at 0 from the constructor; this class only stores it and never reads it itself.
        /// </summary>
        public int SegmentNumberOffset { get => m_SegmentNumberOffset; set => m_SegmentNumberOffset = value; }

        /// <summary>
        /// Backed by a field that the field initializer and the constructor both set to false.
        /// </summary>
        public bool ZeroSpanStepSegment { get => m_ZeroSpanStepSegment; set => m_ZeroSpanStepSegment = value; }

        //Added for EMIDetector Mode
        private double m_EMIDetectorStartFreq;
        /// <summary>
        /// The EMI detector start and stop start at 0 and the flag starts false; this class only
        /// stores them.
        /// </summary>
        private double m_EMIDetectorStopFreq;
        private bool m_EMIDetector;
        /// <summary>
        /// Creates the four sub-segment lists empty, not null, so Count reads are valid from the
        /// start. It also sets sentinel values that callers can test to see whether a setting was
        /// ever assigned. Fields not named here, such as StartFreq, StopFreq, NBuckets and the
        /// delays, keep their zero defaults.
        /// </summary>
        public SweepSegmentInfo()
        {
            // Each list starts empty. CalcLOYtfPreSweepTime and CalcLOYtfSweepDelay still index
            // the LO list at 0, so a caller must add an LO segment first.
            m_LOSegments = new ArrayList();
            m_InternalTGSegments = new ArrayList();
            m_PreselectorSegments = new ArrayList();
            m_RFPreselectorSegments = new ArrayList();
            // Min starts at double.MaxValue and max at double.MinValue so the first flatness loss
            // compared against them replaces both.
            m_MinFlatnessLoss = double.MaxValue;
            m_MaxFlatnessLoss = double.MinValue;
            m_FlatnessTempComp = 0.0;
            m_FlatnessPAAComp = 0.0;
            m_StepSweep = false;
            m_RfPreselPreAmpState = false;
            m_AutoFEGainEnabled = false;
            m_AutoFEGain = 0.0;
            m_EMIDetector = false;
            m_SoftwarePreselectionState = SoftwarePreselectionType.none;
            m_BucketRetraceSegment = false;
            m_SoftwarePreselectionBandwidth = SoftwarePreselectionPolicy.SoftwarePreselectionBandwidthEnum.WideBW;
            m_firstLOMultiplier = 1;
            m_vdubbyaMultiplier = 1;
            // A band of -1 means no input attenuator band has been assigned yet.
            m_VWInputAttenuatorBand = -1;
            m_VWInputAttenuatorNextBand = -1;
            // The IF path starts as Swept until a caller changes it.
            m_IFPath = VWMultiplierInputAttenData.AttenuationStateData.IFType.Swept;
            m_VWBandStepGain = 0.0;
            m_LODitherOn = false;
            // double.MinValue marks the AIF attenuation as not yet set.
            m_AifAttenValue = double.MinValue;
            m_ZeroSpanStepSegment = false;
            // Starts as Heterodyne; ApplySegmentTypePolicy changes it only when the first LO
            // segment is a DirectLODataAcqSegment.
            m_SynthSegmentType = TypeOfSynthesizerSegment.Heterodyne;
            m_SegmentNumberOffset = 0;
        }

        /// <summary>
        /// Only stored here; no member of this class reads it.
        /// </summary>
        public int emiUIBuckets
        {
            get { return m_emiUIBuckets; }
            set { m_emiUIBuckets = value; }
        }
        public double EMIDetectorStart
        {
            get
            {
                return m_EMIDetectorStartFreq;
            }
            set
            {
                m_EMIDetectorStartFreq = value;
            }

        }
        public double EMIDetectorStop
        {
            get
            {
                return m_EMIDetectorStopFreq;
            }
            set
            {
                m_EMIDetectorStopFreq = value;
            }

        }
        public bool EMIDetector
        {
            get
            {
                return m_EMIDetector;
            }
            set
            {
                m_EMIDetector = value;
            }

        }
        /// <summary>
        /// Read by both IsHyraxBand forms. The constructor does not set it, so it starts at the
        /// enum's zero value.
        /// </summary>
        public MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            get { return m_MixFreqBandRoute; }
            set {  m_MixFreqBandRoute = value; }
        }

        public bool FirstBucketOdd
        {
            get { return m_FirstBucketOdd; }
            set { m_FirstBucketOdd = value; }
        }

        public double SweepTime
        {
            get { return m_SweepTime; }
            set { m_SweepTime = value; }
        }

        /// <summary>
        /// StartFreq and StopFreq are the bounds that GetSegmentAtFrequency measures against.
        /// </summary>
        public double StartFreq
        {
            get { return m_StartFreq; }
            set { m_StartFreq = value; }
        }

        public double StopFreq
        {
            get { return m_StopFreq; }
            set { m_StopFreq = value; }
        }

        public double VariableSecondLOFreq
        {
            get { return m_SecondLOFreq; }
            set { m_SecondLOFreq = value; }
        }

        public int NBuckets
        {
            get { return m_NBuckets; }
            set { m_NBuckets = value; }
        }

		/// <summary>
		/// Kept apart from StartFreq and StopFreq; this class never copies a requested value into
		/// the actual one or back.
		/// </summary>
		public double RequestedStartFreq
		{
			get { return m_requestedStartFreq; }
			set { m_requestedStartFreq = value; }
		}

		public double RequestedStopFreq
		{
			get { return m_requestedStopFreq; }
			set { m_requestedStopFreq = value; }
		}

	    public int RequestedNBuckets
	    {
		    get { return m_requestedNBuckets; }
		    set { m_requestedNBuckets = value; }
	    }

        /// <summary>
        /// Stored apart from PreAmpModeSetting and RfPreselPreAmpState; this class does not keep
        /// the three in step.
        /// </summary>
        public bool LowNoisePreAmpState
        {
            get
            { return m_LowNoisePA; }
            set
            { m_LowNoisePA = value; }
        }

        /// <summary>
        /// Starts as a PreampSetting built with PreAmpMode.Off by the field initializer.
        /// </summary>
        public PreampSetting PreAmpModeSetting
        {
            get { return m_PreAmpModeSetting; }
            set
            {
                m_PreAmpModeSetting = value;
            }
        }

        public bool RfPreselPreAmpState
        {
            get { return m_RfPreselPreAmpState; }
            set { m_RfPreselPreAmpState = value; }
        }

        public bool IQPairs
        {
            get { return m_IQPairs; }
            set { m_IQPairs = value; }
        }

		/// <summary>
		/// Starts as LOMode.DefaultLOMode from the field initializer. ApplyLOModePolicy may replace
		/// YTFSingle with YTFMulti.
		/// </summary>
		public LOMode LOMode
		{
			get
			{
				return m_LOMode;
			}
			set
			{
				m_LOMode = value;
			}
		}

        public double ResBw
        {
            get { return m_ResBw; }
            set { m_ResBw = value; }
        }

        /// <summary>
        /// A stored flag, separate from IsLOStepMode, which looks at the LO segments; setting one
        /// does not change the other.
        /// </summary>
        public bool StepSweep
        {
            get { return m_StepSweep; }
            set { m_StepSweep = value; }
        }

        /// <summary>
        /// Only the list reference is read-only; callers add and remove entries directly, and Clone
        /// copies these lists shallowly.
        /// </summary>
        public ArrayList LOSegments
        {
            get { return m_LOSegments; }
        }

        /// <summary>
        /// Like LOSegments, only the reference is fixed; entries are added and removed by callers.
        /// </summary>
        public ArrayList InternalTGSegments
        {
            get { return m_InternalTGSegments; }
        }

        public ArrayList PreselectorSegments
        {
            get { return m_PreselectorSegments; }
        }
        public ArrayList RFPreselectorSegments
        {
            get { return m_RFPreselectorSegments; }
        }
        public double LeadDelaySecs
        {
            get { return m_LeadDelaySecs; }
            set { m_LeadDelaySecs = value; }
        }

        public double IFSettlingDelay
        {
            get { return m_IFSettlingDelay; }
            set { m_IFSettlingDelay = value; }
        }

        public double LagDelaySecs
        {
            get { return m_LagDelaySecs; }
            set { m_LagDelaySecs = value; }
        }

        public double GateLengthSecs
        {
            get { return m_GateLengthSecs; }
            set { m_GateLengthSecs = value; }
        }

        public int SAcqBucketLengthCount
        {
            get { return m_SAcqBucketLengthCount; }
            set { m_SAcqBucketLengthCount = value; }
        }

        /// <summary>
        /// Reads double.MaxValue until a caller sets it, so an unset value can be told apart from a
        /// real loss.
        /// </summary>
        public double MinFlatnessLoss
        {
            get { return m_MinFlatnessLoss; }
            set { m_MinFlatnessLoss = value; }
        }

        /// <summary>
        /// Reads double.MinValue until a caller sets it. That is the most negative double, not the
        /// smallest positive one.
        /// </summary>
        public double MaxFlatnessLoss
        {
            get { return m_MaxFlatnessLoss; }
            set { m_MaxFlatnessLoss = value; }
        }
        public double FlatnessTempComp
        {
            get { return m_FlatnessTempComp; }
            set { m_FlatnessTempComp = value; }
        }
        public double FlatnessPAAComp
        {
            get { return m_FlatnessPAAComp; }
            set { m_FlatnessPAAComp = value; }
        }

        public double SAcqGateDelaySec
        {
            get { return m_SAcqGateDelaySec; }
            set { m_SAcqGateDelaySec = value; }
        }

        public double SAcqGateDurationSec
        {
            get { return m_SAcqGateDurationSec; }
            set { m_SAcqGateDurationSec = value; }
        }

        public double PostSweepCapture
        {
            get { return m_PostSweepCapture; }
            set { m_PostSweepCapture = value; }
        }
        
        /// <summary>
        /// Unsigned 64-bit, like DiscardBucketsAtEndOfSweepCount, so neither can hold a negative
        /// count.
        /// </summary>
        public ulong SacqSweepLength
        {
            get { return m_SacqSweepLength; }
            set { m_SacqSweepLength = value; }
        }
        
        public ulong DiscardBucketsAtEndOfSweepCount
        {
            get { return m_DiscardBucketsAtEndOfSweepCount; }
            set { m_DiscardBucketsAtEndOfSweepCount = value; }
        }

        public double CompLeadDelaySecsUngated
        {
            get { return m_CompLeadDelaySecsUngated; }
            set { m_CompLeadDelaySecsUngated = value; }
        }

        public bool InternalTGRFOn
        {
            get { return m_InternalTGRFOn; }
            set { m_InternalTGRFOn = value; }
        }

        public bool InternalTGState
        {
            get { return m_InternalTGState; }
            set { m_InternalTGState = value; }
        }

        public double InternalTGStartAmpl
        {
            get { return m_InternalTGStartAmpl; }
            set { m_InternalTGStartAmpl = value; }
        }

        public double InternalTGStopAmpl
        {
            get { return m_InternalTGStopAmpl; }
            set { m_InternalTGStopAmpl = value; }
        }

        public double InternalTGStartFreq
        {
            get { return m_InternalTGStartFreq; }
            set { m_InternalTGStartFreq = value; }
        }

        public double InternalTGStopFreq
        {
            get { return m_InternalTGStopFreq; }
            set { m_InternalTGStopFreq = value; }
        }

        /// <summary>
        /// Starts as SignalInput.fromIFOut from the field initializer.
        /// </summary>
        public SignalInput IFSource
        {
            get { return m_IFSource; }
            set { m_IFSource = value; }
        }
        public bool AutoFEGainEnabled
        {
            get { return m_AutoFEGainEnabled; }
            set { m_AutoFEGainEnabled = value; }
        }
        public double AutoFEGain
        {
            get { return m_AutoFEGain; }
            set { m_AutoFEGain = value; }
        }

        /// <summary>
        /// The segment at band break index 0 counts as the LO nulling segment.
        /// </summary>
        public bool IsLONullingSegment { get { return BandBreakIndex == 0; } }
        /// <summary>
        /// Starts as none. UserSweepType checks this state before it looks at the image shift type.
        /// </summary>
        public SoftwarePreselectionType SoftwarePreselectionState
        {
            get { return m_SoftwarePreselectionState; }
            set { m_SoftwarePreselectionState = value; }
        }
        /// <summary>
        /// Not set in the constructor, so it starts at the enum's zero value.
        /// </summary>
        public SoftwarePreselectionPolicy.SoftwarePreselectionAlgorithmEnum SoftwarePreselectionAlgorithm
        {
            get { return m_SoftwarePreselectionAlgorithm; }
            set { m_SoftwarePreselectionAlgorithm = value; }
        }

        /// <summary>
        /// Starts as WideBW from the constructor.
        /// </summary>
        public SoftwarePreselectionPolicy.SoftwarePreselectionBandwidthEnum SoftwarePreselectionBandwidth
        {
            get { return m_SoftwarePreselectionBandwidth; }
            set { m_SoftwarePreselectionBandwidth = value; }
        }

        public bool BucketRetraceSegment
        {
            get { return m_BucketRetraceSegment; }
            set { m_BucketRetraceSegment = value; }
        }

        /// <summary>
        /// Starts at 1 from the constructor, not at the default 0.
        /// </summary>
        public int FirstLOMultiplier
        {
            get { return m_firstLOMultiplier; }
            set { m_firstLOMultiplier = value; }
        }

        public int VDubbyMultiplier
        {
            get { return m_vdubbyaMultiplier; }
            set { m_vdubbyaMultiplier = value; }
        }

        public bool WidebandIFOut
        {
            get { return m_widebandIFOut; }
            set { m_widebandIFOut = value; }
        }

        /// <summary>
        /// The setter accepts any value without a check; -1 is the "no band yet" value set by the
        /// constructor.
        /// </summary>
        public int VWInputAttenuatorBand
        {
            get
            {
                return m_VWInputAttenuatorBand;
            }
            set
            {
                m_VWInputAttenuatorBand = value;
            }
        }

        public int VWInputAttenuatorNextBand
        {
            get
            {
                return m_VWInputAttenuatorNextBand;
            }
            set
            {
                m_VWInputAttenuatorNextBand = value;
            }
        }

        public double VWBandStepGain
        {
            get
            {
                return m_VWBandStepGain;
            }
            set
            {
                m_VWBandStepGain = value;
            }
        }
        public VWMultiplierInputAttenData.AttenuationStateData.IFType IFPath
        {
            get
            {
                return m_IFPath;
            }
            set
            {
                m_IFPath = value;
            }
        }

        /// <summary>
        /// Affects UserSweepType only while SoftwarePreselectionState is none.
        /// </summary>
        public ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }

        public bool LODitherOn
        {
            get { return m_LODitherOn; }
            set { m_LODitherOn = value; }
        }

        /// <summary>
        /// Derived each time it is read, never stored. Software preselection state takes priority:
        /// only with state none does the image shift type choose the result. Any value not listed
        /// in either switch gives Default.
        /// </summary>
        public UserSweepTypeEnum UserSweepType
        {
            // Example: with state AlternateMixerSegment and image shift FourEightTwoFiveZero, the
            // outer switch picks Three_Two_Two_Five and never reads the image shift type.
            get
            {
                // Preset to Default so a state or shift value not named in the switches falls
                // through to Default.
                UserSweepTypeEnum UserType = UserSweepTypeEnum.Default;
                switch (m_SoftwarePreselectionState)
                {
                    case SoftwarePreselectionType.none:
                        {
                            // The image shift type maps one to one onto the sweep type with the
                            // same digits.
                            switch (m_ImageShiftType)
                            {
                                case ImageShiftFrequency.None:
                                    UserType = UserSweepTypeEnum.Default;
                                    break;
                                case ImageShiftFrequency.ThreeTwentyTwoPtFive:
                                    UserType = UserSweepTypeEnum.Three_Two_Two_Five;
                                    break;
                                case ImageShiftFrequency.NineNineTwoTwoPtFive:
                                    UserType = UserSweepTypeEnum.Nine_Nine_Two_Two_Five;
                                    break;
                                case ImageShiftFrequency.FourEightTwoFiveZero:
                                    UserType = UserSweepTypeEnum.Four_Eight_Two_Five_Zero;
                                    break;
                            }
                        }
                        break;
                    // An accumulation segment gives Default whatever the image shift type is.
                    case SoftwarePreselectionType.AccumulationSegment:
                        UserType = UserSweepTypeEnum.Default;
                        break;
                    // The two cases share one body, and both map to Three_Two_Two_Five.
                    case SoftwarePreselectionType.AlternateImageShiftSegment:
                    case SoftwarePreselectionType.AlternateMixerSegment:
                        UserType = UserSweepTypeEnum.Three_Two_Two_Five;
                        break;
                    // Each alternate segment type maps to the sweep type one step after the one
                    // its name carries: 3225 gives 99225 and 99225 gives 48250.
                    case SoftwarePreselectionType.Alternate3225Segment:
                        UserType = UserSweepTypeEnum.Nine_Nine_Two_Two_Five;
                        break;
                    case SoftwarePreselectionType.Alternate99225Segment:
                        UserType = UserSweepTypeEnum.Four_Eight_Two_Five_Zero;
                        break;
                }

                return UserType;
            }
        }

        /// <summary>
        /// Reads double.MinValue until set, as the constructor's comment describes.
        /// </summary>
        public double AifAttenValue
        {
            get
            {
                return m_AifAttenValue;
            }
            set
            {
                m_AifAttenValue = value;
            }
        }

        /// <summary>
        /// Applies the loPolicy to the segments LOMode
        /// </summary>
        public void ApplyLOModePolicy(HADS.SigAcq.SoftwarePreselectionConfig policy)
        {
            //Need to convert YTFSingle -> YTFMulti system wide
            if ((LOMode == LOMode.YTFSingle) &&
                (policy.SoftwarePreselectedSegment(this)))
                LOMode = LOMode.YTFMulti;
        }

        /// <summary>
        /// MemberwiseClone shares every reference field, so the four sub-segment lists are copied
        /// again to let the clone change its lists without touching this one. The copies are
        /// shallow, so both objects still share the same segment objects. HWAccListSweep and
        /// PreAmpModeSetting stay shared.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field, both value fields and references. The cast gives
            // the real runtime type, so a derived instance clones as that type.
            SweepSegmentInfo clone = MemberwiseClone() as SweepSegmentInfo;

            if (this.m_InternalTGSegments != null)
            {
                clone.m_InternalTGSegments = new ArrayList();
                // ArrayList.Clone makes a new list that holds the same element references.
                clone.m_InternalTGSegments = this.m_InternalTGSegments.Clone() as ArrayList;
            }

            // The LO list copy is guarded by the TG list's null check, not the LO list's own.
            if (this.m_InternalTGSegments != null)
            {
                clone.m_LOSegments = new ArrayList();
                clone.m_LOSegments = this.m_LOSegments.Clone() as ArrayList;
            }
            
            if (this.m_PreselectorSegments != null)
            {
                clone.m_PreselectorSegments = new ArrayList();
                clone.m_PreselectorSegments = this.m_PreselectorSegments.Clone() as ArrayList;
            }
            
            if (this.m_RFPreselectorSegments != null)
            {
                clone.m_RFPreselectorSegments = new ArrayList();
                clone.m_RFPreselectorSegments = this.m_RFPreselectorSegments.Clone() as ArrayList;
            }
            // Returned as object, so callers must cast back to SweepSegmentInfo.
            return clone;
        }

        /// <summary>
        /// Multi-line diagnostic dump, one "name value" pair per CRLF-terminated line.
        /// </summary>
        public override String ToString()
        {
            // Dumps only scalar and enum settings; the four sub-segment lists and HWAccListSweep
            // are left out.
            StringBuilder dump = new StringBuilder();

            // Numbers are formatted by ToString() with the current culture, so decimal separators
            // can differ between machines.
            dump.AppendFormat(" BandBreakIndex {0} \r\n", BandBreakIndex.ToString());
            dump.AppendFormat(" StartFreq {0} \r\n", StartFreq.ToString());
            dump.AppendFormat(" StopFreq {0} \r\n", StopFreq.ToString());
            dump.AppendFormat(" SweepTime {0} \r\n", SweepTime.ToString());
            dump.AppendFormat(" NBuckets {0} \r\n", NBuckets.ToString());
            dump.AppendFormat(" CompLeadDelaySecsUngated {0} \r\n", CompLeadDelaySecsUngated.ToString());
            dump.AppendFormat(" FirstBucketOdd {0} \r\n", FirstBucketOdd.ToString());
            dump.AppendFormat(" FlatnessTempComp {0} \r\n", FlatnessTempComp.ToString());
            dump.AppendFormat(" GateLengthSecs {0} \r\n", GateLengthSecs.ToString());
            dump.AppendFormat(" IFSettlingDelay {0} \r\n", IFSettlingDelay.ToString());
            dump.AppendFormat(" Index {0} \r\n", Index.ToString());
            dump.AppendFormat(" LagDelaySecs {0} \r\n", LagDelaySecs.ToString());
            dump.AppendFormat(" LeadDelaySecs {0} \r\n", LeadDelaySecs.ToString());
            // Passed without ToString(); AppendFormat calls it, so the enum name is printed as for
            // the others.
            dump.AppendFormat(" LOMode {0} \r\n", LOMode);
            dump.AppendFormat(" MinFlatnessLoss {0} \r\n", MinFlatnessLoss.ToString());
            dump.AppendFormat(" MixFreqBandRoute {0} \r\n", MixFreqBandRoute);
            dump.AppendFormat(" PostSweepCapture {0} \r\n", PostSweepCapture.ToString());
            dump.AppendFormat(" PreAmpModeSetting {0} \r\n", PreAmpModeSetting);
            dump.AppendFormat(" ResBw {0} \r\n", ResBw.ToString());
            dump.AppendFormat(" SAcqBucketLengthCount {0} \r\n", SAcqBucketLengthCount.ToString());
            dump.AppendFormat(" SAcqGateDelaySec {0} \r\n", SAcqGateDelaySec.ToString());
            dump.AppendFormat(" SAcqGateDurationSec {0} \r\n", SAcqGateDurationSec.ToString());
            dump.AppendFormat(" SacqSweepLength {0} \r\n", SacqSweepLength.ToString());
            dump.AppendFormat(" DiscardBucketsAtEndOfSweepCount {0} \r\n", DiscardBucketsAtEndOfSweepCount.ToString());
            dump.AppendFormat(" SegmentCount {0} \r\n", SegmentCount.ToString());
            dump.AppendFormat(" StepSweep {0} \r\n", StepSweep.ToString());
            // The "f" format prints an enum as named flags, so a combined value shows as its
            // member names joined by commas.
            dump.AppendFormat(" IFPath {0:f} \r\n", IFPath);
            dump.AppendFormat(" IQPairs {0} \r\n", IQPairs.ToString());
            dump.AppendFormat(" InternalTGState {0} \r\n", InternalTGState);
            dump.AppendFormat(" InternalTGStartAmpl {0} \r\n", InternalTGStartAmpl.ToString());
            dump.AppendFormat(" InternalTGStopAmpl {0} \r\n", InternalTGStopAmpl.ToString());
            dump.AppendFormat(" InternalTGStartFreq {0} \r\n", InternalTGStartFreq.ToString());
            dump.AppendFormat(" InternalTGStopFreq {0} \r\n", InternalTGStopFreq.ToString());
            dump.AppendFormat(" AutoFEGain {0} \r\n", AutoFEGain.ToString());
            dump.AppendFormat(" AutoFEGainEnabled {0} \r\n", AutoFEGainEnabled.ToString());
            dump.AppendFormat(" SoftwarePreselect {0} \r\n", SoftwarePreselectionState.ToString());
            return dump.ToString();
        }

        /// <summary>
        /// Computes the total amount of time required before the first LOY
        /// edge of a given segment.
        /// </summary>
        public double CalcLOYtfPreSweepTime()
        {
            // Of the LO and the active preselector, the one needing more pre-sweep time sets the
            // lead time. Example: LO 20 µs and preselector 35 µs give 35 µs.
            double yttime = 0.0;
            // Throws if LOSegments is empty; every segment is expected to have at least one LO
            // segment.
            LODataAcqSegment lodas =
                (LODataAcqSegment)LOSegments[0];
            // Only the first preselector segment is checked; any others do not count here.
            if (PreselectorSegments.Count > 0)
            {
                PreselectorSegment ps =
                    (PreselectorSegment)PreselectorSegments[0];
                // An inactive preselector does not delay the sweep, so only the LO's pre-sweep
                // time counts.
                if (!ps.PreselectorActive)
                {
                    // Example: LO 20 µs and inactive preselector 35 µs give 20 µs.
                    yttime = lodas.PreSweepTime;
                }
                else if (lodas.PreSweepTime > ps.PreSweepTime)
                {
                    // Strict greater-than: equal times take the else branch, which returns the
                    // same value.
                    yttime = lodas.PreSweepTime;
                }
                else
                {
                    yttime = ps.PreSweepTime;
                }
            }
            else
            {
                // No preselector segment, so the lead time is the LO's alone.
                yttime = lodas.PreSweepTime;
            }
            return yttime;
        }

        /// <summary>
        /// Computes how much the preselector has to wait to settle
        /// with respect to the settled LOY.
        /// </summary>
        public double CalcLOYtfSweepDelay()
        {
            // The preselector's extra settling time beyond the LO's pre-sweep time, never
            // negative. Example: preselector 35 µs and LO 20 µs give 15 µs. It is zero when there
            // is no preselector, it is inactive, or the LO takes longer.
            double delay = 0.0;
            // Also throws if the LO list is empty, and the cast throws if its first entry is not
            // an LODataAcqSegment.
            LODataAcqSegment lodas =
                (LODataAcqSegment)LOSegments[0];
            if (PreselectorSegments.Count > 0)
            {
                PreselectorSegment ps =
                    (PreselectorSegment)PreselectorSegments[0];
                // An inactive preselector needs no extra wait, so there is no delay.
                if (!ps.PreselectorActive)
                {
                    delay = 0.0;
                }
                else if (lodas.PreSweepTime > ps.PreSweepTime)
                {
                    // The LO settles last, so the preselector is ready and need not wait.
                    delay = 0.0;
                }
                else
                {
                    // With an active preselector, CalcLOYtfPreSweepTime equals the LO time plus
                    // this delay. Example: 20 µs + 15 µs = 35 µs.
                    delay = ps.PreSweepTime - lodas.PreSweepTime;
                }
            }
            else
            {
                // No preselector segment means there is nothing to delay.
                delay = 0.0;
            }
            return delay;
        }

        /// <summary>
        /// Indicates whether any of the LO segments is step sweeping.
        /// </summary>
        public bool IsLOStepMode()
        {
            // Returns true as soon as any LO segment is Stepped. An empty list gives false.
            for (int j = 0; j < LOSegments.Count; j++)
            {
                // Every entry must be an LODataAcqSegment; any other type makes the cast throw.
                LODataAcqSegment lodas = (LODataAcqSegment)LOSegments[j];
                // Exact equality: only a mode equal to Stepped alone counts.
                if (LOSweepMode.Stepped == lodas.SweepMode)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Chooses the segment with the largest margin from the frequency to its nearer edge.
        /// Inside a segment the margin is positive. If no segment holds the frequency, the one
        /// whose edge is least far away wins. Null entries are skipped; an empty or all-null input
        /// returns null. On equal margins the first segment wins.
        /// </summary>
        public static SweepSegmentInfo GetSegmentAtFrequency(
            IEnumerable<SweepSegmentInfo> sweepSegments,
            double frequency)
        {
            // The result stays null when no non-null segment is seen.
            SweepSegmentInfo segment = null;
            // Starting at negative infinity lets the first non-null segment win even when it is
            // far outside the frequency.
            double distance = double.NegativeInfinity;
            foreach (SweepSegmentInfo seg in sweepSegments)
            {
                if (seg == null)
                    continue;
                // Example: segments 1–2 GHz and 2–3 GHz at 2.1 GHz give min(0.1, -0.1) = -0.1 and
                // min(0.1, 0.9) = 0.1, so the second wins. At 3.5 GHz they give -1.5 and -0.5, so
                // the second wins again.
                double newDistance = Math.Min(
                    frequency - seg.StartFreq,
                    seg.StopFreq - frequency);
                // Strict greater-than keeps the earlier segment on a tie.
                if (newDistance > distance)
                {
                    segment = seg;
                    distance = newDistance;
                }
            }
            return segment;
        }

        /// <summary>
        /// Must be called after the LO list is filled. With an empty list the type stays whatever
        /// it was, Heterodyne from the constructor.
        /// </summary>
        public void ApplySegmentTypePolicy()
        {
            // With no LO segments the synthesizer type is left unchanged.
            if (LOSegments != null && LOSegments.Count >= 1)
            {
                // The as cast gives null for an entry that is not an LODataAcqSegment. That null
                // fails the next type test, so the type becomes Heterodyne.
                LODataAcqSegment loSegment = LOSegments[0] as LODataAcqSegment;
                // The type test also matches any class derived from DirectLODataAcqSegment.
                if (loSegment is DirectLODataAcqSegment)
                {
                    m_SynthSegmentType = TypeOfSynthesizerSegment.DirectIF;
                }
                else
                {
                    m_SynthSegmentType = TypeOfSynthesizerSegment.Heterodyne;
                }
            }
        }

        public bool IsHyraxBand()
        {
            // True only for routes UWBand7 and UWBand8.
            return (MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand7) ||
                    (MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand8);
        }

        /// <summary>
        /// Static form of the instance check, for callers that have only a band route.
        /// </summary>
        public static bool IsHyraxBand(MixFreqBandRouteSelectEnum band)
            {
                // Same test as the instance method, but on the band passed in.
                return (band == MixFreqBandRouteSelectEnum.UWBand7) ||
                       (band == MixFreqBandRouteSelectEnum.UWBand8);
        }

        #region Private Data

        /// <summary>
        /// Public fields, not properties. MemberwiseClone copies them into clones, and ToString
        /// prints Index and SegmentCount.
        /// </summary>
        public int Index;
        public int SegmentCount;
        /// <summary>
        /// Defaults to 0, which makes IsLONullingSegment true until a caller sets another index.
        /// </summary>
        public int BandBreakIndex;
        /// <summary>
        /// Not read anywhere in this class.
        /// </summary>
        public int NBucketsSoFar;

        /// <summary>
        /// Shared with clones and not copied by Clone.
        /// </summary>
        public ArrayList HWAccListSweep;

        /// <summary>
        /// Created empty by the constructor. Exposed through read-only properties and copied
        /// shallowly by Clone.
        /// </summary>
        private ArrayList m_LOSegments;
        private ArrayList m_InternalTGSegments;
        private ArrayList m_PreselectorSegments;
        private ArrayList m_RFPreselectorSegments;

        /// <summary>
        /// The requested range and bucket count, held apart from the actual m_StartFreq, m_StopFreq
        /// and m_NBuckets.
        /// </summary>
        private double m_requestedStartFreq;
        private double m_requestedStopFreq;
        private int m_requestedNBuckets;

        private double m_StartFreq;
        private double m_StopFreq;
        private double m_SweepTime;
        private int m_NBuckets;
        private int m_emiUIBuckets;
        private double m_GateLengthSecs;
        private bool m_FirstBucketOdd;
        private MixFreqBandRouteSelectEnum m_MixFreqBandRoute;
        private bool m_StepSweep;
        /// <summary>
        /// Field initializers run before the constructor body, and the constructor does not set
        /// this one again.
        /// </summary>
        private LOMode m_LOMode = LOMode.DefaultLOMode;
        private PreampSetting m_PreAmpModeSetting = new PreampSetting(PreAmpMode.Off);
        private bool m_LowNoisePA = false;
        private bool m_RfPreselPreAmpState;
        private double m_SecondLOFreq;
        private ImageShiftFrequency m_ImageShiftType;
        private bool m_IQPairs;

        /* The default Zero Span Segments will set to false */
        private bool m_ZeroSpanStepSegment = false;

        private bool m_InternalTGRFOn;
        private bool m_InternalTGState;
        private double m_InternalTGStartAmpl;
        private double m_InternalTGStopAmpl;
        private double m_InternalTGStartFreq;
        private double m_InternalTGStopFreq;

        private double m_LeadDelaySecs;
        private double m_LagDelaySecs;
        private double m_IFSettlingDelay;
        private double m_ResBw;
        private int m_SAcqBucketLengthCount;
        private double m_SAcqGateDelaySec;
        private double m_SAcqGateDurationSec;
        private double m_PostSweepCapture;
        private ulong m_SacqSweepLength;
        private ulong m_DiscardBucketsAtEndOfSweepCount;
        private double m_CompLeadDelaySecsUngated;
        /// <summary>
        /// Both flatness bounds get their sentinel starting values in the constructor.
        /// </summary>
        private double m_MaxFlatnessLoss;
        private double m_MinFlatnessLoss;
        private double m_FlatnessTempComp;
        private double m_FlatnessPAAComp;
        private SignalInput m_IFSource = SignalInput.fromIFOut;
        private bool m_AutoFEGainEnabled;
        private double m_AutoFEGain;

        private SoftwarePreselectionType m_SoftwarePreselectionState;
        private SoftwarePreselectionPolicy.SoftwarePreselectionAlgorithmEnum m_SoftwarePreselectionAlgorithm;
        private SoftwarePreselectionPolicy.SoftwarePreselectionBandwidthEnum  m_SoftwarePreselectionBandwidth;
        private bool m_BucketRetraceSegment;
        /// <summary>
        /// Both multipliers are set to 1 in the constructor.
        /// </summary>
        private int m_firstLOMultiplier;
        private int m_vdubbyaMultiplier;
        private int m_VWInputAttenuatorBand;
        private int m_VWInputAttenuatorNextBand;
        private double m_VWBandStepGain;
        private VWMultiplierInputAttenData.AttenuationStateData.IFType m_IFPath;
        /// <summary>
        /// Starts false from the field initializer; the constructor leaves it as is.
        /// </summary>
        private bool m_widebandIFOut = false;

        /// <summary>
        /// With no access keyword this field is private, like the fields marked private.
        /// </summary>
        TypeOfSynthesizerSegment m_SynthSegmentType;
        private bool m_LODitherOn;
        private double m_AifAttenValue;
        #endregion
    }
}
