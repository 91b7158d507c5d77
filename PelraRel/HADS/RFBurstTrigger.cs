/*
 * Drives an RF burst trigger through five latches and a 12-bit level DAC, and keeps calibration
 * tables for turning a requested trigger level into a DAC code. Bind wires the four calibration
 * files to row-changed handlers, which fill the tables, and looks up the DAC, output mux, gain
 * compensator, IF mux route and diagnostics ADC by name. Bind must run before Init or any setter,
 * since the setters use those references without checking them. SetRFBurstTriggerLevel
 * interpolates in the table that matches the current IF output. SetRFBurstTriggerDacCurveFit
 * instead evaluates a polynomial fitted to built-in points. RFBurstTriggerDacAlign searches the
 * DAC range for the comparator switching point.
 */
using System;
using PelraRel.Physics.Logging;
using System.Diagnostics;
using PelraRel.Physics;
using PelraRel.Physics.Timing;

namespace HADS
{
    public class RFBurstTrigger : LogicalMeasHW
    {
        /// <summary>
        /// These five latches are public and are set from outside this class. Bind calls Bind on
        /// each one without a null check, so all five must be assigned before Bind runs.
        /// </summary>
        public Latch m_BctTriggerDacReadBack = null;
        public Latch m_RelBctTriggerEnable = null;
        public Latch m_RelBctTriggerLevel = null;
        public Latch m_RelBctTriggerPeakHoldTime = null;
        public Latch m_RelBctTriggerPeakHoldClear = null;
        /// <summary>
        /// Looked up by name in Bind with 'as', so any of these is null if the hardware manager has
        /// no item of that name and type.
        /// </summary>
        private BasicMux m_BctTriggerOutSelect = null;
        private Dac12Bit m_BctTriggerLevelDac = null;
        private GainCompensator m_GainCompensator = null;
        private IFMuxSignalRoute m_IFMuxSigRt = null;
        private SAFecDiagnosticsRev4 m_FecDiagMux = null;

        /// <summary>
        /// Tables filled one row at a time by the calibration-file handlers below. A calibration
        /// row n (1-based) lands at index n-1. The plain pair serves the narrow-band IF output and
        /// the WB255 pair serves every other IF output.
        /// </summary>
        private int[] m_RFBurstTriggerDacValues;
        private double[] m_RFBurstTriggerSettings;
        private int[] m_RFBurstWB255TriggerDacValues;
        private double[] m_RFBurstWB255TriggerSettings;
        /// <summary>
        /// Sizes all four tables and the curve-fit point array. fillArray supplies exactly 81
        /// pairs, so the value must stay at 81 or below.
        /// </summary>
        int CFSIZE;

        /// <summary>
        /// Only allocates the tables. The tables stay zero until the calibration files raise
        /// ItemChanged, and the hardware references stay null until Bind.
        /// </summary>
        public RFBurstTrigger()
        {
            CFSIZE = 81;
            PhysicsTrace.Trace(
                TraceEventType.Information,
                "Constructing RFBurstTrigger object");
            m_RFBurstTriggerDacValues = new int[CFSIZE];
            m_RFBurstTriggerSettings = new double[CFSIZE];
            m_RFBurstWB255TriggerDacValues = new int[CFSIZE];
            m_RFBurstWB255TriggerSettings = new double[CFSIZE];
        }

        /// <summary>
        /// Direct access to the raw level DAC code, with no range clamp on writes.
        /// </summary>
        public int RFBurstTriggerDac
        {
            get
            {
                return m_BctTriggerLevelDac.CurrentDacValue;
            }
            set
            {
                m_BctTriggerLevelDac.CurrentDacValue = value;
            }
        }

