using System;
using System.Linq;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    /// <summary>
    /// Holds the capture metadata for a segment of acquired data
    /// </summary>
    public class RtsaCaptureInfo
    {

        /// <summary>
        /// Indicates a data-buffer type to register a capture segment to.
        /// This is a mask that allows the enum to be multi-valued
        /// </summary>
        [Flags]
        public enum CaptureBufferMode
        {
            /// <summary>
            /// A zero value cannot be tested with HasFlag; compare it for equality instead.
            /// </summary>
            Off = 0,            // Does nothing
            Spectrogram = 1 << 0,   // Capture goes to the Spectrogram Buffer
            PvT = 1 << 1            // Capture goes to the Power vs Time Buffer
        }

        public RtsaCaptureInfo()
        {
        }

        /// <summary>
        /// Metadata for one capture segment. Spectrogram and PvT data each keep their own first
        /// slice, count and spill-over, and RtsaCaptureRange builds its slice ranges from these.
        /// </summary>
        private bool m_AverageDetector;
        /// <summary>
        /// Marks if the slice has average detector data
        /// </summary>
        public bool AverageDetector
        {
            get { return m_AverageDetector; }
            set { m_AverageDetector = value; }
        }

        private double m_AmplitudeOffset;
        /// <summary>
        /// Amplitude offset in dB
        /// </summary>
        public double AmplitudeOffset
        {
            get { return m_AmplitudeOffset; }
            set { m_AmplitudeOffset = value; }
        }

        private double m_AverageScale;
        /// <summary>
        /// Average scale used for saved data
        /// </summary>
        public double AverageScale
        {
            get { return m_AverageScale; }
            set { m_AverageScale = value; }
        }

        private long m_FirstSpectrogramSlice;
        /// <summary>
        /// First slice index of captured spectrogram data in the buffer
        /// </summary>
        public long FirstSpectrogramSlice
        {
            get { return m_FirstSpectrogramSlice; }
            set { m_FirstSpectrogramSlice = value; }
        }

        private long m_NumSpectrogramSlices;
        /// <summary>
        /// Number of slices of captured spectrogram data
        /// </summary>
        public long NumSpectrogramSlices
        {
            get { return m_NumSpectrogramSlices; }
            set { m_NumSpectrogramSlices = value; }
        }

        /// <summary>
        /// Added to the last slice to give RtsaCaptureRange.EndingSlice. It plays no part in the
        /// range ordering or in section lookup.
        /// </summary>
        private long m_SpectrogramSlicesSpillOver;
        /// <summary>
        /// Number of slices captured during the last acqusition block containing detailed spectrogram data (only reported after the block)
        /// </summary>
        public long SpectrogramSlicesSpillOver
        {
            get { return m_SpectrogramSlicesSpillOver; }
            set { m_SpectrogramSlicesSpillOver = value; }
        }

        private long m_FirstPvTSlice;
        /// <summary>
        /// First slice index of captured Power vs Time data in the buffer
        /// </summary>
        public long FirstPvTSlice
        {
            get { return m_FirstPvTSlice; }
            set { m_FirstPvTSlice = value; }
        }

        private long m_NumPvTSlices;
        /// <summary>
        /// Number of slices of captured Power vs Time data
        /// </summary>
        public long NumPvTSlices
        {
            get { return m_NumPvTSlices; }
            set { m_NumPvTSlices = value; }
        }

        /// <summary>
        /// Used by RtsaCaptureRange.EndingSlice for PvT ranges, the same way the spectrogram
        /// spill-over is used for spectrogram ranges.
        /// </summary>
        private long m_PvTSlicesSpillOver;
        /// <summary>
        /// Number of slices captured during the last acqusition block containing detailed Power vs Time data (only reported after the block)
        /// </summary>
        public long PvTSlicesSpillOver
        {
            get { return m_PvTSlicesSpillOver; }
            set { m_PvTSlicesSpillOver = value; }
        }

        private uint m_FFTOverlapPoints;
        /// <summary>
        /// Number of overlapped points, in the acquisition, beween FFTs
        /// </summary>
        public uint FFTOverlapPoints
        {
            get { return m_FFTOverlapPoints; }
            set { m_FFTOverlapPoints = value; }
        }

        private double m_SamplePeriod;
        /// <summary>
        /// Period in seconds between data samples
        /// </summary>
        public double SamplePeriod
        {
            get { return m_SamplePeriod; }
            set { m_SamplePeriod = value; }
        }

        private uint m_FFTsPerSlice;
        /// <summary>
        /// Number of FFTs in each slice
        /// </summary>
        public uint FFTsPerSlice
        {
            get { return m_FFTsPerSlice; }
            set { m_FFTsPerSlice = value; }
        }

        /// <summary>
        /// The value is in nanoseconds as an unsigned 64-bit count, so mixing it with signed time
        /// arithmetic can overflow or wrap.
        /// </summary>
        private ulong m_FirstSliceTime;
        /// <summary>
        /// Start time of the buffered data in nanoSeconds
        /// </summary>
        public ulong FirstSliceTime
        {
            get { return m_FirstSliceTime; }
            set { m_FirstSliceTime = value; }
        }

        private double m_PvTGainCompensation;
        /// <summary>
        /// CW gain compensation factor
        /// </summary>
        public double PvTGainCompensation
        {
            get { return m_PvTGainCompensation; }
            set { m_PvTGainCompensation = value; }
        }

        private uint m_PvTSamplesPerBin;
        /// <summary>
        /// Number of samples per measurement
        /// </summary>
        public uint PvTSamplesPerBin
        {
            get { return m_PvTSamplesPerBin; }
            set { m_PvTSamplesPerBin = value; }
        }

        private DetectorMode m_PvTDetector;
        /// <summary>
        /// Detector mode of the PvT measurements
        /// </summary>
        public DetectorMode PvTDetector
        {
            get { return m_PvTDetector; }
            set { m_PvTDetector = value; }
        }

        private double m_PvTAverageScale;
        /// <summary>
        /// Average enhance scale factor for non-overlapping PvT slices
        /// Applies to all PvT slices except the first slice
        /// </summary>
        public double PvTAverageScale
        {
            get { return m_PvTAverageScale; }
            set { m_PvTAverageScale = value; }
        }

        /// <summary>
        /// Used in place of PvTAverageScale for the first PvT slice only. Both scales must be set
        /// when PvT averaging is in use.
        /// </summary>
        private double m_PvTFirstSliceAverageScale;
        /// <summary>
        /// Average enhance scale factor for non-overlapping PvT slices
        /// Applies to the first PvT slice, if a slice is discontinous or interval scale is less than 1
        /// </summary>
        public double PvTFirstSliceAverageScale
        {
            get { return m_PvTFirstSliceAverageScale; }
            set { m_PvTFirstSliceAverageScale = value; }
        }

        /// <summary>
        /// This is a flags value, so one capture can register to both the spectrogram and the PvT
        /// buffer.
        /// </summary>
        private CaptureBufferMode m_BufferMode;
        /// <summary>
        /// Mode of buffering for the associated slices
        /// </summary>
        public CaptureBufferMode BufferMode
        {
            get { return m_BufferMode; }
            set { m_BufferMode = value; }
        }

        private int m_DisplayFrequencyBins;
        /// <summary>
        /// Bins used to make the spectrogram display
        /// </summary>
        public int DisplayFrequencyBins
        {
            get { return m_DisplayFrequencyBins; }
            set { m_DisplayFrequencyBins = value; }
        }

        private SliceTimeInfo<RTSASliceType> m_TriggerTimes;
        public SliceTimeInfo<RTSASliceType> TriggerTimes
        {
            get { return m_TriggerTimes; }
            set { m_TriggerTimes = value; }
        }

        /// <summary>
        /// When this is set, the frequency-bin counts below describe the dual-acquisition layout.
        /// </summary>
        private bool m_IsDualAcquisition;
        /// <summary>
        /// Marks if created from a dual acquisition
        /// </summary>
        public bool IsDualAcquisition
        {
            get { return m_IsDualAcquisition; }
            set { m_IsDualAcquisition = value; }
        }

        /// <summary>
        /// For a dual acqusition, the number of eigenfrequencies minus two
        /// </summary>
        private int m_SingleDifFrequencyBins;
        /// <summary>
        /// For a dual acqusition, the number of eigenfrequencies minus two
        /// </summary>
        public int SingleDifFrequencyBins
        {
            get { return m_SingleDifFrequencyBins; }
            set { m_SingleDifFrequencyBins = value; }
        }

        /// <summary>
        /// For a single difference acqusition, this is the number of eigenfrequencies from the edge
        /// </summary>
        private int m_EdgeFrequencyBinsOffset;
        /// <summary>
        /// For a single difference acqusition, this is the number of eigenfrequencies from the edge
        /// </summary>
        public int EdgeFrequencyBinsOffset
        {
            get { return m_EdgeFrequencyBinsOffset; }
            set { m_EdgeFrequencyBinsOffset = value; }
        }

        private int m_CenterFrequencyBinsOffset;
        public int CenterFrequencyBinsOffset
        {
            get { return m_CenterFrequencyBinsOffset; }
            set { m_CenterFrequencyBinsOffset = value; }
        }
    }
}
