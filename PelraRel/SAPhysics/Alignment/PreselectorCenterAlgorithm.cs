using System;
using System.Collections.Generic;
using System.Text;

using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.SweptBuckets;

namespace PelraRel.SAPhysics.Alignment
{
    /// <summary>
    /// Base of the preselector center alignments. At each alignment frequency the physics
    /// server's own swept buckets sweep looks at the wideband noise source through the preselector
    /// parked at that frequency, so the trace is the preselector passband. Its center (midway
    /// between the points 3 dB below the peak) minus the alignment frequency is the preselector
    /// center offset, stored in the alignment's cal file.
    ///
    /// Cal file layout (rows 1-7, 19, 25, 26 as the derived classes map them; the rest chosen
    /// here): 1 span factor (span = factor * frequency), 2 sweep points, 3 mechanical attenuation
    /// (dB), 4 RBW (Hz), 5 VBW (Hz), 6 sweep time (ms), 7 sample detector (nonzero = on),
    /// 8-18 alignment frequencies (Hz, 0 = unused), 19 failure threshold (dB: the least peak
    /// excess over the sweep edges for a passband to count as found), 25 low excess noise
    /// threshold (dB: below it the sweep is repeated with the VBW of row 26), 27 + k the center
    /// offset (Hz) found for alignment frequency k.
    /// </summary>
    public abstract class PreselectorCenterAlgorithm : AlignmentAlgorithm
    {
        private const int FirstFrequencyRow = 8;
        private const int LastFrequencyRow = 18;
        private const int FirstResultRow = 27;
        private const double PassbandEdgeInDB = 3.0;

        #region Sweep settings (defaults chosen; the cal file rows replace them)
        protected Double m_SweepSpanFactor = 0.01;
        protected Int32 m_SweepPoints = 401;
        protected Int32 m_SweepMechAttenValueInDB = 10;
        protected Double m_SweepRbwInHz = 1e6;
        protected Double m_SweepVbwInHz = 1e6;
        protected Double m_SweepTimeInMilliSecs = 50;
        protected Boolean m_SweepSampleDetector = true;
        protected Double m_SweepFailureThresholdInDB = 3.0;
        protected Double m_LowExcessNoiseThreshold = 10.0;
        protected Double m_LowExcessNoiseVBW = 10e3;
        #endregion

        protected string m_CalFileName;

        protected PreselectorCenterAlgorithm(PhysicsServer server, string calFileName)
            : base(server)
        {
            m_CalFileName = calFileName;
            BasicCalFile cal = AlignDataFactory.Instance.GetCalFile(calFileName) as BasicCalFile;
            if (cal != null)
                LoadSettings(cal);
        }

        private void LoadSettings(BasicCalFile cal)
        {
            double value;
            if (!Double.IsNaN(value = cal.GetValue(1))) m_SweepSpanFactor = value;
            if (!Double.IsNaN(value = cal.GetValue(2))) m_SweepPoints = (Int32)value;
            if (!Double.IsNaN(value = cal.GetValue(3))) m_SweepMechAttenValueInDB = (Int32)value;
            if (!Double.IsNaN(value = cal.GetValue(4))) m_SweepRbwInHz = value;
            if (!Double.IsNaN(value = cal.GetValue(5))) m_SweepVbwInHz = value;
            if (!Double.IsNaN(value = cal.GetValue(6))) m_SweepTimeInMilliSecs = value;
            if (!Double.IsNaN(value = cal.GetValue(7))) m_SweepSampleDetector = value != 0.0;
            if (!Double.IsNaN(value = cal.GetValue(19))) m_SweepFailureThresholdInDB = value;
            if (!Double.IsNaN(value = cal.GetValue(25))) m_LowExcessNoiseThreshold = value;
            if (!Double.IsNaN(value = cal.GetValue(26))) m_LowExcessNoiseVBW = value;
        }