        /// <summary>
        /// Reads true only when the latch holds exactly 1.
        /// </summary>
        public bool RelBctTriggerEnable
        {
            get
            {
                return (m_RelBctTriggerEnable.Value == 1);
            }
            set
            {
                ulong val = (uint)(value ? 1 : 0);
                // Writes the latch and pauses only on a real change, so repeated sets of the same
                // state cost no settle delay.
                if (val != m_RelBctTriggerEnable.Value)
                {
                    m_RelBctTriggerEnable.Set(val, false);
                    SystemTimer.Tarry(0.005); // stabilize trigger level
                }
            }
        }

        /// <summary>
        /// The latch holds the level in tenths with the sign dropped: raw 100 reads as -10.0.
        /// </summary>
        public double RelBctTriggerLevel
        {
            get
            {
                return (-0.1) * m_RelBctTriggerLevel.Value;
            }
            set
            {
                uint minVal = 1;
                uint maxVal = 1000;

                uint newVal;
                // Dividing by -0.1 turns a negative level into a positive count. For example, -10
                // becomes 100.0, which rounds to 100. Levels above -0.1, including any positive
                // level, clamp to 1, and levels below -100 clamp to 1000.
                double temp = value / (-0.1);
                if (temp < minVal)
                {
                    newVal = minVal;
                }
                else if (temp > maxVal)
                {
                    newVal = maxVal;
                }
                else
                {
                    newVal = (uint)(temp + 0.5);
                }
                // Skips the latch write when the value is unchanged.
                if (m_RelBctTriggerLevel.Value != newVal)
                {
                    m_RelBctTriggerLevel.Set(newVal, false);
                }
            }
        }

        /// <summary>
        /// A raw value of 0 stands for a time of 0. Otherwise the time and the raw value are
        /// reciprocal through the same constant in the getter and the setter.
        /// </summary>
        public double RelBctTriggerPeakHoldTime
        {
            get
            {
                double val;
                double aConstant = 14602.8888064; // fsfseg=fsf/(2^(ln 10 * log2(10)) * logsfseg)

                if (m_RelBctTriggerPeakHoldTime.Value == 0)
                {
                    val = 0;
                }
                else
                {
                    val = aConstant / m_RelBctTriggerPeakHoldTime.Value;
                }
                return val;
            }
            set
            {
                uint internalValue;
                uint minInternalValue = 1;
                uint maxInternalValue = 0xFFFFFF;
                double realValue = value;
                double aConstant = 14602.8888064; // fsfseg=fsf/(2^(ln 10 * log2(10)) * logsfseg)

                if (realValue == 0)
                {
                    internalValue = 0;
                }
                else
                {
                    // The cast truncates. For example, 0.1 gives 14602.8888064 / 0.1 = 146028.888,
                    // stored as 146028, which reads back as about 0.1000006. Times too long to
                    // reach 1 clamp to 1, and times short enough to exceed 24 bits clamp to
                    // 0xFFFFFF.
                    internalValue = (uint)(aConstant / realValue);
                    if (internalValue < minInternalValue)
                    {
                        internalValue = minInternalValue;
                    }
                    else if (internalValue > maxInternalValue)
                    {
                        internalValue = maxInternalValue;
                    }
                }
                // The peak-hold clear is pulsed only when the stored raw value actually changes.
                if (m_RelBctTriggerPeakHoldTime.Value != internalValue)
                {
                    m_RelBctTriggerPeakHoldTime.Set(internalValue, false);

                    // clear the peak hold when we update the time since
                    // the rate affects the trigger level signal
                    m_RelBctTriggerPeakHoldClear.Set(1, false);
                }
            }
        }

        /// <summary>
        /// The incoming value is ignored, and every assignment writes 1 to the clear latch.
        /// </summary>
        public uint RelBctTriggerPeakHoldClear
        {
            set
            {
                // whenever it is a 1, it is triggered
                m_RelBctTriggerPeakHoldClear.Set(1, false);
            }
        }

        public int MaxRFBurstTriggerDac
        {
            get
            {
                return m_BctTriggerLevelDac.MaxDacValue;
            }
        }

