using PelraRel.Physics;
using PelraRel.SAPhysics.RealTimeSA;
using System;
using System.Collections.Generic;
using System.Linq;
using HADS;

namespace HADS.SigAcq
{
    /// <summary>
    /// A Real-Time SA configuration handles settings for a <see cref="Modules.BasicDifProc.RealTimeSAProc"/>
    /// </summary>
    public class SacqRealTimeSAConfig : SacqIQConfig
    {
        #region class SacqRealTimeSAConfigContainer

        /// <summary> Configuration container for all Real-Time SA settings
        /// </summary>
        private class SacqRealTimeSAConfigContainer
        {
            #region Class Members

            private int m_HistogramFrequencySize;
            private int m_HistogramMagnitudeSize;
            private double m_HistogramUpdateRate;
            private double m_AmplitudeScale;
            private double m_AmplitudeOffset;
            /// <summary>
            /// Explicit None, so both a freshly built set and a copied one start from a known
            /// window; the default constructor never changes it.
            /// </summary>
            private FFTWindowType m_FFTWindow = FFTWindowType.None;
            private int m_FFTWindowLength;
            private bool m_FFTOverlapEnabled;
            private int m_FFTOverlapPoints;
            private bool m_LinearMode;
            private double m_InputImpedance;
            /// <summary>
            /// Both masks start with no bits set, so IsActive and IsRequired return false on a new
            /// set until results are chosen.
            /// </summary>
            private ActiveResults m_ActiveResults = ActiveResults.None;
            private ActiveResults m_ActiveEvents = ActiveResults.None;
            /// <summary>
            /// The field initializer gives None, but the default constructor changes it to Normal,
            /// so a new set starts in Normal.
            /// </summary>
            private PelraRel.Physics.DetectorMode m_DetectorMode = PelraRel.Physics.DetectorMode.None;
            private uint m_NumberOfSpectrogramSlices;
            private long m_SpectrogramSliceNumber;
            private uint m_NumSpectrogramSlicesToReturn;
            private uint m_FFTSwapsPerUpdate;
            private uint m_NumberOfSpectrogramSlicesToCapture;
            private long m_SpectrogramCaptureOffset;
            /// <summary>
            /// Has no initializer and is not set by the default constructor, so it starts at the
            /// enum's zero value.
            /// </summary>
            private PelraRel.Physics.DetectorMode m_PowerDetectorMode;
            private long m_PowerVsTimeSliceNumber;
            private uint m_NumPowerVsTimeSlicesToReturn;
            private uint m_PvTSamplesPerBin;
            private uint m_NumPvTSpectrogramFFTs;
            private uint m_PvTFFTOverlap;
            private long m_PvTCaptureOffset;
            private long m_HistogramNumber;
            private uint m_NumberOfHistogramsToReturn;
            private double m_MaxRBWSetting;
            private double m_IfBW;
            private double m_SampleTime;
            private bool m_UseSampleTime;

            #endregion

            #region Ctors
            /// <summary>
            /// Constructs an empty container
            /// </summary>
            public SacqRealTimeSAConfigContainer()
            {
                // The default constructor sets only these fields. FFTWindowLength, the overlap
                // settings, InputImpedance, the power-versus-time fields and MaxRBWSetting stay at
                // zero, and the window and results masks keep their None initializers.
                m_HistogramFrequencySize = 8;
                m_HistogramMagnitudeSize = 8;
                m_HistogramUpdateRate = 0.03;
                m_AmplitudeScale = 10;
                m_AmplitudeOffset = 0;
                m_LinearMode = false;
                m_DetectorMode = PelraRel.Physics.DetectorMode.Normal;
                // A new set starts with 1000 slices held and one slice returned per request, and
                // no slices captured yet.
                m_NumberOfSpectrogramSlices = 1000;
                m_SpectrogramSliceNumber = 0;
                m_NumSpectrogramSlicesToReturn = 1;
                m_FFTSwapsPerUpdate = 1;
                m_NumberOfSpectrogramSlicesToCapture = 0;
                m_SpectrogramCaptureOffset = 0;
                m_HistogramNumber = 0;
                m_NumberOfHistogramsToReturn = 1;
                // The IF bandwidth default is 1000000 and the sample time default is 8E-07; the
                // sample time is used only when UseSampleTime is set.
                m_IfBW = 1000000;
                m_SampleTime = 8E-07;
                m_UseSampleTime = false;
            }

