/*
 * Programs a swept local-oscillator synthesizer one segment at a time. Sweep segments first get
 * extra transition segments for retraces, band changes and lock settling, plus final PLL-mode,
 * fast-lock and reference-dither settings. Each segment is then written into the controller
 * latches: loop control, a cubic pretune DAC polynomial, delays, gating and a segment control
 * word, followed by a strobe. The fractional-N sweep is started afterwards and the PLL is polled
 * for lock. State shared across calls includes m_FirstSegmentIndex, the m_Steps/m_StartCounter
 * tables that InitNewSweep reads, m_tune and the pretune coefficients filled from a cal file. Bind
 * must run before Init, because Init writes latches that Bind attaches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;
using PelraRel.Physics;


namespace HADS
{
    /// <summary>
    /// Extends the Rev4 VCO synthesizer with its own pretune polynomial, loop-bandwidth choice,
    /// band-change transition paths and a gated (backup) stepping scheme driven from InitNewSweep.
    /// </summary>
    public class CrusherVCOSynthesizer : VCOSynthesizerRev4
    {
		/// <summary>
		/// Init writes 0 and then 1 to this latch, in that order, before zeroing the step counters.
		/// </summary>
		public Latch ControlDCMEnable;
		public Latch ControlPrestoReset;
        /// <summary>
        /// InitNewSweep writes 1 here once to advance the controller's state machine, then polls
        /// LO_SCNTR_VALUE until it reaches the wanted segment.
        /// </summary>
        public Latch LO_GATE_NUDGE_SSM;
		/// <summary>
		/// Read back in InitNewSweep; its value minus one is compared with entries of
		/// m_StartCounter, which hold controller segment indices.
		/// </summary>
		public Latch LO_SCNTR_VALUE;
        /// <summary>
        /// Set to m_StepStrobeDwell when the gate method is Backup, and to 0 otherwise, at the
        /// start of every ProgramLOController call.
        /// </summary>
        public Latch LO_STEP_STROBE_DWELL;

        /// <summary>
        /// Written per segment by SetPrescaler with the segment's ModulusSelect; band-change
        /// transitions can set ModulusSelect manually.
        /// </summary>
        public SclLatch LO_MODULUS_SELECT;
        public SclLatch LO_LOOP_CTRL_PFD_XOR;
        public SclLatch LO_LOOP_CTRL_NARROW_BW;
        public SclLatch LO_LOOP_CTRL_MID_BW;
        /// <summary>
        /// Receives the per-segment PDAC offset (bandoff) that ProgramLOController computes at the
        /// segment's stop frequency.
        /// </summary>
        public SclLatch PostSwpPDACComp;
		/// <summary>
		/// Written per segment with RefFreqDither; CalcFirstTransitionSegments reads it back to
		/// rebuild the current reference frequency.
		/// </summary>
		public SclLatch LO_REFERENCE_DITHER;

		/// <summary>
		/// Starts false, so the first CalcFirstTransitionSegments call tunes to a fixed 7.2e9 and
		/// sets it true; later calls read the live LO frequency instead.
		/// </summary>
		public bool m_tune;
		/// <summary>
		/// When true, every segment's PFD_XOR bit is written as 0, and m_FracN.SetupSweep runs even
		/// when m_SkipTune is set.
		/// </summary>
		public bool ForcePFDMode;
		/// <summary>
		/// When true, the PretuneLPF field of the loop control word is written as 8 whatever
		/// bandwidth code the segment carries.
		/// </summary>
		public bool ForceWidePLPF;
		/// <summary>
		/// Set in ProgramLOController to m_tune &amp;&amp; !ForcePFDMode after SetupSweep runs, so
		/// later programming passes skip SetupSweep unless ForcePFDMode is on.
		/// </summary>
		public bool m_SkipTune;

        /// <summary>
        /// Bandwidth code that LoopControlBandWidth returns for RF-preselector-stepped data
        /// segments; the constructor sets it to 2.
        /// </summary>
        protected int m_PLPFRFPreselStepMode;
		/// <summary>
		/// When true, ProgramLOController flattens the pretune polynomial to a constant for short,
		/// slow sweeps outside gated data segments.
		/// </summary>
		protected bool m_AvoidSteppingPretune;
		protected SignalConnection m_Ref4800MHzClock;
        /// <summary>
        /// Set only when CalcFirstTransitionSegments turned SuppressUnlockReporting on by itself;
        /// InitializeFullSweep then turns reporting back on once its attempts end.
        /// </summary>
        protected bool m_AbortedDuringBand1n2Switching;
		protected bool m_DebugOutputFile;
        protected int m_StepStrobeDwell;
        /// <summary>
        /// Prefix of every coefficient range error from ScalePretuneCoeffs; InitializeFullSweep
        /// rethrows any exception whose message contains it, so it skips the retry loop.
        /// </summary>
        protected string m_PretuneDacErrorString;
        /// <summary>
        /// Per-coefficient multipliers 2^0, 2^4, 2^9 and 2^16 used to turn pretune coefficients
        /// c0..c3 into integer latch words. For example, c1 has a resolution of 1/16.
        /// </summary>
        protected static int[] m_TuningCoeffsScalingFactor = new int[] { 1, 16, 512, 65536 };
		/// <summary>
		/// Number of loop time constants a non-transition segment waits for its pretune period;
		/// transition segments use 1.
		/// </summary>
		protected int m_nTimeConstants;
		/// <summary>
		/// Index, in the first page's segment order, of the last XOR slow-lock transition before
		/// the first data segment. The sweep is started from this index and the final retrace
		/// targets it.
		/// </summary>
		protected int m_FirstSegmentIndex;
		/// <summary>
		/// Same-frequency hop targets for switching between LO bands 1 and 2;
		/// CalcFirstTransitionSegments also uses them to recognise a sweep stopped in the middle of
		/// such a switch, within 0.05e9.
		/// </summary>
		protected static double sm_BandChangeFreq2to1 = 12000000000;
		protected static double sm_BandChangeFreq1to2 = 12200000000;

		/// <summary>
		/// Twelve coefficients, four per LO band 1..3, at index (band - 1) * 4; band 0 reuses band
		/// 3's set. They start at zero and are filled only by cal-file change events.
		/// </summary>
		protected double[] m_PretuneCoefficients;
		/// <summary>
		/// Parallel to m_StartCounter: for each gated-backup or zero-span-step data segment on the
		/// loaded page, the fractional-N step bits that InitNewSweep loads into StepFreqLatch.
		/// </summary>
		protected ulong[] m_Steps;
		/// <summary>
		/// Controller segment index of each entry in m_Steps, compared with the LO_SCNTR_VALUE
		/// readback minus one.
		/// </summary>
		protected ulong[] m_StartCounter;

        /// <summary>
        /// Scale for bandwidth code 8, whose time constant is m_R0 * 3.0e-7; Init sets 12, giving
        /// 3.6e-6.
        /// </summary>
        protected double m_R0;
        /// <summary>
        /// Reference frequency rebuilt from SecondLOFreq and the dither readback; it is used to
        /// turn the diagnostic frequency words into Hz.
        /// </summary>
        protected double m_refFreq;
        /// <summary>
        /// Dither value read back during the live-frequency tune; FinalLOsettings gives it to the
        /// first segment when reference dithering is in use.
        /// </summary>
        protected ulong m_RefDitherValue;
        /// <summary>
        /// SweepRate given to every retrace or transition segment built by
        /// CalcCrusherTransitionSegment; Init sets 5e12.
        /// </summary>
        protected double m_RetraceSpeed;
        protected int m_NumberOfAttempts;
        protected bool m_SimulateUnlock;
        protected int m_TotalNumberOfSegments;

		/// <summary>
		/// Mirror of the loop control register: LatchValue packs the fields at fixed bit positions
		/// for LoopControlLatch.
		/// </summary>
		protected struct LoopControl
		{
			public UInt16 LOBand; // 0 - LO band
			public UInt16 PretuneLPF; // 4 - External Pretune LPF
			public UInt16 WBW; // 8 - Wide BW
			public UInt16 PLLShortN; // 9 - PLL short N mode
			public UInt16 SkipIntSwp; // 10 - SkipInternalSweepCount
			public UInt16 GateEnable; // 11 - Gate Enable
			public UInt16 PFD_XOR; // 12 - PFD Mode during retrace = 0 - XOR ; 1 - PFD
			public UInt16 MBW; // 13 - Medium BW
			public UInt16 NBW; // 14 - Narrow BW
			public UInt16 IgnoreCycleSlip; // 15 - Ignore Cycle Slip - Used during band changes
			public UInt16 UpdatePretuneDACAtEndOfGates; // 16 - Gated Recalibration of Pretune DAC

			/// <summary>
			/// Fields are ORed in without masking, so LOBand must fit bits 0-3 and PretuneLPF bits
			/// 4-7, and the rest must be 0 or 1. Example: LOBand 2, PretuneLPF 8, GateEnable 1
			/// gives 0x2 | 0x80 | 0x800 = 0x882.
			/// </summary>
			public uint LatchValue
			{
				get
				{
					return LOBand
						| (UInt32)PretuneLPF << 4
						| (UInt32)WBW << 8
						| (UInt32)PLLShortN << 9
						| (UInt32)SkipIntSwp << 10
						| (UInt32)GateEnable << 11
						| (UInt32)PFD_XOR << 12
						| (UInt32)MBW << 13
						| (UInt32)NBW << 14
						| (UInt32)IgnoreCycleSlip << 15
						| (UInt32)UpdatePretuneDACAtEndOfGates << 16;
				}
			}
		}

		public override int VCOPretuneCalFileOffset
		{
			get
			{
				return 12;
			}
		}

		/// <summary>
		/// Stores a signed offset as an 18-bit word and drives the pretune DAC to it straight away,
		/// so every assignment touches the hardware.
		/// </summary>
		public override int PretuneOffset
		{
			set
			{
				int value2 = value;
				if (value < 0)
				{
					// A negative offset is stored as its 18-bit two's complement; for example -1
					// becomes 262143.
					value2 = 262144 + value;
				}
				m_iPretuneOffset = value2;
				// Allows up to 100 rewrite-and-check rounds; DirectSetPretuneDAC throws if the
				// tune voltage is still more than 2.5 from its target after them.
				DirectSetPretuneDAC(100);
			}
		}

        /// <summary>
        /// Any assigned value is ignored: the fast-lock latch is always written with 0.
        /// </summary>
        protected override int ControlFastLock
        {
            set { ControlFastLockLatch.Set(0, false); }
        }

        protected int TotalNumberOfSegments
        {
            get { return m_TotalNumberOfSegments; }
        }

        /// <summary>
        /// Bit 0 is always dropped from the requested clear mask; if nothing is left, all eight
        /// bits (0xFF) are cleared instead. Example: 1 becomes 0 and writes 0xFF, while 3 writes 2.
        /// </summary>
        protected override ushort InterruptClear
        {
            set 
            {
                value = (ushort)(value & ~(1));
                if (value == 0)
                {
                    InterruptsClearLatch.Set(0xFF, false);
                }
                else
                {
                    InterruptsClearLatch.Set(value, false);
                }
            }
        }

        /// <summary>
        /// Only sets software defaults; hardware is not touched until Bind and Init.
        /// </summary>
        public CrusherVCOSynthesizer()
        {
            m_SimulateUnlock = false;
            // Room for four cubic coefficients for each of the three coefficient sets (bands 1..3,
            // with band 0 mapped to 3).
            m_PretuneCoefficients = new double[4 * 3];
			// Makes PostPreviewFullSweep append a retrace from the last data segment back to the
			// first-segment index, when the other conditions there hold.
			AddFinalRetrace = true;
			m_tune = false;

			m_FirstSegmentIndex = 0;
			m_nTimeConstants = 10;

			m_PretuneDacErrorString = "Error in the LO Pretune DAC coefficients:";
			m_StepStrobeDwell = 250;
			m_DebugOutputFile = false;
			m_AbortedDuringBand1n2Switching = false;
			m_AvoidSteppingPretune = true;
            m_PLPFRFPreselStepMode = 2;
        }

		/// <summary>
		/// Resets band locks and mode overrides and sets capability strings; for objects whose Name
		/// lacks "PredictSettings" it also brings up the hardware before calling base.Init.
		/// </summary>
		public override void Init()
		{
			BandLock = -1;
			LOBandLock = -1;

			ForcePFDMode = false;
			ForceWidePLPF = false;
            m_R0 = 12;
			m_SkipTune = false;
            m_RetraceSpeed = 5e12;

            PathModelOptions pathModelOptions = PathModelOptions.Instance;
            // The SLW capability is left out only for the one product family that lacks option
            // EP2; every other case lists SLW, SLN and SLM.
            bool SLWOption = ((pathModelOptions.ProductFamily.Equals("EXA")) && (!pathModelOptions.IsOption("EP2")));
            m_Capabilities[2] = SLWOption ? "SLN,SLM" : "SLW,SLN,SLM";
            m_Capabilities[0] = "VCO_EP2";

			// Objects whose Name contains "PredictSettings" take only the software defaults above
			// and never write hardware or call base.Init.
			if (Name.IndexOf("PredictSettings") < 0)
			{
				if (m_Ref4800MHzClock != null)
				{
					m_Ref4800MHzClock.SignalOn = true;
				}

				// Start counter default 0; InitializeFullSweep and ProgramSegmentPage load this
				// value before taking the sweep out of hold.
				m_DefaultStartCounterValue = 0;

				ControlDCMEnable.Set(0);
				ControlDCMEnable.Set(1);

				// zero status components in LO driver
				StepRateCountLatch.Set(0);
				StepCountLatch.Set(0);
				StepCountMSBLatch.Set(0);

				// Runs after the step counters are zeroed, so the base initialisation starts from
				// cleared counters.
				base.Init();

				Debug.Set(7);
			}
		}

		/// <summary>
		/// Looks up the 4.8 GHz reference connection before base.Bind. For non-PredictSettings
		/// objects it binds this class's own latches and subscribes to pretune cal file changes.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			m_Ref4800MHzClock = hwMgr.GetHardware("Ref4800MHzToLO") as SignalConnection;

			base.Bind(hwMgr);

			if (Name.IndexOf("PredictSettings") < 0)
			{
				// Couple of extra latches
				ControlDCMEnable.Bind(hwMgr);
				ControlPrestoReset.Bind(hwMgr);

				LO_MODULUS_SELECT.Bind(hwMgr);
				LO_LOOP_CTRL_PFD_XOR.Bind(hwMgr);
				LO_LOOP_CTRL_NARROW_BW.Bind(hwMgr);
				LO_LOOP_CTRL_MID_BW.Bind(hwMgr);
				// The D2 and D3 pretune latches carry the square and cube coefficients that
				// ProgramLOController writes next to the offset and slope latches.
				LO_PRETUNE_D2.Bind(hwMgr);
				LO_PRETUNE_D3.Bind(hwMgr);
				LO_STEP_STROBE_DWELL.Bind(hwMgr);
				LO_GATE_NUDGE_SSM.Bind(hwMgr);
				LO_SCNTR_VALUE.Bind(hwMgr);
				PostSwpPDACComp.Bind(hwMgr);
				LO_REFERENCE_DITHER.Bind(hwMgr);

				// If the cal file is not found, no handler is attached and m_PretuneCoefficients
				// stays all zero, so every pretune polynomial evaluates to zero.
				BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("VCOPretuneCalCrusher3Point") as BasicCalFile;
				if (calFile != null)
				{
					calFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(VCOPretuneCalCrusher3PointRowChanged);
				}
			}
		}

        /// <summary>
        /// Page size is twice the default minus 20. For example, a default of 100 gives 180
        /// segments per page.
        /// </summary>
        public override int PageSize()
        {
            int nSegments = 0;

            nSegments = m_defaultPageSize * 2;
       
            nSegments -= 20;

            return nSegments;
        }

		public override void CalculateFNPhaseShift()
		{
		}
        
        // normalized loop integrator voltage
        public override double LoopIntegratorVoltage
        {
            get
            {
                int iValue = 0;

                AdcLoopIntegratorVoltage.Get(ref iValue);

                double LV = iValue;

                LV = LV * 2.5 / 4096;

                LV = ADCConvert(LV);

                return LV;
            }
        }
        
        /// <summary>
        /// InitializeFullSweep()
        /// This is the second valid overload of this method.
        /// </summary>
        /// <param name="segments">
        /// We can assume that each segment contains only one entry in the 
        /// LOSegments property now, instead of multiple segments as in Rev 3, 
        /// when the Band switch test segments needed to be placed in the 
        /// LOSegment property.
        /// </param>
        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            bool foundError = false;
            Exception lastError = null;
            m_NumberOfAttempts = 0;
			int totalAttempts;

            // Retries are only made when unlock reporting is not suppressed.
            if (SuppressUnlockReporting)
            {
				totalAttempts = 1;
            }
            else
            {
				totalAttempts = 3;
            }

			PhysicsTrace.Trace(TraceEventType.Resume, "CrusherVCOSynthesizer::InitializeFullSweep");
            while (!foundError && m_NumberOfAttempts < totalAttempts)
            {
                LODataAcqSegment[] loSegs = null;
                try
                {
                    // The bus buffer queue is enabled for the pass; the finally block disables it
                    // and syncs I/O whether the pass succeeds or throws.
                    m_BusCtrl.EnableBufferQueue();

                    // clear the unlock bit in the ADACTunerLOCntlJPLL latch
                    ReportClearUnlock();

					ControlPretuneMltReset.Set(0);

                    // disable all interrupts
                    InterruptEnableMask = 0;

                    ArrayList flatSegments = new ArrayList();
                    IList<LODataAcqSegment> realSegments = new List<LODataAcqSegment>();

                    // go through each segment and copy all of the LODataAquisitionSegments
                    // from all segments into a new IList object
                    for (int i = 0; i < segments.Count; i++)
                    {
                        SweepSegmentInfo seg = segments[i];
                        bool lastSeg = (i == (segments.Count - 1));
                        bool first = false;

                        for (int ii = 0; ii < seg.LOSegments.Count; ii++)
                        {
                            LODataAcqSegment segii = (LODataAcqSegment)seg.LOSegments[ii];

                            // Don't want to try to concatonate external mixer presels in entirety -- only want the "data segment"
                            if ((m_NumberOfAttempts == 0 || (i > 0) || (segii.SegmentType == SegmentType.DataAcq) || first))
                            {
                                segii.Apply();

                                // add the new LODataAcqSegment to the collection
                                realSegments.Add(segii);
                                first = true;
                            }
                        }
                        // On a retry, segment 0's old lead-in is removed from segments[0] and
                        // fresh transitions are inserted back to front. Both segments[0] and
                        // realSegments then begin with the same ordered lead-in.
                        if ((i == 0) && (m_NumberOfAttempts > 0))
                        {
                            // Add the first transition segments
                            LODataAcqSegment seg0 = realSegments[0];
                            // Passing true sends CalcFirstTransitionSegments to its recovery
                            // branch (a 9 GHz tune in the third well) whenever it reads the live
                            // frequency.
                            LODataAcqSegment[] rv = CalcFirstTransitionSegments(seg0, true);
                            while (segments[0].LOSegments.Count > 0 && ((LODataAcqSegment)segments[0].LOSegments[0]).SegmentType != SegmentType.DataAcq)
                            {
                                segments[0].LOSegments.RemoveAt(0);
                            }
                            for (int ii = (rv.Length - 1); ii >= 0; ii--)
                            {
                                LODataAcqSegment TransSegii = rv[ii];
                                segments[0].LOSegments.Insert(0, TransSegii);
                                realSegments.Insert(0, TransSegii);
                            }

                            // Keeps the last XOR slow-lock transition before the first DataAcq. If
                            // none matches, m_FirstSegmentIndex keeps its earlier value.
                            for (int ii = 0; ii < realSegments.Count; ii++)
                            {
                                LODataAcqSegment TransSegii = realSegments[ii];
                                if (TransSegii.PLLMode == PLLMode.XOR &&
                                    TransSegii.LOMode == LOMode.SlowLock &&
                                    TransSegii.SegmentType == SegmentType.Transition)
                                {
                                    m_FirstSegmentIndex = ii;
                                }
                                else if (TransSegii.SegmentType == SegmentType.DataAcq)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    foreach (LODataAcqSegment realSeg in realSegments) flatSegments.Add(realSeg);
                    // On retries the flattened list is re-run through FinalLOsettings, so PLL
                    // mode, fast-lock and dither follow the new lead-in.
                    if (m_NumberOfAttempts > 0)
                    {
                        FinalLOsettings(flatSegments);
                    }

                    loSegs = (LODataAcqSegment[])flatSegments.ToArray(typeof(LODataAcqSegment));   // Concatenate all of the segments

                    DisableSSM();

                    // The page table is built from segments, which on a retry already holds the
                    // new transitions. Only the current page is programmed here; later pages go
                    // through ProgramSegmentPage.
                    m_LOSegments = new LOSegmentTable(segments, PageSize());

                    m_LOSegments.SetLoadedPage();
                    // Counts zero-span-step data segments across all pages, not just the loaded
                    // one.
                    m_TotalNumberOfSegments = CalculateTotalNumberOfSegments();
                    loSegs = m_LOSegments.CurrentPage.ToArray();

                    ProgramLOController(loSegs);

                    // Set up SCNTR
                    m_FracN.SetSegment(m_DefaultStartCounterValue + 1);

					if (m_FirstSegmentIndex > 0)
					{
						((Presto)m_FracN).HopStartLatch.Set(m_FirstSegmentIndex * 5);
					}
                    // Order matters: the start counter is loaded with the default and bit 3
                    // releases the hold, and only then is the counter moved to
                    // m_FirstSegmentIndex, so the sweep begins at the settled XOR slow-lock
                    // transition.
                    StartCountLatch.Set(m_DefaultStartCounterValue);

                    // Take sweep out of Hold State
                    StrobeLatch.Set((byte)(0x1 << 3));

					if (m_FirstSegmentIndex > 0)
					{
						StartCountLatch.Set(m_FirstSegmentIndex);
					}

                    m_BusCtrl.SyncIo();

                    foundError = true;
                }
                catch (Exception e)
                {
                    // DAC errors must not trigger an LO Unlock retry.
					if (e.Message.IndexOf(m_PretuneDacErrorString) >= 0)
					{
                        throw new Exception(e.Message);
                    }

					// Only a failed pass reaches here. It increments the attempt count, keeps the
					// exception for the final rethrow, and appends a timestamped line and a
					// segment dump to the debug log.
					m_NumberOfAttempts++;
                    lastError = e;

                    System.DateTime dt = System.DateTime.Now;
                    StringBuilder message10 = new StringBuilder();
                    message10.Append(dt.ToString());
                    message10.AppendFormat(": Exception throw in " +
                        "InitializeFullSweep() during try #{0}", m_NumberOfAttempts);
                    message10.AppendFormat(": Exception message = {0}",
                        e.Message);
                    message10.Append(Environment.NewLine);
                    File.AppendAllText(m_DebugLogFileName, message10.ToString());
                   
                    WriteSegmentsToFile(m_LOSegments); // log to file
                }
                finally
                {
                    m_BusCtrl.DisableBufferQueue();
					m_BusCtrl.SyncIo();
                }
            }


			// After every attempt fails with reporting enabled, the generic "LO Unlock" error is
			// thrown and the last exception message is discarded.
			if (!foundError && !SuppressUnlockReporting)
			{
				throw new Exception("LO Unlock");
			}

            // Reporting is restored here whether the attempts succeeded or not, because
            // CalcFirstTransitionSegments may have suppressed it during a band 1/2 recovery.
            if (m_AbortedDuringBand1n2Switching == true)
            {
                SuppressUnlockReporting = false;
            }

            // With reporting suppressed no unlock is thrown while programming, so a failed try is
            // another error: it is passed on rather than leaving the controller unprogrammed.
            if (!foundError)
            {
                throw new Exception(lastError.Message);
            }
        }

        /// <summary>
        /// Programs the next page during a multi-page sweep. It follows InitializeFullSweep's
        /// sequence but has no retries, and builds the lead-in with
        /// CreateInitialTransitionSegments.
        /// </summary>
        protected override void ProgramSegmentPage()
        {
            // enable buffer queue
            m_BusCtrl.EnableBufferQueue();

            // clear unlock bit in the ADACTunerLOCntlJPLL latch
            ReportClearUnlock();

            // disable all interrupts
            InterruptEnableMask = 0;

            m_LOSegments.SetLoadedPage();

            LODataAcqSegment[] loSegs = CreateInitialTransitionSegments();

            ProgramLOController(loSegs);

            // Set up SCNTR
            m_FracN.SetSegment(m_DefaultStartCounterValue + 1);

            if (m_FirstSegmentIndex > 0)
            {
                ((Presto)m_FracN).HopStartLatch.Set(m_FirstSegmentIndex * 5);
            }
            StartCountLatch.Set(m_DefaultStartCounterValue);

            // Take sweep out of Hold State
            StrobeLatch.Set((byte)(0x1 << 3));

            if (m_FirstSegmentIndex > 0)
            {
                StartCountLatch.Set(m_FirstSegmentIndex);
            }

            m_BusCtrl.SyncIo();
        }

        /// <summary>
        /// Drops the leading non-DataAcq entries of the current page and prepends freshly computed
        /// first transitions. It also recomputes m_FirstSegmentIndex for the new order.
        /// </summary>
        private LODataAcqSegment[] CreateInitialTransitionSegments()
        {
            LODataAcqSegment[] retval = null;

            LODataAcqSegment[] loSegs = null;

            List<LODataAcqSegment> page = m_LOSegments.CurrentPage;
            int jj = 0;
            bool LoopTrue = true;
            // The scan stops at the first DataAcq entry. If the page holds none, jj runs past the
            // end and the list indexer throws.
            while (LoopTrue == true)
            {
                LODataAcqSegment loSegii2 = page[jj];
                if (loSegii2.SegmentType == SegmentType.DataAcq)
                {
                    LoopTrue = false;
                }
                else
                {
                    jj++;
                }
            }
            List<LODataAcqSegment> pageList = m_LOSegments.CurrentPage;

            pageList.RemoveRange(0, jj);

            loSegs = pageList.ToArray();

            if (loSegs[0].SegmentType != SegmentType.DataAcq)
            {
                insertError(ReportEnumType.CriticalAlert, "page[0].SegmentType != SegmentType.DataAcq!");
                loSegs = null;
            }
            else
            {
                // Passing false lets CalcFirstTransitionSegments pick the lead-in from the live LO
                // frequency once m_tune is set.
                LODataAcqSegment[] res = CalcFirstTransitionSegments(loSegs[0], false);
                retval = new LODataAcqSegment[res.Length + loSegs.Length];
                Array.Copy(res, retval, res.Length);
                Array.Copy(loSegs, 0, retval, res.Length, loSegs.Length);

                // Same search as in InitializeFullSweep: the last XOR slow-lock transition before
                // the first DataAcq becomes the sweep's starting index.
                for (int ii = 0; ii < retval.Length; ii++)
                {
                    LODataAcqSegment TransSegii = retval[ii];
                    if (TransSegii.PLLMode == PLLMode.XOR &&
                        TransSegii.LOMode == LOMode.SlowLock &&
                        TransSegii.SegmentType == SegmentType.Transition)
                    {
                        m_FirstSegmentIndex = ii;
                    }
                    else if (TransSegii.SegmentType == SegmentType.DataAcq)
                    {
                        break;
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Runs per sweep segment. It turns the segment index into an index into this page's
        /// m_Steps and loads that step. In gated-backup or zero-span stepping it also nudges the
        /// controller forward until it reaches this segment.
        /// </summary>
        public override void InitNewSweep(SweepSegmentInfo sweepSegment)
        {
            base.InitNewSweep(sweepSegment);

            if (sweepSegment.Index == 0)
            {
                // clear the unlock bit in the ADACTunerLOCntlJPLL latch
                ReportClearUnlock();
            }

			// Example: Index 25, offset 0, and previous page ending at index 19 give 25 - 0 - 19 -
			// 1 = 5 for the current page.
			int segmentNumber = sweepSegment.Index;

			// Offset the segment number before accessing m_Steps.
			segmentNumber = segmentNumber - sweepSegment.SegmentNumberOffset;

			// is it not the first page?
			if (m_LOSegments.CurrentPageIndex > 0)
			{
				segmentNumber = segmentNumber - m_LOSegments.GetLastIndexOfPage(m_LOSegments.CurrentPageIndex - 1) - 1;
			}

			if (m_Steps != null && m_Steps.Length != 0)
			{
				ulong step = m_Steps[segmentNumber];
				((Presto)m_FracN).StepFreqLatch.Set(step);
			}
			// Runs only if the controller sits on the previous segment (readback minus one equals
			// its start counter). It then nudges and polls every 10 microseconds, up to 100000
			// times, until the readback reaches this segment or this is the last entry. This
			// branch indexes with sweepSegment.Index, not segmentNumber.
			if (GateMethod == GateMethod.Backup)
			{
				ulong SCValue = LO_SCNTR_VALUE.Value;
				if ((sweepSegment.Index > 0) &&
					(m_StartCounter.Length > sweepSegment.Index) && 
					(SCValue - 1 == m_StartCounter[sweepSegment.Index - 1]))
				{
					LO_GATE_NUDGE_SSM.Set(1); 
					bool end = false;
					int nCounts = 0;
					do
					{
						SCValue = LO_SCNTR_VALUE.Value;    // Nudge ssm
						end = (SCValue - 1 == m_StartCounter[sweepSegment.Index]) || (m_StartCounter.Length - 1 == sweepSegment.Index);
						SystemTimer.Tarry(0.00001);
						nCounts++;
					} while ((end == false) &&
						(nCounts < 100000));
				}
			}
			// Because && binds tighter than ||, three cases trigger the nudge: a later segment
			// whose predecessor is current; segment 0 when the controller sits on the last entry,
			// the wrap-around; or segment 0 when it is the only entry.
			if(sweepSegment.ZeroSpanStepSegment)
			{
				ulong SCValue = LO_SCNTR_VALUE.Value;
				if ((segmentNumber > 0) &&
					(m_StartCounter.Length > segmentNumber) && 
					(SCValue - 1 == m_StartCounter[segmentNumber - 1]) ||
					(m_StartCounter.Length > 1) &&
					(SCValue - 1 == m_StartCounter[m_StartCounter.Length-1] && segmentNumber==0)||
					(segmentNumber == 0 && m_StartCounter.Length == 1))
				{
					LO_GATE_NUDGE_SSM.Set(1); 
					bool end = false;
					int nCounts = 0;
					do
					{
						SCValue = LO_SCNTR_VALUE.Value;    // Nudge ssm
						end = (SCValue - 1 == m_StartCounter[segmentNumber]) || (m_StartCounter.Length - 1 == segmentNumber);
						SystemTimer.Tarry(0.00001);
						nCounts++;
					} while ((end == false) &&
						(nCounts < 100000));
				}
			}

            PhysicsTrace.Trace(TraceEventType.Resume, "Synthesizer::SetupSweep");
        }

        /// <summary>
        /// Prepares the segment lists before programming; step sweeps return untouched. It inserts
        /// transitions between consecutive data segments, prepends the first-segment lead-in and
        /// may append a final retrace. It then runs FinalLOsettings over the flattened list and, at
        /// high trace levels, prints band-edge checks.
        /// </summary>
        public override void PostPreviewFullSweep(IList<SweepSegmentInfo> segments)
        {
            LODataAcqSegment lastLoSeg = null;

			if (segments[0].StepSweep)
			{
				return;
			}

            LODataAcqSegment loSeg = null;

            bool zeroSpanSeg = false;
            bool hwAccListSweep = false;
			SweepSegmentInfo seg;

			for (int i = 0; i < segments.Count; i++)
            {
                seg = segments[i];
                for (int ii = 0; ii < seg.LOSegments.Count; ii++)
                {
                    LODataAcqSegment loSegii = (LODataAcqSegment)seg.LOSegments[ii];

					// The very first LO entry, whatever its type, is the target of the
					// first-segment lead-in built after the loop.
					if (i == 0 && ii == 0)
					{
						loSeg = loSegii;
					}

					// Only DataAcq entries get transitions after them, and inserted transitions
					// are skipped because ii is advanced past each one.
					if (loSegii.SegmentType != SegmentType.DataAcq)
                    {
                        continue;
                    }

                    // Any non-gated, non-presel-stepped, non-TG swept data segment, or any
                    // zero-span-step segment, makes the sweep eligible for a final retrace.
                    zeroSpanSeg |= loSegii.SweepMode == LOSweepMode.Swept && GateMethod != GateMethod.Backup && !loSegii.RFPreselStepMode && !loSegii.TGState;
					if (loSegii.ZeroSpanStepSegment)
					{
						zeroSpanSeg = true;
						zeroSpanStepping |= loSegii.ZeroSpanStepSegment;
					}
					hwAccListSweep |= loSegii.HwAccListSweep;

                    LODataAcqSegment nextLoSeg;
                    // The next segment is the following entry in the same sweep segment, or the
                    // first entry of the next one; the very last data entry is remembered as the
                    // retrace source.
                    if (ii == (seg.LOSegments.Count - 1))
                    {
                        if (i == (segments.Count - 1))
                        {
							lastLoSeg = (LODataAcqSegment)seg.LOSegments[ii];
                            continue;
                        }
                        else
                        {
                            SweepSegmentInfo nextSeg = segments[i + 1];
                            nextLoSeg = (LODataAcqSegment)nextSeg.LOSegments[0];
                        }
                    }
                    else
                    {
                        nextLoSeg = (LODataAcqSegment)seg.LOSegments[ii + 1];
                    }

                    LODataAcqSegment[] transSegs = CalcTransitionSegments(loSegii, nextLoSeg);
                    for (int jj = 0; jj < transSegs.Length; jj++)
                    {
                        LODataAcqSegment TransSegjj = transSegs[jj];
                        seg.LOSegments.Insert(ii + 1, TransSegjj);
                        ii++;
                    }
                }
            }

            LODataAcqSegment[] initSegs = CalcFirstTransitionSegments(loSeg, false);

            // Inserted back to front at position 0, so the lead-in keeps its computed order ahead
            // of all existing entries.
            for (int ii = initSegs.Length - 1; ii >= 0; ii--)
            {
                LODataAcqSegment initSegii = initSegs[ii];
                segments[0].LOSegments.Insert(0, initSegii);
            }

            // Only add a Final Retrace when Add Final Retrace is true, a zero span or swept
			// data segment is present and we are not in Hardware Accelerated list mode.
			SweepSegmentInfo firstSegment = segments[0];
			SweepSegmentInfo lastSegment = segments[segments.Count - 1];

			if ( (!hwAccListSweep)
				  && zeroSpanSeg
				  && (AddFinalRetrace == true))
			{
				// m_FirstSegmentIndex was just set by CalcFirstTransitionSegments, so the retrace
				// ends on the XOR slow-lock transition rather than the first raw entry.
				LODataAcqSegment firstLoSeg = (LODataAcqSegment)firstSegment.LOSegments[m_FirstSegmentIndex];

				LODataAcqSegment[] finalSegs = CalcTransitionSegments(lastLoSeg, firstLoSeg);
				int count = lastSegment.LOSegments.Count;

				for (int ii = 0; ii < finalSegs.Length; ii++)
				{
					LODataAcqSegment finalSegii = finalSegs[ii];
					lastSegment.LOSegments.Insert(count, finalSegii);
					count++;
				}
			}

			// Flattens every sweep segment's entries, in order, into one list for FinalLOsettings.
			ArrayList tmpList = new ArrayList();
			double largestNFStep = 0.0;
			for (int ii = 0; ii < segments.Count; ii++)
			{
				SweepSegmentInfo fullSeg = segments[ii];
				bool last = (ii == (segments.Count - 1));

				for (int ij = 0; ij < fullSeg.LOSegments.Count; ij++)
				{
					LODataAcqSegment loSegij = (LODataAcqSegment)fullSeg.LOSegments[ij];

					tmpList.Add(loSegij);

					if (GateMethod.Backup == loSegij.GateMethod && GateType == GateType.Backup)
					{
						if (loSegij.SegmentType == SegmentType.DataAcq)
						{
							largestNFStep = loSegij.GateBackupNFStep;
						}
					}
				}
			}

			FinalLOsettings(tmpList);

			// Diagnostics only: logs RF and LO ranges of each data segment and checks them against
			// its band's BandBreaks limits. SpecifyLOFreqs is temporarily forced true and then
			// restored.
			if (PhysicsTrace.ConvertTraceLevelToInt(PhysicsTrace.TraceLevel) > 2)
			{
				StringBuilder stringerBell = new StringBuilder();
				System.Diagnostics.Debug.WriteLine("Start,Stop,SweepTime,LOBand");
				stringerBell = new StringBuilder();
				for (int ii = 0; ii < tmpList.Count; ii++)
				{
					LODataAcqSegment loSegii = (LODataAcqSegment)tmpList[ii];
					if (loSegii.SegmentType != SegmentType.DataAcq)
					{
						continue;
					}
					stringerBell.Append(String.Format("RF:{0:e}", loSegii.Start.Freq));
					stringerBell.Append(",");
					stringerBell.Append(String.Format("{0:e}", loSegii.Stop.Freq));
					stringerBell.Append(",");
					stringerBell.Append(" DataAcq");
					System.Diagnostics.Debug.WriteLine(stringerBell.ToString());

					stringerBell.Length = 0;
					stringerBell.Append("LO:" + String.Format("{0:e}", loSegii.Start.LOFreq));
					stringerBell.Append(",");
					stringerBell.Append(String.Format("{0:e}", loSegii.Stop.LOFreq));
					stringerBell.Append(",");
					stringerBell.Append(String.Format("{0:e}", loSegii.SweepTime));
					stringerBell.Append(",");
					stringerBell.Append(loSegii.LOBand);
					System.Diagnostics.Debug.WriteLine(stringerBell.ToString());
					stringerBell.Length = 0;
				}

                for (int ii = 0; ii < tmpList.Count; ii++)
                {
                    LODataAcqSegment loSegii = (LODataAcqSegment)tmpList[ii];
                    if (loSegii.SegmentType != SegmentType.DataAcq)
                    {
                        continue;
                    }

                    bool lSpecifyLOFreqs = SpecifyLOFreqs;
                    SpecifyLOFreqs = true;

                    stringerBell = new StringBuilder();
                    BandBreakInfo bband = BandBreaks[loSegii.LOBand];
                    
                    if (loSegii.Start.LOFreq < bband.Start)
                        stringerBell.Append(String.Format("Test Band Edges Start: {0}, {1}, {2:e}, \r\n", ii, loSegii.LOBand, bband.Start - loSegii.Start.LOFreq));
                    if(loSegii.DataAcqStart.LOFreq < bband.Start)
                        stringerBell.Append(String.Format("Test Band Edges DataAcq Start: {0}, {1}, {2:e}\r\n", ii, loSegii.LOBand, bband.Start - loSegii.DataAcqStart.LOFreq));
                    if (loSegii.Stop.LOFreq > bband.Stop)
                        stringerBell.Append(String.Format("Test Band Edges Stop: {0}, {1}, {2:e}\r\n", ii, loSegii.LOBand, loSegii.Stop.LOFreq - bband.Stop));
                    if (loSegii.DataAcqStop.LOFreq > bband.Stop)
                        stringerBell.Append(String.Format("Test Band Edges DataAcq Stop: {0}, {1}, {2:e}\r\n", ii, loSegii.LOBand, loSegii.DataAcqStop.LOFreq - bband.Stop));

                    System.Diagnostics.Debug.WriteLine(stringerBell.ToString());

                    // The 1.25e7 margin flags data acquisition starts or stops lying more than
                    // that beyond the band edges.
                    if (loSegii.DataAcqStart.LOFreq < (bband.Start - (1.25e7)))
                    {
                        stringerBell.Append(String.Format("Test Band Edges Data Acq Start > bucketWidth/2: {0}, {1}, {2:e}, \r\n", ii, loSegii.LOBand, bband.Start - loSegii.Start.LOFreq));
                    }
                    if (loSegii.DataAcqStop.LOFreq > (bband.Stop + (1.25e7)))
                    {
                        stringerBell.Append(String.Format("Test Band Edges DataAcq Stop > bucketWidth /2: {0}, {1}, {2:e}\r\n", ii, loSegii.LOBand, loSegii.DataAcqStop.LOFreq - bband.Stop));
                    }

                    SpecifyLOFreqs = lSpecifyLOFreqs;
                }
            }
        }

        public override bool ReCalcTransitionSegmentsAfterAifFlatnessAlignment()
        {
            // We need to recalc with the result of the AIF Flatness alignments if the AIF step size does not meet LO FracN
            // Frequency Step Size requirement when in Stepped or Zero Span Sweep mode.
            return true;
        }

        // check that Sweep Sub-Sweeps are less than or 
        // equal to the LO N Frac Step Size for either 
        // FMCW or Zero-Span sweeps.  Triggered by AIF Flatness 
        // Alignment.
        public override bool CheckInvalidLOStepSize(IList<SweepSegmentInfo> sweepSegs)
        {
            bool reCalc = false;
            double maxFracNFreqStep = (Math.Pow(2, 7)) * (1.0e6);
            if (sweepSegs != null)
            {
                for (int ii = 0; ii < sweepSegs.Count; ii++)
                {
                    SweepSegmentInfo seg = sweepSegs[ii];
                    LODataAcqSegment loSeg = (LODataAcqSegment)seg.LOSegments[0];
                    int harm = loSeg.LOHarmonic;
                    if (harm == 0)
                    {
                        harm = 1;
                    }

                    double calcMaxLOStep = Math.Abs(maxFracNFreqStep * harm);
                    if (loSeg.DataAcqStop.Freq != loSeg.DataAcqStart.Freq)
                    {
                        double aifStep = (loSeg.DataAcqStop.Freq - loSeg.DataAcqStart.Freq) / loSeg.NBuckets;
                        if (aifStep > calcMaxLOStep)
                        {
                            reCalc = true;
                            break;
                        }
                    }
                }
            }

            return reCalc;
        }

		/// <summary>
		/// Uses the second LO entry when segment 0 has more than one, which skips the leading
		/// entry; otherwise it uses the only entry.
		/// </summary>
		public override LODataAcqSegment TuneSegment(SweepSegmentInfo[] segments)
		{
			// the segment that will be used for the pretune DAC values in the Tune Mode
			if (segments[0].LOSegments.Count > 1)
			{
				return (LODataAcqSegment)segments[0].LOSegments[1];
			}
			else
			{
				return (LODataAcqSegment)segments[0].LOSegments[0];
			}
		}

        /// <summary>
        /// Counts only DataAcq segments flagged as zero-span step, across all pages of
        /// m_LOSegments.
        /// </summary>
        private int CalculateTotalNumberOfSegments()
        {
            int totalSegments = 0;

            for (int k = 0; k < m_LOSegments.NumPages; k++)
            {
                IList<LODataAcqSegment> gotPage = m_LOSegments.GetPage(k);
                foreach (LODataAcqSegment seg in gotPage)
                {
                    if ((seg.ZeroSpanStepSegment == true) &&
                        (seg.SegmentType == SegmentType.DataAcq))
                    {
                        totalSegments++;
                    }
                }
            }

            return totalSegments;
        }
        
        /// <summary>
        /// Writes one controller slot per segment, in order. For each segment it works out the
        /// pretune polynomial, bandwidth, delays and control words, then strobes them in.
        /// Afterwards it strobes in the step and start counter, sets up the fractional-N sweep if
        /// needed, waits for lock, and hands the sweep list to m_FracN.
        /// </summary>
        public override void ProgramLOController(LODataAcqSegment[] loSegments)
		{
			SegmentControl segCntlReg = new SegmentControl();
			LoopControl loopCntlReg = new LoopControl();

			DisableSSM();

			// Stop the start counter (again) to ensure that it is not running while we are re-loading the controller
			// If it is running, we expect the sweep to start running from data in the controller as it is being loaded.
			StartCountLatch.Set((UInt16)0);
			StrobeLatch.Set((byte)(0x1 << 3));  // enable after programmed

			// GateEnable set here is only a starting value; every segment sets its own below.
			if (m_GateMethod == GateMethod.Backup)
			{
				loopCntlReg.GateEnable = 1;
                LO_STEP_STROBE_DWELL.Set(m_StepStrobeDwell);
			}
			else
			{
				loopCntlReg.GateEnable = 0;
                LO_STEP_STROBE_DWELL.Set(0);
			}

            int prevLOBand = 0;
			FracNSweepInfo[] fracNSweepInfo = FracNSweepInfoArr(loSegments.Length);
			LODataAcqSegment prevSegment;

			double backupdelta = 0.0;

			int numberOfDataAcqSegs = 0;
            
			// The counting pass uses the same two conditions as the fill pass below, so m_Steps
			// and m_StartCounter always match the entries written. A segment meeting both
			// conditions takes two entries.
			for (int i = 0; i < loSegments.Length; i++)
            {
                VCOSynthLODataAcqSegment loSegi = (VCOSynthLODataAcqSegment)loSegments[i];
 
                if ((GateMethod.Backup == loSegi.GateMethod) &&
					(GateType == GateType.Backup) && 
					(loSegi.SegmentType == SegmentType.DataAcq))
                { 
					numberOfDataAcqSegs++;
                }
				if ( (loSegi.ZeroSpanStepSegment) && (loSegi.SegmentType == SegmentType.DataAcq) )
				{
					numberOfDataAcqSegs++;
				}
			}

			m_Steps = new ulong[numberOfDataAcqSegs];
			m_StartCounter = new ulong[numberOfDataAcqSegs];
			numberOfDataAcqSegs = 0;

			// Holds the previous segment's final polynomial so a cycle-slip-ignoring segment can
			// start its pretune where the previous one ended.
			double[] lastcoeffs = new double[4];
			for (int i = 0; i < loSegments.Length; i++)
			{
				CrusherVCOSynthLODataAcqSegment loSegii = (CrusherVCOSynthLODataAcqSegment)loSegments[i];
				bool last = (i == (loSegments.Length - 1));

				if ((GateMethod.Backup == loSegii.GateMethod) &&
					(GateType == GateType.Backup) && 
					(loSegii.SegmentType == SegmentType.DataAcq))
				{
					backupdelta = loSegii.GateBackupNFStep;
				}
				else
				{
					backupdelta = 0.0;
				}
                
                fracNSweepInfo[i] = FracNSweepInfoHelper(loSegii.RefFreq);
				ProgramFracNSweepInfo(fracNSweepInfo[i], loSegii);
				FracNSweepInfo fracNSweepInfo2 = fracNSweepInfo[i];
				
				// Overrides the Step that ProgramFracNSweepInfo set: only gated-backup data
				// segments keep a nonzero step, equal to GateBackupNFStep.
				fracNSweepInfo2.Step.NF = backupdelta;

				if ((GateMethod.Backup == loSegii.GateMethod) &&
					(GateType == GateType.Backup) && 
					(loSegii.SegmentType == SegmentType.DataAcq))
				{
					// Records the controller slot index i, which InitNewSweep compares with the
					// start counter readback.
					m_StartCounter[numberOfDataAcqSegs] = (ulong)i;
					ulong step = fracNSweepInfo2.Step.Bits;
					m_Steps[numberOfDataAcqSegs] = step;
					numberOfDataAcqSegs++;
				}
				if ((loSegii.ZeroSpanStepSegment) && (loSegii.SegmentType == SegmentType.DataAcq))
				{
					m_StartCounter[numberOfDataAcqSegs] = (ulong)i;
					ulong step = fracNSweepInfo2.Step.Bits;
					m_Steps[numberOfDataAcqSegs] = step;
					numberOfDataAcqSegs++;
				}

				int nTimeConstants = (loSegii.SegmentType == SegmentType.Transition) ? 1 : m_nTimeConstants;

				double pretunePeriod;
				// Pretune period per mode. Example: a FastLock data segment gives 10 / 400000 =
				// 25e-6 s, which becomes 1250 counts at 2e-8 s per count. Accuracy mode multiplies
				// non-transition periods by 20, and hardware list sweeps use 0.
				if (loSegii.LOMode == LOMode.Wide || loSegii.LOMode == LOMode.Mid)
				{					
					pretunePeriod = nTimeConstants / 6000.0;
				}
				else if (loSegii.LOMode == LOMode.SlowLock)
				{					
					pretunePeriod = nTimeConstants / 75000.0;
				}
				else if ((loSegii.LOMode == LOMode.FastLock) || (loSegii.LOMode == LOMode.Normal))
				{					
					pretunePeriod = nTimeConstants / 400000.0;
				}
				else
				{
					// Any LO mode outside Wide, Mid, SlowLock, FastLock and Normal aborts
					// programming; InitializeFullSweep treats this like any other failed attempt.
					throw new Exception("Invalid LO Mode");
				}

				if (loSegii.HwAccListSweep)
				{
					pretunePeriod = 0.0;
				}

				if( m_SweepAccuracyMode && !(loSegii.SegmentType == SegmentType.Transition))
					pretunePeriod = pretunePeriod * 20.0;

				int latchValue = (int)((pretunePeriod / 2e-08));
				
				double[] coeffs = new double[4];

				FindPretuneCoeffs(loSegii.RefSelect, loSegii.LOBand, coeffs);

				loSegii.LoopControlBandWidth = LoopControlBandWidth(loSegii);

				int delayPolyApply = 2048;	// Mid-Range
                double deltaFrequency = Math.Abs(loSegii.Stop.VCOFreq - loSegii.Start.VCOFreq);

				// Widens the loop bandwidth step by step until the compensation voltage fits.
				// IncrementLoopControlBand throws beyond code 8, so the loop ends either with a
				// DAC value or an exception.
				if (loSegii.ApplyDelayCompensation == true && loSegii.SweepMode == LOSweepMode.Swept)
				{
					do
					{
						delayPolyApply = this.ComputeDelayCompensation(coeffs, loSegii);

						if (delayPolyApply == -1)		// update LBW as needed to achieve compensation
						{
							loSegii.LoopControlBandWidth = IncrementLoopControlBand(loSegii);
						}

					} while (delayPolyApply == -1);

					segCntlReg.GatedSwpstatusEnable = 1;
				}
				else
				{
					segCntlReg.GatedSwpstatusEnable = ((loSegii.SegmentType == SegmentType.DataAcq) && (GateMethod == GateMethod.Backup)) ? (UInt16)1 : (UInt16)0;
				}

				double R0 = 0.0;

				// Maps bandwidth codes 1, 2, 4 and 8 to a time constant; code 0 and any other
				// value throw.
				switch (loSegii.LoopControlBandWidth)
				{
					case 0:  
						throw new Exception("Pretune DAC LPF is disconnected");

					case 1: // Narrow MC -> LBW Value 
						R0 = 0.01533363;
						break;

					case 2: // Medium MC -> MBW Value
						R0 = 0.00153663;
						break;

					case 4: // Wide MC -> WBW Value
						R0 = 0.00015693;
						break;

					case 8: // Intermediate MC
						R0 = m_R0 * 3.0e-7;
						break;

					default:
						throw new Exception("Incorrect loop control bandwidth ");
				}
				
				double extSlope = 0.0;

				// Slope term built from R0 and the VCO span per sweep time and reference
				// frequency; with zero sweep time it stays 0 and the polynomial is left unchanged.
				if (loSegii.SweepTime > 0.0)
				{
					extSlope = ((-4.0 * R0 * (loSegii.Start.VCOFreq - loSegii.Stop.VCOFreq)) / loSegii.SweepTime / loSegii.RefFreq);
				}

				// The pretune polynomial takes FracNFreq divided by RefFreq as its input.
				double start = loSegii.Start.FracNFreq / loSegii.RefFreq;
				double stop = loSegii.Stop.FracNFreq / loSegii.RefFreq;


				// Scaling c_k by (RefFreq/100e6)^k makes c_k * (F/RefFreq)^k equal c_k *
				// (F/100e6)^k, so dithered references evaluate like a 100 MHz one. c0 is left as
				// is.
				if (CrusherVCOSynthLODataAcqSegment.UseRefFreqDither == true)
				{
					double refFreqCoeff = loSegii.RefFreq / 100.0e6;
					coeffs[1] *= refFreqCoeff;
					coeffs[2] *= refFreqCoeff * refFreqCoeff;
					coeffs[3] *= refFreqCoeff * refFreqCoeff * refFreqCoeff;
				}

				double[] newCoeffs = new double[4];
				int[] updtCoeffs = new int[4];

				// Adds extSlope-weighted terms built from c2 and c3 to the lower coefficients,
				// leaving c3 as is; when extSlope is 0 the four coefficients equal the band's
				// originals.
				newCoeffs[0] = coeffs[0] - (3.0 * coeffs[3] * start * start + 2 * coeffs[2] * start) * extSlope;
				newCoeffs[1] = coeffs[1] + 2.0 * coeffs[2] * extSlope;
				newCoeffs[2] = coeffs[2] + 3.0 * coeffs[3] * extSlope;
				newCoeffs[3] = coeffs[3];

				// Gated-backup swept data with delay compensation is replaced by a straight line.
				// Narrow spans (VCO change under 1.25e7) fit the line between start and stop and
				// also compute a gate correction. Wider spans fit the line from start to the 80
				// percent point, using the original coefficients.
				if ( loSegii.ApplyDelayCompensation == true && loSegii.SweepMode == LOSweepMode.Swept
					&& loSegii.SegmentType == SegmentType.DataAcq && GateMethod == GateMethod.Backup)
				{
					if ( deltaFrequency < 1.25e7)		// optimization only applicable for narrow sweeps
					{
						int pdacStart = CalcPDAC(newCoeffs, start);
						int pdacStop = CalcPDAC(newCoeffs, stop);
						double slope = ( pdacStop - pdacStart ) / ( stop - start );

						// Fraction of the normalised span covered by one gate plus its backup
						// time.
						double aif_gl_sw = ((stop - start)*(loSegii.GateLengthUISecs+loSegii.GatedBackupTime)/ ( loSegii.SweepTime));

                        // Same table as above, and LoopControlBandWidth has not changed since, so
                        // it yields the same R0; the two tables must stay in step.
                        switch (loSegii.LoopControlBandWidth)
    					{
	    					case 0:  
							throw new Exception("Pretune DAC LPF is disconnected");

	    					case 1: // NBW -> LBW Value
	    					    R0 = 0.01533363;
		    					break;

	    					case 2: // MBW -> MBW Value
	    					    R0 = 0.00153663;
		    					break;

	    					case 4: // WBW -> WBW Value
	    					    R0 = 0.00015693;
		    					break;

	    					case 8: // Intermediate MC
	    					    R0 = m_R0 * 3.0e-7;
		    					break;

	    					default:
	    						throw new Exception("Incorrect loop control bandwidth ");
	    				}

						double aif_mans_corr = (-aif_gl_sw * slope * 0.0006103515625 * 2.371900826446281) / 
							(1 - Math.Pow(2.71828182, (-1.0 *(loSegii.GateLengthUISecs + loSegii.GatedBackupTime )/ R0)));
						aif_mans_corr = aif_mans_corr * 56.2/28.7;
                        //conversion to DAC bits
                        double temp = (aif_mans_corr*2048)/5 + 0.5;
                        int t = 2048 - (int) (temp);
						delayPolyApply = t;
						newCoeffs[0] = pdacStart - ( slope * start);
						newCoeffs[1] = slope;
						newCoeffs[2] = 0.0;
						newCoeffs[3] = 0.0;
						// Only this narrow gated case asks the controller to update the pretune
						// DAC at the end of gates; all other paths clear the bit.
						loopCntlReg.UpdatePretuneDACAtEndOfGates = 1;	//Enable last segment PDAC update
					}
					else
					{	
						int pdacStart = CalcPDAC(coeffs, start);
						CrusherVCOSynthLOFreqInfo loFreqStop = new CrusherVCOSynthLOFreqInfo(loSegii);
						// Stop point at 80 percent of the RF span, converted through a segment
						// frequency object to FracNFreq so it is on the same normalised scale as
						// start.
						loFreqStop.Freq = (loSegii.Start.Freq + ((loSegii.Stop.Freq - loSegii.Start.Freq) * 0.80));
						double stopAt80 = loFreqStop.FracNFreq / loSegii.RefFreq;
						int pdacStop = CalcPDAC(coeffs, stopAt80);
						double slope = ( pdacStop - pdacStart ) / ( stopAt80 - start );
						newCoeffs[0] = pdacStart - ( slope * start );			
						newCoeffs[1] = slope;
						newCoeffs[2] = 0.0;
						newCoeffs[3] = 0.0;
						loopCntlReg.UpdatePretuneDACAtEndOfGates = 0;
					}
				}
				else
				{
					loopCntlReg.UpdatePretuneDACAtEndOfGates = 0;
				}

				int laterCC = 0;

				// Cycle-slip-ignoring segments hold a constant pretune equal to the previous
				// segment's polynomial at its stop (or this segment's start when first), and reuse
				// the previous segment's loop gain.
				if (loSegii.IgnoreCycleSlip == 1)
				{
					int neweststart;

					if (i == 0)
					{
						neweststart = CalcPDAC(newCoeffs, start);
					}
					else
					{
						CrusherVCOSynthLODataAcqSegment CrushSegi2 = ((CrusherVCOSynthLODataAcqSegment)loSegments[i-1]);

						laterCC = CrushSegi2.LoopGain;

						double prevstop = CrushSegi2.Stop.FracNFreq / CrushSegi2.RefFreq;

						neweststart = CalcPDAC(lastcoeffs, prevstop);
					}
					
					newCoeffs[0] = neweststart; // recalc (prev end) rather than (cur start)
					newCoeffs[1] = 0.0;
					newCoeffs[2] = 0.0;
					newCoeffs[3] = 0.0;
				}
				else
				{ 
					// Short, slow sweeps outside gated data get a constant pretune at the start
					// value. Example: 1e7 over 10e-3 s is 1e9 per second, below 6.25e9, so it is
					// flattened. Zero sweep time gives infinity and is never flattened.
					if ((deltaFrequency < 1.25e7) &&
						(deltaFrequency > 0.0) &&
						((deltaFrequency / loSegii.SweepTime) < 6.25e9) &&
						(m_AvoidSteppingPretune == true) && !((SegmentType.DataAcq == loSegii.SegmentType) && (GateMethod.Backup == GateMethod)))
					{						
						int newStart = CalcPDAC(newCoeffs, start);

						newCoeffs[0] = newStart;
						newCoeffs[1] = 0.0;
						newCoeffs[2] = 0.0;
						newCoeffs[3] = 0.0;
					}
				}

				// Throws, with the DAC error prefix, if any scaled coefficient is beyond
				// +/-131071; that error bypasses the unlock retries.
				ScalePretuneCoeffs(newCoeffs, updtCoeffs);
				int curEnd = CalcPDAC(newCoeffs, stop);
				int oldEnd = CalcPDAC(coeffs, stop);

				// Difference between the original and the modified polynomial at the stop point; a
				// negative value wraps by 32768. Example: oldEnd 100 and curEnd 300 give -200,
				// written as 32568. Flat segments and gated data write 0.
				int bandoff = 0;
				if ((start != stop) && ((SegmentType.DataAcq != loSegii.SegmentType) || (GateMethod != GateMethod.Backup)))
				{
					bandoff = oldEnd - curEnd;
					if (bandoff < 0)
					{
						bandoff += 32 * 1024; // correct for band switch!
					}
				}
				else
				{
					bandoff = 0;
					oldEnd = curEnd;
				}

				// Gating is enabled only for gated-backup data segments that actually move (VCO
				// change above 0.5) and are not preselector-stepped.
				if ((SegmentType.DataAcq == loSegii.SegmentType) && (GateMethod == GateMethod.Backup) && (deltaFrequency > 0.5) && !loSegii.RFPreselStepMode)
				{
					loopCntlReg.GateEnable = 1;
				}
				else
				{
					loopCntlReg.GateEnable = 0;
				}

				// FastLock sets WBW, SlowLock sets MBW, Wide sets NBW; every other mode leaves all
				// three bandwidth bits clear.
				if (loSegii.LOMode == LOMode.FastLock)
				{
					loopCntlReg.NBW = 0;
					loopCntlReg.MBW = 0;
					loopCntlReg.WBW = 1;
				}
				else if (loSegii.LOMode == LOMode.SlowLock)
				{
					loopCntlReg.NBW = 0;
					loopCntlReg.MBW = 1;
					loopCntlReg.WBW = 0;
				}
				else if (loSegii.LOMode == LOMode.Wide)
				{
					loopCntlReg.NBW = 1;
					loopCntlReg.MBW = 0;
					loopCntlReg.WBW = 0;
				}
				else
				{
					loopCntlReg.NBW = 0;
					loopCntlReg.MBW = 0;
					loopCntlReg.WBW = 0;
				}
                
                loopCntlReg.LOBand = (UInt16)LoopControlBand(loSegii);
                loopCntlReg.PretuneLPF = (ushort)(ForceWidePLPF ? 8 : loSegii.LoopControlBandWidth);

                loopCntlReg.SkipIntSwp = (ushort)((loSegii.SkipIntSwpCount != 0) ? 1 : 0);
                // PFD_XOR is written 0 for XOR segments or when ForcePFDMode is set, and 1
                // otherwise.
                loopCntlReg.PFD_XOR = (ushort)((ForcePFDMode || loSegii.PLLMode == PLLMode.XOR) ? 0 : 1);
				// A cycle-slip-ignoring segment also sets the PLL short-N bit, so both bits follow
				// IgnoreCycleSlip.
				loopCntlReg.PLLShortN = (ushort)loSegii.IgnoreCycleSlip;			// PLL Short N - No slip detect
				loopCntlReg.IgnoreCycleSlip = (ushort)loSegii.IgnoreCycleSlip;

				LoopControlLatch.Set(loopCntlReg.LatchValue);

				int laterGainValue;

				if (loSegii.IgnoreCycleSlip == 1 && i > 0)
				{
					laterGainValue = laterCC;
				}
				else
				{
					laterGainValue = loSegii.LoopGain;
				}

                
				ushort changeLoopGain;

                // StepStrobeCount values above 1 are written as they are; 0 or 1 writes 1.
                if (loSegii.StepStrobeCount > 1)
                {
                    changeLoopGain = ((ushort)(loSegii.StepStrobeCount));
                }
                else
                {
                    changeLoopGain = 1;// no loop gain change
                }

				// Tune segments use mode 6 and hold pretune (except non-final hardware-list
				// entries). Zero-span segments use 0 when stepped and 6 otherwise, stepped sweeps
				// use 2, and swept sweeps use 2 only for gated, short-gate, TG or presel cases,
				// else 0.
				if ((loSegii.SweepMode & LOSweepMode.Tune) != 0)
				{
					segCntlReg.Mode = 6; // Zero Span Mode is required
					if(!loSegii.HwAccListSweep || i == loSegments.Length - 1)
					{
						segCntlReg.HoldPretune = 1;
					}
				}
				else if ((loSegii.SweepMode & (LOSweepMode.ZeroSpan)) != 0)
				{
					if (loSegii.ZeroSpanStepSegment)
					{
						segCntlReg.Mode = 0;
					}
					else
					{
						segCntlReg.Mode = 6; 
					}
				}
				else if (loSegii.SweepMode == LOSweepMode.Stepped)
				{
					segCntlReg.Mode = 2;
				}
				else if (loSegii.SweepMode == LOSweepMode.Swept)
				{
					if (GateMethod == GateMethod.Backup && loSegii.GateType == GateType.Backup && !loSegii.HwAccListSweep && 
						(loSegii.TGState || loSegii.GateLengthUISecs < loSegii.ShortGateLengthSwitchPoint || loSegii.RFPreselStepMode) 
						&& loSegii.SegmentType == SegmentType.DataAcq)
					{
						segCntlReg.Mode = 2; // Gate Mode is required in this scenario
					}
					else
					{
						segCntlReg.Mode = 0; // No Gating for FFT Sweep
					}
				}
				else
				{
					throw new Exception("Invalid sweep mode");
				}
				
				// In gated-backup mode the final segment holds pretune; otherwise bit 0 of its
				// mode is set, so swept mode 0 becomes 1 and zero-span mode 6 becomes 7.
				if (GateMethod == GateMethod.Backup & last)
				{
					segCntlReg.HoldPretune = 1;
				}

				if (last && !(GateMethod == GateMethod.Backup))
				{
					segCntlReg.Mode |= 0x1;
				}
				
				if (loSegii.Sync == HADS.Sync.Auto)
				{
					segCntlReg.Sync = 0;
				}
				else
				{
					segCntlReg.Sync = 3;
				}
				// Keeps the gated data step and backup step of the latest such segment in the
				// base-class fields.
				if (loSegii.SegmentType == SegmentType.DataAcq && GateMethod == GateMethod.Backup && !loSegii.HwAccListSweep)
				{
					m_DataAcqStep = (NFDeltaInfo)fracNSweepInfo[i].Step;
					m_GateBackupStep = (NFDeltaInfo)fracNSweepInfo[i].GateBackupStep;
				}

				segCntlReg.LOReadyEnable = (UInt16) (loSegii.LOReadyEnable ? 1 : 0);
				segCntlReg.SetSampleAndHold = 0;
                segCntlReg.ErrorMode = (ushort)((int)loSegii.LOSegmentErrorMode);
                segCntlReg.RefSelect = (UInt16)loSegii.RefSelect;
				segCntlReg.PretuneEnable = 1;
				segCntlReg.ExtendLOReady = (UInt16)(loSegii.ExtendLOReady ? 1 : 0);
				segCntlReg.FastLockEnable = (UInt16)(loSegii.FastLockEnable ? 1 : 0);

				// In accuracy mode, zero-span and tune segments get a sweep delay of at least the
				// pretune period in 1e-7 s units. Example: 25e-6 s times 20 = 5e-4 s, which gives
				// 5000.
				if (SweepAccuracyMode == true && !loSegii.HwAccListSweep && ((loSegii.SweepMode & LOSweepMode.ZeroSpan) != 0 || (loSegii.SweepMode & LOSweepMode.Tune) != 0))
				{
					UInt32 minDelay = (UInt32)(pretunePeriod / 1.0E-7);
					if (minDelay > loSegii.SweepDelay)
					{
						loSegii.SweepDelay = minDelay;
					}
				}     

                // All of this segment's latches are written before the bit 0 strobe below, which
                // loads them into the current controller slot; writing any of them after the
                // strobe would land in the next slot.
                CycleSlipTimerCountLatch.Set(latchValue);

                // load pretune polynomial coefficients for this segment
				PretuneOffsetLatch.Set(updtCoeffs[0]);
				PretuneSlopeLatch.Set(updtCoeffs[1]);
				LO_PRETUNE_D2.Set(updtCoeffs[2]);
				LO_PRETUNE_D3.Set(updtCoeffs[3]);

				PostSweepDelayCounterLatch.Set(loSegii.PostSweepDelay);
				// The sweep delay is scaled by RefFreq/100e6, so a 100 MHz reference writes
				// SweepDelay unchanged.
				SweepDelayCounterLatch.Set((int) (loSegii.SweepDelay * loSegii.RefFreq / 100.0e6));

				DelayCompensationLatch.Set(delayPolyApply);
				PostSwpPDACComp.Set(bandoff);
				if (SkipIntSwpCount != null && SkipIntSwpCount.Bound)
				{
					SkipIntSwpCount.Set(loSegii.SkipIntSwpCount);
				}
				LoopGainControlLatch.Set(laterGainValue);
				StepStrobeCountLatch.Set(changeLoopGain);
				SegmentControlLatch.Set(segCntlReg.LatchValue);

				// The load timer is written in 2e-8 s counts, rounded up. For example, 2e-5 s
				// gives 1000.
				LoadTimerCountLatch.Set((UInt16)System.Math.Ceiling(loSegii.LoadTimer * 5.0e7));

				LO_REFERENCE_DITHER.Set(loSegii.RefFreqDither);

				SetPrescaler(loSegii);

				// latches new segment parameters
				StrobeLatch.Set((byte)0x1);
                prevLOBand = loSegii.LOBand;
				prevSegment = loSegii;
				lastcoeffs[0] = newCoeffs[0];
				lastcoeffs[1] = newCoeffs[1];
				lastcoeffs[2] = newCoeffs[2];
				lastcoeffs[3] = newCoeffs[3];
			}

			if (this.m_DebugOutputFile)
			{
				WriteSegmentsToFile(m_LOSegments);
			}

			// Set Up Dither
			m_FracN.DitherRun = 7;

            // Resets the start counter and re-asserts the hold after loading, so nothing runs
            // until the caller releases it.
            StartCountLatch.Set(0);
            StrobeLatch.Set((byte)(0x1 << 3));  // enable after programmed 

			// Execute a Software strobe to load the Step Size and Start Counter values
			StrobeLatch.Set((byte)(0x1 << 1));  // load start counter and frac N step latches

			// SetupSweep on the first segment runs on the first programming and whenever
			// ForcePFDMode is on; after the initial tune m_SkipTune suppresses it.
			if( !m_SkipTune | ForcePFDMode == true)
			{
                m_FracN.SetupSweep(fracNSweepInfo[0]);
				m_SkipTune = m_tune & !ForcePFDMode;
			}
			// A lock timeout throws "LO Unlock", which InitializeFullSweep catches to retry with a
			// rebuilt lead-in.
			if (!SuppressUnlockReporting && (!WaitForLock()))
			{
                throw new Exception("LO Unlock");
			}

  			m_FracN.InitializeFullSweep(fracNSweepInfo);
		}
        
        /// <summary>
        /// Copies band's four coefficients starting at (band - 1) * 4; band 0 uses band 3. Example:
        /// band 2 reads indices 4..7. Bands above 3 index past the array and throw.
        /// </summary>
        public void FindPretuneCoeffs(int refSelect, int band, double[] coeffs)
        {		
			if (band == 0)
			{
				band = 3;
			}

            for (int i = 0, indx = (band - 1) * 4; i < 4; i++, indx++)
            {
				coeffs[i] = m_PretuneCoefficients[indx];
			}
		}

		/// <summary>
		/// Example: c1 = 2.5 times 16 gives 40. c0 = -10 is stored as 262144 - 10 = 262134. A
		/// scaled value of 131072 or more throws.
		/// </summary>
		public void ScalePretuneCoeffs(double[] coeffs, int[] scaledCoeffs)
		{
			for (int i = 0; i < 4; i++)
			{
				int scaled = (int)Math.Round(coeffs[i] * m_TuningCoeffsScalingFactor[i]);
				int range = 131071; // +/- (2^17 - 1)
				if (scaled > range || scaled < -range)
				{
					StringBuilder message = new StringBuilder();
					message.Append(m_PretuneDacErrorString);
					message.Append(String.Format("Index i = {0}, {1} is outside the range of +/- 2^17 - 1", i, scaled));
					throw new Exception(message.ToString());
				}
				scaled = (scaled < 0) ? (262144 + scaled) : scaled;	// we have a 18 bit 2's complement
				scaledCoeffs[i] = scaled;
			}
		}

		/// <summary>
		/// Rounds each coefficient to the resolution the latches hold, then evaluates the cubic and
		/// truncates toward zero. Example: coefficients {1000, 50.03, 0, 0} at nf 40 become 50 * 40
		/// + 1000 = 3000.
		/// </summary>
		public int CalcPDAC(double[] coeffs, double nf)
		{			
			double c0 = Math.Round(coeffs[0] * m_TuningCoeffsScalingFactor[0]) / m_TuningCoeffsScalingFactor[0];
			double c1 = Math.Round(coeffs[1] * m_TuningCoeffsScalingFactor[1]) / m_TuningCoeffsScalingFactor[1];
			double c2 = Math.Round(coeffs[2] * m_TuningCoeffsScalingFactor[2]) / m_TuningCoeffsScalingFactor[2];
			double c3 = Math.Round(coeffs[3] * m_TuningCoeffsScalingFactor[3]) / m_TuningCoeffsScalingFactor[3];
			double nf2 = (nf) * (nf);
			double nf3 = (nf2) * (nf);

			double pdac = c0 + c1 * (nf) + c2 * (nf2) + c3 * (nf3);
			return (int)pdac;
		}

		#region ILOHW Members

		/// <summary>
		/// Drives the pretune DAC to a fixed level by zeroing slope, square and cube and writing
		/// only the offset. When iNum &gt; 0 it checks the tune voltage, rewriting and rechecking
		/// up to iNum times, and throws if it runs out of tries.
		/// </summary>
		public override void DirectSetPretuneDAC(int iNum)
		{
			DisableSSM();

			if (LO_PRETUNE_D2 != null)
			{
				LO_PRETUNE_D2.Set(0);
			}
			if (LO_PRETUNE_D3 != null)
			{
				LO_PRETUNE_D3.Set(0);
			}

			PretuneSlopeLatch.Set(0);
			PretuneOffsetLatch.Set(m_iPretuneOffset);

			// Strobe bit 2 applies the offset; the 3 ms wait gives the output time to settle
			// before the tune voltage is read.
			StrobeLatch.Set((byte)4);      // updates pre-distort DAC at end of the track time
			DirectSetPretuneDACWait();

			int numLoops = iNum;

			// Use the tune voltage to verify that we are at the correct prescaler band
			if (iNum > 0)
			{
				double current;
				current = TuneVoltage;

				double deltaVtune;
				deltaVtune = VtuneTarget - current;

				PhysicsTrace.Trace(TraceEventType.Resume, string.Format("SetPDACDirect: PDAC={0}({1:F2}v), Target={2:F2}, Actual={3:F2}, Delta={4:F2}", m_iPretuneOffset, 10.0 * m_iPretuneOffset / 16384.0, VtuneTarget, current, deltaVtune));
				while (Math.Abs(deltaVtune) > 2.5 && numLoops > 0)
				{
					PretuneOffsetLatch.Set(m_iPretuneOffset);
					StrobeLatch.Set((byte)4);      // updates pre-distort DAC at end of the track time
					DirectSetPretuneDACWait();
					numLoops--;
					current = TuneVoltage;
					deltaVtune = VtuneTarget - current;
					PhysicsTrace.Trace(TraceEventType.Resume, "   dVtuneActual " + current.ToString("F1"));
				}
				if (numLoops == 0)
				{
					PhysicsTrace.Trace(TraceEventType.Critical, String.Format("PDAC={0}({1:F2}v), Target={2:F2}, Actual={3:F2}, Delta={4:F2}", m_iPretuneOffset, 10.0 * m_iPretuneOffset / 16384.0, VtuneTarget, current, deltaVtune));
					throw new Exception("Pretune DAC output voltage appears to be wrong!");
				}
			}
		}

		/// <summary>
		/// Polls the cycle-slip status every 5e-5 s, up to 1000 times, and returns false if slips
		/// persist after about 0.05 s.
		/// </summary>
		public override bool WaitForLock()
		{
			int i = 0;

			while (StatusCycleSlip.Value != 0)
			{
				if (i++ < 1000)	// 1000 * 5.0E-05 = .05 seconds
				{
					SystemTimer.Tarry(5.0E-05);
				}
				else
				{
					return false;
				}
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Fills the fractional-N start, stop, post-stop, increment and step for a segment
		/// according to its sweep mode; modes other than zero span, tune, swept or stepped throw.
		/// </summary>
		protected override void ProgramFracNSweepInfo(FracNSweepInfo fracNSweep, LODataAcqSegment loSegment)
		{
			fracNSweep.Start.Freq = loSegment.Start.FracNFreq;

			if ((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0 || (loSegment.SweepMode & LOSweepMode.Tune) != 0)
			{
				fracNSweep.Stop.Freq = loSegment.Stop.FracNFreq;
				fracNSweep.PostStop.Freq = loSegment.Stop.FracNFreq;
				fracNSweep.Increment.SetNF(loSegment.NFIncrement);
				fracNSweep.Step.NF = loSegment.NFStep;
				fracNSweep.PreStart.NF = 0.0;
			}
			else if (loSegment.SweepMode == LOSweepMode.Swept)
			{
				if ((GateMethod == GateMethod.Backup) && !loSegment.HwAccListSweep && (loSegment.SegmentType == SegmentType.DataAcq))
				{
					// Long-gate gated segments sweep from start to stop. TG, preselector-stepped
					// or short-gate ones stay at the start frequency with zero increment and
					// advance only by the gate backup step.
					if (!loSegment.TGState && !loSegment.RFPreselStepMode &&
						(loSegment.GateLengthUISecs >= loSegment.ShortGateLengthSwitchPoint || loSegment.GateType == GateType.Straddle))
					{
						fracNSweep.Stop.Freq = loSegment.Stop.FracNFreq;
						fracNSweep.PostStop.Freq = loSegment.Stop.FracNFreq;
						fracNSweep.Increment.SetNF(loSegment.NFIncrement);
					}
					else
					{
						fracNSweep.Stop.Freq = loSegment.Start.FracNFreq;
						fracNSweep.PostStop.Freq = loSegment.Start.FracNFreq;
						fracNSweep.Increment.NF = 0.0;
					}
				}
				else
				{
					// Non-gated swept segments stop the fractional-N sweep at the data acquisition
					// stop but post-stop at the segment stop.
					fracNSweep.Stop.Freq = loSegment.DataAcqStop.FracNFreq;
					fracNSweep.PostStop.Freq = loSegment.Stop.FracNFreq;
					fracNSweep.Increment.SetNF(loSegment.NFIncrement);
				}

				fracNSweep.PreStart.NF = 0;

				fracNSweep.Step.NF = loSegment.GateBackupNFStep;
			}
			else if (loSegment.SweepMode == LOSweepMode.Stepped)
			{
				fracNSweep.Stop.Freq = loSegment.Stop.FracNFreq;
				fracNSweep.Increment.SetNF(loSegment.NFIncrement);
				fracNSweep.Step.NF = loSegment.NFStep;
				fracNSweep.GateBackupStep.NF = loSegment.GateBackupNFStep;
				fracNSweep.PreStart.NF = 0;
			}
			else
			{
				throw new Exception("Invalid sweep mode");
			}
		}

		/// <summary>
		/// Final per-segment settings over a flat list. DataAcq segments are forced to XOR mode.
		/// Fast lock is enabled wherever a segment starts away from the previous stop. Dither reset
		/// is enabled only on the first segment, and with reference dithering each segment gets a
		/// dither value. Every segment is re-applied.
		/// </summary>
		protected void FinalLOsettings(ArrayList loSegments)
		{
			// get a list of indeces into the loSegments collection of 
			// "data acquisition LODataAcqSegments"
			ArrayList indecesOfRealSegments = new ArrayList();

			for (int i = 0; i < loSegments.Count; i++)
			{
				LODataAcqSegment loSegmenti = (LODataAcqSegment)loSegments[i];
				if (loSegmenti.SegmentType == SegmentType.DataAcq)
				{
					indecesOfRealSegments.Add(i);
				}
			}

			LODataAcqSegment prevSegment = null;
			int currentReal = 0;
			int firstDataAcqSeg = 0;
			bool done = false;

			// Requires at least one DataAcq segment; an empty index list throws here.
			firstDataAcqSeg = (int)indecesOfRealSegments[0];
            CrusherVCOSynthLODataAcqSegment loSegii = (CrusherVCOSynthLODataAcqSegment)loSegments[firstDataAcqSeg];
			// Reset to 0 and reused below as the list index of the current DataAcq segment.
			firstDataAcqSeg = 0;

			for (int i = 0; i < loSegments.Count; i++)
			{
                CrusherVCOSynthLODataAcqSegment unsureSeg5 = (CrusherVCOSynthLODataAcqSegment)loSegments[i];
                
                if (unsureSeg5.SegmentType == SegmentType.DataAcq)
                {
                    unsureSeg5.PLLMode = PLLMode.XOR;
                }

                if (i > 0)
				{
                    unsureSeg5.FastLockEnable = !(prevSegment.Stop.FracNFreq == unsureSeg5.Start.FracNFreq);
					unsureSeg5.DitherResetEnable = false;
				}
				else
				{
					unsureSeg5.DitherResetEnable = true;
				}

				// Example for [T0, T1, D2, T3, D4, T5]: T0 takes m_RefDitherValue, T1 copies D2's
				// dither, T3 copies D4's, and T5 (after the last data segment) copies D2's. D2 and
				// D4 keep their own values.
				if (indecesOfRealSegments.Count > 0 && CrusherVCOSynthLODataAcqSegment.UseRefFreqDither == true)
				{
					firstDataAcqSeg = (int)indecesOfRealSegments[currentReal];
					CrusherVCOSynthLODataAcqSegment CrushSegjj = (CrusherVCOSynthLODataAcqSegment)loSegments[firstDataAcqSeg];

					// Segments starting at, or transitions ending at, 3.6e9 (band 0) or 7.2e9
					// (other bands) get dither 0.
					double loFreqToExclude = (unsureSeg5.LOBand == 0) ? 3.6e9 : 7.2e9;

					if (unsureSeg5.Start.LOFreq == loFreqToExclude || 
						(unsureSeg5.Stop.LOFreq == loFreqToExclude && unsureSeg5.SegmentType == SegmentType.Transition))
					{
						unsureSeg5.ConfigureRefDither = ConfigureRefDither.Manual;
						unsureSeg5.RefFreqDither = 0;
					}
					else
					{
						if (i == 0)
						{
							unsureSeg5.ConfigureRefDither = ConfigureRefDither.Manual;
							unsureSeg5.RefFreqDither = m_RefDitherValue;
						}
						else if (i < firstDataAcqSeg)
						{
							unsureSeg5.ConfigureRefDither = ConfigureRefDither.Manual;
							unsureSeg5.RefFreqDither = CrushSegjj.RefFreqDither;
						}
						else if (done)
						{
							unsureSeg5.ConfigureRefDither = ConfigureRefDither.Manual;
							unsureSeg5.RefFreqDither = loSegii.RefFreqDither;
						}
						else
						{
							if (currentReal < (indecesOfRealSegments.Count - 1))
							{
								currentReal++;
							}
							else
							{
								done = true;
							}
						}
					}
				}
                unsureSeg5.Apply();
                prevSegment = unsureSeg5;
			}
		}
        
        /// <summary>
        /// Appends one line per segment, across all pages, with a running index, frequencies in
        /// MHz, sweep time in microseconds and load timer counts; a null table writes nothing.
        /// </summary>
        protected override void WriteSegmentsToFile(LOSegmentTable loSegments)
        {
			int i = 0;

            if (loSegments == null) return;
            for (int j = 0; j < loSegments.NumPages; j++)
            {
                foreach (LODataAcqSegment loSeg in loSegments.GetPage(j))
                {
                    CrusherVCOSynthLODataAcqSegment loSeg2 = (CrusherVCOSynthLODataAcqSegment)loSeg;
					StringBuilder stringy2 = new StringBuilder();
					stringy2.AppendFormat("LOSeg {0}: {1:F3} to {2:F3}, ", i++, loSeg2.Start.LOFreq / 1e6, loSeg2.Stop.LOFreq / 1e6);
					stringy2.AppendFormat("(RF {0:F} to {1:F}) NBucket= {2} ", loSeg2.DataAcqStart.Freq / 1e6, loSeg2.DataAcqStop.Freq / 1e6, loSeg2.NBuckets);
					stringy2.AppendFormat("ST= {0:F} us, SegType= {1}, ", loSeg2.SweepTime * 1e6, loSeg2.SegmentType);
					stringy2.AppendFormat("LORDYEn= {0}, ", loSeg2.LOReadyEnable);
					stringy2.AppendFormat("RefDither= {0}, ", loSeg2.RefFreqDither);
					stringy2.AppendFormat("LoadTimer= {0}, ", (int)System.Math.Ceiling(loSeg2.LoadTimer * 5.0e7));
					stringy2.AppendFormat("PostSwpDly= {0}, ", loSeg2.PostSweepDelay);
					stringy2.AppendFormat("LOMode= {0}, ", loSeg2.LOMode);
					stringy2.AppendFormat("PLLMode= {0}, ", loSeg2.PLLMode);
					stringy2.AppendFormat("LOBand= {0}, ESOTSel= {1}, ", loSeg2.LOBand, loSeg2.ModulusSelect);
					stringy2.AppendFormat("PLPFMode= {0}, ", loSeg2.LoopControlBandWidth);
					stringy2.AppendFormat("IgnCycSlip= {0}, ", loSeg2.IgnoreCycleSlip);
					stringy2.Append(Environment.NewLine);
                    System.IO.File.AppendAllText(m_DebugLogFileName,stringy2.ToString());
                }
            }
        }
		/// <summary>
		/// Chooses a bandwidth code: preselector-stepped data gets m_PLPFRFPreselStepMode, TG and
		/// transitions get 8, and flat, zero-span, tune or stepped segments get 1. Swept segments
		/// compare the LO rate times VCOSens / 3.5e7 with thresholds, which are halved for band 0.
		/// </summary>
		protected override int LoopControlBandWidth(LODataAcqSegment loSegment)
		{
			if (loSegment.RFPreselStepMode && loSegment.SegmentType == SegmentType.DataAcq)
			{
				return m_PLPFRFPreselStepMode;
			}
            
            // TG state and transition segments use the maximum bandwidth
			else if (loSegment.TGState || loSegment.SegmentType == SegmentType.Transition)
            {
                return 8;
            }
			else if (loSegment.Stop.VCOFreq == loSegment.Start.VCOFreq ||
				(((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0) || ((loSegment.SweepMode & LOSweepMode.Tune) != 0)) ||
				loSegment.SweepMode == LOSweepMode.Stepped)
			{	// only narrow BW for zero span, tune and stepped modes
				
				return 1;
			}
			else
			{
				int ret;
				double slope = (Math.Abs(loSegment.Stop.LOFreq - loSegment.Start.LOFreq) / loSegment.SweepTime);

                int vcoFreqIndex = 0;
                if(loSegment.LOBand == 0)
                {
                    vcoFreqIndex = 3;
                }
                else
                {
                    vcoFreqIndex = loSegment.LOBand;
                }

				double VCOSens = m_vcoSens[vcoFreqIndex];

				double armsq = VCOSens / 3.5e7;

				// Example for band 1: a product of 1e11 exceeds 4.658e10 but not 4.6575e11, so the
				// code is 2.
				if ((((armsq * slope) > 4.6575e11) && (loSegment.LOBand != 0)) ||
					armsq * slope > 2.32875e11 && 
					loSegment.LOBand == 0)
				{
					ret = 4;
				}
				else if ((((armsq * slope) > 4.658e10) && (loSegment.LOBand != 0)) ||
					armsq * slope > 2.329e10 &&
					loSegment.LOBand == 0)
				{
					ret = 2;
				}
				else
				{
					ret = 1;
				}

				return ret;
			}
		}

		protected override void VCOPrestoSigmaDeltaOrderRowChanged(object sender, CalFileChangedEventArgs e)
		{
		}

		/// <summary>
		/// Stores one coefficient by its row index; index 11 is the highest, and a larger one
		/// throws.
		/// </summary>
		protected virtual void VCOPretuneCalCrusher3PointRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int indx = e.Index;
			double newval = e.Value;
			m_PretuneCoefficients[indx] = newval;
		}

		protected override void DirectSetPretuneDACWait()
		{
			SystemTimer.Tarry(.003);
		}

        protected override void SetPrescaler(VCOSynthLODataAcqSegment loSegment)
        {
            LO_MODULUS_SELECT.Set(loSegment.ModulusSelect);
        }

        /// <summary>
        /// Steps 1 to 2, 2 to 4, 4 to 8; at 8 or any other code it throws, which ends the
        /// delay-compensation loop in ProgramLOController.
        /// </summary>
        protected override int IncrementLoopControlBand(LODataAcqSegment loSegment)
        {
            if (loSegment.LoopControlBandWidth == 1)
            {
                return 2;
            }
            else if (loSegment.LoopControlBandWidth == 2)
            {
                return 4;
            }
            else if (loSegment.LoopControlBandWidth == 4)
            {
                return 8;
            }
            else
            {
				PhysicsTrace.Trace(TraceEventType.Critical, "Unable to increment loop bandwidth");
                throw new Exception("Unable to increment loop bandwidth");
            }
        }

        /// <summary>
        /// Works out a delay-compensation DAC value from the VCO sweep rate, the bandwidth time
        /// constant and the pretune slope at the start, or at mid-span for gated sweeps. It returns
        /// -1 when the voltage is beyond +/-5, so the caller widens the bandwidth.
        /// </summary>
        protected int ComputeDelayCompensation(double[] coeffs, LODataAcqSegment loSegment)
        {
            double computedDelay;
            double VCOSensitivity;
            
            if (loSegment.LOBand == 0)
            {
               VCOSensitivity = m_vcoSens[3];
            }
            else
            {
               VCOSensitivity = m_vcoSens[loSegment.LOBand];
            }

			computedDelay = 4 * (loSegment.Stop.VCOFreq - loSegment.Start.VCOFreq) / loSegment.SweepTime;

			PhysicsTrace.Trace(TraceEventType.Resume, "Pretune Sweep Rate (VCO) = " + computedDelay.ToString("E2") + " v/sec");

                double R0 = 0.0;

                switch (loSegment.LoopControlBandWidth)
                {
                    case 0:  
                        throw new Exception("Pretune DAC LPF is disconnected");

                    case 1: // MC -> LBW Value 
                        R0 = 0.01533363;
                        break;

                    case 2: // Medium MC -> MBW Value
                        R0 = 0.00153663;
                        break;

                    case 4: // Wide MC -> WBW Value
                        R0 = 0.00015693;
                        break;

                    case 8: // Intermediate MC
                        R0 = m_R0 * 3.0e-7;
                        break;

                    default:
                        throw new Exception("Incorrect loop control bandwidth ");
                }
				
                double a1 = coeffs[1];
				double a2 = coeffs[2];
				double a3 = coeffs[3];
				double start = loSegment.Start.FracNFreq / (loSegment.RefFreq);
				double stop = loSegment.Stop.FracNFreq / (loSegment.RefFreq);

				if (GateMethod == GateMethod.Backup) {
					start = start + (stop - start) / 2.0;
				}
                // This value is only traced for comparison and does not affect the result.
                double deltaVcoFreq = R0 * (loSegment.Stop.VCOFreq - loSegment.Start.VCOFreq) / (VCOSensitivity * loSegment.SweepTime);
                double delayVoltage = -0.0014476933755165288 * computedDelay * R0 * (a1 + 3.0 * a3 * start * start + 2.0 * a2 * start) / 100.0e6;
			PhysicsTrace.Trace(TraceEventType.Resume, "Pretune Sweep Rate = " + computedDelay.ToString("E2") + " Hz/sec, Delay = " + R0.ToString("E2") + " sec\n Delay Voltage = " + delayVoltage.ToString("E2") + " v");
			PhysicsTrace.Trace(TraceEventType.Resume, "Pretune Sweep Rate = " + computedDelay.ToString("E2") + " Hz/sec, Delay = " + R0.ToString("E2") + " sec\n Old Delay Voltage = " + deltaVcoFreq.ToString("E2") + " v");

			delayVoltage = delayVoltage * 56.2/28.7;

			PhysicsTrace.Trace(TraceEventType.Error, "Delay Comp Voltage = " + delayVoltage.ToString("F2") + "V ");

			if (Math.Abs(delayVoltage) > 5)
			{
				PhysicsTrace.Trace(TraceEventType.Resume, "Delay Compensation Exceeds Limit - Please reduce sweep rate");
				return -1;
			}

            // convert the float voltage to DAC bits.
                double temp = (delayVoltage*2048)/5 + 0.5;
			    int ret = 2048 - (int) (temp);

			PhysicsTrace.Trace(TraceEventType.Resume, "Delay DAC = " + ret + " (" + (10.0 * ret / 4096.0).ToString("F2") + "V)");

                return ret;
        }

		protected override int FreqBus(NFFreqInfo nfFreqInfo)
		{
			return nfFreqInfo.FreqBus;
		}

		protected override FracNSweepInfo[] FracNSweepInfoArr(int count)
		{
			return new DualLoopLOFracNSweepInfo[count];
		}

		protected override FracNSweepInfo FracNSweepInfoHelper(double refFreq)
		{
			return new DualLoopLOFracNSweepInfo(refFreq);
		}

		protected override VCOSynthLODataAcqSegment DataAcqSegmentHelper(int nBuckets, double ifFreq, int loHarmonic, int vcoHarmonic, LOMode loMode)
		{
			return new CrusherVCOSynthLODataAcqSegment(nBuckets, ifFreq, loHarmonic, vcoHarmonic, loMode);
		}

		/// <summary>
		/// Builds a base transition and makes it a fast retrace: retrace speed, FastLock, PFD and a
		/// 2e-5 s load timer (1000 counts).
		/// </summary>
		protected CrusherVCOSynthLODataAcqSegment CalcCrusherTransitionSegment(double startLOFreq, double stopLOFreq, LODataAcqSegment fromLOSegment)
		{
			CrusherVCOSynthLODataAcqSegment tmpTransSegi = (CrusherVCOSynthLODataAcqSegment)base.CalcTransitionSegment(startLOFreq, stopLOFreq, fromLOSegment);
            tmpTransSegi.SweepRate = m_RetraceSpeed;
			tmpTransSegi.LOMode = LOMode.FastLock;
			tmpTransSegi.PLLMode = PLLMode.PFD;
			tmpTransSegi.LoadTimer = 0.00002;

			return tmpTransSegi;
		}

		/// <summary>
		/// Builds the segments that carry the LO from one segment's stop to the next one's start,
		/// choosing the path from the two LO bands. When the next segment acquires data, three
		/// settling segments are added at its start frequency, or two when it is already SlowLock.
		/// </summary>
		protected override LODataAcqSegment[] CalcTransitionSegments(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment)
		{
			double tmp, tmp2, tmp3;

			ArrayList pnSegs = new ArrayList();
			CrusherVCOSynthLODataAcqSegment trans;

			int band = loSegment.LOBand;
			int nextBand = nextLoSegment.LOBand;

			double stopFreq = loSegment.Stop.LOFreq;
			double startFreq = nextLoSegment.Start.LOFreq;

			// same frequency, no need to create transition segment
			if (stopFreq == startFreq && band == nextBand)
			{
			}
			else if (band == nextBand)
			{
				// must make a transition segment to get from segment in the same band
				trans = CalcCrusherTransitionSegment(stopFreq, startFreq, loSegment);

				trans.Apply();

				pnSegs.Add(trans);
			}
			else if ((band == 1 || band == 2) && (nextBand == 1 || nextBand == 2))
			{
				// Band 1/2 switches with both ends between 5.4e9 and 5.8e9 sweep directly and then
				// hop at the band-change frequency. Other 1/2 switches go through 5.6e9: to 5.6e9,
				// hop, then on to the start.
				if (stopFreq >= 5.4e9 && stopFreq <= 5.8e9 && startFreq >= 5.4e9 && startFreq <= 5.8e9)
				{
					trans = CalcCrusherTransitionSegment(stopFreq, startFreq, loSegment);
					trans.Apply();
					pnSegs.Add(trans);

					tmp = (nextLoSegment.LOBand == 1) ? sm_BandChangeFreq2to1 : sm_BandChangeFreq1to2;

					trans = CalcCrusherTransitionSegment(tmp, tmp, nextLoSegment);
					trans.IgnoreCycleSlip = 1;
					trans.Apply();
					pnSegs.Add(trans);
				}
				else
				{
					tmp = 5.6e9;

					trans = CalcCrusherTransitionSegment(stopFreq, tmp, loSegment);
					trans.Apply();

					pnSegs.Add(trans);

					tmp2 = (nextLoSegment.LOBand == 1) ? sm_BandChangeFreq2to1 : sm_BandChangeFreq1to2;
					trans = CalcCrusherTransitionSegment(tmp2, tmp2, nextLoSegment);
					trans.IgnoreCycleSlip = 1;
					trans.Apply();
					pnSegs.Add(trans);

					trans = CalcCrusherTransitionSegment(tmp, startFreq, nextLoSegment);
					trans.Apply();
					pnSegs.Add(trans);
				}
			}
			else if ((band == 0 || band == 3) && (nextBand == 0 || nextBand == 3))
			{
				// Between bands 0 and 3 a single transition starts at the stop doubled (from band
				// 0) or halved (from band 3) and sweeps to the next start.
				tmp = (band == 0) ? 2.0 * stopFreq : stopFreq / 2.0;

				trans = CalcCrusherTransitionSegment(tmp, startFreq, nextLoSegment);
				trans.Apply();
				pnSegs.Add(trans);
			}
			else
			{
				// Switches between band 2 and band 0/3 go to 3.6e9 or 7.2e9 in the old band, hop
				// at the matching frequency in the new band with a manual modulus, and sweep to
				// the start.
				if (band != 1 && nextBand != 1)
				{
					// which middle band to use
					tmp = (band == 0) ? 3.6e9 : 7.2e9;

					trans = CalcCrusherTransitionSegment(stopFreq, tmp, loSegment);
					trans.Apply();

					pnSegs.Add(trans);

					tmp2 = (nextBand == 0) ? 3.6e9 : 7.2e9;
					trans = CalcCrusherTransitionSegment(tmp2, tmp2, nextLoSegment);
					trans.ConfigureModulusSelect = ConfigureModulusSelect.Manual;
					trans.ModulusSelect = (band == 2) ? 1 : 0;
					trans.Apply();
					pnSegs.Add(trans);

					trans = CalcCrusherTransitionSegment(tmp2, startFreq, nextLoSegment);
					trans.Apply();
					pnSegs.Add(trans);
					} 
				else
				{
					// From band 1 to band 0/3: sweep to 5.6e9, hop at the 1-to-2 frequency, sweep
					// 5.6e9 to 7.2e9, hop in the new band with modulus 1, then sweep to the start.
					if (band == 1)
					{
						tmp = 5.6e9;

						trans = CalcCrusherTransitionSegment(stopFreq, tmp, loSegment);
						trans.Apply();

						pnSegs.Add(trans);

						trans = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(sm_BandChangeFreq1to2,
							sm_BandChangeFreq1to2,
							loSegment,
							2,
							loSegment.LOHarmonic,
							8);
						trans.SweepRate = m_RetraceSpeed;
						trans.LOMode = LOMode.FastLock;
						trans.PLLMode = PLLMode.PFD;
						trans.LoadTimer = .00002;
						trans.IgnoreCycleSlip = 1;
						trans.Apply();
						pnSegs.Add(trans);

						tmp2 = 7.2e9;
						trans = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(tmp,
							tmp2,
							loSegment,
							2,
							loSegment.LOHarmonic,
							8);
						trans.SweepRate = m_RetraceSpeed;
						trans.LOMode = LOMode.FastLock;
						trans.PLLMode = PLLMode.PFD;
						trans.LoadTimer = .00002;
						trans.Apply();
						pnSegs.Add(trans);

						tmp3 = (nextBand == 0) ? 3.6e9 : 7.2e9;
						trans = CalcCrusherTransitionSegment(tmp3, tmp3, nextLoSegment);
						trans.ConfigureModulusSelect = ConfigureModulusSelect.Manual;
						trans.ModulusSelect = 1;
						trans.Apply();
						pnSegs.Add(trans);

						trans = CalcCrusherTransitionSegment(tmp3, startFreq, nextLoSegment);
						trans.Apply();
						pnSegs.Add(trans);
					}
					else
					{
						// From band 0/3 to band 1: reach 3.6e9 or 7.2e9, hop at 7.2e9 with modulus
						// 0, sweep to 5.6e9, hop at the 2-to-1 frequency ignoring cycle slips,
						// then sweep to the start.
						tmp = (band == 0) ? 3.6e9 : 7.2e9;
						trans = CalcCrusherTransitionSegment(stopFreq, tmp, loSegment);
						trans.Apply();
						pnSegs.Add(trans);

						tmp = 7.2e9;

						trans = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(tmp,
							tmp,
							loSegment,
							2,
							loSegment.LOHarmonic,
							8);
						trans.ConfigureModulusSelect = ConfigureModulusSelect.Manual;
						trans.ModulusSelect = 0;
						trans.LOMode = LOMode.FastLock;
						trans.PLLMode = PLLMode.PFD;
						trans.LoadTimer = .00002;
						trans.Apply();
						pnSegs.Add(trans);

						tmp3 = 5.6e9;

						trans = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(tmp,
							tmp3,
							loSegment,
							2,
							loSegment.LOHarmonic,
							8);
						trans.SweepRate = m_RetraceSpeed;
						trans.LOMode = LOMode.FastLock;
						trans.PLLMode = PLLMode.PFD;
						trans.LoadTimer = .00002;
						trans.Apply();
						pnSegs.Add(trans);

						trans = CalcCrusherTransitionSegment(sm_BandChangeFreq2to1, sm_BandChangeFreq2to1, nextLoSegment);
						trans.IgnoreCycleSlip = 1;
						trans.Apply();
						pnSegs.Add(trans);

						trans = CalcCrusherTransitionSegment(tmp3, startFreq, nextLoSegment);
						trans.Apply();
						pnSegs.Add(trans);
					}
				}
			}
			// The XOR slow-lock segment added here is the one the m_FirstSegmentIndex searches
			// look for.
			if (nextLoSegment.SegmentType == SegmentType.DataAcq)
			{
				trans = CalcCrusherTransitionSegment(startFreq, startFreq, nextLoSegment);
				trans.LOMode = (LOMode.SlowLock);
				trans.LoadTimer = .0001;
				trans.Apply();
				pnSegs.Add(trans);

				trans = CalcCrusherTransitionSegment(startFreq, startFreq, nextLoSegment);
				trans.LOMode = (LOMode.SlowLock);
				trans.PLLMode = PLLMode.XOR;
				trans.Apply();
				pnSegs.Add(trans);

				// make sure the acquisition segment is initiated in the correct mode
				if (!(nextLoSegment.LOMode == (LOMode.SlowLock)))
				{
					trans = CalcCrusherTransitionSegment(startFreq, startFreq, nextLoSegment);
					trans.LOMode = (nextLoSegment.LOMode);
					trans.PLLMode = PLLMode.XOR;
					trans.Apply();
					pnSegs.Add(trans);
				}
            }

			return (LODataAcqSegment[])pnSegs.ToArray(typeof(LODataAcqSegment));
		}

		/// <summary>
		/// Builds the lead-in to the first segment: a tune segment, the transitions from it to
		/// loSegment, then the base class's first transitions. It sets m_FirstSegmentIndex to the
		/// last XOR slow-lock entry and throws if none exists or the list has one entry.
		/// </summary>
		protected virtual LODataAcqSegment[] CalcFirstTransitionSegments(LODataAcqSegment loSegment, bool resetAfterUnlock)
		{
            int nResumeNotInHoldPretune = 0;															// Track variable for cycle slipping at retrace
			ArrayList pnSegs = new ArrayList();

			if (UseTransitionSegments)
			{
				LODataAcqSegment[] tmpTransSegs;
				CrusherVCOSynthLODataAcqSegment tmpTransSegi;

				LODataAcqSegment[] firstSegs = base.CalcFirstTransitionSegments(loSegment);            

				if (m_tune)
				{
					double freqBusFreqDec = 0.0;
					double freqBusFreqDeccompare = 0.0;
					// Reads the live LO frequency up to 10 times until two consecutive readings
					// agree. Example: m_refFreq 1e8, high word 30 and low word 0 give 2 * 1e8 * 30
					// = 6e9.
					for (int ii = 0; ii < 10; ii++)
					{
						m_RefDitherValue = LO_REFERENCE_DITHER.Value;
						// Rebuilt from SecondLOFreq divided by 48 plus the dither readback over
						// 16, so the frequency words are scaled with the reference actually in
						// use.
						m_refFreq = SecondLOFreq / (48.0 + ((double)(LO_REFERENCE_DITHER.Value / 16.0)));
						((Presto)m_FracN).DiagnosticAddressLatch.Set(31);
						UInt64 dataHigh = ((Presto)m_FracN).DiagnosticReadLatch.Value;
						((Presto)m_FracN).DiagnosticAddressLatch.Set(30);
						UInt64 dataLow = ((Presto)m_FracN).DiagnosticReadLatch.Value;

						double freqbits = (((double)(dataHigh + (dataLow / Math.Pow(2.0, 16.0)))));

						PathModelOptions pathModelOptions = PathModelOptions.Instance;
                        if (pathModelOptions.IsOption("544"))
                            SystemTimer.Tarry(0.00025);
                        else
						    SystemTimer.Tarry(1.0e-4);

						freqBusFreqDec = 2.0 * m_refFreq * freqbits;

						if (ii > 0 && freqBusFreqDec == freqBusFreqDeccompare)
						{
							break;
						}
						freqBusFreqDeccompare = freqBusFreqDec;
					}
					m_AbortedDuringBand1n2Switching = false;
					// At or below 5.6e9 the tune uses well 1, at or below 7.2e9 well 2, and below
					// 11e9 well 3. With resetAfterUnlock set, every branch but the final one is
					// skipped.
					if (freqBusFreqDec <= 5.6e9 && resetAfterUnlock == false)
					{
						tmpTransSegi = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(
							freqBusFreqDec, // Selects new LO band through a tune...
							freqBusFreqDec, // Target tune frequency in HarmonicRF
							loSegment,
                            1, // which well to use
							loSegment.LOHarmonic,
                            8
                            );
						tmpTransSegi.LOMode = LOMode.FastLock;
						tmpTransSegi.PLLMode = PLLMode.PFD;
						tmpTransSegi.Apply();
					}
					else if (freqBusFreqDec <= 7.2e9 && resetAfterUnlock == false)
					{
						tmpTransSegi = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(
							freqBusFreqDec, // Selects new LO band through a tune...
							freqBusFreqDec, // Target tune frequency in HarmonicRF
							loSegment,
                            2, // which well to use
							loSegment.LOHarmonic,
                            8
                            );
						tmpTransSegi.LOMode = LOMode.FastLock;
						tmpTransSegi.PLLMode = PLLMode.PFD;
						tmpTransSegi.Apply();
					}
					else if (freqBusFreqDec < 11.0e9 && resetAfterUnlock == false)
					{
						tmpTransSegi = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(
							freqBusFreqDec, // Selects new LO band through a tune...
							freqBusFreqDec, // Target tune frequency in HarmonicRF
							loSegment,
                            3, // which well to use
							loSegment.LOHarmonic,
                            8
                            );
						tmpTransSegi.LOMode = LOMode.FastLock;
						tmpTransSegi.PLLMode = PLLMode.PFD;
						tmpTransSegi.Apply();
                    }
                    else if((Math.Abs(freqBusFreqDec - sm_BandChangeFreq1to2) < 0.05e9)
                        && resetAfterUnlock == false)
                    {
                        freqBusFreqDec = 5.6e9;

                        tmpTransSegi = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(
                            freqBusFreqDec, // Selects new LO band through a tune...
                            freqBusFreqDec, // Target tune frequency in HarmonicRF
                            loSegment,
                            2, // which well to use
                            loSegment.LOHarmonic,
                            8
                            );
                        tmpTransSegi.LOMode = LOMode.FastLock;
                        tmpTransSegi.PLLMode = PLLMode.PFD;
                        nResumeNotInHoldPretune = 1;
                        tmpTransSegi.Apply();
						if (!SuppressUnlockReporting)
						{
							SuppressUnlockReporting = true;
							m_AbortedDuringBand1n2Switching = true;
						}
                    }
					else if ((Math.Abs(freqBusFreqDec - sm_BandChangeFreq2to1) < 0.05e9)
						&& resetAfterUnlock == false)
					{
						freqBusFreqDec = 5.6e9;

						tmpTransSegi = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(
							freqBusFreqDec, // Selects new LO band through a tune...
							freqBusFreqDec, // Target tune frequency in HarmonicRF
							loSegment,
                            1, // which well to use
							loSegment.LOHarmonic,
                            8
                            );
						tmpTransSegi.LOMode = LOMode.FastLock;
						tmpTransSegi.PLLMode = PLLMode.PFD;
						nResumeNotInHoldPretune = 1;
						tmpTransSegi.Apply();
						if (!SuppressUnlockReporting)
						{
							SuppressUnlockReporting = true;
							m_AbortedDuringBand1n2Switching = true;
						}
					}
					else
					{
						DateTime dt = DateTime.Now;
						StringBuilder message10 = new StringBuilder();
						message10.Append(dt.ToString());	
                        message10.AppendFormat(": Read Freq Bus= {0:F3} MHz, " + 
                            "Current SuppressUnlockReporting= {1}, " + 
                            "forceResetAfterUnlock={2}", freqBusFreqDec / 1.0e6, 
                            SuppressUnlockReporting, resetAfterUnlock);
                        message10.Append(Environment.NewLine);
                        File.AppendAllText(m_DebugLogFileName, message10.ToString());

						// Fallback and unlock recovery: the reading is logged and the LO is tuned
						// to 9e9 in well 3 with reporting suppressed.
						freqBusFreqDec = 9.0e9;
						// Selects new LO band through a tune...
						tmpTransSegi = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(
							freqBusFreqDec,
							// Target tune frequency in HarmonicRF
							freqBusFreqDec,
							loSegment,
                            3,
							// which well to use
							loSegment.LOHarmonic,
                            8
                            );
						tmpTransSegi.LOMode = LOMode.FastLock;
						tmpTransSegi.PLLMode = PLLMode.PFD;
						nResumeNotInHoldPretune = 1;
						tmpTransSegi.Apply();
						if (!SuppressUnlockReporting)
						{
							SuppressUnlockReporting = true;
							m_AbortedDuringBand1n2Switching = true;
						}
					}
				}
				else
				{
					// First call only: a fixed 7.2e9 tune in well 3 for bands above 2, else well
					// 2; it then sets m_tune so later calls read the live frequency.
					double freqBusFreqDec = 7.2e9;
					int lobadiii = (loSegment.LOBand > 2) ? 3 : 2;
					tmpTransSegi = (CrusherVCOSynthLODataAcqSegment)CalcTransitionSegment(
						freqBusFreqDec, // Selects new LO band through a tune...
						freqBusFreqDec, // Target tune frequency in HarmonicRF
						loSegment,
						lobadiii, // which well to use
						loSegment.LOHarmonic,
                        8
                        );
					tmpTransSegi.LOMode = LOMode.FastLock;
					tmpTransSegi.PLLMode = PLLMode.PFD;
					tmpTransSegi.Apply();

					m_tune = true;
				}
				pnSegs.Add(tmpTransSegi);
				tmpTransSegs = CalcTransitionSegments(tmpTransSegi, loSegment);
				
				for (int ii = 0; ii < tmpTransSegs.Length; ii++)
				{
					pnSegs.Add(tmpTransSegs[ii]);
				}
				// 1 only for the recovery branches; in every other case this resets the tune
				// segment's IgnoreCycleSlip to 0.
				tmpTransSegi.IgnoreCycleSlip = nResumeNotInHoldPretune;
				for (int ii = 0; ii < firstSegs.Length; ii++)
				{
					pnSegs.Add(firstSegs[ii]);
				}
			} 
			if (pnSegs.Count == 0)
			{
				m_FirstSegmentIndex = 0;
			}
			else if (pnSegs.Count > 1)
			{
				// Searches from the end for the last XOR slow-lock entry; a match at index 0 is
				// accepted before the no-match check throws.
				for(int i = pnSegs.Count-1; i >= 0; i--)
				{
					LODataAcqSegment pni=(LODataAcqSegment)pnSegs[i];
					if (pni.PLLMode == PLLMode.XOR && pni.LOMode == LOMode.SlowLock)
					{
						m_FirstSegmentIndex = i;
						break;
					}
                    
					if (i == 0)
					{
						throw new Exception("Index error calculating retrace.");
					}
				}
			}
			else
			{
				throw new Exception("Index error calculating retrace.");
			}

			return (LODataAcqSegment[])pnSegs.ToArray(typeof(LODataAcqSegment));
		}
    }
}
