/*
 * Sweeps the synthesizer through three bands in 50 MHz steps and records tune voltage, loop
 * integrator voltage and lock state at each step. The samples go into a cal file and into a
 * comma-separated debug dump with one row per step. The algorithm's own requirement check always
 * declines, so its running depends on whatever invokes it. Two small classes hold preselector
 * drift samples and the results of a three-term drift fit.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.SweptBuckets;
using HADS;
using System.Diagnostics;

namespace PelraRel.SAPhysics.Alignment
{
    [AlignmentGroupAttribute("LOMeasurement")]
    [AlignmentNameAttribute("VCOTuningCurve", 1)]
    public class VCOTuningCurve : AlignmentAlgorithm
    {
        private PelraRel.SAPhysics.SweptBuckets.SweptBucketsRequest m_SweptBucketsRequest;
        /// <summary>
        /// Always false, whatever the time/temperature stamp says.
        /// </summary>
        public override bool CheckAlignmentRequirements(PelraRel.Physics.Roles.TimeTemperatureSetStamp ttStamp)
        {
            return false;
        }
        
        public VCOTuningCurve(PhysicsServer server)
            : base(server)
        {

        }

        /// <summary>
        /// Band 1 sweeps 3000–5950 (60 steps), band 2 sweeps 4000–7950 (80) and band 3 sweeps
        /// 5000–11950 (140), all scaled by 1e6 when tuning. Each step takes five cal-file columns
        /// starting at column 1, so 280 steps fill columns 1..1400.
        /// </summary>
        public override void Execute()
        {
            VCOSynthesizer synth = m_hwMgr.GetHardware("Synthesizer") as VCOSynthesizer;
            if (RunBegin())
            {
                try
                {
                    BasicCalFile tuningCurves = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOTuningCurves");
                    m_SweptBucketsRequest = new SweptBucketsRequest(null);
                    SweptBucketsAlgorithm sweptBuckets = (SweptBucketsAlgorithm)m_server.InitializeAlgorithmForInternalUse("SweptBuckets");

                    double[] startFreqs = new double[] { 3000, 4000, 5000 };
                    double[] stopFreqs = new double[] { 6000, 8000, 12000 };
                    ArrayList[] freqs = new ArrayList[3];
                    ArrayList[] tuneVoltages = new ArrayList[3];
                    ArrayList[] integratorVoltages = new ArrayList[3];
                    ArrayList[] unlockFlags = new ArrayList[3];

                    synth.SpecifyLOFreqs = true;
                    int column = 1;
                    for (int band = 1; band < 4; band++)
                    {
                        freqs[band - 1] = new ArrayList();
                        tuneVoltages[band - 1] = new ArrayList();
                        integratorVoltages[band - 1] = new ArrayList();
                        unlockFlags[band - 1] = new ArrayList();

                        for (double freq = startFreqs[band - 1]; freq < stopFreqs[band - 1]; freq += 50)
                        {
                            bool unlocked = false;
                            try
                            {
                                // A failed tune is not fatal: it marks the step unlocked and the
                                // sweep continues.
                                synth.Tune(freq * 1e6, band, 0, LOMode.CW);
                            }
                            catch
                            {
                                unlocked = true;
                            }
                            Thread.Sleep(50);
                            // Status bits 8 and 4 are checked after a 50 ms settle. Either one
                            // being set also counts as unlocked.
                            unlocked |= (synth.StatusLatch.Value & 8ul) != 0ul || (synth.StatusLatch.Value & 4ul) != 0ul;

                            freqs[band - 1].Add((freq / 8).ToString());
                            tuneVoltages[band - 1].Add(synth.TuneVoltage.ToString());
                            integratorVoltages[band - 1].Add(synth.LoopIntegratorVoltage.ToString());
                            unlockFlags[band - 1].Add(unlocked);

                            tuningCurves.SetValue(column++, band, true);
                            tuningCurves.SetValue(column++, freq / 8, true);
                            tuningCurves.SetValue(column++, synth.TuneVoltage, true);
                            tuningCurves.SetValue(column++, synth.LoopIntegratorVoltage, true);
                            // Lock flag is stored inverted: 1 means locked.
                            tuningCurves.SetValue(column++, unlocked ? 0 : 1, true);
                        }
                    }
                    // Column 0 holds the next free column, one past the last written: 1 + 5·280 =
                    // 1401.
                    tuningCurves.SetValue(0, column, true);

                    // 140 rows, set by band 3. Shorter bands are padded in later rows.
                    int rowCount = Math.Max(freqs[0].Count, freqs[1].Count);
                    rowCount = Math.Max(rowCount, freqs[2].Count);
                    for (int row = 0; row < rowCount; row++)
                    {
                        StringBuilder line = new StringBuilder();
                        for (int band = 1; band < 4; band++)
                        {
                            if (row < freqs[band - 1].Count)
                            {
                                line.Append(freqs[band - 1][row]);
                                line.Append(",");
                                line.Append(tuneVoltages[band - 1][row]);
                                line.Append(",");
                                line.Append(integratorVoltages[band - 1][row]);
                                line.Append(",");
                                line.Append(unlockFlags[band - 1][row]);
                            }
                            else
                            {
                                // Empty fields keep every band four columns wide, so later bands
                                // stay aligned.
                                line.Append(",");
                                line.Append(",");
                                line.Append(",");
                            }
                            line.Append(",");
                        }
                        Debug.WriteLine(line.ToString());
                    }
                }
                catch (Exception ex)
                {
                    insertError(ReportEnumType.ALIGNMENT_ALGORITHM_ERROR, this.GetType().ToString() + ": General Exception - " + ex.Message);
                }
                finally
                {
                    synth.SpecifyLOFreqs = false;
                    RunEnd();
                }
            }
            else
            {
                RunEnd();
            }
        }

    }
    /// <summary>
    /// Holds parallel arrays: a time value and a pair of doubles for each sample.
    /// </summary>
    public class PreselectorDriftDataReady
    {
        public Double[] timeData;
        public Tuple<Double, Double>[] driftData;

        public PreselectorDriftDataReady(double[] time, Tuple<double, double>[] drift)
        {
            this.timeData = time;
            this.driftData = drift;
        }
    }
    /// <summary>
    /// Holds three K and three tau constants exactly as given to the constructor.
    /// </summary>
    public class PreselectorDriftFitReady
    {
        public Double K1;
        public Double K2;
        public Double K3;
        public Double tau1;
        public Double tau2;
        public Double tau3;

        public PreselectorDriftFitReady(Double k1In, Double k2In, Double k3In, Double tau1In, Double tau2In, Double tau3In)
        {
            this.K1 = k1In;
            this.K2 = k2In;
            this.K3 = k3In;
            this.tau1 = tau1In;
            this.tau2 = tau2In;
            this.tau3 = tau3In;
        }
    }
}
