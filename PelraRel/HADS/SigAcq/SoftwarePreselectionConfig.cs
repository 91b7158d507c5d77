/*
 * Holds the software image-preselection settings for one sweep and turns them into per-segment
 * decisions. The constructor deep-copies the suppression list, raises the update rate to at least
 * one bucket time, and derives a buckets-per-update budget; the TotalSweepTime and
 * TotalNumberOfBuckets setters recompute that budget but do not redo the update-rate clamp. A
 * Policy has to be set before BuildSoftwarePreselectionSegments runs, and
 * SoftwarePreselectedSegment answers false without one. GetDecimationFactor stores BucketSpan,
 * which LOShift multiplies by BucketOffset for the segment held in ActiveSegment, and ImageShift
 * also reads that segment. EvaluateSweep may raise the update rate and returns false whenever it
 * changed it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HADS;
using PelraRel.Physics;
using PelraRel.SAPhysics.SweptBuckets;

namespace HADS.SigAcq
{
    public class SoftwarePreselectionConfig
    {
        /// <summary>
        /// Upper bound of 10,000,000 buckets, applied by LimitBuckets in enhanced mode and to the
        /// product of decimation and total buckets in GetDecimationFactor.
        /// </summary>
        private const int MaxBuckets = 10000000;
        /// <summary>
        /// Floor chosen when the FS2 option is present, though the constructor replaces it with 4
        /// right afterwards.
        /// </summary>
        private const int MinBucketsFS2 = 1000;       

        private ImageShiftFrequency m_ImageShiftType;
        private bool m_ImageShift;
        private ImageProtectMode m_ImageMode;
        /// <summary>
        /// Defaults to 100; LOShift multiplies it by m_BucketSpan for IF-shift segments.
        /// </summary>
        private int m_BucketOffset = 100;
        /// <summary>
        /// Buckets that fit in one update period, floor(update rate / bucket time); 0 turns off the
        /// per-segment reduction in LimitBuckets.
        /// </summary>
        private int m_BucketsPerUpdate;
        private double m_TotalSweepTime;
        private int m_TotalNumberOfBuckets;
        private double m_UpdateRate;
        private bool m_PreselectorBypass;
        /// <summary>
        /// Instance field rather than a constant because the constructor overwrites it; it is the
        /// lowest per-method share LimitBuckets hands out.
        /// </summary>
        private int MinBuckets = 2000;
        /// <summary>
        /// Frequency width of one bucket after decimation, written by GetDecimationFactor or the
        /// BucketSpan setter.
        /// </summary>
        private double m_BucketSpan;

        //Member attributes set at constructor
        private IList<SoftwareImageSuppressionInfo> m_SoftwareImageSuppressionInfo;
        private SoftwarePreselectionPolicy m_Policy;
        private SweepSegmentInfo m_ActiveSegment;
        /// <summary>
        /// Union of the preselection methods used by BuildSoftwarePreselectionSegments; no member
        /// here removes entries, so it grows across calls.
        /// </summary>
        private List<SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum> m_ActiveBackgroundTraces;
       
        private bool m_SweepEvaluationRequired;

        /// <summary>
        /// Selects which preselection methods BuildSoftwarePreselectionSegments keeps; false unless
        /// set through RTSAPreselection or copied by Clone.
        /// </summary>
        private bool m_RTSAPreselection;
        
        

        public SoftwarePreselectionConfig(bool imageShiftIn, ImageProtectMode imageModeIn, IList<SoftwareImageSuppressionInfo> supressionInfoIn, bool preselectorBypass, double totalSweepTime, int totalNumberofBuckets, double updateRate, ImageShiftFrequency imageShiftTypeIn)
        {
            if (PathModelOptions.Instance.IsOption("FS2"))
            {
                MinBuckets = MinBucketsFS2;
            }

            #region Overrides minimum of 2,000 buckets to 4
            // Runs unconditionally, so MinBuckets is 4 for every instance built by this
            // constructor whatever the FS2 check chose; the parameterless constructor keeps 2000.
            MinBuckets = 4;
            #endregion
            
            m_ImageShiftType = imageShiftTypeIn;
            m_ImageShift = imageShiftIn;
            m_ImageMode = imageModeIn;
            m_TotalSweepTime = totalSweepTime;
            m_TotalNumberOfBuckets = totalNumberofBuckets;
            m_UpdateRate = updateRate;            
            m_PreselectorBypass = preselectorBypass;
            m_ActiveBackgroundTraces = new List<SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum>();
            m_SweepEvaluationRequired = false;

            // Each entry is cloned so later edits to the caller's entries do not reach this
            // configuration; a null list stays null rather than becoming empty.
            if (supressionInfoIn != null)
            {
                m_SoftwareImageSuppressionInfo = new List<SoftwareImageSuppressionInfo>();
                foreach (SoftwareImageSuppressionInfo info in supressionInfoIn)
                {
                    m_SoftwareImageSuppressionInfo.Add((SoftwareImageSuppressionInfo)info.Clone());
                }
            }
            else
            {
                m_SoftwareImageSuppressionInfo = null;
            }

            // The clamp runs before the budget so the budget uses the raised rate; for example 1 s
            // over 1024 buckets is a bucket time of 1/1024 s, and an update rate of 0.25 s gives
            // floor(0.25 × 1024) = 256 buckets per update.
            LimitUpdateRate();
            SetBucketsPerUpdate();
            
        }

        /// <summary>
        /// Empty configuration with bypass on, image protection off and zero totals; both clamps
        /// are skipped, so m_BucketsPerUpdate is 0 and LimitBuckets never reduces a request.
        /// </summary>
        public SoftwarePreselectionConfig()
        {
            m_ImageShiftType = ImageShiftFrequency.None;
            m_ImageShift = false;
            m_ImageMode = ImageProtectMode.NotEnabled;
            m_PreselectorBypass = true;
            m_TotalSweepTime = 0;
            m_TotalNumberOfBuckets = 0;
            m_UpdateRate = 0;
            m_BucketsPerUpdate = 0;
            m_SoftwareImageSuppressionInfo = null;
            m_ActiveBackgroundTraces = new List<SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum>();
            m_SweepEvaluationRequired = false;
        }

        public int BucketOffset
        {
            get { return m_BucketOffset; }
            set { m_BucketOffset = value; }        
        }

        /// <summary>
        /// Read by SoftwarePreselectedSegment: while false, only policy bands that ignore the
        /// preselector qualify.
        /// </summary>
        public bool BypassHwPreselector
        {
            get { return m_PreselectorBypass; }
            set { m_PreselectorBypass = value; }
        }

        /// <summary>
        /// Write-only; a null policy makes SoftwarePreselectedSegment return false and SigmaFactor
        /// fall back to its default.
        /// </summary>
        public SoftwarePreselectionPolicy Policy
        {
            set { m_Policy = value; }
        }

        /// <summary>
        /// Hands out the live list rather than a copy, so callers see later additions and their own
        /// edits change this instance.
        /// </summary>
        public List<SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum> ActiveBackgroundTraces
        {
            get { return m_ActiveBackgroundTraces; }
        }

        /// <summary>
        /// Without a policy the factor is 3√2, about 4.243.
        /// </summary>
        public double SigmaFactor
        {
            get
            {
                if (m_Policy != null)
                    return m_Policy.SigmaFactor;
                else
                    return 3 * Math.Sqrt(2);
            }
        }

        /// <summary>
        /// Uses the same mode split as DoingImageShifting; any mode not listed gives false.
        /// </summary>
        public bool MixedLoMode 
        {
            get 
            {
                switch (m_ImageMode)
                {
                    case ImageProtectMode.NotEnabled:
                    case ImageProtectMode.SinglePeakPreservAutoIF:
                    case ImageProtectMode.MultiPeakProgAutoIF:
                        return false;
                    case ImageProtectMode.PreselectedPeakPreservAutoIF:
                    case ImageProtectMode.EnhancedMultiPeakProgAutoIF:
                        return true;
                }
                return false;  
            }
        }
            


        public ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }

        public double BucketSpan
        {
            get { return m_BucketSpan; }
            set { m_BucketSpan = value; }
        }

        /// <summary>
        /// Precedence: an explicit image shift gives MixAlternate; otherwise a shift type other
        /// than None maps straight to its mixer state; otherwise the active segment's state
        /// decides, but only in the two image-shifting modes and only when a segment is set.
        /// </summary>
        public PreselectorMixerState ImageShift
        {
            get
            {
                if (m_ImageShift == true)
                {
                    return PreselectorMixerState.MixAlternate;
                }
                else
                {
                    if (m_ImageShiftType != ImageShiftFrequency.None)
                    {                        
                        switch (m_ImageShiftType)
                        {
                            case ImageShiftFrequency.None:
                                return PreselectorMixerState.Normal;
                            case ImageShiftFrequency.AlternateMixerInput:
                                return PreselectorMixerState.MixAlternate;
                            case ImageShiftFrequency.ThreeTwentyTwoPtFive:
                                return PreselectorMixerState.Mix322_5;
                            case ImageShiftFrequency.NineNineTwoTwoPtFive:
                                return PreselectorMixerState.Mix9922_5;                            
                        }
                        return PreselectorMixerState.Normal;
                    }

                    if (DoingImageShifting() && (m_ActiveSegment != null))
                    {
                        switch (m_ActiveSegment.SoftwarePreselectionState)
                        {
                            case SoftwarePreselectionType.none:
                            case SoftwarePreselectionType.AccumulationSegment:
                                return PreselectorMixerState.Normal;
                            case SoftwarePreselectionType.AlternateMixerSegment:
                            case SoftwarePreselectionType.AlternateImageShiftSegment:
                                return PreselectorMixerState.MixAlternate;
                            case SoftwarePreselectionType.Alternate3225Segment:
                                return PreselectorMixerState.Mix322_5;
                            case SoftwarePreselectionType.Alternate99225Segment:
                                return PreselectorMixerState.Mix9922_5;                            
                            default:
                                return PreselectorMixerState.Normal;
                        }
                    }
                    else
                    {
                        return PreselectorMixerState.Normal;
                    }

                }
            }
        }

        /// <summary>
        /// Nonzero only for an AlternateImageShiftSegment; a bucket span of 1000 with the default
        /// offset of 100 gives 100000, and any other segment or a null segment gives 0.
        /// </summary>
        public double LOShift
        {
            get
            {
                if (m_ActiveSegment !=null) 
                {                 
                    switch (m_ActiveSegment.SoftwarePreselectionState)
                    {                        
                        case SoftwarePreselectionType.AlternateImageShiftSegment:                                                
                            return m_BucketSpan * this.m_BucketOffset;                        
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Stored by reference, so changes made to the segment elsewhere are visible here, and
        /// Clone shares the same object.
        /// </summary>
        public SweepSegmentInfo ActiveSegment
        {
            get { return m_ActiveSegment; }
            set { m_ActiveSegment = value; }
        }

        /// <summary>
        /// Recomputes the bucket budget with the current update rate; the update-rate clamp from
        /// the constructor is not reapplied.
        /// </summary>
        public double TotalSweepTime
        {
            get { return m_TotalSweepTime; }
            set
            {
                m_TotalSweepTime = value;
                SetBucketsPerUpdate();
            }
        }

        /// <summary>
        /// A value of 0 makes the budget 0, which turns off the reduction in LimitBuckets.
        /// </summary>
        public int TotalNumberOfBuckets
        {
            get { return m_TotalNumberOfBuckets; }
            set
            {
                m_TotalNumberOfBuckets = value;
                SetBucketsPerUpdate();
            }
        }

        /// <summary>
        /// True for the two multi-peak modes, which enable decimation in GetDecimationFactor and
        /// the bucket cap in LimitBuckets.
        /// </summary>
        public bool EnhancedMode
        {
            get 
            {
                return (m_ImageMode == ImageProtectMode.MultiPeakProgAutoIF || 
                        m_ImageMode == ImageProtectMode.EnhancedMultiPeakProgAutoIF);
            }
        }

        public bool SweepEvaluationRequired
        {
            get { return m_SweepEvaluationRequired; }
            set { m_SweepEvaluationRequired = value; }
        }

        /// <summary>
        /// The copy goes through the full constructor, so suppression entries are cloned again, the
        /// clamps rerun and MinBuckets is 4; BucketOffset and BucketSpan are not carried over, so
        /// the copy starts at 100 and 0.
        /// </summary>
        public SoftwarePreselectionConfig Clone()
        {
            SoftwarePreselectionConfig config = new SoftwarePreselectionConfig(this.m_ImageShift,
                                                                                this.m_ImageMode,
                                                                                this.m_SoftwareImageSuppressionInfo,
                                                                                this.m_PreselectorBypass,
                                                                                this.m_TotalSweepTime,
                                                                                this.m_TotalNumberOfBuckets,
                                                                                this.m_UpdateRate,
                                                                                this.m_ImageShiftType);
            // Segment and policy are shared by reference, while the background trace list is
            // copied into a new list so additions on either side stay separate.
            config.ActiveSegment = this.ActiveSegment;
            config.m_Policy = this.m_Policy;
            config.m_ActiveBackgroundTraces = new List<SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum>(this.m_ActiveBackgroundTraces);
            config.m_SweepEvaluationRequired = this.m_SweepEvaluationRequired;
            config.m_RTSAPreselection = this.m_RTSAPreselection;
            return config;
        }

        //Objective: True if the Software Preselection policy applies to the segment.
        public bool SoftwarePreselectedSegment(SweepSegmentInfo segment)
        {
            //By convention, ImageSuppressionList is null or empty if image suppression is disabled.
            if (this.m_ImageMode == ImageProtectMode.NotEnabled &&                
                this.LOShift == 0)
            {
                // Reached only when image protection is off and no LO shift applies; either a mode
                // or a nonzero shift alone lets the checks continue.
                return false;
            }

            //If the policy is undefined in A.08, then there is no software preselection.
            if (this.m_Policy == null)
            {
                return false;
            }

            //Find the policy band defined to be of interest.
            SoftwarePreselectionPolicy.SoftwarePreselectionBand policyBand = m_Policy.FindBand(segment.MixFreqBandRoute, segment.SoftwarePreselectionBandwidth);
            if (policyBand == null)
            {
                //No band found for this segment.
                return false;
            }

            //The band found may specify that the policy applies only to a subset of the band's frequency range.
            if ((policyBand.StartFrequency != 0) && (segment.StartFreq < policyBand.StartFrequency))
            {
                //Frequency is lower than the StartFrequency of the policy band defined.
                return false;
            }

            // A band edge of 0 leaves that side open; a band from 0 to 3e9 accepts a segment
            // spanning 1e9 to 2.9e9 but rejects one ending at 3.1e9.
            if ((policyBand.StopFrequency != 0) && (segment.StopFreq > policyBand.StopFrequency))
            {
                //Frequency is higher than the StopFrequency of the policy band defined.
                return false;
            }

            //Check that the hardware preselector is bypassed if the policy band requires it.
            if (!policyBand.IgnorePreselector && !this.m_PreselectorBypass)
            {
                //Software preselection can't be performed when hardware preselector is active.
                return false;
            }

            //This segment requires software preselection.
            return true;
        }

        //Objective: Create one segment for each software preselection method to be applied to the LO Segment.
        public List<SweepSegmentInfo> BuildSoftwarePreselectionSegments(SweepSegmentInfo segment)
        {
            // Example: with methods Normal, AlternateMix and Mix322_5 and RTSA off, the input
            // segment itself becomes the accumulation segment, and two clones are returned, the
            // first with retrace on and the last with it off.
            List<SweepSegmentInfo> segments = new List<SweepSegmentInfo>();

            // Neither the policy nor the band is checked for null here, so this expects
            // SoftwarePreselectedSegment to have returned true for the same segment.
            SoftwarePreselectionPolicy.SoftwarePreselectionBand policyBand = m_Policy.FindBand(segment.MixFreqBandRoute, segment.SoftwarePreselectionBandwidth);
            foreach (SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum preselectionMethod in policyBand.PreselectionList)
            {
                // In RTSA mode only AlternateMix, Normal and IFShift survive; otherwise IFShift
                // alone is dropped.
                if (m_RTSAPreselection)
                {
                    if ((preselectionMethod != SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum.AlternateMix) &&
                        (preselectionMethod != SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum.Normal) &&                        
                        (preselectionMethod != SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum.IFShift))
                    {
                        continue;
                    }
                }
                else
                {
                    if (preselectionMethod == SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum.IFShift)
                    {
                        continue;
                    }
                }

                // Records each kept method once, Normal included, after the filtering above.
                if (!m_ActiveBackgroundTraces.Contains(preselectionMethod))
                {
                    m_ActiveBackgroundTraces.Add(preselectionMethod);
                }

                // Normal changes the caller's segment in place and adds nothing to the returned
                // list, so the caller must keep that segment as well.
                if (preselectionMethod == SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum.Normal)
                {
                    //The original segment can be modified to be used for normal peak preservation.
                    segment.SoftwarePreselectionState = SoftwarePreselectionType.AccumulationSegment;
                    segment.SoftwarePreselectionAlgorithm = policyBand.PreselectionAlgorithm;
                    segment.BucketRetraceSegment = true;
                }
                else
                {
                    //A new segment needs to be created.
                    //Calling method is responsible for creating this segment only once per tunable LO segment.
                    SweepSegmentInfo preselectedSegment = (SweepSegmentInfo)segment.Clone();
                    preselectedSegment.BucketRetraceSegment = true;
                    preselectedSegment.SoftwarePreselectionAlgorithm = policyBand.PreselectionAlgorithm;
                    // A method without a case here keeps the state and shift type copied from the
                    // original segment and is still added.
                    switch (preselectionMethod)
                    {
                        case SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum.AlternateMix:
                            preselectedSegment.SoftwarePreselectionState = SoftwarePreselectionType.AlternateMixerSegment;
                            preselectedSegment.ImageShiftType = ImageShiftFrequency.AlternateMixerInput;
                            break;
                        case SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum.Mix322_5:
                            preselectedSegment.SoftwarePreselectionState = SoftwarePreselectionType.Alternate3225Segment;
                            preselectedSegment.ImageShiftType = ImageShiftFrequency.ThreeTwentyTwoPtFive;
                            break;
                        case SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum.IFShift:
                            preselectedSegment.SoftwarePreselectionState = SoftwarePreselectionType.AlternateImageShiftSegment;
                            preselectedSegment.ImageShiftType = ImageShiftFrequency.AlternateMixerInput;
                            break;
                        case SoftwarePreselectionPolicy.SoftwarePreselectionStateEnum.Mix9922_5:
                            preselectedSegment.SoftwarePreselectionState = SoftwarePreselectionType.Alternate99225Segment;
                            preselectedSegment.ImageShiftType = ImageShiftFrequency.NineNineTwoTwoPtFive;
                            break;
                    }
                    segments.Add(preselectedSegment);
                }
            }
            
            // Only the last added segment skips the bucket retrace. If every method was filtered
            // out or was Normal, the list is empty and is returned as is.
            if (segments.Count > 0)
                segments[segments.Count - 1].BucketRetraceSegment = false;
            // Retrace is set on every clone above so that only the last one sweeps back.
            return segments;
        }

        //Objective: Limit the amount of buckets that each segment takes, to reduce sweep time, when software preselection is used.
        //Please note that an extra bucket will be added internally before data is returned.
        //One will also be added by an underlying structure.
        public int LimitBuckets(SweepSegmentInfo segment, int requestedBuckets)
        {
            // A zero budget, from the parameterless constructor or zero totals, skips the
            // reduction and goes straight to the enhanced-mode cap.
            if (this.m_BucketsPerUpdate != 0)
            {
                if (this.SoftwarePreselectedSegment(segment))
                {
                    // The 2 is replaced at once by the band's method count, which divides the
                    // budget into one share per method.
                    int numTraces = 2; //Number of available software preselection states.
                    numTraces = this.m_Policy.FindBand(segment.MixFreqBandRoute, segment.SoftwarePreselectionBandwidth).PreselectionList.Count;
                    // Example: a budget of 256 with 2 methods gives 128 per method, above the
                    // floor of 4; a request of 1000 exceeds 128 by 872, more than 128, so 128 is
                    // returned.
                    int nBuckets = this.m_BucketsPerUpdate / numTraces;

                    if (nBuckets < MinBuckets)
                    {
                        nBuckets = MinBuckets;
                    }

                    // The share is used only when the request is more than twice the share; a
                    // request of 200 against 128 leaves 72, so 200 passes through unchanged.
                    if ((nBuckets < requestedBuckets) && ((requestedBuckets - nBuckets) > nBuckets))
                    {
                        return nBuckets;
                    }
                }
            }
            
            #region New limitation applied: Maximum value for an image protected segment is 10,000,000
            //Limits to the maximum accepted by the data acq.            
            if (this.EnhancedMode && requestedBuckets > MaxBuckets)
            {
                // Only enhanced modes are capped; other modes return requests above 10,000,000
                // unchanged.
                requestedBuckets = MaxBuckets;
            }
            #endregion

            return requestedBuckets;
        }

        //Objective: Calculate maximum decimation possible on a segment, when software preselection is used.
        public int GetDecimationFactor(double span,                                        
                                       double rbw)
        {
            //When MI Mode is off or 1D is enabled, decimation = 1.
            int decimation = Int32.MaxValue;
            // Outside the enhanced modes decimation is 1, and the span is spread over the plain
            // bucket count.
            if (!this.EnhancedMode)
            {
                decimation = 1;
            }
            else
            {
                // The trace modes of all suppression entries are ORed, so any one entry with a
                // mode brings in that mode's limit.
                ImageProtectedTraceMode enabledTraceModes = 0;
                foreach (SoftwareImageSuppressionInfo suppInfo in m_SoftwareImageSuppressionInfo)
                {
                    enabledTraceModes |= suppInfo.ImageProtectedTraceType;
                }
                if (enabledTraceModes.HasFlag(ImageProtectedTraceMode.ClearWrite))
                {
                    // Example: span 1e6, RBW 1e3 and 1000 buckets give a ratio of 2000 and 2000 /
                    // 1000 = 2, so ClearWrite allows trunc(1 + 2) = 3.
                    double rbwSDFR = 2 * span / rbw;
                    double decLimit = Math.Truncate(1 + (rbwSDFR / this.m_TotalNumberOfBuckets));
                    if (decLimit < decimation)
                    {
                        decimation = (int)decLimit;
                    }
                }

                // With the same figures Average allows trunc(0.5 + 2) = 2, and the smaller of the
                // two limits is kept.
                if (enabledTraceModes.HasFlag(ImageProtectedTraceMode.Average))
                {
                    double rbwSDFR = 2 * span / rbw;
                    // Same ratio rounded to the nearest value, so 5 gives 5. A ratio under 0.5
                    // is raised to a decimation of 1.
                    double decLimit = Math.Max(1, Math.Truncate(0.5 + (rbwSDFR / this.m_TotalNumberOfBuckets)));
                    if (decLimit < decimation)
                    {
                        decimation = (int)decLimit;
                    }
                }
                
                if (enabledTraceModes.HasFlag(ImageProtectedTraceMode.MaxHold))
                {
                    // Max hold and min hold force decimation to 1 whatever the other modes
                    // allowed.
                    decimation = 1;
                }

                if (enabledTraceModes.HasFlag(ImageProtectedTraceMode.MinHold))
                {
                    decimation = 1;
                }

                // If no mode flag lowered it, decimation is still Int32.MaxValue, so this product
                // is formed in long before the comparison.
                if ((long)decimation * this.m_TotalNumberOfBuckets > MaxBuckets)
                {
                    // Example: 1000 buckets with no mode flag leave Int32.MaxValue, and the cap
                    // brings it to floor(1e7 / 1000) = 10000.
                    decimation =   (int)Math.Floor(((double)MaxBuckets) / this.m_TotalNumberOfBuckets);
                }
            }

            // Every path stores the bucket span that LOShift relies on; 1e6 over 3 × 1000 buckets
            // gives about 333.3.
            this.m_BucketSpan = span / (decimation * this.m_TotalNumberOfBuckets);
            return decimation;
        }

        /// <summary>
        /// Returns true when the sweep plan stands as is and false when it raised the update rate.
        /// </summary>
        public bool EvaluateSweep(IList<SweepSegmentInfo> segments)
        {
            bool evaluationAprobed = true;
            SweepTimeCalculator sweepTimeCalculator = new SweepTimeCalculator(segments);
            // With no accumulation segments there is nothing to check, and the update rate stays
            // unchanged.
            if (sweepTimeCalculator.NumAccumulationSegments == 0)
            {
                return evaluationAprobed;
            }
            // Per-bucket time from the configured totals; 1 s over 1000 buckets is 1 ms.
            double bucketTime = this.m_TotalSweepTime / this.m_TotalNumberOfBuckets;
            // Time the segments' total bucket count would take at the configured per-bucket time.
            double requestedTime = bucketTime * sweepTimeCalculator.TotalBuckets;
            
            //The Software Preselected dead time required to perform an update is16 times the AccumulationSegment1 dead-time requirement.
            //Update rate was setup to 10 times the AccumulationSegment1 dead time to avoid an overly accelerated update rate
            double requiredUpdateTime = 10 * sweepTimeCalculator.MaxDeadTime;             
            // Full update time predicted by the calculator, adding dead time and retrace time to
            // the sweep time.
            double calculatedUpdateTime = sweepTimeCalculator.TotalSweepTime + 
                                          sweepTimeCalculator.TotalDeadTime + 
                                          sweepTimeCalculator.TotalRetraceTime;                                                                
            // The overrun compared against 20 percent of the total sweep time; with a 1 s sweep it
            // must exceed 0.2 s.
            double extraTime = calculatedUpdateTime - requestedTime;
            //The algorithm will not change the sweep time if the changed is not significant, for such reason the sweep time is changed only if the difference is greater than the 20 percent of the time requested
            if (extraTime > (this.m_TotalSweepTime * 0.2))
            {
                // Example: an update rate of 0.01 with a maximum dead time of 0.002 needs 0.02;
                // 0.01 is lower by 0.01, well over 1 percent of 0.01, so the rate becomes 0.02.
                if (this.m_UpdateRate < requiredUpdateTime && 
                    Math.Abs(this.m_UpdateRate - requiredUpdateTime) > (this.m_UpdateRate * 0.01))                    
                {
                    this.m_UpdateRate = requiredUpdateTime;
                    evaluationAprobed = false;
                }

                // to catch YTF SWE HYB Video causing the driver to fail if the sweep time and update rate 
                // are very close for segments with YTF LO segments, there is an option to increase the multiplier
                if (evaluationAprobed && (extraTime > this.m_TotalSweepTime))
                {
                    // Applied only when the first step left the rate alone and the overrun exceeds
                    // the whole sweep time; m_BucketsPerUpdate is not recomputed here, only by
                    // SetBucketsPerUpdate through the setters or by Clone.
                    this.m_UpdateRate *= 2;
                    evaluationAprobed = false;
                }
            }
            
            return evaluationAprobed;
        }

        /// <summary>
        /// Same mode split as MixedLoMode; ImageShift uses it to decide whether the active
        /// segment's state matters.
        /// </summary>
        private bool DoingImageShifting()
        {
            switch (this.m_ImageMode)
            {
                case ImageProtectMode.NotEnabled:
                case ImageProtectMode.SinglePeakPreservAutoIF:
                case ImageProtectMode.MultiPeakProgAutoIF:
                    return false;                
                case ImageProtectMode.PreselectedPeakPreservAutoIF:
                case ImageProtectMode.EnhancedMultiPeakProgAutoIF:
                    return true;
            }
            return false;
        }
        
        
        /// <summary>
        /// A zero bucket count yields a budget of 0, and a zero update rate also floors to 0;
        /// either turns off the reduction in LimitBuckets.
        /// </summary>
        private void SetBucketsPerUpdate()
        {
            if (this.m_TotalNumberOfBuckets != 0)
            {
                double bucketTime = this.m_TotalSweepTime / this.m_TotalNumberOfBuckets;
                this.m_BucketsPerUpdate = (int)Math.Floor(this.m_UpdateRate / bucketTime);
            }
            else
            {
                this.m_BucketsPerUpdate = 0;
            }
        } 

        //Objective: Limit the sweep update rate if one bucket update requires time.
        private void LimitUpdateRate()
        {
            // Skipped when either value is 0; otherwise a rate shorter than one bucket is raised
            // to one bucket time, so 1 s over 1024 buckets lifts 0.0005 s to 1/1024 s and the
            // budget becomes 1.
            if ((this.m_TotalNumberOfBuckets != 0) && (this.m_UpdateRate != 0))
            {
                double bucketTime = this.m_TotalSweepTime / this.m_TotalNumberOfBuckets;
                if (bucketTime > this.m_UpdateRate)
                {
                    this.m_UpdateRate = bucketTime;
                }
            }
        }


        /// <summary>
        /// Read here only by BuildSoftwarePreselectionSegments, and carried over by Clone.
        /// </summary>
        public bool RTSAPreselection
        {
            get
            {
                return m_RTSAPreselection;
            }
            set
            {
                m_RTSAPreselection = value;
            }
        }

        /// <summary>
        /// Mixer states returned by ImageShift, with Normal as 0.
        /// </summary>
        public enum PreselectorMixerState
        {
            Normal = 0,
            MixAlternate = 1,
            Mix322_5 = 2,
            Mix9922_5 = 3
        }

    }
}
