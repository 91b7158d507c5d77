namespace HADS.SigAcq
{
    /// <summary>
    ///Fractional Trigger object
    /// </summary>
    using System;
    using System.Xml.Serialization;
    using System.Drawing.Imaging;

    using PelraRel.SAPhysics.AlignData.CalFiles;
    using PelraRel.SAPhysics.AlignData;

    public class ToronadoFractionalTrigger : LogicalMeasHW
    {
        /// <summary>
        /// declaring class variables
        /// </summary>
        private BasicSwitch m_TrigInterpMainCounterEnable;
        private ToronadoDigitalIf m_ToronadoDigitalIf;
        private ToronadoDmaDriver m_ToronadoDmaDriver;
        private ToronadoTrigger m_ToronadoTrigger;
        private DifTrigger m_DifTrigger;
        private int m_TriggerInterpolatorCountMax;
        private int m_TriggerInterpolatorCountMin;
        private bool m_TriggerInterpolatorEnable;
        private int m_triggerInterpolatorHighCount;             // DiffTriggers cal file
        private int m_triggerInterpolatorLowCount;             // DiffTriggers cal file
        private double m_TriggerInterpolatorSettlingInMilliSecs;
        public Latch TrigInterpCountLatch;              // fractional trigger interpolator latch
        public Latch LastStretchStatusLatch;
        public Latch SweepCpuPartialSampleLatch;
        public Latch DecimationCounterAtTriggerLatch;


        /// <summary>
        /// constructor
        /// </summary>
        public ToronadoFractionalTrigger()
        {
            m_TriggerInterpolatorCountMax = 0xffff;
            m_TriggerInterpolatorCountMin = 0;
        }


        /// <summary>
        /// get Trigger Interpolator Ratio For decimated clocks
        /// </summary>
        public double TriggerInterpolatorRatioForDecimatedClocks
        {
            get
            {
                double ratio = 0.0;

                if ((m_ToronadoDigitalIf != null) && (DecimationCounterAtTriggerLatch != null) &&
                    (DecimationCounterAtTriggerLatch.Bound == true))
                {
                    //  Read Toronado decimation counter registers so that we can adjust IQ sample
                    //  index to account for decimation
                    UInt32 decFine = m_ToronadoDigitalIf.DecFine;
                    UInt32 decCoarse = m_ToronadoDigitalIf.DecCoarse;
                    UInt32 vidDec = m_ToronadoDigitalIf.VideoDecimation;
                    Int32 pdsfDecRate = m_ToronadoDigitalIf.PdsfDecRate;
                    Int32 IQDecRate = m_ToronadoDigitalIf.IQDecRate;

                    UInt32 regVal = 0;
                    DecimationCounterAtTriggerLatch.Get(ref regVal);
                    // Decimation latch fields: bits 23-24 video decimation count, bits 15-22
                    // coarse count, bits 3-14 fine count, bit 0 PDSF phase.
                    UInt32 vidDecCount = (regVal >> 23) & 0x3;
                    UInt32 decCoarseCount = (regVal >> 15) & 0xFF;
                    UInt32 decFineCount = (regVal >> 3) & 0x0000FFF;
                    UInt32 pdsfDecCount = regVal & 0x00000001;

                    //  the decimation counter values represent the number of the next sample period
                    //  to transpire, we need to decrement by 2 to get the last two sample periods
                    Int32 i;
                    // Two steps back from the latched "next" period, borrowing across counters as
                    // in a multi-digit decrement.
                    for (i = 2; i > 0; --i)
                    {
                        if (pdsfDecCount == 0)
                        {
                            // The video counter borrows only when both fine and coarse are already
                            // zero, so it must be tested before either is decremented.
                            if ((decFineCount == 0) && (decCoarseCount == 0))
                            {
                                vidDecCount--;
                            }
                            if (decFineCount == 0)
                            {
                                decCoarseCount--;
                            }
                            decFineCount--;
                            // Unsigned decrement of zero wraps to 0xFFFFFFFF; that value marks a
                            // borrow, and the counter reloads with its top value.
                            if (vidDecCount == 0xFFFFFFFF)
                            {
                                vidDecCount = vidDec - 1;
                            }
                            if (decCoarseCount == 0xFFFFFFFF)
                            {
                                // Coarse reloads from DecFine and fine from DecCoarse; the crossed
                                // names are kept as the hardware registers are named.
                                decCoarseCount = decFine;
                            }
                            if (decFineCount == 0xFFFFFFFF)
                            {
                                decFineCount = decCoarse;
                            }
                        }
                        // The PDSF phase toggles every step, and the counters above move only when
                        // it was 0 on entry to the step.
                        if (pdsfDecCount == 1)
                        {
                            pdsfDecCount = 0;
                        }
                        else
                        {
                            pdsfDecCount = 1;
                        }

                    }

                    //  when decimation counters show 0 for all counters, this indicates that they
                    //  where just reset and the sampling did not pass the stretch, the IQ memory
                    //  in this condition returns 1 graticule so we need to decrement the index
                    //  of the beginning of the doublet to account for this.
                    Int32 graticuleAdj = 0;
                    // The one-graticule correction applies only without pretrigger; with
                    // pretrigger enabled the all-zero state gets no adjustment.
                    if (((decFineCount == 0) && (decCoarseCount == 0) && (vidDecCount == 0) &&
                        (pdsfDecCount == 0)) && m_ToronadoDmaDriver.PreTriggerEnabled == false)
                    {
                        graticuleAdj = -1;
                    }

                    // Whole coarse periods times (decCoarse + 1) samples each, plus the part of
                    // the current fine period already used. Example: decFine 10, coarse count 8,
                    // decCoarse 4, fine count 1 gives 2 * 5 + 3 = 13.
                    Int32 decFineCounterDiff = (Int32)(decFine - decCoarseCount);
                    // Products are taken in long so that large register values do not overflow
                    // before the cast back to Int32.
                    Int32 decCSamples = (Int32)((decFineCounterDiff * (decCoarse + 1)) +
                            (decCoarse - decFineCount));

                    double decTrigRatio = this.TriggerInterpolatorRatioForUndecimatedClocks;
                    // Adds the half sample for the PDSF phase, the elapsed video decimation
                    // periods scaled by the PDSF rate, and the fractional trigger. The undecimated
                    // ratio lies in [-1, 0], so (1 + ratio) / 2 lies in [0, 0.5].
                    double decSamples = decCSamples + 0.5 * (1 - pdsfDecCount) +
                            (vidDec - 1 - vidDecCount) * pdsfDecRate + (1 + decTrigRatio) / 2;

                    // Dividing by the IQ decimation rate converts input samples to IQ sample
                    // units. An IQDecRate of zero would divide by zero.
                    ratio = decSamples / IQDecRate + graticuleAdj;
                }

                return ratio;
            }
        }


        /// <summary>
        /// get Trigger Interpolator Ratio For Undecimated clocks
        /// </summary>
        public double TriggerInterpolatorRatioForUndecimatedClocks
        {
            get
            {
                double result = 0.0;

                if ((m_ToronadoTrigger != null) && (m_ToronadoTrigger.IsTriggerExternalToToronado == true))
                {
                    // -1 means the latches are not bound; the result then stays 0.
                    int trigInterpCount = this.TriggerInterpolatorCount;

                    if (trigInterpCount != -1)
                    {
                        double diff = trigInterpCount - m_triggerInterpolatorLowCount;
                        double totalDiff = m_triggerInterpolatorHighCount - m_triggerInterpolatorLowCount;

                        // A zero or inverted calibration span gives no interpolation, and the
                        // ratio stays 0.
                        if (totalDiff > 0)
                        {
                            // The count is scaled linearly between the calibrated low and high
                            // counts and clamped to [0, 1]. Example: low 100, high 300, count 250
                            // gives 0.75.
                            result = diff / totalDiff;
                            if (result > 1.0)
                            {
                                result = 1.0;
                            }
                            if (result < 0.0)
                            {
                                result = 0.0;
                            }
                        }
                    }
                }

                // Returned negated, so callers get a value in [-1, 0].
                return -1.0 * result;
            }
        }


        /// <summary>
        /// get Trigger Interpolator Count
        /// </summary>
        public int TriggerInterpolatorCount
        {
            get
            {
                int result = -1;

                // Both latches must be bound; otherwise -1 is returned without touching hardware.
                if ((this.TrigInterpCountLatch != null) && (this.TrigInterpCountLatch.Bound == true) &&
                    (this.LastStretchStatusLatch != null) && (this.LastStretchStatusLatch.Bound == true))
                {
                    int lastStretchStatus = 0;
                    Int32 hwAdjustCount = 0;

                    // Waits one settling period per try until the stretch status reads 0, giving
                    // up after 100 tries. The count is read even when the status never clears.
                    do
                    {
                        hwAdjustCount++;

                        // Tarry takes seconds, hence the division of the millisecond setting by
                        // 1000.
                        PelraRel.Physics.Timing.SystemTimer.Tarry(this.TriggerInterpolatorSettlingInMilliSecs / 1000.0);

                        this.LastStretchStatusLatch.Get(ref lastStretchStatus);

                    }
                    while ((lastStretchStatus != 0) && (hwAdjustCount < 100));

                    int trigInterpCnt = 0;

                    this.TrigInterpCountLatch.Get(ref trigInterpCnt);

                    result = trigInterpCnt;
                }

                return result;
            }
        }


        /// <summary>
        /// get Trigger Interpolator Count maximum value
        /// </summary>
        public int TriggerInterpolatorCountMax
        {
            get
            {
                return m_TriggerInterpolatorCountMax;
            }
        }


        /// <summary>
        /// get Trigger Interpolator Count minimum value
        /// </summary>
        public int TriggerInterpolatorCountMin
        {
            get
            {
                return m_TriggerInterpolatorCountMin;
            }
        }


        /// <summary>
        /// get Trigger Interpolator Settling In Milli Secs
        /// </summary>
        public double TriggerInterpolatorSettlingInMilliSecs
        {
            get
            {
                return m_TriggerInterpolatorSettlingInMilliSecs;
            }
            set
            {
                m_TriggerInterpolatorSettlingInMilliSecs = value;
            }
        }


        /// <summary>
        /// get or sset Trigger Interpolator Enable
        /// </summary>
        public bool TriggerInterpolatorEnable
        {
            get
            {
                return m_TriggerInterpolatorEnable;
            }
            set
            {
                // Without the switch or the DifTrigger the request is ignored, and the stored
                // state is left unchanged.
                if ((m_TrigInterpMainCounterEnable != null) && (m_DifTrigger != null))
                {
                    // Only a change of state touches the hardware, so repeated sets with the same
                    // value write nothing.
                    if (value != m_TriggerInterpolatorEnable)
                    {
                        // The stored flag is updated only when the mux is bound, so an unbound mux
                        // leaves the request ignored and the state unchanged.
                        if (m_DifTrigger.ml_ExtSweepTrigMux.Bound == true)
                        {
                            if (value == true)
                            {
                                // The mux is selected before the counter is started; disabling
                                // only stops the counter and does not restore the mux.
                                m_DifTrigger.ml_ExtSweepTrigMux.Set(7, false);   //  fractional trigger selection
                                m_TrigInterpMainCounterEnable.SwitchPosition = BasicSwitch.PositionEnum.Closed;   //  turn on count of 20Mhz clocks
                            }
                            else
                            {
                                m_TrigInterpMainCounterEnable.SwitchPosition = BasicSwitch.PositionEnum.Opened;   //  turn off count of 20Mhz clocks

                                //  resetrs fractional trigger  logic, triggers will again
                                //  occur at every CPU sample
                                this.SweepCpuPartialSampleLatch.Set(0, false);
                            }

                            m_TriggerInterpolatorEnable = value;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// bind this to HW manager
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            // The subscription lets calibration edits to the high and low counts take effect
            // without rebinding.
            BasicCalFile difTriggerCalFile = AlignDataFactory.Instance.GetCalFile("DifTriggers") as BasicCalFile;
            if (difTriggerCalFile != null)
            {
                difTriggerCalFile.ItemChanged +=
                    new BasicCalFile.ItemChangedEventHandler(this.DifTriggersRowChanged);
            }

            // These latches are expected to be assigned before Bind; a null one throws here.
            this.TrigInterpCountLatch.Bind(hwMgr);
            this.LastStretchStatusLatch.Bind(hwMgr);
            this.SweepCpuPartialSampleLatch.Bind(hwMgr);
            this.DecimationCounterAtTriggerLatch.Bind(hwMgr);

            //  Setup TrigInterpMainCounterEnable switch reference
            m_TrigInterpMainCounterEnable = hwMgr.GetHardware("TrigInterpMainCounterEnable") as BasicSwitch;

            //  Setup ToronadoDigitalIf reference
            m_ToronadoDigitalIf = hwMgr.GetHardware("ToronadoDigitalIf") as ToronadoDigitalIf;

            //  Setup ToronadoDmaDriver reference
            m_ToronadoDmaDriver = hwMgr.GetHardware("ToronadoDmaDriver") as ToronadoDmaDriver;

            //  Setup Toronado trigger reference
            m_ToronadoTrigger = hwMgr.GetHardware("ToronadoTrigger") as ToronadoTrigger;

            //  Setup DifTrigger reference
            m_DifTrigger = hwMgr.GetHardware("DifTrigger") as DifTrigger;
        }


        /// <summary>
        /// update Trigger Interpolator Count
        /// </summary>
        public void UpdateTriggerInterpolatorCount()
        {
            if ((this.SweepCpuPartialSampleLatch != null) && (this.SweepCpuPartialSampleLatch.Bound == true))
            {
                // Writing 0 and then 1 pulses the latch, rearming the partial sample logic for the
                // next count.
                this.SweepCpuPartialSampleLatch.Set(0, false);

                this.SweepCpuPartialSampleLatch.Set(1, false);
            }
        }


        /// <summary>
        /// event handler when DIff Triggers cal file row is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DifTriggersRowChanged(object sender, CalFileChangedEventArgs e)
        {
            Int32 index = e.Index;
            // Only rows 1 and 2 hold the high and low counts; every other row is ignored.
            if ((index > 0) && (index <= 2))
            {
                double row_value = e.Value;

                switch (index)
                {
                    case 1 :            //  fractional trigger high count
                        // Row values are doubles truncated toward zero.
                        m_triggerInterpolatorHighCount = (Int32)row_value;
                        break;

                    case 2:             //  fractional trigger low count
                        m_triggerInterpolatorLowCount = (Int32)row_value;
                        break;
               }
            }
        }
    }
}
