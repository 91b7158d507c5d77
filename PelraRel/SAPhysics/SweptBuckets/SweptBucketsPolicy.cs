/*
 * Turns a user's swept-acquisition request into timing, bucket and detector settings for a swept
 * FFT acquisition. AdjustInputParameters rewrites the caller's parameter object: it snaps the RBW
 * to the table, widens VBW for chirp sweeps, works out EMI detector timing and forces the gate,
 * tracking-source and preselector rules. ConfigureDecimatorConfiguration then loads the shared
 * DecimatorConfiguration, and ApplyPolicyToInputs derives bucket lengths, detector compensation
 * and settling delays into private fields. ApplyPolicyToSegment reads those fields into each sweep
 * segment, so the calls need to run in that order. CalcSweptAcqSweepTime gives a separate estimate
 * of the sweep time for each detector.
 */
using System;
using System.Collections.Generic;
using HADS;
using Logging = PelraRel.Physics.Logging;
using PelraRel.Physics;
using PelraRel.SAPhysics.SweptAcquisition;
using PelraRel.SAPhysics.DANLBuckets;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.ExternalMixing;


namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// This bucket policy aims at implementing the Swept Buckets algorithm, in which phasenoise (in swept mode) is limited to the level of the local oscillator. 
    /// To achieve this, the rules for programming the local and receiver hardware should be such that the optimal decimation ratio
    /// occurs, so as to preserve the phase noise profile out of the ADC.
    /// The policy selector instantiates this class and ensures compliance of the query inputs to it's rule.
    /// </summary>
    public class SweptBucketsPolicy
    {
        /// <summary>
        /// Overlap widths for the original preselector filter series. GetRfPreselOverlapWidth picks
        /// one by comparing the sweep start frequency with breakpoints at 250e3, 30e6, 312.5e6 and
        /// 1062.5e6. OVERLAP_E is also the fallback for any filter series that has no case.
        /// </summary>
        public const double OVERLAP_A = 100e3;
        public const double OVERLAP_B = 400e3;
        public const double OVERLAP_C = 11e6;
        public const double OVERLAP_D = 25e6;
        public const double OVERLAP_E = 25e6;

        /// <summary>
        /// Rev2 widths use the breakpoints 150e3, 30e6, 300e6 and 1000.025e6 instead of the
        /// original series' breakpoints, and are keyed on the start frequency.
        /// </summary>
        public const double OVERLAP_A_Rev2 = 29e3; /// for Rev2, OVERLAP_A is narrower to avoid Glide stop filter
        public const double OVERLAP_B_Rev2 = 400e3;
        public const double OVERLAP_C_Rev2 = 2.81e6;  /// for Rev2, OVERLAP_C is narrower to avoid double notch at 320M
        public const double OVERLAP_D_Rev2 = 25e6;
        public const double OVERLAP_E_Rev2 = 25e6;

        /// <summary>
        /// Rev3 widths share the Rev2 breakpoints. The compared frequency is the center frequency
        /// unless the stop frequency is above 3.6e9 or sweep-chunk mode is on, in which case it is
        /// the start frequency.
        /// </summary>
        public const double OVERLAP_A_Rev3 = 29e3; /// for Rev3, OVERLAP_A is narrower to avoid Glide stop filter
        public const double OVERLAP_B_Rev3 = 400e3;
        public const double OVERLAP_C_Rev3 = 2.8e6;  /// EMC Band A/B boundary 2.805e6
        public const double OVERLAP_D_Rev3 = 23.2e6; /// for Rev3, OVERLAP_D is narrower to avoid UHFD_3 80M ASTOP filter
        public const double OVERLAP_E_Rev3 = 25e6; /// followed by MMW

        /// <summary>
        /// Quasi-peak time constants in seconds for each EMI band. SetEmiParameters picks A, B or C
        /// by RBW, and band E reuses the C pair. Band A settling is (0.1 + 0.1) * 4 + 2 * 0.55 +
        /// 0.01 = 1.91 s plus one bucket time.
        /// </summary>
        public const double EMI_A_QPD_T1 = 100e-3;
        public const double EMI_A_QPD_T2 = 100e-3;
        public const double EMI_B_QPD_T1 = 76.8e-3;
        public const double EMI_B_QPD_T2 = 130.2e-3;
        public const double EMI_C_QPD_T1 = 83.3e-3;
        public const double EMI_C_QPD_T2 = 83.3e-3;

        /// <summary>
        /// RMS-average time constants per band, summed and scaled by 4 (8 in strip-chart mode) in
        /// SetEmiParameters. Band E has its own pair, unlike the quasi-peak constants.
        /// </summary>
        public const double EMI_A_RMSAVG_T1 = 160e-3;
        public const double EMI_A_RMSAVG_T2 = 160e-3;
        public const double EMI_B_RMSAVG_T1 = 160e-3;
        public const double EMI_B_RMSAVG_T2 = 160e-3;
        public const double EMI_C_RMSAVG_T1 = 100e-3;
        public const double EMI_C_RMSAVG_T2 = 100e-3;
        public const double EMI_E_RMSAVG_T1 = 100e-3;
        public const double EMI_E_RMSAVG_T2 = 100e-3;

        /// <summary>
        /// Order used by GetPriorityDetector: among the active detectors, the one with the lowest
        /// index here drives the bucket shifts and discard counts. Moving an entry changes which
        /// detector wins in mixed-detector sweeps.
        /// </summary>
        public readonly Physics.DetectorMode[] DETECTOR_PRIORITY = new Physics.DetectorMode[] { 
            Physics.DetectorMode.Positive,
            Physics.DetectorMode.EmiPositive,
            Physics.DetectorMode.Average,
            Physics.DetectorMode.Normal,
            Physics.DetectorMode.Sample,
            Physics.DetectorMode.Negative,
            Physics.DetectorMode.EmiPit,
            Physics.DetectorMode.QPAverage,
            Physics.DetectorMode.RMS,
            Physics.DetectorMode.EmiRMSAverage,
            Physics.DetectorMode.EmiAverage,
            Physics.DetectorMode.EmiParametricAverage
        };

        /// <summary>
        /// AdjustInputParameters clamps NumDetectors to this, and the per-detector logic below only
        /// reads DetectorMode1 to DetectorMode3.
        /// </summary>
        public const int MAX_DETECTORS = 3;
        public const int MAX_TRACE_POINTS = 20001;

        /// <summary>
        /// Nine gate coefficients. Indices 0-2 (non-Gaussian) or 3-5 (Gaussian) feed
        /// CompensateGateDelay, and 6-8 feed GetReferenceOfGateDelay.
        /// </summary>
        public const int LEN_GATE_COEFFICIENTS = 9;

        //the length of the Boxcar filter in C band RMS Avg detector
        public const int EMI_A_RMSAVG_BOXCARFILTERLENGTH = 100;
        /// <summary>
        /// Boxcar lengths are multiplied by k in SetEmiParameters, so click mode doubles them, for
        /// example 100 becomes 200.
        /// </summary>
        public const int EMI_B_RMSAVG_BOXCARFILTERLENGTH = 100;
        public const int EMI_C_RMSAVG_BOXCARFILTERLENGTH = 10;
        /// <summary>
        /// Band E has its own RMS boxcar length of 1, while its EMI-average boxcar reuses the band
        /// C value.
        /// </summary>
        public const int EMI_E_RMSAVG_BOXCARFILTERLENGTH = 1;

        //the length of the Boxcar filter in C band EMI Avg detector
        public const int EMI_A_EMIAVG_BOXCARFILTERLENGTH = 451;
        public const int EMI_B_EMIAVG_BOXCARFILTERLENGTH = 451;
        public const int EMI_C_EMIAVG_BOXCARFILTERLENGTH = 282;

        /// <summary>
        /// TruncateSweepTime scales by this, rounds and divides back, so sweep times keep twelve
        /// decimal places: 0.00123456789012345 becomes 0.001234567890.
        /// </summary>
        const double SweepTimeTruncation = 1e12;

        /// <summary>
        /// Per-detector error tolerances, indexed by the detector enum's integer value: s_nerr for
        /// normal mode and s_aerr for sweep-accuracy mode. They are static, so every instance
        /// shares them and every constructor rewrites them. Entries the constructor does not assign
        /// stay zero.
        /// </summary>
        static double[] s_nerr;
        static double[] s_aerr;

        /*
         * Externally settable policy configuration
         */ 
        SweptAcquisitionParameters m_PolicyConfiguration;

        /*
         * Decimator configuration object is instantiated internally and exposed for user interfaces, which refer to
         * it's properties
         */
        DecimatorConfiguration m_DecimatorConfiguration;
   
        /// <summary>
        /// Twelve decimators built over the single DecimatorConfiguration. MapDetectors hands them
        /// to active detector traces in order, so at most twelve active traces can be mapped.
        /// </summary>
        Decimator[] m_Decimators;
        /// <summary>
        /// Separate decimator used only by DecimateFloat. Both reset methods reset it fully.
        /// </summary>
        Decimator m_NoiseCorrectionDecimator;

        HADS.SweptDifCapabilitiesContainer m_SweptDifCapability; //database of capabilities...
        /// <summary>
        /// Copy of inputs.UseRFPreselector taken before AdjustInputParameters may clear the request
        /// for start frequencies above the preselector's limit.
        /// </summary>
        bool m_uiRfPreselectedEnabled;
        /// <summary>
        /// Set only through SetRFPreselSweepChunkEnabled. When true, the Rev3 overlap width is
        /// chosen by start frequency rather than center frequency.
        /// </summary>
        bool m_RfPreselSweepChunkEnabled;
        /// <summary>
        /// Reset to false at the start of every SetEmiParameters call. It turns true only for
        /// strip-chart sweeps whose first bucket is about 0.5 ms or shorter.
        /// CalculateBucketLengthCount also reads it to choose dataAmount rather than dataAmount - 1
        /// as divisor.
        /// </summary>
        bool m_ClickMode;

        /*
         * User-readable Rosenfell and other settings
         */
        int m_VariableFirstBucketLength;
        /// <summary>
        /// Buckets discarded at the start of a segment. CalculateDetectorCompensationFactors
        /// overwrites it on every ApplyPolicyToInputs call, and ApplyPolicyToSegment adds it to the
        /// segment's bucket count.
        /// </summary>
        int m_DiscardBuckets;
        bool m_Interpolating;
        /// <summary>
        /// Extra buckets discarded per gate or per extra LO segment. ApplyPolicyToInputs and the
        /// tracking/step/list path of ConfigureGate reset it to zero. Every use multiplies it by
        /// the bucket length in samples.
        /// </summary>
        int m_AutoDiscardBuckets;
        /// <summary>
        /// True when the Normal detector can use its short compensation, variant A.
        /// CalculateRosenfellNormalA sets it and CalculateDetectorCompensationFactors reads it.
        /// </summary>
        bool m_RosenfellNormalA;
        double m_TGUserSweepTime; //temporary variable for maintaining the user specified sweep time
        /// <summary>
        /// Largest product of the three LO multipliers seen by ApplyHarmonicSweepRate.
        /// CalcSweptAcqSweepTime multiplies its sweep time by this, so 1.0 means no harmonic
        /// slowdown.
        /// </summary>
        double m_MaxLOMultiplierSetting = 1.0; // Maximum LO multiplier

        /*
         * Calculated local settings, defined as corrections on minimum configuration
         */
        double[] m_GateCoefficents = null;
        /// <summary>
        /// Bucket length in samples for the current segment. It is copied from
        /// m_SweepBucketLengthCount, requantized for free-run LO segments, and forced to 2 when
        /// interpolating. CalculateCompDelay, ConfigureGate and CalculateSweepLength all read it.
        /// </summary>
        uint m_SegmentBucketLengthCount;
        /// <summary>
        /// Sweep-wide bucket length in samples, always even and at least 2, set by
        /// ApplyPolicyToInputs through CalculateBucketLengthCount.
        /// </summary>
        uint m_SweepBucketLengthCount;
        /// <summary>
        /// Buckets subtracted from the nonzero-span lead delay in CalculateCompDelay. It depends on
        /// the priority detector.
        /// </summary>
        int m_A_BucketShift;
        /// <summary>
        /// Bucket offset (fractional allowed) used when ConfigureGate computes the LO pre-sweep
        /// time, with 0.5 bucket taken off.
        /// </summary>
        double m_B_LoBucketShift;
        /// <summary>
        /// Fraction of a bucket added to the lead delay for ungated zero-span sweeps.
        /// </summary>
        double m_D_ZeroSpanDelay;
        double m_IfSettlingDelay;
        /// <summary>
        /// Lead and lag compensation in sample counts at SampleClockRate. Dividing by
        /// SampleClockRate gives seconds, as the segment setters do.
        /// </summary>
        int m_CompLeadDelay;
        int m_CompLagDelay;
        /// <summary>
        /// Mirrors m_CompLagDelay. It is re-copied after ConfigureGate may have changed the lag.
        /// </summary>
        int m_PostSweepCapture;
        /// <summary>
        /// Extra LO sweep time in seconds for the Normal detector's B variant, from
        /// CalculateExtendLODueToNormalDetector.
        /// </summary>
        double m_ExtendLODueToRosenfellNormalBSecs;
        double m_CompLeadDelaySecsUngated;
        /// <summary>
        /// Time the LO starts ahead of data acquisition. ConfigureGate leaves it zero for zero
        /// span, short positive gates and tracking/step/list modes.
        /// </summary>
        double m_LOPreSweepTime;
        /// <summary>
        /// Backing fields of the EmiFilterPrechargeTime, EmiEffectiveDelayTime and
        /// EmiTotalSettlingTime properties, which SetEmiParameters fills from the slowest active
        /// EMI detector.
        /// </summary>
        double m_FilterPrechargeTime;
        double m_EffectiveDelayTime;
        double m_TotalSettlingTime;
        /// <summary>
        /// Gate timing that ConfigureGate writes: the delay handed to the acquisition, the
        /// acquisition gate length (which may include lead and discard samples) and the LO gate
        /// length rounded to three-sample steps.
        /// </summary>
        double m_GateDelaySec;
        double m_GateDurationSec;
        double m_GateDurationLOSec;
        /// <summary>
        /// Added once to tracking-source settling when the source's start and stop frequencies
        /// straddle m_MaximumRfFrequency.
        /// </summary>
        double m_RfBandCrossingTime;
        /// <summary>
        /// Boundary between the two source paths in TotalSettlingTimeForTG.
        /// </summary>
        double m_MaximumRfFrequency;
        //QPD
        double m_Qpd_T1;
        double m_Qpd_T2;
        double m_Qpd_SettlingTime;
        double m_Qpd_DiscardTime;
        /// <summary>
        /// Subtracted from every quasi-peak discard time, on top of a further 0.02 s when only one
        /// detector is active.
        /// </summary>
        double m_Qpd_DiscardAdjust = 0.02;
        double m_Qpd_EffectiveDelayTime;
        double m_Qpd_FilterPrechargeTime;
        //EMI AVG
        double m_EmiAvg_SettlingTime;
        /// <summary>
        /// For each EMI detector kind, SetEmiParameters fills settling (total time for the detector
        /// to settle), effective delay (delay to the center of the response), precharge (settling
        /// minus effective delay) and discard time.
        /// </summary>
        double m_EmiAvg_DiscardTime;
        double m_EmiAvg_EffectiveDelayTime;
        double m_EmiAvg_FilterPrechargeTime;
        int m_EmiAvg_BoxCarFilterLength;
        //EMI RMS
        double m_RmsAvg_T1;
        double m_RmsAvg_T2;
        double m_RmsAvg_SettlingTime;
        double m_RmsAvg_DiscardTime;
        double m_RmsAvg_EffectiveDelayTime;
        double m_RmsAvg_FilterPrechargeTime;
        int m_RmsAvg_BoxCarFilterLength;
        //EMI Peak
        double m_CCEmiPeak_SettlingTime;
        double m_CCEmiPeak_DiscardTime;
        double m_CCEmiPeak_EffectiveDelayTime;
        double m_CCEmiPeak_FilterPrechargeTime;
        //EMI Pit
        double m_CCEmiPit_SettlingTime;
        double m_CCEmiPit_DiscardTime;
        double m_CCEmiPit_EffectiveDelayTime;
        double m_CCEmiPit_FilterPrechargeTime;
        //EMI Average
        double m_CCEmiAverage_SettlingTime;
        double m_CCEmiAverage_DiscardTime;
        double m_CCEmiAverage_EffectiveDelayTime;
        double m_CCEmiAverage_FilterPrechargeTime;

        /// <summary>
        /// Set by AdjustInputParameters when any active detector is an EMI kind. It is cleared
        /// again for video analog output.
        /// </summary>
        bool m_EmiDetectorEnabled;
        EmiBand m_EmiBand;
        /// <summary>
        /// Time step of the EMI decimation (lowVbw in SetEmiParameters), 1 ms unless zero-span
        /// click mode makes it 0.5 ms.
        /// </summary>
        double m_Emi_BucketTime;
        /// <summary>
        /// Ratios for the EMI strip chart. Both are 1 in click mode, otherwise they come from the
        /// bucket time in SetEmiParameters.
        /// </summary>
        int m_Emi_OutputDecimationRatio;
        int m_Emi_IntermediateInterpolationRatio;

        /// <summary>
        /// Builds the decimators, loads the gate coefficients, fills the shared tolerance tables
        /// and reads the sample clock rate.
        /// </summary>
        public SweptBucketsPolicy(HADS.SweptDifCapabilitiesContainer sweptDifCapabilities)
        {
            m_DecimatorConfiguration = new DecimatorConfiguration();
            m_Decimators = new Decimator[12];
            for (int decimator = 0; decimator < m_Decimators.Length; decimator++)
                m_Decimators[decimator] = new Decimator(m_DecimatorConfiguration);
            m_NoiseCorrectionDecimator = new Decimator(m_DecimatorConfiguration);
            m_SweptDifCapability = sweptDifCapabilities;
            m_RfBandCrossingTime = 0.02;
            m_MaximumRfFrequency = 3.6e9;
            m_GateCoefficents = new double[LEN_GATE_COEFFICIENTS];
            // The calibration file is fetched and cast outside the try, so only failures while
            // indexing it fall back to the built-in table.
            BasicCalFile gateDelaycalfile = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("GateDelayCoefficients");
            try
            {
                // The first nine entries are copied in order. Any exception, such as a file with
                // fewer entries, drops everything read so far.
                for (int i = 0; i < LEN_GATE_COEFFICIENTS; i++)
                    m_GateCoefficents[i] = gateDelaycalfile[i];
            }
            catch
            {
                m_GateCoefficents = null;
                // Built-in coefficients: three per RBW type for CompensateGateDelay, then the
                // reference time in microseconds and two calibration factors.
                m_GateCoefficents = new double[] { 0.605, 1.885, 3.165, 2.467, 5.411, 8.33, 0.275, 0.675, 1.850 };
            }       
            // Arrays are sized to the number of enum values and indexed by the cast enum value, so
            // this assumes the detector values run from zero without gaps.
            s_nerr = new double[Enum.GetValues(typeof(Physics.DetectorMode)).Length];
            s_aerr = new double[Enum.GetValues(typeof(Physics.DetectorMode)).Length];
            // Normal-mode tolerances in the same units the sweep-time equations divide by.
            // Positive and Normal share 0.5, and a smaller value gives a longer sweep.
            double _nerr_PositiveNormal = 0.5;
            s_nerr[(int)Physics.DetectorMode.Normal] = s_nerr[(int)Physics.DetectorMode.Positive] = _nerr_PositiveNormal;

            s_nerr[(int)Physics.DetectorMode.Negative] = 0.1;
            s_nerr[(int)Physics.DetectorMode.Average] = 0.3;
            s_nerr[(int)Physics.DetectorMode.Sample] = 0.05;
            s_nerr[(int)Physics.DetectorMode.EmiAverage] = 0.1;
            s_nerr[(int)Physics.DetectorMode.EmiRMSAverage] = 0.3;
            s_nerr[(int)Physics.DetectorMode.QPAverage] = 0.001;


            // Accuracy-mode tolerances, mostly tighter than the normal ones, so sweep-accuracy
            // mode produces longer sweep times.
            double _aerr_PositiveNormal = 0.04;
            s_aerr[(int)Physics.DetectorMode.Normal] = s_aerr[(int)Physics.DetectorMode.Positive] = _aerr_PositiveNormal;
            s_aerr[(int)Physics.DetectorMode.Negative] = 0.1;
            s_aerr[(int)Physics.DetectorMode.Average] = 0.05;
            s_aerr[(int)Physics.DetectorMode.Sample] = 0.02;
            s_aerr[(int)Physics.DetectorMode.EmiAverage] = 0.03;
            s_aerr[(int)Physics.DetectorMode.EmiRMSAverage] = 0.03;
            s_aerr[(int)Physics.DetectorMode.QPAverage] = 0.001;
            // Read once per instance. LeadLagModFactor and every sample-to-second conversion here
            // use it.
            SampleClockRate = HADS.SigAcq.ToronadoDigitalIf.SampleClockRate;
        }

        /// <summary>
        /// Holds a reference, not a copy. ApplyPolicyToInputs, ClampDetector, ClampVBW and
        /// ConfigureDecimatorConfiguration write back into the object the caller passed in.
        /// </summary>
        public SweptAcquisitionParameters PolicyConfiguration
        {
            set
            {
                m_PolicyConfiguration = value;
            }
            get
            {
                return m_PolicyConfiguration;
            }
        }

        public DecimatorConfiguration DecimatorConfiguration
        {
            get
            {
                return m_DecimatorConfiguration;
            }
        }

        /// <summary>
        /// Reports only the first decimator's state.
        /// </summary>
        public bool DecimatorInitialized
        {
            get
            {
                return m_Decimators[0].DecimatorInitialized;
            }
        }

        public int VariableFirstBucketLength
        {
            set
            {
                m_VariableFirstBucketLength = value;
            }
            get
            {
                return m_VariableFirstBucketLength;
            }
        }

        public int DiscardBuckets
        {
            set
            {
                m_DiscardBuckets = value;
            }
            get
            {
                return m_DiscardBuckets;
            }
        }

        public bool Interpolating
        {
            set
            {
                m_Interpolating = value;
            }
            get
            {
                return m_Interpolating;
            }
        }

        public int AutoDiscardBuckets
        {
            set
            {
                m_AutoDiscardBuckets = value;
            }
            get
            {
                return m_AutoDiscardBuckets;
            }
        }

        public bool RosenfellNormalA
        {
            set
            {
                m_RosenfellNormalA = value;
            }
            get
            {
                return m_RosenfellNormalA;
            }
        }

        public double TGUserSweepTime
        {
            set
            {
                m_TGUserSweepTime = value;
            }
            get
            {
                return m_TGUserSweepTime;
            }
        }
        public bool EmiDetectorEnabled
        {
            set
            {
                m_EmiDetectorEnabled = value;
            }
            get
            {
                return m_EmiDetectorEnabled;
            }
        }

        public EmiBand EmiBand
        {
            set
            {
                m_EmiBand = value;
            }
            get
            {
                return m_EmiBand;
            }
        }
        /// <summary>
        /// Backs m_FilterPrechargeTime. AdjustInputParameters reads it to stretch very wide EMI
        /// sweeps.
        /// </summary>
        public double EmiFilterPrechargeTime
        {
            set
            {
                m_FilterPrechargeTime = value;
            }
            get
            {
                return m_FilterPrechargeTime;
            }
        }
        public double EmiEffectiveDelayTime
        {
            set
            {
                m_EffectiveDelayTime = value;
            }
            get
            {
                return m_EffectiveDelayTime;
            }
        }
        /// <summary>
        /// Also forced to 10e-3 when EMI initial settling mode is off. Zero-span EMI configuration
        /// moves the trigger back by this amount.
        /// </summary>
        public double EmiTotalSettlingTime
        {
            set
            {
                m_TotalSettlingTime = value;
            }
            get
            {
                return m_TotalSettlingTime;
            }
        }

        /// <summary>
        /// Also written directly through m_ClickMode by SetEmiParameters, which resets it on each
        /// call.
        /// </summary>
        public bool ClickMode
        {
            set
            {
                m_ClickMode = value;
            }
            get
            {
                return m_ClickMode;
            }
        }

        public bool UiRfPreselectedEnabled
        {
            get
            {
                return m_uiRfPreselectedEnabled;
            }
            set
            {
                m_uiRfPreselectedEnabled = value;
            }
        }
        /// <summary>
        /// Constant for now, but possible expansion for Feldspar
        /// </summary>
        public double SampleClockRate { get; set; }

        /// <summary>
        /// Modulus factor for successive timing improvements in Lead/Lag delay and Trigger delay.
        /// The smallest step size for these timing elements, expressed in samples of 200 nsec
        /// </summary>
        public int LeadLagModFactor
        {
            get
            {
                // Rounded to the nearest sample. At a 300e6 rate, 200e-9 * 300e6 + 0.5 = 60.5
                // truncates to 60.
                return (int)(200e-9 * SampleClockRate + 0.5);
            }
        }

        /// <summary>
        /// Snaps inputs.ResolutionBW to the capability table for its RBW type. Values at or beyond
        /// either end take the end value, exact matches stay, and others take the nearest entry.
        /// The table is assumed to be in ascending order.
        /// </summary>
        private void QuantizeRBWSetting(SweptAcquisitionParameters inputs)
        {
            double[] rbwValues = m_SweptDifCapability.getRbwValues(inputs.RBWType);

            double inputRBW = inputs.ResolutionBW;

            if (inputRBW >= rbwValues[rbwValues.Length - 1]) // RBWType.Custom is higher than span limit set to max RBW
            {
                inputs.ResolutionBW = rbwValues[rbwValues.Length - 1];
                return;
            }
            else if (inputRBW <= rbwValues[0])// RBWType.Custom is lower than span limit set to min RBW
            {
                inputs.ResolutionBW = rbwValues[0];
                return;
            }
            else // RBWType.Custom is in between span limits
            {
                // Exact table values return here before the search, so the search only sees values
                // strictly between the first and last entries.
                for (int i = 0; i < rbwValues.Length; i++)
                {
                    if (inputRBW == rbwValues[i])
                    {
                        return;
                    }
                }
            }

            // Because of the checks above, the value lies strictly inside the table, and the
            // search always has a neighbour entry to compare against.
            int rbwIndex = FindIfBwIndex(inputRBW, rbwValues, 0, rbwValues.Length); // set to nearest value
            inputs.ResolutionBW = rbwValues[rbwIndex];
        }

        /// <summary>
        /// Recursive halving search for the entry closest to reqBw. For {1, 3, 10, 30} and 5: the
        /// middle 10 is above, so the search keeps {1, 3}; then 3 is below, so it keeps start 1
        /// with length 1; the base case compares |10-5| with |3-5| and returns index 1.
        /// </summary>
        private int FindIfBwIndex(double reqBw, double[] array, int start, int length)
        {
            // Base case. It reads array[start + 1], so it needs an entry above start. That holds
            // when reqBw lies between the first and last entries.
            if (length <= 1)
            {
                if (Math.Abs(array[start + 1] - reqBw) < Math.Abs(array[start] - reqBw))
                {
                    // array[start+1] is a closer match than array[start]. return next number.
                    return (start + 1);
                }
                else
                {
                    // array[start] is a closer match than array[start+1]
                    return (start);
                }
            }

            // Middle rounds toward the end. The left half keeps entries before the middle, and the
            // right half starts at the middle.
            int middle = start + (length / 2);

            if (array[middle] > reqBw) // array[middle] is larger than requested bandwidth
            {
                return FindIfBwIndex(reqBw, array, start, middle - start);
            }
            else if (array[middle] < reqBw) // array[middle] is smaller than requested bandwidth
            {
                return FindIfBwIndex(reqBw, array, middle, length - (middle - start));
            }
            else // exactly equal to middle value
            {
                return (middle);
            }
        }

        /// <summary>
        /// Modifies a copy of some inputs to fit the rules imposed by policies
        /// </summary>
        /// <param name="inputs"></param>
        public void AdjustInputParameters(SweptAcquisitionParameters inputs, double minFast, double sourceSettlingTime, double ytfSourceSettlingTime, HADS.HWCapabilitiesContainer hwCapability)
        {
            /// Some sweeptime clamping to protect chirp sweeps from a sweep time that would kill them
            if (hwCapability.ChirpSweepEnabled && inputs.Span > 0 && inputs.VideoBW1 >= inputs.ResolutionBW)
            {
                // Chirp sweeps with VBW at least RBW may have their VBW widened so the requested
                // sweep time does not force the sweep faster than the filters allow. First an
                // error tolerance is chosen: fixed values for gated sweeps that gate quickly or
                // gate negatively, else the per-detector tables.
                double errordB;
                if (inputs.GateMethod == GateMethod.Gated && (inputs.GateDelay < minFast || inputs.GateType == GateType.Negative))
                {
                    if (!inputs.SweepAccuracyMode)
                        errordB = 0.02;
                    else
                        errordB = 0.005;
                }
                else
                {
                    if (!inputs.SweepAccuracyMode)
                        errordB = s_nerr[(int)inputs.DetectorMode1];
                    else
                        errordB = s_aerr[(int)inputs.DetectorMode1];
                }

                // Custom maps to BW_Custom, Gaussian to BW_Flat, and every other RBW type to
                // BW_Gaussian. The same mapping appears in CalcSweptAcqSweepTime.
                var ifbwTypeSelect = inputs.RBWType == RBWType.Custom ? IfBwTypeSELECT.BW_Custom : inputs.RBWType == RBWType.Gaussian ? IfBwTypeSELECT.BW_Flat : IfBwTypeSELECT.BW_Gaussian;

                // adjust RBWs to comply with discrete allowed values
                QuantizeRBWSetting(inputs); 

                double rbwvbwFactor;

                // Passing false as the last argument makes CalcChirpRbwVbwFactor always include
                // the VBW term, so VBW changes shift the computed minimum sweep time.
                rbwvbwFactor = CalcChirpRbwVbwFactor(inputs.ResolutionBW, inputs.VideoBW1,
                    ifbwTypeSelect, true,
                    inputs.DetectorMode1, inputs.CenterFrequency, inputs.Span,
                    inputs.AutoSweepTime, inputs.VBWAverageType1, false);

                double rbw = inputs.ResolutionBW;
                double vbw = inputs.VideoBW1;
                double span = inputs.Span;

                ///////////////////////////////////////////////////////////////
                double compSweepTime = BaseSweepTimeEquation(span, rbw, rbwvbwFactor, errordB);

                // Safety margin applied only in the VBW search below: a candidate must need no
                // more than 1/1.2 of the requested sweep time.
                double fudgeFactor = 1.2;

                // The requested sweep time already meets the minimum, so VBW is only widened here
                // and never narrowed.
                if (inputs.SweepTime >= compSweepTime) // Sweep Rate Unconstrained
                {
                    double rawVbw;
                    // Reduce VBW if possible
                    double rbw_vbw_factor = inputs.SweepTime / (span / (rbw * rbw));
                    // Converts the ratio of requested sweep time to span/RBW² into a squared
                    // RBW/VBW ratio, using the factor form 0.429 + 0.304 * (rbw/vbw)². A negative
                    // result means no finite VBW is implied.
                    rbw_vbw_factor = (errordB * rbw_vbw_factor * rbw_vbw_factor - 0.429) / 0.304;
                    if (rbw_vbw_factor < 0)
                        rawVbw = inputs.VideoBW1;
                    else
                        rawVbw = inputs.ResolutionBW / Math.Sqrt(rbw_vbw_factor);


                    // VBW is raised only, so a user VBW already wider than the derived value is
                    // kept.
                    if (rawVbw > inputs.VideoBW1)
                    {
                        inputs.VideoBW1 = inputs.VideoBW2 = inputs.VideoBW3 = rawVbw;
                    }
                }
                else // Sweep Rate Constrained
                {
                    // The sweep is too fast for the current VBW. The code steps VBW through the
                    // 1-3-5 sequence above the current value, up to 5e7, until the computed sweep
                    // time times 1.2 fits. With VBW 2e3 the candidates are 3e3, 5e3, 1e4 and so
                    // on.
                    if (vbw >= rbw) // Just avoid doing anything if the bandwidths are a mess
                    {
                        double vbwInCandidates = vbw;
                        double[] decades = { 1.0, 3.0, 5.0 };
                        // Starts at the decade of the current VBW: 2e3 gives 3, so 1e3 is skipped
                        // because it is not above 2e3.
                        int startNumber = (int)Math.Floor(Math.Log10(vbw));

                        int decade = startNumber;
                        while (decade <= 7)
                        {
                            int which = 0;
                            while (which < decades.Length)
                            {
                                vbwInCandidates = decades[which] * Math.Pow(10, decade);

                                if (vbwInCandidates > vbw)
                                {
                                    /// Raising the VBW candidate and checking whether the sweep time it needs is acceptable
                                    rbwvbwFactor = CalcChirpRbwVbwFactor(inputs.ResolutionBW, vbwInCandidates,
                                        ifbwTypeSelect, true,
                                        inputs.DetectorMode1, inputs.CenterFrequency, inputs.Span,
                                        inputs.AutoSweepTime, inputs.VBWAverageType1, false);
                                    compSweepTime = BaseSweepTimeEquation(span, rbw, rbwvbwFactor, errordB);

                                    if (fudgeFactor * compSweepTime <= inputs.SweepTime)
                                    {
                                        break;
                                    }
                                }
                                which++;
                            }

                            // The inner break only leaves the decade loop, so the fit is tested
                            // again here to stop the outer loop. If no candidate fits, the loop
                            // ends with the last candidate, 5e7, and that value is applied.
                            if (vbwInCandidates > vbw && fudgeFactor * compSweepTime <= inputs.SweepTime)
                            {
                                /// Latest VBW candidate fits the required sweep time
                                break;
                            }
                            decade++;
                        }

                        // All three VBWs are set to the chosen value, even when fewer detectors
                        // are active.
                        inputs.VideoBW1 = inputs.VideoBW2 = inputs.VideoBW3 = vbwInCandidates;
                    }
                }
            }

            // Scope detectors to the UI handling of up to 3
            if (inputs.NumDetectors > MAX_DETECTORS)
                inputs.NumDetectors = MAX_DETECTORS;

            // Store user specified sweep time prior to read-back by decimator configuration
            TGUserSweepTime = inputs.SweepTime;

            // Determine whether EMI control algorithm is needed
            EmiDetectorEnabled = false;
            // Detector 1 always counts toward enabling EMI handling. Detectors 2 and 3 count only
            // when NumDetectors (already clamped to 3) includes them.
            if (inputs.DetectorMode1 == Physics.DetectorMode.QPAverage || 
                inputs.DetectorMode1 == Physics.DetectorMode.EmiAverage || 
                inputs.DetectorMode1 == Physics.DetectorMode.EmiRMSAverage ||
                inputs.DetectorMode1 == Physics.DetectorMode.EmiPositive ||
                inputs.DetectorMode1 == Physics.DetectorMode.EmiPit ||
                inputs.DetectorMode1 == Physics.DetectorMode.EmiParametricAverage)
            {
                EmiDetectorEnabled = true;
            }
            if ((inputs.DetectorMode2 == Physics.DetectorMode.QPAverage ||
                inputs.DetectorMode2 == Physics.DetectorMode.EmiAverage ||
                inputs.DetectorMode2 == Physics.DetectorMode.EmiRMSAverage ||
                inputs.DetectorMode2 == Physics.DetectorMode.EmiPositive ||
                inputs.DetectorMode2 == Physics.DetectorMode.EmiPit ||
                inputs.DetectorMode2 == Physics.DetectorMode.EmiParametricAverage) && inputs.NumDetectors >= 2)
            {
                EmiDetectorEnabled = true;
            }
            if  ((inputs.DetectorMode3 == Physics.DetectorMode.QPAverage ||
                inputs.DetectorMode3 == Physics.DetectorMode.EmiAverage ||
                inputs.DetectorMode3 == Physics.DetectorMode.EmiRMSAverage ||
                inputs.DetectorMode3 == Physics.DetectorMode.EmiPositive ||
                inputs.DetectorMode3 == Physics.DetectorMode.EmiPit ||
                inputs.DetectorMode3 == Physics.DetectorMode.EmiParametricAverage) && inputs.NumDetectors == 3)
                
            {
                EmiDetectorEnabled = true;
            }

            // SetEmiParameters runs before the sweep-time and update-interval rules below, because
            // they read the precharge time it produces.
            if (EmiDetectorEnabled == true)
            {
                SetEmiParameters(inputs.ResolutionBW, inputs.SweepTime, inputs.DataAmount, inputs.CenterFrequency, inputs.Span, inputs.DetectorMode1,
                    inputs.DetectorMode2, inputs.DetectorMode3, inputs.NumDetectors, EmiDetectorEnabled, inputs.StripChartMode, inputs.EMIDetInitialSettlingMode);

                if (inputs.Span > 1.0e9)
                {
                    // For spans above 1 GHz, each 50 MHz of span must get at least one precharge
                    // time. With a precharge of 1 s and a 2e9 span, the sweep time becomes at
                    // least 2e9 / 50e6 * 1 = 40 s.
                    double SpanPrecharge = 50.0e6; // Maximum span to incorporate the EmiFilterPrechargeTime
                    double minSweepTimeFromSpan = inputs.Span / (SpanPrecharge / EmiFilterPrechargeTime);
                    inputs.SweepTime = Math.Max(minSweepTimeFromSpan, inputs.SweepTime);
                }

                // An update interval of zero is pushed 3 s past the sweep time so no partial
                // update arrives before the sweep ends.
                if (inputs.UpdateInterval == 0.0)
                {// Avoid updates until sweep completes
                    inputs.UpdateInterval = inputs.SweepTime + 3.0;
                }
                else
                {
                    // A single-point trace updates once per sweep time, but no faster than every
                    // 0.1 s.
                    if (inputs.DataAmount == 1) // scalar input is set to the larger value of ~user TSWE and details of EMI algorithm
                    {
                        if (inputs.SweepTime > 0.1)
                        {
                            inputs.UpdateInterval = inputs.SweepTime;
                        }
                        else
                        {
                            inputs.UpdateInterval = 0.1; // default pump rate
                        }
                    }
                    else
                    {
                        // Multi-point traces update no faster than one point time and no slower
                        // than 1 s. A 10 s sweep with 1001 points gives 10 / 1000 = 0.01 s as the
                        // lower bound.
                        inputs.UpdateInterval = Math.Max(inputs.UpdateInterval, inputs.SweepTime / (inputs.DataAmount - 1));

                        if (inputs.UpdateInterval > 1.0)
                        {
                            inputs.UpdateInterval = 1.0;
                        }
                    }
                }
            }
            else // EmiAlgorithm not needed
            {
                // Strip chart and initial-settling overrides are undone whenever no EMI detector
                // is active.
                inputs.StripChartMode = false;
                inputs.EMIDetInitialSettlingMode = true;
            }

            // Strip chart survives only in zero span, so any nonzero span clears it even for EMI
            // detectors.
            if ((inputs.Span != 0)) // only zero-span turns EMI strip-chart on
            {
                inputs.StripChartMode = false;
                inputs.EMIDetInitialSettlingMode = true;
            }

            // Mixed mode detectors are implemented ad-hoc. certain mixed modes may be not allowed.
            // when combination of inputs.DetectorMode1, inputs.DetectorMode2 and inputs.DetectorMode3 should be reset
            if (inputs.DetectorMode1 == Physics.DetectorMode.QPAverage && inputs.NumDetectors >= 2)// to be consistent with ESR mainframe, allow command to pass to firmware
            {
                // With quasi-peak as detector 1, plain Positive and Negative in the other slots
                // become their EMI variants. The chain below applies only when quasi-peak is not
                // first.
                if (inputs.DetectorMode2 == Physics.DetectorMode.Positive)
                {
                    inputs.DetectorMode2 = Physics.DetectorMode.EmiPositive;
                }
                if (inputs.DetectorMode2 == Physics.DetectorMode.Negative)
                {
                    inputs.DetectorMode2 = Physics.DetectorMode.EmiPit;
                }
                if (inputs.DetectorMode3 == Physics.DetectorMode.Positive)
                {
                    inputs.DetectorMode3 = Physics.DetectorMode.EmiPositive;
                }
                if (inputs.DetectorMode3 == Physics.DetectorMode.Negative)
                {
                    inputs.DetectorMode3 = Physics.DetectorMode.EmiPit;
                }
            }
            else if ((inputs.DetectorMode1 == Physics.DetectorMode.EmiAverage || inputs.DetectorMode1 == Physics.DetectorMode.EmiRMSAverage || inputs.DetectorMode2 == Physics.DetectorMode.EmiAverage
                || inputs.DetectorMode2 == Physics.DetectorMode.EmiRMSAverage || inputs.DetectorMode3 == Physics.DetectorMode.EmiAverage || inputs.DetectorMode3 == Physics.DetectorMode.EmiRMSAverage
                || inputs.DetectorMode1 == Physics.DetectorMode.EmiParametricAverage || inputs.DetectorMode2 == Physics.DetectorMode.EmiParametricAverage || inputs.DetectorMode3 == Physics.DetectorMode.EmiParametricAverage)
                 && inputs.NumDetectors == 3) // not allowed triple mixed modes with EMI avg and RMS
            {
                // Three detectors including an EMI or parametric average map every plain Positive
                // and Negative to the EMI variants.
                if (inputs.DetectorMode1 == Physics.DetectorMode.Positive)
                {
                    inputs.DetectorMode1 = Physics.DetectorMode.EmiPositive;
                }
                if (inputs.DetectorMode1 == Physics.DetectorMode.Negative)
                {
                    inputs.DetectorMode1 = Physics.DetectorMode.EmiPit;
                }
                if (inputs.DetectorMode2 == Physics.DetectorMode.Positive)
                {
                    inputs.DetectorMode2 = Physics.DetectorMode.EmiPositive;
                }
                if (inputs.DetectorMode2 == Physics.DetectorMode.Negative)
                {
                    inputs.DetectorMode2 = Physics.DetectorMode.EmiPit;
                }
                if (inputs.DetectorMode3 == Physics.DetectorMode.Positive)
                {
                    inputs.DetectorMode3 = Physics.DetectorMode.EmiPositive;
                }
                if (inputs.DetectorMode3 == Physics.DetectorMode.Negative)
                {
                    inputs.DetectorMode3 = Physics.DetectorMode.EmiPit;
                }
            }
            else if ((inputs.DetectorMode1 == Physics.DetectorMode.EmiAverage || inputs.DetectorMode1 == Physics.DetectorMode.EmiRMSAverage || inputs.DetectorMode1 == Physics.DetectorMode.EmiParametricAverage
                || inputs.DetectorMode2 == Physics.DetectorMode.EmiAverage || inputs.DetectorMode2 == Physics.DetectorMode.EmiRMSAverage ||  inputs.DetectorMode2 == Physics.DetectorMode.EmiParametricAverage)
                && inputs.NumDetectors == 2)
            {
                // For two detectors, only slots 1 and 2 are checked and mapped.
                if (inputs.DetectorMode1 == Physics.DetectorMode.Positive)
                {
                    inputs.DetectorMode1 = Physics.DetectorMode.EmiPositive;
                }
                if (inputs.DetectorMode1 == Physics.DetectorMode.Negative)
                {
                    inputs.DetectorMode1 = Physics.DetectorMode.EmiPit;
                }
                if (inputs.DetectorMode2 == Physics.DetectorMode.Positive)
                {
                    inputs.DetectorMode2 = Physics.DetectorMode.EmiPositive;
                }
                if (inputs.DetectorMode2 == Physics.DetectorMode.Negative)
                {
                    inputs.DetectorMode2 = Physics.DetectorMode.EmiPit;
                }
            }
            // Three EMI-average detectors together are not kept: the third becomes EmiPositive.
            // This runs after the mapping above and does not depend on it.
            if ((inputs.DetectorMode1 == Physics.DetectorMode.EmiParametricAverage ||
                 inputs.DetectorMode1 == Physics.DetectorMode.EmiRMSAverage ||
                 inputs.DetectorMode1 == Physics.DetectorMode.EmiAverage) &&
                (inputs.DetectorMode2 == Physics.DetectorMode.EmiParametricAverage ||
                 inputs.DetectorMode2 == Physics.DetectorMode.EmiRMSAverage ||
                 inputs.DetectorMode2 == Physics.DetectorMode.EmiAverage) &&
                (inputs.DetectorMode3 == Physics.DetectorMode.EmiParametricAverage ||
                 inputs.DetectorMode3 == Physics.DetectorMode.EmiRMSAverage ||
                 inputs.DetectorMode3 == Physics.DetectorMode.EmiAverage) && inputs.NumDetectors == 3) // not allowed triple mixed modes with EMI avg and RMS
            {
                inputs.DetectorMode3 = Physics.DetectorMode.EmiPositive; // this statement can prevent NativeLayer error
            }

            // Each EMI RMS-average slot gets LinearVoltageAverage, and the EMI and parametric
            // average slots below get RMSVoltageAverage, overriding the user's choice.
            if (inputs.DetectorMode1 == Physics.DetectorMode.EmiRMSAverage)
            {
                inputs.VBWAverageType1 = VBWAverageType.LinearVoltageAverage;
            }
            if (inputs.DetectorMode2 == Physics.DetectorMode.EmiRMSAverage) 
            {
                inputs.VBWAverageType2 = VBWAverageType.LinearVoltageAverage;
            }
            if (inputs.DetectorMode3 == Physics.DetectorMode.EmiRMSAverage)
            {
                inputs.VBWAverageType3 = VBWAverageType.LinearVoltageAverage;
            }

            if (inputs.DetectorMode1 == Physics.DetectorMode.EmiAverage)
            {
                inputs.VBWAverageType1 = VBWAverageType.RMSVoltageAverage;
            }
            if (inputs.DetectorMode2 == Physics.DetectorMode.EmiAverage) 
            {
                inputs.VBWAverageType2 = VBWAverageType.RMSVoltageAverage;
            }
            if (inputs.DetectorMode3 == Physics.DetectorMode.EmiAverage)
            {
                inputs.VBWAverageType3 = VBWAverageType.RMSVoltageAverage;
            }

            if (inputs.DetectorMode1 == Physics.DetectorMode.EmiParametricAverage)
            {
                inputs.VBWAverageType1 = VBWAverageType.RMSVoltageAverage;
            }
            if (inputs.DetectorMode2 == Physics.DetectorMode.EmiParametricAverage)
            {
                inputs.VBWAverageType2 = VBWAverageType.RMSVoltageAverage;
            }
            if (inputs.DetectorMode3 == Physics.DetectorMode.EmiParametricAverage)
            {
                inputs.VBWAverageType3 = VBWAverageType.RMSVoltageAverage;
            }
            // Video analog output forces detector 2 to Sample and turns EMI handling off. The EMI
            // timing and update interval set above stay in place.
            if (inputs.AnalogOutType == AnalogOutType.Video || inputs.AnalogOutType == AnalogOutType.Video1 || inputs.AnalogOutType == AnalogOutType.Video2)
            {                // Video out should in Sample detector mode only
                inputs.DetectorMode2 = Physics.DetectorMode.Sample;
                EmiDetectorEnabled = false;
            }
            // If GateDuration is longer than sweeptime, gate duration should be compressed by sweeptime
            if (inputs.GateDuration >= inputs.SweepTime && Physics.GateMethod.Gated == inputs.GateMethod)
            {
                // A gate longer than the sweep is cut down to the sweep time.
                inputs.GateDuration = inputs.SweepTime;
            }

            // point by point configuration
            if (inputs.HWAccListSweepConfig != null && inputs.HWAccListSweepConfig.Length != 0)
            {
                // A point-by-point list forces gating, takes the electronic attenuation from the
                // first point, and uses automatic hold-off with zero hold-off.
                if (inputs.GateMethod != Physics.GateMethod.Gated)
                {
                    inputs.GateMethod = Physics.GateMethod.Gated;
                }
                var pointInfo = inputs.HWAccListSweepConfig[0];

                if (inputs.ElecAttenuation != pointInfo.EAtten)
                {
                    inputs.ElecAttenuation = pointInfo.EAtten;
                }

                if (inputs.GateHoldOffMode != Physics.GateHoldOffMode.Auto)
                {
                    inputs.GateHoldOffMode = Physics.GateHoldOffMode.Auto;
                }
                inputs.GateHoldOff = 0;
            }

            // Gate delay compensation runs after the list-sweep rules but before the
            // tracking-source and step-mode rules, which may replace the gate delay and duration.
            CompensateGateDelay(inputs);

            m_uiRfPreselectedEnabled = inputs.UseRFPreselector;

            if (inputs.UseRFPreselector)
            {
                // The preselector is turned off when the sweep starts above its maximum frequency,
                // or starts exactly at it with a nonzero span.
                double startFreq = inputs.CenterFrequency - (inputs.Span) / 2;

                /// For the system patch we are now applying we sweep through moments where the SHF filter can't be engaged
                if ((startFreq == hwCapability.MaxRfPreselFrequency && inputs.Span > 0.0) // Zero span at 3.6 GHz is ok
                   || startFreq > hwCapability.MaxRfPreselFrequency)
                {
                    inputs.UseRFPreselector = false;
                }
            }

            // tracking generator 
            if (inputs.TGState == true)
            {
                // A tracking source request without a selected source turns the tracking source
                // off.
                if (inputs.TGSelectedSource == null)
                {
                    inputs.TGState = false;
                }
                else
                {
                    // We will reconfigure things to always be like TG is in EMC gate mode
                    if (inputs.GateMethod != Physics.GateMethod.Gated)
                    {
                        inputs.GateMethod = Physics.GateMethod.Gated;
                    }

                    // Tracking-source sweeps always gate positively at level 1.2 with a delay from
                    // GateDelayForTG. With no trigger source, that delay is zero.
                    inputs.GateType = Physics.GateType.Positive;

                    inputs.GateLevel = 1.2;

                    inputs.GateDelay = GateDelayForTG(inputs, inputs.GateDelay, inputs.TGSelectedSource.Manufacturer);

                    // For every model except one specific model string, the gate duration is
                    // fitted to the sweep time here. That model is handled in ApplyPolicyToInputs
                    // through CalSourceEnabledforTG instead.
                    if (!inputs.TGSelectedSource.Model.Equals("M929063007"))
                    {
                        if (inputs.UsePreSelector == false)
                        {
                            // Without the preselector, the YTF path uses the ordinary source
                            // settling time.
                            ytfSourceSettlingTime = sourceSettlingTime;
                        }

                        double settlingTime = TotalSettlingTimeForTG(inputs, sourceSettlingTime, ytfSourceSettlingTime);
                        double totalGateTime = inputs.SweepTime - settlingTime;
                        // The time left after settling is split over DataAmount - 1 gaps, less the
                        // gate delay. With 1 s sweep, 0.5 s settling, 101 points and 1 ms delay:
                        // 0.5 / 100 - 0.001 = 0.004 s. The sweep time then becomes 0.004 * 100 =
                        // 0.4 s, which leaves out the settling time.
                        double calculatedGateDuration = (totalGateTime / (inputs.DataAmount - 1)) - inputs.GateDelay;//this formulation is EMC recommended
                        double minimumGateDuration = MinimumGateDurationForTG(inputs);
                        inputs.GateDuration = LimitGateDurationForTG(calculatedGateDuration, minimumGateDuration);
                        inputs.SweepTime = inputs.GateDuration * (inputs.DataAmount - 1);
                    }               

                    // Tracking-source sweeps update no faster than once per second.
                    double minUpdateInterval = 1.0;
                    if (inputs.UpdateInterval < minUpdateInterval)
                        inputs.UpdateInterval = minUpdateInterval;

                    inputs.GateSource = Physics.GateSource.Internal;

                    // With a trigger source, that trigger output carries the gate length inverted.
                    // One specific manufacturer string gets Reinverted polarity, and every other
                    // gets Normal.
                    if (inputs.TGTriggerSource != SourceTriggerSource.None)
                    {
                        switch (inputs.TGSelectedSource.Manufacturer)                       
                        {
                            case "Rohde&Schwarz":
                                {
                                    if (inputs.TGTriggerSource == SourceTriggerSource.Trigger1)
                                    {
                                        inputs.Trigger1Output = TriggerOutType.GateLengthNegative;
                                        inputs.Trigger1OutputPolarity = TriggerOutPolarity.Reinverted;
                                    }
                                    else if (inputs.TGTriggerSource == SourceTriggerSource.Trigger2)
                                    {
                                        inputs.Trigger2Output = TriggerOutType.GateLengthNegative;
                                        inputs.Trigger2OutputPolarity = TriggerOutPolarity.Reinverted;
                                    }
                                    break;
                                }
                            default:
                                {
                                    if (inputs.TGTriggerSource == SourceTriggerSource.Trigger1)
                                    {
                                        inputs.Trigger1Output = TriggerOutType.GateLengthNegative;
                                        inputs.Trigger1OutputPolarity = TriggerOutPolarity.Normal;
                                    }
                                    else if (inputs.TGTriggerSource == SourceTriggerSource.Trigger2)
                                    {
                                        inputs.Trigger2Output = TriggerOutType.GateLengthNegative;
                                        inputs.Trigger2OutputPolarity = TriggerOutPolarity.Normal;
                                    }
                                    break;
                                }

                        }
                    }
                }
            }
 
            /// For RF preselector stepped, we should transition to Gate (some may state it falls under the TG ideology)
            if (inputs.RFPreselStepMode)
            {
                // Stepped preselector sweeps use the tracking-source gate style: internal positive
                // gate at level 1.2.
                inputs.GateMethod = Physics.GateMethod.Gated;
                inputs.GateType = Physics.GateType.Positive;
                inputs.GateLevel = 1.2;

                // Calc Gate Duration 
                double totalGateTime = inputs.SweepTime / inputs.DataAmount;
                /// "this formulation is EMC recommended
                double minimumGateDuration = MinimumGateDurationForStepMode(inputs);
                // Gate per point is SweepTime / DataAmount, not DataAmount - 1 as in the tracking
                // path, raised to the step-mode minimum and rounded up to 10 µs. The sweep time is
                // then rebuilt from it.
                inputs.GateDuration = LimitGateDurationForTG(totalGateTime, minimumGateDuration);
                inputs.SweepTime = inputs.GateDuration * inputs.DataAmount;

                inputs.GateSource = Physics.GateSource.Internal;
                // The gate delay is at least 3.84 / RBW and at least 50 µs. RBW 10 kHz gives 384
                // µs.
                inputs.GateDelay = Math.Max(3.84 / inputs.ResolutionBW, inputs.GateDelay);
                inputs.GateDelay = Math.Max(50.0e-6, inputs.GateDelay);
            }

            // Runs last because it reads the final gate method.
            AdjustLOModeForGatedLO(inputs);
        }

        /// <summary>
        /// Returns the factor F in sweep time ∝ span/RBW² · sqrt(F). EMI average detectors replace
        /// VBW with a fixed effective filter. Non-chirp or Fast-rule sweeps use 0.4229 + 0.304
        /// (RBW/VBW)². Chirp sweeps start from a noise-floor term that depends on the chirp sample
        /// rate.
        /// </summary>
        public double CalcChirpRbwVbwFactor(
            double rbw_Hz, double vbw_Hz, IfBwTypeSELECT ifbwTypeSelect, bool chirpSweepEnabled, Physics.DetectorMode detector,
            double centerFreq, double span,
            Physics.AutoSweepTimeRule autoSweepTime, Physics.VBWAverageType avgType, bool lieAboutVbwContribution = true)
        {
            if (detector == Physics.DetectorMode.EmiAverage || detector == Physics.DetectorMode.EmiRMSAverage)
            {
                double filterMech = 0;

                if (detector == Physics.DetectorMode.EmiRMSAverage)
                {
                    // The RMS-average effective filter combines a frequency-dependent filter from
                    // CISPRRules with two equal hardware terms, as the inverse root of the sum of
                    // inverse squares.
                    double normaldetector_vbw = global::CISPRRules.GetSlidingIntegrationVBWFilter(centerFreq);
                    double normaldetector_mech_vbw = 1.5915494309189535; // hardware contribution
                    double normaldetector_mech_vbw_sq = 1 / (normaldetector_mech_vbw * normaldetector_mech_vbw);
                    filterMech = 1 / Math.Sqrt(1 / (normaldetector_vbw * normaldetector_vbw) + normaldetector_mech_vbw_sq + normaldetector_mech_vbw_sq);
                }
                else if (detector == Physics.DetectorMode.EmiAverage)
                {
                    // The EMI average effective filter depends only on whether the start frequency
                    // is at or below 30 MHz.
                    double SamplingVbw = centerFreq - span / 2  <= 30.0e6 ? 0.573 : 0.915;
                    filterMech = SamplingVbw;
                }

                return 0.4229 + 0.304 * (rbw_Hz / filterMech) * (rbw_Hz / filterMech);
            }
            else if (chirpSweepEnabled == false || autoSweepTime == Physics.AutoSweepTimeRule.Fast)
            {
                // With RBW equal to VBW this gives 0.4229 + 0.304 = 0.7269.
                return 0.4229 + 0.304 * ((rbw_Hz / vbw_Hz) * (rbw_Hz / vbw_Hz));
            }
            else // chirp sweep time speeds up with bigger VBW when along with smaller RBW at same time
            {
                // Chirp branch: the noise-floor term is 2.97 · RBW² / fs², where fs is the preview
                // sample rate for this RBW and filter type.
                double sampleRate = HADS.SigAcq.ChirpSweepConfig.PreviewFeldsparSampleRate_Hz(rbw_Hz, ifbwTypeSelect);

                /// Try and model using a function with smooth-switchover at noise-floor limit, where modulation is extinguished
                double rbwvbwFactor =
                    2.97 * rbw_Hz * rbw_Hz / (sampleRate * sampleRate); // it seems that the Chirp depth prefilter VBWs are modeled excellently with this noise floor

                // When the VBW contribution is counted, the floor is scaled by adjust²: adjust is
                // 8 up to a VBW/RBW ratio of 40, 1 from 300 up, and linear in between. A ratio of
                // 170 gives 8 - 130/260 · 7 = 4.5, so the floor is multiplied by 20.25.
                if (!lieAboutVbwContribution || avgType == VBWAverageType.LinearVoltageAverage)
                {
                    double vbw_rbw_Factor = vbw_Hz / rbw_Hz;
                    double adjust;

                    if (vbw_rbw_Factor >= 300)
                        adjust = 1;
                    else if (vbw_rbw_Factor > 40)
                        adjust = 8 - (vbw_rbw_Factor - 40) / (300 - 40) * 7;
                    else
                        adjust = 8;


                    rbwvbwFactor *= adjust * adjust;
                }

                // The floor term never exceeds the constant part of the non-chirp formula.
                rbwvbwFactor = Math.Min(rbwvbwFactor, 0.4229);

                // The RBW/VBW term is added when VBW is narrower than RBW, when the caller asks
                // for the full contribution, or for linear voltage averaging. Otherwise a wide VBW
                // adds nothing.
                if (vbw_Hz < rbw_Hz || lieAboutVbwContribution == false || avgType == VBWAverageType.LinearVoltageAverage)
                {
                    rbwvbwFactor += 0.304 * ((rbw_Hz / vbw_Hz) * (rbw_Hz / vbw_Hz));
                }
                return rbwvbwFactor;
            }
        }

        /// <summary>
        /// Modifies the DecimatorConfiguration of applied inputs to ensure compliance with the decimation rules,
        /// includes calculation of local variables used internally
        /// </summary>
        /// <param name="sourceSettlingTime"></param>
        public void ApplyPolicyToInputs(double sourceSettlingTime)
        {
            // Treats the call as a real acquisition, so ClampDetector runs.
            ApplyPolicyToInputs(true, sourceSettlingTime);
        }

        /// <summary>
        /// Reads DataAmount, SweepTime and Span from the DecimatorConfiguration, which the
        /// ConfigureDecimatorConfiguration overloads configure. The steps depend on each other's
        /// results: bucket length, then interpolation, detector clamping, priority detector, Normal
        /// detector variant, compensation factors, VBW clamps, IF settling, and LO extension.
        /// </summary>
        public void ApplyPolicyToInputs(bool realAcquisition, double sourceSettlingTime)
        {
            /// RF Preselector StepMode Special Sweep of how many buckets we actually process through the FFT
            int numberOfBucketsPerSegment =  m_PolicyConfiguration.RFPreselStepMode == true ? m_DecimatorConfiguration.DataAmount + 1 : m_DecimatorConfiguration.DataAmount;

            // Cleared on every call. ConfigureGate may clear it again later.
            AutoDiscardBuckets = 0;

            // Zero-span EMI sweeps discard no buckets at this point.
            // CalculateDetectorCompensationFactors below assigns DiscardBuckets again.
            DiscardBuckets = EmiDetectorEnabled && m_PolicyConfiguration.Span == 0.0 ? 0 : DiscardBuckets;

            // The specially handled tracking-source model gets its gate duration fitted here, with
            // zero YTF settling. Both the parameter sweep time and the decimator sweep time are
            // then rebuilt from it.
            if (m_DecimatorConfiguration.CalSourceEnabledforTG)
            {
                double settlingTime = TotalSettlingTimeForTG(m_PolicyConfiguration, sourceSettlingTime, 0);
                double totalGateTime = m_DecimatorConfiguration.SweepTime - settlingTime;
                double calulatedGateDuration = (totalGateTime / (m_DecimatorConfiguration.DataAmount - 1)) - m_PolicyConfiguration.GateDelay;//this formulation is EMC recommended
                double minimumGateDuration = MinimumGateDurationForTG(m_PolicyConfiguration);
                m_PolicyConfiguration.GateDuration = LimitGateDurationForTG(calulatedGateDuration, minimumGateDuration);
                m_PolicyConfiguration.SweepTime = m_PolicyConfiguration.GateDuration * (m_DecimatorConfiguration.DataAmount - 1);
                m_DecimatorConfiguration.SweepTime = m_PolicyConfiguration.SweepTime;
            }

            // Stepped preselector sweeps process one bucket more than the data amount.
            m_SweepBucketLengthCount = CalculateBucketLengthCount(
                numberOfBucketsPerSegment,
                m_DecimatorConfiguration.SweepTime,
                m_DecimatorConfiguration.UIDataAmount);

            CalculateInterpolating(
                m_DecimatorConfiguration.DataAmount,
                m_DecimatorConfiguration.SweepTime,
                m_DecimatorConfiguration.Span);

            if (realAcquisition == true)
            {
                // Only real acquisitions may turn Average into Sample for sweeps too fast for it.
                ClampDetector(
                    m_DecimatorConfiguration.DataAmount,
                    m_PolicyConfiguration.ResolutionBW,
                    m_DecimatorConfiguration.SweepTime,
                    Interpolating);
            }

            Physics.DetectorMode priorityDetector = GetPriorityDetector(
                m_PolicyConfiguration.DetectorMode1,
                m_PolicyConfiguration.DetectorMode2,
                m_PolicyConfiguration.DetectorMode3,
                m_PolicyConfiguration.NumDetectors);

            // Must run before CalculateDetectorCompensationFactors, which reads RosenfellNormalA.
            CalculateRosenfellNormalA(
                priorityDetector,
                m_DecimatorConfiguration.DataAmount,
                m_PolicyConfiguration.ResolutionBW,
                m_DecimatorConfiguration.SweepTime,
                m_DecimatorConfiguration.Span);

            CalculateDetectorCompensationFactors(priorityDetector, RosenfellNormalA);

            ClampVBW(
                m_PolicyConfiguration.DetectorMode1,
                m_PolicyConfiguration.DetectorMode2,
                m_PolicyConfiguration.DetectorMode3,
                Interpolating);

            ClampVBWAverageType(
                m_PolicyConfiguration.ResolutionBW, 
                m_PolicyConfiguration.VideoBW1, 
                m_PolicyConfiguration.VideoBW2, 
                m_PolicyConfiguration.VideoBW3);

            // Uses the VBWs after the clamps above, so EMI detectors forced to 50e6 count with
            // that value.
            CalculateIfSettlingDelay(FindMinimumVBW(), m_PolicyConfiguration.ResolutionBW, m_PolicyConfiguration.RBWType);

            CalculateExtendLODueToNormalDetector(
                m_DecimatorConfiguration.DataAmount,
                m_DecimatorConfiguration.Span,
                m_DecimatorConfiguration.SweepTime,
                priorityDetector,
                RosenfellNormalA,
                this.PolicyConfiguration.GateMethod == GateMethod.FreeRun);
        }

        /// <summary>
        /// Calculates rate multiplier that must be applied to sweep rate
        /// to compenstate for the speed of slowest LO in harmonic mode. 
        /// Sets the internal instance of MaxLOMultiplierSetting for use in CalcSweptAcqSweepTime()
        /// </summary>
        /// <param name="segments">A list of sweep segments in an LO acquisition</param>
        public void ApplyHarmonicSweepRate(IList<SweepSegmentInfo> segments)
        {
            // Reset before scanning, so a call with no segments leaves a multiplier of 1.0.
            m_MaxLOMultiplierSetting = 1.0;

            for (int x = 0; x < segments.Count; x++)
            {
                SweepSegmentInfo segment = segments[x];
                
                for(int y = 0; y < segment.LOSegments.Count; y++)
                {
                    LODataAcqSegment loSegment = segment.LOSegments[y] as LODataAcqSegment;

                    // Product of the three multipliers. Segments with multipliers 2, 1 and 2 give
                    // 4, which quadruples the estimate from CalcSweptAcqSweepTime.
                    double loSegmentMaxMultiplier = loSegment.FirstLOMultiplier * loSegment.SecondLOMultiplier * loSegment.VDubbyaMultiplier;
                    if (loSegmentMaxMultiplier > m_MaxLOMultiplierSetting)
                        m_MaxLOMultiplierSetting = loSegmentMaxMultiplier;
                }
            }
        }

        /// <summary>
        /// Modifies a copy of a sweep segment to comply with rules imposed by this resolution bandwidth
        /// </summary>
        /// <param name="segment"></param>
        public void ApplyPolicyToSegment(
            SweepSegmentInfo segment, 
            int rbwDelay, 
            int minDelayIF, 
            double triggerLatency,
            double chirpFilterDelayInSamples,
            double adjustGateDelayDueToChirp,
            bool isPreviewSettings)
        {
            // Writes lead/lag delays, gate timing, LO pre-sweep, preselector start and sweep
            // length into one segment. ApplyPolicyToInputs must already have set
            // m_SweepBucketLengthCount and the compensation fields. The first LO segment typed
            // Primary decides whether the bucket length is requantized.
            LODataAcqSegment primaryLoSegment = null;
     
            for (int segmentCount = 0; segmentCount < segment.LOSegments.Count; segmentCount++)
            {
                var candidateLoSegment = (LODataAcqSegment)segment.LOSegments[segmentCount];
                if(candidateLoSegment.SegmentType == SegmentType.Primary)
                {
                    primaryLoSegment = candidateLoSegment;
                    break;
                }
            }

            // Requantization applies only to a free-run primary segment that asks for it. Every
            // other case uses the sweep-wide bucket length.
            if (primaryLoSegment != null && primaryLoSegment.AdjustBucketLengthForQuantization && primaryLoSegment.GateMethod == GateMethod.FreeRun)
            {
                m_SegmentBucketLengthCount = CalculateBucketLengthCountForQuantization(primaryLoSegment, m_SweepBucketLengthCount);
            }
            else
            {
                m_SegmentBucketLengthCount = m_SweepBucketLengthCount;
            }

            double loYtfPreSweepTime = segment.CalcLOYtfPreSweepTime();
            double loYtfSweepDelay = segment.CalcLOYtfSweepDelay();


            double minimumVbw = FindMinimumVBW();

            bool listSweepEnabled = m_PolicyConfiguration.HWAccListSweepConfig != null && m_PolicyConfiguration.HWAccListSweepConfig.Length != 0;

            // Runs after the segment bucket length is set, because the lead delay subtracts a
            // number of buckets.
            CalculateCompDelay(loYtfPreSweepTime, rbwDelay, minimumVbw, m_PolicyConfiguration.ResolutionBW,
                m_DecimatorConfiguration.Span, m_DecimatorConfiguration.SweepTime, m_PolicyConfiguration.GateMethod == GateMethod.FreeRun, 
                listSweepEnabled, minDelayIF);

            // Apply preselector information to LO segment
            LODataAcqSegment loSegment = null;

            // The gate is set up from the first LO segment, or from null when there is none.
            // ConfigureGate then treats the short-gate switch point as zero.
            if (segment.LOSegments.Count > 0)
            {
                loSegment = (LODataAcqSegment)segment.LOSegments[0];
            }

            // ConfigureGate may rewrite the lead and lag delays and AutoDiscardBuckets that
            // CalculateCompDelay produced, so the segment fields are filled only after it.
            ConfigureGate(loYtfSweepDelay, loSegment, minDelayIF, triggerLatency, adjustGateDelayDueToChirp);

            // Re-synced because ConfigureGate may have changed the lag delay after
            // CalculateCompDelay copied it.
            m_PostSweepCapture = m_CompLagDelay;

            segment.LeadDelaySecs = m_CompLeadDelay / SampleClockRate;
            segment.LagDelaySecs = m_CompLagDelay / SampleClockRate;
            segment.CompLeadDelaySecsUngated = m_CompLeadDelaySecsUngated;
            segment.IFSettlingDelay = m_IfSettlingDelay;
            segment.ResBw = m_PolicyConfiguration.ResolutionBW;

            segment.SAcqGateDelaySec = m_GateDelaySec;
            segment.SAcqGateDurationSec = m_GateDurationSec;
            segment.PostSweepCapture = m_PostSweepCapture;
            double spanFreq = segment.StopFreq - segment.StartFreq;

            // Only LO segments synchronized as Primary receive the timing.
            for (int x = 0; x < segment.LOSegments.Count; x++)
            {
                loSegment = (LODataAcqSegment)segment.LOSegments[x];
                if (loSegment.Sync == Sync.Primary)
                {

                    loSegment.ResBw = m_PolicyConfiguration.ResolutionBW;
                    loSegment.PreSweepTime = m_LOPreSweepTime;
                    loSegment.ExtendSweepTime = m_ExtendLODueToRosenfellNormalBSecs;
                    // Gated sweeps back the LO up by the lead, post-capture and auto-discard
                    // samples. Tracking-source, stepped and short-gate sweeps do not.
                    if (m_PolicyConfiguration.GateMethod == GateMethod.Gated &&
                        !m_PolicyConfiguration.TGState &&
                        !m_PolicyConfiguration.RFPreselStepMode &&
                        m_GateDurationSec >= loSegment.ShortGateLengthSwitchPoint)
                    {
                        loSegment.GatedBackupTime = (m_CompLeadDelay + m_PostSweepCapture) / SampleClockRate;
                        loSegment.GatedBackupTime += m_SegmentBucketLengthCount * AutoDiscardBuckets / SampleClockRate;
                    }
                    else
                    {
                        loSegment.GatedBackupTime = 0;
                    }
                    loSegment.GateLengthQuantizedSecs = m_GateDurationLOSec;
                    loSegment.PostSweepTime = m_PostSweepCapture / SampleClockRate;
                    // Expressed in 100 ns ticks: a 1 µs YTF delay gives 10.
                    loSegment.SweepDelay = (uint)(loYtfSweepDelay / 100e-9);
                    // If applying the LO segment lowers its maximum sweep rate on a nonzero-span,
                    // non-EMI sweep, the decimator sweep time is set to span / rate. Configuration
                    // then stops with OperationCanceledException.
                    double previousMaximumSweepRate = loSegment.MaximumSweepRate;
                    loSegment.Apply(isPreviewSettings);

                    /********** Condition for Hardware limitation check for YIG (S-1234)**************/
                    if (loSegment.MaximumSweepRate != previousMaximumSweepRate && !EmiDetectorEnabled && m_DecimatorConfiguration.Span != 0.0)
                    {
                        m_DecimatorConfiguration.SweepTime = m_DecimatorConfiguration.Span / loSegment.MaximumSweepRate;
                        throw new OperationCanceledException();
                    }

                    if (segment.InternalTGSegments.Count > 0)
                    {
                        // Takes the tracking segment at the same index as the LO segment, so a
                        // tracking segment is expected at each index reached.
                        var internalTGSegment = (InternalTGSegment)segment.InternalTGSegments[x];
                        internalTGSegment.Apply(loSegment);
                    }
                }
            }

            /// Support preselector timing
            if (segment.PreselectorSegments.Count > 0)
            {
                var preselSegment = (PreselectorSegment)segment.PreselectorSegments[0];
                double preSweepTime = m_LOPreSweepTime + loYtfSweepDelay;

                if (preselSegment.SteppedSegment == false && preselSegment.PreselectorActive == true && m_PolicyConfiguration.ParkPreselector == false && m_DecimatorConfiguration.Span > 0.0)
                {
                    // The preselector starts earlier by the pre-sweep time times its sweep rate,
                    // so it is already tracking when data acquisition begins.
                    preselSegment.StartFreq = preselSegment.DataAcqStartFreq - (preSweepTime * preselSegment.SweepRate);
                }

                if (m_PolicyConfiguration.GateMethod == Physics.GateMethod.Gated)
                {
                    preselSegment.GateDiscardedBucketsDelay = (m_CompLeadDelay + m_SegmentBucketLengthCount * AutoDiscardBuckets) / SampleClockRate;
                }
            }

            // Interpolated sweeps use 2-sample buckets. This is set after the LO and preselector
            // fields have used the previous value, and before the sweep length uses it.
            if (Interpolating == true)
                m_SegmentBucketLengthCount = 2;

            // number of buckets is in segment (not decimator configuration uiDataAmount)
            long actualInputBuckets = segment.NBuckets +
                DiscardBuckets + AutoDiscardBuckets * (segment.LOSegments.Count - 1);

            // Account for trigger present bucket shift
            long currentTriggerFillBuckets = (long)Math.Floor((double)(-m_PolicyConfiguration.TriggerDelay / (m_SegmentBucketLengthCount / SampleClockRate)));

            // With a positive trigger delay, the fill count floor(-delay / bucket time) is zero or
            // negative, so subtracting it adds buckets: a 1 ms delay with 10 µs buckets adds 100.
            if (m_PolicyConfiguration.TriggerDelayMode == true && m_PolicyConfiguration.TriggerDelay >= 0.0)
            {
                actualInputBuckets -= currentTriggerFillBuckets;
            }

            if (actualInputBuckets < 0)
                actualInputBuckets = 0;

            ulong decimatedBucketsRemovedAtEnd = 0;
            double maxSweepTime = 0.0;
            double SweepSpan = segment.StopFreq - segment.StartFreq;
            // Zero span uses the segment's own sweep time. Otherwise the first LO segment's actual
            // sweep time is used.
            if (SweepSpan == 0)
                maxSweepTime = segment.SweepTime;
            else
                maxSweepTime = ((LODataAcqSegment)segment.LOSegments[0]).ActualSweepTime;
            
            var sweepLength = CalculateSweepLength((int)actualInputBuckets, SweepSpan, maxSweepTime, loYtfSweepDelay, chirpFilterDelayInSamples, segment.SweepTime, ref decimatedBucketsRemovedAtEnd);

            /// Test if the segment object is being configured by a TG (we want the value used to be the aggregate of TG and primary sweep LO)
            if (segment.InternalTGSegments.Count > 0)
            {
                /// We want to be able to reuse the CalculateSweepLength function
                var internalTGSegment = (InternalTGSegment)segment.InternalTGSegments[0];
                // A tracking amplitude sweep at fixed frequency replaces the sweep length with one
                // computed from the tracking segment's buckets, span and sweep time.
                if (internalTGSegment.InternalTGState == true && internalTGSegment.InternalTGRFOn == true && internalTGSegment.InternalTGFrequencySweepState == false /* TG ignore primary acquisition and only use as pre-primary offset */ &&
                    internalTGSegment.InternalTGAmplitudeSweepState == true  // excludes simple normalizations
                    )
                {
                    long tgActualInputBuckets = internalTGSegment.InternalTGBuckets +
                        DiscardBuckets + AutoDiscardBuckets * (segment.InternalTGSegments.Count - 1);

                    double tgMaxSweepTime = ((InternalTGSegment)segment.InternalTGSegments[0]).InternalTGSweepTime;

                    double tgSweepSpan = internalTGSegment.InternalTGAmplitudeSpan;

                    double tgInitialSweepDelay = loYtfSweepDelay;

                    sweepLength = CalculateSweepLength((int)tgActualInputBuckets, tgSweepSpan, tgMaxSweepTime, tgInitialSweepDelay, 
                        chirpFilterDelayInSamples, segment.SweepTime, ref decimatedBucketsRemovedAtEnd);
                }

            }


            segment.SacqSweepLength = sweepLength;
            segment.SAcqBucketLengthCount = (int)m_SegmentBucketLengthCount;
            segment.DiscardBucketsAtEndOfSweepCount = decimatedBucketsRemovedAtEnd;
   
        }

        /// <summary>
        /// Copies the lead/lag, settling and post-capture values left by earlier calls into a
        /// zero-span EMI segment without recomputing them.
        /// </summary>
        public void ApplyEmiZeroSpanPolicyToSegment(SweepSegmentInfo segment)
        {
            //m_CompLeadDelay and m_CompLagDelay have units of bucket

            segment.LeadDelaySecs = m_CompLeadDelay / SampleClockRate;
            segment.LagDelaySecs = m_CompLagDelay / SampleClockRate;

            segment.CompLeadDelaySecsUngated = m_CompLeadDelaySecsUngated;
            segment.IFSettlingDelay = m_IfSettlingDelay;
            segment.PostSweepCapture = m_PostSweepCapture;
        }

        /// <summary>
        /// Returns the active detector that comes earliest in DETECTOR_PRIORITY. Sample (index 4)
        /// with Average (index 2) gives Average. Counts other than 1 to 3 return Positive.
        /// </summary>
        public Physics.DetectorMode GetPriorityDetector(Physics.DetectorMode detector1, Physics.DetectorMode detector2, Physics.DetectorMode detector3, int numDetectors)
        {
            Physics.DetectorMode priorityDetector = Physics.DetectorMode.Positive;

            if (numDetectors == 1)
            {
                priorityDetector = detector1;
            }
            else if (numDetectors == 2)
            {
                int index1 = Array.IndexOf(DETECTOR_PRIORITY, detector1);
                int index2 = Array.IndexOf(DETECTOR_PRIORITY, detector2);

                int fewestIndex = Math.Min(index1, index2);
                priorityDetector = DETECTOR_PRIORITY[fewestIndex];
            }
            else if (numDetectors == 3)
            {
                int index1 = Array.IndexOf(DETECTOR_PRIORITY, detector1);
                int index2 = Array.IndexOf(DETECTOR_PRIORITY, detector2);
                int index3 = Array.IndexOf(DETECTOR_PRIORITY, detector3);

                int fewestIndex = Math.Min(index3, Math.Min(index1, index2));
                priorityDetector = DETECTOR_PRIORITY[fewestIndex];
            }

            return priorityDetector;
        }
    
        /// <summary>
        /// this rule was introduced after slow lo sweeps of low centre-frequency spans caused problems for the RBW filters
        /// </summary>
        /// <param name="rbw"></param>
        /// <returns></returns>
        private int GetExtraBucketsForChirpDelay(double rbw)
        {
            // Adds no buckets for any RBW.
            return 0;
        }

        /// <summary>
        /// Returns the acquisition length in samples for a segment and reports, through
        /// discardBucketsAtEnd, how many buckets to drop at the end. It reads Interpolating,
        /// m_SegmentBucketLengthCount, the lead/lag delays and the gate duration, so it must follow
        /// CalculateCompDelay and ConfigureGate.
        /// </summary>
        public ulong CalculateSweepLength(
            int totalBuckets, double segmentSpanFrequency, double loActualSweepTime, double loSweepDelay, 
            double chirpFilterDelay,
            double segmentSweepTime, ref ulong discardBucketsAtEnd)
        {
            discardBucketsAtEnd = 0;
            ulong returnLength;

            if (Interpolating == true)
            {
                // Interpolated sweeps capture the whole sweep time in samples, plus the
                // interpolator's extra points and 10 spare samples.
                double indicatedTotalSamples = (int)(m_DecimatorConfiguration.SweepTime * SampleClockRate + 0.5);
                returnLength = (ulong)(indicatedTotalSamples + HADS.SigAcq.Interpolator.InterpolationPoints);
                returnLength += 10;
            }
            else
            {
                int recommendedInitialDiscard = 0;

                // Extra leading discards apply only to plain sweeps: no tracking source, no
                // stepped preselector, no point list, and not gated zero span.
                bool addDiscard =
                    (m_PolicyConfiguration.TGState == false)
                    && m_PolicyConfiguration.RFPreselStepMode == false
                    && /// Test to see if HAL setPointByPointHWAccInfo() was ever called
                    (m_PolicyConfiguration.HWAccListSweepConfig == null || m_PolicyConfiguration.HWAccListSweepConfig.Length == 0)
                    && /// Gated zero span sweeps do not use the extra discards
                    (!(m_PolicyConfiguration.GateMethod == GateMethod.Gated && segmentSpanFrequency == 0));

                if (addDiscard)
                {
                    recommendedInitialDiscard = 5; /// Hard-coded

                    /// HADS constant is the chirp filter depth
                    if (chirpFilterDelay > 0)
                    {
                        // Chirp filter delay is turned into whole buckets. 100 samples at 100e6 is
                        // 1 µs; with 50 µs added and 10 µs buckets, that is ceil(5.1) = 6, for 11
                        // discards in all.
                        double delayAtNormalSampleRate = chirpFilterDelay * (1.0 / SampleClockRate); 
                        double bucketLength = segmentSweepTime / totalBuckets;
                        delayAtNormalSampleRate += 50e-6; /// For sweeping SKU a minimal time puts enough time in to see chirp filter delay settle
                        double delayOfEnoughBuckets = Math.Ceiling(delayAtNormalSampleRate / bucketLength);
                        recommendedInitialDiscard += (int)Math.Ceiling(delayOfEnoughBuckets);
                    }

                    // Two spare samples plus any variable first-bucket length are added to the
                    // bucketed length.
                    returnLength = (ulong)(totalBuckets + recommendedInitialDiscard) * m_SegmentBucketLengthCount + 2;
                    returnLength += (ulong)VariableFirstBucketLength;
                    
                    double currentSweepTimeEstimate = returnLength / SampleClockRate;
                    // Estimated capture time left over after the LO sweep and its delay, including
                    // lead and lag compensation.
                    double actualSweepTimeEstimate = currentSweepTimeEstimate + m_CompLeadDelay / SampleClockRate + m_CompLagDelay / SampleClockRate
                                                - loActualSweepTime - loSweepDelay;


                   
                    // Swept segments keep at least 50 µs of extra capture so the filters can
                    // settle after the LO stops.
                    if (actualSweepTimeEstimate < 50e-6 && segmentSpanFrequency > 0) // require time for the filter to settle
                    {
                        double offsetTime = 50e-6 - actualSweepTimeEstimate;
                        returnLength += (ulong)(offsetTime * SampleClockRate);
                    }

                    // The end discard is the leftover time in whole buckets, and never fewer than
                    // the leading discard count.
                    ulong newActualSamples = (ulong)(actualSweepTimeEstimate * SampleClockRate);
                    discardBucketsAtEnd = newActualSamples / m_SegmentBucketLengthCount;

                    if (discardBucketsAtEnd < (ulong)recommendedInitialDiscard)
                        discardBucketsAtEnd = (ulong)recommendedInitialDiscard;
                }
                else
                {
                    returnLength = (ulong)totalBuckets * m_SegmentBucketLengthCount;
                }
            }
            if (m_PolicyConfiguration.GateMethod == Physics.GateMethod.Gated)
            {
                // Gated sweeps add AutoDiscardBuckets buckets for each gate that fits in the
                // capture time.
                int discardBucketsAtEnd2 = (int)Math.Ceiling(returnLength / SampleClockRate / m_GateDurationSec);

                returnLength += (ulong)discardBucketsAtEnd2 * m_SegmentBucketLengthCount * (ulong)AutoDiscardBuckets;

                /// This is the max expressible given the way microcode range and offsets work
                if (returnLength > 0x10000000000UL - 1)
                {
                    // Capped at 2^40 - 1 samples.
                    returnLength = 0x10000000000UL - 1;
                }
            }

            return returnLength;
        }

        /// <summary>
        /// Calculates the number of IF unlocked buckets that coincide to a single sweep point (bucket)
        /// </summary>
        /// <returns></returns>
        public uint CalculateBucketLengthCount(int dataAmount, double sweepTime, int uiDataAmount)
        {
            // Returns the bucket length in samples, always even and at least 2. With 1001 points
            // over 1 ms at a rate of 100e6, 1e-6 s gives 50 pairs, so 100 samples.
            double sec;

            // Multi-point non-click traces divide by the gaps between points; click mode and
            // single points divide by the point count.
            if (uiDataAmount > 1 && m_ClickMode == false)
            {
                sec = sweepTime / (dataAmount - 1);
            }
            else
            {
                sec = sweepTime / dataAmount;
            }

            uint bucketLengthCount = (uint)(sec * SampleClockRate / 2 + 0.5);

            bucketLengthCount = bucketLengthCount == 0 ? 1 : bucketLengthCount;

            return bucketLengthCount * 2;
        }

        public uint CalculateBucketLengthCountForQuantization(LODataAcqSegment loSegment, uint currentBucketLength)
        {
            // Recomputes the bucket length from the LO's actual acquisition time. It may stretch
            // the DAC acquisition time to match. A zero acquisition time keeps the current length.
            if (loSegment.ActualDataAcqTime == 0)
                return currentBucketLength;

            else
            {
                double sec = loSegment.ActualDataAcqTime / loSegment.NBuckets;

                double bucketLengthCount = sec * SampleClockRate / 2;
                uint bucketLengthCount1 = (uint)(bucketLengthCount + 0.5);
                // Fractional part of the half-bucket count, before rounding to the nearest whole
                // pair.
                double bucketRemain = bucketLengthCount - Math.Floor(bucketLengthCount); // Bucket is longer than one tick of DAC clock

                // Fractions between 0.2 and 0.5 round down. The LO acquisition time is then set to
                // the rounded length: 12.3 pairs becomes 12, and the time becomes 24 / rate ·
                // NBuckets.
                if (bucketRemain > 0.2 && bucketRemain < 0.5) // Adjust DAC ramp slightly to avoid spurs
                {
                    double dacAcqTime = bucketLengthCount1 * 2 / SampleClockRate * loSegment.NBuckets;
                    loSegment.DataAcqSweepTime = dacAcqTime;
                }
                bucketLengthCount1 = (bucketLengthCount1 == 0) ? 1 : bucketLengthCount1;

                return (bucketLengthCount1 * 2);
            }
        }
        /// <summary>
        /// Zero-span sweeps with no quasi-peak detector are interpolated when shorter than ten
        /// bucket spacings and not an exact multiple of one. With 1001 points at 100e6, the spacing
        /// is 1000 / 50e6 = 20 µs, so the limit is 200 µs.
        /// </summary>
        public void CalculateInterpolating(int uiDataAmount, double uiSweepTime, double span)
        {
            bool containsQPDetector = false;

            if (m_PolicyConfiguration.DetectorMode1 == Physics.DetectorMode.QPAverage ||
                m_PolicyConfiguration.DetectorMode2 == Physics.DetectorMode.QPAverage ||
                m_PolicyConfiguration.DetectorMode3 == Physics.DetectorMode.QPAverage)
            {
                containsQPDetector = true;
            }

            double sweepTimeBetweenBuckets = (uiDataAmount - 1.0) / (SampleClockRate / 2);
            bool isSweepTimeMultipleOfSweepTimeBetweenBuckets = Math.IEEERemainder(uiSweepTime, sweepTimeBetweenBuckets) == 0.0;
            double interpolationLimit = 10 * sweepTimeBetweenBuckets;

            Interpolating = (span == 0.0) && !containsQPDetector && uiSweepTime < interpolationLimit && !isSweepTimeMultipleOfSweepTimeBetweenBuckets;
        }

        /// <summary>
        /// The Normal detector uses variant A when each point covers few RBW widths. With 1001
        /// points the limit is 250, so span/RBW = 1e6 / 1e4 = 100 selects A. In zero span RBW ·
        /// sweep time is compared instead. Every other detector clears the flag.
        /// </summary>
        public void CalculateRosenfellNormalA(Physics.DetectorMode detectorMode, int dataAmount, 
            double rbw, double sweepTime, double span)
        {
            if (detectorMode != Physics.DetectorMode.Normal)
            {
                RosenfellNormalA = false;
            }
            else
            {
                double limit = (dataAmount - 1) / 4.0;

                //detect if in zero span, use A
                if (span == 0.0 && ((rbw * sweepTime) < limit) || (span != 0.0 && (span / rbw) < limit))
                {
                    RosenfellNormalA = true;
                }
                else
                {
                    RosenfellNormalA = false;
                }
            }
        }

        /// <summary>
        /// Sets bucket shifts, start discard count and zero-span delay for the priority detector.
        /// DiscardBuckets is overwritten on every call.
        /// </summary>
        public void CalculateDetectorCompensationFactors(Physics.DetectorMode detectorMode, bool normalA)
        {
            switch (detectorMode)
            {
                case Physics.DetectorMode.Sample:
                    m_A_BucketShift = 2;
                    m_B_LoBucketShift = 2;//was 1
                    DiscardBuckets = 1;
                    m_D_ZeroSpanDelay = 0.0;
                    break;
                case Physics.DetectorMode.Negative:
                case Physics.DetectorMode.EmiPit:
                    m_A_BucketShift = 1;
                    m_B_LoBucketShift = 1.5;//was 1
                    DiscardBuckets = 1;
                    m_D_ZeroSpanDelay = 0.5;
                    break;
                case Physics.DetectorMode.Positive:
                case Physics.DetectorMode.EmiPositive:
                    m_A_BucketShift = 1;
                    m_B_LoBucketShift = 1.5;//was 1
                    DiscardBuckets = 1;
                    m_D_ZeroSpanDelay = 0.5;
                    // Positive mixed with an Average detector gets one more bucket of shift and
                    // discard.
                    if (m_PolicyConfiguration.NumDetectors > 1 && ((m_PolicyConfiguration.DetectorMode1 == Physics.DetectorMode.Average || m_PolicyConfiguration.DetectorMode2 == Physics.DetectorMode.Average) || m_PolicyConfiguration.DetectorMode3 == Physics.DetectorMode.Average)) //if mixed with average detector
                    {
                        m_A_BucketShift += 1;
                        m_B_LoBucketShift += 1;
                        DiscardBuckets += 1;
                    }
                    break;
                case Physics.DetectorMode.Normal:
                    if (normalA)
                    {
                        m_A_BucketShift = 1;
                        m_B_LoBucketShift = 1.5;//was 1
                        DiscardBuckets = 1;
                        m_D_ZeroSpanDelay = 0.5;
                    }
                    else
                    {
                        // Variant B clears the flag here too, so later users see false.
                        RosenfellNormalA = false;
                        m_A_BucketShift = 1;
                        m_B_LoBucketShift = 2;//was 1
                        DiscardBuckets = 2;
                        m_D_ZeroSpanDelay = 0.0;
                    }
                    break;
                case Physics.DetectorMode.RMS:
                    m_A_BucketShift = 1;
                    m_B_LoBucketShift = 2;//was 1
                    DiscardBuckets = 2;
                    m_D_ZeroSpanDelay = 0.0;
                    break;
                case Physics.DetectorMode.Average:
                case Physics.DetectorMode.EmiRMSAverage:
                case Physics.DetectorMode.EmiAverage:
                case Physics.DetectorMode.EmiParametricAverage:
                    m_A_BucketShift = 1;
                    m_B_LoBucketShift = 1.5;//was 1
                    DiscardBuckets = 2;
                    m_D_ZeroSpanDelay = 0.5;
                    break;
                // Quasi-peak uses no LO bucket offset, so ConfigureGate's pre-sweep term becomes
                // -0.5 bucket.
                case Physics.DetectorMode.QPAverage:
                    m_A_BucketShift = 1;
                    DiscardBuckets = 1;
                    m_D_ZeroSpanDelay = 0.0;
                    m_B_LoBucketShift = 0.0;
                    break;
                // Unlisted detectors are traced as critical and get the Positive values.
                default:
                    Logging.PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "SweptBucketsPolicy.CalculateDetectorCompensationFactors() - Unsupported detector mode");
                    m_A_BucketShift = 1;
                    m_B_LoBucketShift = 1.5;//was 1
                    DiscardBuckets = 1;
                    m_D_ZeroSpanDelay = 0.5;
                    break;
            }
        }

        /// <summary>
        /// Works out lead and lag compensation in samples from filter delays: 1.2806/RBW plus
        /// 1/(π·VBW) when VBW is positive. Zero-span ungated sweeps add a fraction of a bucket.
        /// Other sweeps start from the YTF pre-sweep plus filter delay and subtract m_A_BucketShift
        /// buckets.
        /// </summary>
        public void CalculateCompDelay(double loYtfPreSweepTime, double rbwDelay, double vbw, double rbw, 
            double span, double sweepTime, bool nogate, bool listSweepEnabled, int minDelayIF)
        {
            if (span == 0.0 && nogate)
            {
                // At RBW 1 MHz with no VBW term, the filter delay is 1.28 µs, added to one sample
                // plus D buckets.
                m_CompLeadDelay = (int)(
                    1 + m_D_ZeroSpanDelay * m_SegmentBucketLengthCount +
                    ((1.2806 / rbw) + (vbw > 0.0 ? 1 / (Math.PI * vbw) : 0.0)) * SampleClockRate);

                /// "rbwDelay" represents when to discard before there is info representing the actual hit near the fft point location we want to discern
                m_CompLagDelay = (int)rbwDelay + minDelayIF;
                /// A TG amplitude sweep bleeds into the primary measurement
                {
                    // A tracking amplitude sweep at fixed frequency recomputes the lead with the
                    // filter delay clamped to the int range. The lag gets an extra 0.1255/VBW.
                    if (m_PolicyConfiguration.InternalTGState && m_PolicyConfiguration.TGRFOn && m_PolicyConfiguration.TGAmplitudeStart != m_PolicyConfiguration.TGAmplitudeStop && m_PolicyConfiguration.TGFrequencyStart == m_PolicyConfiguration.TGFrequencyStop)
                    {
                        double filterDelaySec = 1.2806 / rbw;

                        if (vbw > 0.0)
                            filterDelaySec += 1.0 / (Math.PI * vbw);

                        double samples = filterDelaySec * SampleClockRate;
                        samples = samples >= 0.0 ? samples : 0.0;
                        samples = samples <= int.MaxValue ? samples : int.MaxValue;

                        m_CompLeadDelay = (int)samples + (int)(1 + m_D_ZeroSpanDelay * m_SegmentBucketLengthCount);

                        /// "rbwDelay" represents when to discard before there is info representing the actual hit near the fft point location we want to discern
                        m_CompLagDelay = (int)rbwDelay + minDelayIF;


                        if (vbw > 0.0)
                        {
                            double deviceLt = 0.1255 / vbw;
                            m_CompLagDelay += (int)(SampleClockRate * deviceLt);
                        }
                        
                    }
                }
                m_CompLeadDelaySecsUngated = m_CompLeadDelay / SampleClockRate;
            }
            else
            {
                double nonzeroSpanLagDelay = 1.2806 / rbw;

                if (vbw > 0.0)
                    nonzeroSpanLagDelay += 1.0 / (Math.PI * vbw);

                double lagDelay = (loYtfPreSweepTime + nonzeroSpanLagDelay) * SampleClockRate;
                lagDelay = lagDelay >= 0.0 ? lagDelay : 0;
                lagDelay = lagDelay <= int.MaxValue ? lagDelay : int.MaxValue;

                // The ungated seconds below keep the unshifted delay. Only the sample count loses
                // the bucket shift.
                m_CompLeadDelay = (int)lagDelay - (int)(this.m_A_BucketShift * m_SegmentBucketLengthCount);
                m_CompLeadDelaySecsUngated = (double)(lagDelay) / SampleClockRate;
                /// "rbwDelay" represents when to discard before there is info representing the actual hit near the fft point location we want to discern
                m_CompLagDelay = (int)rbwDelay + minDelayIF;

                if (vbw > 0.0)
                {
                    double deviceLt = 0.1255 / vbw;
                    m_CompLagDelay += (int)(SampleClockRate * deviceLt);
                }
            }

            // The lead delay is never below 3 samples, and list sweeps always use exactly 3.
            m_CompLeadDelay = m_CompLeadDelay < 3 ? 3 : m_CompLeadDelay;

            /* list sweep now supports minimium leadDelay*/
            if (listSweepEnabled == true)
            {
                m_CompLeadDelay = 3;
            }

            //add EMI Discard time at the end of a sweep
            m_CompLeadDelaySecsUngated += AutoDiscardBuckets * m_SegmentBucketLengthCount / SampleClockRate;


            // Copy taken before ConfigureGate, which may change the lag again.
            m_PostSweepCapture = m_CompLagDelay;
        }

        /// <summary>
        /// IF settling is 4.17/RBW, or 11.98/RBW for Gaussian filters, plus 7.44/(2π·VBW) when VBW
        /// is positive. RBW 1 kHz without VBW gives 4.17 ms.
        /// </summary>
        public void CalculateIfSettlingDelay(double vbw, double rbw, RBWType rbwType)
        {
            /*
             * Delay included to allow settlement of RBW and VBW filters for swept FFT
             */

            m_IfSettlingDelay = 4.17 / rbw;
            if (rbwType == RBWType.Gaussian)
            {
                m_IfSettlingDelay = 11.98 / rbw;
            }
            if (vbw > 0.0)
            {
                m_IfSettlingDelay += 7.44 / (2 * Math.PI * vbw);
            }
        }

        /// <summary>
        /// Only the Normal detector's variant B extends the LO, by the time it takes to sweep one
        /// point. Span 1e6 over 1 s with 1001 points gives 1e3 Hz / 1e6 Hz/s = 1 ms, halved to 0.5
        /// ms for ungated sweeps.
        /// </summary>
        public void CalculateExtendLODueToNormalDetector(int dataAmount, double span, double sweepTime, 
            Physics.DetectorMode detectorMode, bool normalA, bool noGate)
        {
            if (span == 0.0)
            {
                m_ExtendLODueToRosenfellNormalBSecs = 0.0;
            }
            else
            {
                double spanMultiplier = span / sweepTime;
                double spanDivisor;

                if (dataAmount > 1)
                {
                    spanDivisor = span / (dataAmount - 1);
                }
                else
                {
                    spanDivisor = span;
                }

                if (detectorMode == Physics.DetectorMode.Normal && normalA == false)
                {
                    if (noGate == true)
                        m_ExtendLODueToRosenfellNormalBSecs = 0.5 * spanDivisor / spanMultiplier;
                    else
                        m_ExtendLODueToRosenfellNormalBSecs = spanDivisor / spanMultiplier;
                }
                else
                {
                    m_ExtendLODueToRosenfellNormalBSecs = 0.0;
                }
            }
        }

        /// <summary>
        /// Sweeps faster than (N-1)·(0.75/RBW + 400 ns) turn Average detectors into Sample. VBW is
        /// then set to 1/(π·dwell) within the capability limits. With 1001 points at RBW 100 kHz
        /// the limit is 7.9 ms.
        /// </summary>
        public void ClampDetector(int dataAmount, double rbw, double sweepTime, bool interpolating)
        {
            double detectorLimit = (dataAmount - 1) * (0.75 / rbw + 400e-9); 
            if (sweepTime < detectorLimit && !interpolating) // Increased speed may require sample substitution
            {
                double pduSweepDwell = 0.0;
                if (dataAmount > 1)
                {
                    pduSweepDwell = sweepTime / (dataAmount - 1);
                }
                else
                {
                    pduSweepDwell = sweepTime;
                }

                if (m_PolicyConfiguration.DetectorMode1 == Physics.DetectorMode.Average)
                {
                    m_PolicyConfiguration.DetectorMode1 = Physics.DetectorMode.Sample;

                    if (pduSweepDwell != 0.0)
                    {
                        m_PolicyConfiguration.VideoBW1 = LimitVBW(1 / (Math.PI * pduSweepDwell));
                    }
                }
                if (m_PolicyConfiguration.DetectorMode2 == Physics.DetectorMode.Average)
                {
                    m_PolicyConfiguration.DetectorMode2 = Physics.DetectorMode.Sample;
                    if (pduSweepDwell != 0.0)
                    {
                        m_PolicyConfiguration.VideoBW2 = LimitVBW(1 / (Math.PI * pduSweepDwell));
                    }
                }
                if (m_PolicyConfiguration.DetectorMode3 == Physics.DetectorMode.Average)
                {
                    m_PolicyConfiguration.DetectorMode3 = Physics.DetectorMode.Sample;
                    if (pduSweepDwell != 0.0)
                    {
                        m_PolicyConfiguration.VideoBW3 = LimitVBW(1 / (Math.PI * pduSweepDwell));
                    }

                }
            }
        }

        /// <summary>
        /// Interpolated Average detectors and every quasi-peak, EMI RMS and EMI average detector
        /// get VBW 50e6.
        /// </summary>
        public void ClampVBW(Physics.DetectorMode detector1, Physics.DetectorMode detector2, Physics.DetectorMode detector3, bool interpolating)
        {
            if (interpolating)
            {
                if (detector1 == Physics.DetectorMode.Average)
                {
                    m_PolicyConfiguration.VideoBW1 = 50e6;
                }
                if (detector2 == Physics.DetectorMode.Average)
                {
                    m_PolicyConfiguration.VideoBW2 = 50e6;
                }
                if (detector3 == Physics.DetectorMode.Average)
                {
                    m_PolicyConfiguration.VideoBW3 = 50e6;
                }
            }

            if (detector1 == Physics.DetectorMode.QPAverage || detector1 == Physics.DetectorMode.EmiRMSAverage || detector1 == Physics.DetectorMode.EmiAverage) //EMI detectors use the maximum VBW
            {
                m_PolicyConfiguration.VideoBW1 = 50e6;
            }
            if (detector2 == Physics.DetectorMode.QPAverage || detector2 == Physics.DetectorMode.EmiRMSAverage || detector2 == Physics.DetectorMode.EmiAverage)
            {
                m_PolicyConfiguration.VideoBW2 = 50e6;
            }
            if (detector3 == Physics.DetectorMode.QPAverage || detector3 == Physics.DetectorMode.EmiRMSAverage || detector3 == Physics.DetectorMode.EmiAverage)
            {
                m_PolicyConfiguration.VideoBW3 = 50e6;
            }
        }

        /// <summary>
        /// With RBW at least 4 MHz, video averaging switches to linear whenever VBW exceeds 8% of
        /// RBW; RBW 8 MHz gives a 640 kHz threshold.
        /// </summary>
        public void ClampVBWAverageType(double rbw, double vbw1, double vbw2, double vbw3)
        {
            if (rbw >= 4.0e6)
            {
                if (m_PolicyConfiguration.VBWAverageType1 == VBWAverageType.VideoVoltageAverage && vbw1 > 0.08 * rbw)
                {
                    m_PolicyConfiguration.VBWAverageType1 = VBWAverageType.LinearVoltageAverage;
                }
                if (m_PolicyConfiguration.VBWAverageType2 == VBWAverageType.VideoVoltageAverage && vbw2 > 0.08 * rbw)
                {
                    m_PolicyConfiguration.VBWAverageType2 = VBWAverageType.LinearVoltageAverage;
                }
                if (m_PolicyConfiguration.VBWAverageType3 == VBWAverageType.VideoVoltageAverage && vbw3 > 0.08 * rbw)
                {
                    m_PolicyConfiguration.VBWAverageType3 = VBWAverageType.LinearVoltageAverage;
                }
            }
        }

        /// <summary>
        /// Clamps to the capability's VBW range, or to 1 Hz to 50e6 when no capability object
        /// exists.
        /// </summary>
        public double LimitVBW(double vbw)
        {
            double returnVbw = vbw;
            double minVbw = 1.0;
            double maxVbw = 50.0e6;

            if (m_SweptDifCapability != null)
            {
                minVbw = m_SweptDifCapability.MinVbw;
                maxVbw = m_SweptDifCapability.MaxVbw;
            }
            if (returnVbw > maxVbw)
                returnVbw = maxVbw;
            if (returnVbw < minVbw)
                returnVbw = minVbw;

            return returnVbw;
        }

        /// <summary>
        /// Smallest VBW among active non-Average detectors, or -1 when none qualify. The callers
        /// treat a non-positive value as no VBW term.
        /// </summary>
        public double FindMinimumVBW()
        {
            double vbw = -1;

            if (m_PolicyConfiguration.DetectorMode1 != Physics.DetectorMode.Average)
            {
                vbw = m_PolicyConfiguration.VideoBW1;
            }

            if (m_PolicyConfiguration.NumDetectors > 1 && m_PolicyConfiguration.DetectorMode2 != Physics.DetectorMode.Average)
            {
                if (vbw == -1)
                {
                    vbw = m_PolicyConfiguration.VideoBW2;
                }
                else
                {
                    vbw = Math.Min(vbw, m_PolicyConfiguration.VideoBW2);
                }
            }

            if (m_PolicyConfiguration.NumDetectors > 2 && m_PolicyConfiguration.DetectorMode3 != Physics.DetectorMode.Average)
            {
                if (vbw == -1)
                {
                    vbw = m_PolicyConfiguration.VideoBW3;
                }
                else
                {
                    vbw = Math.Min(vbw, m_PolicyConfiguration.VideoBW3);
                }
            }

            return vbw;
        }

        /// <summary>
        /// Overlap width for the current policy configuration. It follows the same rules as the
        /// overload below, which takes the frequency and span directly.
        /// </summary>
        public double GetRfPreselOverlapWidth(Physics.RFPreselFilterSeries rfPreselFilterSeries)
        {
            double typeSelectFreq = m_PolicyConfiguration.CenterFrequency - m_PolicyConfiguration.Span / 2;

            switch (rfPreselFilterSeries)
            {
                case RFPreselFilterSeries.Band:
                    if (typeSelectFreq < 250e3)
                        return OVERLAP_A;
                    if (typeSelectFreq < 30e6)
                        return OVERLAP_B;
                    if (typeSelectFreq < 312.5e6)
                        return OVERLAP_C;
                    if (typeSelectFreq < 1062.5e6)
                        return OVERLAP_D;
                    return OVERLAP_E;
                case RFPreselFilterSeries.Band_Rev2:
                    if (typeSelectFreq < 150e3)
                        return OVERLAP_A_Rev2;
                    if (typeSelectFreq < 30e6)
                        return OVERLAP_B_Rev2;
                    if (typeSelectFreq < 300e6)
                        return OVERLAP_C_Rev2;
                    if (typeSelectFreq < 1000.025e6)
                        return OVERLAP_D_Rev2;
                    return OVERLAP_E_Rev2;
                case RFPreselFilterSeries.Band_Rev3:
                    // Use Start Frequency instead when
                    // above 3.6GHz && Not support Rf Preselector Step mode.
                    typeSelectFreq = m_PolicyConfiguration.CenterFrequency;
                    double stopFreq = m_PolicyConfiguration.CenterFrequency + m_PolicyConfiguration.Span / 2;
                    if (stopFreq > 3.6e9 || m_RfPreselSweepChunkEnabled)
                    {
                        typeSelectFreq = m_PolicyConfiguration.CenterFrequency - m_PolicyConfiguration.Span / 2;
                    }

                    if (typeSelectFreq < 150e3)
                        return OVERLAP_A_Rev3;
                    if (typeSelectFreq < 30e6)
                        return OVERLAP_B_Rev3;
                    if (typeSelectFreq < 300e6)
                        return OVERLAP_C_Rev3;
                    if (typeSelectFreq < 1000.025e6)
                        return OVERLAP_D_Rev3;
                    return OVERLAP_E_Rev3;
            }

            return OVERLAP_E;
        }
        /// <summary>
        /// Same breakpoints as the overload above, using the frequency and span passed in; the DANL
        /// configuration path uses these.
        /// </summary>
        public double GetRfPreselOverlapWidth(Physics.RFPreselFilterSeries rfPreselFilterSeries, double centerFrequency, double span)
        {
            double typeSelectFreq = centerFrequency -  span / 2;

            switch (rfPreselFilterSeries)
            {
                case RFPreselFilterSeries.Band:
                    if (typeSelectFreq < 250e3)
                        return OVERLAP_A;
                    if (typeSelectFreq < 30e6)
                        return OVERLAP_B;
                    if (typeSelectFreq < 312.5e6)
                        return OVERLAP_C;
                    if (typeSelectFreq < 1062.5e6)
                        return OVERLAP_D;
                    return OVERLAP_E;
                case RFPreselFilterSeries.Band_Rev2:
                    if (typeSelectFreq < 150e3)
                        return OVERLAP_A_Rev2;
                    if (typeSelectFreq < 30e6)
                        return OVERLAP_B_Rev2;
                    if (typeSelectFreq < 300e6)
                        return OVERLAP_C_Rev2;
                    if (typeSelectFreq < 1000.025e6)
                        return OVERLAP_D_Rev2;
                    return OVERLAP_E_Rev2;
                case RFPreselFilterSeries.Band_Rev3:
                    // Use Start Frequency instead when
                    // above 3.6GHz && Not support Rf Preselector Step mode.
                    typeSelectFreq = centerFrequency;
                    double stopFreq = centerFrequency + span / 2;
                    if (stopFreq > 3.6e9 || m_RfPreselSweepChunkEnabled)
                    {
                        typeSelectFreq = centerFrequency - span / 2;
                    }

                    if (typeSelectFreq < 150e3)
                        return OVERLAP_A_Rev3;
                    if (typeSelectFreq < 30e6)
                        return OVERLAP_B_Rev3;
                    if (typeSelectFreq < 300e6)
                        return OVERLAP_C_Rev3;
                    if (typeSelectFreq < 1000.025e6)
                        return OVERLAP_D_Rev3;
                    return OVERLAP_E_Rev3;
            }

            return OVERLAP_E;
        }
    /// <summary>
    /// Stores the chunk flag that the Rev3 overlap selection reads.
    /// </summary>
    public void SetRFPreselSweepChunkEnabled(bool SweepChunkEnabled)
        {
            m_RfPreselSweepChunkEnabled = SweepChunkEnabled;
        }

        /// <summary>
        /// Resets the decimator so that the subsequent call to HsdiInput() will be
        /// the first.
        /// </summary>
        public void ResetDecimator()
        {
            // Resets all twelve decimators, including unmapped ones, and the noise-correction
            // decimator.
            foreach (Decimator decimator in m_Decimators)
                decimator.Reset();
            m_NoiseCorrectionDecimator.Reset();
        }

        public void EmiNoSettlingResetDecimator()
        {
            // The profile decimators get the EMI no-settling reset, but the noise-correction
            // decimator still gets a full reset.
            foreach (Decimator decimator in m_Decimators)
                decimator.EmiNoSettlingReset();
            m_NoiseCorrectionDecimator.Reset();
        }

        /// <summary>
        /// Associates detector data objects with the available decimator instances
        /// </summary>
        /// <param name="detectors"></param>
        public void MapDetectors(DetectorList detectors)
        {
            // Maps active traces to decimators in order. A thirteenth active trace throws, and
            // decimators left over stay unmapped.
            int detectorIndex = 0;

            foreach (IDetectorData detector in detectors.AllActiveDetectorTraces())
            {
                if (detectorIndex < m_Decimators.Length)
                    detector.Decimator = m_Decimators[detectorIndex++];
                else
                    throw new Exception("Too many active detectors for the number of available decimators");
            }
        }

        /// <summary>
        /// Configures the decimator configuration, which acts as the Abridged upstream of profile decimators
        /// </summary>
        /// <param name="minimumStartFrequency"></param>
        /// <param name="maximumStopFrequency"></param>
        /// <param name="clampedSweepTime"></param>
        /// <param name="minimumPointsForSlowSweeps"></param>
        /// <param name="incrementalUpdateEnabled"></param>
        /// <param name="doNotDecimate"></param>
        /// <param name="softwarePreselectionInfo"></param>
        public void ConfigureDecimatorConfiguration(double minimumStartFrequency, double maximumStopFrequency, 
            double clampedSweepTime, int minimumPointsForSlowSweeps, bool incrementalUpdateEnabled, 
            bool doNotDecimate, HADS.SigAcq.SoftwarePreselectionConfig softwarePreselectionInfo, RFPreselFilterSeries rfPreselFilterSeries, DANLBucketsParameters DanlBucketsParameters)
        {
            // DANL configuration: EMI timing without strip chart or initial settling, so the total
            // settling becomes 10 ms. The tracking calibration source is off, and no update
            // interval is passed. It uses the EmiDetectorEnabled left by the last
            // AdjustInputParameters call.
            m_DecimatorConfiguration.SetStartStopLimits(minimumStartFrequency, maximumStopFrequency);
            SetEmiParameters(DanlBucketsParameters.RBW, clampedSweepTime, DanlBucketsParameters.DataAmount, DanlBucketsParameters.CenterFrequency, DanlBucketsParameters.Span,
                DanlBucketsParameters.DetectorMode1, DanlBucketsParameters.DetectorMode2, DanlBucketsParameters.DetectorMode3, DanlBucketsParameters.NumDetectors, EmiDetectorEnabled, false, false);

            m_DecimatorConfiguration.RfPreselectorEnabled = DanlBucketsParameters.UseRFPreselector;
            m_DecimatorConfiguration.RfPreselectorBandLock = DanlBucketsParameters.RFPresel_BandLock;
            m_DecimatorConfiguration.RfPreselectorOverlapWidth =
                GetRfPreselOverlapWidth(rfPreselFilterSeries, DanlBucketsParameters.CenterFrequency, DanlBucketsParameters.Span);
            m_DecimatorConfiguration.RfPreselectorStepMode = false;

            m_DecimatorConfiguration.CalSourceEnabledforTG = false;
            m_DecimatorConfiguration.EmiConfigure(m_Qpd_T1, m_Qpd_T2, m_Qpd_SettlingTime, m_Qpd_DiscardTime, m_RmsAvg_T1,
                m_RmsAvg_T2, m_RmsAvg_BoxCarFilterLength, m_RmsAvg_SettlingTime, m_RmsAvg_DiscardTime, m_EmiAvg_BoxCarFilterLength,
                m_EmiAvg_SettlingTime, m_EmiAvg_DiscardTime,
                m_CCEmiPeak_SettlingTime, m_CCEmiPeak_DiscardTime, m_CCEmiPit_SettlingTime, m_CCEmiPit_DiscardTime, m_CCEmiAverage_SettlingTime, m_CCEmiAverage_DiscardTime, 
                EmiTotalSettlingTime, m_Emi_BucketTime, m_Emi_IntermediateInterpolationRatio, m_Emi_OutputDecimationRatio, ClickMode);
            m_DecimatorConfiguration.Configure(DanlBucketsParameters.CenterFrequency, DanlBucketsParameters.Span, DanlBucketsParameters.SweepTime, clampedSweepTime, 
                DanlBucketsParameters.DataAmount, incrementalUpdateEnabled, 0 /* no captures during DANL needed */, minimumPointsForSlowSweeps, DanlBucketsParameters.DetectorMode1, DanlBucketsParameters.DetectorMode2,
                DanlBucketsParameters.DetectorMode3, EmiDetectorEnabled, false , doNotDecimate, DanlBucketsParameters.RBW, softwarePreselectionInfo);
        }

        /// <summary>
        /// Pushes the policy configuration into the decimator configuration. EMI parameters are
        /// computed first, because EmiConfigure passes on the fields they set.
        /// </summary>
        public void ConfigureDecimatorConfiguration(double minimumStartFrequency, double maximumStopFrequency, 
            double clampedSweepTime, int minimumPointsForSlowSweeps, bool incrementalUpdateEnabled, 
            bool doNotDecimate, HADS.SigAcq.SoftwarePreselectionConfig softwarePreselectionInfo, RFPreselFilterSeries rfPreselFilterSeries)
        {
            m_DecimatorConfiguration.SetStartStopLimits(minimumStartFrequency, maximumStopFrequency);
            SetEmiParameters(
                m_PolicyConfiguration.ResolutionBW, 
                clampedSweepTime, 
                m_PolicyConfiguration.DataAmount, 
                m_PolicyConfiguration.CenterFrequency, 
                m_PolicyConfiguration.Span,
                m_PolicyConfiguration.DetectorMode1,
                m_PolicyConfiguration.DetectorMode2,
                m_PolicyConfiguration.DetectorMode3,
                m_PolicyConfiguration.NumDetectors,
                EmiDetectorEnabled,
                m_PolicyConfiguration.StripChartMode,
                m_PolicyConfiguration.EMIDetInitialSettlingMode);
            
            m_DecimatorConfiguration.RfPreselectorEnabled = m_PolicyConfiguration.UseRFPreselector;
            m_DecimatorConfiguration.RfPreselectorBandLock = m_PolicyConfiguration.RFPresel_BandLock;
            m_DecimatorConfiguration.RfPreselectorOverlapWidth = GetRfPreselOverlapWidth(rfPreselFilterSeries);
            m_DecimatorConfiguration.RfPreselectorStepMode = m_PolicyConfiguration.RFPreselStepMode;

            // Reads the selected source's model when the tracking source is on.
            // AdjustInputParameters turns the tracking source off when no source is selected.
            m_DecimatorConfiguration.CalSourceEnabledforTG = (m_PolicyConfiguration.TGState && m_PolicyConfiguration.TGSelectedSource.Model.Equals("M929063007"));
            m_DecimatorConfiguration.EmiConfigure(m_Qpd_T1, m_Qpd_T2, m_Qpd_SettlingTime, m_Qpd_DiscardTime, m_RmsAvg_T1,
                m_RmsAvg_T2, m_RmsAvg_BoxCarFilterLength, m_RmsAvg_SettlingTime, m_RmsAvg_DiscardTime, m_EmiAvg_BoxCarFilterLength,
                m_EmiAvg_SettlingTime, m_EmiAvg_DiscardTime,
                m_CCEmiPeak_SettlingTime, m_CCEmiPeak_DiscardTime, m_CCEmiPit_SettlingTime, m_CCEmiPit_DiscardTime,
                m_CCEmiAverage_SettlingTime, m_CCEmiAverage_DiscardTime, 
                EmiTotalSettlingTime, m_Emi_BucketTime, m_Emi_IntermediateInterpolationRatio, m_Emi_OutputDecimationRatio, ClickMode);
            m_DecimatorConfiguration.Configure(
                m_PolicyConfiguration.CenterFrequency,
                m_PolicyConfiguration.Span,
                m_PolicyConfiguration.SweepTime,
                clampedSweepTime,
                m_PolicyConfiguration.DataAmount,
                incrementalUpdateEnabled,
                m_PolicyConfiguration.UpdateInterval,
                minimumPointsForSlowSweeps,
                m_PolicyConfiguration.DetectorMode1,
                m_PolicyConfiguration.DetectorMode2,
                m_PolicyConfiguration.DetectorMode3,
                EmiDetectorEnabled,
                m_PolicyConfiguration.StripChartMode,
                doNotDecimate,
                m_PolicyConfiguration.ResolutionBW,
                softwarePreselectionInfo);
            // Zero-span EMI sweeps enable trigger delay and move it earlier by the total settling
            // time. Each call subtracts again from the value stored in the configuration.
            if ((m_PolicyConfiguration.Span == 0.0) && EmiDetectorEnabled)
            {
                m_PolicyConfiguration.TriggerDelayMode = true; //use delay along with EMI time to disable trigger in 0 Span mode
                m_PolicyConfiguration.TriggerDelay += -EmiTotalSettlingTime; //move trigger time back by EMI settling time
            }
        }

        /// <summary>
        /// Runs the noise-correction decimator over a raw float buffer.
        /// </summary>
        public float[] DecimateFloat(Physics.DetectorMode detectorMode, VBWAverageType averageType, float[] inputData)
        {
            return m_NoiseCorrectionDecimator.Decimate(detectorMode, averageType, inputData);
        }

        /// <summary>
        /// Sets gate delay, gate duration and LO pre-sweep, and may rewrite the lead/lag delays
        /// from CalculateCompDelay. Tracking, stepped and list sweeps clear the compensation. Other
        /// gated sweeps fold the gate delay into the lead or lag where it fits, and otherwise pass
        /// a reduced delay to the hardware.
        /// </summary>
        public void ConfigureGate(double loSweepDelay, LODataAcqSegment loSegment, int minDelayIF, double triggerLatency, double adjustGateDelayDueToChirp)
        {
            m_GateDurationSec = m_PolicyConfiguration.GateDuration;
            m_GateDelaySec = m_PolicyConfiguration.GateDelay;
            m_GateDurationLOSec = m_PolicyConfiguration.GateDuration;

            m_LOPreSweepTime = 0.0;

            bool tgEnabled = (m_PolicyConfiguration.TGState || m_PolicyConfiguration.RFPreselStepMode)
                || m_PolicyConfiguration.HWAccListSweepConfig != null && m_PolicyConfiguration.HWAccListSweepConfig.Length != 0;

            if (tgEnabled)
            {
                // Gate length in samples is rounded up to a multiple of 3: 10.2 samples becomes
                // 11, then 12.
                uint bucketSampleValue = (uint)Math.Ceiling(m_PolicyConfiguration.GateDuration * SampleClockRate);

                if (bucketSampleValue % 3 != 0)
                    bucketSampleValue += (3 - bucketSampleValue % 3);

                m_GateDurationLOSec = bucketSampleValue / SampleClockRate;

                /// Reset compensation to zero
                m_CompLagDelay = 0;
                m_CompLeadDelay = 0;

                AutoDiscardBuckets = 0;
            }
            else
            {

                double tgPreSweepTime = 0.0;
                if (m_PolicyConfiguration.GateMethod == GateMethod.Gated)
                {
                    // Lead and lag are rounded up to multiples of LeadLagModFactor: with a factor
                    // of 60, a lead of 130 becomes 180.
                    if (m_CompLeadDelay % LeadLagModFactor > 0)
                    {
                        m_CompLeadDelay += LeadLagModFactor - m_CompLeadDelay % LeadLagModFactor;
                    }

                    if (m_CompLagDelay % LeadLagModFactor > 0)
                    {
                        m_CompLagDelay += LeadLagModFactor - m_CompLagDelay % LeadLagModFactor;
                    }

                    double lagDelaySec = m_CompLagDelay / SampleClockRate;
                    double leadDelaySec = m_CompLeadDelay / SampleClockRate;
                    double timeMoreAfterAutoDiscardsAt = AutoDiscardBuckets * m_SegmentBucketLengthCount / SampleClockRate;
                    double gateDelay = m_PolicyConfiguration.GateDelay + adjustGateDelayDueToChirp;

                    // A gate delay inside the lead window is absorbed by the lead delay: lead
                    // becomes delay minus (lag - minDelayIF) minus auto-discards, at least 3. The
                    // hardware gate delay is then zero.
                    if (gateDelay >= lagDelaySec + timeMoreAfterAutoDiscardsAt && gateDelay < leadDelaySec + lagDelaySec + timeMoreAfterAutoDiscardsAt)
                    {
                        m_CompLeadDelay = (int)(gateDelay * SampleClockRate) - (m_CompLagDelay - minDelayIF);
                        m_CompLeadDelay -= (int)(AutoDiscardBuckets * m_SegmentBucketLengthCount);
                        m_CompLeadDelay = Math.Max(3, m_CompLeadDelay);

                        m_GateDelaySec = 0;
                    }
                    else if (gateDelay < lagDelaySec + timeMoreAfterAutoDiscardsAt)
                    {
                        // A gate delay shorter than the lag moves the LO earlier by the
                        // difference, at most the time to sweep 20 MHz. The lag is cut to the gate
                        // delay.
                        m_CompLeadDelay = (int)(AutoDiscardBuckets * m_SegmentBucketLengthCount);

                        tgPreSweepTime = m_CompLagDelay / SampleClockRate - gateDelay;
                        ///A rough limit for effect of selectivity on gated sweep, for a TG model where we farther advance the LO; this is due to the RBW filters frequency selectivity rolling off
                        tgPreSweepTime = Math.Min(tgPreSweepTime, 20e6 * m_DecimatorConfiguration.SweepTime / m_DecimatorConfiguration.Span);

                        m_CompLagDelay = (int)(gateDelay * SampleClockRate);
                        m_CompLagDelay -= (int)(AutoDiscardBuckets * m_SegmentBucketLengthCount);
                        m_CompLagDelay = Math.Max(0, m_CompLagDelay);

                        m_GateDelaySec = 0;
                    }
                    else
                    {
                        // Longer gate delays go to the hardware, reduced by lag, lead,
                        // auto-discards and trigger latency and floored at zero. Gates shorter
                        // than the switch point drop the auto-discards.
                        if (m_PolicyConfiguration.GateDuration < (loSegment != null ? loSegment.ShortGateLengthSwitchPoint : 0.0))
                        {
                            AutoDiscardBuckets = 0;
                        }

                        m_GateDelaySec = m_PolicyConfiguration.GateDelay + GetReferenceOfGateDelay(m_PolicyConfiguration.ResolutionBW, m_PolicyConfiguration.RBWType)
                                                        - (m_CompLagDelay - minDelayIF) / SampleClockRate;

                        m_GateDelaySec -= (m_CompLeadDelay +
                                               AutoDiscardBuckets * m_SegmentBucketLengthCount) / SampleClockRate;

                       m_GateDelaySec -= triggerLatency;
                        m_GateDelaySec += adjustGateDelayDueToChirp;
                        m_GateDelaySec = Math.Max(0.0, m_GateDelaySec);
                    }


                    uint bucketSampleValue = (uint)Math.Ceiling(m_PolicyConfiguration.GateDuration * SampleClockRate);

                    if (bucketSampleValue % 3 != 0)
                        bucketSampleValue += (3 - bucketSampleValue % 3);

                    m_GateDurationLOSec = bucketSampleValue / SampleClockRate;

                    // The acquisition gate is the LO gate plus the lead and auto-discard samples.
                    m_GateDurationSec = (bucketSampleValue +
                                             m_CompLeadDelay +
                                             AutoDiscardBuckets * m_SegmentBucketLengthCount) / SampleClockRate;
                }
                else if (m_PolicyConfiguration.GateMethod == GateMethod.External)
                {
                    m_GateDelaySec += adjustGateDelayDueToChirp;
                }

                if (m_DecimatorConfiguration.Span != 0)
                {
                    if (m_PolicyConfiguration.GateMethod == GateMethod.Gated &&
                        m_PolicyConfiguration.GateType == GateType.Positive &&
                        m_PolicyConfiguration.GateDuration < (loSegment != null ? loSegment.ShortGateLengthSwitchPoint : 0.0))
                    {
                        m_LOPreSweepTime = 0;
                    }
                    else
                    {
                        // Pre-sweep is lead time minus LO delay, plus (B shift - 0.5) buckets,
                        // minus any tracking advance and 200 ns, floored at zero.
                        m_LOPreSweepTime = -tgPreSweepTime + m_CompLeadDelay / SampleClockRate -
                                           loSweepDelay +
                                            (m_B_LoBucketShift - 0.5) * m_SegmentBucketLengthCount / SampleClockRate;

                        m_LOPreSweepTime -= 200e-9;

                        m_LOPreSweepTime = Math.Max(0, m_LOPreSweepTime);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the gate by RBW-scaled coefficients, using set 0-2 or 3-5 for Gaussian. With the
        /// built-in table, average line width at 10 kHz adds 316.5 µs to the delay and removes 256
        /// µs from the duration. It returns true when the duration had to be raised to 10% of its
        /// original size.
        /// </summary>
        public bool CompensateGateDelay(SweptAcquisitionParameters inputs)
        {
            double coefficentA = 0.0;
            double coefficentB = 0.0;
            double coefficentC = 0.0;
            int CoeffiencetIndex = 0;
            double minimumgatedurationpct = 0.10 * Math.Abs(inputs.GateDuration);
            bool tooSmallGateDuration = false;

            if (inputs.RBWType == RBWType.Gaussian)
            {
                CoeffiencetIndex = 3;
            }

            coefficentA = m_GateCoefficents[CoeffiencetIndex];
            coefficentB = m_GateCoefficents[CoeffiencetIndex + 1];
            coefficentC = m_GateCoefficents[CoeffiencetIndex + 2];
            if (inputs.GateCompensationMode != GateCompensationMode.InputGateSetting && inputs.GateMethod == GateMethod.Gated)
            {
                if (inputs.GateCompensationMode == GateCompensationMode.AverageLineWidth)
                {
                    inputs.GateDelay = inputs.GateDelay + coefficentC / inputs.ResolutionBW;

                    inputs.GateDuration = inputs.GateDuration - (coefficentC - coefficentA) / inputs.ResolutionBW;
                    if (inputs.GateDuration < minimumgatedurationpct)
                    {
                        inputs.GateDuration = minimumgatedurationpct;
                        tooSmallGateDuration = true;
                    }
                }
                else if (inputs.GateCompensationMode == GateCompensationMode.Peak2PeakMatching)
                {

                    inputs.GateDelay = inputs.GateDelay + coefficentB / inputs.ResolutionBW;

                }
            }

            return tooSmallGateDuration;
        }

        /// <summary>
        /// Reference delay is coefficient 7 (8 for Gaussian) divided by RBW, plus coefficient 6 in
        /// microseconds. With the built-in table at 10 kHz: 67.5 µs + 0.275 µs.
        /// </summary>
        public double GetReferenceOfGateDelay(double rbw, RBWType rbwType)
        {
            double rbwReferenceTime_us = m_GateCoefficents[6] * Math.Pow(10, -6);
            double calibrationFactor = m_GateCoefficents[7];
            if (rbwType == RBWType.Gaussian)
            {
                calibrationFactor = m_GateCoefficents[8];
            }
            return calibrationFactor / rbw + rbwReferenceTime_us;
        }
        /// <summary>
        /// returns the total settling time considering source type and switching time.
        /// </summary>
        /// <returns></returns>
        public double TotalSettlingTimeForTG(SweptAcquisitionParameters inputs, double sourceSettlingTime, double ytfSourceSettlingTime)
        {
            // Zero unless the tracking source is on. Otherwise it is the band-crossing time when
            // crossing m_MaximumRfFrequency, plus per-point settling, with a 15 ms dwell when
            // there is no trigger source.
            double timeFilterSettlingAdjust = 0.0;
            if (inputs.TGState)
            {
                if (inputs.TGFrequencyStop > m_MaximumRfFrequency && inputs.TGFrequencyStart < m_MaximumRfFrequency)
                {
                    timeFilterSettlingAdjust += m_RfBandCrossingTime;
                }

                double dwellTime = 15e-3; // factory default EXG dwell time
                double sourceSettlingPlusDwell = sourceSettlingTime;

                if (inputs.TGTriggerSource == SourceTriggerSource.None)
                {
                    sourceSettlingPlusDwell += dwellTime;
                }

                double YTFsourceSettlingPlusDwell = sourceSettlingPlusDwell;

                // Points above the boundary settle for the longer of the ordinary and YTF times.
                if (inputs.TGFrequencyStop > m_MaximumRfFrequency)
                {
                    YTFsourceSettlingPlusDwell = Math.Max(YTFsourceSettlingPlusDwell, ytfSourceSettlingTime);
                }

                double  totalTimeInSettling = 0.0;
                int numberOfPointInSource = 0;
                int numberOfPointInYTFSource = 0;
                // Points are split by the share of the source range below the boundary: 1e9 to 6e9
                // with 101 points gives 0.52, so 52 points on the lower path and 49 on the YTF
                // path.
                if (inputs.TGFrequencyStop <= m_MaximumRfFrequency && inputs.TGFrequencyStart <= m_MaximumRfFrequency)
                {
                    // TG Source is entirely within MR range
                    numberOfPointInSource = inputs.DataAmount;
                }
                else if (inputs.TGFrequencyStop >= m_MaximumRfFrequency && inputs.TGFrequencyStart >= m_MaximumRfFrequency)
                {
                    // TG Source is entirely within YTF range
                    numberOfPointInYTFSource = inputs.DataAmount;
                }
                else
                {
                    // TG Source spans both MR and YTF range
                    double percentageOnMR = (m_MaximumRfFrequency - inputs.TGFrequencyStart) / (inputs.TGFrequencyStop - inputs.TGFrequencyStart);
                    numberOfPointInSource = (int)(inputs.DataAmount * percentageOnMR);
                    numberOfPointInYTFSource = inputs.DataAmount - numberOfPointInSource;
                }

                totalTimeInSettling = numberOfPointInSource * sourceSettlingPlusDwell + numberOfPointInYTFSource * YTFsourceSettlingPlusDwell;

                timeFilterSettlingAdjust += totalTimeInSettling;



            }

            return timeFilterSettlingAdjust;
        }

        /// <summary>
        /// The minimum Gate Duration includes time for filter stabilization, Gate configuration time, and the dwell time in points.
        /// </summary>
        /// <returns></returns>
        public double MinimumGateDurationForTG(SweptAcquisitionParameters inputs)
        {
            // Minimum tracking gate: 2/RBW, or a configuration time (10, 40 or 100 µs plus 5 ms
            // spread over the points) when longer, rounded up to 10 µs. At 100 kHz with 101
            // points: 59.5 µs becomes 60 µs.
            double filterSetlingTime = 2.0 / inputs.ResolutionBW;
            double gateConfigurationTime = 10e-6;
            if (inputs.ResolutionBW > 200e3)
            {
                gateConfigurationTime = 40e-6;
            }
            if (inputs.TGFrequencyStop > 3.6e9)
            {
                gateConfigurationTime = 100e-6;
            }

            gateConfigurationTime += 5e-3 / inputs.DataAmount;
            return LimitGateDurationForTG(filterSetlingTime, gateConfigurationTime);
        }

        /// <summary>
        /// Preview gate of at least 20/RBW and at least the minimum, rounded up to 10 µs.
        /// </summary>
        public double PreviewGateDurationForTG(SweptAcquisitionParameters inputs, double minimumGateDuration)
        {
            double result = Math.Max(20.0 / inputs.ResolutionBW, minimumGateDuration);
            return LimitGateDurationForTG(result, minimumGateDuration);
        }

        /// <summary>
        /// Takes the larger value and rounds up to 10 µs steps: 43.2 µs becomes 50 µs.
        /// </summary>
        public double LimitGateDurationForTG(double gateDuration, double minGateDuration)
        {
            double result = Math.Max(gateDuration, minGateDuration);            
            double view_time_resolution = 10e-6;
            return Math.Ceiling(result / view_time_resolution) * view_time_resolution;
        }

        /// <summary>
        /// Zero when there is no trigger source, whatever delay was requested. Otherwise it is at
        /// least 3.84/RBW and 50 µs, or 300 µs for harmonic LO modes, with 2 ms added for one
        /// specific manufacturer string.
        /// </summary>
        public double GateDelayForTG(SweptAcquisitionParameters inputs, double inputGateDelay, string tgManufacturer)
        {
            double gateDelay = 0.0;
            if (inputs.TGTriggerSource != SourceTriggerSource.None)
            {
                gateDelay = Math.Max(3.84 / inputs.ResolutionBW, inputGateDelay);

                double minimumRequiredDelayBeforeTrigger = 50e-6;
                switch (inputs.LOMode)
                {
                    case LOMode.EMITGHarmonicAugust2015:
                    case LOMode.EMC_YTF_Harmonic:
                    case LOMode.EMC_BAND_Switch_Harmonic:
                    case LOMode.TG_Harmonic_IF_19to26GHz:
                    case LOMode.TG_Harmonic_IF_26to50GHz:
                        minimumRequiredDelayBeforeTrigger = 300e-6;
                        break;
                    default:
                        break;

                }
                gateDelay = Math.Max(minimumRequiredDelayBeforeTrigger, gateDelay);
                if (string.Compare(tgManufacturer, "Rohde&Schwarz") == 0)
                {
                    gateDelay += 0.002;
                }
            }

            return gateDelay;
        }

        /// <summary>
        /// Like the tracking minimum, but also keyed on the capability name and on the stop
        /// frequency, and not rounded.
        /// </summary>
        public double MinimumGateDurationForStepMode(SweptAcquisitionParameters inputs)
        {
            double filterSetlingTime = 2.0 / inputs.ResolutionBW; //this routine is derived from the EMC equation.
            double gateConfigurationTime = 10e-6;
            if (string.Compare(m_SweptDifCapability.Name, "SweptT2") == 0)
            {
                gateConfigurationTime = 40e-6;
            }
            if (inputs.ResolutionBW > 200e3)
            {
                // gate configuration time needs to be specified sufficiently large
                gateConfigurationTime = 40e-6;
            }
            double stopFreq = inputs.CenterFrequency + inputs.Span / 2.0;
            if (stopFreq > 3.6e9) // if only YTO path need to be long time for gate settings
            {
                gateConfigurationTime = 100e-6;
            }

            gateConfigurationTime += 5e-3 / inputs.DataAmount; //divinding by the data amount value from the inputs struct.
            return Math.Max(filterSetlingTime, gateConfigurationTime); //this value is set to the GateDuration in inputs struct after all of the calcuations are done.
        }

        /// <summary>
        /// Clears IF settling so segments get no settling delay.
        /// </summary>
        public void SetIfSettlingDelayToZero()
        {
            m_IfSettlingDelay = 0.0;
        }

        /// <summary>
        /// Computes settling, effective delay, precharge and discard times for every EMI detector
        /// kind from RBW band, bucket time, click mode and strip chart. The slowest active detector
        /// sets the shared totals, and the other detectors' discards grow to match it. It also
        /// picks the strip-chart decimation ratios.
        /// </summary>
        public void SetEmiParameters(double rbw, double sweepTime, int uiBuckets, 
            double centerFrequency, double span,
            Physics.DetectorMode detectorMode1, Physics.DetectorMode detectorMode2, Physics.DetectorMode detectorMode3, int numDetectors,
            bool emiDetectorEnabled, bool stripChartMode, bool emiInitialSettlingMode)
        {
            double m_Qpd_BW_6dB; //resolution BW bandwidth that includes quasi-peak

            double lowVbw = 1e-3;  // original setting is 1e-3 was used to calculate EMI Discard time in the high speed EMI average sweep. 
                                //Time domain sampling is 1e-3 or bucker width whichever is longer (and decimator QW12 is updated)
            double m_Emi_QpdBW_3dB = 0.01; //used for the intermediate interpolation ratio
            double pduBucketTime = 0.0; //this will get modified later IF needed for sweeps with more points than 51
            double kSec = 0.5e-3; //original setting is 0.5e-3 was used to calculate Qpd delay number 
            double processingDelay = 0.0; //this is defined by the signal processing e.g. low pass filtering or bucket shift
            double firstBucketTime = 0.0;
            double intBucketTime = 1e-9;
            // Doubles the boxcar lengths in click mode.
            int k = 1; //k can be reasonably set to approximately 0.5 * FEIF(t)/ Min ResBW in the case off frequency sweep
            m_ClickMode = false;
            if (uiBuckets > 1)
            {
                firstBucketTime = sweepTime / uiBuckets;
            }
            else
            {
                firstBucketTime = intBucketTime;
            }
            // Click mode starts when a strip-chart sweep's first bucket is no longer than about
            // 0.5 ms: 0.1 s over 1001 points gives 0.1 ms.
            if (firstBucketTime - kSec < intBucketTime && stripChartMode)
            {
                m_ClickMode = true;
                k = 2;
            }
            // Zero-span click mode uses a 0.5 ms time step instead of 1 ms.
            if (span < intBucketTime && m_ClickMode)
            {
                lowVbw = kSec;
            }

            // RBW picks the EMI band: below 1410 Hz is A, below 70700 Hz is B, below 590000 Hz is
            // C, and above that is E.
            if (rbw < 1410.0)
            {
                EmiBand = EmiBand.EmiA;
                m_Qpd_T1 = EMI_A_QPD_T1;
                m_Qpd_T2 = EMI_A_QPD_T2;
                m_EmiAvg_BoxCarFilterLength = EMI_A_EMIAVG_BOXCARFILTERLENGTH * k;

                m_RmsAvg_BoxCarFilterLength = EMI_A_RMSAVG_BOXCARFILTERLENGTH * k;
                m_RmsAvg_T1 = EMI_A_RMSAVG_T1;
                m_RmsAvg_T2 = EMI_A_RMSAVG_T2;
                m_Qpd_BW_6dB = 0.55; //resolution BW bandwidth includes quasi-peak (10 Hz -150 kHz)
            }
            else if (rbw < 70700)
            {
                EmiBand = EmiBand.EmiB;
                m_Qpd_T1 = EMI_B_QPD_T1;
                m_Qpd_T2 = EMI_B_QPD_T2;
                m_EmiAvg_BoxCarFilterLength = EMI_B_EMIAVG_BOXCARFILTERLENGTH * k;

                m_RmsAvg_BoxCarFilterLength = EMI_B_RMSAVG_BOXCARFILTERLENGTH * k;
                m_RmsAvg_T1 = EMI_B_RMSAVG_T1;
                m_RmsAvg_T2 = EMI_B_RMSAVG_T2;
                m_Qpd_BW_6dB = 0.16;  //resolution BW bandwidth includes quasi-peak (150 kHz -30 MHz)
            }
            else if (rbw < 590000)
            {
                EmiBand = EmiBand.EmiC;
                m_Qpd_T1 = EMI_C_QPD_T1;
                m_Qpd_T2 = EMI_C_QPD_T2;
                m_EmiAvg_BoxCarFilterLength = EMI_C_EMIAVG_BOXCARFILTERLENGTH * k;

                m_RmsAvg_BoxCarFilterLength = EMI_C_RMSAVG_BOXCARFILTERLENGTH * k;
                m_RmsAvg_T1 = EMI_C_RMSAVG_T1;
                m_RmsAvg_T2 = EMI_C_RMSAVG_T2;
                m_Qpd_BW_6dB = 0.55;  //resolution BW bandwidth includes quasi-peak (30 MHz - 1 GHz)
            }
            else
            {
                EmiBand = EmiBand.EmiE;
                m_Qpd_T1 = EMI_C_QPD_T1;
                m_Qpd_T2 = EMI_C_QPD_T2;
                m_EmiAvg_BoxCarFilterLength = EMI_C_EMIAVG_BOXCARFILTERLENGTH*k;

                m_RmsAvg_BoxCarFilterLength = EMI_E_RMSAVG_BOXCARFILTERLENGTH * k;
                m_RmsAvg_T1 = EMI_E_RMSAVG_T1;
                m_RmsAvg_T2 = EMI_E_RMSAVG_T2;
                m_Qpd_BW_6dB = 0.55;     //resolution BW bandwidth includes quasi-peak (> 1 GHz)
            }

            //SWEEP TIME is established by total ADC acquisition time, compromise for the wide span frequency sweep

            if (uiBuckets == 1) //scalar trace
            {
                // Single-point sweeps use at least one time step as bucket time. Zero or negative
                // point counts leave it at 0.
                if (sweepTime < lowVbw)
                    sweepTime = lowVbw;
                pduBucketTime = sweepTime;
            }
            else if (uiBuckets > 1)
            {
                pduBucketTime = sweepTime / (uiBuckets - 1);
            }
            else
            {
            }

            //Settling time that EMI detector adds after the point setting has been finished
            m_Qpd_SettlingTime = (m_Qpd_T1 + m_Qpd_T2) * 4.0 + 2 * m_Qpd_BW_6dB + 0.01 + pduBucketTime;

            //add one more point extension for the first leading bucket, in terms of 1/rbw delay
            //decimator does not decimate the first point
            m_Qpd_EffectiveDelayTime = m_Qpd_T1 + m_Qpd_T2 + 0.01 + 0.5 * pduBucketTime;

            //precharging time, additional 5 times of filter delay
            m_Qpd_FilterPrechargeTime = m_Qpd_SettlingTime - m_Qpd_EffectiveDelayTime;
            // Quasi-peak discard drops the adjust and, for a single detector, another 0.02 s. In
            // band A that is 1.9 - 0.02 - 0.02 = 1.86 s.
            m_Qpd_DiscardTime = (m_Qpd_T1 + m_Qpd_T2) * 4.0 + 2 * m_Qpd_BW_6dB - m_Qpd_DiscardAdjust;

            if (numDetectors == 1)
                m_Qpd_DiscardTime -= 0.02;

            // In multi-detector sweeps one bucket time is added, since the detector does not
            // discard on its own.
            if (numDetectors > 1 && ((detectorMode1 == Physics.DetectorMode.QPAverage || 
                                      detectorMode2 == Physics.DetectorMode.QPAverage) ||
                                      detectorMode3 == Physics.DetectorMode.QPAverage))
                m_Qpd_DiscardTime += pduBucketTime; //detector doesn't do its own discarding

            // EMI average settling is boxcar length times the time step plus 10 ms plus one
            // bucket. Band C at 1 ms is 0.292 s plus the bucket.
            m_EmiAvg_SettlingTime = m_EmiAvg_BoxCarFilterLength * lowVbw + processingDelay + 0.01 + pduBucketTime;
            m_EmiAvg_EffectiveDelayTime = 0.5 * m_EmiAvg_BoxCarFilterLength * lowVbw + 0.01 + 0.5 * pduBucketTime;
            m_EmiAvg_FilterPrechargeTime = m_EmiAvg_SettlingTime - m_EmiAvg_EffectiveDelayTime;
            m_EmiAvg_DiscardTime = processingDelay;
            double parameter = 4; //default

            if (stripChartMode)
                parameter = 8; //double the delay or antialias excursions of CC detector somehow for next mode.
            // RMS settling is (T1+T2) times 4, or 8 in strip chart, plus boxcar time, 10 ms and a
            // bucket.
            m_RmsAvg_SettlingTime = (m_RmsAvg_T1 + m_RmsAvg_T2) * parameter + m_RmsAvg_BoxCarFilterLength * lowVbw + processingDelay + 0.01 + pduBucketTime;
            m_RmsAvg_EffectiveDelayTime = 0.5 * m_RmsAvg_BoxCarFilterLength * lowVbw + +m_RmsAvg_T1 + m_RmsAvg_T2 + 0.01 + 0.5 * pduBucketTime;
            m_RmsAvg_FilterPrechargeTime = m_RmsAvg_SettlingTime - m_RmsAvg_EffectiveDelayTime;
            m_RmsAvg_DiscardTime = (m_RmsAvg_T1 + m_RmsAvg_T2) * parameter;
            if ((emiDetectorEnabled == true && numDetectors > 1))
            {
                m_EmiAvg_DiscardTime += pduBucketTime; //detector doesn't do its own discarding
                m_RmsAvg_DiscardTime += pduBucketTime; //detector doesn't do its own discarding
            }
            // adjust EmiAvg_DiscardTime and RmsAvg_DiscardTime according to EMI settling state, discard is done in decimator for the total time indecated in the tables below
            // for STC mode, if another detector is defined, it shall merge the data with CC detector and keep the int setteling time!!
            if (stripChartMode == true && !(numDetectors == 1)) //centre chart preprocessing detector time requirement, 
            {
                // Multi-detector strip chart gets band-specific peak/pit/average discards and
                // extra discard for each detector kind.
                if (EmiBand == EmiBand.EmiA)
                {
                    m_CCEmiPeak_DiscardTime = 0.4; //original setting 0.4 was opened up for IF RBW BW and VBW transition areas in EMI/STC
                    m_CCEmiPit_DiscardTime = 0.41;//original setting 0.41 was opened up for IF RBW BW and VBW transition areas in EMI/STC
                    m_CCEmiAverage_DiscardTime = 0.4; //original setting 0.4 was opened up for IF RBW BW and VBW transition areas in EMI/STC

                    m_Qpd_DiscardTime += 0.25;     //2700-110-25 = 2565, 0.385 sec
                    m_EmiAvg_DiscardTime += 0.18 ;   //2700-450=2250
                    m_RmsAvg_DiscardTime += 0.05 ;   //2650-600=1600
                }
                else if (EmiBand == EmiBand.EmiB)
                {
                    m_CCEmiPeak_DiscardTime = 0.4; //original setting 0.4 was opened up for IF RBW BW and VBW transition areas in EMI/STC
                    m_CCEmiPit_DiscardTime = 0.41; //original setting 0.41 was opened up for IF RBW BW and VBW transition areas in EMI/STC
                    m_CCEmiAverage_DiscardTime = 0.4; //original setting 0.4 was opened up for IF RBW BW and VBW transition areas in EMI/STC

                   
                    m_EmiAvg_DiscardTime += 0.18;   //2700-450=2250
                    m_RmsAvg_DiscardTime += 0.05;   //2650-600=1600
                    if (ClickMode)
                        m_Qpd_DiscardTime += 0.212;     //2700-110-25 = 2565, 0.385 sec AV measurement time for 3dB IF RBW BW(6kHz), 0.385+0.2=0.585 sec AV measuremet time for 6dB BW(9kHz)
                    else
                        m_Qpd_DiscardTime += 0.22;
                }
                else if (EmiBand == EmiBand.EmiC || EmiBand == EmiBand.EmiD)
                {
                    m_CCEmiPeak_DiscardTime = 0.2; //original setting 0.2 was opened up for IF RBW BW and VBW transition areas in EMI/STC
                    m_CCEmiPit_DiscardTime = 0.21; //original setting 0.21 was opened up for IF RBW BW and VBW transition areas in EMI/STC
                    m_CCEmiAverage_DiscardTime = 0.2; //original setting 0.2 was opened up for IF RBW BW and VBW transition areas in EMI/STC

                    m_EmiAvg_DiscardTime += 0.06;
                    if (ClickMode)
                        m_Qpd_DiscardTime += 0.054;    //1125-60-54=1011, 0.385 sec AV measurement time for 3dB IF RBW BW(6kHz), 0.385+0.2=0.585 sec AV measuremet time for 6dB BW(9kHz)
                    else
                        m_Qpd_DiscardTime += 0.06;
                }

                else if (EmiBand == EmiBand.EmiE)
                {
                    m_CCEmiPeak_DiscardTime = 0.2; //original setting 0.2 was opened up for IF RBW BW and VBW transition areas in EMI/STC
                    m_CCEmiPit_DiscardTime = 0.21; //original setting 0.21 was opened up for IF RBW BW and VBW transition areas in EMI/STC
                    m_CCEmiAverage_DiscardTime = 0.2; //original setting 0.2 was opened up for IF RBW BW and VBW transition areas in EMI/STC

                    m_EmiAvg_DiscardTime += 0.06;
                    m_RmsAvg_DiscardTime += 0.01;   //910-15=895, 274 msm AV time for user sweep time of >=0.1 sec. 274+53=327mSec for user >= 0.334 sec
                    if (ClickMode)
                        m_Qpd_DiscardTime += 0.053;   //910-15-53=842, 0.064 sec AV measurement time, 1.064 sec for 500kHz RBW/VBW (512.727 kHz/2.095 MHz) BW
                    else
                        m_Qpd_DiscardTime += 0.06;
                }
            }
            else //single detector consideration for conventional sweeps, no consideration for dc discard at the end.
            {
                // Other sweeps use a 0.02 s discard for the three EMI detectors.
                m_CCEmiPeak_DiscardTime = 0.02; //0.02 is determined by sweep and A18 vbw combination
                m_CCEmiPit_DiscardTime = 0.02; //0.02 is determined by sweep and A18 vbw combination
                m_CCEmiAverage_DiscardTime = 0.02; //0.02 is determined by sweep and A18 vbw combination
            }
            if ((emiDetectorEnabled == true && numDetectors > 1)) //multi-detector consideration, no consideration for dc discard at the end.
            {
                m_CCEmiPeak_DiscardTime += pduBucketTime; //detector doesn't do its own discarding
                m_CCEmiPit_DiscardTime += pduBucketTime; //detector doesn't do its own discarding
                m_CCEmiAverage_DiscardTime += pduBucketTime; //detector doesn't do its own discarding
            }
            //CC-EMI Peak detector settling time, CC-EMI Peak containst final stage AD A6 filter and A18 extended RBW filter in series
            m_CCEmiPeak_SettlingTime = 10 * lowVbw + 0.01 + pduBucketTime;
            m_CCEmiPeak_EffectiveDelayTime = 5 * lowVbw + 0.01 + 0.5 * pduBucketTime;
            m_CCEmiPeak_FilterPrechargeTime = m_CCEmiPeak_SettlingTime - m_CCEmiPeak_EffectiveDelayTime;
            // Pit/STCPit detector settling time calculation
            m_CCEmiPit_SettlingTime = 10 * lowVbw + 0.01 + pduBucketTime;
            m_CCEmiPit_EffectiveDelayTime = 5 * lowVbw + 0.01 + 0.5 * pduBucketTime;
            m_CCEmiPit_FilterPrechargeTime = m_CCEmiPit_SettlingTime - m_CCEmiPit_EffectiveDelayTime;
            // CCEmiAvg detector calculation
            m_CCEmiAverage_SettlingTime = 10 * lowVbw + 0.01 + pduBucketTime;
            m_CCEmiAverage_EffectiveDelayTime = 5 * lowVbw + 0.01 + 0.5 * pduBucketTime;
            m_CCEmiAverage_FilterPrechargeTime = m_CCEmiAverage_SettlingTime - m_CCEmiAverage_EffectiveDelayTime;
            // QPD settling time is the quasi peak detector EMI settling time
            switch (detectorMode1)
            {
                // Detector 1 sets the shared precharge, delay and settling. Non-EMI detectors set
                // them to zero.
                case Physics.DetectorMode.QPAverage:
                    EmiFilterPrechargeTime = m_Qpd_FilterPrechargeTime;
                    EmiEffectiveDelayTime = m_Qpd_EffectiveDelayTime;
                    EmiTotalSettlingTime = m_Qpd_SettlingTime;
                    break;
                case Physics.DetectorMode.EmiRMSAverage:
                    EmiFilterPrechargeTime = m_RmsAvg_FilterPrechargeTime;
                    EmiEffectiveDelayTime = m_RmsAvg_EffectiveDelayTime;
                    EmiTotalSettlingTime = m_RmsAvg_SettlingTime;
                    break;
                case Physics.DetectorMode.EmiAverage:
                    EmiFilterPrechargeTime = m_EmiAvg_FilterPrechargeTime;
                    EmiEffectiveDelayTime = m_EmiAvg_EffectiveDelayTime;
                    EmiTotalSettlingTime = m_EmiAvg_SettlingTime;
                    break;
                case Physics.DetectorMode.EmiPositive:
                    EmiFilterPrechargeTime = m_CCEmiPeak_FilterPrechargeTime;
                    EmiEffectiveDelayTime = m_CCEmiPeak_EffectiveDelayTime;
                    EmiTotalSettlingTime = m_CCEmiPeak_SettlingTime;
                    break;
                case Physics.DetectorMode.EmiPit:
                    EmiFilterPrechargeTime = m_CCEmiPit_FilterPrechargeTime;
                    EmiEffectiveDelayTime = m_CCEmiPit_EffectiveDelayTime;
                    EmiTotalSettlingTime = m_CCEmiPit_SettlingTime;
                    break;
                case Physics.DetectorMode.EmiParametricAverage:
                    EmiFilterPrechargeTime = m_CCEmiAverage_FilterPrechargeTime;
                    EmiEffectiveDelayTime = m_CCEmiAverage_EffectiveDelayTime;
                    EmiTotalSettlingTime = m_CCEmiAverage_SettlingTime;
                    break;
                default:
                    //Microcode will not take care of this
                    EmiFilterPrechargeTime = 0;
                    EmiEffectiveDelayTime = 0;
                    EmiTotalSettlingTime = 0;
                    break;
            }
            // Detectors 2 and 3 replace the shared values only when they settle longer, so the
            // slowest one wins.
            if (emiDetectorEnabled == true && numDetectors > 1)
            {
                switch (detectorMode2)
                {
                    case Physics.DetectorMode.QPAverage: // mixed mode discard time and settling time are updated in a FPGA module 
                        if (EmiTotalSettlingTime < m_Qpd_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_Qpd_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_Qpd_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_Qpd_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiRMSAverage:
                        if (EmiTotalSettlingTime < m_RmsAvg_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_RmsAvg_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_RmsAvg_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_RmsAvg_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiAverage:
                        if (EmiTotalSettlingTime < m_EmiAvg_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_EmiAvg_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_EmiAvg_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_EmiAvg_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiPositive:
                        if (EmiTotalSettlingTime < m_CCEmiPeak_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_CCEmiPeak_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_CCEmiPeak_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_CCEmiPeak_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiPit:
                        if (EmiTotalSettlingTime < m_CCEmiPit_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_CCEmiPit_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_CCEmiPit_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_CCEmiPit_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiParametricAverage:
                        if (EmiTotalSettlingTime < m_CCEmiAverage_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_CCEmiAverage_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_CCEmiAverage_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_CCEmiAverage_SettlingTime;
                        }
                        break;
                }
            }
            if (emiDetectorEnabled == true && numDetectors > 2) // we can combine two EMI detectors at one time only
            {
                switch (detectorMode3)
                {
                    case Physics.DetectorMode.QPAverage:
                        if (EmiTotalSettlingTime < m_Qpd_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_Qpd_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_Qpd_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_Qpd_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiRMSAverage:
                        if (EmiTotalSettlingTime < m_RmsAvg_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_RmsAvg_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_RmsAvg_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_RmsAvg_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiAverage:
                        if (EmiTotalSettlingTime < m_EmiAvg_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_EmiAvg_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_EmiAvg_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_EmiAvg_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiPositive:
                        if (EmiTotalSettlingTime < m_CCEmiPeak_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_CCEmiPeak_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_CCEmiPeak_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_CCEmiPeak_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiPit:
                        if (EmiTotalSettlingTime < m_CCEmiPit_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_CCEmiPit_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_CCEmiPit_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_CCEmiPit_SettlingTime;
                        }
                        break;
                    case Physics.DetectorMode.EmiParametricAverage:
                        if (EmiTotalSettlingTime < m_CCEmiAverage_SettlingTime)
                        {
                            EmiFilterPrechargeTime = m_CCEmiAverage_FilterPrechargeTime;
                            EmiEffectiveDelayTime = m_CCEmiAverage_EffectiveDelayTime;
                            EmiTotalSettlingTime = m_CCEmiAverage_SettlingTime;
                        }
                        break;
                }
            }//adjust discard time according to final EMI Total Setting Time
            // Every EMI kind that settles faster than the slowest gets its discard raised by the
            // precharge difference, so all outputs line up.
            if (emiDetectorEnabled == true && numDetectors > 1)
            {
                if (EmiTotalSettlingTime > m_Qpd_SettlingTime)
                {
                    m_Qpd_DiscardTime += EmiFilterPrechargeTime - m_Qpd_FilterPrechargeTime;
                }
                if (EmiTotalSettlingTime > m_RmsAvg_SettlingTime)
                {
                    m_RmsAvg_DiscardTime += EmiFilterPrechargeTime - m_RmsAvg_FilterPrechargeTime;
                }
                if (EmiTotalSettlingTime > m_EmiAvg_SettlingTime)
                {
                    m_EmiAvg_DiscardTime += EmiFilterPrechargeTime - m_EmiAvg_FilterPrechargeTime;
                }
                if (EmiTotalSettlingTime > m_CCEmiPeak_SettlingTime)
                {
                    m_CCEmiPeak_DiscardTime += EmiFilterPrechargeTime - m_CCEmiPeak_FilterPrechargeTime;
                }
                if (EmiTotalSettlingTime > m_CCEmiPit_SettlingTime)
                {
                    m_CCEmiPit_DiscardTime += EmiFilterPrechargeTime - m_CCEmiPit_FilterPrechargeTime;
                }
                if (EmiTotalSettlingTime > m_CCEmiAverage_SettlingTime)
                {
                    m_CCEmiAverage_DiscardTime += EmiFilterPrechargeTime - m_CCEmiAverage_FilterPrechargeTime;
                }
            }
            //Choose decimation ratio for the peak strip chart according to bucket time
            if (ClickMode)
            {
                m_Emi_IntermediateInterpolationRatio = 1;
                m_Emi_OutputDecimationRatio = 1;
            }
            else
            {
                // Output decimation is 1 for buckets shorter than the time step, else at least 10.
                // A 50 ms bucket at 1 ms gives 50, and interpolation then gives round(50 · 0.01 /
                // 0.05) = 10.
                if (pduBucketTime < lowVbw)
                {
                    m_Emi_OutputDecimationRatio = 1;
                }
                else
                {
                    m_Emi_OutputDecimationRatio = Math.Max(10, (int)Math.Floor(pduBucketTime / lowVbw));
                }
                m_Emi_IntermediateInterpolationRatio = (int)Math.Round(m_Emi_OutputDecimationRatio * m_Emi_QpdBW_3dB / pduBucketTime);
            }
            // Without initial settling, the total settling is replaced by 10 ms after the other
            // values were derived from it.
            if (emiInitialSettlingMode == false)
                EmiTotalSettlingTime = 10e-3;
            m_Emi_BucketTime = lowVbw;
        }

        /// <summary>
        /// The purpose of this routine is to adjust the LOMode according to the gate method of the sweep.
        /// This is because when TG is used and a new gate methods is introduced the segment capture times of LO cause the capture time
        /// to be to short resulting in a shorted ADC buffer during sweep time. 
        /// </summary>
        /// <param name="inputs"></param>
        private void AdjustLOModeForGatedLO(SweptAcquisitionParameters inputs)
        {
            // Only gated, stepped-preselector sweeps change LO mode: two jump modes lose their
            // prefix, and harmonic modes all become the band-switch harmonic mode. Other modes are
            // left as they are.
            if (Physics.GateMethod.Gated == inputs.GateMethod)
            {
                if (inputs.RFPreselStepMode)
                {
                    switch (inputs.LOMode)
                    {
                        case LOMode.MMW_BloomingtonJumpToFastBand1:
                            inputs.LOMode = LOMode.JumpToFastBand1;
                            break;
                        case LOMode.MMW_BloomingtonJumpToFastBand0:
                            inputs.LOMode = LOMode.JumpToFastBand0;
                            break;
                        case LOMode.Normal:
                        case LOMode.JumpToFastBand0:
                        case LOMode.JumpToFastBand1:
                            break;
                        case LOMode.EMITGHarmonicAugust2015:
                        case LOMode.TG_Harmonic_IF_19to26GHz:
                        case LOMode.TG_Harmonic_IF_26to50GHz:
                        case LOMode.EMC_BAND_Switch_Harmonic:
                        case LOMode.EMC_YTF_Harmonic:
                            inputs.LOMode = LOMode.EMC_BAND_Switch_Harmonic;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// All three detector estimates are computed, and the largest among the active detectors is
        /// returned. A detector count outside 1 to 3 gives 0.
        /// </summary>
        public double CalcSweptAcqSweepTime(
            SweptAcquisitionParameters inputs, SweptAcquisitionEventArgs outputs,
            double maxSweepRate, bool chirpSweepEnabled, int decimatedBuckets)
        {
            double derivedSweepTime = 0.0;
            double sweepTime1 = CalcSweptAcqSweepTime(inputs, outputs, maxSweepRate, chirpSweepEnabled,
                decimatedBuckets, inputs.DetectorMode1);
            
            double sweepTime2 = CalcSweptAcqSweepTime(inputs, outputs, maxSweepRate, chirpSweepEnabled,
                decimatedBuckets, inputs.DetectorMode2);

            double sweepTime3 = CalcSweptAcqSweepTime(inputs, outputs, maxSweepRate, chirpSweepEnabled,
                decimatedBuckets, inputs.DetectorMode3);

            switch (inputs.NumDetectors) // Pick the max sweep time from the number of detectors allowed
            {
                case 1:
                    derivedSweepTime = sweepTime1;
                    break;
                case 2:
                    derivedSweepTime = Math.Max(sweepTime1, sweepTime2);
                    break;
                case 3:
                    derivedSweepTime = Math.Max(Math.Max(sweepTime1, sweepTime2), sweepTime3);
                    break;
            }

            return derivedSweepTime;
        }

        /// <summary>
        /// Estimates the sweep time for one detector. Zero span gives 0. Otherwise the estimate is
        /// raised to MIN_SWEEPTIME, limited by maxSweepRate, and quantized to decimatedBuckets
        /// points.
        /// </summary>
        public double CalcSweptAcqSweepTime(
            SweptAcquisitionParameters inputs, SweptAcquisitionEventArgs outputs,
            double maxSweepRate, bool chirpSweepEnabled, int decimatedBuckets, Physics.DetectorMode detectorMode)
        {
            double startFreq = inputs.CenterFrequency - inputs.Span / 2;
            double stopFreq = inputs.CenterFrequency + inputs.Span / 2;

            double rbw = inputs.ResolutionBW;
            double vbw = inputs.VideoBW1;

            Physics.DetectorMode detector = detectorMode;
            bool sweepAccuracyMode = inputs.SweepAccuracyMode;

            GateMethod gateMethod = inputs.GateMethod;
            double gateDelay = inputs.GateDelay;
            GateType gateType = inputs.GateType;

            RFPresel_BandLockEnum RFPresel_BandLock = inputs.RFPresel_BandLock;
            SignalInput signalInput = inputs.SignalInput;
            MixerSetup mixerSetup =  inputs.MixerSetup;
            bool usePreSelector = inputs.UsePreSelector;
            bool stimulusResponse = inputs.StimulusResponse;
            Physics.VBWAverageType vbwAverageType = inputs.VBWAverageType1;

            double minFastGatedLOSec = outputs.MinFastGatedLOSec;

            double sweepTime;
            double span = stopFreq - startFreq;

            if (span == 0.0)
            {
                return 0.0;
            }

            double midFreq = (startFreq + stopFreq) / 2.0;



            if (stimulusResponse)
            {
                //RBW filter settling time in IF including Gaussian bandpass filter and finite stair steps.
                double inverseSquareVBW = vbw * vbw;
                double inverseSquareRBW = rbw / 2 * (rbw / 2);
                // Stimulus-response sweeps use 15.9 · sqrt(1/VBW² + 4/RBW²).
                sweepTime = 15.9 * Math.Sqrt(1 / inverseSquareVBW + 1 / inverseSquareRBW);
            }
            else
            {
                if (detector == Physics.DetectorMode.QPAverage)
                {
                    //If RBW < 1.41 kHz, band A is selected.
                    //If 1.41 kHz < 70.7 kHz, band B is selected.
                    //If RBW > 70.7 kHz, band C/D is selected.
                    double qpdBandwidth;
                    double qpdFactor;
                    double emiBandFactor;
                    if (rbw < 1410.0)
                    {
                        qpdBandwidth = 0.55;
                        qpdFactor = 0.36;
                        emiBandFactor = 2.53;
                    }
                    else if (rbw >= 1410.0 && rbw < 70700)
                    {
                        qpdBandwidth = 0.16;
                        emiBandFactor = 6.28;
                        if (span < rbw)
                        {
                            qpdFactor = 0.05;
                        }
                        else
                        {
                            qpdFactor = 0.1;
                        }
                    }
                    else
                    {
                        qpdBandwidth = 0.55;
                        qpdFactor = 0.35;
                        emiBandFactor = 4.63;
                    }
                    // Quasi-peak sweep time: band B at RBW 9 kHz over 10 MHz gives 5 · 0.16 · 1e7
                    // / (0.1 · 9e3 · 6.28), about 1415 s.
                    sweepTime = 5 * qpdBandwidth * span / (qpdFactor * rbw * emiBandFactor);
                }
                else
                {
                    double errordB;
                    double sweeptimeFactor;

                    // For EMI average detectors this VBW only feeds the chirp VBW limit below,
                    // because CalcChirpRbwVbwFactor uses its own filter for them.
                    if (detector == Physics.DetectorMode.EmiRMSAverage)
                    {
                        double normaldetector_vbw = global::CISPRRules.GetSlidingIntegrationVBWFilter(midFreq);
                        double normaldetector_mech_vbw = 1.5915494309189535; // hardware contribution
                        double normaldetector_mech_vbw_sq = 1 / (normaldetector_mech_vbw * normaldetector_mech_vbw);
                        vbw = 1 / Math.Sqrt(1 / (normaldetector_vbw * normaldetector_vbw) + normaldetector_mech_vbw_sq + normaldetector_mech_vbw_sq);
                    }
                    else if (detector == Physics.DetectorMode.EmiAverage)
                    {
                        vbw = stopFreq <= 30.0e6 ? 2.62 : 4.19;
                    }

                    if (gateMethod == GateMethod.Gated && (gateDelay < minFastGatedLOSec || gateType == GateType.Negative))
                    {
                        //gated sweep uses a wider error tolerance
                        if (sweepAccuracyMode == false)
                            errordB = 0.02;
                        else
                            errordB = 0.005;
                    }
                    else
                    {
                        if (sweepAccuracyMode == false)
                            errordB = s_nerr[(int)detector];
                        else
                            errordB = s_aerr[(int)detector];
                    }

                    var ifbwTypeSelect = inputs.RBWType == RBWType.Custom ? IfBwTypeSELECT.BW_Custom : inputs.RBWType == RBWType.Gaussian ? IfBwTypeSELECT.BW_Flat : IfBwTypeSELECT.BW_Gaussian;

                    sweeptimeFactor = 
                        CalcChirpRbwVbwFactor(rbw, vbw,
                        ifbwTypeSelect, chirpSweepEnabled,
                        detector, inputs.CenterFrequency, inputs.Span,
                        inputs.AutoSweepTime, inputs.VBWAverageType1);
                    // With span 1e9, RBW 1e6, factor 0.7269 and tolerance 0.5, this gives 1e-3 ·
                    // sqrt(1.4538), about 1.21 ms, times the LO multiplier.
                    sweepTime = (span / (rbw * rbw)) * Math.Sqrt(sweeptimeFactor / errordB) * m_MaxLOMultiplierSetting;

                    // Accuracy mode never goes below 20 ms.
                    if (sweepAccuracyMode == true)
                        sweepTime = Math.Max(0.02, sweepTime);
                }
            }

            // Chirp sweeps with linear voltage averaging and the Normal rule may not sweep faster
            // than the VBW limit allows.
            if (chirpSweepEnabled == true && inputs.AutoSweepTime == Physics.AutoSweepTimeRule.Normal && vbwAverageType == Physics.VBWAverageType.LinearVoltageAverage)
            {
                double lim = CalcVbwSweepTimeLimit(rbw, vbw, span, IfBwTypeSELECT.BW_Gaussian); // EMC

                if (lim > sweepTime)
                {
                    sweepTime = lim;
                }
            }

            if (sweepTime < MIN_SWEEPTIME)
            {
                sweepTime = MIN_SWEEPTIME;
            }

            double candidate1 = span / sweepTime; // EMC
            if (candidate1 > maxSweepRate)
            {
                // Sweep rate is capped at maxSweepRate, which can only lengthen the sweep.
                sweepTime = span / maxSweepRate; // EMC
            }

        return CalcQuantizedSweepTime(sweepTime, decimatedBuckets, span);
        }


        /// <summary>
        /// Sweep time from span/RBW² times sqrt(factor) divided by the tolerance.
        /// AdjustInputParameters uses this form.
        /// </summary>
        private double BaseSweepTimeEquation(double span, double rbw, double rbwvbwFactor, double maxErrdB)
        {
            return span / (rbw * rbw) * Math.Sqrt(rbwvbwFactor) / maxErrdB;
        }

        /// <summary>
        /// Returns a minimum chirp sweep time from assumed phase noise, or 0 when the VBW filter
        /// limit is below 3.01 times the chirp sample rate.
        /// </summary>
        public double CalcVbwSweepTimeLimit(double rbw_Hz, double vbw_Hz, double span_Hz, IfBwTypeSELECT ifbwTypeSelect)
        {
            /// Assumed source noise density, in dBm/Hz
            const double thermalNoise_dBm = -153;

            const double xtalLimitedPhaseNoiseAt10kHz_dBm = -10;

            const double fudgeFactor = 2.5;

            double preVbwPhaseNoise = (xtalLimitedPhaseNoiseAt10kHz_dBm)
                - (thermalNoise_dBm);

            // Noise margin is 143 - 2.5 - 10·log10(RBW): RBW 1 MHz gives 80.5.
            double vbwPhaseNoise = preVbwPhaseNoise - fudgeFactor
                - 10.0 * Math.Log10(rbw_Hz);  /// RBW adjust
 
            double touchstoneSampleRate = HADS.SigAcq.ChirpSweepConfig.PreviewFeldsparSampleRate_Hz(rbw_Hz, ifbwTypeSelect);
            double sampleTime = 1 / touchstoneSampleRate;

            // 10·log10(e)·2π ≈ 27.3, so this is about 27.3 times VBW.
            double rbwFilterLimit = 10.0 * Math.Log10(Math.Exp(1)) * 2 * Math.PI * vbw_Hz;

            double lowestFilterBound = 3.01 / (sampleTime);

            double chirpSweepLim;

            if (rbwFilterLimit < lowestFilterBound)
            {
                chirpSweepLim = 0;

            }
            else
            {
                chirpSweepLim = span_Hz * sampleTime * Math.Sqrt(12.0 * vbwPhaseNoise) / (rbw_Hz * 3.01);
            }

            return chirpSweepLim;

        }


        /// <summary>
        /// Rounds a candidate sweep time up to a whole number of sweep time quanta for the given number of points
        /// </summary>
        /// <param name="pts">Number of measurement points</param>
        /// <returns>Quantized sweep time</returns>
        public static double CalcQuantizedSweepTime(double candidate, int pts, double span)
        {
            double sweepTime;
            // With 1001 points the quantum is 1000 / 15e6, about 66.7 µs.
            double sweepTimeQuantum = GetSTQM(pts);

            // Short zero-span sweeps under ten quanta keep their exact time.
            if (span == 0 && candidate < 10 * sweepTimeQuantum)
                sweepTime = candidate; // Don't quantize
            else
            {
                double diff = candidate / sweepTimeQuantum;
                int numQuantums = (int)diff;
                double remainder = diff - numQuantums;
                // Remainders below numQuantums/1e7 count as exact: 1 ms is exactly 15 quanta and
                // stays. 1.01 ms is 15.15 quanta and rounds up to 16, about 1.067 ms.
                double sweepthreshold = numQuantums / 1e7;
                double maxSweep = span == 0 ? MAX_SWEEPTIME_ZEROSPAN : MAX_SWEEPTIME;
                if (remainder < sweepthreshold)
                    sweepTime = candidate; // Don't quantize
                else
                {
                    long factor = (long)(candidate / sweepTimeQuantum);
                    sweepTime = (factor + 1) * sweepTimeQuantum;

                    // If rounding up exceeds the maximum, the floor is used, then one quantum
                    // less.
                    if (sweepTime > maxSweep) // Round to the floor value
                        sweepTime = factor * sweepTimeQuantum;

                    if (sweepTime > maxSweep) // Round to the floor-1 value
                        sweepTime = (factor - 1) * sweepTimeQuantum;
                }
            }

            return TruncateSweepTime(sweepTime);
        }

        /// <summary>
        /// Rounds to twelve decimal places to remove floating-point residue.
        /// </summary>
        private static double TruncateSweepTime(double sweepTime)
        {
              return Math.Round(sweepTime * SweepTimeTruncation) / SweepTimeTruncation;
        }

        /// <summary>
        /// Quantum is (points - 1) / 15e6, with at least one gap, so 0 or 1 point gives 1/15e6.
        /// </summary>
        public static double GetSTQM(int pts)
        {
            return Math.Max(1, pts - 1) / 15e6;

        }

        /// <summary>
        /// Limits used by sweep-time quantization (maximum) and CalcSweptAcqSweepTime (minimum).
        /// Zero span allows up to 6000 s.
        /// </summary>
        public static double MAX_SWEEPTIME = 4e3;
        public static double MIN_SWEEPTIME = 1e-3;

        public static double MAX_SWEEPTIME_ZEROSPAN = 6.0e3;
        public static double MIN_SWEEPTIME_ZEROSPAN = 1e-6;
    }
}
