/*
 * Holds the settings for one LO sweep segment and works out the values the hardware needs from
 * them. Subclasses supply the reference frequency and Apply. Apply sets the protected fields that
 * have no public setter, such as the sweep mode, sweep time and step rate count, and calls the
 * helpers here. CalcNFIncrement must run before CalcActualSweepTime, because the second divides by
 * the quantized increment the first stores. AdjustPostSweepDelay and CalculateGateParameters read
 * the sweep mode, gate settings and frequency infos, so those must already be set. Clone and
 * ToString need all four frequency infos non-null.
 */
using System;
using System.Diagnostics;
using System.Numerics;
using PelraRel.Physics.Logging;
using PelraRel.Physics;
using PelraRel.SA.BackusDsp;

namespace HADS
{
    /// <summary>
    /// One LO sweep segment: start and stop frequencies, sweep timing, step counts, fractional-N
    /// increments, post-sweep delay and gate settings, worked out before the hardware is
    /// programmed.
    /// </summary>
    public abstract class LODataAcqSegment : ICloneable
    {
        /// <summary>
        /// With StepRateCount at this value StepCount returns 0, since StepCount needs a count
        /// above 1.
        /// </summary>
        public const uint StepRateCountInit = 1;

        /// <summary>
        /// Scale constants for fixed-point register values derived from the reference frequency.
        /// </summary>
        protected const double TwoRaisedTo32 = 4294967296.0;
        protected const double TwoRaisedTo24 = 16777216.0;

        /// <summary>
        /// Read by the zero-span branch of AdjustPostSweepDelay; when true, that branch keeps a
        /// doubled delay instead of clearing it.
        /// </summary>
        private bool m_ZeroSpanStepSegment;

        public bool HWBandCrossing;
        /// <summary>
        /// In zero span, true keeps the doubled post-sweep delay instead of clearing it; the
        /// protected constructor starts it false.
        /// </summary>
        public bool HwAccListSweep;

        /// <summary>
        /// The reference clock for all timing maths here: StepCount, StepRate, CalcNFIncrement,
        /// CalcActualSweepTime and CalculateGateParameters. At 0, CalcNFIncrement divides by zero,
        /// the decimal cast of the infinite result overflows, and the wrapped exception is thrown.
        /// </summary>
        public abstract double RefFreq
        {
            get;
        }

        /// <summary>
        /// Each subclass works out and stores its segment settings here; Apply(bool) forwards to
        /// this.
        /// </summary>
        public abstract void Apply();

        /// <summary>
        /// Leaves every field at its default: null frequency infos, zero counts and false flags.
        /// Clone and ToString then fail until Start, Stop, DataAcqStart and DataAcqStop are set.
        /// </summary>
        public LODataAcqSegment()
        {
        }

        /// <summary>
        /// Sets defaults for a data-acquisition segment: 4 frequency steps per bucket, a 50
        /// microsecond load timer, internal sweep sync and lock-error plus unlock-timer error
        /// handling.
        /// </summary>
        protected LODataAcqSegment(int nBuckets, double ifFreq, int loHarmonic, int vcoHarmonic, PelraRel.Physics.LOMode loMode)
        {
            m_LOBandIndex = 0;
            NFreqStepsPerBucket = 4;
            this.ConfigureRefSelect = ConfigureRefSelect.Auto;
            LoadTimer = 50e-6;
            Sync = Sync.IntSweep;
            LOReadyEnable = true;
            LOSegmentErrorMode = LOSegmentErrorMode.LockError | LOSegmentErrorMode.UnlockTimer;
            ConfigureLOBand = ConfigureLOBand.Manual;
            ApplyDelayCompensation = true;
            ExtendLOReady = false;
            SegmentType = SegmentType.DataAcq;
            m_PostSweepDelay = 0;
            LOHarmonic = loHarmonic;
            VCOHarmonic = vcoHarmonic;
            IFFreq = ifFreq;
            m_StepStrobeCount = 0;
            SkipIntSwpCount = 0;
            HwAccListSweep = false;
            m_LOMode = loMode;
            PostSweepTime = 0;
            // NBuckets has no setter, so the count given here is fixed for the segment's life.
            // m_StepRateCount is not set here and stays 0, so StepRate returns 0 until a subclass
            // writes it.
            m_NBuckets = nBuckets;
            m_TGState = false;
            m_RFPreselStepMode = false;
            m_swPreselectedSegment = false;

            // Cleared so that, with HwAccListSweep also false, a zero-span segment gets no
            // post-sweep delay unless a caller opts in.
            m_ZeroSpanStepSegment = false;

        } //LODataAcqSegment

        public bool ZeroSpanStepSegment
        {
            get { return m_ZeroSpanStepSegment; }
            set { m_ZeroSpanStepSegment = value; }
        }

        public bool SwPreselectedSegment
        {
            get { return m_swPreselectedSegment; }
            set { m_swPreselectedSegment = value; }
        }

        public int LOMultiplier
        {
            get { return m_LOMultiplier; }
            set { m_LOMultiplier = value; }
        }

        public MixingType PosNegMixing
        {
            get { return m_PosNegMixing; }
            set { m_PosNegMixing = value; }
        }

        public int LOMultiplierHarmonic
        {
            get { return m_LOMultiplierHarmonic; }
            set { m_LOMultiplierHarmonic = value; }
        }

