/*
 * Computes the sweep and synthesizer settings of one DDS-driven LO segment. Apply derives padded
 * start and stop frequencies, sweep rate and sweep time from the data-acquisition range. It then
 * settles on a LO mode and a signed R value with its Divider/ESOT pair, steering away from DDS and
 * PLL spurs. An inner loop lowers the sweep rate until the padded range stops crossing the DDS LO
 * limits. An outer loop reruns everything whenever a mode is rejected (X to N, N or V to W). The
 * chosen spur data and R/N pair are pushed into static DDSSynthesizer state.
 */
namespace HADS {
    using PelraRel.Physics;
    using PelraRel.SAPhysics.AlignData;
    using PelraRel.SAPhysics.AlignData.CalFiles;
    using System;
    using System.Linq;

    /// <summary>
    /// Segment specialisation whose frequency objects are DDSSynthLOFreqInfo, so DDS-frequency
    /// conversions read this segment's Divider and ESOT.
    /// </summary>
    public class DDSSynthLODataAcqSegment : LODataAcqSegment, System.ICloneable
    {
        private class SegControlConsts
        {
            /// <summary>
            /// Example: with 200 buckets and a 1 s data-acq sweep, Apply adds 1/200 s = 5 ms of
            /// extra post sweep; at 100 buckets or fewer it adds nothing.
            /// </summary>
            public const int MinRetracePatchBkts = 100;             // minimum bucket count of Non-FRBR of retrace to avoid negatively large SweepTime
            public const int WBPathFreqDivide = 4;                  // WCB Pathway divider for LoDither
            /// <summary>
            /// Bail-out bound for the m_StepRateCount search in CalcStepParameters; 16777215 is
            /// 2^24 - 1.
            /// </summary>
            public const int MaxStepRateCount = 16777215;           // WCB Pathway max SweepRate DAC
        }

        // Reduced maximum sweep rate - Dual DDS
        private const double SweepRateReductionFactor = 0.90;

        protected bool m_LoDitherOn;
        /// <summary>
        /// Created in the constructor bound to this segment like the other frequency objects, so
        /// its DDS view follows this segment's mode and divider.
        /// </summary>
        protected DDSSynthLOFreqInfo m_LoDitherStartFreq;

        // DDSSynthesizer specific
        private int m_Divider_R;
        /// <summary>
        /// Unsigned N paired with m_Divider_R; stays 0 until Apply picks a DdsSrC/N/V/W divider,
        /// and DDSSynthLOFreqInfo.DDSFreq treats 0 as not yet applied.
        /// </summary>
        private int m_ESOT_N;
        /// <summary>
        /// Written only by the RefSelect setter, together with m_DDSUpdateClkFreq.
        /// </summary>
        private double m_DDSRefFreq;
        /// <summary>
        /// Always reference / 24; GetSpurHarmonic spaces candidate spurs at whole multiples of it.
        /// </summary>
        private double m_DDSUpdateClkFreq;
        /// <summary>
        /// Passed to MaximumDDSSweepRate on mode changes; Apply forces it on for zero-span segments
        /// with zero sweep time.
        /// </summary>
        private bool m_NoiseFilterOn;
        /// <summary>
        /// When set, both R-value searches accept a divider even if the divided LO range is outside
        /// their band thresholds.
        /// </summary>
        private bool m_BandLock;

        /// <summary>
        /// The base constructor receives 1 in place of loBand; the real band is stored into
        /// m_LOBand right after.
        /// </summary>
        public DDSSynthLODataAcqSegment(int nBuckets, double ifFreq, int loHarmonic, int loBand, LOMode loMode)
            : base(nBuckets, ifFreq, loHarmonic, 1, loMode)
        {
            //Default to high ref selection
            RefSelect = 1;
            m_LOBand = loBand;
            m_BandLock = false;
            // Maps non-DDS modes onto DDS modes: FixedYIG, Tek and WCB become DdsSrW, XO becomes
            // DdsSrX, LNPLL becomes DdsSrV; any other mode is kept as given.
            switch (m_LOMode)
            {
            case LOMode.FixedYIG:
            case LOMode.Tek:
            case LOMode.WCB:
                m_LOMode = LOMode.DdsSrW;
                break;

            case LOMode.XO:
                m_LOMode = LOMode.DdsSrX;
                break;

            case LOMode.LNPLL:
                m_LOMode = LOMode.DdsSrV;
                break;

            default:
                break;
            }

            m_GateBackupNFStep = 0.0;
            // Step rate count starts at 1; CalcStepParameters overwrites it only for stepped
            // sweeps.
            m_StepRateCount = 1U;

            m_NoiseFilterOn = false;

            // PreSweepTime for DDS-VYO
            PreSweepTime = DDSSynthesizer.GetPreSweepTime(m_LOMode);

            // Every frequency object is created with this segment, which is what its DDSFreq
            // conversion reads the mode, band, Divider and ESOT from.
            m_DataAcqStart = new DDSSynthLOFreqInfo(this);
            m_DataAcqStop = new DDSSynthLOFreqInfo(this);
            m_Start = new DDSSynthLOFreqInfo(this);
            m_Stop = new DDSSynthLOFreqInfo(this);
            m_LoDitherStartFreq = new DDSSynthLOFreqInfo(this);
            m_LoDitherOn = false;
        }

        // DDSSynthesizer specific
        public override double RefFreq
        {
            // Returns the DDS reference picked by RefSelect rather than any base reference.
            get { return m_DDSRefFreq; }
        }

        public override int RefSelect
        {
            // 0 selects 4.8e9 Hz and any other value selects 7.2e9 Hz, so the update clock becomes
            // 200e6 Hz or 300e6 Hz.
            set
            {
                if (0 == value)
                {
                    m_RefSelect = 0;
                    m_DDSRefFreq = 4.8e9;
                }
                else
                {
                    m_RefSelect = 1;
                    m_DDSRefFreq = 7.2e9;
                }
                m_DDSUpdateClkFreq = m_DDSRefFreq / 24.0;
            }
        }