            /// <summary>
            /// Copy constructor
            /// </summary>
            /// <param name="copyFrom">Container to copy</param>
            public SacqRealTimeSAConfigContainer(SacqRealTimeSAConfigContainer copyFrom)
            {
                // Every field has to be listed here; a field left out would go back to its default
                // in every copy made by CloneFrom and copyFrom.
                m_HistogramFrequencySize = copyFrom.HistogramFrequencySize;
                m_HistogramMagnitudeSize = copyFrom.HistogramMagnitudeSize;
                m_HistogramUpdateRate = copyFrom.HistogramUpdateRate;
                m_AmplitudeScale = copyFrom.AmplitudeScale;
                m_AmplitudeOffset = copyFrom.AmplitudeOffset;
                m_FFTWindow = copyFrom.FFTWindow;
                m_FFTWindowLength = copyFrom.FFTWindowLength;
                m_FFTOverlapEnabled = copyFrom.FFTOverlapEnabled;
                m_FFTOverlapPoints = copyFrom.FFTOverlapPoints;
                m_LinearMode = copyFrom.LinearMode;
                m_InputImpedance = copyFrom.InputImpedance;
                m_ActiveResults = copyFrom.ActiveResults;
                m_ActiveEvents = copyFrom.ActiveEvents;
                m_DetectorMode = copyFrom.DetectorMode;
                m_NumberOfSpectrogramSlices = copyFrom.NumberOfSpectrogramSlices;
                m_SpectrogramSliceNumber = copyFrom.SpectrogramSliceNumber;
                m_NumSpectrogramSlicesToReturn = copyFrom.m_NumSpectrogramSlicesToReturn;
                m_FFTSwapsPerUpdate = copyFrom.FFTSwapsPerUpdate;
                m_NumberOfSpectrogramSlicesToCapture = copyFrom.NumberOfSpectrogramSlicesToCapture;
                m_SpectrogramCaptureOffset = copyFrom.SpectrogramCaptureOffset;
                m_PowerDetectorMode = copyFrom.PowerDetectorMode;
                m_PowerVsTimeSliceNumber = copyFrom.PowerVsTimeSliceNumber;
                m_NumPowerVsTimeSlicesToReturn = copyFrom.NumPowerVsTimeSlicesToReturn;
                m_PvTSamplesPerBin = copyFrom.PvTSamplesPerBin;
                m_NumPvTSpectrogramFFTs = copyFrom.m_NumPvTSpectrogramFFTs;
                m_PvTFFTOverlap = copyFrom.PvTFFTOverlap;
                m_PvTCaptureOffset = copyFrom.PvTCaptureOffset;
                m_HistogramNumber = copyFrom.HistogramNumber;
                m_NumberOfHistogramsToReturn = copyFrom.m_NumberOfHistogramsToReturn;
                m_MaxRBWSetting = copyFrom.m_MaxRBWSetting;
                m_IfBW = copyFrom.m_IfBW;
                m_SampleTime = copyFrom.m_SampleTime;
                m_UseSampleTime = copyFrom.m_UseSampleTime;
            }
            #endregion

            #region Properties
            /// <summary>
            /// Gets or sets the number of frequency bins that will be in each horizontal trace when there are active histogram results.
            /// </summary>
            public int HistogramFrequencySize
            {
                get { return m_HistogramFrequencySize; }
                set { m_HistogramFrequencySize = value; }
            }


            /// <summary>
            /// Gets or sets the number of amplitude bins that will be in each vertical trace when there are active histogram results.
            /// </summary>
            public int HistogramMagnitudeSize
            {
                get { return m_HistogramMagnitudeSize; }
                set { m_HistogramMagnitudeSize = value; }
            }

            /// <summary>
            /// Gets or sets the histogram update rate.
            /// </summary>
            public double HistogramUpdateRate
            {
                get { return m_HistogramUpdateRate; }
                set { m_HistogramUpdateRate = value; }
            }


            /// <summary>
            /// Gets or sets the logarithmic scaling factor that will be applied to spectrogram amplitudes.  The default
            /// value is 10.
            /// </summary>
            public double AmplitudeScale
            {
                get { return m_AmplitudeScale; }
                set { m_AmplitudeScale = value; }
            }

            /// <summary>
            /// Gets or sets the amplitude offset that will be applied to spectrogram amplitudes after scaling.  The default
            /// value of 0 will not apply any offset.
            /// </summary>
            public double AmplitudeOffset
            {
                get { return m_AmplitudeOffset; }
                set { m_AmplitudeOffset = value; }
            }