        public int FirstLOMultiplier
        {
            get { return m_firstLOMultiplier; }
            set { m_firstLOMultiplier = value; }
        }

        public int SecondLOMultiplier
        {
            get { return m_secondLOMultiplier; }
            set { m_secondLOMultiplier = value; }
        }

        public int VDubbyaMultiplier
        {
            get { return m_vDubbyaMultiplier; }
            set { m_vDubbyaMultiplier = value; }
        }

        /// <summary>
        /// Gate lengths below this many seconds, 1 microsecond here, count as short in
        /// AdjustPostSweepDelay and CalculateGateParameters; subclasses can move the threshold by
        /// overriding it.
        /// </summary>
        public virtual double ShortGateLengthSwitchPoint
        {
            get { return 1e-06; }
        }

        public ResolutionStatus ResolutionStatus
        {
            get { return m_ResolutionStatus; }
        }

        /// <summary>
        /// m_SweepMode is tested by equality in AdjustPostSweepDelay and in the first two branches
        /// of CalcActualSweepTime, but as bit flags in StepCount. A value that combines flags
        /// therefore falls through to the later branches of the first two.
        /// </summary>
        public LOSweepMode SweepMode
        {
            get { return m_SweepMode; }
        }

        public PelraRel.Physics.LOMode LOMode
        {
            get { return m_LOMode; }
            set { m_LOMode = value; }
        }

        /// <summary>
        /// Clone replaces this with a deep copy and repoints the copy's LOSegment, so a subclass
        /// override of the setter also runs on clones.
        /// </summary>
        public virtual LOFreqInfo DataAcqStart
        {
            get { return m_DataAcqStart; }
            set
            {
                m_DataAcqStart = value;
            }
        }

        public virtual LOFreqInfo DataAcqStop
        {
            get { return m_DataAcqStop; }
            set
            {
                m_DataAcqStop = value;
            }
        }

        /// <summary>
        /// Seconds of data acquisition, as opposed to the full SweepTime. It feeds the zero-span
        /// step count, the zero-span actual sweep time and the bucket count in
        /// CalculateGateParameters.
        /// </summary>
        public double DataAcqSweepTime
        {
            get { return m_DataAcqSweepTime; }
            set { m_DataAcqSweepTime = value; }
        }

        public virtual double SweepRate
        {
            get { return m_SweepRate; }
            set
            {
                m_SweepRate = value;
            }
        }

        /// <summary>
        /// The difference between Stop.FracNFreq and Start.FracNFreq drives CalcActualSweepTime and
        /// the gate backup step.
        /// </summary>
        public virtual LOFreqInfo Start
        {
            get { return m_Start; }
            set
            {
                m_Start = value;
            }
        }

        public virtual LOFreqInfo Stop
        {
            get { return m_Stop; }
            set
            {
                m_Stop = value;
            }
        }

        public virtual double TGStart
        {
            get { return m_TGStart; }
            set { m_TGStart = value; }
        }

        public virtual double TGStop
        {
            get { return m_TGStop; }
            set { m_TGStop = value; }
        }

        /// <summary>
        /// Read-only here; subclasses write m_SweepTime. CalculateGateParameters divides by it, so
        /// it must be nonzero before that runs.
        /// </summary>
        public virtual double SweepTime
        {
            get { return m_SweepTime; }
        }

        public virtual double TGSweepTime
        {
            get { return m_TGSweepTime; }
        }

        public virtual int LOBandIndex
        {
            get { return m_LOBandIndex; }
            set { m_LOBandIndex = value; }
        }

        public virtual int LOBand
        {
            get { return m_LOBand; }
            set { m_LOBand = value; }
        }

        public virtual int VCOBand
        {
            get { return m_VCOBand; }
            set { m_VCOBand = value; }
        }

        public virtual int RFBand
        {
            get { return m_RFBand; }
            set { m_RFBand = value; }
        }

        public virtual int LoopControlBandWidth
        {
            get { return m_LoopControlBandwidth; }
            set { m_LoopControlBandwidth = value; }
        }

        public double ResBw
        {
            get { return m_ResBw; }
            set { m_ResBw = value; }
        }

        public double MaximumSweepRate
        {
            get { return m_MaximumSweepRate; }
            set { m_MaximumSweepRate = value; }
        }

        public int SkipIntSwpCount
        {
            get { return m_SkipIntSwpCount; }
            set { m_SkipIntSwpCount = value; }
        }

        /// <summary>
        /// The requested increment from CalcNFIncrement before quantization. The quantized value
        /// stays in m_ActualNFIncrement and is not exposed.
        /// </summary>
        public virtual decimal NFIncrement
        {
            get { return m_NFIncrement; }
        }

        /// <summary>
        /// The setter only writes a critical trace and stores nothing, so callers must not rely on
        /// setting RefSelect here.
        /// </summary>
        public virtual int RefSelect
        {
            get
            {
                return m_RefSelect;
            }

            set
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Using abstract base class get_RefSelect");
            }
        }

        public int LOHarmonic
        {
            get { return m_LOHarmonic; }
            set { m_LOHarmonic = value; }
        }

        public int VCOHarmonic
        {
            get { return m_VCOHarmonic; }
            set { m_VCOHarmonic = value; }
        }