        public bool NoiseFilterOn
        {
            get { return m_NoiseFilterOn; }
            set { m_NoiseFilterOn = value; }
        }

        /// <summary>
        /// Absolute value of the R chosen by Apply; 0 until Apply has run a PLL mode.
        /// </summary>
        public int Divider
        {
            get { return m_Divider_R; }
        }

        public int ESOT
        {
            get { return m_ESOT_N; }
        }

        /// <summary>
        /// Always 0 for this segment type.
        /// </summary>
        public override double ShortGateLengthSwitchPoint { get { return 0.0f; } }

        public bool BandLock
        {
            get { return m_BandLock; }
            set { m_BandLock = value; }
        }

        /// <summary>
        /// Starts at 2, doubles for LOBand &gt; 0, then scales by |LOHarmonic| (when LOMultiplier
        /// is 1 and |harmonic| &gt; 1) or by LOMultiplier * |LOMultiplierHarmonic|. Example: band
        /// 1, LOMultiplier 1, LOHarmonic -3 gives 2 * 2 * 3 = 12.
        /// </summary>
        public int LODithering_Multiplier
        {
            get
            {
                int multip = 2;

                if (LOBand > 0) multip = multip * 2;

                if (LOMultiplier == 1)
                {
                    if (Math.Abs(LOHarmonic) > 1) multip *= Math.Abs(LOHarmonic);
                }
                else
                    multip *= LOMultiplier * Math.Abs(LOMultiplierHarmonic);

                return multip;
            }
        }

        public virtual bool LoDitherOn
        {
            get { return this.m_LoDitherOn; }
            set { this.m_LoDitherOn = value; }
        }

        public DDSSynthLOFreqInfo LoDitherStartFreq
        {
            get { return this.m_LoDitherStartFreq; }
            set { this.m_LoDitherStartFreq = value; }
        }

        #region Apply Methods
        /// <summary>
        /// Runs the full calculation including the WBPLL R-value search.
        /// </summary>
        public override void Apply()
        {
            Apply(false);
        }