        public override void Execute()
        {
            if (RunBegin())
            {
                try
                {
                    BasicCalFile cal = (BasicCalFile)AlignDataFactory.Instance.GetCalFile(m_CalFileName);
                    SweptBucketsAlgorithm sweptBuckets = (SweptBucketsAlgorithm)m_server.InitializeAlgorithmForInternalUse("SweptBuckets");

                    List<double> offsets = new List<double>();
                    StringBuilder report = new StringBuilder();
                    bool failed = false;
                    for (int row = FirstFrequencyRow; row <= LastFrequencyRow; row++)
                    {
                        double freq = cal.GetValue(row);
                        if (Double.IsNaN(freq) || freq <= 0)
                            continue;
                        if (m_currentAbortHandler.abortRequested())
                            return;

                        double span = m_SweepSpanFactor * freq;
                        double[] trace = Sweep(sweptBuckets, freq, span, m_SweepVbwInHz);
                        double excess = PeakExcess(trace);
                        if (excess < m_LowExcessNoiseThreshold)
                        {
                            trace = Sweep(sweptBuckets, freq, span, m_LowExcessNoiseVBW);
                            excess = PeakExcess(trace);
                        }

                        report.Append(Environment.NewLine);
                        if (excess < m_SweepFailureThresholdInDB)
                        {
                            failed = true;
                            report.AppendFormat("\tfreq = {0}: no passband found (peak excess {1:F2} dB)", freq, excess);
                            break;
                        }
                        double offset = PassbandCenter(trace, freq, span) - freq;
                        offsets.Add(offset);
                        report.AppendFormat("\tfreq = {0}, center offset = {1}", freq, offset);
                    }

                    if (failed)
                    {
                        insertError(ReportEnumType.ALIGNMENT_ALGORITHM_ERROR, this.GetType().ToString() + ":" + report.ToString());
                    }
                    else
                    {
                        for (int k = 0; k < offsets.Count; k++)
                            cal.SetValue(FirstResultRow + k, offsets[k], true);
                        cal.Update();
                        this.UpdateDateTimeAndTempOfLastAlignment();
                        insertError(ReportEnumType.ALIGNMENT_ALGORITHM, report.ToString());
                    }
                }
                catch (Exception ex)
                {
                    insertError(ReportEnumType.ALIGNMENT_ALGORITHM_ERROR, this.GetType().ToString() + ": General Exception - " + ex.Message);
                }
                finally
                {
                    RunEnd();
                }
            }
            else
            {
                RunEnd();
            }
        }

        /// <summary>
        /// One sweep of the noise source through the preselector parked at freq; returns the trace.
        /// </summary>
        private double[] Sweep(SweptBucketsAlgorithm sweptBuckets, double freq, double span, double vbw)
        {
            SweptBucketsRequest request = new SweptBucketsRequest(null);
            request.SignalInput = SignalInput.FpWideBandNoiseSource;
            request.ParkPreselector = true;
            request.CenterFrequency = freq;
            request.Span = span;
            request.DataAmount = m_SweepPoints;
            request.MechAttenuation = m_SweepMechAttenValueInDB;
            request.ResolutionBW = m_SweepRbwInHz;
            request.VideoBW1 = vbw;
            request.AutoSweepTime = AutoSweepTimeRule.Off;
            request.SweepTime = m_SweepTimeInMilliSecs / 1000.0;
            request.NumDetectors = 1;
            request.DetectorMode1 = m_SweepSampleDetector ? DetectorMode.Sample : DetectorMode.Peak;

            double[] trace = null;
            NewDataEventHandler handler = delegate(object sender, object e)
            {
                NewDataEventArgs newData = e as NewDataEventArgs;
                if (newData != null)
                    trace = newData.Data1;
            };
            Guid guid = m_currentAbortHandler.CurrentRunningGuid;
            sweptBuckets.AddNewDataEventHandler(handler, guid);
            try
            {
                sweptBuckets.InternalExecute(request.PhysicsParameters, m_currentAbortHandler);
            }
            finally
            {
                sweptBuckets.RemoveNewDataEventHandler(handler, guid);
            }
            if (trace == null || trace.Length == 0)
                throw new Exception("no sweep data at " + freq.ToString());
            return trace;
        }

        /// <summary>
        /// Peak of the trace over the higher of its two end points (dB).
        /// </summary>
        private static double PeakExcess(double[] trace)
        {
            double peak = Double.MinValue;
            foreach (double v in trace)
                peak = Math.Max(peak, v);
            return peak - Math.Max(trace[0], trace[trace.Length - 1]);
        }

        /// <summary>
        /// Frequency midway between the first points either side of the peak that lie 3 dB below
        /// it (the sweep ends when the trace never falls that far).
        /// </summary>
        private static double PassbandCenter(double[] trace, double freq, double span)
        {
            int peakIndex = 0;
            for (int i = 1; i < trace.Length; i++)
            {
                if (trace[i] > trace[peakIndex])
                    peakIndex = i;
            }
            double edgeLevel = trace[peakIndex] - PassbandEdgeInDB;
            int low = peakIndex;
            while (low > 0 && trace[low] > edgeLevel)
                low--;
            int high = peakIndex;
            while (high < trace.Length - 1 && trace[high] > edgeLevel)
                high++;

            double step = trace.Length > 1 ? span / (trace.Length - 1) : 0;
            double start = freq - span / 2;
            return start + step * (low + high) / 2.0;
        }
    }
}