        public double IFFreq
        {
            get { return m_IFFreq; }
            set { m_IFFreq = value; }
        }

        public int NBuckets
        {
            get { return m_NBuckets; }
        }

        public virtual double NFStep
        {
            get { return m_NFStep; }
        }

        public virtual double GateBackupNFStep
        {
            get { return m_GateBackupNFStep; }
        }

        /// <summary>
        /// Only nonzero when StepRateCount exceeds 1 and the mode is stepped or zero span; swept
        /// mode always returns 0. Example: SweepTime 0.01 s, RefFreq 1e7 and StepRateCount 100 give
        /// 1000 steps.
        /// </summary>
        public ulong StepCount
        {
            get
            {
                ulong count = 0;
                if (1 < StepRateCount)
                {
                    // Stepped is tested first, so a mode with both the Stepped and ZeroSpan flags
                    // counts over the full SweepTime.
                    if (0 != (m_SweepMode & LOSweepMode.Stepped))
                    {
                        // Stepped mode counts steps over the full sweep time, while zero span uses
                        // the data-acquisition time only.
                        count = (ulong)(SweepTime * RefFreq / StepRateCount);
                    }
                    else if (0 != (m_SweepMode & LOSweepMode.ZeroSpan))
                    {
                        count = (ulong)(m_DataAcqSweepTime * RefFreq / StepRateCount);
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Returns 0 instead of dividing by zero when StepRateCount is 0.
        /// </summary>
        public double StepRate
        {
            get
            {
                if (0 != this.StepRateCount)
                {
                    // Example: RefFreq 1e7 and StepRateCount 100 give 100000 steps per second.
                    return this.RefFreq / this.StepRateCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Subclasses write m_StepRateCount; it is 0 after construction, so StepRate and StepCount
        /// both return 0 until it is set.
        /// </summary>
        public uint StepRateCount
        {
            get { return m_StepRateCount; }
        }

        public StepResolutionStatus StepResolutionStatus
        {
            get { return m_StepResolutionStatus; }
        }

        public StepRateStatus StepRateStatus
        {
            get { return m_StepRateStatus; }
        }

        public bool LOReadyEnable
        {
            get { return m_LOReadyEnable; }
            set { m_LOReadyEnable = value; }
        }

        public Sync Sync
        {
            get { return m_Sync; }
            set { m_Sync = value; }
        }

        public PLLMode PLLMode
        {
            set { m_PLLMode = value; }
            get { return m_PLLMode; }
        }

        public SegmentType SegmentType
        {
            get { return m_SegmentType; }
            set { m_SegmentType = value; }
        }

        public bool ApplyDelayCompensation
        {
            get { return m_ApplyDelayCompensation; }
            set { m_ApplyDelayCompensation = value; }
        }

        public bool ExtendLOReady
        {
            get { return m_ExtendLOReady; }
            set { m_ExtendLOReady = value; }
        }

        public double LoadTimer
        {
            get { return m_LoadTimer; }
            set { m_LoadTimer = value; }
        }

        public ConfigureRefSelect ConfigureRefSelect
        {
            get { return m_ConfigureRefSelect; }
            set { m_ConfigureRefSelect = value; }
        }

        public uint NFreqStepsPerBucket
        {
            get { return m_NFreqStepsPerBucket; }
            set { m_NFreqStepsPerBucket = value; }
        }

        public LOSegmentErrorMode LOSegmentErrorMode
        {
            get { return m_LOSegmentErrorMode; }
            set { m_LOSegmentErrorMode = value; }
        }

        public ConfigureLOBand ConfigureLOBand
        {
            get { return m_ConfigureLOBand; }
            set { m_ConfigureLOBand = value; }
        }

        public uint SweepDelay
        {
            get { return m_SweepDelay; }
            set { m_SweepDelay = value; }
        }

        /// <summary>
        /// AdjustPostSweepDelay overwrites this from PostSweepTime, so a value set directly lasts
        /// only until that method runs again.
        /// </summary>
        public uint PostSweepDelay
        {
            get { return m_PostSweepDelay; }
            set { m_PostSweepDelay = value; }
        }

        public double ActualSweepTime
        {
            get { return m_ActualSweepTime; }
        }

        public double ActualDataAcqTime
        {
            get { return m_ActualDataAcqTime; }
        }

        public double PreSweepTime
        {
            get { return m_PreSweepTime; }
            set { m_PreSweepTime = value; }
        }

        /// <summary>
        /// Scales only the swept-mode post-sweep delay in AdjustPostSweepDelay; it is 1 here and
        /// virtual for subclasses.
        /// </summary>
        public virtual double RatioRefFreq
        {
            get { return 1; }
        }

        /// <summary>
        /// Turns PostSweepTime into a delay count in 100 ns ticks; must run after m_SweepMode and
        /// the gate settings are set. The ungated short-gate and zero-span cases clear both the
        /// delay and the time.
        /// </summary>
        protected void AdjustPostSweepDelay()
        {
            if (LOSweepMode.Swept == m_SweepMode)
            {
                // The delay is dropped only for an ungated ShortGateSegment2 segment that also has
                // TG on, a gate shorter than ShortGateLengthSwitchPoint, or preselector step mode.
                // Every other swept segment gets a scaled delay.
                if ((PelraRel.Physics.GateMethod.ShortGateSegment2 == GateMethod && PelraRel.Physics.GateType.Ungated == GateType &&
                     (TGState == true || GateLengthUISecs < ShortGateLengthSwitchPoint || RFPreselStepMode == true)))
                {
                    m_PostSweepDelay = 0;
                    m_PostSweepTime = 0;
                }
                else
                {
                    // Scaled by RatioRefFreq; example: 5 microseconds at ratio 1 gives 50 ticks.
                    m_PostSweepDelay = (uint)(this.RatioRefFreq * m_PostSweepTime / 1e-07);
                }
            }
            else if (LOSweepMode.Stepped == m_SweepMode)
            {
                // Stepped mode applies no RatioRefFreq scaling; the uint cast truncates, so any
                // fraction of a 100 ns tick is dropped.
                m_PostSweepDelay = (uint)(m_PostSweepTime / 1e-07);
            }
            else // Zero Span
            {
                // Anything that is neither Swept nor Stepped by equality lands here. Only list
                // sweeps and zero-span step segments keep a delay; every other case clears both
                // the delay and the time.
                if (HwAccListSweep == false && this.ZeroSpanStepSegment == false)
                {
                    m_PostSweepDelay = 0;
                    m_PostSweepTime = 0;
                }
                else
                {
                    // Zero-span list or step segments double the delay; example: 5 microseconds
                    // gives 100 ticks.
                    m_PostSweepDelay = (uint)(2.0 * m_PostSweepTime / 1e-07);
                }
            }
        }

        /// <summary>
        /// Seconds, and the input to AdjustPostSweepDelay, which can reset it to 0 in the ungated
        /// short-gate and plain zero-span cases.
        /// </summary>
        public double PostSweepTime
        {
            get { return m_PostSweepTime; }
            set { m_PostSweepTime = value; }
        }

        public bool DitherResetEnable
        {
            get { return m_DitherResetEnable; }
            set { m_DitherResetEnable = value; }
        }

        public bool FastLockEnable
        {
            get { return m_FastLockEnable; }
            set { m_FastLockEnable = value; }
        }

        public double ExtendSweepTime
        {
            get { return m_ExtendSweepTime; }
            set { m_ExtendSweepTime = value; }
        }

        public int StepStrobeCount
        {
            get { return m_StepStrobeCount; }
            set { m_StepStrobeCount = value; }
        }

        public double GatedBackupTime
        {
            get { return m_GatedBackupTime; }
            set { m_GatedBackupTime = value; }
        }

        public double GateLengthUISecs
        {
            get { return m_GateLengthUISecs; }
            set { m_GateLengthUISecs = value; }
        }

        public double GateLengthQuantizedSecs
        {
            get { return m_GateLengthQuantizedSecs; }
            set { m_GateLengthQuantizedSecs = value; }
        }

        public PelraRel.Physics.GateMethod GateMethod
        {
            get { return m_GateMethod; }
            set { m_GateMethod = value; }
        }

        public PelraRel.Physics.GateType GateType
        {
            get { return m_GateType; }
            set { m_GateType = value; }
        }

        public bool TGState
        {
            get { return m_TGState; }
            set { m_TGState = value; }
        }

        public bool RFPreselStepMode
        {
            get { return m_RFPreselStepMode; }
            set { m_RFPreselStepMode = value; }
        }

        public virtual bool AdjustBucketLengthForQuantization
        {
            get { return false; }
        }

        #region ICloneable Members

        /// <summary>
        /// Deep copies the four LO frequency infos and points their LOSegment back at the copy, so
        /// the clone never shares them with the source; all four must be non-null.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field, so the copy shares the four LOFreqInfo
            // references until they are replaced below.
            LODataAcqSegment seg = (LODataAcqSegment)this.MemberwiseClone();
            seg.DataAcqStart = (LOFreqInfo)this.DataAcqStart.Clone();
            seg.DataAcqStop = (LOFreqInfo)this.DataAcqStop.Clone();
            seg.Start = (LOFreqInfo)this.Start.Clone();
            seg.Stop = (LOFreqInfo)this.Stop.Clone();
            // Each cloned info is repointed only after all four copies exist, so none of them
            // refers to the source segment.
            seg.DataAcqStart.LOSegment = seg;
            seg.DataAcqStop.LOSegment = seg;
            seg.Start.LOSegment = seg;
            seg.Stop.LOSegment = seg;
            return (seg);
        }

        #endregion

        /// <summary>
        /// Multiline dump of the segment state; it reads Start, Stop and the data-acquisition
        /// infos, so all of them must be set.
        /// </summary>
        public override string ToString()
        {
            // Reads every property, including the computed StepCount and StepRate and the abstract
            // RefFreq, and ends each line with \r\n.
            System.Text.StringBuilder buffer = new System.Text.StringBuilder();
            buffer.AppendFormat(" ActualSweepTime {0} \r\n", this.ActualSweepTime.ToString());
            buffer.AppendFormat(" ApplyDelayCompensation {0} \r\n", this.ApplyDelayCompensation.ToString());
            buffer.AppendFormat(" ConfigureLOBand {0} \r\n", this.ConfigureLOBand);
            buffer.AppendFormat(" ConfigureRefSelect {0} \r\n", this.ConfigureRefSelect);
            buffer.AppendFormat(" DataAcqStart->Freq {0} \r\n", this.DataAcqStart.Freq.ToString());
            buffer.AppendFormat(" DataAcqStop->Freq {0} \r\n", this.DataAcqStop.Freq.ToString());
            buffer.AppendFormat(" DataAcqSweepTime {0} \r\n", this.DataAcqSweepTime.ToString());
            buffer.AppendFormat(" DitherResetEnable {0} \r\n", this.DitherResetEnable.ToString());
            buffer.AppendFormat(" ExtendLOReady {0} \r\n", this.ExtendLOReady.ToString());
            buffer.AppendFormat(" ExtendSweepTime {0} \r\n", this.ExtendSweepTime.ToString());
            buffer.AppendFormat(" FastLockEnable {0} \r\n", this.FastLockEnable.ToString());
            buffer.AppendFormat(" GateBackupNFStep {0} \r\n", this.GateBackupNFStep.ToString());
            buffer.AppendFormat(" GatedBackupTime {0} \r\n", this.GatedBackupTime.ToString());
            buffer.AppendFormat(" GateLengthQuantizedSecs {0} \r\n", this.GateLengthQuantizedSecs.ToString());
            buffer.AppendFormat(" GateLengthUISecs {0} \r\n", this.GateLengthUISecs.ToString());
            buffer.AppendFormat(" GateMethod {0} \r\n", this.GateMethod);
            buffer.AppendFormat(" GateType {0} \r\n", this.GateType);
            buffer.AppendFormat(" HwAccListSweep {0} \r\n", this.HwAccListSweep.ToString());
            buffer.AppendFormat(" HWBandCrossing {0} \r\n", this.HWBandCrossing.ToString());
            buffer.AppendFormat(" IFFreq {0} \r\n", this.IFFreq.ToString());
            buffer.AppendFormat(" LoadTimer {0} \r\n", this.LoadTimer.ToString());
            buffer.AppendFormat(" LOBand {0} \r\n", this.LOBand.ToString());
            buffer.AppendFormat(" LOBandIndex {0} \r\n", this.LOBandIndex.ToString());
            buffer.AppendFormat(" LOHarmonic {0} \r\n", this.LOHarmonic);
            buffer.AppendFormat(" LOMode {0} \r\n", this.LOMode);
            buffer.AppendFormat(" LoopControlBandWidth {0} \r\n", this.LoopControlBandWidth.ToString());
            buffer.AppendFormat(" LOReadyEnable {0} \r\n", this.LOReadyEnable.ToString());
            buffer.AppendFormat(" LOSegmentErrorMode {0} \r\n", this.LOSegmentErrorMode);
            buffer.AppendFormat(" MaximumSweepRate {0} \r\n", this.MaximumSweepRate.ToString());
            buffer.AppendFormat(" NBuckets {0} \r\n", this.NBuckets.ToString());
            buffer.AppendFormat(" NFIncrement {0} \r\n", this.NFIncrement.ToString());
            buffer.AppendFormat(" NFreqStepsPerBucket {0} \r\n", this.NFreqStepsPerBucket.ToString());
            buffer.AppendFormat(" NFStep {0} \r\n", this.NFStep.ToString());
            buffer.AppendFormat(" PostSweepDelay {0} \r\n", this.PostSweepDelay.ToString());
            buffer.AppendFormat(" PostSweepTime {0} \r\n", this.PostSweepTime.ToString());
            buffer.AppendFormat(" PreSweepTime {0} \r\n", this.PreSweepTime.ToString());
            buffer.AppendFormat(" RefFreq {0} \r\n", this.RefFreq.ToString());
            buffer.AppendFormat(" RefSelect {0} \r\n", this.RefSelect.ToString());
            buffer.AppendFormat(" ResBw {0} \r\n", this.ResBw.ToString());
            buffer.AppendFormat(" ResolutionStatus {0} \r\n", this.ResolutionStatus);
            buffer.AppendFormat(" SegmentType {0} \r\n", this.SegmentType);
            buffer.AppendFormat(" ShortGateLengthSwitchPoint {0} \r\n", this.ShortGateLengthSwitchPoint.ToString());
            buffer.AppendFormat(" SkipIntSwp {0} \r\n", this.SkipIntSwpCount.ToString());
            buffer.AppendFormat(" Start->Freq {0} \r\n", this.Start.Freq.ToString());
            buffer.AppendFormat(" Start->FracNFreq {0} \r\n", this.Start.FracNFreq.ToString());
            buffer.AppendFormat(" Start->LOFreq {0} \r\n", this.Start.LOFreq.ToString());
            buffer.AppendFormat(" Start->VCOFreq {0} \r\n", this.Start.VCOFreq.ToString());
            buffer.AppendFormat(" StepCount {0} \r\n", this.StepCount.ToString());
            buffer.AppendFormat(" StepRate {0} \r\n", this.StepRate.ToString());
            buffer.AppendFormat(" StepRateCount {0} \r\n", this.StepRateCount.ToString());
            buffer.AppendFormat(" StepRateStatus {0} \r\n", this.StepRateStatus);
            buffer.AppendFormat(" StepResolutionStatus {0} \r\n", this.StepResolutionStatus);
            buffer.AppendFormat(" StepStrobeCount {0} \r\n", this.StepStrobeCount.ToString());
            buffer.AppendFormat(" Stop->Freq {0} \r\n", this.Stop.Freq.ToString());
            buffer.AppendFormat(" Stop->FracNFreq {0} \r\n", this.Stop.FracNFreq.ToString());
            buffer.AppendFormat(" Stop->LOFreq {0} \r\n", this.Stop.LOFreq.ToString());
            buffer.AppendFormat(" Stop->VCOFreq {0} \r\n", this.Stop.VCOFreq.ToString());
            buffer.AppendFormat(" SweepDelay {0} \r\n", this.SweepDelay.ToString());
            buffer.AppendFormat(" SweepMode {0} \r\n", this.SweepMode);
            buffer.AppendFormat(" SweepRate {0} \r\n", this.SweepRate.ToString());
            buffer.AppendFormat(" SweepTime {0} \r\n", this.SweepTime.ToString());
            buffer.AppendFormat(" Sync {0} \r\n", this.Sync);
            buffer.AppendFormat(" TGState {0} \r\n", this.TGState);
            buffer.AppendFormat(" RFPreselStepMode {0} \r\n", this.RFPreselStepMode);
            buffer.AppendFormat(" VCOHarmonic {0} \r\n", this.VCOHarmonic.ToString());

            return buffer.ToString();
        } // ToString

        /// <summary>
        /// The base ignores predictSettings and runs the plain Apply; subclasses can override it to
        /// use the flag.
        /// </summary>
        public virtual void Apply(bool predictSettings)
        {
            Apply();
        } // Apply

        /// <summary>
        /// Sets the requested and quantized per-reference-tick fractional-N increment for a sweep;
        /// equal start and stop give a zero increment.
        /// </summary>
        protected virtual void CalcNFIncrement(double StartFracNFreq, double StopFracNFreq,
           double sweepTime)
        {
            double fracDiff = StopFracNFreq - StartFracNFreq;
            // The comparison is exact, so any nonzero difference, however small, takes the
            // division path.
            if (0 == fracDiff)
            {
                m_NFIncrement = 0;
                m_ActualNFIncrement = 0;
            }
            else
            {

                try
                {
                    // Example: a 0.001 s sweep at RefFreq 1e7 gives 10000 increments; the result
                    // is divided by RefFreq again to get the register-scaled value.
                    double totalNFIncrements = sweepTime * RefFreq;
                    double NFIncrement = fracDiff / totalNFIncrements;
                    // Worked example: fracDiff 1e6, sweep 0.001 s and RefFreq 1e7 give 10000
                    // increments, 100 per increment and 1e-5 stored. A zero sweepTime makes the
                    // double infinite; the decimal cast then throws and is rethrown as the wrapped
                    // exception.
                    m_NFIncrement = (decimal)(NFIncrement / RefFreq);
                    m_ActualNFIncrement = QuantizeNFIncrement(m_NFIncrement);
                }
                catch (Exception ex)
                {
                    // The original exception is kept as InnerException, and the message names the
                    // method.
                    throw new Exception("LODataAcqSegment::CalcNFIncrement()", ex);
                }
                // QuantizeNFIncrement works on the magnitude, so the sign of a downward sweep is
                // put back here.
                if (m_NFIncrement < 0)
                    m_ActualNFIncrement *= -1;
            }

        } // CalcNFIncrement

        /// <summary>
        /// Recomputes sweep time from the quantized increment, so it reflects the rounding the
        /// hardware will actually use; must run after CalcNFIncrement.
        /// </summary>
        protected virtual void CalcActualSweepTime()
        {
            // Uses the segment's full Start and Stop, not the values the caller passed to
            // CalcNFIncrement.
            double fracDiff = Stop.FracNFreq - Start.FracNFreq;
            if (m_SweepMode == LOSweepMode.Swept)
            {
                // A zero quantized increment leaves the actual swept time at 0, which
                // avoids dividing by zero.
                if (m_ActualNFIncrement != 0)
                {
                    // Continuing the example: fracDiff 1e6 over a quantized 1e-5 times 1e7 squared
                    // gives 1e6 / 1e9 = 0.001 s, the requested time back. Decimal arithmetic keeps
                    // the small increment exact enough for this.
                    m_ActualSweepTime = (double)((decimal)Math.Abs(fracDiff) / (Math.Abs(m_ActualNFIncrement) *
                                                                               (decimal)this.RefFreq *
                                                                               (decimal)this.RefFreq));
                }
                else
                {
                    m_ActualSweepTime = 0;
                }
            }
            else if (m_SweepMode == LOSweepMode.Stepped)
            {
                NFflt64 stepSize = new NFflt64(this.NFStep);
                // Converts the stepped NF step to a fraction by dividing its raw bits by 2^48.
                double stepFactor = stepSize.getBits() / 281474976710656.0;
                m_ActualSweepTime = Math.Abs(SweepTime * fracDiff / (stepFactor * StepCount * RefFreq));
            }
            else if (0 != (m_SweepMode & LOSweepMode.ZeroSpan))
            {
                // Zero span involves no fractional-N ramp, so the actual time is just the
                // data-acquisition time. A mode matching none of the three branches leaves
                // m_ActualSweepTime unchanged.
                m_ActualSweepTime = m_DataAcqSweepTime;
            }
        }  // CalcActualSweepTime

        /// <summary>
        /// Zeros both the requested and the quantized increment. After this, CalcActualSweepTime
        /// gives 0 in swept mode.
        /// </summary>
        protected virtual void ClearNFIncrements()
        {
            m_NFIncrement = 0;
            m_ActualNFIncrement = 0;
        }

        /// <summary>
        /// Rounds an increment magnitude to an 80-bit fraction stored as an upper part in units of
        /// 2^9 plus a lower part. On overflow it traces, saturates to the largest upper value and
        /// records it in m_IncrementError; the caller restores the sign.
        /// </summary>
        protected decimal QuantizeNFIncrement(decimal increment)
        {
            ulong upper40 = 0;
            ulong lower39;
            bool overflow = false;
            m_IncrementError = 0;
            // The sign is dropped here; CalcNFIncrement multiplies the result by -1 for a downward
            // sweep.
            decimal inc = Math.Abs(increment);
            // Adding 0.5 before truncation rounds to the nearest 2^-80.
            decimal lowerLimit = inc * NFInfo.TwoRaisedTo80D + 0.5m;
            // The mask applied next keeps only bits 55 to 63 of the truncated quotient. For an
            // increment of 1e-5 the quotient is about 2.36e16, below 2^55, so the upper part is 0
            // and the whole value goes to the lower part.
            decimal upper40D = lowerLimit / NFInfo.TwoRaisedTo9D;
            try
            {
                // The cast throws OverflowException when the value does not fit a ulong, which is
                // caught below as saturation.
                upper40 = (ulong)upper40D & 0xff80000000000000;
            }
            catch (OverflowException)
            {
                overflow = true;
            }
            // A quotient of 2^63 or more sets the top bit, so any increment of about 2^-8 or more
            // counts as overflow, just as when the cast itself fails at 2^64.
            if (overflow || ((upper40 & 0x8000000000000000) != 0))
            {
                PhysicsTrace.Trace(TraceEventType.Critical,
                   "Sweep increment limited.  LODataAcqSegment::QuantizeNFIncrement()");
                // The saturated upper value has bits 55 to 62 set. With the lower part all ones,
                // the returned increment is (2^72 - 1) / 2^80, just under 1/256.
                upper40 = m_IncrementError = 0x7f80000000000000;
                lower39 = ulong.MaxValue;
                // Rebuilt from the saturated upper value so that the sum returned below uses it.
                upper40D = upper40 * NFInfo.TwoRaisedTo9D;
            }
            else
            {
                upper40D = upper40 * NFInfo.TwoRaisedTo9D;
                try
                {
                    lower39 = (ulong)(lowerLimit - upper40D);
                }
                catch (OverflowException)
                {
                    PhysicsTrace.Trace(TraceEventType.Critical,
                       "Sweep increment calculation error.  LODataAcqSegment::QuantizeNFIncrement()");
                    // This failure records all ones in m_IncrementError, while overflow records
                    // the saturated upper value, so callers can tell the two cases apart.
                    lower39 = 18446744073709551615;
                    m_IncrementError = 18446744073709551615;
                }
            }
            // Gives back the quantized increment in the same units as the input.
            return (upper40D + lower39) / NFInfo.TwoRaisedTo80D;
        }

        /// <summary>
        /// Switches to short-gate operation: continuous increments and the NF step are cleared, and
        /// the per-bucket step is kept as the gate backup step.
        /// </summary>
        protected virtual void SetupShortGate(double nfStep)
        {
            // Clearing the increments makes the swept actual-sweep-time 0, and clearing NFStep
            // stops stepped movement. Only the backup step is left for the gate.
            this.ClearNFIncrements();
            m_NFStep = 0;
            m_GateBackupNFStep = nfStep;
        }

        /// <summary>
        /// Short-gate setup applies only to ungated ShortGateSegment2; it needs SweepTime, the gate
        /// lengths and the start and stop infos set first, and it always resets the backup step.
        /// </summary>
        protected virtual void CalculateGateParameters()
        {
            // Reset first, so every segment outside the ungated ShortGateSegment2 case ends with a
            // zero backup step.
            m_GateBackupNFStep = 0;

            if (PelraRel.Physics.GateMethod.ShortGateSegment2 == GateMethod && GateType == PelraRel.Physics.GateType.Ungated)
            {
                // Start minus stop, the opposite sign to the data-acquisition difference below.
                double fracDiff = m_Start.FracNFreq - m_Stop.FracNFreq;
                // Example: start 0, stop 1e6 and SweepTime 0.001 s give a rate of -1e9 per second.
                double gatedSweepTime = fracDiff / SweepTime;
                double gatedBackupNF = gatedSweepTime * GatedBackupTime;
                // Continuing: GatedBackupTime 1e-6 s gives -1000, and RefFreq 1e7 gives a backup
                // step of -1e-4. SetupShortGate below replaces this value when it runs.
                m_GateBackupNFStep = gatedBackupNF / RefFreq;
                this.StepStrobeCount = 1;
                // Set from the gate-length fit, or from NBuckets when TG or preselector step mode
                // is on.
                int nBucketsToUse;
                if (TGState == false && RFPreselStepMode == false)
                {
                    // Without TG or preselector step mode the bucket count comes from how many
                    // quantized gate lengths fit in the data-acquisition time; a zero gate length
                    // gives infinity here.
                    nBucketsToUse = (int)Math.Round(m_DataAcqSweepTime / GateLengthQuantizedSecs);
                }
                else
                {
                    nBucketsToUse = NBuckets;
                }

                // At least two buckets are needed, since the spacing divides by buckets minus one.
                if (nBucketsToUse > 1)
                {
                    double fracNFDataAcqDiff = m_DataAcqStop.FracNFreq - m_DataAcqStart.FracNFreq;
                    // Example: a data-acquisition difference of 1e6 over 11 buckets at RefFreq 1e7
                    // gives 1e6 / (10 * 1e7) = 0.01 per bucket.
                    double NFIncPerBucket = fracNFDataAcqDiff / ((nBucketsToUse - 1) * RefFreq);
                    // TG or preselector step mode forces short-gate setup. Otherwise it needs a
                    // gate shorter than the switch point and a per-bucket step of at least
                    // IncrementResolutionLimit in units of 2^-48; 0.01 scales to about 2.8e12,
                    // well above 1000.
                    if ((RFPreselStepMode == true || TGState == true) ||
                        (GateLengthUISecs < ShortGateLengthSwitchPoint &&
                         Math.Abs(NFIncPerBucket) * 281474976710656.0 >= IncrementResolutionLimit))
                    {
                        // Passes the per-bucket step with its sign, which is stop minus start and
                        // so opposite to the backup step computed above.
                        SetupShortGate(NFIncPerBucket);
                    }
                }
            }
        }

        /// <summary>
        /// Compared with the per-bucket increment scaled by 2^48; virtual so subclasses can raise
        /// or lower the threshold for short-gate setup.
        /// </summary>
        protected virtual double IncrementResolutionLimit
        {
            get { return 1000; }
        }

        protected PelraRel.Physics.LOMode m_LOMode;
        protected LOFreqInfo m_DataAcqStart;
        protected LOFreqInfo m_DataAcqStop;
        protected double m_DataAcqSweepTime;
        protected LOFreqInfo m_Start;
        protected LOFreqInfo m_Stop;
        protected double m_SweepTime;
        protected double m_SweepRate;
        protected int m_LOBandIndex;
        protected int m_LOBand;
        protected int m_VCOBand;
        protected int m_RFBand;
        protected int m_LOMultiplier;
        protected int m_LOMultiplierHarmonic;
        protected MixingType m_PosNegMixing;
        protected int m_firstLOMultiplier;
        protected int m_secondLOMultiplier;
        protected int m_vDubbyaMultiplier;
        protected StepResolutionStatus m_StepResolutionStatus;
        protected LOSweepMode m_SweepMode;
        protected ResolutionStatus m_ResolutionStatus;
        protected StepRateStatus m_StepRateStatus;
        protected bool m_ExtendLOReady;
        protected PelraRel.Physics.GateMethod m_GateMethod;
        protected PelraRel.Physics.GateType m_GateType;
        protected double m_GateBackupNFStep;
        protected int m_SkipIntSwpCount;
        protected double m_NFStep;
        /// <summary>
        /// Signed requested increment in register scale, written only by CalcNFIncrement and
        /// ClearNFIncrements.
        /// </summary>
        protected decimal m_NFIncrement;
        protected decimal m_ActualNFIncrement;
        /// <summary>
        /// 0 when the last quantization fit, otherwise the saturated upper value or all ones,
        /// depending on which step failed.
        /// </summary>
        protected ulong m_IncrementError;
        protected int m_NBuckets;
        protected int m_RefSelect;
        protected uint m_StepRateCount;
        protected bool StayOutOfStepped;
        protected bool m_LOReadyEnable;
        protected bool m_ApplyDelayCompensation;
        protected double m_LoadTimer;
        protected int m_LoopControlBandwidth;
        protected uint m_SweepDelay;
        protected uint m_PostSweepDelay;
        protected Sync m_Sync;
        protected SegmentType m_SegmentType;
        protected ConfigureRefSelect m_ConfigureRefSelect;
        protected LOSegmentErrorMode m_LOSegmentErrorMode;
        protected uint m_NFreqStepsPerBucket;
        protected ConfigureLOBand m_ConfigureLOBand;
        protected PLLMode m_PLLMode;
        protected double m_ActualSweepTime;
        protected double m_ActualDataAcqTime;
        protected double m_PreSweepTime;
        protected double m_PostSweepTime;
        protected double m_ExtendSweepTime;
        protected bool m_FastLockEnable;
        protected bool m_DitherResetEnable;
        protected double m_ResBw;
        protected double m_MaximumSweepRate;
        protected int m_StepStrobeCount;
        protected double m_GatedBackupTime;
        protected double m_GateLengthUISecs;
        protected double m_GateLengthQuantizedSecs;
        protected bool m_TGState;
        protected bool m_RFPreselStepMode;
        protected double m_TGStart;
        protected double m_TGStop;
        protected double m_TGSweepTime;
        private int m_LOHarmonic;
        private int m_VCOHarmonic;
        private double m_IFFreq;
        protected bool m_swPreselectedSegment;
    } // LODataAcqSegment
}