        /// <summary>
        /// Subscribes the four calibration tables before looking up the hardware, so rows delivered
        /// later still reach this object. Only files found as BasicCalFile are subscribed.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile bcf = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("IFMuxRFBurstTriggerDac") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (bcf != null)
            {
                bcf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(this.IFMuxRFBurstTriggerDacRowChanged);
            }
            bcf = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("IFMuxRFBurstWB255TriggerDac") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (bcf != null)
            {
                bcf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(this.IFMuxRFBurstWB255TriggerDacRowChanged);
            }
            bcf = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("IFMuxRFBurstTriggerMode") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (bcf != null)
            {
                bcf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(this.IFMuxRFBurstTriggerModeRowChanged);
            }
            bcf = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("IFMuxRFBurstWB255TriggerMode") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (bcf != null)
            {
                bcf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(this.IFMuxRFBurstWB255TriggerModeRowChanged);
            }
            m_BctTriggerDacReadBack.Bind(hwMgr);
            m_RelBctTriggerEnable.Bind(hwMgr);
            m_RelBctTriggerLevel.Bind(hwMgr);
            m_RelBctTriggerPeakHoldTime.Bind(hwMgr);
            m_RelBctTriggerPeakHoldClear.Bind(hwMgr);
            // The hardware is resolved by name on each Bind, which replaces any earlier
            // references.
            m_BctTriggerOutSelect = hwMgr.GetHardware("IFMuxRFBurstTrigOutSel") as BasicMux;
            m_BctTriggerLevelDac = hwMgr.GetHardware("IFMuxRFBurstTrigLevelDac") as Dac12Bit;
            m_GainCompensator = hwMgr.GetHardware("GainCompensator") as GainCompensator;
            m_IFMuxSigRt = hwMgr.GetHardware("IFMuxSignalRoute") as IFMuxSignalRoute;
            m_FecDiagMux = hwMgr.GetHardware("SAFecDiagnostics") as SAFecDiagnosticsRev4;
        }

        /// <summary>
        /// Needs Bind first. Parks the DAC at its maximum, then writes the enable latch directly so
        /// that no settle delay is taken. It then sets the level to -10 (raw 100) and the hold time
        /// to 0.1 (raw 146028). The hold-time setter also pulses the peak-hold clear if the value
        /// changed.
        /// </summary>
        public override void Init()
        {
            ResetRFBurstTriggerDac();
            m_RelBctTriggerEnable.Set(0, false);
            RelBctTriggerLevel = -10;
            RelBctTriggerPeakHoldTime = .1;
        }

