/*
 * Aligns a VCO synthesizer's LO bias DAC and its pretune DAC, then stores the results in
 * calibration files. The constructor loads four cal files and unpacks the limits table into
 * per-point arrays. The public Execute forces PFD mode and the wide loop filter, then calls the
 * protected Execute, which sets up the synth and runs the bias step before the pretune step. The
 * pretune step measures four DAC points in each of three bands and fits a cubic for each band. It
 * then writes coefficients and VCO sensitivity to the cal files and loads the scaled coefficients
 * into the pretune latches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using HADS;
using Mapack;

namespace PelraRel.SAPhysics.Alignment
{
    [PowerUpAlignAttribute(1)]
    [AlignAllNowAttribute(1)]
    [RequiredPowerUpAlignAttribute(true)]
    [AlignmentGroupAttribute("LO")]
    [AlignmentNameAttribute("PretuneDAC", 1)]
    [AlignmentInstanceAttribute("CrusherPretuneDAC")]
    public class CrusherPretuneDAC : PretuneDAC
    {
        #region Fields
        /// <summary>
        /// Limits table: each flat key packs a point index and a column (N, lower, upper);
        /// LoadAlignLimits unpacks it.
        /// </summary>
        private BasicCalFile m_AlignLimits;
        /// <summary>
        /// Receives four fitted cubic coefficients per band at keys t + (band-1)*4, so band 3 uses
        /// 8..11.
        /// </summary>
        private BasicCalFile m_PretuneDACCoefficients;
        /// <summary>
        /// Keys 1..3 receive the sensitivity for bands 3, 2 and 1, in that order.
        /// </summary>
        private BasicCalFile m_VCOSensitivity;
        /// <summary>
        /// Key 100 supplies the iteration count for zeroing the integrator. Keys from 0 upward
        /// receive (tune voltage, DAC) pairs, eight per band and 24 across all bands.
        /// </summary>
        private BasicCalFile m_AlignValues;

        /// <summary>
        /// Twelve entries, one per measurement point (three bands of four), indexed i + (band-1)*4.
        /// </summary>
        private double[] m_NVals;
        private double[] m_MeanDACLowerLimits;
        private double[] m_MeanDACUpperLimits;
        #endregion

        #region Construction

        public CrusherPretuneDAC(PhysicsServer server)
            : base(server)
        {
            this.m_StatusReporter = StatusReporter.Instance;

            AlignDataFactory alignDataFactory = AlignDataFactory.Instance;

            // These must be fetched before LoadAlignLimits, which reads m_AlignLimits.
            m_AlignLimits = (BasicCalFile)alignDataFactory.GetCalFile("VCOPretuneCalCrusherLimit");
            m_PretuneDACCoefficients = (BasicCalFile)alignDataFactory.GetCalFile("VCOPretuneCalCrusher3Point");
            m_VCOSensitivity = (BasicCalFile)alignDataFactory.GetCalFile("VCOSensitivity");
            m_AlignValues = (BasicCalFile)alignDataFactory.GetCalFile("VCOPretuneCalCrusherAlignValues");
            LoadAlignLimits();
        }

        /// <summary>
        /// Splits each key as key/3 → point index and key%3 → column. Example: key 7 → index 2,
        /// column 1 → lower limit of point 2. Keys must stay below 36, or the 12-entry arrays throw
        /// on indexing. Points absent from the table keep 0.
        /// </summary>
        private void LoadAlignLimits()
        {
            m_NVals = new double[12];
            m_MeanDACLowerLimits = new double[12];
            m_MeanDACUpperLimits = new double[12];
            Dictionary<int, double> table = m_AlignLimits.GetTable();
            foreach (var item in table)
            {
                int index = (item.Key / 3);
                int column = (item.Key % 3);
                switch (column)
                {
                    case 0:
                        m_NVals[index] = item.Value;
                        break;
                    case 1:
                        m_MeanDACLowerLimits[index] = item.Value;
                        break;
                    case 2:
                        m_MeanDACUpperLimits[index] = item.Value;
                        break;
                }
            }
        }
        #endregion

        #region AlignmentAlgorithm Overrides

        /// <summary>
        /// Runs only if RunBegin allows it, and calls RunEnd on every path. The bias DAC is set
        /// before the pretune DAC is measured. Exceptions are reported through insertError and not
        /// rethrown. The finally block restores the static ForceRefDitherOff, which every
        /// data-acquisition segment shares, along with the per-synth flags.
        /// </summary>
        protected void Execute(CrusherVCOSynthesizer synth)
        {

            if (RunBegin())
            {
                try
                {
                    synth.SuppressUnlockReporting = true;
                    synth.SpecifyLOFreqs = true;
                    synth.GateMethod = GateMethod.SingleSweep;
                    CrusherVCOSynthLODataAcqSegment.ForceRefDitherOff = true;

                    AlignLOBiasDAC(synth);
                    AlignPretuneDAC(synth);

                    synth.SuppressUnlockReporting = false;
                    synth.CalculateFNPhaseShift();

                    this.UpdateDateTimeAndTempOfLastAlignment();
                }
                catch (Exception ex)
                {
                    insertError(ReportEnumType.ALIGNMENT_ALGORITHM_ERROR, this.GetType().ToString() + ": General Exception - " + ex.Message);
                }
                finally
                {
                    CrusherVCOSynthLODataAcqSegment.ForceRefDitherOff = false;
                    synth.SpecifyLOFreqs = false;
                    synth.SuppressUnlockReporting = false;
                    RunEnd();
                }
            }
            else
            {
                RunEnd();
            }
        }


        /// <summary>
        /// For bands 3, 2 and 1, the four points are measured from i=3 down to i=0. The starting
        /// offset for each point comes from the synth's cubic evaluated at N. Each point settles
        /// the pretune offset by zeroing the integrator and is then checked against its limits. The
        /// resulting (tune voltage, DAC) pairs are fitted to a cubic, and sensitivity comes from
        /// the tune-voltage span between the first and last points. Any failure propagates, but the
        /// finally block still calls Update on all three cal files.
        /// </summary>
        public override void AlignPretuneDAC(VCOSynthesizer synthesizer)
        {
            int column = 0;
            int sensitivityColumn = 0;
            int tuneDelay = 5;
            int niter = (int)m_AlignValues.GetValue(100);

            StringBuilder errorStr = new StringBuilder();

            CrusherVCOSynthesizer synth = (CrusherVCOSynthesizer)synthesizer;
            synth.UseTransitionSegments = true;
            try
            {
                int numCoefficients = 4;
                Point2D[] pts = new Point2D[numCoefficients];
                Matrix Coefficients = new Matrix(4, 1);
                int index = 0;

                // Coefficients holds whichever band was fitted last. Because the loop ends at band
                // 1, band 1's fit is the one scaled and latched after the loop.
                for (int band = 3; band > 0; band--)
                {
                    BandBreakInfo bbi = synth.BandBreaks[band];

                    string err = "";
                    index = 0;
                    double tvoltToDac = 0;
                    double tvoltFromDac = 0;
                    
                    double[] firstAttempt = new double[4];

                    // Fills firstAttempt with the synth's current cubic for this band. It is used
                    // only to seed the starting register value.
                    synth.FindPretuneCoeffs(0, band, firstAttempt);
                    for (int i = (numCoefficients-1); i > -1; i--)
                    {
                        int regVal;
                        // Example: band 2, i=3 reads point 7. The tune frequency is N × 200 MHz.
                        double n = m_NVals[i + (band-1) * 4];
                        double lowerLimit = m_MeanDACLowerLimits[i + (band - 1) * 4];
                        double upperLimit = m_MeanDACUpperLimits[i + (band - 1) * 4];
                        double freq = n * 200e6;
                        double tempered1 = (double)(firstAttempt[1] * n);
                        double tempered2 = (double)(firstAttempt[2] * n * n);
                        double tempered3 = (double)(firstAttempt[3] * n * n * n);
                        // Start value = c0 + c1·N + c2·N² + c3·N³, truncated to int.
                        regVal = (int)(firstAttempt[0] + tempered1 + tempered2 + tempered3);
                        int numRetry = 0;
                        // At most five attempts per point. Each failure, including an
                        // out-of-limits result, adds 1000 to the start value before the next try,
                        // and success sets numRetry back to 0 to leave the loop.
                        do
                        {
                            try
                            {
                                // Only the very first point tunes once with transition segments
                                // on. Later tunes run with them off until the finally block turns
                                // them back on.
                                if (i == (numCoefficients - 1) && band == 3) // firstPass
                                {
                                    synth.Tune(freq, band, 0, LOMode.CW);
                                    synth.UseTransitionSegments = false;
                                    Thread.Sleep(10);
                                    
                                }

                                // The loop-gain latch is cleared, locked and strobed before
                                // tuning, then unlocked after the tune. The order keeps the tune
                                // from changing loop gain.
                                synth.LoopGainControlLatch.Set(0, false);
                                synth.LoopGainControlLatch.Lock = true;
                                synth.StrobeLatch.Set(4, false);
                                Thread.Sleep(tuneDelay);

                                LODataAcqSegment ldas = synth.Tune(freq, band, 0, LOMode.CW);
                                synth.LoopGainControlLatch.Lock = false;
                                synth.PretuneOffset = regVal;
                                Thread.Sleep(tuneDelay);
                                tvoltToDac = 0;
                                // Adjusts PretuneOffset, starting from regVal, until the
                                // integrator voltage is zeroed, and returns the tune voltage
                                // through tvoltToDac. The settled offset is read back as meanDAC.
                                synth.ZeroIntegratorVoltage(ldas, 10000, ref tvoltToDac, false, synth.PretuneOffset, 0, false, niter);
                                double meanDAC = synth.PretuneOffset;
                                if (meanDAC < lowerLimit || meanDAC > upperLimit)
                                {
                                    string message = string.Format("Alignment point is out of bounds: measured = {0}, lower = {1}, upper = {2}",
                                                                    meanDAC,
                                                                    lowerLimit,
                                                                    upperLimit);
                                    errorStr.Append(Environment.NewLine);
                                    errorStr.AppendFormat(message);
                                    // Thrown inside the retry try, so it only counts as one failed
                                    // attempt. Each out-of-limits attempt also appends its message
                                    // to the log.
                                    throw new Exception(message);

                                }

                                pts[index++] = new Point2D(tvoltToDac, meanDAC);
                                m_AlignValues.SetValue(column++, tvoltToDac, true);
                                m_AlignValues.SetValue(column++, meanDAC, true);
                                errorStr.Append(Environment.NewLine);
                                errorStr.AppendFormat("{0}, {1}", tvoltToDac, meanDAC);

                                numRetry = 0;
                            }
                            catch (Exception ex)
                            {
                                numRetry++;
                                regVal = regVal + 1000;
                                err = ex.Message.ToString();
                            }
                        } while (numRetry > 0 && numRetry < 5);
                        if (numRetry > 0)
                        {
                            throw new Exception(err);
                        }
                        // The first point measured (i=3) and the last (i=0) record the synth tune
                        // voltage; the sensitivity below uses the span between them.
                        if ((i == (numCoefficients - 1))) //first pass
                        {
                            tvoltFromDac = synth.TuneVoltage;
                        }
                        else if (i == 0)
                        {
                            tvoltToDac = synth.TuneVoltage;
                        }
                        
                    }
                    // Fits DAC as a cubic in tune voltage through the four points of this band.
                    Coefficients = GenerateCoefficients(pts, numCoefficients);
                    errorStr.Append(Environment.NewLine);

                    for (int t = 0; t < numCoefficients; t++)
                    {
                        double coef = Coefficients[(t), 0];
                        m_PretuneDACCoefficients.SetValue(t + (band-1) * 4, coef, true);
                        errorStr.AppendFormat("{0}, ", coef);
                    }

                    for (int t = numCoefficients; t < 4; t++)
                    {
                        m_PretuneDACCoefficients.SetValue(t + (band - 1) * 4, 0, true);
                    }

                    // Example: a band 1e9 wide with a 4 V span gives 0.125·1e9/4 = 3.125e7. Equal
                    // voltages give Infinity or NaN, because double division does not throw.
                    double alignVcoSens = .125 * (bbi.Stop - bbi.Start) / (tvoltFromDac - tvoltToDac);

                    m_VCOSensitivity.SetValue(sensitivityColumn + 1, alignVcoSens, true);
                    sensitivityColumn++;

                }
                double[] pc = new double[4];
                int[] pcdac = new int[4];

                for (int j = 0; j < 4; j++)
                {
                    pc[j] = Coefficients[j, 0];
                }

                // Converts the real coefficients into integer DAC words for the four pretune
                // latches.
                synth.ScalePretuneCoeffs(pc, pcdac);

                // The loop-control latch is set to 1, the four coefficient latches are written,
                // and it is set to 8, with a strobe after each group to apply the writes.
                synth.LoopCtrlPLPF.Set(1, false);
                synth.StrobeLatch.Set(4, false);
                synth.PretuneOffsetLatch.Set(pcdac[0], false);
                synth.PretuneSlopeLatch.Set(pcdac[1], false);
                synth.LO_PRETUNE_D2.Set(pcdac[2], false);
                synth.LO_PRETUNE_D3.Set(pcdac[3], false);
                synth.StrobeLatch.Set(4, false);
                synth.LoopCtrlPLPF.Set(8, false);
                synth.StrobeLatch.Set(4, false);

                errorStr.Append(Environment.NewLine);
                insertError(ReportEnumType.ALIGNMENT_ALGORITHM, errorStr.ToString());

            }
            catch (Exception ex)
            {
                // Rethrows with the message only, so the caller's catch receives a new exception
                // without the inner stack.
                throw new Exception(ex.Message);
            }
            finally
            {
                synth.UseTransitionSegments = true;
                m_AlignValues.Update();
                m_PretuneDACCoefficients.Update();
                m_VCOSensitivity.Update();
            }
        }

        /// <summary>
        /// Least-squares polynomial fit through the normal equations b = (XᵀX)⁻¹Xᵀy, where column n
        /// of X is xⁿ. With four points and four coefficients, it passes exactly through the points
        /// whenever XᵀX is invertible. A determinant of exactly zero returns a fresh
        /// numCoefficients×1 matrix and does not invert.
        /// </summary>
        protected Mapack.Matrix GenerateCoefficients(Point2D[] tuneVoltVsFreq, int numCoefficients)
        {
            Mapack.Matrix x = new Mapack.Matrix(tuneVoltVsFreq.Length, numCoefficients);
            Mapack.Matrix y = new Mapack.Matrix(tuneVoltVsFreq.Length, 1);
            Mapack.Matrix b;
            Mapack.Matrix xt;
            for (int m = 0; m < tuneVoltVsFreq.Length; m++)
            {
                for (int n = 0; n < numCoefficients; n++)
                {
                    x[m, n] = Math.Pow(tuneVoltVsFreq[m].x, n);
                }
            }
            for (int m = 0; m < tuneVoltVsFreq.Length; m++)
            {
                y[m, 0] = tuneVoltVsFreq[m].y;
            }
            Mapack.Matrix xtx = x.Transpose() * x;
            if (xtx.Determinant == 0)
            {
                b = new Mapack.Matrix(numCoefficients, 1);
            }
            else
            {
                xtx = xtx.Inverse;
                xt = xtx * x.Transpose();

                b = xt * y;
            }
            return b;
        }

        /// <summary>
        /// Writes one "x,y" line per point, ending each with CRLF.
        /// </summary>
        protected string Points2DToString(Point2D[] input)
        {
            StringBuilder sBuild = new StringBuilder();

            for (int i = 0; i < input.Length; i++)
            {
                sBuild.Append(input[i].x);
                sBuild.Append(",");
                sBuild.Append(input[i].y);
                sBuild.Append("\r\n");
            }
            return sBuild.ToString();
        }

        /// <summary>
        /// The catch does not rethrow. Both forced synth modes are cleared on every exit, whether
        /// or not an exception occurred.
        /// </summary>
        public override void Execute()
        {
            CrusherVCOSynthesizer synth = m_hwMgr.GetHardware("Synthesizer") as CrusherVCOSynthesizer;
            try
            {
                m_StatusReporter.ClearLOUnlock();

                synth.ForcePFDMode = true;
                synth.ForceWidePLPF = true;
                this.Execute(synth);
            }
            catch
            {
                synth.ForcePFDMode = false;
                synth.ForceWidePLPF = false;
            }
            finally
            {
                synth.ForcePFDMode = false;
                synth.ForceWidePLPF = false;
            }
        }

        #endregion

        /// <summary>
        /// Program the synth as if we are tuning to f_LO or f_LO/2 and the data acq
        /// segment uses either and IF sweep. We do this because the LO_BIAS_DAC
        /// is only used under these conditions.
        /// </summary>
        protected override void ProgramSynthForAlignLOBiasDAC(VCOSynthesizer synth)
        {
            // Leaves the synth tuned at band 1's start frequency. The stop-frequency tune and the
            // 20 ms wait come first.
            int band = 1;
            BandBreakInfo bbi = synth.BandBreaks[band];
            LODataAcqSegment ldas = synth.Tune(bbi.Stop, band, 0, LOMode.CW);
            Thread.Sleep(20);
            ldas = synth.Tune(bbi.Start, band, 0, LOMode.CW);
        }

        /// <summary>
        /// Picks the VCO reference DAC from temperature with two straight-line fits split at 46,
        /// truncated to int. Examples: 50 → 50·-2.72727 + 245.4545 ≈ 109.09 → 109; 40 → 40·-1.37931
        /// + 183.4483 ≈ 128.28 → 128. It then logs the resulting bias and detector readings and
        /// stores the DAC in key 1 of cal file cf728.
        /// </summary>
        protected override void AlignLOBiasDAC(VCOSynthesizer synth)
        {
            double temperature = synth.Temperature;
            int dacVal;

            double voltageTempBased;

            if (temperature > 46)
            {
               voltageTempBased = temperature * -2.72727 + 245.4545;
            }
            else
            {
              voltageTempBased = temperature * -1.37931 + 183.4483;
            }
            dacVal = (int)voltageTempBased;
            synth.VCOReference.Set(dacVal, false);      // set DAC reference voltage
            
            double vcoBias = synth.BiasVoltage;

            double vcoALC = synth.DetectorVoltage;
            StringBuilder errorBuilder = new StringBuilder();
            errorBuilder.Append(Environment.NewLine);
            errorBuilder.AppendFormat("\tDAC # = {0}, VCO ALC (V) = {1}, Collector Bias(V) = {2}, Temperature = {3}",
                                     dacVal.ToString(),vcoALC.ToString("F5"), vcoBias.ToString("F5"), temperature.ToString("F5"));

            insertError(ReportEnumType.ALIGNMENT_ALGORITHM, errorBuilder.ToString());
           BasicCalFile cf728 = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("cf728");
           cf728.SetValue(1, dacVal, true);
        }
    }
}