        /// <summary>
        /// isPredictSettings only matters for DdsSrV/DdsSrW. There it skips the R-value search
        /// unless gating is software fractional, leaving Divider and ESOT from the previous Apply.
        /// </summary>
        public override void Apply(bool isPredictSettings)
        {
            // LockoutXO Handling
            if (this.m_LOMode == LOMode.DdsSrX)
            {
                // An X-mode range that DDSSynthesizer locks out goes straight to DdsSrN, with that
                // mode's maximum rate and pre-sweep time, before any sweep is computed.
                if (DDSSynthesizer.LockoutXO(m_DataAcqStart.Freq, m_DataAcqStop.Freq))
                {
                    this.m_LOMode = LOMode.DdsSrN;
                    m_MaximumSweepRate = DDSSynthesizer.MaximumDDSSweepRate(m_GateMethod, m_LOMode, m_NoiseFilterOn);
                    m_PreSweepTime = DDSSynthesizer.GetPreSweepTime(this.m_LOMode);
                }
            }
 
            // CalculateSweepRate
            bool reapply;
            bool skipWBPLLDivR;
            double actualMaximumSweepRate;
            // Outer loop: repeats the sweep calculation after the mode switch below changes
            // m_LOMode.
            do
            {
                reapply = false;

                // Re-read on every outer pass so a rate limit changed by a mode switch takes
                // effect; the inner loop may then lower this local copy further.
                actualMaximumSweepRate = MaximumSweepRate;
                // True only when predicting and gating is not software fractional; it suppresses
                // the R search in the V and W cases.
                skipWBPLLDivR = isPredictSettings && (GateMethod.Software != GateMethod || GateType.Fractional != GateType);

                // Inner loop: reruns while the padded sweep crosses the DDS LO limits, each time
                // at a lower rate.
                do  // Gated FRBR's caused infinte loop, so added second loop.
                {
                    reapply = false;

                    if (SegmentType == SegmentType.DataAcq)
                    {
                        // User specified sweep and 0 Span is dealt later part.
                        if (m_DataAcqStart.Freq != m_DataAcqStop.Freq)
                        {
                            // Signed LO rate, negative for downward sweeps. Example: 1.0 GHz to
                            // 1.1 GHz over 10 ms gives 1e10 Hz/s.
                            double loSweepRate = (m_DataAcqStop.Freq - m_DataAcqStart.Freq) / m_DataAcqSweepTime;
                            double extraSweepDuration = 0.0;
                            int multiplierLocal = LOMultiplier;
                            int multiplierHarmonicLocal = Math.Abs(LOMultiplierHarmonic);

                            if (Math.Abs(loSweepRate) > actualMaximumSweepRate)
                            {
                                // Stretches the requested sweep time to meet the cap. Example: a
                                // 100 MHz span with a 5e9 Hz/s cap becomes 20 ms.
                                m_DataAcqSweepTime = Math.Abs(m_DataAcqStop.Freq - m_DataAcqStart.Freq) / actualMaximumSweepRate;
                                loSweepRate = (m_DataAcqStop.Freq - m_DataAcqStart.Freq) / m_DataAcqSweepTime;
                            }

                            // NBuckets for FRBR segment and FIFO use
                            if (NBuckets > SegControlConsts.MinRetracePatchBkts)
                            {
                                extraSweepDuration = m_DataAcqSweepTime / NBuckets;
                            }

                            m_SweepMode = LOSweepMode.Swept;
                            // Start moves back by the pre-sweep time and stop moves on by post,
                            // extend and one-bucket time, both along the sweep direction because
                            // the rate is signed.
                            m_Start.Freq = m_DataAcqStart.Freq - loSweepRate * PreSweepTime;
                            m_Stop.Freq = m_DataAcqStop.Freq + loSweepRate * (PostSweepTime + ExtendSweepTime + extraSweepDuration);

                            // Now need to check to see if start or stop crosses the YTO/DDS Transition
                            if (UseYTOLoop())
                            {
                                // Reapply when the pre-sweep padding alone carries the start
                                // across DDSSynthesizer.MinLOFreq or MaxLOFreq, i.e. the data-acq
                                // start is inside the limit but the padded start is not.
                                if ((DDSSynthesizer.MinLOFreq > m_Start.LOFreq && 
                                     DDSSynthesizer.MinLOFreq < m_DataAcqStart.LOFreq) ||
                                    (DDSSynthesizer.MaxLOFreq < m_Start.LOFreq &&
                                     DDSSynthesizer.MaxLOFreq > m_DataAcqStart.LOFreq))
                                {
                                    // adjust the sweep rate by the extra amount regardless of the backup method because
                                    // DDS really doesn't matter...YTO does.. and the YTO loop won't be closed
                                    reapply = true;
                                }

                                // Same test at the stop end, for the post-sweep padding.
                                if ((DDSSynthesizer.MaxLOFreq < m_Stop.LOFreq &&
                                        DDSSynthesizer.MaxLOFreq > m_DataAcqStop.LOFreq) ||
                                    (DDSSynthesizer.MinLOFreq > m_Stop.LOFreq &&
                                        DDSSynthesizer.MinLOFreq < m_DataAcqStop.LOFreq))
                                {
                                    // adjust the sweep rate by the extra amount regardless of the backup method because
                                    // DDS really doesn't matter...YTO does.. and the YTO loop won't be closed
                                    reapply = true;
                                }
                            }

                            m_SweepRate = Math.Abs(loSweepRate);
                            // Padded span over the signed rate, so the time stays positive for
                            // downward sweeps too.
                            m_SweepTime = (m_Stop.Freq - m_Start.Freq) / loSweepRate;
                            m_ActualSweepTime = m_SweepTime;

                            // Check need to set Sweep Mode to Stepped
                            if (LOSweepMode.Swept == m_SweepMode)
                            {
                                // Swept segments have no per-step frequency, so m_NFStep is
                                // cleared.
                                m_ResolutionStatus = ResolutionStatus.OK;
                                m_NFStep = 0.0;

                            }
                            else if (LOSweepMode.Stepped == m_SweepMode)
                            {
                                m_ResolutionStatus = ResolutionStatus.Stepped;

                                // Reads m_Start, m_Stop and m_SweepTime, so it must run after they
                                // are set above.
                                CalcStepParameters();
                            }
                        }
                        else  // 0 Span
                        {
                            // Zero span: start and stop equal the data-acq frequencies and delay
                            // compensation is off.
                            m_ResolutionStatus = ResolutionStatus.NA;
                            this.ApplyDelayCompensation = false;
                            m_Start.Freq = m_DataAcqStart.Freq;
                            m_Stop.Freq = m_DataAcqStop.Freq;

                            // Type of scan
                            if (0.0 == m_DataAcqSweepTime)
                            {
                                // With zero sweep time the segment also tunes, unless it is
                                // software-preselected or a zero-span step, and the noise filter
                                // is forced on.
                                m_SweepMode = LOSweepMode.ZeroSpan;
                                if (!SwPreselectedSegment && !ZeroSpanStepSegment)
                                    m_SweepMode |= LOSweepMode.Tune;

                                m_NoiseFilterOn = true;

                            }
                            else
                            {
                                // A non-zero sweep time is kept as the dwell time of the zero-span
                                // segment.
                                m_SweepMode = LOSweepMode.ZeroSpan;
                                m_SweepTime = m_DataAcqSweepTime;
                            }
                            m_SweepRate = 0.0;
                            m_ActualSweepTime = m_SweepTime;
                        }
                    }
                    else if (SegmentType.Transition == SegmentType || SegmentType.Retrace == SegmentType)
                    {
                        // Transition and retrace segments are defined by m_Start/m_Stop, so the
                        // data-acq range is replaced by clones of them. The clones keep later
                        // edits of one pair from changing the other.
                        m_DataAcqStart = (DDSSynthLOFreqInfo)m_Start.Clone();
                        m_DataAcqStop = (DDSSynthLOFreqInfo)m_Stop.Clone();
                        if (m_Stop.Freq != m_Start.Freq)
                        {
                            m_SweepMode = LOSweepMode.Swept;
                            // Uses the m_SweepRate already on the segment, so that rate must be
                            // set before Apply for a swept transition or retrace.
                            m_SweepTime = Math.Abs(m_Stop.LOFreq - m_Start.LOFreq) / m_SweepRate;
                        }
                        else
                        {
                            if (0.0 != m_DataAcqSweepTime)
                                m_SweepTime = m_DataAcqSweepTime;

                            m_SweepMode = LOSweepMode.ZeroSpan;
                            ApplyDelayCompensation = false;
                        }
                    }
                    else
                        throw new Exception("DDSSynthLODataAcqSegment::Apply(): Unsupported SegmentType");

                    // Targets 90% of the current rate. Example: 1e10 Hz/s over 100 MHz gives a new
                    // data-acq time of 100e6 / 9e9 ≈ 11.1 ms, and the cap drops to 9e9 Hz/s if it
                    // was higher.
                    if (reapply)
                    {
                        m_DataAcqSweepTime = Math.Abs(m_DataAcqStop.Freq - m_DataAcqStart.Freq) / (m_SweepRate * DDSSynthLODataAcqSegment.SweepRateReductionFactor);
                        if (actualMaximumSweepRate > m_SweepRate * DDSSynthLODataAcqSegment.SweepRateReductionFactor)
                            actualMaximumSweepRate = m_SweepRate * DDSSynthLODataAcqSegment.SweepRateReductionFactor;
                    }
                } while (reapply); // end of sweep rate validation

                // Select Algorithm based on DDS X or N constraints
                switch (m_LOMode)
                {
                // DdsSrB also enters here on later outer passes after X was accepted; the spur
                // check below is then repeated without changing mode.
                case LOMode.DdsSrB:
                case LOMode.DdsSrX:
                    // Verify that the initial range doesn't produce DDS spurs too close to the DDS update clock
                    DDSStandardSpurDataCalRow spurDataX;
                    double spurOffsetX = 0.0;

                    // Adjust data baqcq start and stop for frequenccy resolution testing.  Spur frequency will change
                    // spur harmonic, but creates to much of edge case for typical bandwidths.  Expand range to make sure
                    // that you don't get an error about not found.
                    DDSSynthLOFreqInfo dataAcqStart = (DDSSynthLOFreqInfo)m_DataAcqStart.Clone();
                    DDSSynthLOFreqInfo dataAcqStop = (DDSSynthLOFreqInfo)m_DataAcqStop.Clone();

                    // Taken before widening; these unwidened values become the saved spur limits.
                    double startDDS = (double)dataAcqStart.DDSFreq;
                    double stopDDS = (double)dataAcqStop.DDSFreq;

                    // Quick fix for frequency view in Main DDS zero span.
                    if (startDDS == stopDDS)
                    {
                        // Widens each side by half the effective zero-span spur span so the spur
                        // search has a non-zero range.
                        double effSpurSpan = DDSSynthesizer.ZeroSpanEffectiveSpurSpan() / 2.0;
                        dataAcqStart.Freq -= effSpurSpan;
                        dataAcqStop.Freq += effSpurSpan;
                    }

                    spurDataX = GetSpurHarmonic((double)dataAcqStart.DDSFreq,
                                                    (double)dataAcqStop.DDSFreq,
                                                    DDSSynthesizer.XOnly_EffectiveBW,
                                                    ref spurOffsetX);

                    // If the current harmonic is not safe, fail over to the kDdsSrN mode.
                    // Then, this segment will recalculation within the kDdsSrN case.
                    if ((DDSSynthesizer.XModeClkHarmSpurLimit() > spurDataX.SpurClkHarm
                        || DDSSynthesizer.DDSSpurToAvoid(DDSSynthesizer.XOnly_EffectiveBW, spurDataX))
                        && (-1 == DDSSynthesizer.DebugLoMode())
                        && (m_LOMode == LOMode.DdsSrX))

                    {
                        // Falls back to DdsSrN when the spur clock harmonic is below the X limit
                        // or the spur must be avoided. This happens only while DebugLoMode is -1
                        // and the mode is still DdsSrX, and forces another outer pass.
                        m_LOMode = LOMode.DdsSrN;
                        m_MaximumSweepRate = DDSSynthesizer.MaximumDDSSweepRate(m_GateMethod, m_LOMode, m_NoiseFilterOn);
                        m_PreSweepTime = DDSSynthesizer.GetPreSweepTime(m_LOMode);

                        reapply = true;
                    }
                    else
                    {
                        // Good X spur values, cache them for final applying later
                        m_LOMode = LOMode.DdsSrB;
                        // Accepted: mode becomes DdsSrB and the spur data is saved with the
                        // unwidened DDS range; R/N is saved as 0, 0 while Divider and ESOT keep
                        // their values.
                        spurDataX.SpurLoLimitDdsFreq = startDDS;
                        spurDataX.SpurHiLimitDdsFreq = stopDDS;
                        spurDataX.AvoidXOnly = 1;
                        DDSSynthesizer.SaveSegmentSpurData(spurDataX, DDSSynthesizer.XOnly_EffectiveBW, spurOffsetX);
                        DDSSynthesizer.SaveRN(0, 0);
                    }
                    break;

                case LOMode.DdsSrC:
                    // DdsSrC uses a fixed R of 16 and N of 68 and records no spur data.
                    m_Divider_R = 16;
                    m_ESOT_N = 68;

                    // No Spur data is created
                    DDSSynthesizer.ClearSpurData();
                    DDSSynthesizer.SaveRN(m_Divider_R, m_ESOT_N);
                    break;

                case LOMode.DdsSrN:
                    try
                    {
                        // Signed R from the LNPLL search, with N = |multiplier * R + 1| where
                        // multiplier is 2 for band 0, else 4. Example: band 0, R = -7 gives
                        // Divider 7 and ESOT |-14 + 1| = 13.
                        int rValue = BestLNPLL_Rvalue();
                        m_Divider_R = Math.Abs(rValue);
                        m_ESOT_N = Math.Abs(((LOBand == 0) ? 2 : 4) * rValue + 1);
                        DDSSynthesizer.SaveRN(rValue, m_ESOT_N);                        
                    }
                    catch
                    {
                        // Any exception from the search, including no R found, moves the segment
                        // to DdsSrW and reruns the outer loop.
                        this.m_LOMode = LOMode.DdsSrW;
                        m_PreSweepTime = DDSSynthesizer.GetPreSweepTime(m_LOMode);
                        reapply = true;
                    }
                    break;

                case LOMode.DdsSrV:
                    // A range locked out for the V path is moved to DdsSrW and recalculated.
                    if (DDSSynthesizer.LockoutWBM(m_DataAcqStart.Freq, m_DataAcqStop.Freq))
                    {
                        this.m_LOMode = LOMode.DdsSrW;
                        m_PreSweepTime = DDSSynthesizer.GetPreSweepTime(this.m_LOMode);
                        reapply = true;
                    }
                    else
                    {
                        if (!(skipWBPLLDivR)) // if not Hitless, Dith, Cal, etc
                        {
                            // Signed R from the WBPLL search with N = |4 * (R + 1)|. Example: R =
                            // -8 gives Divider 8 and ESOT 28.
                            int rValue = BestWBPLL_Rval();
                            m_Divider_R = Math.Abs(rValue);
                            m_ESOT_N = Math.Abs(4 * (rValue + 1));
                            DDSSynthesizer.SaveRN(rValue, m_ESOT_N);
                        }
                    }
                    break;

                case LOMode.DdsSrW:
                    if (!(skipWBPLLDivR)) // if not Hitless, Dith, Cal, etc
                    {
                        // Same divider formula as the V case; this search never throws, falling
                        // back to a fixed divider instead.
                        int rValue = BestWBPLL_Rval();
                        m_Divider_R = Math.Abs(rValue);
                        m_ESOT_N = Math.Abs(4 * (rValue + 1));
                        DDSSynthesizer.SaveRN(rValue, m_ESOT_N);
                    }
                    break;

                default:
                    // Reached by modes the constructor left unmapped and no earlier step
                    // converted.
                    throw new Exception("DDSSynthLODataAcqSegment.Apply(): Unexpected LO mode");
                }


            } while (reapply); // end of main algo selection

            // Figure out software gating parameters for DataAcq segments
            if ((SegmentType.DataAcq == SegmentType) &&
                ((LOSweepMode.Swept == m_SweepMode) || (LOSweepMode.Stepped == m_SweepMode)))
            {
                // Gate parameters depend on the final sweep, so they are computed only after both
                // loops settle.
                CalculateGateParameters();
            }
            else
            {
                // Non-swept segments carry no gate backup stepping.
                m_StepStrobeCount = 0;
                m_GateBackupNFStep = 0.0;
            }

            // Stores the cap, which may have been lowered by the inner loop.
            MaximumSweepRate = actualMaximumSweepRate;

            AdjustPostSweepDelay();
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Works only for software fractional gating. In transient-gating or RF-preselector step
        /// mode with more than one bucket, it replaces the sweep with a 5 µs burst at the maximum
        /// rate from the data-acq start. The backup step is then the DDS span over NBuckets - 1.
        /// Example: a 10 MHz DDS span over 101 buckets gives 100 kHz.
        /// </summary>
        protected override void CalculateGateParameters()
        {
            System.Double backupFStep = 0.0;
            m_GateBackupNFStep = 0.0;                   // Start at the beginning
            
            if (GateMethod.Software == GateMethod && GateType.Fractional ==GateType)
            {
                if (TGState || RFPreselStepMode)
                {
                    // LO Dithering Transient Gating
                    if (NBuckets > 1)
                    {
                        m_Start.Freq = m_DataAcqStart.Freq;
                        m_SweepRate = m_MaximumSweepRate;
                        m_SweepTime = 5e-6;     // 5us for LODithering well gating signal 
                        m_Stop.Freq = m_Start.Freq + m_SweepTime * m_SweepRate;
                        m_ActualSweepTime = m_SweepTime;

                        ApplyDelayCompensation = false;

                        backupFStep = (double)(((DDSSynthLOFreqInfo)m_DataAcqStop).DDSFreq - ((DDSSynthLOFreqInfo)m_DataAcqStart).DDSFreq);
                        backupFStep = backupFStep / (NBuckets - 1);
                    }
                }
                else
                {
                    // Legacy Gating
                    double backupSweepRate = (double)(((DDSSynthLOFreqInfo)m_Start).DDSFreq - ((DDSSynthLOFreqInfo)m_Stop).DDSFreq) / SweepTime;
                    // Legacy path: backup step is the DDS start-minus-stop rate over SweepTime
                    // times the gated backup time.
                    backupFStep = backupSweepRate * GatedBackupTime;
                }

                // A zero backup step leaves m_StepStrobeCount as it was and m_GateBackupNFStep at
                // 0.
                if (0.0 != backupFStep)
                {
                    double fStepStrobes = 1U;
                    double step = DDSSynthesizer.MaxStepSize(LOMode);
                    // A zero maximum step size means no limit, so the whole backup is one strobe.
                    if (0.0 == step)
                    {
                        m_StepStrobeCount = 1;
                        m_GateBackupNFStep = backupFStep;
                    }
                    else
                    {
                        // The backup step frequency needs to be less than or equal to the maximum step
                        fStepStrobes = Math.Ceiling(Math.Abs(backupFStep / step));
                        // Splits the backup into equal strobes no larger than the maximum step.
                        // Example: 250 kHz with a 100 kHz limit gives ceil(2.5) = 3 strobes of
                        // about 83.3 kHz.
                        int stepStrobes = (int)fStepStrobes;
                        m_GateBackupNFStep = backupFStep / stepStrobes;
                        m_StepStrobeCount = stepStrobes;
                    }
                }
            }

        }
        #endregion  Protected Methods

        #region Utility Methods
        // Figure out maximum backup sweep rate at the end of NSTEP sweep
        private void CalcStepParameters()
        {
            // Starts the count at 5 and raises it one at a time. Each pass sets m_NFStep = count *
            // DDS span / (sweep time * SsmClockFreq²), and StepCount is re-read each pass. The
            // loop stops once StepCount is within MaxStepCount or the count passes
            // MaxStepRateCount.
            double ddsSweepWidth = (double)(((DDSSynthLOFreqInfo)m_Stop).DDSFreq - ((DDSSynthLOFreqInfo)m_Start).DDSFreq);
            m_StepRateCount = 4;
            do
            {
                m_StepRateCount++;
                m_NFStep = m_StepRateCount * ddsSweepWidth /
                    (m_SweepTime * DDSSynthesizer.SsmClockFreq * DDSSynthesizer.SsmClockFreq);

                if (m_StepRateCount > DDSSynthLODataAcqSegment.SegControlConsts.MaxStepRateCount)
                    break;
            } while (StepCount > DDSSynthesizer.MaxStepCount);
        }
        #endregion // Utility Methods

        #region Link Methods
        // Find a feasible BestLNPLL_Rvalue that avoids DRO Fpk 
        private int BestLNPLL_Rvalue()
        {
            // Tries every R from MinRValue to MaxRValue (odd R above 31 skipped) with sign -1 then
            // +1, dividing the LO by multiplier + sign/R. It keeps the acceptable candidate with
            // the highest spur DDS harmonic and returns the signed R. It throws when nothing
            // qualifies, which Apply catches.
            int ndiv = 0;
            double spurC = 0.0;
            double minSpurC = Double.MaxValue;
            double lowTh, highTh;
            DDSStandardSpurDataCalRow spurData;
            DDSStandardSpurDataCalRow minSpurData = null;

            // LO Dithering - Divider is based on DDS only
            int multiplier = (0 == LOBand) ? 2 : 4;

            lowTh = DDSSynthesizer.XBandLOStartFreq(LOBand) / multiplier;
            highTh = DDSSynthesizer.XBandLOStopFreq(LOBand) / multiplier;


            for (int rVal = DDSSynthesizer.MinRValue; rVal <= DDSSynthesizer.MaxRValue; rVal++)
            {
                // R value is always odd when staring frquency is high.
                // Divider setting should be even when odd dividers are rejected by Divider limit above.
                // Fixed from 3 to 31
                if (rVal > 31 && rVal % 2 > 0)
                {
                    continue;                             //  limit reduce
                }

                for (int iRCount = -1; iRCount <= 1; iRCount += 2)
                {
                    // Example: multiplier 2, R = 7, sign -1 gives 2 - 1/7 ≈ 1.857, so a 3 GHz LO
                    // divides to about 1.615 GHz.
                    double rFreq = multiplier + (double)iRCount / rVal;

                    double divider_startLOfreq = m_Start.LOFreq / rFreq;
                    double divider_stopLOfreq = m_Stop.LOFreq / rFreq;

                    // For odd R, a divided frequency at or above 1.6e9 Hz ends this R entirely, so
                    // the +1 sign is not tried after a -1 failure.
                    if (rVal % 2 > 0)
                        if (divider_startLOfreq >= 1.6e9 ||
                            divider_stopLOfreq >= 1.6e9) break;   // RValue is odd, then check with DDS to breaks/illegality...

                    // Each divided end over R must lie within the DDS reference limits, otherwise
                    // this R is abandoned.
                    if ((divider_stopLOfreq / rVal) > DDSSynthesizer.MaxRefFreq ||
                        (divider_startLOfreq / rVal) > DDSSynthesizer.MaxRefFreq ||
                        (divider_stopLOfreq / rVal) < DDSSynthesizer.MinRefFreq ||
                        (divider_startLOfreq / rVal) < DDSSynthesizer.MinRefFreq)
                        break;

                    if (InBand(divider_startLOfreq, divider_stopLOfreq, lowTh, highTh) || BandLock)
                    {
                        // Calculate spur data
                        DDSSynthLOFreqInfo dataAcqStart = (DDSSynthLOFreqInfo)m_DataAcqStart.Clone();       
                        DDSSynthLOFreqInfo dataAcqStop = (DDSSynthLOFreqInfo)m_DataAcqStop.Clone();

                        // Zero span is widened as in Apply so the spur and residual checks get a
                        // range.
                        if (divider_startLOfreq == divider_stopLOfreq)
                        {                                 
                            double effSpurSpan = DDSSynthesizer.ZeroSpanEffectiveSpurSpan() / 2.0;
                            dataAcqStart.Freq -= effSpurSpan;
                            dataAcqStop.Freq += effSpurSpan;
                        }

                        // Candidates whose IF sub-multiples fall inside the divided band are
                        // skipped.
                        if (LNPLLResidual(dataAcqStart.LOFreq,
                                          dataAcqStop.LOFreq,
                                          DDSSynthesizer.LNPLL_EffectiveBW,
                                          iRCount * rVal))
                            continue;
                        spurData = this.GetSpurHarmonic(dataAcqStart.LOFreq / rFreq,
                                                        dataAcqStop.LOFreq / rFreq,
                                                        DDSSynthesizer.LNPLL_EffectiveBW,
                                                        ref spurC);

                        // Check for lowest spur values
                        if (null == minSpurData || (minSpurData.SpurDdsHarm <= spurData.SpurDdsHarm))
                        {
                            // Replaces the best when there is none yet or its SpurDdsHarm is at
                            // least the best's, so the later R wins ties, and only if the spur
                            // need not be avoided. The saved limits use the unwidened range.
                            if (!DDSSynthesizer.PLLSpurToAvoid(DDSSynthesizer.LNPLL_EffectiveBW, spurData))
                            {
                                spurData.SpurLoLimitDdsFreq = m_DataAcqStart.LOFreq / rFreq;
                                spurData.SpurHiLimitDdsFreq = m_DataAcqStop.LOFreq / rFreq;
                                minSpurData = spurData;
                                minSpurC = spurC;
                                ndiv = iRCount * rVal;
                            }
                        } // is low spur
                    } // is in band
                } // end Force 
            } // end RValue loop
            // Only the winning candidate's spur data is saved, marked as not X-only.
            if (null != minSpurData)
            {
                minSpurData.AvoidXOnly = 0;

                DDSSynthesizer.SaveSegmentSpurData(minSpurData, DDSSynthesizer.LNPLL_EffectiveBW, minSpurC);
            }
            else
                throw new Exception("DDSSynthLODataAcqSegment::Apply(): No R Value found");

            return ndiv;
        }

        // Used for WCB and V. PLL
        private int BestWBPLL_Rval()
        {
            // Same search shape as the LNPLL one but with divisor 4 * (1 + sign/R) and thresholds
            // R times the reference limits. The effective bandwidth depends on whether the mode is
            // DdsSrV. If nothing qualifies, a fixed divider is chosen from the padded LO range
            // instead of throwing.
            int ndiv = 0;
            double spurC = 0.0;
            double minSpurC = double.MaxValue;
            double lowTh, highTh;
            double xWideFactor;     // LO Dithering for complementary
            double r = 0.0;
            DDSStandardSpurDataCalRow spurData;
            DDSStandardSpurDataCalRow minSpurData = null;

            // WCB PLL and V PLL both have wider effective bandwidth
            if (LOMode.DdsSrV == LOMode)                                
                xWideFactor = DDSSynthesizer.WBPLLN_EffectiveBW;
            else
                xWideFactor = DDSSynthesizer.WBPLLW_EffectiveBW;

            for (int rVal = DDSSynthesizer.MinRValue; rVal <= DDSSynthesizer.MaxRValue; rVal++)
            {
                // R value is always odd when staring frquency is high.
                // Divider setting should be even when odd dividers are rejected by Divider limit above.
                // Fixed from 3 to 31
                if (rVal > 31 && rVal % 2 > 0)
                {
                    continue;                             //  limit reduce
                }

                for (int count = -1; count <= 1; count += 2)
                {
                    // Example: R = 8, sign -1 gives 4 * 0.875 = 3.5, so a 7 GHz LO divides to 2
                    // GHz.
                    r = 4.0 * (1.0 + count / (double)rVal);

                    double divider_startLOfreq = m_Start.LOFreq / r;
                    double divider_stopLOfreq = m_Stop.LOFreq / r;

                    if (rVal % 2 > 0)
                        if (divider_startLOfreq >= 1.6e9 ||
                            divider_stopLOfreq >= 1.6e9) break;   // RValue is odd, then check with DDS to breaks/illegality...

                    if ((divider_stopLOfreq / rVal) > DDSSynthesizer.MaxRefFreq ||
                        (divider_startLOfreq / rVal) > DDSSynthesizer.MaxRefFreq ||
                        (divider_stopLOfreq / rVal) < DDSSynthesizer.MinRefFreq ||
                        (divider_startLOfreq / rVal) < DDSSynthesizer.MinRefFreq )
                        break;

                    lowTh = rVal * DDSSynthesizer.MinRefFreq;
                    highTh = rVal * DDSSynthesizer.MaxRefFreq;

                    if (InBand(divider_startLOfreq, divider_stopLOfreq, lowTh, highTh) || BandLock)
                    {
                        //Calculate Spur Data
                        DDSSynthLOFreqInfo dataAcqStart = (DDSSynthLOFreqInfo)m_DataAcqStart.Clone();       
                        DDSSynthLOFreqInfo dataAcqStop = (DDSSynthLOFreqInfo)m_DataAcqStop.Clone();

                        if (divider_startLOfreq == divider_stopLOfreq)
                        {
                            double effSpurSpan = DDSSynthesizer.ZeroSpanEffectiveSpurSpan() / 2.0;
                            dataAcqStart.Freq -= effSpurSpan;
                            dataAcqStop.Freq += effSpurSpan;
                        }
                        spurData = this.GetSpurHarmonic(dataAcqStart.LOFreq / r,            // Hz/Hz
                                                        dataAcqStop.LOFreq / r,
                                                        xWideFactor,
                                                        ref spurC);

                        // Computed for every in-band candidate; a residual hit disqualifies it in
                        // the test below.
                        bool residue = WBPLLResidual(dataAcqStart.LOFreq, dataAcqStop.LOFreq, xWideFactor, count * rVal);

                        //Check for lowest spur values
                        if ( (null == minSpurData || (minSpurData.SpurDdsHarm <= spurData.SpurDdsHarm))
                                && !DDSSynthesizer.PLLSpurToAvoid(xWideFactor, spurData) && !residue)
                        {
                            spurData.SpurLoLimitDdsFreq = m_DataAcqStart.LOFreq / r;
                            spurData.SpurHiLimitDdsFreq = m_DataAcqStop.LOFreq / r;
                            minSpurData = spurData;
                            minSpurC = spurC;
                            ndiv = count * rVal;
                        }
                    }//in band
                }
            }
            if (null != minSpurData)
            {
                minSpurData.AvoidXOnly = 0;
                DDSSynthesizer.SaveSegmentSpurData(minSpurData, xWideFactor, minSpurC);
            }
            else
            {
                // Fallback clears spur data and picks R by range from XBandLOStartFreq(0): up to
                // 4.2 GHz gives -8, up to 6.6 GHz gives -12, otherwise -16. Apply then turns -8
                // into Divider 8, ESOT 28.
                DDSSynthesizer.ClearSpurData();

                // Use Active Band (CW) to determine divider setting
                // Spur data will be set to no avoid, default
                if (InBand(m_Start.LOFreq, m_Stop.LOFreq, DDSSynthesizer.XBandLOStartFreq(0), 4.2e9))
                {
                    ndiv = -8;
                }
                else if (InBand(m_Start.LOFreq, m_Stop.LOFreq, DDSSynthesizer.XBandLOStartFreq(0), 6.6e9))
                {
                    ndiv = -12;
                }
                else
                {
                    ndiv = -16;
                }
            }
            return (ndiv);
        }

        /// <summary>
        /// Inclusive at both edges and independent of start/stop order.
        /// </summary>
        private bool InBand(double start, double stop, double bandLimLow, double bandLimHigh)
        {
            double minVal = Math.Min(start, stop);
            double maxVal = Math.Max(start, stop);

            if ((minVal >= bandLimLow) && (maxVal <= bandLimHigh))  // Changed for edge frequencies inclusion
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Widens the LO range by effectiveBW each side and divides by 4 * (1 + 1/r) with signed r.
        /// First it tests IFFreq / (3 + (4 + j) / r) for j = -5..5 strictly inside the band.
        /// Failing that, it flags a residue when the band edges scaled by |j / r| for j = 5..1 come
        /// within HalfUserIFSpan of IFFreq.
        /// </summary>
        private bool WBPLLResidual(double loStart, double loStop, double effectiveBW, int r)
        {
            bool listedResidue = false;
            double minBand;
            double maxBand;
            double divider = 4.0 * (1.0 + 1.0 / r);
            if (loStart < loStop)
            {
                minBand = (loStart - effectiveBW) / divider;
                maxBand = (loStop + effectiveBW) / divider;
            }
            else
            {
                minBand = (loStop - effectiveBW) / divider;
                maxBand = (loStart + effectiveBW) / divider;
            }

            for (int j = -5; j <= 5; j++)      // LODitherSet
            {
                // Getting real sweep rates for each test case 
                double testSweepRate = IFFreq / (3.0 + (4.0 + j) / r);
                if (testSweepRate  > minBand && testSweepRate < maxBand)
                {
                    listedResidue = true;
                    break;
                }
            }

            if (!listedResidue)
            {
                for (int j = 5; j >=1; j--)
                {
                    double baseDiv = Math.Abs(j / (double)r); // divider multiple

                    // testSweepRate
                    double tsrMin = minBand * baseDiv;
                    double tsrMax = maxBand * baseDiv;

                    double tempTsrMin = Math.Abs(tsrMin - IFFreq);
                    double tempTsrMax = Math.Abs(tsrMax - IFFreq);
                    double tempResidue = Math.Min (tempTsrMin, tempTsrMax);


                    if (tempResidue < DDSSynthesizer.HalfUserIFSpan)
                    {
                        listedResidue = true;
                        break;
                    }
                }
            }
            return listedResidue;
        }

        /// <summary>
        /// The divisor |multiplier * r + 1| equals the ESOT Apply would derive for this r. IFFreq /
        /// 2, / 3 and / 4 are tested strictly inside the widened, divided band.
        /// </summary>
        private bool LNPLLResidual(double loStart, double loStop, double effectiveBW, int r)
        {
            bool listedResidue = false;
            double minBand, maxBand;
            double multiplier = (0 == LOBand) ? 2 : 4;       //LODither
            double denominator = Math.Abs(multiplier * r + 1);

            if (loStart < loStop)
            {
                minBand = (loStart - effectiveBW) / denominator;
                maxBand = (loStop + effectiveBW) / denominator;
            }
            else
            {
                minBand = (loStop - effectiveBW) / denominator;
                maxBand = (loStart + effectiveBW) / denominator;
            }

            for (int j = 2; j <= 4; j++)
            {
                // Getting real sweep rates for each test case 
                double testSweepRate = IFFreq / j;
                if (testSweepRate > minBand && testSweepRate < maxBand)
                {
                    listedResidue = true;
                    break;
                }
            }

            return listedResidue;
        }

        // Finds spur harmonic with offset less than the user specified maximum offsetLimit (i.e. effectiveBW)
        private PelraRel.SAPhysics.AlignData.CalFiles.DDSStandardSpurDataCalRow GetSpurHarmonic(double ddsStart, double ddsStop, double offsetLimit, ref double spurOffset)
        {
            double offset, offset2;
            double stepSpurSpacing;
            double residue;
            int    maxClkHarmonics = 1 + DDSSynthesizer.MaxClkHarmonic();
            DDSStandardSpurDataCalRow spurData = new DDSStandardSpurDataCalRow();

            spurData.SpurClkHarm = 1;
            while (true)
            {
                stepSpurSpacing = spurData.SpurClkHarm * m_DDSUpdateClkFreq;

                offset = stepSpurSpacing / ddsStart;   // Start Frequency
                offset2 = stepSpurSpacing / ddsStop;   // Stop Frequency
                spurData.SpurDdsHarm = (int)((offset + offset2) / 2.0 + 0.5);
                residue = spurData.SpurDdsHarm * ddsStart - stepSpurSpacing;
                double residue2 = spurData.SpurDdsHarm * ddsStop - stepSpurSpacing;

                // Residues of opposite sign, or exactly one of them zero, mean the spur lies
                // within the range, so the offset is zero.
                if ((((residue > 0.0) != (residue2 > 0.0)))
                    || ((0.0 == residue) != (0.0 == residue2))
                    )
                {
                    spurOffset = 0.0;
                }
                else
                {
                    double outBound_residue = double.MaxValue;
                    double outBound_residue2 = double.MaxValue;

                    // In X/B modes each residue is replaced by its distance from IFFreq when that
                    // is smaller. In other modes the outBound values stay at MaxValue and cannot
                    // trigger the zero-offset test below.
                    if (LOMode.DdsSrX == this.m_LOMode || LOMode.DdsSrB == this.m_LOMode)
                    {
                        outBound_residue = Math.Abs(residue) - IFFreq;
                        outBound_residue2 = Math.Abs(residue2) - IFFreq;

                        // Pick something close to IF
                        residue = (Math.Abs(residue) > Math.Abs(outBound_residue)) ? outBound_residue : residue;
                        residue2 = (Math.Abs(residue2) > Math.Abs(outBound_residue2)) ? outBound_residue2 : residue2;
                    }

                    if ((((outBound_residue > 0.0) != (outBound_residue2 > 0.0)))
                        || ((0.0 == outBound_residue) != (0.0 == outBound_residue2))
                        )
                    {
                        spurOffset = 0.0;
                    }
                    else if (Math.Abs(residue) < Math.Abs(residue2))
                        spurOffset = residue;
                    else
                        spurOffset = residue2;
                }

                //Break at fastest sample rates and where no harmonic at max bandwidth
                if ((Math.Abs(spurOffset) > offsetLimit) && (spurData.SpurClkHarm < maxClkHarmonics))
                {
                    // Try again
                    spurData.SpurClkHarm++;
                }
                else
                {
                    // Set offset to indicate that no valid spurOffset was found
                    if (Math.Abs(spurOffset) > offsetLimit)
                        spurOffset = double.MaxValue; 

                    break;
                }
            }

            return spurData;
        }

        /// <summary>
        /// The YTO crossing checks in Apply apply to every mode except DdsSrB and DdsSrX.
        /// </summary>
        private bool UseYTOLoop()
        {
            if ((this.m_LOMode == LOMode.DdsSrB) || (this.m_LOMode == LOMode.DdsSrX))
                return false;

            return true;
        }

        #endregion Link Methods
    }
}