            /// <summary>
            /// Gets or sets the FFT window to be used in the Real-Time SA computation.  This is always defaulted to <see cref="FFTWindowType.None"/>.  
            /// </summary>
            public FFTWindowType FFTWindow
            {
                get { return m_FFTWindow; }
                set { m_FFTWindow = value; }
            }

            /// <summary>
            /// Gets or sets the FFT window length.
            /// </summary>
            public int FFTWindowLength
            {
                get { return m_FFTWindowLength; }
                set { m_FFTWindowLength = value; }
            }

            /// <summary>
            /// Gets or sets the flag indicating whether FFT overlap is enabled.
            /// </summary>
            public bool FFTOverlapEnabled
            {
                get { return m_FFTOverlapEnabled; }
                set { m_FFTOverlapEnabled = value; }
            }

            /// <summary>
            /// Gets or sets the FFT overlap.
            /// </summary>
            public int FFTOverlapPoints
            {
                get { return m_FFTOverlapPoints; }
                set { m_FFTOverlapPoints = value; }
            }

            /// <summary>
            /// Gets or sets the flag indicating whether linear scaling is to be used.
            /// </summary>
            public bool LinearMode
            {
                get { return m_LinearMode; }
                set { m_LinearMode = value; }
            }

            /// <summary>
            /// Gets or sets the input impedance (in Ohms).
            /// </summary>
            public double InputImpedance
            {
                get { return m_InputImpedance; }
                set { m_InputImpedance = value; }
            }

            /// <summary>
            /// Gets or sets the results to be computed and returned by Real-Time SA.
            /// </summary>
            public ActiveResults ActiveResults
            {
                get { return m_ActiveResults; }
                set { m_ActiveResults = value; }
            }

            /// <summary>
            /// Gets or sets the results that require an event be issued.
            /// </summary>
            public ActiveResults ActiveEvents
            {
                get { return m_ActiveEvents; }
                set { m_ActiveEvents = value; }
            }

            /// <summary>
            /// Gets or sets the detector mode to be used in the ΔtPvT (Bartlett) spectrogram when it is being computed.
            /// </summary>
            public PelraRel.Physics.DetectorMode DetectorMode
            {
                get { return m_DetectorMode; }
                set { m_DetectorMode = value; }
            }

            /// <summary>
            /// Gets or sets the number of spectrogram slices this instance holds.
            /// </summary>
            public uint NumberOfSpectrogramSlices
            {
                get { return m_NumberOfSpectrogramSlices; }
                set { m_NumberOfSpectrogramSlices = value; }
            }

            /// <summary>
            /// Gets or sets the spectrogram slice number.
            /// </summary>
            public long SpectrogramSliceNumber
            {
                get { return m_SpectrogramSliceNumber; }
                set { m_SpectrogramSliceNumber = value; }
            }

            /// <summary>
            /// Gets or sets the number of spectrogram slices to return.
            /// </summary>
            public uint NumSpectrogramSlicesToReturn
            {
                get { return m_NumSpectrogramSlicesToReturn; }
                set { m_NumSpectrogramSlicesToReturn = value; }
            }

            /// <summary>
            /// Gets or sets the number FFT swaps per update.
            /// </summary>
            public uint FFTSwapsPerUpdate
            {
                get { return m_FFTSwapsPerUpdate; }
                set { m_FFTSwapsPerUpdate = value; }
            }

            /// <summary>
            /// Gets or sets the number of spectrogram slices to capture.
            /// </summary>
            public uint NumberOfSpectrogramSlicesToCapture
            {
                get { return m_NumberOfSpectrogramSlicesToCapture; }
                set { m_NumberOfSpectrogramSlicesToCapture = value; }
            }

            /// <summary>
            /// Gets or sets the spectrogram capture offset.
            /// </summary>
            public long SpectrogramCaptureOffset
            {
                get { return m_SpectrogramCaptureOffset; }
                set { m_SpectrogramCaptureOffset = value; }
            }

            /// <summary>
            /// Gets or sets the power detector mode.
            /// </summary>
            public PelraRel.Physics.DetectorMode PowerDetectorMode
            {
                get { return m_PowerDetectorMode; }
                set { m_PowerDetectorMode = value; }
            }

            /// <summary>
            /// Gets or sets the power vs time slice number.
            /// </summary>
            public long PowerVsTimeSliceNumber
            {
                get { return m_PowerVsTimeSliceNumber; }
                set { m_PowerVsTimeSliceNumber = value; }
            }

