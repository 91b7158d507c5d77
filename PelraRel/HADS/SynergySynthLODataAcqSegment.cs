/*
 * Works out the sweep settings of one LO data-acquisition segment on a synthesizer LO. Apply runs
 * CalcParameters, which takes one of three paths from the segment type and frequencies: retrace or
 * transition, swept, or zero span. The swept path widens the data-acquisition range by pre- and
 * post-sweep time, then runs ClampOverSweep and CalculateGateParameters. m_Start, m_Stop,
 * m_DataAcqStart and m_DataAcqStop are shared state that these methods rewrite in place, so the
 * order of steps in CalcParameters matters.
 */
using System;
using PelraRel.Physics;

namespace HADS
{
    public class SynergySynthLODataAcqSegment : LODataAcqSegment, ICloneable
    {
        public SynergySynthLODataAcqSegment(
            int nBuckets, double ifFreq,
            int loHarmonic, int vcoHarmonic, PelraRel.Physics.LOMode loMode) :
            base(nBuckets, ifFreq, loHarmonic, vcoHarmonic, loMode)
        {
            this.m_IntTGState = false;
            
            // YTFSingle and YTFMulti both get a 20 µs pre-sweep time. Any other LO mode keeps
            // whatever value the base constructor set.
            if (loMode == PelraRel.Physics.LOMode.YTFSingle)
            {
                PreSweepTime = 20e-6;
            }
            else if (loMode == PelraRel.Physics.LOMode.YTFMulti)
            {
                PreSweepTime = 20e-6;
            }

            // Each frequency object is built with this segment as its owner. For retrace and
            // transition segments, CalcParameters later replaces the data-acquisition pair with
            // clones of m_Start and m_Stop.
            m_DataAcqStart = new SynergySynthLOFreqInfo(this);
            m_DataAcqStop = new SynergySynthLOFreqInfo(this);
            m_Start = new SynergySynthLOFreqInfo(this);
            m_Stop = new SynergySynthLOFreqInfo(this);
        }

        public override double RefFreq
        {
            get
            {
                return Synergy_Ref_Freq;
            }
        }

        public override int RefSelect
        {
            // The value written here is ignored.
            set
            {
            }
        }

        public override double ShortGateLengthSwitchPoint
        {
            get { return 1e-7; }
        }
        /// <summary>
        /// Gets/sets the internal TG state.
        /// </summary>
        /// <value>
        /// If true, set the internal TG state on.
        /// </value>
        public bool IntTGState
        {
            get
            {
                return m_IntTGState;
            }
            set
            {
                m_IntTGState = value;
            }
        }

        public override void Apply()
        {
            CalcParameters();
        }

        protected override void CalculateGateParameters()
        {
            m_GateBackupNFStep = 0.0;

            if ((GateMethod.Sample == GateMethod) &&
                (GateType.SAcq == GateType))
            {
                // Frac-N change per second times the gated backup time gives the change over the
                // backup window, then dividing by the 50 MHz reference turns it into a step.
                double nfdifference = m_Start.FracNFreq - m_Stop.FracNFreq;
                double nfratedif = nfdifference / SweepTime;
                double backuptimedif = nfratedif * GatedBackupTime;
                m_GateBackupNFStep = backuptimedif / RefFreq; // convert to frac-n step

                StepStrobeCount = 1;  // This isn't exactly a 'strobe'.
                int nbuckets;
                // Without TG, the bucket count comes from gate timing. For example, a 1 ms
                // data-acquisition sweep with a 1 µs quantized gate gives 1000 buckets.
                if (!TGState)
                {
                    nbuckets = (int)Math.Round(
                        m_DataAcqSweepTime / GateLengthQuantizedSecs);
                }
                else
                {
                    nbuckets = NBuckets;
                }
                if (nbuckets > 1)
                {
                    double fraction = m_DataAcqStop.FracNFreq -
                        m_DataAcqStart.FracNFreq;
                    // The frac-N span is split over nbuckets - 1 intervals. For example, 1000
                    // buckets give 999 steps, each then scaled by 1/RefFreq.
                    double stepincr = fraction / ((nbuckets - 1) * RefFreq);
                    // With TG on, per-sweep NF increments are cleared and the backup step becomes
                    // the per-bucket step.
                    if (TGState)
                    {
                        ClearNFIncrements();
                        m_NFStep = 0;
                        m_GateBackupNFStep = stepincr;
                    }
                }
            }
        }