        /// <summary>
        /// Settings entries 1, 2 and 3 come from calibration rows 2, 3 and 4 of the matching mode
        /// file. They are the reference level, the attenuation step per table entry and the last
        /// usable table index.
        /// </summary>
        public void SetRFBurstTriggerLevel(double arg)
        {
            uint lowerEntry = 0;
            uint upperEntry = 0;
            uint dummyZero = 0;
            // The IF_ZERO output uses the main settings and table; any other IF output uses the
            // WB255 ones.
            double[] settings = (m_IFMuxSigRt.IFOutputMux == PelraRel.Physics.IFMuxOutput.NarrowBandOut) ? m_RFBurstTriggerSettings : m_RFBurstWB255TriggerSettings;
            uint maxIndex = (uint)settings[3];
            uint rfBurstIfAttenStep = (uint)settings[2];
            uint minVal = (uint)m_BctTriggerLevelDac.MinDacValue;
            uint maxVal = (uint)m_BctTriggerLevelDac.MaxDacValue;
            double rfBurstTriggerRef = settings[1];
            double dacValue;
            double ifAttenIdx;
            double rfBurstTrigRateDacRef;
            double trigLevel = arg;
            double sysGain = m_GainCompensator.CurrentSystemGainInDB;
            double ampGain = m_GainCompensator.CurrentFlatnessLossInDB;
            double totalGain = m_GainCompensator.GetFEGainInDB();
            double ifErr = m_IFMuxSigRt.GetAuxIFOutAttenErr();

            // Converts the gain-corrected level into a fractional table position. For example,
            // with level -41, FE gain 0, reference 0, error 0 and step 2, the result is -20.5,
            // which is negated to index 20.5.
            rfBurstTrigRateDacRef = (trigLevel + totalGain - rfBurstTriggerRef - ifErr) / rfBurstIfAttenStep;

            ifAttenIdx = rfBurstTrigRateDacRef * -1;
            // The bracketing pair is always one entry apart. An index below 0 uses entries 0 and
            // 1, and an index at or past maxIndex uses the last segment. In both cases the line
            // through that pair is extended, not held flat.
            if (ifAttenIdx < dummyZero)
            {
                lowerEntry = dummyZero;
                upperEntry = dummyZero + 1;
            }
            else if (ifAttenIdx >= maxIndex)
            {
                lowerEntry = maxIndex - 1;
                upperEntry = maxIndex;
            }
            else
            {
                lowerEntry = (uint)ifAttenIdx;
                upperEntry = lowerEntry + 1;
            }

            // Linear interpolation between the bracketing DAC entries. At index 20.5 this gives
            // table[20] + 0.5 × (table[21] − table[20]). The divisor is always 1.
            if (m_IFMuxSigRt.IFOutputMux == PelraRel.Physics.IFMuxOutput.NarrowBandOut)
            {
                dacValue = m_RFBurstTriggerDacValues[lowerEntry]
                        + (ifAttenIdx - lowerEntry) * (m_RFBurstTriggerDacValues[upperEntry] - m_RFBurstTriggerDacValues[lowerEntry]) / (upperEntry - lowerEntry);
            }
            else
            {
                dacValue = m_RFBurstWB255TriggerDacValues[lowerEntry]
                        + (ifAttenIdx - lowerEntry) * (m_RFBurstWB255TriggerDacValues[upperEntry] - m_RFBurstWB255TriggerDacValues[lowerEntry]) / (upperEntry - lowerEntry);
            }

            // The interpolated code is clamped to the DAC's own range before it is truncated to
            // int.
            if (dacValue > maxVal)
            {
                dacValue = maxVal;
            }
            else if (dacValue < minVal)
            {
                dacValue = minVal;
            }
            m_BctTriggerLevelDac.CurrentDacValue = (int)dacValue;
        }

        #region Polynomial Fit
        /// <summary>
        /// One (x, y) sample for the least-squares fit.
        /// </summary>
        protected struct Point2D
        {
            public double x, y;

            public Point2D(double x1, double y1)
            {
                x = x1;
                y = y1;
            }
        }

        /// <summary>
        /// Does nothing when Bind has not found the level DAC. Each call rebuilds the 81 fit points
        /// and solves the fit again before evaluating it.
        /// </summary>
        public void SetRFBurstTriggerDacCurveFit(double level)
        {
            double x2, x3, x4, x5, x6, x7, x8;

            double level1 = 0;
            int numCoefficients = 7;
            Mapack.Matrix coefficients;
            Point2D[] dataPoints = new Point2D[CFSIZE];

            if (m_BctTriggerLevelDac != null)
            {
                double sysGain = m_GainCompensator.CurrentSystemGainInDB;
                double ampGain = m_GainCompensator.CurrentFlatnessLossInDB;
                double totalGain = m_GainCompensator.GetFEGainInDB();
                double ifAtten = m_IFMuxSigRt.AuxIFOutAtten;

                // Shifts the requested level by the front-end gains and the aux IF attenuation, so
                // the polynomial is evaluated in the same units as the fit points' x values.
                level1 = level + totalGain + sysGain - ampGain - ifAtten;

                fillArray(dataPoints);
                // Seven coefficients give a sixth-order polynomial. Row k of the result multiplies
                // level1 to the power k.
                coefficients = GenerateCoefficients(dataPoints, numCoefficients);

                x2 = coefficients[0, 0];
                x3 = coefficients[1, 0];
                x4 = coefficients[2, 0];
                x5 = coefficients[3, 0];
                x6 = coefficients[4, 0];
                x7 = coefficients[5, 0];
                x8 = coefficients[6, 0];

                // The polynomial value is scaled by 1/0.00044 and truncated to an int DAC code.
                m_BctTriggerLevelDac.CurrentDacValue = (int)((x2 + x3 * level1 + x4 * level1 * level1 +
                    x5 * level1 * level1 * level1 + x6 * level1 * level1 * level1 * level1 +
                    x7 * level1 * level1 * level1 * level1 * level1 +
                    x8 * level1 * level1 * level1 * level1 * level1 * level1) / 0.00044);
            }
        }
        #endregion
        /// <summary>
        /// Maximum is the parked value that Init and the end of the align routine both return the
        /// DAC to.
        /// </summary>
        public void ResetRFBurstTriggerDac()
        {
            if (m_BctTriggerLevelDac != null)
            {
                m_BctTriggerLevelDac.CurrentDacValue = m_BctTriggerLevelDac.MaxDacValue;
            }
        }