            /// <summary>
            /// Gets or sets the number of PvT slices to return.
            /// </summary>
            public uint NumPowerVsTimeSlicesToReturn
            {
                get { return m_NumPowerVsTimeSlicesToReturn; }
                set { m_NumPowerVsTimeSlicesToReturn = value; }
            }

            /// <summary>
            /// Gets or sets the number of PvT samples per bin.
            /// </summary>
            public uint PvTSamplesPerBin
            {
                get { return m_PvTSamplesPerBin; }
                set { m_PvTSamplesPerBin = value; }
            }

            /// <summary>
            /// Gets or sets the number of FFTs in PvT spectrogram.
            /// </summary>
            public uint NumPvTSpectrogramFFTs
            {
                get { return m_NumPvTSpectrogramFFTs; }
                set { m_NumPvTSpectrogramFFTs = value; }
            }

            /// <summary>
            /// Gets or sets the PvT FFT overlap.
            /// </summary>
            public uint PvTFFTOverlap
            {
                get { return m_PvTFFTOverlap; }
                set { m_PvTFFTOverlap = value; }
            }

            /// <summary>
            /// Gets or sets the PvT capture offset.
            /// </summary>
            public long PvTCaptureOffset
            {
                get { return m_PvTCaptureOffset; }
                set { m_PvTCaptureOffset = value; }
            }

            /// <summary>
            /// Gets or sets the histogram number.
            /// </summary>
            public long HistogramNumber
            {
                get { return m_HistogramNumber; }
                set { m_HistogramNumber = value; }
            }

            /// <summary>
            /// Gets or sets the number histograms to return.
            /// </summary>
            public uint NumberOfHistogramsToReturn
            {
                get { return m_NumberOfHistogramsToReturn; }
                set { m_NumberOfHistogramsToReturn = value; }
            }

            /// <summary>
            /// Gets or sets the maximum RBW to be considered for real-time operations.
            /// </summary>
            public double MaxRBWSetting
            {
                get { return m_MaxRBWSetting; }
                set { m_MaxRBWSetting = value; }
            }

            /// <summary>
            /// Gets or sets the IF bandwidth.
            /// </summary>
            public double IfBW
            {
                get { return m_IfBW; }
                set { m_IfBW = value; }
            }

            /// <summary>
            /// Gets or sets the sample time.
            /// </summary>
            public double SampleTime
            {
                get { return m_SampleTime; }
                set { m_SampleTime = value; }
            }

            /// <summary>
            /// Gets or sets a value indicating whether to use sample time.
            /// </summary>
            public bool UseSampleTime
            {
                get { return m_UseSampleTime; }
                set { m_UseSampleTime = value; }
            }

            #endregion
        }
            #endregion

        #region Class Members
        /// <summary>
        /// The number of independent settings sets; the constructor creates this many, and
        /// CloneFrom checks indexes against the list count.
        /// </summary>
        private const Int32 m_NumberOfDifs = 2;
        /// <summary>
        /// Kept outside the per-set containers, so it is shared by both sets and does not follow
        /// PushConfig or PopConfig.
        /// </summary>
        private Boolean m_AuxiliaryMode;
        /// <summary>
        /// The top entry selects the settings set that every delegating property and query reads or
        /// writes.
        /// </summary>
        private Stack<Int32> m_CurrentDif; // Contains the dif id of the config we are referring to
        /// <summary>
        /// Indexed by the values held in m_CurrentDif; the entries are replaced only by CloneFrom
        /// and copyFrom.
        /// </summary>
        private List<SacqRealTimeSAConfigContainer> m_SettingsContainer; // All dif configs
        #endregion
        #region ICloneable Implementation


