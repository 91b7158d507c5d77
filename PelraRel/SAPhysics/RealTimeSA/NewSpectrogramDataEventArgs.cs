/*
 * Carries one batch of spectrogram results from the algorithm to the handlers of a
 * NewSpectrogramData event. The producer fills it through the set methods, and handlers read the
 * matching read-only properties. Nothing links one value to another, so each count, offset and
 * scan number is just what the producer last passed. Because the class is serializable, its
 * fields, arrays included, travel with the args when they are serialized for a remote client.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// New spectrogram data of a RealTimeSA measurement: the scan lines of FFT results with their
    /// slice times, as INewSpectrogramDataEventArgs4 describes them. Each setter stores the value
    /// (arrays by reference) and the matching property returns it.
    /// </summary>
    [Serializable]
    public class NewSpectrogramDataEventArgs : PhysicsResultEventArgs, INewSpectrogramDataEventArgs4
    {
        /// <summary>
        /// Holds the values as doubles; DataFloat below holds a separate float array, and neither
        /// setter fills the other.
        /// </summary>
        private double[] m_Data;
        public double[] Data { get { return m_Data; } }
        private float[] m_DataFloat;
        public float[] DataFloat { get { return m_DataFloat; } }
        private int m_AcquisitionPoints;
        public int AcquisitionPoints { get { return m_AcquisitionPoints; } }
        /// <summary>
        /// ChunkIndex and ChunkCount are set separately and never checked against each other, so a
        /// consumer should test ChunkIndex &lt; ChunkCount rather than assume it.
        /// </summary>
        private int m_ChunkIndex;
        public int ChunkIndex { get { return m_ChunkIndex; } }
        private int m_ChunkCount;
        public int ChunkCount { get { return m_ChunkCount; } }
        private double[] m_SpectrogramData;
        public double[] SpectrogramData { get { return m_SpectrogramData; } }
        /// <summary>
        /// Index into SpectrogramData where this event's values begin, kept as an int beside the
        /// whole array rather than as a cut-out copy; it is not checked against
        /// SpectrogramData.Length.
        /// </summary>
        private int m_SpectrogramDataOffset;
        public int SpectrogramDataOffset { get { return m_SpectrogramDataOffset; } }
        private int m_FFTsPerScanLine;
        public int FFTsPerScanLine { get { return m_FFTsPerScanLine; } }
        private int m_NumberOfScanLines;
        public int NumberOfScanLines { get { return m_NumberOfScanLines; } }
        private int m_FrequencyBins;
        public int FrequencyBins { get { return m_FrequencyBins; } }
        private double m_Span;
        public double Span { get { return m_Span; } }
        /// <summary>
        /// The four scan numbers are longs stored independently, and no order such as MinScanNumber
        /// &lt;= ScanNumber &lt;= MaxScanNumber is enforced here.
        /// </summary>
        private long m_MaxScanNumber;
        public long MaxScanNumber { get { return m_MaxScanNumber; } }
        private long m_MinScanNumber;
        public long MinScanNumber { get { return m_MinScanNumber; } }
        private long m_ScanNumber;
        public long ScanNumber { get { return m_ScanNumber; } }
        private long m_NextScanNumber;
        public long NextScanNumber { get { return m_NextScanNumber; } }
        private double m_SampleRate;
        public double SampleRate { get { return m_SampleRate; } }
        private long[] m_SliceTimes;
        public long[] SliceTimes { get { return m_SliceTimes; } }
        /// <summary>
        /// Offset into SliceTimes, paired with it the same way SpectrogramDataOffset is paired with
        /// SpectrogramData.
        /// </summary>
        private int m_SliceTimeOffset;
        public int SliceTimeOffset { get { return m_SliceTimeOffset; } }
        /// <summary>
        /// Stays false until set, so args whose producer never calls setADCOverRange report no
        /// over-range.
        /// </summary>
        private bool m_ADCOverRange;
        public bool ADCOverRange { get { return m_ADCOverRange; } }
        private bool m_FFTMemoryReadModeOverflow;
        public bool FFTMemoryReadModeOverflow { get { return m_FFTMemoryReadModeOverflow; } }
        /// <summary>
        /// Each array setter keeps the caller's reference, so later writes to that array by either
        /// side show through the property.
        /// </summary>
        public void setData(double[] value) { m_Data = value; }
        public void setDataFloat(float[] value) { m_DataFloat = value; }
        public void setChunkIndex(int value) { m_ChunkIndex = value; }
        public void setChunkCount(int value) { m_ChunkCount = value; }
        public void setSpectrogramData(double[] value) { m_SpectrogramData = value; }
        public void setSpectrogramDataOffset(int value) { m_SpectrogramDataOffset = value; }
        public void setFFTsPerScanLine(int value) { m_FFTsPerScanLine = value; }
        public void setNumberOfScanLines(int value) { m_NumberOfScanLines = value; }
        public void setFrequencyBins(int value) { m_FrequencyBins = value; }
        public void setSpan(double value) { m_Span = value; }
        public void setMaxScanNumber(long value) { m_MaxScanNumber = value; }
        public void setMinScanNumber(long value) { m_MinScanNumber = value; }
        public void setScanNumber(long value) { m_ScanNumber = value; }
        public void setNextScanNumber(long value) { m_NextScanNumber = value; }
        public void SetSampleRate(double value) { m_SampleRate = value; }
        public void setSliceTimes(long[] value) { m_SliceTimes = value; }
        public void setSliceTimeOffset(int value) { m_SliceTimeOffset = value; }
        public void setADCOverRange(bool value) { m_ADCOverRange = value; }
        public void setFFTMemoryReadModeOverflow(bool value) { m_FFTMemoryReadModeOverflow = value; }
    }
}
