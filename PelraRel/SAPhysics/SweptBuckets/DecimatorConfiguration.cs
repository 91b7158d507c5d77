/*
 * Holds the sweep and EMI settings that decimators of a swept acquisition read. Configure records
 * the sweep, keeps the requested trace point count as UIDataAmount and derives the acquired bucket
 * count DataAmount from it. EmiConfigure stores the EMI detector time constants independently of
 * Configure and leaves Configured unchanged. SetStartStopLimits stores bounds that StartFrequency
 * and StopFrequency apply on every read, so it gives the same result whether it is called before
 * or after Configure. Until Configure runs, both counts are 1 and all three detectors are Normal.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// The settings shared by all decimators of a swept acquisition: how many buckets are
    /// acquired (DataAmount) and how many trace points they reduce to (UIDataAmount), the sweep
    /// frequencies and time, the detectors, and the EMI detector time constants.
    /// </summary>
    public class DecimatorConfiguration
    {
        /// <summary>
        /// The infinities mean no limit: Math.Max against negative infinity returns the computed
        /// start unchanged, and Math.Min against positive infinity does the same for the stop.
        /// </summary>
        private double m_MinimumStartFrequency = double.NegativeInfinity;
        private double m_MaximumStopFrequency = double.PositiveInfinity;

        public DecimatorConfiguration()
        {
            // These defaults match the floor of 1 that Configure applies to the point count.
            DataAmount = 1;
            UIDataAmount = 1;
            // Three entries, the same shape Configure builds from its three detector arguments.
            DetectorModes = new DetectorMode[] { DetectorMode.Normal, DetectorMode.Normal, DetectorMode.Normal };
        }

        #region Sweep settings
        /// <summary>True once Configure has run.</summary>
        public bool Configured { get; private set; }
        public double CenterFrequency { get; private set; }
        /// <summary>
        /// Span has a public setter, so a later change moves StartFrequency and StopFrequency on
        /// their next read.
        /// </summary>
        public double Span { get; set; }
        /// <summary>The sweep time the acquisition runs (the clamped one).</summary>
        public double SweepTime { get; set; }
        /// <summary>The sweep time the user asked for.</summary>
        public double UISweepTime { get; private set; }
        /// <summary>Buckets acquired per sweep.</summary>
        public int DataAmount { get; private set; }
        /// <summary>Trace points the buckets reduce to.</summary>
        public int UIDataAmount { get; private set; }
        public bool IncrementalUpdateEnabled { get; private set; }
        public double UpdateInterval { get; private set; }
        public int MinimumPointsForSlowSweeps { get; private set; }
        public DetectorMode[] DetectorModes { get; private set; }
        public bool EmiDetectorEnabled { get; private set; }
        public bool StripChartMode { get; private set; }
        public bool DoNotDecimate { get; private set; }
        public double ResolutionBW { get; private set; }
        public HADS.SigAcq.SoftwarePreselectionConfig SoftwarePreselectionInfo { get; private set; }

        public double StartFrequency
        {
            // For example, center 1 GHz, span 200 MHz and a minimum start of 950 MHz give
            // Math.Max(950 MHz, 900 MHz), which is 950 MHz.
            get { return Math.Max(m_MinimumStartFrequency, CenterFrequency - Span / 2.0); }
        }

        public double StopFrequency
        {
            // The same clamp from above: center 1 GHz, span 200 MHz and a maximum stop of 1.05 GHz
            // give 1.05 GHz instead of 1.1 GHz.
            get { return Math.Min(m_MaximumStopFrequency, CenterFrequency + Span / 2.0); }
        }

        /// <summary>
        /// Configure does not set the RF preselector values; callers set them directly.
        /// </summary>
        public bool RfPreselectorEnabled { get; set; }
        public RFPresel_BandLockEnum RfPreselectorBandLock { get; set; }
        public double RfPreselectorOverlapWidth { get; set; }
        public bool RfPreselectorStepMode { get; set; }
        public bool CalSourceEnabledforTG { get; set; }
        #endregion

        #region EMI settings
        public double QpdT1 { get; private set; }
        public double QpdT2 { get; private set; }
        public double QpdSettlingTime { get; private set; }
        public double QpdDiscardTime { get; private set; }
        public double RmsAvgT1 { get; private set; }
        public double RmsAvgT2 { get; private set; }
        public int RmsAvgBoxCarFilterLength { get; private set; }
        public double RmsAvgSettlingTime { get; private set; }
        public double RmsAvgDiscardTime { get; private set; }
        public int EmiAvgBoxCarFilterLength { get; private set; }
        public double EmiAvgSettlingTime { get; private set; }
        public double EmiAvgDiscardTime { get; private set; }
        public double CCEmiPeakSettlingTime { get; private set; }
        public double CCEmiPeakDiscardTime { get; private set; }
        public double CCEmiPitSettlingTime { get; private set; }
        public double CCEmiPitDiscardTime { get; private set; }
        public double CCEmiAverageSettlingTime { get; private set; }
        public double CCEmiAverageDiscardTime { get; private set; }
        public double EmiTotalSettlingTime { get; private set; }
        public double EmiBucketTime { get; private set; }
        public int EmiIntermediateInterpolationRatio { get; private set; }
        public int EmiOutputDecimationRatio { get; private set; }
        public bool ClickMode { get; private set; }
        #endregion

        /// <summary>
        /// Limits the start and stop frequencies the configuration reports.
        /// </summary>
        public void SetStartStopLimits(double minimumStartFrequency, double maximumStopFrequency)
        {
            // Both values are only stored here, and the clamp is applied when a frequency is read.
            m_MinimumStartFrequency = minimumStartFrequency;
            m_MaximumStopFrequency = maximumStopFrequency;
        }

        /// <summary>
        /// Every argument is stored exactly as given, with no range checks and no values derived
        /// from the sweep settings.
        /// </summary>
        public void EmiConfigure(double qpdT1, double qpdT2, double qpdSettlingTime, double qpdDiscardTime,
            double rmsAvgT1, double rmsAvgT2, int rmsAvgBoxCarFilterLength, double rmsAvgSettlingTime, double rmsAvgDiscardTime,
            int emiAvgBoxCarFilterLength, double emiAvgSettlingTime, double emiAvgDiscardTime,
            double ccEmiPeakSettlingTime, double ccEmiPeakDiscardTime, double ccEmiPitSettlingTime, double ccEmiPitDiscardTime,
            double ccEmiAverageSettlingTime, double ccEmiAverageDiscardTime,
            double emiTotalSettlingTime, double emiBucketTime, int emiIntermediateInterpolationRatio, int emiOutputDecimationRatio,
            bool clickMode)
        {
            QpdT1 = qpdT1;
            QpdT2 = qpdT2;
            QpdSettlingTime = qpdSettlingTime;
            QpdDiscardTime = qpdDiscardTime;
            RmsAvgT1 = rmsAvgT1;
            RmsAvgT2 = rmsAvgT2;
            RmsAvgBoxCarFilterLength = rmsAvgBoxCarFilterLength;
            RmsAvgSettlingTime = rmsAvgSettlingTime;
            RmsAvgDiscardTime = rmsAvgDiscardTime;
            EmiAvgBoxCarFilterLength = emiAvgBoxCarFilterLength;
            EmiAvgSettlingTime = emiAvgSettlingTime;
            EmiAvgDiscardTime = emiAvgDiscardTime;
            CCEmiPeakSettlingTime = ccEmiPeakSettlingTime;
            CCEmiPeakDiscardTime = ccEmiPeakDiscardTime;
            CCEmiPitSettlingTime = ccEmiPitSettlingTime;
            CCEmiPitDiscardTime = ccEmiPitDiscardTime;
            CCEmiAverageSettlingTime = ccEmiAverageSettlingTime;
            CCEmiAverageDiscardTime = ccEmiAverageDiscardTime;
            EmiTotalSettlingTime = emiTotalSettlingTime;
            EmiBucketTime = emiBucketTime;
            EmiIntermediateInterpolationRatio = emiIntermediateInterpolationRatio;
            EmiOutputDecimationRatio = emiOutputDecimationRatio;
            ClickMode = clickMode;
        }

        /// <summary>
        /// Sets the sweep. The acquisition runs the clamped sweep time. It acquires dataAmount
        /// buckets, or minimumPointsForSlowSweeps when an incremental (slow sweep) update asks for
        /// more and decimation is allowed; the buckets reduce to dataAmount trace points.
        /// </summary>
        public void Configure(double centerFrequency, double span, double sweepTime, double clampedSweepTime,
            int dataAmount, bool incrementalUpdateEnabled, double updateInterval, int minimumPointsForSlowSweeps,
            DetectorMode detectorMode1, DetectorMode detectorMode2, DetectorMode detectorMode3,
            bool emiDetectorEnabled, bool stripChartMode, bool doNotDecimate, double resolutionBW,
            HADS.SigAcq.SoftwarePreselectionConfig softwarePreselectionInfo)
        {
            CenterFrequency = centerFrequency;
            Span = span;
            UISweepTime = sweepTime;
            // Two sweep times are kept: SweepTime holds the clamped time the acquisition runs,
            // while UISweepTime keeps the time the caller requested.
            SweepTime = clampedSweepTime;
            // A dataAmount of 0 or less becomes 1, so there is always at least one trace point.
            UIDataAmount = Math.Max(1, dataAmount);
            IncrementalUpdateEnabled = incrementalUpdateEnabled;
            UpdateInterval = updateInterval;
            MinimumPointsForSlowSweeps = minimumPointsForSlowSweeps;
            // Each call builds a new array, which replaces the default array or the one from an
            // earlier call.
            DetectorModes = new DetectorMode[] { detectorMode1, detectorMode2, detectorMode3 };
            EmiDetectorEnabled = emiDetectorEnabled;
            StripChartMode = stripChartMode;
            DoNotDecimate = doNotDecimate;
            ResolutionBW = resolutionBW;
            SoftwarePreselectionInfo = softwarePreselectionInfo;

            // DataAmount starts equal to the trace point count and is raised only when decimation
            // is allowed, the incremental update is on and the minimum is larger. For example, 401
            // points with a minimum of 1001 acquire 1001 buckets that reduce to 401 points. With
            // doNotDecimate set, or with a minimum of 300, 401 buckets are acquired.
            DataAmount = UIDataAmount;
            if (!doNotDecimate && incrementalUpdateEnabled && minimumPointsForSlowSweeps > DataAmount)
                DataAmount = minimumPointsForSlowSweeps;

            // The flag is set only after all settings above have been assigned.
            Configured = true;
        }
    }
}