        /// <summary>
        /// Sweeps the level DAC with its output routed to the readback latch and returns the
        /// midpoint of two confirmed switching points. The ADC reading taken at that midpoint is
        /// written into adcRd. The method leaves the DAC at maximum and the mux at 0.
        /// </summary>
        public int RFBurstTriggerDacAlign(int startVal, ref uint adcRd)
        {
            int result;
            const int numDacSteps = 200;
            const int maxNoiseCount = 47;
            int count;
            int rising = 0;
            int falling = 0;

            // Mux 1 routes the DAC to the readback latch. Setting the aux IF attenuation to its
            // reference value keeps the sweep conditions fixed.
            m_BctTriggerOutSelect.CurrentMuxValue = 1;	// sight to the TrigLevelDAC
            m_IFMuxSigRt.SetAuxIFOutAttenToRefValue();
            // search for falling
            for (int i = startVal; i >= m_BctTriggerLevelDac.MinDacValue; --i)
            {
                // Stepping down from startVal, the first code that reads 1 and then reads 1 on at
                // least 47 of 48 further samples is stored in rising. If none qualifies, rising
                // stays 0.
                m_BctTriggerLevelDac.CurrentDacValue = i;
                if (m_BctTriggerDacReadBack.Value == 1)
                {
                    count = 0;
                    // result is only the sample counter here. The inclusive bound gives 48
                    // samples, so at most one contrary reading is tolerated.
                    for (result = 0; result <= maxNoiseCount; ++result)
                    {
                        if (m_BctTriggerDacReadBack.Value == 1)
                        {
                            ++count;
                        }
                    }
                    if (count >= maxNoiseCount)
                    {
                        rising = i;
                        break;
                    }
                }
            }

            // find last good Dac value making sure that
            // it is not less then our Dac range
            startVal = rising - numDacSteps;
            // The upward sweep starts 200 codes below the first point, clamped to the DAC minimum,
            // so that it approaches the switching point from the other side.
            startVal = (startVal < m_BctTriggerLevelDac.MinDacValue) ? m_BctTriggerLevelDac.MinDacValue : startVal;

            // this time search for a rising dac value
            for (int i = startVal; i <= m_BctTriggerLevelDac.MaxDacValue; ++i)
            {
                // The first code that reads 0 and then stays 0 on at least 47 of 48 samples is
                // stored in falling. If none qualifies, falling stays 0.
                m_BctTriggerLevelDac.CurrentDacValue = i;
                if (m_BctTriggerDacReadBack.Value == 0)
                {
                    count = 0;
                    for (result = 0; result <= maxNoiseCount; ++result)
                    {
                        if (m_BctTriggerDacReadBack.Value == 0)
                        {
                            ++count;
                        }
                    }
                    if (count >= maxNoiseCount)
                    {
                        falling = i;
                        break;
                    }
                }
            }

            // use average of rising and falling reading
            // for our final database value
            int point = (rising + falling) / 2;
            // The midpoint uses integer division. For example, rising 1500 and falling 1481 give
            // 1490.
            m_BctTriggerLevelDac.CurrentDacValue = point;
            SystemTimer.Tarry(0.01);	// wait for circuit to stabilize
            // The diagnostics ADC is read only after the pause at the midpoint code.
            adcRd = m_FecDiagMux.FecPeakDetectAdc;
            // Parks the DAC at maximum and restores mux 0 after the reading, whatever the search
            // found.
            ResetRFBurstTriggerDac();
            m_BctTriggerOutSelect.CurrentMuxValue = 0;
            return point;
        }

