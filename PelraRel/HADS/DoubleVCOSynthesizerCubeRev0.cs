/*
 * Drives a double-VCO LO synthesizer by writing its settings into hardware latches and loading a
 * segmented sweep table into its LO controller. InitializeFullSweep gathers the LO segments from
 * every sweep segment and calls ProgramLOController, which writes each segment's loop, timing and
 * control latches, triggers the sweep and waits for lock; an unlock raises an exception that the
 * caller retries. LoopGain and CalculateIFFreq work out per-segment values from frequencies. The
 * rest extends the base class's LO spur and residual-response tables to bands 22 and 23, held in
 * static lists shared by all instances. Instances whose name contains "PredictSettings" skip every
 * hardware binding and initial latch write.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;


namespace HADS
{
    /// <summary>
    /// Cube revision of the double-VCO synthesizer: it overrides sweep programming, loop gain, IF
    /// calculation and the spur and residual tables, and adds its own latches.
    /// </summary>
    public class DoubleVCOSynthesizerCubeRev0 : DoubleVCOSynthesizer
    {
        /// <summary>
        /// Strobe values of the LO controller strobe latch, in the Synergy controller's bit layout
        /// (segment control 1, sweep trigger 2, counters 4, whole sweep table 8); values chosen.
        /// </summary>
        protected enum LatchValue : byte
        {
            LoadSegCtrlOnly = 0x01,
            SoftSweepTrigger = 0x02,
            LoadCountersOnly = 0x04,
            LoadSweepTable = 0x08,
        }



        /// <summary>
        /// Initial fracN reference frequency of 50MHz.
        /// </summary>
        protected const double InitialRefFreq = 50e6;

        /// <summary>
        /// Written per segment with the result of LoopControlBandWidth, and set to 0x006 by
        /// InitializeLoopLatches.
        /// </summary>
        public LatchIncreaseSpeed WideOptimalNarrowBandwidthLatch;
        public Latch PfdPolaritySwitchLatch;
        public Latch SegmentControlSHLatch;
        public Latch ControlSampleAndHoldLoop;
        public Latch PrescalerControlLatch;
        public Latch DividerSelectLatch;
        public Latch LockAngleDacLatch;
        public Latch Latch100MHZ_RF_STAT;
        public Latch Latch2nd_LO_PLL_UNLOCKED_INT;    
        /// <summary>
        /// Looked up by name in Bind. The "as" cast leaves it null when the hardware found is not a
        /// Multiplier.
        /// </summary>
        protected Multiplier m_Multiplier;


        /// <summary>
        /// Static lists for LO bands 22 and 23 only, shared by every instance; bands 0 to 21 live
        /// in the base class. The spur lists are filled by reference in
        /// InitializeFreqInLOSpurAndRFResidualResponse, and the residual lists are created on
        /// demand by InstantiateResidualsLists.
        /// </summary>
        protected static ArrayList m_LOSpurFreqPointInBand22;
        protected static ArrayList m_LOSpurFreqPointInBand23;
        protected static ArrayList m_SweptRFResiRespFreqInBand22;
        protected static ArrayList m_SweptRFResiRespFreqInBand23;
        protected static ArrayList m_FftRFResiRespFreqInBand22;
        protected static ArrayList m_FftRFResiRespFreqInBand23;

        /// <summary>
        /// Reads the synthesizer FPGA code revision register. It gives 0 when that register is
        /// absent or not bound, so 0 also means "unknown".
        /// </summary>
        public override ushort ControlCodeVersion
        {
            get
            {
                ushort ret = 0;
                if (SynthesizerFpgaCodeRev != null && SynthesizerFpgaCodeRev.Bound)
                {
                    SynthesizerFpgaCodeRev.Get(ref ret);
                }
                return ret;
            }
        }

        /// <summary>
        /// This class reports 0 for the LO power, and also for FirstLOTuneVoltage below.
        /// </summary>
        public override double LOPower
        {
            get { return 0; }
        }

        public override double FirstLOTuneVoltage
        {
            get { return 0; }
        }

        public DoubleVCOSynthesizerCubeRev0()
        {
            // Only the capability label is set here; every latch stays unbound until Bind runs.
            m_Capabilities[CapabilityVal.LabelIndex] = "DoubleVCO_CPA";
        }

        public override void Bind(HardwareManager hwMgr)
        {
            // The base binding runs first, even in predict mode, so the base-class latches exist
            // either way.
            base.Bind(hwMgr);
            //No Io for predict mode.
            if (Name.IndexOf("PredictSettings") >= 0)
            {
                // In predict mode the latches below stay unbound, and Init likewise returns before
                // writing to them.
                return;
            }
            // Init writes to these latches, so they need binding before Init runs.
            WideOptimalNarrowBandwidthLatch.Bind(hwMgr);
            PfdPolaritySwitchLatch.Bind(hwMgr);
            PrescalerControlLatch.Bind(hwMgr);
            DividerSelectLatch.Bind(hwMgr);
            LockAngleDacLatch.Bind(hwMgr);
            ControlSampleAndHoldLoop.Bind(hwMgr);
            m_Multiplier = hwMgr.GetHardware("Multiplier") as Multiplier;
            // Also resolved by an "as" cast, so it is null when the named hardware is not an
            // SAAifSignalRoute.
            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;
        }

        public override void Init()
        {
            // As in Bind, the base runs first and the predict-mode check only skips this class's
            // own latch writes.
            base.Init();
            //No InitIO for predict setting mode.
            if (Name.IndexOf("PredictSettings") >= 0)
            {
                return;
            }
            //init the hardware power-up in default mode
            PrescalerControlLatch.Set(0x000);
            // Power-up defaults: prescaler and divider select are zeroed before the lock-angle DAC
            // and PFD polarity writes.
            DividerSelectLatch.Set(0x000);
            // Two different words go to the lock-angle DAC latch one after the other. Both writes
            // happen, in this order, on every Init.
            LockAngleDacLatch.Set(0x408000);
            LockAngleDacLatch.Set(0x321000);
            PfdPolaritySwitchLatch.Set(0x000);
            ControlSampleAndHoldLoop.Set((byte)0x00);
            // Writes a word with all sixteen bits set to the interrupt clear latch, as the last
            // step of Init.
            InterruptsClearLatch.Set(0xFFFF);
        }

        /// <summary>
        /// Initializes a sweep with the specified segments.
        /// </summary>
        /// <param name="segments">The segments.</param>
        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            var attemptToInitSweepSucceed = false;
            var countOfFailsToInitSweep = 0;
            // Keeps the most recent exception. Its message is used only when unlock reporting is
            // suppressed and the single attempt fails.
            Exception lastError = null;
            var numOfAttemptsToInitASweep = SuppressUnlockReporting ? 1 : 3;

            // Stored before any attempt, so the field holds the new segments even when every
            // attempt fails.
            m_SegmentsInfo = segments;
            PhysicsTrace.Trace(TraceEventType.Resume, "VCOLiteBaseSynthesizer::InitializeFullSweep");

            // Make a few attempts to initialize a sweep (3 attempts, or 1 when unlock reporting is suppressed)
            // in case the synthesizer unlocks during the initializtion procedure.
            // This happens occasionally but is not that critical for the overall measurement 
            // since it (the unlock) is only a transient effect at the beginning of a sweep.
            while ((attemptToInitSweepSucceed == false) && (countOfFailsToInitSweep < numOfAttemptsToInitASweep))
            {
                try
                {
                    // Each attempt starts by clearing the unlock report and zeroing the LO
                    // interrupt enable mask and clear registers, so nothing left from a failed
                    // attempt carries over.
                    ReportClearUnlock();

                    LOInterruptEnableMask = 0;    
                    LOInterruptClear = 0;

                    // Flattens the LO segments of all sweep segments into one list, in sweep order
                    // and then LO-segment order. Every attempt rebuilds the list and calls Apply
                    // on each segment again.
                    var loSegList = new ArrayList();

                    for (var i = 0; i < segments.Count; i++)
                    {
                        var segment = segments[i];
                        for (var j = 0; j < segment.LOSegments.Count; j++)
                        {
                            // A LOSegments entry that is not a LODataAcqSegment throws
                            // InvalidCastException here. The catch below counts that as a failed
                            // attempt.
                            var loSegment = (LODataAcqSegment)segment.LOSegments[j];
                            loSegment.Apply();
                            loSegList.Add(loSegment);
                        }
                    }
                    // Turns the list into a typed array, the form ProgramLOController and
                    // LOSegmentTable take.
                    var loSegs = (LODataAcqSegment[])loSegList.ToArray(typeof(LODataAcqSegment));

                    //Load up sweeptable
                    DisableSSM();
                    // Writes every segment and waits for lock. An unlock throws "LO Unlock" from
                    // inside, unless reporting is suppressed, and that ends this attempt.
                    ProgramLOController(loSegs);

                    // The segment table is built only after programming returned, with the page
                    // size from PageSize(). Its page is marked loaded after the loop.
                    m_LOSegments = new LOSegmentTable(loSegs, segments, PageSize());
                    // The fracN component, when present, is pointed at segment 1 before the table
                    // is reloaded.
                    if (m_FracN != null)
                        m_FracN.SetSegment(1); 

                    // Reloads the sweep table from a zero start count once more, after programming
                    // and after the segment table exists.
                    StartCountLatch.Set(0);
                    StrobeLatch.Set((byte)LatchValue.LoadSweepTable);
                    // With a bus controller the settling delay goes through the bus, followed by
                    // SyncIo. Without one, SystemTimer.Tarry waits the same InitFullSweepDelay.
                    if (m_BusCtrl != null)
                    {
                        m_BusCtrl.IoWait(InitFullSweepDelay); 
                        m_BusCtrl.SyncIo();
                    }
                    else
                    {
                        SystemTimer.Tarry(InitFullSweepDelay);
                    }
                    // Set only when every step above finished without an exception, which also
                    // ends the while loop.
                    attemptToInitSweepSucceed = true;

                }
                catch (Exception ex)
                {
                    // Any exception counts as a failed attempt, not only an unlock. Only the last
                    // one is kept.
                    countOfFailsToInitSweep++;
                    lastError = ex;
                    // Debug.Write output appears only in builds with DEBUG defined, so release
                    // builds retry silently.
                    Debug.Write("Retry acquiring Lock");
                    Debug.WriteLine(ex.Message);
                }

            }

            // Runs after the retry loop only when an attempt succeeded, so the table marked
            // loaded is the one built for this sweep.
            if (attemptToInitSweepSucceed)
                m_LOSegments.SetLoadedPage();

            // With unlock reporting suppressed only one attempt is made, and as no unlock is thrown
            // then, its failure is another error and is passed on.
            if (attemptToInitSweepSucceed == false)
            {
                if (SuppressUnlockReporting == false)
                {
                    // Without suppression the caller always gets "LO Unlock", whatever the last
                    // exception was.
                    throw new Exception("LO Unlock");
                }
                // Only the message is carried over. The original exception type and stack trace
                // are not.
                throw new Exception(lastError.Message);
            }
        }

        /// <summary>
        /// Programs the LO Controller with segments.
        /// </summary>
        /// <param name="loSegments">The segments to program.</param>
        protected override void ProgramLOController(LODataAcqSegment[] loSegments)
        {
            // Holds each segment's LO mode, which picks its cycle slip time.
            LOMode loMode = default(LOMode);
            var segCtrl = new SegmentControl();
            // One sweep-info object per LO segment, at the same index. The array is typed as the
            // base FracNSweepInfo but holds DualLoopLOFracNSweepInfo objects.
            FracNSweepInfo[] dualLoopLOFracNSweepInfos = new DualLoopLOFracNSweepInfo[loSegments.Length];
            // Stays 0 unless at least one segment is a data-acquisition segment. It is applied to
            // the fracN component once, after the loop.
            var dither = 0;

            const uint fastPostSweepDelayForInstFftSweep = 1;

            // Before any segment is written, the sweep state machine is disabled and the table is
            // strobed from a zero start count.
            DisableSSM();

            StartCountLatch.Set(0);
            StrobeLatch.Set((byte)LatchValue.LoadSweepTable);

            // 1 with source gating and 0 otherwise. It becomes the LOGateEnable field of each
            // segment that is not a hardware-accelerated list sweep.
            var fastPostSweepDelay = ((GateMethod == GateMethod.Source) ? fastPostSweepDelayForInstFftSweep : 0);
    
            for (var i = 0; i < loSegments.Length; i++)
            {
                // A fresh control word for each segment, so flags set for one segment never leak
                // into the next.
                segCtrl = new SegmentControl();
                LODataAcqSegment loSegment = loSegments[i];
                loMode = loSegment.LOMode;

                // Every info object starts from the 50 MHz reference and is then filled from this
                // segment.
                dualLoopLOFracNSweepInfos[i] = new DualLoopLOFracNSweepInfo(InitialRefFreq);
                ProgramFracNSweepInfo(dualLoopLOFracNSweepInfos[i], loSegment);

                if (!loSegment.HwAccListSweep)
                {
                    segCtrl.LOGateEnable = (byte)fastPostSweepDelay;
                }

                var cycleSlipTime = GetCycleSlipFromLoMode(loMode);
                // Converts the cycle slip time in seconds to 100 ns counts, and the cast drops any
                // fraction: 12.34 µs gives 123.4, written as 123.
                CycleSlipTimerCountLatch.Set((int) (cycleSlipTime/1e-7));
                VcoBandCtrlLatch.Set(LoopControlVCOBand(loSegment));
                WideOptimalNarrowBandwidthLatch.Set(LoopControlBandWidth(loSegment));
                LoLoopGainControlLatch.Set(LoopGain(loSegment));

                // Every data-acquisition segment sets the same field value, so one such segment
                // anywhere in the list enables dither for the whole sweep.
                if (loSegment.SegmentType == SegmentType.DataAcq)
                    dither = m_SigmaDeltaOrder;

                if (loSegment.SkipIntSwpCount != 0)
                    segCtrl.IntSwpSkipEnable = 1;
                PostSweepDelayCounterLatch.Set(loSegment.PostSweepDelay);
                StepStrobeCountLatch.Set((byte)loSegment.StepStrobeCount);

                // Cleared for every segment. Only the source-gated, standard-gate, TG-state swept
                // case below turns it on.
                segCtrl.GateStepEnable = 0;
                // Tune is tested first, so a mode carrying both the Tune and ZeroSpan flags takes
                // this branch. The Swept branch needs an exact match, and any other mode throws.
                if ((loSegment.SweepMode & LOSweepMode.Tune) != 0)
                {
                    segCtrl.ZeroSpan = 1;
                    if (!loSegment.HwAccListSweep)
                        segCtrl.StopFreqHold = 1;
                }
                else if ((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0)
                {
                    segCtrl.ZeroSpan = 1;
                }
                else if (loSegment.SweepMode == LOSweepMode.Swept)
                {
                    // Applies only to swept segments with source gating and a standard gate that
                    // are not hardware list sweeps. TG state also turns on gate stepping, and a
                    // gate shorter than ShortGateLengthSwitchPoint turns on zero span with
                    // stop-frequency hold.
                    if (GateMethod == GateMethod.Source && loSegment.GateType == GateType.Standard && !loSegment.HwAccListSweep)
                    {
                        if (loSegment.TGState)
                        {
                            segCtrl.ZeroSpan = 1;
                            segCtrl.StopFreqHold = 1;
                            segCtrl.GateStepEnable = 1;
                        }
                        if (loSegment.GateLengthUISecs < loSegment.ShortGateLengthSwitchPoint)
                        {
                            segCtrl.ZeroSpan = 1;
                            segCtrl.StopFreqHold = 1;
                        }
                    }
                }
                else
                {
                    // The throw leaves ProgramLOController partway through the table.
                    // InitializeFullSweep catches it and retries, so this failure is reported only
                    // through the retry path.
                    throw new Exception("DoubleVCOLiteSynthesizer::ProgramLOController: Invalid sweep mode");
                }
                
                // True only on the final iteration (i == Length - 1). Only the last segment
                // carries LastSegment.
                if (i>=loSegments.Length-1)
                    segCtrl.LastSegment = 1;


                // Auto sync writes mode 0. Every other Sync value writes 3.
                if (loSegment.Sync == HADS.Sync.Auto)
                {
                    segCtrl.SyncMode = 0;
                }
                else
                {
                    segCtrl.SyncMode = 3;
                }
                // Applies whatever the sweep mode, so source gating adds stop-frequency hold to
                // every segment that is not a hardware list sweep.
                if (GateMethod == GateMethod.Source && !loSegment.HwAccListSweep)
                    segCtrl.StopFreqHold = 1;

                if (loSegment.LOReadyEnable)
                    segCtrl.LOReadyEnable = 1;
                // Tests the Warn bit of the error-mode flags, so a mode that combines Warn with
                // other bits still sets ErrorMode.
                if ((LOSegmentErrorMode.Warn & loSegment.LOSegmentErrorMode) != 0)
                    segCtrl.ErrorMode = 1;
                if (loSegment.DitherResetEnable)
                    segCtrl.DitherResetEnable = 1;
                if (loSegment.ExtendLOReady)
                    segCtrl.ExtendLOReady = 1;
                if (loSegment.FastLockEnable)
                    segCtrl.FastLockEnable = 1;
                // The control word is written only after every flag has been decided for this
                // segment.
                SegmentControlLatch.Set(segCtrl.LatchValue);
                // Rounds the load time times the clock rate up to whole counts and narrows the
                // result to ushort: 10.2 counts becomes 11.
                LoadTimerCountLatch.Set((ushort)Math.Ceiling(loSegment.LoadTimer * LoadTimerClockRate));

                // In sweep-accuracy mode, zero-span and tune segments get a sweep delay of at
                // least the cycle slip time in 100 ns counts. The larger value is written back
                // into the segment object, so it stays for any later reprogramming.
                if (SweepAccuracyMode &&
                    !loSegment.HwAccListSweep &&
                    ((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0 || (loSegment.SweepMode & LOSweepMode.Tune) != 0))
                {
                    // need longer loop settling during and immediately after zero span. (for example: inst fft seg)
                    var dataAcqSweepDelay = (uint)(cycleSlipTime / 1e-7);
                    // Only raises the delay, never lowers it. A delay of 500 with a computed 300
                    // stays 500.
                    if (dataAcqSweepDelay > loSegment.SweepDelay)
                    {
                        loSegment.SweepDelay = dataAcqSweepDelay;
                    }
                }
                SweepDelayCounterLatch.Set(loSegment.SweepDelay);
                // After all of this segment's latch writes, two strobes latch first the segment
                // control and then the counters.
                StrobeLatch.Set((byte)LatchValue.LoadSegCtrlOnly);
                StrobeLatch.Set((byte)LatchValue.LoadCountersOnly);
            }//for (var i = 0; i < loSegments.Length; i++)

            // Applied once for the whole table, after every segment has been seen.
            if (m_FracN != null)
                m_FracN.DitherRun = dither;

            StartCountLatch.Set(0);
            StrobeLatch.Set((byte)LatchValue.LoadSweepTable);
            // Reloads the full table and then issues a software sweep trigger before the fracN
            // set-up and the lock wait.
            StrobeLatch.Set((byte)LatchValue.SoftSweepTrigger);

            if (m_FracN != null)
            {
                // Only the first segment's info goes to the fracN before the lock wait. The full
                // array follows once lock is confirmed.
                m_FracN.SetupSweep(dualLoopLOFracNSweepInfos[0]);
            }

            // A failed wait throws "LO Unlock" only when reporting is not suppressed. When
            // suppressed, programming goes on as if locked.
            if (!WaitForLock(2))
            {
                if (SuppressUnlockReporting == false)
                {
                    throw new Exception("LO Unlock");
                }
            }

            if (m_FracN != null)
            {
                // Reached only when the lock wait passed or unlocks are suppressed.
                m_FracN.InitializeFullSweep(dualLoopLOFracNSweepInfos);
            }
        }

        /// <summary>
        /// Writes default loop settings: both crusher mode latches zero, bandwidth 0x006, loop gain
        /// 0x00D.
        /// </summary>
        protected override void InitializeLoopLatches()
        {
            LoCrusherWorkModeCtrlLatch.Set(0x000);
            LoCrusherModeCtrlLatch.Set(0x000);
            WideOptimalNarrowBandwidthLatch.Set(0x006);
            LoLoopGainControlLatch.Set(0x00D);
        }

        /// <summary>
        /// Works out the VCO frequency at the data-acquisition start and stop, takes their midpoint
        /// and looks the gain up in a table chosen by the segment's VCO band.
        /// </summary>
        protected override int LoopGain(LODataAcqSegment loSegment)
        {
            ushort gain = 0;
            var loFreqInfoForStart = new DoubleVCOLiteSynthLOFreqInfo(loSegment) { Freq = loSegment.DataAcqStart.Freq };
            var vcoFreqStart = loFreqInfoForStart.VCOFreq;

            var loFreqInfoForStop = new DoubleVCOLiteSynthLOFreqInfo(loSegment) { Freq = loSegment.DataAcqStop.Freq };
            var vcoFreqStop = loFreqInfoForStop.VCOFreq;

            // The midpoint of the two VCO frequencies: 2.1 GHz and 2.5 GHz give 2.3 GHz, which
            // band 0 maps to 0x004.
            var vcoFreq = vcoFreqStart + (vcoFreqStop - vcoFreqStart)/2.0;

            if (loSegment.VCOBand == 0)
            {
                // Ranges are tested in order and share their edges, so an edge value goes to the
                // lower range: exactly 2.2 GHz gives 0x007. A midpoint above 3.2 GHz matches no
                // branch and keeps gain 0.
                if (vcoFreq <= 2.000e9)
                {
                    gain = 0x006;
                }
                else if (vcoFreq <= 2.200e9 && vcoFreq >= 2.000e9)
                {
                    gain = 0x007;
                }
                else if (vcoFreq <= 2.400e9 && vcoFreq >= 2.200e9)
                {
                    gain = 0x004;
                }
                else if (vcoFreq <= 2.600e9 && vcoFreq >= 2.400e9)
                {
                    gain = 0x004;
                }
                else if (vcoFreq <= 2.800e9 && vcoFreq >= 2.600e9)
                {
                    gain = 0x004;
                }
                else if (vcoFreq <= 3.000e9 && vcoFreq >= 2.800e9)
                {
                    gain = 0x004;
                }
                else if (vcoFreq <= 3.200e9 && vcoFreq >= 3.000e9)
                {
                    gain = 0x000;
                }
            }
            else if (loSegment.VCOBand == 1)
            {
                // The upper ranges depend on the inherited HighEndVCOBreakF, InitialStartFreq and
                // HighEndVCOFreqH. A midpoint that falls in none of the ranges keeps gain 0.
                if (vcoFreq <= 3.000e9)
                {
                    gain = 0x00B;
                }
                else if (vcoFreq <= 3.200e9 && vcoFreq >= 3.000e9)
                {
                    gain = 0x00F;
                }
                else if (vcoFreq <= 3.400e9 && vcoFreq >= 3.200e9)
                {
                    gain = 0x000;
                }
                else if (vcoFreq <= 3.600e9 && vcoFreq >= 3.400e9)
                {
                    gain = 0x001;
                }
                else if (vcoFreq <= HighEndVCOBreakF && vcoFreq >= 3.600e9)
                {
                    gain = 0x001;
                }
                else if (vcoFreq <= InitialStartFreq && vcoFreq >= HighEndVCOBreakF)
                {
                    gain = 0x00F;
                }
                else if (vcoFreq <= HighEndVCOFreqH && vcoFreq >= InitialStartFreq)
                {
                    gain = 0x00D;
                }
            }
            else
            {
                // Any VCO band other than 0 or 1 throws. The message shows the midpoint frequency,
                // not the band number.
                throw new Exception(String.Format("LoopGain(): Invalid VCOFreq = {0}", vcoFreq));
            }

            return gain;
        }

        /// <summary>
        /// RF band 1 adds twice the second LO frequency to the current IF, and every other band
        /// adds it once. With 300 MHz and 4 GHz, band 1 gives 8.3 GHz and the others give 4.3 GHz.
        /// </summary>
        protected override double CalculateIFFreq(Int32 rfBand, double SecondLOFreq)
        {
            double IF1;
            if (rfBand == 1)
            {
                IF1 = m_CurrentIFreq + (2 * SecondLOFreq);
            }
            else
            {
                IF1 = m_CurrentIFreq + SecondLOFreq;
            }
            return IF1;
        }

        /// <summary>
        /// This synthesizer always reports itself as programmable.
        /// </summary>
        public override bool IsProgramable()
        {
            return true;
        }

        /// <summary>
        /// Fills the LO spur point lists for bands 0 to 23, each from a start frequency, a stop
        /// frequency and a third value of 100, 200 or 400 MHz. It then fills the swept and FFT
        /// residual-response lists for the same 24 bands from the two shared frequency tables.
        /// </summary>
        protected override void InitializeFreqInLOSpurAndRFResidualResponse()
        {
            SetupLoSpurPoints(-35e6, 470e6, 100e6, ref m_LOSpurFreqPointInBand0);
            SetupLoSpurPoints(565e6, 1.350e9, 100e6, ref m_LOSpurFreqPointInBand1);
            SetupLoSpurPoints(1.365e9, 1.870e9, 100e6, ref m_LOSpurFreqPointInBand2);
            SetupLoSpurPoints(1.965e9, 3.050e9, 100e6, ref m_LOSpurFreqPointInBand3);
            SetupLoSpurPoints(3.065e9, 4.270e9, 200e6, ref m_LOSpurFreqPointInBand4);
            SetupLoSpurPoints(4.465e9, 4.470e9, 200e6, ref m_LOSpurFreqPointInBand5);
            SetupLoSpurPoints(4.665e9, 7.550e9, 200e6, ref m_LOSpurFreqPointInBand6);
            SetupLoSpurPoints(7.665e9, 8.270e9, 200e6, ref m_LOSpurFreqPointInBand7);
            SetupLoSpurPoints(8.465e9, 8.470e9, 200e6, ref m_LOSpurFreqPointInBand8);
            SetupLoSpurPoints(8.665e9, 9.050e9, 200e6, ref m_LOSpurFreqPointInBand9);
            SetupLoSpurPoints(9.065e9, 10.850e9, 200e6, ref m_LOSpurFreqPointInBand10);
            SetupLoSpurPoints(10.865e9, 11.365e9, 200e6, ref m_LOSpurFreqPointInBand11);
            SetupLoSpurPoints(11.665e9, 12.750e9, 400e6, ref m_LOSpurFreqPointInBand12);
            SetupLoSpurPoints(12.865e9, 14.550e9, 400e6, ref m_LOSpurFreqPointInBand13);
            SetupLoSpurPoints(14.865e9, 16.070e9, 400e6, ref m_LOSpurFreqPointInBand14);
            SetupLoSpurPoints(16.465e9, 16.300e9, 400e6, ref m_LOSpurFreqPointInBand15);
            SetupLoSpurPoints(16.465e9, 18.550e9, 400e6, ref m_LOSpurFreqPointInBand16);
            SetupLoSpurPoints(18.865e9, 20.550e9, 400e6, ref m_LOSpurFreqPointInBand17);
            SetupLoSpurPoints(20.735e9, 20.835e9, 200e6, ref m_LOSpurFreqPointInBand18);
            SetupLoSpurPoints(21.135e9, 22.550e9, 400e6, ref m_LOSpurFreqPointInBand19);
            SetupLoSpurPoints(22.735e9, 24.550e9, 400e6, ref m_LOSpurFreqPointInBand20);
            SetupLoSpurPoints(24.735e9, 25.485e9, 400e6, ref m_LOSpurFreqPointInBand21);
            SetupLoSpurPoints(25.535e9, 25.540e9, 400e6, ref m_LOSpurFreqPointInBand22);
            SetupLoSpurPoints(25.935e9, 26.550e9, 400e6, ref m_LOSpurFreqPointInBand23);

            // Has to run before the tuples are built, because each tuple captures the list
            // reference as it is now. A list still null at this point would be captured as null.
            InstantiateResidualsLists();

            // Pairs each swept residual list with a low and high frequency, in band order.
            // Neighbouring bands share their edge frequency.
            var resiResFreqInBand = new List<Tuple<ArrayList, Tuple<double, double>>>
                                        {
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand0, new Tuple<double, double>(-80e6, 465e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand1, new Tuple<double, double>(465e6, 1350e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand2, new Tuple<double, double>(1350e6, 1865e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand3,
                                                new Tuple<double, double>(1865e6, 3050e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand4,
                                                new Tuple<double, double>(3050e6, 4265e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand5,
                                                new Tuple<double, double>(4265e6, 4465e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand6,
                                                new Tuple<double, double>(4465e6, 7550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand7,
                                                new Tuple<double, double>(7550e6, 8265e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand8,
                                                new Tuple<double, double>(8265e6, 8465e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand9, 
                                                new Tuple<double, double>(8465e6, 9050e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand10, 
                                                new Tuple<double, double>(9050e6, 10850e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand11, 
                                                new Tuple<double, double>(10850e6, 11365e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand12, 
                                                new Tuple<double, double>(11365e6, 12750e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand13, 
                                                new Tuple<double, double>(12750e6, 14550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand14,
                                                new Tuple<double, double>(14550e6, 16065e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand15, 
                                                new Tuple<double, double>(16065e6, 16300e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand16, 
                                                new Tuple<double, double>(16300e6, 18550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand17, 
                                                new Tuple<double, double>(18550e6, 20550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand18, 
                                                new Tuple<double, double>(20550e6, 20835e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand19,
                                                new Tuple<double, double>(20835e6, 22550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand20, 
                                                new Tuple<double, double>(22550e6, 24550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand21,
                                                new Tuple<double, double>(24550e6, 25485e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand22, 
                                                new Tuple<double, double>(25485e6, 25535e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_SweptRFResiRespFreqInBand23,
                                                new Tuple<double, double>(25535e6, 26550e6))
                                        };
            // Hands the 24 pairs and the swept residual frequency table to AddFrequenciesAndSort,
            // which fills the lists in place.
            AddFrequenciesAndSort(
                resiResFreqInBand,
                sm_EconUWSweptResidualsFreqHt);

            // The FFT lists use exactly the same band edges as the swept lists, with the FFT
            // residual frequency table.
            resiResFreqInBand = new List<Tuple<ArrayList, Tuple<double, double>>>
                                        {
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand0, new Tuple<double, double>(-80e6, 465e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand1, new Tuple<double, double>(465e6, 1350e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand2, new Tuple<double, double>(1350e6, 1865e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand3,
                                                new Tuple<double, double>(1865e6, 3050e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand4,
                                                new Tuple<double, double>(3050e6, 4265e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand5,
                                                new Tuple<double, double>(4265e6, 4465e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand6,
                                                new Tuple<double, double>(4465e6, 7550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand7,
                                                new Tuple<double, double>(7550e6, 8265e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand8,
                                                new Tuple<double, double>(8265e6, 8465e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand9, 
                                                new Tuple<double, double>(8465e6, 9050e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand10, 
                                                new Tuple<double, double>(9050e6, 10850e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand11, 
                                                new Tuple<double, double>(10850e6, 11365e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand12, 
                                                new Tuple<double, double>(11365e6, 12750e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand13, 
                                                new Tuple<double, double>(12750e6, 14550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand14,
                                                new Tuple<double, double>(14550e6, 16065e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand15, 
                                                new Tuple<double, double>(16065e6, 16300e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand16, 
                                                new Tuple<double, double>(16300e6, 18550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand17, 
                                                new Tuple<double, double>(18550e6, 20550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand18, 
                                                new Tuple<double, double>(20550e6, 20835e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand19,
                                                new Tuple<double, double>(20835e6, 22550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand20, 
                                                new Tuple<double, double>(22550e6, 24550e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand21,
                                                new Tuple<double, double>(24550e6, 25485e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand22, 
                                                new Tuple<double, double>(25485e6, 25535e6)),
                                            new
                                                Tuple<ArrayList, Tuple<double, double>>(
                                                m_FftRFResiRespFreqInBand23,
                                                new Tuple<double, double>(25535e6, 26550e6))
                                        };
            AddFrequenciesAndSort(
                resiResFreqInBand,
                sm_EconUWFftResidualsFreqHt);
        }

        protected override void InstantiateResidualsLists()
        {
            // The base creates the lists it owns first. Below, only the band 22 and 23 lists are
            // created, and only when null, so repeat calls keep the existing static lists and
            // their contents.
            base.InstantiateResidualsLists();

            if (m_SweptRFResiRespFreqInBand22 == null)
            {
                m_SweptRFResiRespFreqInBand22 = new ArrayList();
            }
            if (m_SweptRFResiRespFreqInBand23 == null)
            {
                m_SweptRFResiRespFreqInBand23 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand22 == null)
            {
                m_FftRFResiRespFreqInBand22 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand23 == null)
            {
                m_FftRFResiRespFreqInBand23 = new ArrayList();
            }
        }

        protected override ArrayList GetLOSpurFreqList(int segIndex)
        {
            // Accepts band indices 0 to 23 and throws for anything else.
            if (segIndex < 0 || segIndex > 23)
            {
                throw new Exception(String.Format("DoubleVCOSynthesizer::GetLOSpurFreqList(): Invalid segIndex = {0}",
                                                  segIndex));
            }
            if (segIndex <= 21)
            {
                // Bands 0 to 21 come from the base class. Only 22 and 23 use this class's static
                // lists.
                return base.GetLOSpurFreqList(segIndex);
            }
            // Returns a new list holding the static list's elements, so callers can change the
            // result without touching the shared table.
            var ret = new ArrayList();
            switch (segIndex)
            {
                case 22:
                    ret.AddRange(m_LOSpurFreqPointInBand22);
                    break;

                case 23:
                    ret.AddRange(m_LOSpurFreqPointInBand23);
                    break;
            }
            return ret;
        }

        protected override ArrayList GetRFResidualResponseFreqList(int segIndex)
        {
            if (segIndex < 0 || segIndex > 23)
            {
                throw new Exception(String.Format("DoubleVCOSynthesizer::GetRFResidualResponseFreqList(): Invalid segIndex = {0}",
                                                  segIndex));
            }
            if (segIndex <= 21)
            {
                return base.GetRFResidualResponseFreqList(segIndex);
            }
            var ret = new ArrayList();
            // Equal start and stop centre frequencies (within 1e-6 Hz) mean zero span and pick the
            // FFT list. Otherwise the swept list is used: 1 GHz to 1 GHz gives FFT, 1 to 2 GHz
            // gives swept.
            if (Math.Abs(UserStopCenterFreq - UserStartCenterFreq) < 1e-6)
            {
                //Fft
                switch (segIndex)
                {
                    case 22:
                        ret.AddRange(m_FftRFResiRespFreqInBand22);
                        break;

                    case 23:
                        ret.AddRange(m_FftRFResiRespFreqInBand23);
                        break;
                }
            }
            else
            {
                //Swept
                switch (segIndex)
                {
                    case 22:
                        ret.AddRange(m_SweptRFResiRespFreqInBand22);
                        break;

                    case 23:
                        ret.AddRange(m_SweptRFResiRespFreqInBand23);
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Maps harmonic bands 0 to 11 to consecutive groups of LO bands that together cover 0 to
        /// 23, each exactly once. Any other value gives an empty list.
        /// </summary>
        public virtual List<int> MapHarmonicBandToLOBand(int rfBand)
        {
            var ret = new List<int>();

            if (rfBand == 0)
            {
                ret.Add(0);
                ret.Add(1);
                ret.Add(2);
                ret.Add(3);
            }
            else if (rfBand == 1)
            {
                ret.Add(4);
                ret.Add(5);
                ret.Add(6);
            }
            else if (rfBand == 2)
            {
                ret.Add(7);
                ret.Add(8);
                ret.Add(9);
            }
            else if (rfBand == 3)
            {
                ret.Add(10);
            }
            else if (rfBand == 4)
            {
                ret.Add(11);
                ret.Add(12);
            }
            else if (rfBand == 5)
            {
                ret.Add(13);
            }
            else if (rfBand == 6)
            {
                ret.Add(14);
                ret.Add(15);
            }
            else if (rfBand == 7)
            {
                ret.Add(16);
            }
            else if (rfBand == 8)
            {
                ret.Add(17);
            }
            else if (rfBand == 9)
            {
                ret.Add(18);
                ret.Add(19);
            }
            else if (rfBand == 10)
            {
                ret.Add(20);
            }
            else if (rfBand == 11)
            {
                // The highest harmonic band maps to LO band 21 and to bands 22 and 23, which this
                // class adds.
                ret.Add(21);
                ret.Add(22);
                ret.Add(23);
            }
            return ret; 
        }

        /// <summary>
        /// Linear search for the first table entry whose RF and LO bands equal the locked bands. If
        /// none matches, the index keeps its incoming value but currentBand is left as the last
        /// entry checked, and an empty list leaves both unchanged.
        /// </summary>
        protected override void FindBandInfoWhenBandLocked(ref InternalTable currentBand, ref int realBandBreakIndex)
        {
            for (var i = 0; i < m_InternalFactorList.Count; i++)
            {
                currentBand = m_InternalFactorList[i];
                if (currentBand.RFBand == BandLock && currentBand.LOBand == LOBandLock)
                {
                    realBandBreakIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Ignores both lock arguments and always sets the start and stop segment indices to 0.
        /// </summary>
        protected override void GetStartStopIndicesWhenBandLocked(int LOBandLock, int BandLock, ref int startSegIndex, ref int stopSegIndex)
        {
            {
                startSegIndex = 0;
                stopSegIndex = 0;
            }
        }

        /// <summary>
        /// Returns the frequency of the band break at the given index. No range check is done here.
        /// </summary>
        public override double GetFrequencyByBreakIndex(int breakIndex)
        {
            return m_BandBreakArr[breakIndex].Frequency;
        }
    }
}
