/*
 * Carries one persistence result from the code that fills it to the handlers of
 * NewPersistenceData. A producer calls the setters in any order, each as often as it likes, and
 * readers use the get-only properties. Nothing is checked or derived, so a value never set reads
 * as its default: null, zero or false. Because the class is Serializable, every field, arrays
 * included, travels with the object when it is serialized.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// New persistence data of a RealTimeSA measurement: a histogram of hit counts laid out as
    /// FrequencyBins by AmplitudeBins starting at HistogramOffset, with the number of FFTs it
    /// accumulates and the span it covers, as INewPersistenceDataEventArgs8 describes them. Each
    /// setter stores the value (arrays by reference) and the matching property returns it.
    /// </summary>
    [Serializable]
    public class NewPersistenceDataEventArgs : PhysicsResultEventArgs, INewPersistenceDataEventArgs8
    {
        /// <summary>
        /// The samples of the result as double; with m_DataFloat they give the double and float
        /// forms of the ICompleteEventArgs data, and either may be null.
        /// </summary>
        private double[] m_Data;
        public double[] Data { get { return m_Data; } }
        private float[] m_DataFloat;
        public float[] DataFloat { get { return m_DataFloat; } }
        private int m_AcquisitionPoints;
        public int AcquisitionPoints { get { return m_AcquisitionPoints; } }
        /// <summary>
        /// Which chunk of how many this result is, as ICompleteEventArgs reports it; both stay zero
        /// until set.
        /// </summary>
        private int m_ChunkIndex;
        public int ChunkIndex { get { return m_ChunkIndex; } }
        private int m_ChunkCount;
        public int ChunkCount { get { return m_ChunkCount; } }
        /// <summary>
        /// The hit counts; going by the summary, 4 frequency bins by 3 amplitude bins take 12
        /// entries from HistogramOffset on, and nothing here checks that the array is long enough.
        /// </summary>
        private int[] m_Histogram;
        public int[] Histogram { get { return m_Histogram; } }
        private int m_HistogramOffset;
        public int HistogramOffset { get { return m_HistogramOffset; } }
        private int m_FrequencyBins;
        public int FrequencyBins { get { return m_FrequencyBins; } }
        private int m_AmplitudeBins;
        public int AmplitudeBins { get { return m_AmplitudeBins; } }
        private int m_FFTCount;
        public int FFTCount { get { return m_FFTCount; } }
        private double m_OverlapPercent;
        public double OverlapPercent { get { return m_OverlapPercent; } }
        private double[] m_LastFFTTrace;
        public double[] LastFFTTrace { get { return m_LastFFTTrace; } }
        /// <summary>
        /// Each status flag in this class is only stored; nothing here sets one from the data.
        /// </summary>
        private bool m_FFTFifoOverflow;
        public bool FFTFifoOverflow { get { return m_FFTFifoOverflow; } }
        private double m_Span;
        public double Span { get { return m_Span; } }
        private bool m_HistogramLinearMagnitudeMode;
        public bool HistogramLinearMagnitudeMode { get { return m_HistogramLinearMagnitudeMode; } }
        private double m_SampleRate;
        public double SampleRate { get { return m_SampleRate; } }
        private bool m_HistogramDataLost;
        public bool HistogramDataLost { get { return m_HistogramDataLost; } }
        private bool m_ADCOverRange;
        public bool ADCOverRange { get { return m_ADCOverRange; } }
        private bool m_FFTMemoryReadModeOverflow;
        public bool FFTMemoryReadModeOverflow { get { return m_FFTMemoryReadModeOverflow; } }
        /// <summary>
        /// Whether streaming mark bits 1 and 2 fired while this data was gathered, as
        /// IMarkBitEventArgs defines them.
        /// </summary>
        private bool m_StreamingMarkBit1Fired;
        public bool StreamingMarkBit1Fired { get { return m_StreamingMarkBit1Fired; } }
        private bool m_StreamingMarkBit2Fired;
        public bool StreamingMarkBit2Fired { get { return m_StreamingMarkBit2Fired; } }
        /// <summary>
        /// Stored as a long; nothing here counts it up, so the producer supplies the value for each
        /// result.
        /// </summary>
        private long m_HistogramNumber;
        public long HistogramNumber { get { return m_HistogramNumber; } }
        private bool m_IsAuxiliaryData;
        public bool IsAuxiliaryData { get { return m_IsAuxiliaryData; } }
        private bool m_IsDualAcquisition;
        public bool IsDualAcquisition { get { return m_IsDualAcquisition; } }
        /// <summary>
        /// SingleDIFFrequencyBins and SingleDIFSpan sit beside FrequencyBins and Span and are set
        /// on their own; neither pair is derived from the other.
        /// </summary>
        private int m_SingleDIFFrequencyBins;
        public int SingleDIFFrequencyBins { get { return m_SingleDIFFrequencyBins; } }
        private double m_SingleDIFSpan;
        public double SingleDIFSpan { get { return m_SingleDIFSpan; } }
        /// <summary>
        /// Each setter assigns its field with no check; arrays are kept by reference, so changing
        /// an array after passing it in changes what the event reports.
        /// </summary>
        public void setData(double[] value) { m_Data = value; }
        public void setDataFloat(float[] value) { m_DataFloat = value; }
        public void setChunkIndex(int value) { m_ChunkIndex = value; }
        public void setChunkCount(int value) { m_ChunkCount = value; }
        public void setHistogram(int[] value) { m_Histogram = value; }
        public void setHistogramOffset(int value) { m_HistogramOffset = value; }
        public void setFrequencyBins(int value) { m_FrequencyBins = value; }
        public void setAmplitudeBins(int value) { m_AmplitudeBins = value; }
        public void setFFTCount(int value) { m_FFTCount = value; }
        public void setOverlapPercent(double value) { m_OverlapPercent = value; }
        public void setLastFFTTrace(double[] value) { m_LastFFTTrace = value; }
        public void setFFTFifoOverflow(bool value) { m_FFTFifoOverflow = value; }
        public void setSpan(double value) { m_Span = value; }
        public void setHistogramLinearMagnitudeMode(bool value) { m_HistogramLinearMagnitudeMode = value; }
        /// <summary>
        /// Named with a capital S, unlike the other setters, so callers must spell it that way.
        /// </summary>
        public void SetSampleRate(double value) { m_SampleRate = value; }
        public void setHistogramDataLost(bool value) { m_HistogramDataLost = value; }
        public void setADCOverRange(bool value) { m_ADCOverRange = value; }
        public void setFFTMemoryReadModeOverflow(bool value) { m_FFTMemoryReadModeOverflow = value; }
        public void setStreamingMarkBit1Fired(bool value) { m_StreamingMarkBit1Fired = value; }
        public void setStreamingMarkBit2Fired(bool value) { m_StreamingMarkBit2Fired = value; }
        public void setHistogramNumber(long value) { m_HistogramNumber = value; }
        public void setIsAuxiliaryData(bool value) { m_IsAuxiliaryData = value; }
        public void setIsDualAcquisition(bool value) { m_IsDualAcquisition = value; }
        public void setSingleDIFFrequencyBins(int value) { m_SingleDIFFrequencyBins = value; }
        /// <summary>
        /// Like every other setter, a second call replaces the earlier value.
        /// </summary>
        public void setSingleDIFSpan(double value) { m_SingleDIFSpan = value; }
    }
}
