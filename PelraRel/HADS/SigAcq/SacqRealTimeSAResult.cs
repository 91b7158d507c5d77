/*
 * Stores a real-time spectrum result as two parallel slots ("DIFs"), each a private container of
 * signal objects and scalar settings. Every public property here forwards to the container whose
 * index is on top of the m_CurrentDif stack. Callers pick a slot with PushConfig or NewConfig
 * before reading or writing, and restore the previous slot with PopConfig. copyFrom rebuilds the
 * containers from another result, and SetBufferRef points this result's signals at another
 * result's signals for both slots. CloneConfig creates a second result that writes into the same
 * containers but keeps its own slot selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using PelraRel.SAPhysics.DSPSignal;
using PelraRel.SAPhysics;

namespace HADS.SigAcq
{
    /// <summary>
    /// Derives from SacqIQResult and overrides copyFrom, SetBufferRef, ActualSamplePeriod and
    /// ActualIFBW, so base-class code using those members also sees per-slot values.
    /// </summary>
    public class SacqRealTimeSAResult : SacqIQResult
    {
        /// <summary>
        /// Number of slots. The constructor creates this many containers and SetBufferRef loops
        /// this many times, so valid slot indices are 0 and 1.
        /// </summary>
        private const int m_NumberOfDifs = 2;
        /// <summary>
        /// Stack of slot indices whose top (Peek) picks the container for every property access.
        /// The constructor and NewConfig seed it with one entry, and PopConfig never removes the
        /// last one, so Peek always has a value. Pushed numbers are not range-checked here.
        /// </summary>
        private Stack<int> m_CurrentDif;

        /// <summary>
        /// One container per slot, indexed by slot number. CloneConfig hands this same list object
        /// to another result, so writes through either result land in the same containers until one
        /// of them replaces its list in copyFrom.
        /// </summary>
        private List<SacqRealTimeSAResultContainer> m_ResultsContainer; 

        /// <summary>
        /// Plain per-slot storage with no logic beyond its two constructors. The outer class
        /// reaches it only through m_ResultsContainer.
        /// </summary>
        private class SacqRealTimeSAResultContainer
        {
            /// <summary>
            /// The six signal fields and m_SliceTimes hold references. The copy constructor and
            /// SetBufferRef copy the references, so several containers can point at the same signal
            /// objects.
            /// </summary>
            private HistogramSignal m_HistogramSignal;
            private HistogramSignal m_OverflowHistogramSignal;
            private BucketSignal m_SpectrumSignal;
            private BucketSignal m_SpectrogramSignal;
            private BucketSignal m_RawPowerVsTimeSignal;
            private BucketSignal m_PowerVsTimeSignal;
            private SliceTimeInfo<RTSASliceType> m_SliceTimes;
            private int m_DisplayFrequencyBins;
            private int m_SingleDifFrequencyBins;
            private int m_EdgeFrequencyBinsOffset;
            private int m_CenterFrequencyBinsOffset;
            private int m_DisplayAmplitudeBins;
            private int m_HistogramFFTCounts;
            private bool m_FFTFifoOverflow;
            private int m_FFTOverlapPoints;
            private int m_FFTWindowLength;
            private double m_VideoShift;
            private ResultType m_CurrentResult;
            private bool m_FMTTriggerPresent;
            private double m_AverageDetectorScale;
            private uint m_FFTsPerSlice;
            private double m_HistogramUpdateRate;
            private uint m_PvTSamplesPerBin;
            private uint m_NumPvTSpectrogramFFTs;
            private uint m_PvTFFTOverlap;
            /// <summary>
            /// Created with ten entries in the default constructor. The copy constructor also
            /// assumes ten entries when it allocates its own array.
            /// </summary>
            private SliceInfo[] m_SliceInfo;
            private HistogramEncodingType m_HistogramEncoding;
            private bool m_AutoSwapMode;
            private uint m_NumHistogramBuffersInFlight;
            private uint m_NumAutoSwapHistogramBuffers;
            private double m_PvTAverageDetectorScale;
            private double m_PvTFirstSliceAverageDetectorScale;
            private bool m_SharedSpectrumSpectrogram;
            private double m_MinSignalDurationForFullPOI;
            private bool m_MarkSpectrogram;
            /// <summary>
            /// Two values, allocated in both constructors so the getter never returns null unless
            /// the setter stores null.
            /// </summary>
            private double[] m_DualVideoShift;
            private bool m_FFTMemoryReadModeOverflow;
            private uint m_NumStorageSlices;
            private double m_ActualSamplePeriod;
            private double m_ActualIFBW;
            private bool m_SpectrogramBufferMode;
            private bool m_PvTBufferMode;
            private bool m_HistogramBufferMode;
            private int m_PvTTriggerBin;
            
            /// <summary>
            /// Allocates the two arrays, filling all ten SliceInfo entries with fresh instances.
            /// Every other field keeps its default of 0, false or null until set through a
            /// property.
            /// </summary>
            public SacqRealTimeSAResultContainer()
            {
                m_DualVideoShift = new double[2];
                // Each entry gets its own new instance rather than being left at its default, so
                // callers can use SliceInfo[i] directly.
                m_SliceInfo = new SliceInfo[10];
                for (int i = 0; i < m_SliceInfo.Length; ++i)
                {
                    m_SliceInfo[i] = new SliceInfo();
                }
            }

            /// <summary>
            /// Builds a separate container from another one. Scalars are copied by value and both
            /// arrays are rebuilt, but the signal objects and SliceTimes are copied as references.
            /// A container made this way therefore has its own settings while sharing the same
            /// signal objects as its source.
            /// </summary>
            public SacqRealTimeSAResultContainer(SacqRealTimeSAResultContainer copyFrom)
            {
                m_DisplayFrequencyBins       = copyFrom.m_DisplayFrequencyBins      ;
                m_SingleDifFrequencyBins     = copyFrom.m_SingleDifFrequencyBins    ;
                m_EdgeFrequencyBinsOffset    = copyFrom.m_EdgeFrequencyBinsOffset   ;
                m_CenterFrequencyBinsOffset  = copyFrom.m_CenterFrequencyBinsOffset ;
                m_DisplayAmplitudeBins       = copyFrom.m_DisplayAmplitudeBins      ;
                m_HistogramSignal            = copyFrom.m_HistogramSignal           ;
                m_OverflowHistogramSignal    = copyFrom.m_OverflowHistogramSignal   ;
                m_SpectrumSignal             = copyFrom.m_SpectrumSignal            ;
                m_SpectrogramSignal          = copyFrom.m_SpectrogramSignal         ;
                m_RawPowerVsTimeSignal       = copyFrom.m_RawPowerVsTimeSignal      ;
                m_PowerVsTimeSignal          = copyFrom.m_PowerVsTimeSignal         ;
                m_HistogramFFTCounts         = copyFrom.m_HistogramFFTCounts        ;
                m_FFTFifoOverflow            = copyFrom.m_FFTFifoOverflow           ;
                m_FFTOverlapPoints           = copyFrom.m_FFTOverlapPoints          ;
                m_FFTWindowLength            = copyFrom.m_FFTWindowLength           ;
                m_VideoShift                 = copyFrom.m_VideoShift                ;
                m_CurrentResult              = copyFrom.m_CurrentResult             ;
                m_FMTTriggerPresent          = copyFrom.m_FMTTriggerPresent         ;
                m_AverageDetectorScale       = copyFrom.m_AverageDetectorScale      ;
                m_FFTsPerSlice               = copyFrom.m_FFTsPerSlice              ;
                m_HistogramUpdateRate        = copyFrom.m_HistogramUpdateRate       ;
                m_PvTSamplesPerBin           = copyFrom.m_PvTSamplesPerBin          ;
                m_NumPvTSpectrogramFFTs      = copyFrom.m_NumPvTSpectrogramFFTs     ;
                m_PvTFFTOverlap              = copyFrom.m_PvTFFTOverlap             ;
                // The new array always has ten slots. CopyTo throws ArgumentException if the
                // source array was replaced through the setter with one longer than ten. A shorter
                // source leaves the trailing entries at their default.
                m_SliceInfo                  = new SliceInfo[10];           
                         // CopyTo copies the entries into the fresh array. Replacing an element in
                         // one container's array afterwards does not affect the other container's
                         // array.
                         copyFrom.m_SliceInfo.CopyTo(m_SliceInfo, 0);
                m_HistogramEncoding          = copyFrom.m_HistogramEncoding         ;
                m_AutoSwapMode               = copyFrom.m_AutoSwapMode              ;
                m_NumHistogramBuffersInFlight    
                                             = copyFrom.m_NumHistogramBuffersInFlight;
                m_NumAutoSwapHistogramBuffers
                                             = copyFrom.m_NumAutoSwapHistogramBuffers;      
                m_PvTAverageDetectorScale    = copyFrom.m_PvTAverageDetectorScale   ;
                m_PvTFirstSliceAverageDetectorScale
                                             = copyFrom.m_PvTFirstSliceAverageDetectorScale;
                m_SliceTimes                 = copyFrom.m_SliceTimes                ;
                m_SharedSpectrumSpectrogram  = copyFrom.m_SharedSpectrumSpectrogram ;
                m_MinSignalDurationForFullPOI= copyFrom.m_MinSignalDurationForFullPOI    ;
                m_MarkSpectrogram            = copyFrom.m_MarkSpectrogram           ;
                m_FFTMemoryReadModeOverflow = copyFrom.m_FFTMemoryReadModeOverflow ;
                m_NumStorageSlices          = copyFrom.m_NumStorageSlices          ;
                m_ActualSamplePeriod        = copyFrom.m_ActualSamplePeriod        ;
                m_ActualIFBW                = copyFrom.m_ActualIFBW                ;
                m_SpectrogramBufferMode     = copyFrom.m_SpectrogramBufferMode     ;
                m_PvTBufferMode             = copyFrom.m_PvTBufferMode             ;
                m_HistogramBufferMode       = copyFrom.m_HistogramBufferMode       ;
                m_PvTTriggerBin             = copyFrom.m_PvTTriggerBin             ;
                // Same pattern as SliceInfo, with a fixed length of two. A source array longer
                // than two makes CopyTo throw, and a null source array throws
                // NullReferenceException.
                m_DualVideoShift = new double[2];
                copyFrom.m_DualVideoShift.CopyTo(m_DualVideoShift, 0);
            }


            
            /// <summary>
            /// All container properties are direct get/set pairs on their backing fields, with no
            /// validation or change notification.
            /// </summary>
            public HistogramSignal HistogramSignal
            {
                get { return m_HistogramSignal; }
                set { m_HistogramSignal = value; }
            }

            public HistogramSignal OverflowHistogramSignal
            {
                get { return m_OverflowHistogramSignal; }
                set { m_OverflowHistogramSignal = value; }
            }

            public BucketSignal SpectrumSignal
            {
                get { return m_SpectrumSignal; }
                set { m_SpectrumSignal = value; }
            }

            public BucketSignal SpectrogramSignal
            {
                get { return m_SpectrogramSignal; }
                set { m_SpectrogramSignal = value; }
            }

            public BucketSignal RawPowerVsTimeSignal
            {
                get { return m_RawPowerVsTimeSignal; }
                set { m_RawPowerVsTimeSignal = value; }
            }

            public BucketSignal PowerVsTimeSignal
            {
                get { return m_PowerVsTimeSignal; }
                set { m_PowerVsTimeSignal = value; }
            }

            public int DisplayFrequencyBins
            {
                get { return m_DisplayFrequencyBins; }
                set { m_DisplayFrequencyBins = value; }
            }

            public int SingleDifFrequencyBins
            {
                get { return m_SingleDifFrequencyBins; }
                set { m_SingleDifFrequencyBins = value; }
            }

            public int EdgeFrequencyBinsOffset
            {
                get { return m_EdgeFrequencyBinsOffset; }
                set { m_EdgeFrequencyBinsOffset = value; }
            }

            public int CenterFrequencyBinsOffset
            {
                get { return m_CenterFrequencyBinsOffset; }
                set { m_CenterFrequencyBinsOffset = value; }
            }

            public int DisplayAmplitudeBins
            {
                get { return m_DisplayAmplitudeBins; }
                set { m_DisplayAmplitudeBins = value; }
            }

            public int HistogramFFTCounts
            {
                get { return m_HistogramFFTCounts; }
                set { m_HistogramFFTCounts = value; }
            }

            public bool FFTFifoOverflow
            {
                get { return m_FFTFifoOverflow; }
                set { m_FFTFifoOverflow = value; }
            }

            public bool FFTMemoryReadModeOverflow
            {
                get { return m_FFTMemoryReadModeOverflow; }
                set { m_FFTMemoryReadModeOverflow = value; }
            }

            public int FFTOverlapPoints
            {
                get { return m_FFTOverlapPoints; }
                set { m_FFTOverlapPoints = value; }
            }

            public int FFTWindowLength
            {
                get { return m_FFTWindowLength; }
                set { m_FFTWindowLength = value; }
            }

            public double VideoShift
            {
                get { return m_VideoShift; }
                set { m_VideoShift = value; }
            }

            /// <summary>
            /// The getter hands out the stored array itself, so assigning to an element changes
            /// this container's values without going through the setter.
            /// </summary>
            public double[] DualVideoShift
            {
                get { return m_DualVideoShift; }
                set { m_DualVideoShift = value; }
            }

            public ResultType CurrentResult
            {
                get { return m_CurrentResult; }
                set { m_CurrentResult = value; }
            }

            public bool FMTTriggerPresent
            {
                get { return m_FMTTriggerPresent; }
                set { m_FMTTriggerPresent = value; }
            }

            public double AverageDetectorScale
            {
                get { return m_AverageDetectorScale; }
                set { m_AverageDetectorScale = value; }
            }

            public uint FFTsPerSlice
            {
                get { return m_FFTsPerSlice; }
                set { m_FFTsPerSlice = value; }
            }

            public double HistogramUpdateRate
            {
                get { return m_HistogramUpdateRate; }
                set { m_HistogramUpdateRate = value; }
            }

            public uint PvTSamplesPerBin
            {
                get { return m_PvTSamplesPerBin; }
                set { m_PvTSamplesPerBin = value; }
            }

            public uint NumPvTSpectrogramFFTs
            {
                get { return m_NumPvTSpectrogramFFTs; }
                set { m_NumPvTSpectrogramFFTs = value; }
            }

            public uint PvTFFTOverlap
            {
                get { return m_PvTFFTOverlap; }
                set { m_PvTFFTOverlap = value; }
            }

            /// <summary>
            /// Returns the stored array itself. Element writes by the caller are visible to
            /// everyone holding this container.
            /// </summary>
            public SliceInfo [] SliceInfo
            {
                get { return m_SliceInfo; }
                set { m_SliceInfo = value; }
            }

            public HistogramEncodingType HistogramEncoding
            {
                get { return m_HistogramEncoding; }
                set { m_HistogramEncoding = value; }
            }

            public bool AutoSwapMode
            {
                get { return m_AutoSwapMode; }
                set { m_AutoSwapMode = value; }
            }

            public uint NumHistogramBuffersInFlight
            {
                get { return m_NumHistogramBuffersInFlight; }
                set { m_NumHistogramBuffersInFlight = value; }
            }

            /// <summary>
            /// Backed by m_NumAutoSwapHistogramBuffers. The property name and field name differ,
            /// but both constructors and the outer property go through this pair.
            /// </summary>
            public uint MaxAutoSwapHistogramBuffers
            {
                get { return m_NumAutoSwapHistogramBuffers; }
                set { m_NumAutoSwapHistogramBuffers = value; }

            }

            public double PvTAverageDetectorScale
            {
                get { return m_PvTAverageDetectorScale; }
                set { m_PvTAverageDetectorScale = value; }
            }

            public double PvTFirstSliceAverageDetectorScale
            {
                get { return m_PvTFirstSliceAverageDetectorScale; }
                set { m_PvTFirstSliceAverageDetectorScale = value; }
            }

            public SliceTimeInfo<RTSASliceType> SliceTimes
            {
                get { return m_SliceTimes; }
                set { m_SliceTimes = value; }
            }

            public bool SharedSpectrumSpectrogram
            {
                get { return m_SharedSpectrumSpectrogram; }
                set { m_SharedSpectrumSpectrogram = value; }
            }

            public double MinSignalDurationForFullPOI
            {
                get { return m_MinSignalDurationForFullPOI; }
                set { m_MinSignalDurationForFullPOI = value; }
            }

            public bool MarkSpectrogram
            {
                get { return m_MarkSpectrogram; }
                set { m_MarkSpectrogram = value; }
            }

            public uint NumStorageSlices
            {
                get { return m_NumStorageSlices; }
                set { m_NumStorageSlices = value; }
            }

            public double ActualSamplePeriod
            {
                get { return m_ActualSamplePeriod; }
                set { m_ActualSamplePeriod = value; }
            }

            public double ActualIFBW
            {
                get { return m_ActualIFBW; }
                set { m_ActualIFBW = value; }
            }

            public bool SpectrogramBufferMode
            {
                get { return m_SpectrogramBufferMode; }
                set { m_SpectrogramBufferMode = value; }
            }

            public bool PvTBufferMode
            {
                get { return m_PvTBufferMode; }
                set { m_PvTBufferMode = value; }
            }

            public bool HistogramBufferMode
            {
                get { return m_HistogramBufferMode; }
                set { m_HistogramBufferMode = value; }
            }

            public int PvTTriggerBin
            {
                get { return m_PvTTriggerBin; }
                set { m_PvTTriggerBin = value; }
            }

        }

        /// <summary>
        /// Runs the base copy first, then, only if the source is also a SacqRealTimeSAResult,
        /// replaces this object's container list and slot stack. For any other source type, only
        /// the base-class state changes.
        /// </summary>
        public override void copyFrom(SacqBaseResult source, SacqCopyType copyType)
        {
            base.copyFrom(source, copyType);

            SacqRealTimeSAResult sourceCast = source as SacqRealTimeSAResult;

            if (sourceCast != null)
            {
                // Do a deep copy of the per-DIF containers.
                m_ResultsContainer = sourceCast.m_ResultsContainer.Select(container => new SacqRealTimeSAResultContainer(container)).ToList();
                
                // A Stack enumerates top-first, so Reverse yields bottom-first, and the
                // constructor pushes in that order to reproduce the source stack. Example: the
                // source pushed 0 then 1, so it enumerates 1,0; reversed this is 0,1; the new
                // stack pushes 0 then 1, and its top is again 1.
                m_CurrentDif = new Stack<int>(sourceCast.m_CurrentDif.Reverse());
            }
        }

        // Shallow copy of the DataBuffer which is pointing to an outside buffer. e.g., shallow copy Result pointing to Acquisition data.
        public override void SetBufferRef(SacqBaseResult src)
        {
            // A direct cast throws InvalidCastException for any other result type. A null src
            // stays null, and the check below then skips all copying.
            SacqRealTimeSAResult source = (SacqRealTimeSAResult)src;

            if (source != null)
            {
                // Copy over both containers
                for (int i = 0; i < m_NumberOfDifs; ++ i)
                {
                    // For each slot, both objects temporarily select the same index, so the
                    // property assignments below move values between matching containers. Example:
                    // with i = 1, this.SpectrumSignal writes container 1 and source.SpectrumSignal
                    // reads container 1.
                    try
                    {
                        // Both objects must be switched. Pushing only on this object would read
                        // the source's current slot for both iterations.
                        this.PushConfig(i);
                        source.PushConfig(i);

                        // Only the six signal references and SliceTimes are transferred, so both
                        // results then refer to the same signal objects. Scalar settings such as
                        // bin counts and scales stay as they were in this object. When both
                        // results share one container list, as CloneConfig arranges, these
                        // assignments leave the values unchanged.
                        this.HistogramSignal                  =   source.HistogramSignal;
                        this.OverflowHistogramSignal          =   source.OverflowHistogramSignal;
                        this.SpectrumSignal                   =   source.SpectrumSignal;
                        this.SpectrogramSignal                =   source.SpectrogramSignal;
                        this.RawPowerVsTimeSignal             =   source.RawPowerVsTimeSignal;
                        this.PowerVsTimeSignal                =   source.PowerVsTimeSignal;
                        this.SliceTimes                       =   source.SliceTimes;
                   }
                    finally
                    {
                        // The finally block restores both selections even if a getter or setter
                        // throws, so the slot active before the call is active again afterwards.
                        this.PopConfig();
                        source.PopConfig();
                    }
                }
            }
           
        }

        /// <summary>
        /// Creates both slot containers and selects slot 0, so properties can be used immediately
        /// without a PushConfig call.
        /// </summary>
        public SacqRealTimeSAResult()
        {
            // The capacity matches m_NumberOfDifs, and the loop below fills exactly that many
            // containers.
            m_ResultsContainer = new List<SacqRealTimeSAResultContainer>(2);
            
            for (int i = 0; i < m_NumberOfDifs; ++i)  
            {
                m_ResultsContainer.Add(new SacqRealTimeSAResultContainer());
            }
            m_CurrentDif = new Stack<int>();
            // This bottom entry is the one PopConfig never removes, making slot 0 the default
            // selection for a new result.
            m_CurrentDif.Push(0);

        }

 
        // Used to get properties of the current DIF being editted
        public override double ActualSamplePeriod
        {
            // Because this overrides the base property, base-class code reading ActualSamplePeriod
            // gets the value of whichever slot is on top of the stack at that moment.
            get { return m_ResultsContainer[m_CurrentDif.Peek()].ActualSamplePeriod; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].ActualSamplePeriod = value;}
        }

        public override double ActualIFBW
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].ActualIFBW;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].ActualIFBW = value;}
        }

        /// <summary>
        /// Each access peeks the stack separately. A PushConfig between reading and writing a
        /// property therefore makes the read and the write hit different containers.
        /// </summary>
        public HistogramSignal HistogramSignal
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].HistogramSignal; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].HistogramSignal = value; }
        }

        public HistogramSignal OverflowHistogramSignal
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].OverflowHistogramSignal;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].OverflowHistogramSignal = value;}
        }

        public BucketSignal SpectrumSignal
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].SpectrumSignal;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].SpectrumSignal = value;}
        }

        public BucketSignal SpectrogramSignal
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].SpectrogramSignal;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].SpectrogramSignal = value;}
        }
              

        public BucketSignal RawPowerVsTimeSignal
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].RawPowerVsTimeSignal;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].RawPowerVsTimeSignal = value;}
        }


        public BucketSignal PowerVsTimeSignal
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].PowerVsTimeSignal;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].PowerVsTimeSignal = value;}
        }


        public int DisplayFrequencyBins
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].DisplayFrequencyBins;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].DisplayFrequencyBins = value;}
        }

        public int SingleDifFrequencyBins
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].SingleDifFrequencyBins;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].SingleDifFrequencyBins = value;}
        }

        public int EdgeFrequencyBinsOffset
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].EdgeFrequencyBinsOffset;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].EdgeFrequencyBinsOffset = value;}
        }

        public int CenterFrequencyBinsOffset
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].CenterFrequencyBinsOffset;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].CenterFrequencyBinsOffset = value;}
        }

        public int DisplayAmplitudeBins
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].DisplayAmplitudeBins;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].DisplayAmplitudeBins = value;}
        }

        public int HistogramFFTCounts
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].HistogramFFTCounts;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].HistogramFFTCounts = value;}
        }

        public bool FFTFifoOverflow
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].FFTFifoOverflow;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].FFTFifoOverflow = value;}
        }

        public bool FFTMemoryReadModeOverflow
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].FFTMemoryReadModeOverflow;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].FFTMemoryReadModeOverflow = value;}
        }

        public int FFTOverlapPoints
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].FFTOverlapPoints;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].FFTOverlapPoints = value;}
        }

        public int FFTWindowLength
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].FFTWindowLength;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].FFTWindowLength = value;}
        }

        public double VideoShift
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].VideoShift;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].VideoShift = value;}
        }

        /// <summary>
        /// Returns the current container's array reference, so element edits go straight into that
        /// slot's stored values.
        /// </summary>
        public double[] DualVideoShift
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].DualVideoShift; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].DualVideoShift = value; }
        }

        public ResultType CurrentResult
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].CurrentResult;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].CurrentResult = value;}
        }

        public bool FMTTriggerPresent
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].FMTTriggerPresent; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].FMTTriggerPresent = value; }
        }

        public double AverageDetectorScale
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].AverageDetectorScale; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].AverageDetectorScale = value; }
        }
        
        public uint FFTsPerSlice
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].FFTsPerSlice; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].FFTsPerSlice = value; }
        }
        
        public double HistogramUpdateRate
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].HistogramUpdateRate; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].HistogramUpdateRate = value; }
        }
        
        public uint PvTSamplesPerBin
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].PvTSamplesPerBin; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].PvTSamplesPerBin = value; }
        }

        public uint NumPvTSpectrogramFFTs
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].NumPvTSpectrogramFFTs;}
            set { m_ResultsContainer[m_CurrentDif.Peek()].NumPvTSpectrogramFFTs = value;}
        }
      
        public uint PvTFFTOverlap
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].PvTFFTOverlap; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].PvTFFTOverlap = value; }
        }
        
        /// <summary>
        /// Hands out the current slot's array itself. Replacing it through the setter changes only
        /// the slot selected at that moment.
        /// </summary>
        public SliceInfo [] SliceInfo
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].SliceInfo; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].SliceInfo = value; }
        }
       
        public HistogramEncodingType HistogramEncoding
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].HistogramEncoding; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].HistogramEncoding = value; }
        }
        
        public bool AutoSwapMode
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].AutoSwapMode; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].AutoSwapMode = value; }
        }
        
        public uint NumHistogramBuffersInFlight
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].NumHistogramBuffersInFlight; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].NumHistogramBuffersInFlight = value; }
        }

        public uint MaxAutoSwapHistogramBuffers
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].MaxAutoSwapHistogramBuffers; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].MaxAutoSwapHistogramBuffers = value; }

        }
       
        public double PvTAverageDetectorScale
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].PvTAverageDetectorScale; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].PvTAverageDetectorScale = value; }
        }
        
        public double PvTFirstSliceAverageDetectorScale
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].PvTFirstSliceAverageDetectorScale; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].PvTFirstSliceAverageDetectorScale = value; }
        }
       
        public SliceTimeInfo<RTSASliceType> SliceTimes
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].SliceTimes; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].SliceTimes = value; }
        }

        public bool SharedSpectrumSpectrogram
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].SharedSpectrumSpectrogram; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].SharedSpectrumSpectrogram = value; }
        }

        public double MinSignalDurationForFullPOI
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].MinSignalDurationForFullPOI; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].MinSignalDurationForFullPOI = value; }
        }

        public bool MarkSpectrogram
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].MarkSpectrogram; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].MarkSpectrogram = value; }
        }

        public uint NumStorageSlices
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].NumStorageSlices; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].NumStorageSlices = value; }
        }

        public bool SpectrogramBufferMode
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].SpectrogramBufferMode; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].SpectrogramBufferMode = value; }
        }

        public bool PvTBufferMode
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].PvTBufferMode; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].PvTBufferMode = value; }
        }

        public bool HistogramBufferMode
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].HistogramBufferMode; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].HistogramBufferMode = value; }
        }

        public int PvTTriggerBin
        {
            get { return m_ResultsContainer[m_CurrentDif.Peek()].PvTTriggerBin; }
            set { m_ResultsContainer[m_CurrentDif.Peek()].PvTTriggerBin = value; }
        }


        //--------------------------------------------------------------------------
        // Dif USC
        // Selects which DIF's results the properties above refer to
        //--------------------------------------------------------------------------
        public void PushConfig(int num)
        {
            // No range check is done here. Example: after PushConfig(1), SpectrumSignal reads
            // container 1; after PushConfig(2), the next property access throws
            // ArgumentOutOfRangeException from the list indexer. Each push should be paired with a
            // PopConfig, as SetBufferRef does in its finally block.
            m_CurrentDif.Push(num);
        }

        /// <summary>
        /// Pops made when only one entry remains are ignored. Example: the stack starts as [0];
        /// after PushConfig(1), PopConfig, PopConfig it is still [0], so unmatched pops cannot
        /// leave Peek without a value.
        /// </summary>
        public void PopConfig()
        {
            // Keep a bottom of the stack.
            if (m_CurrentDif.Count > 1)
            {
                // Removing the top uncovers the previously selected slot, which is what lets
                // nested Push/Pop pairs restore the caller's selection.
                m_CurrentDif.Pop();
            }
            
        }

        /// <summary>
        /// Discards every earlier push and leaves num as the only entry. PopConfig calls made
        /// afterwards by code that pushed before this call have no effect, because the stack now
        /// holds one entry.
        /// </summary>
        public void NewConfig(int num)
        {
            m_CurrentDif = new Stack<int>();
            m_CurrentDif.Push(num);
        }

        // Create a new work object based on this one, sharing its result containers.
        public SacqRealTimeSAResult CloneConfig(int num)
        {
            // The constructor builds two fresh containers and selects slot 0, but the containers
            // are dropped on the next line. Fields inherited from the base class are not copied
            // from this object.
            SacqRealTimeSAResult obj = new SacqRealTimeSAResult();

            // Assigns the list reference, not a copy. Property writes through either object go to
            // the same containers, while each object keeps its own selection stack.
            obj.m_ResultsContainer = this.m_ResultsContainer;
            // Gives the clone a selection stack with num at the bottom, so the clone works on slot
            // num by default and PopConfig on it never leaves that slot.
            obj.NewConfig(num);

            return obj;
        } 

      
    }
}
