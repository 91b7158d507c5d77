/*
 * Holds the result values of a swept spectrogram run in private fields, each read through a
 * get-only property and written through its own setter with no checks. A field that is never set
 * keeps its default of null, zero or false. Most setters begin with a lowercase set, but
 * SetSampleRate and SetADCOverRange use Set, so callers must match each name exactly.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptSpectrogram
{
    /// <summary>
    /// Results of a swept spectrogram run (ICompleteEventArgs): the spectrogram scan lines with
    /// their layout, scan numbers, sample rate and slice times. Setters store arrays by reference.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs
    {
        /// <summary>
        /// The array is kept as given; SpectrogramDataOffset is a separate int, and nothing here
        /// checks it against the array's length.
        /// </summary>
        private double[] m_SpectrogramData;
        private int m_SpectrogramDataOffset;
        /// <summary>
        /// FFTsPerScanLine, NumberOfScanLines and FrequencyBins are stored independently; the class
        /// does not check that they match the length of SpectrogramData.
        /// </summary>
        private int m_FFTsPerScanLine;
        private int m_NumberOfScanLines;
        private int m_FrequencyBins;
        private double m_Span;
        /// <summary>
        /// Scan numbers are long and no rule here relates them; MinScanNumber may be set above
        /// MaxScanNumber without complaint.
        /// </summary>
        private long m_MaxScanNumber;
        private long m_MinScanNumber;
        private long m_ScanNumber;
        private long m_NextScanNumber;
        private double m_SampleRate;
        /// <summary>
        /// Like the data array, SliceTimes comes with its own offset field, which is never checked
        /// against its length.
        /// </summary>
        private long[] m_SliceTimes;
        private int m_SliceTimeOffset;
        private bool m_ADCOverRange;

        public double[] SpectrogramData { get { return m_SpectrogramData; } }
        public void setSpectrogramData(double[] arg) { m_SpectrogramData = arg; }
        public int SpectrogramDataOffset { get { return m_SpectrogramDataOffset; } }
        public void setSpectrogramDataOffset(int arg) { m_SpectrogramDataOffset = arg; }
        public int FFTsPerScanLine { get { return m_FFTsPerScanLine; } }
        public void setFFTsPerScanLine(int arg) { m_FFTsPerScanLine = arg; }
        public int NumberOfScanLines { get { return m_NumberOfScanLines; } }
        public void setNumberOfScanLines(int arg) { m_NumberOfScanLines = arg; }
        public int FrequencyBins { get { return m_FrequencyBins; } }
        public void setFrequencyBins(int arg) { m_FrequencyBins = arg; }
        public double Span { get { return m_Span; } }
        public void setSpan(double arg) { m_Span = arg; }
        public long MaxScanNumber { get { return m_MaxScanNumber; } }
        public void setMaxScanNumber(long arg) { m_MaxScanNumber = arg; }
        public long MinScanNumber { get { return m_MinScanNumber; } }
        public void setMinScanNumber(long arg) { m_MinScanNumber = arg; }
        public long ScanNumber { get { return m_ScanNumber; } }
        public void setScanNumber(long arg) { m_ScanNumber = arg; }
        public long NextScanNumber { get { return m_NextScanNumber; } }
        public void setNextScanNumber(long arg) { m_NextScanNumber = arg; }
        public double SampleRate { get { return m_SampleRate; } }
        public void SetSampleRate(double arg) { m_SampleRate = arg; }
        public long[] SliceTimes { get { return m_SliceTimes; } }
        public void setSliceTimes(long[] arg) { m_SliceTimes = arg; }
        public int SliceTimeOffset { get { return m_SliceTimeOffset; } }
        public void setSliceTimeOffset(int arg) { m_SliceTimeOffset = arg; }
        public bool ADCOverRange { get { return m_ADCOverRange; } }
        public void SetADCOverRange(bool arg) { m_ADCOverRange = arg; }
    }
}