       /// <summary>
       /// Overrides <see cref="SacqBaseConfig.copyFrom(SacqBaseConfig)"/> and designed to copy current SacqRealTimeSAConfig configuration.
       /// </summary>
       /// <param name="source">Generic SacqBaseConfig config; Real-Time SA settings are copied only when it is a SacqRealTimeSAConfig.</param>
        public override void copyFrom(SacqBaseConfig source)
        {
            // Base settings are copied first so that this override only adds the Real-Time SA part
            // on top of them.
            base.copyFrom(source);

            // A non-Real-Time source only gets the base settings copied; the settings sets, the
            // auxiliary flag and the stack of this instance are left as they were.
            var realTimeSAConfig = source as SacqRealTimeSAConfig;
            if (realTimeSAConfig != null)
            {
                // Each container is deep-copied through the copy constructor, so later edits to
                // this config never change the source's settings sets.
                m_SettingsContainer = realTimeSAConfig.m_SettingsContainer.Select(container => new SacqRealTimeSAConfigContainer(container)).ToList();
                m_AuxiliaryMode = realTimeSAConfig.m_AuxiliaryMode;
                // Stack(IEnumerable) pushes items in enumeration order, and enumerating a stack
                // yields top first, so the source is reversed to keep the same top after the copy.
                // Without Reverse, a stack of [0, 1] with 1 on top would come out with 0 on top.
                m_CurrentDif = new Stack<int>(realTimeSAConfig.m_CurrentDif.Reverse());
            }
        }
        #endregion

        /// <summary>
        /// Constructs an empty Real-Time SA config.
        /// </summary>
        public SacqRealTimeSAConfig()
        {
            m_SacqReqType = SacqReqTypes.RealTimeSAAcq;
            TriggerConfig = new SacqRealTimeSATriggerConfig();
            // Exactly m_NumberOfDifs sets are created and the list never grows or shrinks
            // afterwards, so valid set indexes are always 0 to 1.
            m_SettingsContainer = new List<SacqRealTimeSAConfigContainer>(m_NumberOfDifs);
            for (int i = 0; i < m_NumberOfDifs; i++)
            {
                m_SettingsContainer.Add(new SacqRealTimeSAConfigContainer());
            }
            m_AuxiliaryMode = false;
            // The stack starts with set 0 on it, and PopConfig keeps this entry in place, so the
            // stack is never empty.
            m_CurrentDif = new Stack<int>();
            m_CurrentDif.Push(0);
        }

