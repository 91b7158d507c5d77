/*
 * Defines the settings objects for a signal acquisition request and the object that carries back
 * what an acquisition reported. SacqBucketConfig and SacqFreqCountConfig derive from
 * SacqBaseConfig, and each constructor fixes its request type. Their copyFrom methods first copy
 * the fields the class declares, but only from a source of the same type, and then always hand the
 * same source to the base class so it can copy the shared fields. SacqBaseResult keeps
 * per-acquisition readbacks and copies all of them in copyFrom; its SetBufferRef and
 * SetDataBufferSize are empty virtual methods, and SacqHardwareFFTResult only forwards to its
 * base. The per-channel arrays in SacqBucketConfig have MaxChannelCount (4) entries, and channel 0
 * also backs the single-value VideoBandwidth, DetectionMode and AverageType properties.
 */
using System;
using System.Text;
using System.Diagnostics;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    /// <summary>
    /// Holds the settings for the SAAcq request type: sweep timing, bucket counts and discards,
    /// per-channel detector arrays, display scale values and an optional software preselection
    /// object. Every property is a plain get/set with no validation or clamping, so any value
    /// given, including zero or negative counts, is stored as is.
    /// </summary>
    public class SacqBucketConfig : SacqBaseConfig
    {
        /// <summary>
        /// Sets the length of the three per-channel arrays made in the constructor and the number
        /// of entries the copy loop in copyFrom walks, so changing it changes both at once.
        /// </summary>
        private const int sm_MaxChannelCount = 4;

        /// <summary>
        /// A public field, not a property. It has no initializer and the constructor does not set
        /// it, so it starts null. copyFrom copies the delegate reference, so both configs then call
        /// the same target.
        /// </summary>
        public UpdateIntervalDelegate UpdateIntervalMethod;

        /// <summary>
        /// Field initializers run before this body, so where a field has both, the value set here
        /// is the one that stays. Fields this body does not set keep their initializer or the CLR
        /// default: m_AdcRangeMode stays Normal, m_StartSegment and m_EndSegment stay false, and
        /// m_UserTriggerDelay stays 0.0.
        /// </summary>
        public SacqBucketConfig()
        {
            m_SweepRate = 0.0;
            m_SweepTime = 0.1;
            m_SegSweeptime = 0.1;
            m_BucketLengthCount = 0;
            m_sweepSlopePositive = false;
            m_DiscardBucketsAtEndOfSweepCount = 0;
            m_VariableFirstBucketLengthCount = 0;
            m_PostTrigDelay = 0.0;
            m_FirstBucketOdd = false;
            m_Interpolating = false;
            m_BucketSubfactor = 1;
            m_DiscardBuckets = 1;
            m_AutoDiscardBuckets = 0;
            m_UpdateInterval = 0.0;
            m_PieceFraction = 1.0;
            m_RosenfellNormalA = true;
            m_CompLeadDelay = 0;
            m_CompLagDelay = 0;
            m_PostSweepCapture = 0;
            m_AcqTimePerBucket = 0.0;
            m_SweepLength = 0;
            m_NumDetectors = 1;
            m_HWAccListSweep = false;
            // The float literal 0.0f is widened to the double field, so the stored value is
            // exactly 0.0.
            m_PreselectorStepFreq = 0.0f;
            m_emiBand = EmiBand.Invalid;
            m_ContinuousCapture = false;
            m_IsFirstAcquisition = true;
            m_ScreenVideo = false;
            m_AnalogOutType = AnalogOutType.DefaultSetting;
            m_AnalogOutZeroSpanState = AnalogOutZeroSpanState.Default;
            m_ScaleType = ScaleType.dBm;
            m_ScalePerDiv = 1.0;
            m_RefLevel = 0.0;
            m_AttenuationValue = 0.0;

            m_MultiSegmentSweep = false;
            m_CompensateZeroSpanTriggerDelay = false;
            // The request type is a base-class field. In this class it is set only here and never
            // in copyFrom.
            m_SacqReqType = SacqReqTypes.SAAcq;

            // The arrays are created once, here. copyFrom writes into these same arrays element by
            // element and does not replace them, so an array reference taken earlier through
            // DetectionModes, AverageTypes or VideoBandwidths sees the copied values.
            m_DetectionModes = new DetectorMode[MaxChannelCount];
            m_AverageTypes = new VBWAverageType[MaxChannelCount];
            m_ClearDetectorsFromPriorAbort = false;

            m_VideoBandwidths = new double[MaxChannelCount];

            // Every channel gets a defined default: Normal detection, Video averaging and a video
            // bandwidth of 10e6, that is ten million. This holds even though NumDetectors starts
            // at 1, so channels 1 to 3 are already filled before anyone enables them.
            for (int i = 0; i < MaxChannelCount; i++)
            {
                m_DetectionModes[i] = DetectorMode.Normal;
                m_AverageTypes[i] = VBWAverageType.Video;
                m_VideoBandwidths[i] = 10e6;
            }

            // Null means there is no preselection object. ToString then leaves out its line, and
            // copyFrom keeps it null when the source's is null.
            m_SoftwarePreselection = null;
            m_sweepRule = AutoSweepTimeRule.Normal;
        }

        /// <summary>
        /// Uses `as` to check the source type. When the source is a SacqBucketConfig, every field
        /// this class declares is copied, and so is the public delegate. Any other type makes `as`
        /// return null, and so does a null source; then the code traces an error and copies none of
        /// these fields. In both cases base.copyFrom runs afterwards with the original source, so
        /// the shared base settings are still copied when the types differ.
        /// </summary>
        public override void copyFrom(SacqBaseConfig source)
        {
            SacqBucketConfig sourceConfig = source as SacqBucketConfig;
            if (sourceConfig != null)
            {
                m_SweepRate = sourceConfig.m_SweepRate;
                m_SweepTime = sourceConfig.m_SweepTime;
                m_SegSweeptime = sourceConfig.m_SegSweeptime;
                m_BucketLengthCount = sourceConfig.m_BucketLengthCount;
                m_sweepSlopePositive = sourceConfig.m_sweepSlopePositive;
                // Some values are read through the source's property getters and others straight
                // from its fields. These getters only return their fields, so the result is the
                // same either way.
                m_DiscardBucketsAtEndOfSweepCount = sourceConfig.DiscardBucketsAtEndOfSweepCount;
                m_PostTrigDelay = sourceConfig.m_PostTrigDelay;
                m_FirstBucketOdd = sourceConfig.m_FirstBucketOdd;
                m_Interpolating = sourceConfig.m_Interpolating;
                m_BucketSubfactor = sourceConfig.m_BucketSubfactor;
                m_DiscardBuckets = sourceConfig.m_DiscardBuckets;
                m_AutoDiscardBuckets = sourceConfig.m_AutoDiscardBuckets;
                m_PieceFraction = sourceConfig.m_PieceFraction;
                m_RosenfellNormalA = sourceConfig.m_RosenfellNormalA;
                m_CompLeadDelay = sourceConfig.m_CompLeadDelay;
                m_CompLagDelay = sourceConfig.m_CompLagDelay;
                m_PostSweepCapture = sourceConfig.PostSweepCapture;
                m_VariableFirstBucketLengthCount = sourceConfig.VariableFirstBucketLengthCount;
                m_SweepLength = sourceConfig.m_SweepLength;
                m_emiBand = sourceConfig.m_emiBand;
                m_ContinuousCapture = sourceConfig.m_ContinuousCapture;
                m_IsFirstAcquisition = sourceConfig.m_IsFirstAcquisition;

                // Copied even though the constructor never sets it, so a copy takes the source's
                // range mode and not this object's Normal initializer.
                m_AdcRangeMode = sourceConfig.m_AdcRangeMode;

                m_AcqTimePerBucket = sourceConfig.m_AcqTimePerBucket;
                m_UpdateInterval = sourceConfig.m_UpdateInterval;
                m_NumDetectors = sourceConfig.m_NumDetectors;

                // Copies exactly MaxChannelCount entries into this object's own arrays. Both this
                // config's arrays and the source's must therefore have at least 4 entries. If a
                // shorter array was put in through an array setter, indexing it here throws
                // IndexOutOfRangeException. The arrays stay separate objects, so later edits to
                // the source's arrays do not reach this copy.
                for (int i = 0; i < MaxChannelCount; i++)
                {
                    m_DetectionModes[i] = sourceConfig.m_DetectionModes[i];
                    m_AverageTypes[i] = sourceConfig.m_AverageTypes[i];
                    m_VideoBandwidths[i] = sourceConfig.m_VideoBandwidths[i];
                }

                // Delegate references are copied as they are, so both configs call the same
                // target, and a null on the source makes this field null too.
                UpdateIntervalMethod = sourceConfig.UpdateIntervalMethod;

                m_MultiSegmentSweep = sourceConfig.MultiSegmentSweep;
                m_StartSegment = sourceConfig.m_StartSegment;
                m_EndSegment = sourceConfig.m_EndSegment;
                m_HWAccListSweep = sourceConfig.HWAccListSweep;
                m_PreselectorStepFreq = sourceConfig.PreselectorStepFreq;
                m_ScreenVideo = sourceConfig.ScreenVideo;
                m_AnalogOutType = sourceConfig.AnalogOutType;
                m_AnalogOutZeroSpanState = sourceConfig.AnalogOutZeroSpanState;
                m_ScaleType = sourceConfig.ScaleType;
                m_ScalePerDiv = sourceConfig.ScalePerDiv;
                m_RefLevel = sourceConfig.RefLevel;
                m_AttenuationValue = sourceConfig.AttenuationValue;

                // Calls Clone on the source's preselection object so the two configs do not share
                // one reference. The else branch makes sure that a null on the source clears any
                // preselection left from an earlier copy.
                if (sourceConfig.SoftwarePreselection != null)
                {
                    m_SoftwarePreselection = sourceConfig.SoftwarePreselection.Clone();
                }
                else
                {
                    m_SoftwarePreselection = null;
                }
                m_CompensateZeroSpanTriggerDelay = sourceConfig.CompensateZeroSpanTriggerDelay;
                m_UserTriggerDelay = sourceConfig.m_UserTriggerDelay;
                m_ClearDetectorsFromPriorAbort = sourceConfig.ClearDetectorsFromPriorAbort;

                m_sweepRule = sourceConfig.SweepRule;
            }
            else
            {
                // Traced at Error level even though the message text says Warning. None of this
                // class's fields change on this path, but the base copy below still runs.
                PhysicsTrace.Trace(TraceEventType.Error, "Warning: SacqBucketConfig::copyFrom()source not same type.");
            }

            // Runs on both branches and only after the fields above are set, so the base class
            // copies last.
            base.copyFrom(source);
        }

        public PelraRel.Physics.AutoSweepTimeRule SweepRule
        {
            get { return m_sweepRule; }
            set { m_sweepRule = value; }
        }

        public double SweepRate
        {
            get { return m_SweepRate; }
            set { m_SweepRate = value; }
        }

        public double SweepTime
        {
            get { return m_SweepTime; }
            set { m_SweepTime = value; }
        }

        public ulong SweepLength
        {
            get { return m_SweepLength; }
            set { m_SweepLength = value; }
        }

        public bool SweepSlopePositive
        {
            get { return m_sweepSlopePositive; }
            set { m_sweepSlopePositive = value; }
        }

        public double SegSweeptime
        {
            get { return m_SegSweeptime; }
            set { m_SegSweeptime = value; }
        }

        public uint BucketLengthCount
        {
            get { return m_BucketLengthCount; }
            set { m_BucketLengthCount = value; }
        }

        public ulong DiscardBucketsAtEndOfSweepCount
        {
            get { return m_DiscardBucketsAtEndOfSweepCount; }
            set { m_DiscardBucketsAtEndOfSweepCount = value; }
        }

        public uint VariableFirstBucketLengthCount
        {
            get { return m_VariableFirstBucketLengthCount; }
            set { m_VariableFirstBucketLengthCount = value; }
        }

        public double PostTrigDelay
        {
            get { return m_PostTrigDelay; }
            set { m_PostTrigDelay = value; }
        }

        public bool FirstBucketOdd
        {
            get { return m_FirstBucketOdd; }
            set { m_FirstBucketOdd = value; }
        }

        public bool Interpolating
        {
            get { return m_Interpolating; }
            set { m_Interpolating = value; }
        }

        public bool RosenfellNormalA
        {
            get { return m_RosenfellNormalA; }
            set { m_RosenfellNormalA = value; }
        }

        public double PieceFraction
        {
            get { return m_PieceFraction; }
            set { m_PieceFraction = value; }
        }

        public int BucketSubfactor
        {
            get { return m_BucketSubfactor; }
            set { m_BucketSubfactor = value; }
        }

        public int DiscardBuckets
        {
            get { return m_DiscardBuckets; }
            set { m_DiscardBuckets = value; }
        }

        public int AutoDiscardBuckets
        {
            get { return m_AutoDiscardBuckets; }
            set { m_AutoDiscardBuckets = value; }
        }

        public double UpdateInterval
        {
            get { return m_UpdateInterval; }
            set { m_UpdateInterval = value; }
        }

        public int CompLeadDelay
        {
            get { return m_CompLeadDelay; }
            set { m_CompLeadDelay = value; }
        }

        public int CompLagDelay
        {
            get { return m_CompLagDelay; }
            set { m_CompLagDelay = value; }
        }

        public int PostSweepCapture
        {
            get { return m_PostSweepCapture; }
            set { m_PostSweepCapture = value; }
        }

        public double AcqTimePerBucket
        {
            get { return m_AcqTimePerBucket; }
            set { m_AcqTimePerBucket = value; }
        }

        /// <summary>
        /// Reads and writes channel 0 of m_VideoBandwidths. Setting VideoBandwidth = 3e6 also makes
        /// VideoBandwidths[0] equal 3e6, and copyFrom carries that value with the array.
        /// </summary>
        public double VideoBandwidth
        {
            get { return m_VideoBandwidths[0]; }
            set { m_VideoBandwidths[0] = value; }
        }

        /// <summary>
        /// Channel 0 of m_DetectionModes; this and the element of DetectionModes at index 0 are one
        /// value.
        /// </summary>
        public DetectorMode DetectionMode
        {
            get { return m_DetectionModes[0]; }
            set { m_DetectionModes[0] = value; }
        }

        /// <summary>
        /// Channel 0 of m_AverageTypes; this and the element of AverageTypes at index 0 are one
        /// value.
        /// </summary>
        public VBWAverageType AverageType
        {
            get { return m_AverageTypes[0]; }
            set { m_AverageTypes[0] = value; }
        }

        /// <summary>
        /// Starts at 1. Nothing in this class limits it to MaxChannelCount or ties it to the array
        /// lengths.
        /// </summary>
        public int NumDetectors
        {
            get { return m_NumDetectors; }
            set { m_NumDetectors = value; }
        }

        /// <summary>
        /// The getter hands out the internal array, so a caller's writes into it change this config
        /// directly. The setter stores the caller's array itself, so the two then share it. The
        /// same holds for DetectionModes and AverageTypes.
        /// </summary>
        public double[] VideoBandwidths
        {
            get { return m_VideoBandwidths; }
            set { m_VideoBandwidths = value; }
        }

        public DetectorMode[] DetectionModes
        {
            get { return m_DetectionModes; }
            set { m_DetectionModes = value; }
        }

        public VBWAverageType[] AverageTypes
        {
            get { return m_AverageTypes; }
            set { m_AverageTypes = value; }
        }

        /// <summary>
        /// Static, so every instance reports the same count. It returns the constant and not the
        /// current array lengths.
        /// </summary>
        public static int MaxChannelCount
        {
            get
            {
                return sm_MaxChannelCount;
            }
        }

        public ADCAutoRangeMode AdcRangeMode
        {
            get { return m_AdcRangeMode; }
            set { m_AdcRangeMode = value; }
        }

        /// <summary>
        /// Not set by the constructor, so it starts false, the same as EndSegment below.
        /// </summary>
        public bool StartSegment
        {
            get { return m_StartSegment; }
            set { m_StartSegment = value; }
        }

        public bool EndSegment
        {
            get { return m_EndSegment; }
            set { m_EndSegment = value; }
        }

        public bool HWAccListSweep
        {
            get { return m_HWAccListSweep; }
            set { m_HWAccListSweep = value; }
        }

        public double PreselectorStepFreq
        {
            get { return m_PreselectorStepFreq; }
            set { m_PreselectorStepFreq = value; }
        }

        public EmiBand emiBand
        {
            get { return m_emiBand; }
            set { m_emiBand = value; }
        }

        public bool ContinuousCapture
        {
            get { return m_ContinuousCapture; }
            set { m_ContinuousCapture = value; }
        }

        public bool IsFirstAcquisition
        {
            get { return m_IsFirstAcquisition; }
            set { m_IsFirstAcquisition = value; }
        }

        public bool ScreenVideo
        {
            get { return m_ScreenVideo; }
            set { m_ScreenVideo = value; }
        }

        public AnalogOutType AnalogOutType
        {
            get { return m_AnalogOutType; }
            set { m_AnalogOutType = value; }
        }

        public AnalogOutZeroSpanState AnalogOutZeroSpanState
        {
            get { return m_AnalogOutZeroSpanState; }
            set { m_AnalogOutZeroSpanState = value; }
        }

        public ScaleType ScaleType
        {
            get { return m_ScaleType; }
            set { m_ScaleType = value; }
        }

        public double ScalePerDiv
        {
            get { return m_ScalePerDiv; }
            set { m_ScalePerDiv = value; }
        }

        public double RefLevel
        {
            get { return m_RefLevel; }
            set { m_RefLevel = value; }
        }

        public double AttenuationValue
        {
            get { return m_AttenuationValue; }
            set { m_AttenuationValue = value; }
        }

        public bool MultiSegmentSweep
        {
            get { return m_MultiSegmentSweep; }
            set { m_MultiSegmentSweep = value; }
        }

        public bool CompensateZeroSpanTriggerDelay
        {
            get { return m_CompensateZeroSpanTriggerDelay; }
            set { m_CompensateZeroSpanTriggerDelay = value; }
        }

        /// <summary>
        /// Not set by the constructor, so it starts at 0.0. It is copied by copyFrom but does not
        /// appear in ToString.
        /// </summary>
        public double UserTriggerDelay
        {
            get { return m_UserTriggerDelay; }
            set { m_UserTriggerDelay = value; }
        }

        public bool ClearDetectorsFromPriorAbort
        {
            get { return m_ClearDetectorsFromPriorAbort; }
            set { m_ClearDetectorsFromPriorAbort = value; }
        }

        /// <summary>
        /// The getter returns the stored object itself and the setter stores the caller's
        /// reference. Only copyFrom makes a separate copy, by calling Clone.
        /// </summary>
        public SoftwarePreselectionConfig SoftwarePreselection
        {
            get { return m_SoftwarePreselection; }
            set { m_SoftwarePreselection = value; }
        }

        /// <summary>
        /// Builds one line per setting in the form " Name value \r\n". For example, a freshly built
        /// config gives " SweepTime 0.1 \r\n". The list mixes base-class values, such as
        /// AcquisitionPoints, IfBw and SampleTime, with this class's own. For the per-channel
        /// arrays it shows only channel 0. Interpolating, SweepSlopePositive, BucketSubfactor,
        /// UserTriggerDelay and SweepRule are not printed, so two configs that differ only in those
        /// give the same text. Numbers use double.ToString with the current culture.
        /// </summary>
        public override string ToString()
        {
            StringBuilder ss = new StringBuilder();
            ss.AppendFormat(" AcqTimePerBucket {0} \r\n", this.AcqTimePerBucket.ToString());
            ss.AppendFormat(" AcquisitionPoints {0} \r\n", this.AcquisitionPoints.ToString());
            ss.AppendFormat(" AdcDitherMode {0} \r\n", this.AdcDitherMode);
            ss.AppendFormat(" AdcRangeMode {0} \r\n", this.AdcRangeMode);
            ss.AppendFormat(" ArbitrarySampleRate {0} \r\n", this.ArbitrarySampleRate.ToString());
            ss.AppendFormat(" AutoDiscardBuckets {0} \r\n", this.AutoDiscardBuckets.ToString());
            ss.AppendFormat(" AverageType {0} \r\n", this.AverageType);
            ss.AppendFormat(" BucketLengthCount {0} \r\n", this.BucketLengthCount.ToString());
            ss.AppendFormat(" DiscardBucketsAtEndOfSweepCount {0} \r\n", this.DiscardBucketsAtEndOfSweepCount.ToString());
            ss.AppendFormat(" CompLagDelay {0} \r\n", this.CompLagDelay.ToString());
            ss.AppendFormat(" CompLeadDelay {0} \r\n", this.CompLeadDelay.ToString());
            ss.AppendFormat(" DetectionMode {0} \r\n", this.DetectionMode);
            ss.AppendFormat(" DIFHwType {0} \r\n", this.DIFHwType);
            ss.AppendFormat(" DiscardBuckets {0} \r\n", this.DiscardBuckets.ToString());
            ss.AppendFormat(" EndSegment {0} \r\n", this.EndSegment.ToString());
            ss.AppendFormat(" FeGain {0} \r\n", this.FeGain.ToString());
            ss.AppendFormat(" FirstBucketOdd {0} \r\n", this.FirstBucketOdd.ToString());
            ss.AppendFormat(" HWAccListSweep {0} \r\n", this.HWAccListSweep.ToString());
            ss.AppendFormat(" IfBw {0} \r\n", this.IfBw.ToString());
            ss.AppendFormat(" IfBwType {0} \r\n", this.IfBwType);
            ss.AppendFormat(" IFType {0} \r\n", this.IFType);
            ss.AppendFormat(" IfWideMax {0} \r\n", this.IfWideMax.ToString());
            ss.AppendFormat(" IsCalCapture {0} \r\n", this.IsCalCapture.ToString());
            // Shows the static channel count, which is always 4, and not the actual array lengths.
            ss.AppendFormat(" MaxChannelCount {0} \r\n", MaxChannelCount.ToString());
            ss.AppendFormat(" NumDetectors {0} \r\n", this.NumDetectors.ToString());
            ss.AppendFormat(" PieceFraction {0} \r\n", this.PieceFraction.ToString());
            ss.AppendFormat(" PointOffset {0} \r\n", this.PointOffset.ToString());
            ss.AppendFormat(" PostSweepCapture {0} \r\n", this.PostSweepCapture.ToString());
            ss.AppendFormat(" PostTrigDelay {0} \r\n", this.PostTrigDelay.ToString());
            ss.AppendFormat(" PreselectorStepFreq {0} \r\n", this.PreselectorStepFreq.ToString());
            ss.AppendFormat(" RecycleMode {0} \r\n", this.RecycleMode);
            ss.AppendFormat(" RosenfellNormalA {0} \r\n", this.RosenfellNormalA.ToString());
            ss.AppendFormat(" SacqReqType {0} \r\n", this.SacqReqType);
            ss.AppendFormat(" SampleTime {0} \r\n", this.SampleTime.ToString());
            ss.AppendFormat(" SegSweeptime {0} \r\n", this.SegSweeptime.ToString());
            ss.AppendFormat(" SpectralInversion {0} \r\n", this.SpectralInversion.ToString());
            ss.AppendFormat(" StartFreqRfFlatGain {0} \r\n", this.StartFreqRfFlatGain.ToString());
            ss.AppendFormat(" StartSegment {0} \r\n", this.StartSegment.ToString());
            ss.AppendFormat(" SweepLength {0} \r\n", this.SweepLength.ToString());
            ss.AppendFormat(" SweepRate {0} \r\n", this.SweepRate.ToString());
            ss.AppendFormat(" SweepTime {0} \r\n", this.SweepTime.ToString());
            ss.AppendFormat(" TriggerDelaySec {0} \r\n", this.TriggerDelaySec.ToString());
            ss.AppendFormat(" UpdateInterval {0} \r\n", this.UpdateInterval.ToString());
            ss.AppendFormat(" UseAcqThread {0} \r\n", this.UseAcqThread.ToString());
            ss.AppendFormat(" UseCorrections {0} \r\n", this.UseCorrections.ToString());
            ss.AppendFormat(" UsePrefilterCompensation {0} \r\n", this.UsePrefilterCompensation.ToString());
            ss.AppendFormat(" VariableFirstBucketLengthCount {0} \r\n", this.VariableFirstBucketLengthCount.ToString());
            ss.AppendFormat(" VideoBandwidth {0} \r\n", this.VideoBandwidth.ToString());
            ss.AppendFormat(" VideoDecimation {0} \r\n", this.VideoDecimation.ToString());
            ss.AppendFormat(" VideoDecimationMode {0} \r\n", this.VideoDecimationMode);
            ss.AppendFormat(" EmiBand {0} \r\n", this.emiBand);
            ss.AppendFormat(" ContinuousCapture {0} \r\n", this.ContinuousCapture);
            ss.AppendFormat(" IsFirstAcquisition {0} \r\n", this.IsFirstAcquisition);
            ss.AppendFormat(" ScreenVideo {0} \r\n", this.ScreenVideo);
            ss.AppendFormat(" AnalogOutType {0} \r\n", this.AnalogOutType);
            ss.AppendFormat(" AnalogOutZeroSpanState {0} \r\n", this.AnalogOutZeroSpanState);
            ss.AppendFormat(" ScaleType {0} \r\n", this.ScaleType);
            ss.AppendFormat(" ScalePerDiv {0} \r\n", this.ScalePerDiv.ToString());
            ss.AppendFormat(" RefLevel {0} \r\n", this.RefLevel);
            ss.AppendFormat(" AttenuationValue {0} \r\n", this.AttenuationValue);
            ss.AppendFormat(" MultiSegmentSweep {0} \r\n", this.MultiSegmentSweep);
            ss.AppendFormat(" CompensateZeroSpanTriggerDelay {0} \r\n", this.CompensateZeroSpanTriggerDelay);
            ss.AppendFormat(" ClearDetectorsFromPriorAbort {0} \r\n", this.ClearDetectorsFromPriorAbort);
            // The preselection line is added only when an object is set, so a null preselection
            // just shortens the text and causes no exception.
            if (this.SoftwarePreselection != null)
            {
                ss.AppendFormat(" SoftwarePreselection {0} \r\n", this.SoftwarePreselection.ToString());
            }
            return ss.ToString();
        }

        #region Local Data
        private double m_SweepRate;
        private double m_SweepTime;
        private double m_SegSweeptime;
        private UInt32 m_BucketLengthCount;
        private bool m_sweepSlopePositive;
        private UInt64 m_DiscardBucketsAtEndOfSweepCount;
        private UInt32 m_VariableFirstBucketLengthCount;
        private double m_PostTrigDelay;
        private bool m_FirstBucketOdd;
        private bool m_Interpolating;
        private int m_BucketSubfactor;
        private int m_DiscardBuckets;
        private int m_AutoDiscardBuckets;
        private double m_PieceFraction;
        private bool m_RosenfellNormalA;
        private int m_CompLeadDelay;
        private int m_CompLagDelay;
        private int m_PostSweepCapture;
        private UInt64 m_SweepLength;
        private double m_AcqTimePerBucket;
        private double m_UpdateInterval;
        private bool m_StartSegment;
        private bool m_EndSegment;
        private bool m_HWAccListSweep;
        private double m_PreselectorStepFreq;
        private int m_NumDetectors;
        private double[] m_VideoBandwidths;
        private DetectorMode[] m_DetectionModes;
        private VBWAverageType[] m_AverageTypes;
        /// <summary>
        /// This initializer and the constructor both give Invalid, so the starting value is the
        /// same whichever one runs last.
        /// </summary>
        private EmiBand m_emiBand = EmiBand.Invalid;

        /// <summary>
        /// The constructor never sets this field, so this initializer decides its starting value.
        /// </summary>
        private ADCAutoRangeMode m_AdcRangeMode = ADCAutoRangeMode.Normal;
        private bool m_ContinuousCapture;
        private bool m_IsFirstAcquisition;
        private bool m_ScreenVideo;
        private double m_ScalePerDiv;
        private double m_RefLevel;
        private double m_AttenuationValue;
        private bool m_MultiSegmentSweep;
        private bool m_CompensateZeroSpanTriggerDelay;
        private AnalogOutType m_AnalogOutType = AnalogOutType.DefaultSetting;
        private ScaleType m_ScaleType = ScaleType.dBm;
        /// <summary>
        /// The constructor runs after this initializer and replaces Off with
        /// AnalogOutZeroSpanState.Default, so every new instance starts at Default.
        /// </summary>
        private AnalogOutZeroSpanState m_AnalogOutZeroSpanState = AnalogOutZeroSpanState.Off;
        private double m_UserTriggerDelay;
        private SoftwarePreselectionConfig m_SoftwarePreselection;
        private bool m_ClearDetectorsFromPriorAbort;

        private AutoSweepTimeRule m_sweepRule;
        #endregion
    }


    /// <summary>
    /// Adds a single setting, AccuracyMode, to the base config and marks the request as
    /// FreqCountAcq in its constructor.
    /// </summary>
    public class SacqFreqCountConfig : SacqBaseConfig
    {
        public SacqFreqCountConfig()
        {
            m_SacqReqType = SacqReqTypes.FreqCountAcq;
        }

        /// <summary>
        /// Same pattern as the bucket config. AccuracyMode is copied only from a source of this
        /// type, and any other or null source is traced at Information level. base.copyFrom then
        /// runs with the original source either way.
        /// </summary>
        public override void copyFrom(SacqBaseConfig source)
        {
            SacqFreqCountConfig sourceConfig = source as SacqFreqCountConfig;
            if (sourceConfig != null)
            {
                this.m_AccuracyMode = sourceConfig.AccuracyMode;
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Information, "Warning: SacqFreqCountConfig::copyFrom()source not same type.");
            }
            base.copyFrom(source);
        }

        public FrequencyCountAccuracy AccuracyMode
        {
            get { return m_AccuracyMode; }
            set { m_AccuracyMode = value; }
        }

        /// <summary>
        /// Has no initializer and the constructor does not set it, so it starts at the enum's zero
        /// value until it is set or copied.
        /// </summary>
        private FrequencyCountAccuracy m_AccuracyMode;
    }

    /// <summary>
    /// Has no base class, fields or behaviour; its empty constructor is the only member.
    /// </summary>
    public class SacqListSeqConfig
    {
        public SacqListSeqConfig()
        {
        }
    }

    /// <summary>
    /// Holds what one acquisition reported: point counts, the IF bandwidth, decimation and sample
    /// period actually used, over-range and data-loss flags, and the trigger timing parts. Every
    /// value is a plain field behind a get/set property, and copyFrom moves all of them at once.
    /// </summary>
    public class SacqBaseResult
    {
        public SacqBaseResult()
        {
        }

        #region public methods

        public bool PreviewOnly
        {
            get { return m_PreviewOnly; }
            set { m_PreviewOnly = value; }
        }

        /// <summary>
        /// Virtual so subclasses can override it. copyFrom reads and writes the backing field
        /// directly, though, so an override does not change what gets copied.
        /// </summary>
        public virtual int AcquiredPoints
        {
            get { return m_AcquiredPoints; }
            set { m_AcquiredPoints = value; }
        }

        /// <summary>
        /// A separate field from AcquiredPoints. Setting one leaves the other unchanged in this
        /// class, so code that fills only one of them must not expect the other to follow.
        /// </summary>
        public virtual long AcquiredPoints64
        {
            get { return m_AcquiredPoints64; }
            set { m_AcquiredPoints64 = value; }
        }

        public virtual double ActualIFBW
        {
            get { return m_ActualIFBW; }
            set { m_ActualIFBW = value; }
        }

        public int DecimationRatio
        {
            get { return m_DecimationRatio; }
            set { m_DecimationRatio = value; }
        }

        public int IfBwDelay
        {
            get { return m_IfBwDelay; }
            set { m_IfBwDelay = value; }
        }

        public bool AcqWasAutoTrig
        {
            get { return m_AcqWasAutoTrig; }
            set { m_AcqWasAutoTrig = value; }
        }

        public SacqStatusCODE SacqStatus
        {
            get { return m_SacqStatus; }
            set { m_SacqStatus = value; }
        }

        public bool SpectralInversion
        {
            get { return m_SpectralInversion; }
            set { m_SpectralInversion = value; }
        }

        public bool ADCOverRange
        {
            get { return m_ADCOverRange; }
            set { m_ADCOverRange = value; }
        }

        public bool FIROverRange
        {
            get { return m_FIROverRange; }
            set { m_FIROverRange = value; }
        }

        public bool DataLost
        {
            get { return m_DataLost; }
            set { m_DataLost = value; }
        }

        public double TriggerInterpTimeInSecs
        {
            get { return m_TriggerInterpTimeInSecs; }
            set { m_TriggerInterpTimeInSecs = value; }
        }

        public double TriggerDelayRemainderInSecs
        {
            get { return m_TriggerDelayRemainderInSecs; }
            set { m_TriggerDelayRemainderInSecs = value; }
        }

        public double SyncTriggerDelayInSecs
        {
            get { return m_SyncTriggerDelayInSecs; }
            set { m_SyncTriggerDelayInSecs = value; }
        }

        public UInt64 SweepLength
        {
            get { return m_SweepLength; }
            set { m_SweepLength = value; }
        }

        public virtual int ActualVideoDecimation
        {
            get { return m_ActualVideoDecimation; }
            set { m_ActualVideoDecimation = value; }
        }

        public double AuxTriggerDelayInSecs
        {
            get { return m_AuxTriggerDelayInSecs; }
            set { m_AuxTriggerDelayInSecs = value; }
        }

        /// <summary>
        /// Virtual like AcquiredPoints, and copyFrom likewise copies its backing field without
        /// going through any override.
        /// </summary>
        public virtual double ActualSamplePeriod
        {
            get { return m_ActualSamplePeriod; }
            set { m_ActualSamplePeriod = value; }
        }

        public IFTypes ActualIFType
        {
            get { return m_ActualIFType; }
            set { m_ActualIFType = value; }
        }

        public bool RFPreselOverloaded
        {
            get { return m_RFPreselOverloaded; }
            set { m_RFPreselOverloaded = value; }
        }

        public bool BitPacking32Bits
        {
            get { return m_BitPacking32Bits; }
            set { m_BitPacking32Bits = value; }
        }

        public bool IFFlatnessExtended
        {
            get { return m_IFFlatnessExtended; }
            set { m_IFFlatnessExtended = value; }
        }

        public double DBFS
        {
            get { return m_DBFS; }
            set { m_DBFS = value; }
        }

        public AIFSignalRouteConfig.DualIFConfiguration DualIFSetting
        {
            get { return m_DualIFSetting; }
            set { m_DualIFSetting = value; }
        }

        public int MinNumberOfFFTs
        {
            get { return m_MinNumberOfFFTs; }
            set { m_MinNumberOfFFTs = value; }
        }

        public double TQTTimeStepSize
        {
            get { return m_TQTTimeStepSize; }
            set { m_TQTTimeStepSize = value; }
        }

        #endregion

        #region public virtual methods

        /// <summary>
        /// Copies each of the 27 fields of this class straight from the source, including the
        /// private ones, and bypasses the virtual properties. copyType is not read in this method
        /// body. The source must not be null, because reading its fields would throw
        /// NullReferenceException.
        /// </summary>
        public virtual void copyFrom(SacqBaseResult source, SacqCopyType copyType)
        {
            this.m_PreviewOnly = source.m_PreviewOnly;
            this.m_AcquiredPoints = source.m_AcquiredPoints;
            this.m_AcquiredPoints64 = source.m_AcquiredPoints64;
            this.m_AcqWasAutoTrig = source.m_AcqWasAutoTrig;
            this.m_ActualIFBW = source.m_ActualIFBW;
            this.m_DecimationRatio = source.m_DecimationRatio;
            this.m_IfBwDelay = source.m_IfBwDelay;
            this.m_SpectralInversion = source.m_SpectralInversion;
            this.m_SacqStatus = source.m_SacqStatus;
            this.m_ADCOverRange = source.m_ADCOverRange;
            this.m_FIROverRange = source.m_FIROverRange;
            this.m_DataLost = source.m_DataLost;
            this.m_TriggerInterpTimeInSecs = source.m_TriggerInterpTimeInSecs;
            this.m_TriggerDelayRemainderInSecs = source.m_TriggerDelayRemainderInSecs;
            this.m_SyncTriggerDelayInSecs = source.m_SyncTriggerDelayInSecs;
            this.m_ActualVideoDecimation = source.m_ActualVideoDecimation;
            // Reads through the non-virtual SweepLength property, which only returns the field, so
            // the result matches a direct field copy.
            this.m_SweepLength = source.SweepLength;
            this.m_AuxTriggerDelayInSecs = source.m_AuxTriggerDelayInSecs;
            this.m_ActualIFType = source.m_ActualIFType;
            this.m_ActualSamplePeriod = source.m_ActualSamplePeriod;
            this.m_RFPreselOverloaded = source.m_RFPreselOverloaded;
            this.m_BitPacking32Bits = source.m_BitPacking32Bits;
            this.m_IFFlatnessExtended = source.m_IFFlatnessExtended;
            this.m_DBFS = source.m_DBFS;
            this.m_DualIFSetting = source.m_DualIFSetting;
            this.m_MinNumberOfFFTs = source.m_MinNumberOfFFTs;
            this.m_TQTTimeStepSize = source.m_TQTTimeStepSize;
        }

        /// <summary>
        /// Empty in this class, so calling it on a plain SacqBaseResult does nothing.
        /// </summary>
        public virtual void SetBufferRef(SacqBaseResult resultInfo) { }

        /// <summary>
        /// Empty in this class as well; it neither reads acqConfig nor sizes anything here.
        /// </summary>
        public virtual void SetDataBufferSize(SacqBaseConfig acqConfig) { }
        #endregion

        #region Local Data
        private int m_AcquiredPoints;
        private Int64 m_AcquiredPoints64;
        private bool m_PreviewOnly;
        private bool m_AcqWasAutoTrig;
        private double m_ActualIFBW;
        /// <summary>
        /// Has no access modifier, so it is private by default, the same as the fields around it.
        /// It starts at None until it is set or copied.
        /// </summary>
        IFTypes m_ActualIFType = IFTypes.None;
        private bool m_SpectralInversion;
        private int m_DecimationRatio;
        private int m_IfBwDelay;
        private bool m_ADCOverRange;
        private bool m_FIROverRange;
        private bool m_DataLost;
        private double m_TriggerInterpTimeInSecs;
        private double m_TriggerDelayRemainderInSecs;
        private double m_SyncTriggerDelayInSecs;
        private int m_ActualVideoDecimation;
        private SacqStatusCODE m_SacqStatus;
        private UInt64 m_SweepLength;
        private double m_AuxTriggerDelayInSecs;
        private double m_ActualSamplePeriod;
        private bool m_RFPreselOverloaded;
        private bool m_BitPacking32Bits;
        private bool m_IFFlatnessExtended;
        /// <summary>
        /// Starts at Double.MinValue, not 0, so it keeps that value until something assigns or
        /// copies a level.
        /// </summary>
        private double m_DBFS = Double.MinValue;
        /// <summary>
        /// Starts as Single; copyFrom overwrites it with the source's setting.
        /// </summary>
        private AIFSignalRouteConfig.DualIFConfiguration m_DualIFSetting = AIFSignalRouteConfig.DualIFConfiguration.Single;
        private int m_MinNumberOfFFTs;
        private double m_TQTTimeStepSize;
        #endregion
    }

    /// <summary>
    /// Adds no fields. Its copyFrom only passes source and copyType on to SacqIQResult.
    /// </summary>
    public class SacqHardwareFFTResult : SacqIQResult
    {
        public SacqHardwareFFTResult()
        {
        }

        public override void copyFrom(SacqBaseResult source, SacqCopyType copyType)
        {
            base.copyFrom(source, copyType);
        }
    }
}
