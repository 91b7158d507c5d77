/*
 * Carries one spectrum update from the algorithm to NewSpectrumData handlers: up to four detector
 * traces, each paired with the offset its data start at, plus the bin count and span they share.
 * The producer calls the set methods and handlers read the read-only properties. A trace that is
 * never set stays null and its offset stays 0.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// New spectrum data of a RealTimeSA measurement: one trace per detector (average, peak, pit
    /// and sample), each FrequencyBins long over Span, with the offset its data start at in the trace
    /// array. Setters store the arrays by reference.
    /// </summary>
    [Serializable]
    public class NewSpectrumDataEventArgs : PhysicsResultEventArgs
    {
        /// <summary>
        /// Shared by all four traces and not checked against any trace length; with an offset of
        /// 100 and 401 bins, for example, the trace read must hold at least 501 values.
        /// </summary>
        private int m_FrequencyBins;
        private double[] m_AverageDetectorTrace;
        private int m_AverageDetectorOffset;
        private double[] m_PeakDetectorTrace;
        private int m_PeakDetectorOffset;
        private double[] m_PitDetectorTrace;
        private int m_PitDetectorOffset;
        private double[] m_SampleDetectorTrace;
        private int m_SampleDetectorOffset;
        private double m_Span;

        public int FrequencyBins { get { return m_FrequencyBins; } }
        public void setFrequencyBins(int value) { m_FrequencyBins = value; }

        /// <summary>
        /// Each trace and its offset are set separately, so a producer reporting a detector must
        /// set both; setting only the trace leaves the offset at its earlier value.
        /// </summary>
        public double[] AverageDetectorTrace { get { return m_AverageDetectorTrace; } }
        public void setAverageDetectorTrace(double[] value) { m_AverageDetectorTrace = value; }
        public int AverageDetectorOffset { get { return m_AverageDetectorOffset; } }
        public void setAverageDetectorOffset(int value) { m_AverageDetectorOffset = value; }

        public double[] PeakDetectorTrace { get { return m_PeakDetectorTrace; } }
        public void setPeakDetectorTrace(double[] value) { m_PeakDetectorTrace = value; }
        public int PeakDetectorOffset { get { return m_PeakDetectorOffset; } }
        public void setPeakDetectorOffset(int value) { m_PeakDetectorOffset = value; }

        public double[] PitDetectorTrace { get { return m_PitDetectorTrace; } }
        public void setPitDetectorTrace(double[] value) { m_PitDetectorTrace = value; }
        public int PitDetectorOffset { get { return m_PitDetectorOffset; } }
        public void setPitDetectorOffset(int value) { m_PitDetectorOffset = value; }

        public double[] SampleDetectorTrace { get { return m_SampleDetectorTrace; } }
        public void setSampleDetectorTrace(double[] value) { m_SampleDetectorTrace = value; }
        public int SampleDetectorOffset { get { return m_SampleDetectorOffset; } }
        public void setSampleDetectorOffset(int value) { m_SampleDetectorOffset = value; }

        /// <summary>
        /// One span applies to all four traces alike.
        /// </summary>
        public double Span { get { return m_Span; } }
        public void setSpan(double value) { m_Span = value; }
    }
}