        #region Properties
        /// <summary>
        /// This and the properties below read and write only the set at the top of m_CurrentDif, so
        /// changing the selection with PushConfig changes what they see.
        /// </summary>
        public override double IfBw
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].IfBW; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].IfBW = value; }
        }

        public override double SampleTime
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].SampleTime; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].SampleTime = value; }
        }

        public override bool UseSampleTime
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].UseSampleTime; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].UseSampleTime = value; }
        }

        public int HistogramFrequencySize
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].HistogramFrequencySize; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].HistogramFrequencySize = value; }
        }

        public int HistogramMagnitudeSize
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].HistogramMagnitudeSize; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].HistogramMagnitudeSize = value; }
        }

        public double HistogramUpdateRate
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].HistogramUpdateRate; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].HistogramUpdateRate = value; }
        }

        public double AmplitudeScale
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].AmplitudeScale; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].AmplitudeScale = value; }
        }

        public double AmplitudeOffset
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].AmplitudeOffset; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].AmplitudeOffset = value; }
        }

        public FFTWindowType FFTWindow
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].FFTWindow; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].FFTWindow = value; }
        }

        public int FFTWindowLength
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].FFTWindowLength; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].FFTWindowLength = value; }
        }

        public bool FFTOverlapEnabled
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].FFTOverlapEnabled; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].FFTOverlapEnabled = value; }
        }

        public int FFTOverlapPoints
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].FFTOverlapPoints; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].FFTOverlapPoints = value; }
        }

        public bool LinearMode
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].LinearMode; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].LinearMode = value; }
        }

        public double InputImpedance
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].InputImpedance; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].InputImpedance = value; }
        }

        public ActiveResults ActiveResults
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].ActiveResults; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].ActiveResults = value; }
        }

        public ActiveResults ActiveEvents
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].ActiveEvents; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].ActiveEvents = value; }
        }

        public PelraRel.Physics.DetectorMode DetectorMode
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].DetectorMode; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].DetectorMode = value; }
        }

        public uint NumberOfSpectrogramSlices
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].NumberOfSpectrogramSlices; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].NumberOfSpectrogramSlices = value; }
        }

        public long SpectrogramSliceNumber
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].SpectrogramSliceNumber; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].SpectrogramSliceNumber = value; }
        }

        public uint NumSpectrogramSlicesToReturn
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].NumSpectrogramSlicesToReturn; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].NumSpectrogramSlicesToReturn = value; }
        }

        public uint FFTSwapsPerUpdate
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].FFTSwapsPerUpdate; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].FFTSwapsPerUpdate = value; }
        }

        public uint NumberOfSpectrogramSlicesToCapture
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].NumberOfSpectrogramSlicesToCapture; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].NumberOfSpectrogramSlicesToCapture = value; }
        }

        public long SpectrogramCaptureOffset
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].SpectrogramCaptureOffset; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].SpectrogramCaptureOffset = value; }
        }

        public PelraRel.Physics.DetectorMode PowerDetectorMode
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].PowerDetectorMode; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].PowerDetectorMode = value; }
        }

        public long PowerVsTimeSliceNumber
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].PowerVsTimeSliceNumber; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].PowerVsTimeSliceNumber = value; }
        }

        public uint NumPowerVsTimeSlicesToReturn
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].NumPowerVsTimeSlicesToReturn; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].NumPowerVsTimeSlicesToReturn = value; }
        }

        public uint PvTSamplesPerBin
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].PvTSamplesPerBin; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].PvTSamplesPerBin = value; }
        }

        public uint NumPvTSpectrogramFFTs
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].NumPvTSpectrogramFFTs; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].NumPvTSpectrogramFFTs = value; }
        }

        public uint PvTFFTOverlap
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].PvTFFTOverlap; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].PvTFFTOverlap = value; }
        }

        public long PvTCaptureOffset
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].PvTCaptureOffset; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].PvTCaptureOffset = value; }
        }

        public long HistogramNumber
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].HistogramNumber; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].HistogramNumber = value; }
        }

        public uint NumberOfHistogramsToReturn
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].NumberOfHistogramsToReturn; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].NumberOfHistogramsToReturn = value; }
        }

        public double MaxRBWSetting
        {
            get { return m_SettingsContainer[m_CurrentDif.Peek()].MaxRBWSetting; }
            set { m_SettingsContainer[m_CurrentDif.Peek()].MaxRBWSetting = value; }
        }

        /// <summary>
        /// Unlike the other properties, this does not depend on the selected settings set.
        /// </summary>
        public bool AuxiliaryMode {
            get { return m_AuxiliaryMode; }
            set { m_AuxiliaryMode = value; }
        }
        #endregion

        #region Methods

        public bool IsActive(ActiveResults result)
        {
            // ActiveResults is used as a bit mask: the result is true if any bit of the argument
            // is set in the current set, so a combined argument means "any of", not "all of".
            return (m_SettingsContainer[m_CurrentDif.Peek()].ActiveResults & result) != 0;
        }

        public bool IsRequired(ActiveResults result)
        {
            // Same rule as IsActive, but tested against ActiveEvents of the current set.
            return (m_SettingsContainer[m_CurrentDif.Peek()].ActiveEvents & result) != 0;
        }

        public bool IsActiveAndRequired(ActiveResults result)
        {
            // Each mask is tested separately, so with a combined argument one bit may satisfy the
            // results mask and another the events mask.
            return ((m_SettingsContainer[m_CurrentDif.Peek()].ActiveResults & result) != 0)
                && (m_SettingsContainer[m_CurrentDif.Peek()].ActiveEvents & result) != 0;
        }
        #endregion

        #region Dif Configurations
        /// <summary>
        /// Makes the given dif config container the current one.
        /// </summary>
        /// <param name="num"></param>
        public void PushConfig(int num)
        {
            // The number is not range-checked here; an index outside 0..1 is only detected later,
            // when an accessor indexes the list and throws ArgumentOutOfRangeException.
            m_CurrentDif.Push(num);

        }

        public void PopConfig()
        {
            // The bottom entry is never popped, so Peek in every accessor always has an entry to
            // read. Popping with only the initial 0 left is silently ignored.
            if (m_CurrentDif.Count > 1)
            {
                m_CurrentDif.Pop();
            }

        }

        public void CloneFrom(int num)
        {
            // Only indexes of existing sets are accepted; with two sets, 0 and 1 are valid and
            // anything else throws before the current set is touched.
            if (num < 0 || num >= m_SettingsContainer.Count)
            {
                throw new ArgumentException();
            }
            // The copy replaces whichever set is current now, so push the target set before
            // calling and pop it afterwards if the previous selection must return.
            int currentContainerId = m_CurrentDif.Peek();
            // A new container is built instead of sharing the reference, so the two sets stay
            // independent after cloning. Cloning a set onto itself is allowed and just yields an
            // equal copy.
            m_SettingsContainer[currentContainerId] = new SacqRealTimeSAConfigContainer(m_SettingsContainer[num]);

        }
        #endregion

    }

}
