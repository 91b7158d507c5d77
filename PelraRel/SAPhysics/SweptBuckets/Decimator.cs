using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// Reduces the buckets of a sweep (values in dB) to the trace points of one detector. The
    /// buckets of trace point i are those from i*N/M up to (i+1)*N/M for N buckets and M points.
    /// Peak and pit detectors take the largest and smallest bucket, sample the middle one, the
    /// average detectors average in log power, power or voltage, the normal (RosenFell) detector
    /// shows the peak, or alternately peak and pit where the signal rose and fell inside the
    /// point, and the quasi-peak detector weights the buckets with the charge (T1) and discharge
    /// (T2) time constants first.
    /// </summary>
    public class Decimator
    {
        private DecimatorConfiguration m_Configuration;
        private bool m_DecimatorInitialized;
        private int m_PointsDone;
        private double m_QuasiPeakState;
        private bool m_QuasiPeakStateValid;

        public Decimator(DecimatorConfiguration configuration)
        {
            m_Configuration = configuration;
        }

        public DecimatorConfiguration Configuration
        {
            get { return m_Configuration; }
        }

        /// <summary>
        /// True after a Reset once the configuration is configured: the next input is the first of
        /// a sweep.
        /// </summary>
        public bool DecimatorInitialized
        {
            get { return m_DecimatorInitialized; }
        }

        /// <summary>
        /// Starts a new sweep, EMI detector state included.
        /// </summary>
        public void Reset()
        {
            EmiNoSettlingReset();
            m_QuasiPeakState = 0.0;
            m_QuasiPeakStateValid = false;
        }

        /// <summary>
        /// Starts a new sweep but keeps the EMI detector state, so the detector needs no new
        /// settling.
        /// </summary>
        public void EmiNoSettlingReset()
        {
            m_PointsDone = 0;
            m_DecimatorInitialized = m_Configuration.Configured;
        }

        public float[] Decimate(DetectorMode detectorMode, VBWAverageType averageType, float[] inputData)
        {
            if (inputData == null)
                return null;

            int outputLength = m_Configuration.UIDataAmount;
            if (m_Configuration.DoNotDecimate || outputLength <= 0 || inputData.Length <= outputLength)
            {
                m_PointsDone += inputData.Length;
                return (float[])inputData.Clone();
            }

            double[] input = new double[inputData.Length];
            for (int i = 0; i < input.Length; i++)
                input[i] = inputData[i];
            if (detectorMode == DetectorMode.QuasiPeak)
                input = QuasiPeakWeight(input);

            float[] output = new float[outputLength];
            for (int point = 0; point < outputLength; point++)
            {
                int first = (int)((long)point * input.Length / outputLength);
                int last = (int)((long)(point + 1) * input.Length / outputLength);
                if (last <= first)
                    last = first + 1;
                output[point] = (float)DecimatePoint(detectorMode, averageType, input, first, last, m_PointsDone + point);
            }
            m_PointsDone += outputLength;
            return output;
        }

        private static double DecimatePoint(DetectorMode detectorMode, VBWAverageType averageType, double[] input, int first, int last, int pointIndex)
        {
            switch (detectorMode)
            {
                case DetectorMode.Peak:
                case DetectorMode.CcEmiPeak:
                case DetectorMode.QuasiPeak:
                    return Max(input, first, last);
                case DetectorMode.Pit:
                case DetectorMode.CcEmiPit:
                    return Min(input, first, last);
                case DetectorMode.Sample:
                    return input[(first + last - 1) / 2];
                case DetectorMode.MaxMin:
                    return (pointIndex % 2 == 0) ? Max(input, first, last) : Min(input, first, last);
                case DetectorMode.RosenFell:
                    return RosenFell(input, first, last, pointIndex);
                case DetectorMode.RMS:
                case DetectorMode.RmsAvg:
                    return Average(VBWAverageType.PowerAverage, input, first, last);
                case DetectorMode.Average:
                case DetectorMode.EmiAvg:
                case DetectorMode.CcEmiAverage:
                default:
                    return Average(averageType, input, first, last);
            }
        }

        private static double Max(double[] input, int first, int last)
        {
            double max = double.NegativeInfinity;
            for (int i = first; i < last; i++)
                max = Math.Max(max, input[i]);
            return max;
        }

        private static double Min(double[] input, int first, int last)
        {
            double min = double.PositiveInfinity;
            for (int i = first; i < last; i++)
                min = Math.Min(min, input[i]);
            return min;
        }

        /// <summary>
        /// Peak where the signal only rose or only fell; where it rose and fell, even points show
        /// the peak and odd points the pit.
        /// </summary>
        private static double RosenFell(double[] input, int first, int last, int pointIndex)
        {
            bool rose = false, fell = false;
            for (int i = first + 1; i < last; i++)
            {
                if (input[i] > input[i - 1]) rose = true;
                else if (input[i] < input[i - 1]) fell = true;
            }
            if (rose && fell && (pointIndex % 2) == 1)
                return Min(input, first, last);
            return Max(input, first, last);
        }

        private static double Average(VBWAverageType averageType, double[] input, int first, int last)
        {
            int count = last - first;
            double sum = 0.0;
            switch (averageType)
            {
                case VBWAverageType.PowerAverage:
                    for (int i = first; i < last; i++)
                        sum += Math.Pow(10.0, input[i] / 10.0);
                    return 10.0 * Math.Log10(sum / count);
                case VBWAverageType.VoltageAverage:
                    for (int i = first; i < last; i++)
                        sum += Math.Pow(10.0, input[i] / 20.0);
                    return 20.0 * Math.Log10(sum / count);
                case VBWAverageType.LogPowerAverage:
                default:
                    for (int i = first; i < last; i++)
                        sum += input[i];
                    return sum / count;
            }
        }

        /// <summary>
        /// Quasi-peak weighting in voltage: the detector charges toward a larger input with time
        /// constant T1 and discharges with T2, one bucket lasting SweepTime / buckets. The state
        /// carries over between calls until Reset.
        /// </summary>
        private double[] QuasiPeakWeight(double[] input)
        {
            double bucketTime = m_Configuration.SweepTime / Math.Max(1, m_Configuration.DataAmount);
            double charge = m_Configuration.QpdT1 > 0.0 ? 1.0 - Math.Exp(-bucketTime / m_Configuration.QpdT1) : 1.0;
            double discharge = m_Configuration.QpdT2 > 0.0 ? 1.0 - Math.Exp(-bucketTime / m_Configuration.QpdT2) : 1.0;

            double[] output = new double[input.Length];
            for (int i = 0; i < input.Length; i++)
            {
                double voltage = Math.Pow(10.0, input[i] / 20.0);
                if (!m_QuasiPeakStateValid)
                {
                    m_QuasiPeakState = voltage;
                    m_QuasiPeakStateValid = true;
                }
                else if (voltage > m_QuasiPeakState)
                    m_QuasiPeakState += (voltage - m_QuasiPeakState) * charge;
                else
                    m_QuasiPeakState -= (m_QuasiPeakState - voltage) * discharge;
                output[i] = 20.0 * Math.Log10(Math.Max(m_QuasiPeakState, double.Epsilon));
            }
            return output;
        }
    }
}