        protected virtual void ClampOverSweep()
        {
            if (m_Start.Freq < Synergy_MIN_START_FREQ)
            {
                // Frequency below the minimum, divided by the sweep rate, gives seconds, and
                // dividing by 100 ns gives a count. For example, 10 MHz at 1e9 Hz/s is 10 ms, or
                // 100000 counts, capped at 16777216.
                uint extend = (uint)Math.Abs(
                    (m_Start.Freq - Synergy_MIN_START_FREQ)
                    / m_SweepRate / 100e-9);
                SweepDelay = Math.Min(16777216u,
                    extend);
                m_Start.Freq = Synergy_MIN_START_FREQ;
            }
            else if (m_DataAcqStart.Freq - m_Start.Freq > Synergy_MAX_OVERSWEEP)
            {
                uint extend = (uint)Math.Abs(
                    (m_DataAcqStart.Freq - m_Start.Freq - Synergy_MAX_OVERSWEEP)
                        / m_SweepRate / 100e-9);
                SweepDelay = Math.Min(16777216u,
                    extend);
                m_Start.Freq = m_DataAcqStart.Freq - Synergy_MAX_OVERSWEEP;
            }
            // Trimming the stop side only moves the stop frequency and adds no delay.
            if (m_Stop.Freq - m_DataAcqStop.Freq > Synergy_MAX_OVERSWEEP)
            {
                m_Stop.Freq = m_DataAcqStop.Freq + Synergy_MAX_OVERSWEEP;
            }
        }

        protected virtual bool CalcRefSelect()
        {
            return true;
        }

        private void CalcParameters()
        {
            if (this.SegmentType == SegmentType.Retrace ||
                this.SegmentType == SegmentType.Transition)
            {
                m_DataAcqStart = (LOFreqInfo)m_Start.Clone();
                m_DataAcqStop = (LOFreqInfo)m_Stop.Clone();
                // Retrace and transition segments use their full range as the acquisition range.
                // The sweep time comes from the existing m_SweepRate.
                if (m_Stop.Freq != m_Start.Freq)
                {
                    m_SweepMode = LOSweepMode.Swept;
                    m_SweepTime = Math.Abs(m_Stop.Freq - m_Start.Freq) / m_SweepRate;
                    CalcNFIncrement(m_Start.FracNFreq, m_Stop.FracNFreq, m_SweepTime);
                    m_NFStep = 0;
                    // A nonzero span with a zero frac-N increment cannot be swept, so this throws.
                    if (m_NFIncrement == 0)
                    {
                        throw new Exception("Invalid Resolution");
                    }
                }
                else
                {
                    m_SweepMode = LOSweepMode.ZeroSpan;
                    CalcNFIncrement(m_Start.FracNFreq, m_Stop.FracNFreq, m_SweepTime);
                    m_NFStep = 0;
                }
            }
            else if (m_DataAcqStart.Freq != m_DataAcqStop.Freq)
            {
                m_SweepMode = LOSweepMode.Swept;
                CalcNFIncrement(m_DataAcqStart.FracNFreq, m_DataAcqStop.FracNFreq, m_DataAcqSweepTime);
                m_ResolutionStatus = ResolutionStatus.OK;

                if (m_NFIncrement == 0)
                {
                    // Here a zero increment only marks the resolution as NA rather than throwing.
                    m_ResolutionStatus = ResolutionStatus.NA;
                }
                if (m_SweepMode == LOSweepMode.Swept)
                {
                    m_SweepRate = Math.Abs(m_DataAcqStop.Freq - m_DataAcqStart.Freq) / m_DataAcqSweepTime;
                    // For example, 1 GHz over 10 ms gives 1e11 Hz/s, so a 20 µs pre-sweep moves
                    // the start 2 MHz lower.
                    m_Start.Freq = m_DataAcqStart.Freq - m_SweepRate * PreSweepTime;
                    m_Stop.Freq = m_DataAcqStop.Freq + m_SweepRate * (PostSweepTime + ExtendSweepTime);
                    // The TG start is taken before clamping, but the TG stop is taken after it.
                    m_TGStart = m_Start.Freq;
                    ClampOverSweep();
                    m_TGStop = m_Stop.Freq;
                    m_TGSweepTime = Math.Abs(m_TGStop - m_TGStart) / m_SweepRate;
                    m_SweepTime = Math.Abs(m_Stop.Freq - m_Start.Freq) / m_SweepRate;
                    CalculateGateParameters();
                }
            }
            else
            {
                m_SweepMode = LOSweepMode.ZeroSpan;
                m_Start.Freq = m_DataAcqStart.Freq;
                m_Stop.Freq = m_DataAcqStop.Freq;
                // Start equals stop here, so the sweep time is 0 whatever this rate is.
                m_SweepRate = 5e11;
                m_SweepTime = Math.Abs(m_Stop.Freq - m_Start.Freq) / m_SweepRate;
                CalcNFIncrement(m_Start.FracNFreq, m_Stop.FracNFreq, m_SweepTime);
                m_StepRateCount = 4;

                if (m_DataAcqSweepTime == 0)
                {
                    // A zero data-acquisition time adds Tune to the zero-span flag.
                    m_SweepMode = LOSweepMode.ZeroSpan | LOSweepMode.Tune;
                }
                m_TGStart = m_Start.Freq;
                m_TGStop = m_Stop.Freq;
                m_TGSweepTime = m_SweepTime;
            }
            // Both final steps run after every path, including retrace and transition.
            AdjustPostSweepDelay();
            CalcActualSweepTime();
        }

        private const double Synergy_Ref_Freq = 50.0e6;
        private const double Synergy_MIN_START_FREQ = -100.0e6;

        private const double Synergy_MAX_OVERSWEEP = 80e6;


        protected bool m_IntTGState;
    }
}