        #region Curve Fit functions
        /// <summary>
        /// Least squares by the normal equations: X is the Vandermonde matrix of x^0 to x^(n-1),
        /// and the coefficients are (XᵀX)⁻¹XᵀY. The result is returned as a numCoefficients×1
        /// column.
        /// </summary>
        private Mapack.Matrix GenerateCoefficients(Point2D[] dataPoints, int numCoefficients)
        {
            // Coefficient Matrix - will be row vector
            double[] result = new double[numCoefficients];

            Mapack.Matrix X = new Mapack.Matrix(dataPoints.Length, numCoefficients);
            Mapack.Matrix Y = new Mapack.Matrix(dataPoints.Length, 1);
            Mapack.Matrix Xt, XtXinv, XtXinvXt, constants;
            for (int i = 0; i < dataPoints.Length; i++)
            {
                for (int k = 0; k < numCoefficients; k++)
                {
                    // Column k holds x^k, so coefficient row 0 is the constant term.
                    X[i, k] = Math.Pow(dataPoints[i].x, k);
                }
            }

            for (int i = 0; i < dataPoints.Length; i++)
            {
                Y[i, 0] = dataPoints[i].y;
            }

            Xt = X.Transpose();

            XtXinv = Xt * X;
            // Only an exactly singular XᵀX skips the inversion. In that case a freshly allocated
            // column matrix is returned in place of a solution.
            if (XtXinv.Determinant == 0)
            {
                constants = new Mapack.Matrix(numCoefficients, 1);
            }
            else
            {
                XtXinv = XtXinv.Inverse;
                XtXinvXt = XtXinv * Xt;
                constants = XtXinvXt * Y;
            }

            for (int i = 0; i < numCoefficients; i++)
            {
                result[i] = constants[i, 0];
            }
            return constants;
        }

        /// <summary>
        /// Calibration indices are 1-based. Index 0 or below is ignored, and row n is stored,
        /// truncated to int, at n-1.
        /// </summary>
        private void IFMuxRFBurstTriggerDacRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int idx = e.Index;

