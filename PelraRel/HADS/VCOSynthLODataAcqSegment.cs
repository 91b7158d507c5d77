using System;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Sweep-setup segment for a synthesized LO. It picks swept, stepped or zero-span mode, derives
    /// the sweep rate and times, and turns fractional-N deltas into 2^-48 fixed-point increments
    /// and steps.
    /// </summary>
    public class VCOSynthLODataAcqSegment : LODataAcqSegment, ICloneable
    {
        protected double WallabyRefFreq;
        protected double WallabyAlternateRefFreq;
        protected int m_ModulusSelect;

        public VCOSynthLODataAcqSegment(int nBuckets,
                                     double ifFreq, 
                                     int loHarmonic,
                                     int vcoHarmonic,
                                     PelraRel.Physics.LOMode loMode) : base(
                                                                          nBuckets,
                                                                          ifFreq,
                                                                          loHarmonic,
                                                                          vcoHarmonic,
                                                                          loMode)

        {

            // Stored as 0 or 1 through the RefSelect setter. 0 selects WallabyRefFreq, and nonzero
            // selects the alternate reference.
            RefSelect = 0; // For Wallaby 50.000000 MHz

            // PreSweepTime is set only for these three modes. Any other LOMode keeps whatever the
            // base class set.
            if (loMode == LOMode.SSB)
            {
                PreSweepTime = 2e-5;
            }
            else if (loMode == LOMode.Dual)
            {
                PreSweepTime = 0.4e-3;
            }
            else if (loMode == LOMode.Micro)
            {
                PreSweepTime = 50e-6; 
            }

            // The four frequency records are replaced here, after the base constructor has run, so
            // each one refers back to this segment.
            m_DataAcqStart = new VCOSynthLOFreqInfo(this);
            m_DataAcqStop = new VCOSynthLOFreqInfo(this);
            m_Start = new VCOSynthLOFreqInfo(this);
            m_Stop = new VCOSynthLOFreqInfo(this);

            WallabyRefFreq = 50e6;
            // Alternate reference frequency. Apply may switch to it when the 50 MHz reference
            // leaves the fractional-N value too close to an integer or half-integer.
            WallabyAlternateRefFreq = 4.9484536082474224e7;
            StayOutOfStepped = false;
        }

        public override double RefFreq
        {
            get
            {
                // Any nonzero RefSelect picks the alternate reference, matching how the setter
                // folds values to 0 or 1.
                if(RefSelect != 0)
                {
                    return WallabyAlternateRefFreq;
                }
                else
                {
                    return WallabyRefFreq;
                }
            }
        }

        public override int RefSelect
        {
            set
            {
                // Every nonzero value is folded to 1, so m_RefSelect only ever holds 0 or 1
                // through this setter.
                if(value != 0)
                {
                    m_RefSelect = 1;
                }
                else
                {
                    m_RefSelect = 0;
                }
            }
        }

        public virtual int ModulusSelect
        {
            get { return m_ModulusSelect; }
            set { m_ModulusSelect = value; }
        }

        public override bool AdjustBucketLengthForQuantization
        {
            get
            {
                // True only after a swept calculation has stored a quantized acquisition time.
                // Zero means no bucket-length adjustment is needed.
                if (m_ActualDataAcqTime != 0.0) return true;
                return false;
            }
        }

        public override void Apply()
        {
            // Calculate the sweep times
            CalcParameters();

            // Synthesis requires that the differences between successive columns
            // of Standard SA Options table have small rounding error. It turns out
            // that these rounding errors can be much smaller with the alternate
            // reference frequency. Thus, we select this
            // reference frequency when synthesizing. Since we have to determine RefSelect
            // by calculating the stop and start tune freqs, we therefore need to recalc
            // parameters if RefSelect is changed.

            if (CalcRefSelect())
                CalcParameters();
        }

        /// <summary>
        /// Sets m_NFIncrement, the per-reference-clock fractional-N change over sweepTime, and
        /// m_ActualNFIncrement, the same value after quantizing to 2^-48.
        /// </summary>
        protected override void CalcNFIncrement(double StartFracNFreq, double StopFracNFreq, double sweepTime)
        {
            double fracNFreqDelta = 0;
            double val;

            fracNFreqDelta = StopFracNFreq - StartFracNFreq;

            // Exactly equal endpoints have no increment, so both increments are cleared.
            if (0 == fracNFreqDelta)
                ClearNFIncrements();
            else
            {
                // Number of reference cycles in the sweep. The NF delta per cycle, divided again
                // by RefFreq, gives the increment in the same normalized units the register uses.
                val = sweepTime * RefFreq;
                val = fracNFreqDelta / val;
                m_NFIncrement = (decimal)val / (decimal)RefFreq;

                NFflt64 NFDec = (NFflt64)(double)NFIncrement;
                // An increment that rounds to zero in 2^-48 steps is forced to one LSB (2^-48 ≈
                // 3.55e-15), so a sweep never stalls at zero rate.
                if (NFDec.Equals(0.0m))
                {
                    m_NFIncrement = 1.0m / (decimal)Math.Pow(2, 48);
                    NFDec = (NFflt64)(double)NFIncrement;
                }

                // The quantized value read back from the register bits is what the hardware will
                // actually sweep with. Later timing is derived from it, not from the requested
                // value.
                m_ActualNFIncrement = (decimal)((long)NFDec.getBits() / NFflt64.TwoRaisedTo48);
            }
        }

        public override double RatioRefFreq
        {
            get
            {
                // Ratio of the active reference to 50 MHz: 1.0 for the primary reference and about
                // 0.9897 for the alternate.
                return RefFreq / 50e6;
            }
        }

        /// <summary>
        /// Auto mode only. Toggles m_RefSelect when the span is under about half an N and either
        /// endpoint lies within 100 kHz of an integer N, or the midpoint's fraction is within 0.01
        /// of 0, 0.5 or 1. Manual mode never changes it, and any other enum value throws.
        /// </summary>
        protected virtual bool CalcRefSelect()
        {
            double startFracN;
            double stopFracN;

            //Calculate fracN for a given start tune and stop tune
            startFracN = Start.FracNFreq / RefFreq;
            stopFracN = Stop.FracNFreq / RefFreq;

            double f = 1e4;

            double delta = stopFracN - startFracN;

            if (ConfigureRefSelect == HADS.ConfigureRefSelect.Auto)
            {
                if (Math.Abs(delta) < 0.51)
                {
                    double startDelta;
                    double stopDelta;

                    // Adding 0.5 and truncating rounds to the nearest integer only for
                    // non-negative N. The result is the distance to that integer in Hz at the
                    // current reference.
                    startDelta = Math.Abs(startFracN - (int)(startFracN + 0.5)) * RefFreq;
                    stopDelta = Math.Abs(stopFracN - (int)(stopFracN + 0.5)) * RefFreq;

                    double midPt = startFracN + ((delta) / 2);
                    double N = midPt - Math.Floor(midPt);

                    double tol = 0.01;
                    
                    // 10 * f is 100 kHz. Note that && binds tighter than ||, so the last pair
                    // forms the half-integer window on its own.
                    if ((startDelta < 10 * f) ||
                        (stopDelta < 10 * f) ||
                        (1.0 - tol < N) ||
                        (N < tol) ||
                        (0.5 - tol < N) && (N < 0.5 + tol))
                    
                    {
                        if (m_RefSelect == 0)
                        {
                            m_RefSelect = 1;
                        }
                        else
                        {
                            m_RefSelect = 0;
                        }

                        return true;
                    }
                }
            }
            else if (ConfigureRefSelect != HADS.ConfigureRefSelect.Manual)
            {
                throw new Exception("Invalid ConfigureRefSelect enum");
            }

            return false;
        }

        protected void CalcParameters()
        {
            //The LO data segment has several parameters that we would like to have.
            //Parameters are DataAcqStart, DataAcqStop, DataAcqSweepTime, 
            //Start, Stop, SweepTime, SweepMode.
            //
            //First we will attempt to determine the data acq parameters and
            //if that succeeds then we will determine the segment parameters.


            // only calc the retrace and transition parameters
            if (SegmentType == HADS.SegmentType.Retrace || SegmentType == HADS.SegmentType.Transition)
            {
                // Retrace and transition segments have no separate acquisition window, so the
                // acquisition endpoints are copies of the segment endpoints.
                m_DataAcqStart = (LOFreqInfo)m_Start.Clone();
                m_DataAcqStop = (LOFreqInfo)m_Stop.Clone();

                // Spans of 10 µHz or less count as zero span.
                if (Math.Abs(m_Stop.Freq - m_Start.Freq) > 0.01e-3)
                {
                    m_SweepMode = LOSweepMode.Swept;

                    m_SweepTime = Math.Abs(m_Stop.Freq - m_Start.Freq) / m_SweepRate;

                    CalcNFIncrement(m_Start.FracNFreq, m_Stop.FracNFreq, m_SweepTime);

                    m_NFStep = 0.0;

                    if (m_NFIncrement == 0)
                    {
                        // a zero increment cannot be swept
                        throw new Exception("Invalid Resolution");
                    }
                    else
                    {
                        double error;

                        // Relative quantization error of the increment is one LSB divided by the
                        // increment's size in LSBs. It must be at most 1e-3, meaning the increment
                        // must span at least 1000 LSBs.
                        error = 1.0 / ((double)m_NFIncrement * NFflt64.TwoRaisedTo48);

                        if (Math.Abs(error) > 1e-3)
                        {
                            throw new Exception("Invalid Resolution");
                        }
                    }
                }
                else
                {
                    m_SweepMode = LOSweepMode.ZeroSpan;
                    m_SweepTime = 0;

                    ClearNFIncrements();

                    m_NFStep = 0.0;

                    // for zero span make the stop frac = start frac
                    // for purpose of calculating the gate/add delays
                    // relative to the data acquisition
                    m_Stop.FracNFreq = m_Start.FracNFreq;
                }
            }
            else if (m_DataAcqStart.Freq != m_DataAcqStop.Freq)
            {
                m_SweepMode = LOSweepMode.Swept;

                CalcNFIncrement(m_DataAcqStart.FracNFreq,
                                m_DataAcqStop.FracNFreq,
                                m_DataAcqSweepTime);

                m_ResolutionStatus = ResolutionStatus.OK;

                // A transmitted-generator state, RF preselector step mode or StayOutOfStepped keep
                // the sweep swept and mark resolution as not applicable. In those cases the error
                // check never forces stepped mode.
                if ((m_NFIncrement == 0) || TGState ||
                    RFPreselStepMode || StayOutOfStepped)
                {
                    m_ResolutionStatus = ResolutionStatus.NA;
                }
                else
                {
                    double error = 1.0 / ((double)m_NFIncrement * NFflt64.TwoRaisedTo48);

                    if (Math.Abs(error) > 1e-3)
                    {
                        m_ResolutionStatus = ResolutionStatus.Stepped;
                        m_SweepMode = LOSweepMode.Stepped;
                        //fixed frac NF step
                    }
                }


                if (m_SweepMode == LOSweepMode.Swept)
                {
                    double bucketLength=0.0;


                    // calculate the bucket length based on the actual increment
                    m_ActualDataAcqTime =
                        AdjustDataAcqTimeForActualNFIncrementWhenSweeping(
                                                                    m_DataAcqStart.FracNFreq,
                                                                    m_DataAcqStop.FracNFreq);

                    // With one bucket there is no spacing, so the stop frequency gets no extra
                    // bucket of travel.
                    if (NBuckets > 1)
                    {
                        bucketLength = m_ActualDataAcqTime / (NBuckets - 1);
                    }

                    m_SweepRate =
                        Math.Abs(m_DataAcqStop.Freq - m_DataAcqStart.Freq) /
                        m_ActualDataAcqTime;
                    // In these modes no pre- or post-sweep margin is added, so the sweep starts
                    // and stops exactly on the acquisition window.
                    if (TGState || RFPreselStepMode)
                    {
                        m_Start.Freq = m_DataAcqStart.Freq;
                        m_Stop.Freq = m_DataAcqStop.Freq;
                    }
                    else
                    {
                        m_Start.Freq = m_DataAcqStart.Freq - m_SweepRate * PreSweepTime;
                        m_Stop.Freq = m_DataAcqStop.Freq + m_SweepRate * (PostSweepTime + ExtendSweepTime + bucketLength);
                    }

                    m_SweepTime = Math.Abs(m_Stop.Freq - m_Start.Freq) / m_SweepRate;

                    CalculateGateParameters();
                }
                else if (m_SweepMode == LOSweepMode.Stepped)
                {
                    // the m_SweepTime parameter is actually the
                    // step time parameter when sweeping stepped
                    m_SweepRate =
                        (m_DataAcqStop.Freq - m_DataAcqStart.Freq) / m_DataAcqSweepTime;

                    m_Start.Freq = m_DataAcqStart.Freq - m_SweepRate * PreSweepTime;
                    m_Stop.Freq = m_DataAcqStop.Freq + m_SweepRate * (PostSweepTime + ExtendSweepTime);

                    m_SweepTime = (m_Stop.Freq - m_Start.Freq) / m_SweepRate;

                    CalculateGateParameters();

                    m_NFIncrement = 0;
                    m_ActualNFIncrement = 0;

                    double fracNFreqDelta = m_Stop.FracNFreq -
                        m_Start.FracNFreq;
                    const double max24BitVal = (1 << 24) - 1;
                    const uint minGGCodeCount = 4;

                    // Searches upward from 5 for a step-rate count. It stops when the step is at
                    // least 1000 LSBs and the step count fits in 32 bits, or when the count passes
                    // the 24-bit maximum.
                    m_StepRateCount = minGGCodeCount;
                    double resolution;
                    do
                    {
                        m_StepRateCount++;

                        ulong Ncount;
                        ulong BucketNcount;

                        // Reference cycles per step, truncated. NBuckets divides it without
                        // remainder handling.
                        Ncount = (ulong)((m_SweepTime *
                            RefFreq) / m_StepRateCount);

                        BucketNcount = Ncount / (ulong)NBuckets;

                        m_NFStep = fracNFreqDelta / (Ncount * RefFreq);
                        // lets see if the stepsize is small enough
                        // that it meets our resolution requirement

                        resolution = m_NFStep * NFflt64.TwoRaisedTo48;

                        if (m_StepRateCount > max24BitVal)
                        {
                            break;
                        }

                    } while (resolution < 1000 || StepCount > ((ulong)1 << 32) - 1);

                    // for zero span make the stop frac = start frac
                    // for purpose of calculating the gate/add delays
                    // relative to the data acquisition
                    m_Start.Freq = m_DataAcqStart.Freq - m_SweepRate * PreSweepTime;
                    // Stepped sweeps use a stop equal to start so that gate and ADC delays are
                    // measured from one point.
                    m_Stop.Freq = m_Start.Freq;

                }
            }
            else
            {
                // this is strictly speaking Zero Span
                m_SweepMode = LOSweepMode.ZeroSpan;

                m_Start.Freq = m_DataAcqStart.Freq;
                m_Stop.Freq = m_DataAcqStop.Freq;

                // A very high nominal rate makes sweep time effectively zero for the tiny spans
                // that land here.
                m_SweepRate = 500e9;

                m_SweepTime = Math.Abs(m_Stop.Freq - m_Start.Freq) /
                               m_SweepRate;

                CalcNFIncrement(m_Start.FracNFreq, m_Stop.FracNFreq, m_SweepTime);

                //Stepped Sweep parameters

                m_StepRateCount = 4;
                //calculated in calcstepparams-set to 4 for 
                //tune segment and zero span gate

                if (m_DataAcqSweepTime == 0)
                {
                    // for a zero span segment with a zero gate we want
                    // no frac N info and no tune
                    m_SweepMode = LOSweepMode.ZeroSpan;

                    // Without a zero-span step segment, a zero-gate zero-span segment is also
                    // flagged as a tune so the LO is still set to frequency.
                    if (!ZeroSpanStepSegment)
                    {
                        m_SweepMode |= LOSweepMode.Tune;
                    }
                }
            }

            // having calculated the NF increment and the sweep time
            // we can determine the PostSweepDelay. For an analog LO
            // the delay is just 0. For a synthLO we need 
            // to guarantee that we stop sweeping on N vals congruent
            // with the decision delay. We will set the new start or stop
            // frequency so that we stop when the fracN signal achieves
            // a value that is congruent with 0 modulo the delay

            AdjustPostSweepDelay();

            // Must follow AdjustPostSweepDelay, which can move the start or stop the sweep time is
            // based on.
            CalcActualSweepTime();

            if (m_NFStep != 0.0  && m_SweepMode == LOSweepMode.Stepped)
            {
                // if the error in the step size is greater than 
                // 1/1000 then we can't step because the two LOs
                // will end up off step
                double error = 1.0 / (m_NFStep *
                        ((ulong)1 << 48));

                if (Math.Abs(error) < 1e-3)
                {
                    m_StepResolutionStatus = StepResolutionStatus.OK;
                }
                else
                {
                    m_StepResolutionStatus = StepResolutionStatus.IncreaseStepSize;
                }
            }
            else
            {
                m_StepResolutionStatus = StepResolutionStatus.NA;
            }

            if (m_SweepMode == LOSweepMode.Stepped)
            {
                double deltaVal;

                if (StepRate > 0)
                {
                    // Fractional difference between the ideal reference cycles per step and the
                    // integer count in use. More than 1e-3 is a resolution error.
                    deltaVal = (RefFreq / StepRate - StepRateCount) /
                        (RefFreq / StepRate);
                }
                else
                {
                    deltaVal = 0;
                }

                if (StepRateCount > TwoRaisedTo24)
                {
                    m_StepRateStatus = StepRateStatus.StepRateCountError;
                }
                else if (Math.Abs(deltaVal) > 1e-3)
                {
                    m_StepRateStatus = StepRateStatus.ResolutionError;
                }
                else
                {
                    m_StepRateStatus = StepRateStatus.OK;
                }
            }
            else
            {
                m_StepRateStatus = StepRateStatus.NA;
            }
        }

        /// <summary>
        /// Returns the sweep time, in seconds, that makes the quantized increment cover the NF span
        /// exactly. Decimal arithmetic holds about 10 significant digits.
        /// </summary>
        private double AdjustDataAcqTimeForActualNFIncrementWhenSweeping(double StartFracNFreq, double StopFracNFreq)
        {
            //The two calcuations in this method should provide about 10 digits precision.
            double fracNFreqDelta = StopFracNFreq - StartFracNFreq;

            decimal actualNFIncrement; //with full precision
            decimal val = (decimal)0.0;  //temporary value

            // Converts the increment back to NF per reference cycle before dividing it into the
            // span.
            actualNFIncrement = m_ActualNFIncrement * (decimal)RefFreq;

            val = (decimal)fracNFreqDelta / actualNFIncrement;

            val /= (decimal)RefFreq;

            return (double)val;
        }
    }
}