            if (idx <= 0)
            {
                return;
            }
            double val = e.Value;
            m_RFBurstTriggerDacValues[idx - 1] = (int)val;
        }

        /// <summary>
        /// Stores mode rows as doubles. Rows 2, 3 and 4 become the reference level, step and max
        /// index used by SetRFBurstTriggerLevel for the narrow-band output.
        /// </summary>
        private void IFMuxRFBurstTriggerModeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int idx = e.Index;

            if (idx <= 0)
            {
                return;
            }
            double val = e.Value;
            m_RFBurstTriggerSettings[idx - 1] = val;
        }

        /// <summary>
        /// Same 1-based to 0-based mapping as the narrow-band DAC table, feeding the table used for
        /// every non-narrow-band IF output.
        /// </summary>
        private void IFMuxRFBurstWB255TriggerDacRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int idx = e.Index;

            if (idx <= 0)
            {
                return;
            }
            double val = e.Value;
            m_RFBurstWB255TriggerDacValues[idx - 1] = (int)val;
        }

        /// <summary>
        /// Fills the WB255 settings that SetRFBurstTriggerLevel picks whenever the IF output is not
        /// narrow-band.
        /// </summary>
        private void IFMuxRFBurstWB255TriggerModeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int idx = e.Index;

            if (idx <= 0)
            {
                return;
            }
            double val = e.Value;
            m_RFBurstWB255TriggerSettings[idx - 1] = val;
        }
        #endregion

        #region Data Points
        /// <summary>
        /// Pairs m[i] as x with magnitude[i] as y for the curve fit. Each array holds 81 values, so
        /// Points must not be longer.
        /// </summary>
        private void fillArray(Point2D[] Points)
        {
            double[] m = {9.12306278,     7.90833209,     6.79990055,
5.7621014,       4.72904209,     3.72981705,     2.71599282,
1.72290265,      0.708125438,    -0.282084495,  -1.29819587,
-2.29163704,     -3.30395913,    -4.30245452,   -5.31421285,
-6.3077139,      -7.31947756,    -8.30943394,   -9.32151579,
-10.3168866,     -11.308131,     -12.3237871,   -13.3115441,
-14.3203524,     -15.3017091,    -16.2937404,   -17.305145,
-18.296849,      -19.2990893,    -20.266558,    -21.2777144,
-22.2667631,     -23.2756653,    -24.2639177,   -25.2961456,
-26.3083354,     -27.304442,     -28.3102245,   -29.3007686,
-30.2955903,     -31.2866174,    -32.2934451,   -33.2866608,
-34.2846154,     -35.2818251,    -36.289979,    -37.2899286,
-38.2894295,     -39.2806478,    -40.2901676,   -41.2975395,
-42.2579375,     -43.2824918,    -44.3254541,   -45.2982612,
-46.2409671,     -47.4114636,    -48.2561517,   -49.3330547,
-50.2150589,     -51.3081584,    -52.282199,    -53.3324544,
-54.2585951,     -55.3216302,    -56.2985355,   -57.659016,
-58.0666824,     -59.2230411,    -60.3489219,   -61.2922606,
-62.2465929,     -63.5284465,    -64.2008221,   -65.406849,
-66.0935319,     -67.5825407,    -69.3640042,   -70.8797977,
-71.5718681,     -71.8503422 };

            double[] magnitude = { 1.6138605,     1.6107125,      1.607388,
1.6037173,       1.5993893,      1.5943386,      1.5882281,
1.5812173,       1.5727766,      1.5630646,      1.5516709,
1.5391598,       1.5248767,      1.5088165,      1.4901975,
1.4698889,       1.4474973,      1.424238,       1.3993922,
1.3743035,       1.3486786,      1.3222086,      1.296094,
1.2693338,       1.2432033,      1.217137,       1.1908604,
1.1655324,       1.1399105,      1.1156136,      1.0900936,
1.064997,        1.0394963,      1.0145094,      0.98866948,
0.96336584,      0.93864044,     0.91353791,     0.8888797,
0.86399536,      0.83894981,     0.81345506,     0.78853254,
0.76319321,      0.73852836,     0.71325,        0.68854551,
0.66328988,      0.63843439,     0.6131244,      0.58759791,
0.5627104,       0.5373741,      0.51263144,     0.48754566,
0.46292475,      0.43776269,     0.41336088,     0.38853812,
0.36430832,      0.3399992,      0.3166291,      0.29343953,
0.27149819,      0.25022605,     0.23014921,     0.21201198,
0.19530101,      0.18072057,     0.16795308,     0.15701123,
0.14766144,      0.13990549,     0.13345878,     0.12814017,
0.12375651,      0.12024001,     0.11736801,     0.11515136,
0.11325133,      0.11181853 };

            for (int i = 0; i < Points.Length; ++i)
                Points[i] = new Point2D(m[i], magnitude[i]);
        }
        #endregion
    }
}
