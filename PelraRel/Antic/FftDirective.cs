/*
 * Plans an FFT-based spectrum sweep. From the user's span, RBW, VBW, bucket count and FFT width it
 * works out the chunk count per span, IF bandwidth, sample rate, input and FFT lengths, output
 * bins per FFT, averaging passes and acquisition time, and writes them all into one shared
 * FftSweepSpec. PrepareResources must run first: it allocates the bin buffers and the estimate
 * buffer that window generation uses. Configure then runs ConfigureSegment, which alternates
 * LimitFFTsPerSpan and CalculateSampleRate until the chunk count settles and the input length
 * fits. Window shape factors come from 256-point windows measured at their 3 dB width, kept in a
 * four-slot cache.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using PelraRel.NativeMemory.Arrays;
using PelraRel.SA.BackusDsp;
using PelraRel.SA.VeldedorMath;

#endregion

namespace Antic
{
    /// <summary>
    /// Every method reads and overwrites the single active _spec in place, so each Configure call
    /// replaces the results of the previous one.
    /// </summary>
    public class FftDirective : IDisposable
    {
        #region private data---------------------------------------

        // ARBITRARY SAMPLING
        // ------------------
        /// <summary>
        /// MinChunkSpacing is for the fastest possible chunking.
        /// It limits the number of chunks a span may be divided into.
        /// </summary>
        private const double MinChunkSpacing = 1000;
        /// <summary>
        /// MaxChunkSpacing is for the slowest possible chunking. It follows
        /// the hardware's maximum if bandwidth.
        /// </summary>
        protected double MaxChunkSpacing;

        private const int MinInpLength = 32;
        /// <summary>
        /// Floor for the FFT length. CalculateSampleRate also uses it as the input length below
        /// which it widens the IF bandwidth.
        /// </summary>
        protected const int MinFftLength = 32;

        //MAX INPUT LENGTHS
        //----------------
        public const int MaxInpLengthNormal = 1000000;
        /// <summary>
        /// Each config type in PrepareResources picks one of these limits as _maxInpLengthInternal,
        /// the largest sample count a single FFT input may have.
        /// </summary>
        public const int MaxInpLengthMinimal = 10000;
        public const int MaxInpLengthAuto = 280000;
        /// <summary>
        /// Sizes passed to Util.Allocate for the bin and window buffers in PrepareResources, chosen
        /// per config type.
        /// </summary>
        public const int SingleChunkSize = 4200000;
        public const int MultiChunkSize = 4200000;
        public const int AutoDynRangeChunkSize = 2100000;
        public const int AutoSpeedChunkSize = 2100000;
        public const int MinimalChunkSize = 65536;

        //PRIVATE STORAGE
        //----------------

        private int _maxInpLengthInternal;
        /// <summary>
        /// Ceiling for _maxInpLength. If the constructor gets 0, PrepareResources sets it to the
        /// config type's internal limit.
        /// </summary>
        private int _maxInpLengthCapacity;

        //PREFILTBW
        //-----------------
        //things don't work without a decent ifbw.. don't want
        //to break sweepers.
        private const double MinPrefiltBwForSweeps = 5000;
        /// <summary>
        /// Cap on the IF bandwidth that CalculateSampleRate raises automatically when the input is
        /// shorter than MinFftLength.
        /// </summary>
        protected const double MaxAutoIncreasedIFBW = 7.99e6;


        //IFBW
        //----------------
        protected double _currentMaxIfBw;

        /// <summary>
        /// caching with multiple slots to avoid recalculating all the windows
        /// all the time, for hop mode.
        /// </summary>
        private WindowCache _windowCache;
        /// <summary>
        /// Last Gaussian window in use. GenerateFdomWindows returns early when its alpha matches
        /// the spec's alpha.
        /// </summary>
        private GaussianWindow _windowGauss;
        /// <summary>
        /// The flat-top window and its 257-point frequency-domain shape are computed once and reuse
        /// the same 256/257 sizes as the cached Gaussian windows.
        /// </summary>
        private double[] _windowFlat;
        private double[] _fdomFlat;

        /// <summary>
        /// Sentinel start value, so the first GenerateRbwWindow call sees an alpha mismatch and
        /// builds the window.
        /// </summary>
        protected const double InvalidWindowAlpha = -200223;
        private double _rbwWindowAlpha = InvalidWindowAlpha;

        /// <summary>
        /// Gaussian shape factor captured after PrepareResources. ConfigureSegment resets the spec
        /// to it before each calculation.
        /// </summary>
        public double _winShapeFactorGaussNominal;

        /// <summary>
        /// 16384 complex points stored as interleaved floats. EstimateBwNdB zero-pads into it, so
        /// it must exist before any window is generated.
        /// </summary>
        public float[] _estimateBuffer;

        /// <summary>
        /// These start empty, are sized by PrepareResources and are handed to the spec through
        /// SetBuffers.
        /// </summary>
        public SingleArray _bins;
        public SingleArray _bins2;
        public SingleArray _binsWorking;
        private SingleArray _binsForFftTimeInterp;

        /// <summary>
        /// The active spec. _specList starts holding just this one, and NumSegments reports its
        /// count.
        /// </summary>
        protected FftSweepSpec _spec;
        protected List<FftSweepSpec> _specList;

        /// <summary>
        /// Chunk count captured by Configure after ConfigureSegment. Calling ConfigureSegment alone
        /// does not update FftPerSpan.
        /// </summary>
        protected int _totalChunks;

        protected IPlatform _platform;
        /// <summary>
        /// Null when the platform does not implement IPlatform3. Sample-rate queries then fall back
        /// to the call without the arbitrary-sampling flag.
        /// </summary>
        protected IPlatform3 _platform3;
        private VeldedorDspVector _dsp;

        //SAVED STATE VARIABLES FROM CONFIGURE (ONE TIME)
        //------------
        protected UserConfig _config;

        private const string Name = "FftDirective";
        private bool _previewOnly;
        /// <summary>
        /// Selects the buffer sizes and input-length limit in PrepareResources.
        /// </summary>
        private readonly FftConfigType _cfg;
        #endregion

        #region public interface-----------------------------------
        /// <summary>
        /// CalculateSampleRate starts the IF bandwidth at 16 times the RBW or the chunk spacing,
        /// whichever is larger, capped by the hardware maximum.
        /// </summary>
        protected double MinIfbwToRbwRatio = 16;

        private double _hadsActualIFBW = 0;
        /// <summary>
        /// Working flag, reset from _forceArbitrarySampling at the start of each ConfigureSegment.
        /// CalculateSampleRate switches it on whenever it has to add chunks.
        /// </summary>
        private bool _enableArbitrarySampling = false;
        private bool _forceArbitrarySampling = false;

        /// <summary>
        /// Enables the large time-interpolation buffer and the manual sweep-time term in the
        /// averaging calculation.
        /// </summary>
        private readonly bool _allowFftManualSweepTime = false;

        //limit in which to choose the next fft size.
        //1.5 means, for example,  to chose 1024 instead
        //of 2048.. it means the previous size can be only
        //50% more occupied.. anything higher.. means
        //you're more inclined to go for the higher pow2
        public float ExpansionWasteThreshold { get; set; } = 1.7f;

        //---------------------
        public FftDirective(IPlatform hw, FftConfigType cfg, bool allowFftManualSweepTime = false, bool previewOnly = false, int maxInpLengthCapacity = 0)
        {
            // The bin arrays start with zero length. Real sizes come only from PrepareResources.
            _cfg = cfg;
            _platform = hw;
            _platform3 = hw as IPlatform3;
            _maxInpLengthCapacity = maxInpLengthCapacity;
            _bins = new SingleArray(0);
            _bins2 = new SingleArray(0);
            _binsWorking = new SingleArray(0);
            _binsForFftTimeInterp = new SingleArray(0); 
            _specList = new List<FftSweepSpec>();
            _previewOnly = previewOnly;
            _spec = new FftSweepSpec();
            // Binds the empty arrays for now. PrepareResources binds them again after allocation,
            // because Util.Allocate may return new instances.
            _spec.SetBuffers(_bins, _bins2, _binsWorking, _binsForFftTimeInterp);
            _specList.Add(_spec);
            _dsp = new VeldedorDspVector();
            _windowCache = new WindowCache(4);
            _windowFlat = new double[256];
            _fdomFlat = new double[257];
            _allowFftManualSweepTime = allowFftManualSweepTime;
        }
        #endregion

        #region---public frontend-----------

        /// <summary>
        /// Sizes the buffers for the config type, sets the input-length limit and builds the
        /// initial frequency-domain windows. It must run before Configure, since window generation
        /// writes into _estimateBuffer.
        /// </summary>
        public virtual void PrepareResources()
        {
            int bufferSize1;
            int bufferSize2;
            int bufferSize3;
            switch (_cfg)
            {
                default:
                    if (_maxInpLengthCapacity!=0)
                    {
                        // Example: capacity 1,500,000 gives a power of two of 2,097,152, doubled
                        // to 4,194,304; the Max with MultiChunkSize then yields 4,200,000.
                        // Capacity 3,000,000 gives 8,388,608.
                        var limit = Math.Max(MaxInpLengthNormal, _maxInpLengthCapacity);
                        var inpLengthCapacity = Util.PowOfTwoAtLeast(limit) * 2;
                        var bigSize = Math.Max(MultiChunkSize, inpLengthCapacity);
                        bufferSize3 = bigSize;
                        bufferSize2 = bigSize;
                        bufferSize1 = bigSize;
                    }
                    else
                    {
                        bufferSize3 = SingleChunkSize;
                        bufferSize2 = MultiChunkSize;
                        bufferSize1 = MultiChunkSize;
                    }
                    // The working limit stays at the normal value even when the capacity is
                    // larger. The _maxInpLength setter can only move it up to the capacity.
                    _maxInpLengthInternal = MaxInpLengthNormal;
                    break;
                case FftConfigType.MinimalSweep:
                    // sufficient for preview
                    bufferSize3 = bufferSize2 = bufferSize1 = MinimalChunkSize;
                    _maxInpLengthInternal = MaxInpLengthMinimal;
                    break;
                case FftConfigType.SingleChunkResampler:
                    bufferSize3 = bufferSize2 = bufferSize1 = SingleChunkSize;
                    // The resampler config has no second bin buffer, so _bins2 ends up null below.
                    bufferSize3 = 0;
                    _maxInpLengthInternal = MaxInpLengthNormal;
                    break;
                case FftConfigType.AutoOnlyDynRange:
                    //bigger is better for dyn range (and general snr)
                    bufferSize3 = bufferSize2 = bufferSize1 = AutoDynRangeChunkSize;
                    _maxInpLengthInternal = MaxInpLengthAuto;
                    break;
                case FftConfigType.AutoOnly:
                    bufferSize3 = bufferSize2 = bufferSize1 = AutoSpeedChunkSize;
                    _maxInpLengthInternal = MaxInpLengthAuto;
                    break;
            }

            // With no capacity given, the limit for this config type becomes the ceiling for later
            // _maxInpLength changes.
            if (_maxInpLengthCapacity == 0)
            {
                _maxInpLengthCapacity = _maxInpLengthInternal;
            }

            // In preview mode no bin or window buffers are allocated, and ConfigureSegment also
            // skips GenerateRbwWindow.
            if (!_previewOnly)
            {
                _spec.freqDomainWindow = Util.Allocate(_spec.freqDomainWindow, bufferSize1);
                _bins = Util.Allocate(_bins, bufferSize2);
                _binsWorking = Util.Allocate(_binsWorking, bufferSize2);

                if (bufferSize3 > 0)
                {
                    _bins2 = Util.Allocate(_bins2, bufferSize3);
                }
                else
                {
                    _bins2 = null;
                }
            }
            _estimateBuffer = new float[16384*2];

            //singlechunk config for normal sweepers.. with sweeping limit..
            switch (_cfg)
            {
                case FftConfigType.SingleChunkResampler:
                {
                    // _spec is null only after Dispose, so here a fresh spec is created and added
                    // to the segment list.
                    if (_spec == null)
                    {
                        var newSpec = new FftSweepSpec();
                        _specList.Add(newSpec);
                        _spec = newSpec;
                    }
                    _spec.doREBleedthru = false;
                    _spec.doLEBleedthru = false;
                    break;
                }
            }
                
            if (FftManualSweepTimeEnabled)
            {
                if (!_previewOnly)
                {
                    // Buffer for time interpolation, allocated only when manual FFT sweep time is
                    // allowed.
                    int bufferSizeTimeInterp = 16800000;
                    _binsForFftTimeInterp = Util.Allocate(_binsForFftTimeInterp, bufferSizeTimeInterp);
                }
            }

            if (_spec != null)
            {
                // Rebinds the newly allocated buffers to the spec, then computes the Gaussian
                // window so its shape factor can be stored as the nominal value.
                _spec.SetBuffers(_bins, _bins2, _binsWorking, _binsForFftTimeInterp);
                GenerateFdomWindows();
                _winShapeFactorGaussNominal = _spec.winShapeFactorGauss;
            }
        }

        /// <summary>
        /// Frees every buffer that PrepareResources allocated and zeroes the window length, so
        /// GenerateRbwWindow rebuilds it next time. It expects _spec to still be set.
        /// </summary>
        public virtual void ReleaseResources()
        {
            Util.Release(ref _bins);
            Util.Release(ref _bins2);
            Util.Release(ref _binsWorking);
            Util.Release(ref _binsForFftTimeInterp);
            Util.Release(ref _spec.freqDomainWindow);
            _spec.freqDomainWindowLength = 0;
            _estimateBuffer = null;
        }

        /// <summary>
        /// Drops only the DSP engine and the spec. Freeing the buffers is left to ReleaseResources.
        /// </summary>
        public void Dispose()
        {
            _dsp?.Dispose();
            _dsp = null;
            _spec = null;
        }

        /// <summary>
        /// Shrinks the RBW window to zero and clears its length, so the next GenerateRbwWindow call
        /// reallocates it at full size.
        /// </summary>
        public void Compact()
        {
            if (_spec?.freqDomainWindow == null)
                return;
            _spec.freqDomainWindow.Resize(0);
            _spec.freqDomainWindowLength = 0;
        }

        public void Preallocate()
        {
        }

        /// <summary>
        /// Writes a default FFT width of 25 MHz back into the caller's config when it is 0.
        /// Bleed-through and peak-overwrite flags all follow FftPeakFixes.
        /// </summary>
        public void Configure(UserConfig dspec, double minAcqTime, double minIFBW)
        {
            var fw = dspec.FftWidth;
            if (fw == 0) { fw = 2.5e7; }
            dspec.FftWidth = fw;

            _currentMaxIfBw = _platform.GetMaxIFBW();
            // Example: a 40 MHz maximum IF bandwidth gives a maximum chunk spacing of 40.2 MHz.
            // The 0.5% margin keeps a chunk exactly at the hardware limit from being split.
            MaxChunkSpacing = _currentMaxIfBw * 1.005;
            ConfigureSegment(dspec, minAcqTime, minIFBW);
            _totalChunks = _spec.fftPerSpan;
            _spec.doREBleedthru = _spec.doLEBleedthru = _spec.doPeakOverwrite = dspec.FftPeakFixes;
        }

        /// <summary>
        /// Derives all sweep parameters for one segment. Settling the chunk count comes first, then
        /// the window alpha correction, then FFT geometry, bin mapping and timing. Each step reads
        /// spec fields written by the one before.
        /// </summary>
        public void ConfigureSegment(UserConfig dspec, double minAcqTime, double minIFBW)
        {
            // Buckets are spaced by span over one less than their count. Example: span 1 MHz with
            // 1001 buckets gives a 1000 Hz bucket width and a 1.001 MHz coverage span. A single
            // bucket uses a divisor of 1.
            double apparentAmount = Math.Max(1, dspec.DataAmount - 1);

            _spec.uncal = false;
            // Resets the shape factor to the nominal value, in case a previous segment shifted the
            // alpha.
            _spec.winShapeFactorGauss = this._winShapeFactorGaussNominal;
            _config = dspec;
            _spec.cf = _config.CenterFrequency;
            _spec.rbw = _config.ResolutionBW;
            _spec.span = _config.Span;
            _spec.nbuckets = _config.DataAmount;
            _spec.requestedWidth = _config.FftWidth;
            _spec.useNewMath = true;
            // Each segment starts from the user's forced setting. CalculateSampleRate may enable
            // arbitrary sampling on top of it.
            _enableArbitrarySampling = _forceArbitrarySampling;

            if (_config.RbwShape == RbwShape.Flattop)
            {
                _spec.winShapeFactor3dB = _spec.winShapeFactorFlat;
            }
            else
            {
                _spec.windowAlphaGauss = 3.5;

                GenerateFdomWindows();
                _spec.winShapeFactor3dB = _spec.winShapeFactorGauss;
            }

            _spec.bucketWidth = _config.Span / apparentAmount;
            _spec.coverageSpan = _spec.bucketWidth * _config.DataAmount;

            // compute the optimal number of chunks.. ignoring the
            // sampling rate.. but aware of the dma limits for a chunk.
            int ctotal = Math.Max(1, (int)Math.Ceiling(_spec.coverageSpan / _config.FftWidth));

            // Repeats until the chunk count stops changing and the input length fits. A chunk
            // count changed by CalculateSampleRate is passed through LimitFFTsPerSpan again before
            // use.
            while (true)
            {
                _spec.fftPerSpan = ctotal;
                var chunkspacingLimit = _config.FftWidth;
                // For wide spans that equal the FFT width, the widening loop in LimitFFTsPerSpan
                // compares against coverageSpan itself. That way the bucket overhang beyond the
                // span cannot add two chunks on its own.
                if (_spec.span > 100000000 && _spec.span == _config.FftWidth)
                {
                    chunkspacingLimit = _spec.coverageSpan;
                }
                var limitedChunksPerSpan = LimitFFTsPerSpan(ref _spec.fftPerSpan,
                    _spec.coverageSpan, _config.ResolutionBW, chunkspacingLimit);
                CalculateSampleRate(dspec, minIFBW);
                if (_spec.fftPerSpan != ctotal)
                {
                    ctotal = _spec.fftPerSpan;
                    continue;
                }

                // The input is still longer than allowed. If the chunk count has hit its limit,
                // the input is truncated and the result flagged uncal; otherwise more chunks are
                // added in proportion to the excess.
                var excessLength = _spec.inpLength - _maxInpLengthInternal;
                if (excessLength <= 0)
                    break;

                if (limitedChunksPerSpan && _spec.fftPerSpan*MinChunkSpacing > _spec.coverageSpan)
                {
                    _spec.uncal = true;
                    _spec.inpLength = _maxInpLengthInternal;
                    Debug.WriteLineIf(_debug.TraceInfo, "the span is not able to be converaged.", Name);
                    break;
                }
                // Example: fftPerSpan 3 and inpLength 1,400,000 against a limit of 1,000,000 give
                // an excess of 400,000, so ctotal becomes 3 + 1 = 4, which the next pass through
                // LimitFFTsPerSpan rounds up to 5.
                ctotal = _spec.fftPerSpan + (int)Math.Ceiling(excessLength / (double)_maxInpLengthInternal);
            }

            // When the actual acquisition differs from the window time by more than 0.2%, alpha is
            // shifted to scale the Gaussian shape factor. Example: shape factor 2.0 and oversample
            // 1.1 give a wanted 2.2, a delta of 0.2 and an alpha shift of about 0.823.
            var windowAcqTime = _spec.inpLength / _spec.sampleRate;
            var oversampleFactor = windowAcqTime / _spec.windowTime;
            if ((oversampleFactor > 1.002 || oversampleFactor < .998) && _config.RbwShape != RbwShape.Flattop)
            {
                var wantedWinShapeFactor = this._spec.winShapeFactor3dB*oversampleFactor;
                var delta = wantedWinShapeFactor - _spec.winShapeFactor3dB;
                var deltaWindowAlpha = delta/.243 /* equal to derivative */;
                _spec.windowAlphaGauss += deltaWindowAlpha;
            }

            // Process-wide running extremes of the alpha values used, shared by all instances.
            DIAGMaxAlpha = Math.Max(DIAGMaxAlpha, _spec.windowAlphaGauss);
            DIAGMinAlpha = Math.Min(DIAGMinAlpha, _spec.windowAlphaGauss);

            // Rebuilds or fetches the Gaussian window if the alpha above changed.
            GenerateFdomWindows();

            var inplength = _spec.inpLength;
            if (!_spec.useNewMath)
            {
                inplength *= 2;
            }

            // The FFT length is the next power of two at or above the input length, and at least
            // 32.
            _spec.fftLength = Util.PowOfTwoAtLeast(Math.Max(MinFftLength, inplength));

            // Example: 10 MHz sample rate over 16384 points gives a 610.35 Hz bin. Chunk spacing
            // of 1 MHz plus two bins gives 1640.4 bins, so ceiling plus one is 1642, forced odd
            // below to 1643.
            _spec.binWidth = _spec.sampleRate / _spec.fftLength;

            _spec.chunkWidth = _spec.chunkSpacing + 2 * _spec.binWidth;

            var requestedFFTbins = _spec.chunkWidth / _spec.binWidth;
            var decimatedFFTbins = 1 + (int)Math.Ceiling(requestedFFTbins);

            // Real capture can only use half the FFT. A power-of-two length is always even, so the
            // cap ends up one below it, for example 16383 for 16384.
            var trueMax = (_spec.iqCapture) ? _spec.fftLength : _spec.fftLength / 2;

            //needs to be an odd number for our window math etc..
            if (decimatedFFTbins % 2 == 0)
            {
                decimatedFFTbins++;
            }

            if (trueMax % 2 == 0)
            {
                trueMax--;
            }

            // Output bins are never allowed to exceed what the FFT can supply.
            if (decimatedFFTbins > trueMax)
            {
                Trace.WriteLineIf(_debug.TraceWarning, "WARNING outPoints being limited to max", Name);
                decimatedFFTbins = trueMax;
            }

            // Span covered by the output bins of one FFT: bin width times the gaps between output
            // bins.
            _spec.outSpanPerFft = _spec.binWidth * Math.Max(1, decimatedFFTbins - 1);
            _spec.outBinsPerFft = decimatedFFTbins;

            // FFT points per input sample, greater than 1 whenever zero padding occurred.
            _spec.binsPerWinBin = _spec.fftLength / (double)_spec.inpLength;
            if (_previewOnly== false)
                GenerateRbwWindow(_config.RbwShape);

            // The chunk's bin range is centred on the FFT midpoint. halfSpanInBins simplifies to
            // chunkSpacing divided by twice the bin width.
            _spec.imid = _spec.fftLength / 2.0;
            var halfSpanInBins = (_spec.span * _spec.nbuckets / (_spec.fftPerSpan * apparentAmount * _spec.binWidth * 2));
            _spec.ilower = _spec.imid - halfSpanInBins;
            _spec.iupper = _spec.imid + halfSpanInBins;
            _spec.binsPerBucket = _spec.bucketWidth / _spec.binWidth;

            double forcedTime;
            if (_config.ForcedTimeActive)
                forcedTime = _config.ForcedTime;
            else
                forcedTime = 0;

            // Number of FFT results averaged to meet the VBW. Counts of 1 or less add no averaging
            // time.
            _spec.numVbwAvgsBeforeDetector = (int)Util.CalcNavg(_config.ResolutionBW, _config.Vbw);
            double vbwAveragingTime;
            if (_spec.numVbwAvgsBeforeDetector > 1)   //avoid zeros..
                vbwAveragingTime = _spec.numVbwAvgsBeforeDetector * windowAcqTime;
            else
                vbwAveragingTime = 0;

            double manualSweepTime;
            // Manual sweep time is scaled by RBW over span, capped at 1, so only a span no wider
            // than the RBW gets the full forced time.
            if (FftManualSweepTimeEnabled)
                manualSweepTime = _config.ForcedTime * Math.Min(1.0, _config.ResolutionBW / _config.Span);
            else
                manualSweepTime = 0;

            // The longest of acquisition, forced, VBW-averaging and manual sweep times sets how
            // long data is taken.
            var wasteTime = Math.Max(Math.Max(Math.Max(windowAcqTime, forcedTime), vbwAveragingTime), manualSweepTime);

            // Overlap only applies with manual sweep time, a single detector and extra time to
            // fill. Sample, average and pit detectors drop it when VBW averaging is active.
            if (wasteTime > windowAcqTime && FftManualSweepTimeEnabled && _config.NumDetectors <= 1)
            {
                var detector = _config.Detector1;
                if (detector == Detector.Sample || detector == Detector.Average || detector == Detector.Pit)
                {
                    if (_spec.numVbwAvgsBeforeDetector > 1)
                        _spec.actualFftOverlapRatio = 0;
                    else
                        _spec.actualFftOverlapRatio = _config.FftOverlapRatio;
                }
                else
                {
                    _spec.actualFftOverlapRatio = _config.FftOverlapRatio;
                }
            }
            else
            {
                _spec.actualFftOverlapRatio = 0;
            }

            var overlapFactor = 1-_spec.actualFftOverlapRatio;
            // Example: a 1 ms window and 4 ms total with overlap 0.5 give 1 + ceil(3 / 0.5) = 7
            // passes. With no overlap it is 4. When the total equals one window, it is 1.
            _spec.averagePasses = 1+(int) Math.Ceiling((wasteTime - windowAcqTime)/(overlapFactor*windowAcqTime));

            if (_spec.averagePasses < _spec.numVbwAvgsBeforeDetector)
            {
                System.Diagnostics.Debug.Assert(_spec.averagePasses >= _spec.numVbwAvgsBeforeDetector, "averagePasses(" + _spec.averagePasses + ") should be >= numVbwAvgsBeforeDetector(" + _spec.numVbwAvgsBeforeDetector + ")");
            }

            // The caller's minimum acquisition time can lengthen the final time but never shorten
            // it.
            _spec.acquisitionTime = Math.Max(wasteTime, minAcqTime);
            _spec.arbitrarySampleRate = _enableArbitrarySampling;
        }

        #endregion

        #region pixelmode resource mgmtPrivate------------------------

        /// <summary>
        /// Make the computations for the FFT parameters.
        /// Iterates until the sample rate and the if bandwidth settle, or the iteration limit is reached.
        /// </summary>
        /// <param name="dspec"></param>
        /// <param name="minIFBW"></param>
        protected virtual void CalculateSampleRate(UserConfig dspec, double minIFBW)
        {
            // initial ifbw guess:
            var ifBw = minIFBW;

            // Caps the loop at 30 adjustments, counting both chunk increases and sample-rate
            // changes.
            var robustLimit = 30;
            double apparentAmount = Math.Max(1, dspec.DataAmount - 1);
            bool needFKH = true;

            // Each pass either adds chunks (and recomputes the spacing-based IF bandwidth next
            // pass) or asks the platform for a sample rate. It stops when rate and bandwidth
            // repeat.
            while (robustLimit > 0)
            {
                if (needFKH)
                {
                    // Chunk spacing spreads the full bucket coverage over the chunks, while
                    // spanPerChunk uses the bare span.
                    _spec.chunkSpacing = _spec.span * (dspec.DataAmount / apparentAmount) / _spec.fftPerSpan;
                    _spec.spanPerChunk = _spec.span / _spec.fftPerSpan;
                    _spec.bucketsPerFft = (double)dspec.DataAmount / _spec.fftPerSpan;
                    ifBw = _spec.chunkSpacing;

                    var newIFBW = _spec.rbw * MinIfbwToRbwRatio;
                    newIFBW = Math.Min(_currentMaxIfBw, newIFBW);
                    ifBw = Math.Max(ifBw, newIFBW);
                    needFKH = false;
                }
                // The IF bandwidth is clamped to 500 Hz to MaxChunkSpacing, then raised to the
                // caller's minimum. The minimum wins even when it exceeds MaxChunkSpacing.
                if (ifBw < 500) ifBw = 500;
                if (ifBw > MaxChunkSpacing) ifBw = MaxChunkSpacing;
                ifBw = Math.Max(ifBw, minIFBW);
                _spec.ifBw = ifBw;

                _spec.iqCapture = true;
               
                // The prefilter is 25% wider than the IF bandwidth, and never below 5 kHz.
                _spec.prefiltBw = _spec.ifBw * 1.25;

                if (_spec.prefiltBw < MinPrefiltBwForSweeps)
                {
                    _spec.prefiltBw = MinPrefiltBwForSweeps;
                }

                var okIFBW = SetupIfBwDependents();

                // The expansion check uses the power-of-two FFT size that the input length will
                // later round up to.
                var okExpanded = !LargeFftExpansion(_spec.inpLength, Util.PowOfTwoAtLeast(_spec.inpLength));

                // SetupIfBwDependents checks to see if the FFT can handle the current sample count.
                // Also make sure we're not creating a severe overexpansion case in the FFT.
                if ((!okIFBW || !okExpanded) && !_spec.forceSingleChunk)
                {
                    // the input is gonna be too large.. so increase chunk count..
                    int increaseSuggestion = 1;
                    // Example: inpLength 2,500,000 with a 1,000,000 limit suggests 2 more chunks.
                    // An expansion-only failure adds 1.
                    if (!okIFBW)
                        increaseSuggestion = Math.Max(_spec.inpLength / _maxInpLengthInternal, 1);

                    // The count is kept odd. From 3, adding 1 gives 4, which becomes 5.
                    _spec.fftPerSpan += increaseSuggestion;
                    if (_spec.fftPerSpan % 2 == 0)
                        _spec.fftPerSpan += 1;
                
                    robustLimit--;
                    needFKH = true;

                    _enableArbitrarySampling = true;
                }
                else
                {
                    var actualIFBW = ifBw;
                    // The platform may adjust the requested bandwidth through the ref argument.
                    // That adjusted value drives the next pass.
                    var sampleRate = GetSampleRateFromPlatform(_spec.cf, _spec.inpLength, ref actualIFBW);

                    // For inputs shorter than 32 samples, the bandwidth is scaled up by 32 over
                    // the input length, capped at MaxAutoIncreasedIFBW. It also becomes the new
                    // floor. Example: 16 samples at 1 MHz becomes 2 MHz.
                    if (_spec.inpLength < MinFftLength
                        && _spec.rbw <= _spec.span
                        && actualIFBW < MaxAutoIncreasedIFBW)
                    {
                        actualIFBW = _spec.ifBw*MinFftLength/_spec.inpLength;
                        actualIFBW = Math.Min(MaxAutoIncreasedIFBW, actualIFBW);
                        minIFBW = actualIFBW;
                    }

                    // Settled when the platform returns the same rate and bandwidth as already
                    // stored.
                    if (sampleRate == _spec.sampleRate && actualIFBW == _spec.ifBw)
                        break;
                    _spec.sampleRate = sampleRate;
                    ifBw = actualIFBW;
                    robustLimit--;
                }
            }
            System.Diagnostics.Debug.Assert(_spec.ifBw <= ifBw, "Couldn't achieve requested IFBW");
        }
        /// <summary>
        /// Flags a severe power-of-two overshoot, checked only for inputs of at least
        /// MaxInpLengthNormal. Example: 1,100,000 samples pad to 2,097,152, ratio 1.906 &gt; 1.7,
        /// flagged; 1,300,000 gives 1.613, accepted.
        /// </summary>
        private bool LargeFftExpansion(int inpLength, int fftLength)
        {
            if (inpLength < MaxInpLengthNormal)
            {
                return false;
            }
            float fraction = (float)fftLength / inpLength;
            return (fraction > ExpansionWasteThreshold);
        }
        /// <summary>
        /// Prefers the IPlatform3 query, which also receives the current arbitrary-sampling flag.
        /// </summary>
        protected double GetSampleRateFromPlatform(double cf, int amount, ref double actualIfBw)
        {
            if (_platform3 != null)
            {
                return _platform3.GetSampleRate(_spec.cf, _spec.inpLength, ref actualIfBw, _enableArbitrarySampling);
            }
            return _platform.GetSampleRate(_spec.cf, _spec.inpLength, ref actualIfBw);
        }


        /// <summary>
        /// Derives window time and input length from the current IF bandwidth's sample rate.
        /// Returns false when the input exceeds the working limit.
        /// </summary>
        protected bool SetupIfBwDependents()
        {
            var actualIfBw = _spec.ifBw;
            _spec.sampleRate = GetSampleRateFromPlatform(_spec.cf, 2048, ref actualIfBw);

            _spec.windowTime = _spec.winShapeFactor3dB / _config.ResolutionBW;

            // Example: shape factor 2.0 and 1 kHz RBW give a 2 ms window. At 10 MHz that is 20,000
            // samples.
            var possibleInputLength = _spec.windowTime * _spec.sampleRate;
            _spec.inpLength = (int)Math.Ceiling(possibleInputLength);

            if (_spec.forceSingleChunk)
            {
                var rbw = _config.ResolutionBW;
                // In single-chunk mode the RBW is doubled until the input fits, halving the input
                // each time. The result is marked uncal.
                while (_spec.inpLength > _maxInpLengthInternal)
                {
                    rbw *= 2.0;
                    _spec.windowTime = _spec.winShapeFactor3dB / rbw;
                    possibleInputLength = _spec.windowTime * _spec.sampleRate;
                    _spec.inpLength = (int)Math.Ceiling(possibleInputLength);
                    _spec.uncal = true;
                    Debug.WriteLineIf(_debug.TraceInfo, "Doubled RBW to decrease input length", Name);
                }
            }

            if (_spec.inpLength > _maxInpLengthInternal)
            {
                return false;
            }
            else
            { 
                return true;
            }
        }

        /// <summary>
        /// Clamps the chunk count between what the hardware bandwidth requires and what the 1 kHz
        /// minimum spacing allows, makes it odd, and widens it until the chunks cover covspan.
        /// Returns true if either clamp applied.
        /// </summary>
        protected bool LimitFFTsPerSpan(ref int fftPerSpan, double covspan, double resBw, double fftWidth)
        {
            bool limited = false;
            int oldPerSpan = fftPerSpan;
            // Example: 1.001 GHz coverage with 40.2 MHz maximum spacing needs at least 25 chunks.
            // At most 1,001,000 are allowed.
            var minChunks = (int)Math.Ceiling(covspan / MaxChunkSpacing);
            var maxChunks = (int)Math.Floor(covspan / MinChunkSpacing);
            if (maxChunks < 1)
            {
                maxChunks = 1;
            }

            if (oldPerSpan < minChunks)
            {
                oldPerSpan = minChunks;
                limited = true;
            }

            if (!_spec.useNewMath)
                if (!_spec.forceSingleChunk)
                {
                    var minChunks2 = (int)Math.Ceiling(covspan / (resBw * 51000));
                    if (oldPerSpan < minChunks2)
                    {
                        oldPerSpan = minChunks2;
                        limited = true;
                    }
                }
            if (oldPerSpan > maxChunks)
            {
                oldPerSpan = maxChunks;
                limited = true;
            }

            // Rounding to odd happens after the maximum clamp, so the result may end one above
            // maxChunks.
            if (oldPerSpan % 2 == 0)
            {
                oldPerSpan += 1;
            }

            // Adding 2 keeps the count odd while widening until the chunks together span covspan.
            if (fftWidth > 0 && !_spec.forceSingleChunk)
            {
                while (oldPerSpan * fftWidth < covspan)
                {
                    oldPerSpan += 2;
                }
            }

            fftPerSpan = oldPerSpan;
            return limited;
        }
        /// <summary>
        /// Makes _windowGauss match the spec's Gaussian alpha and fills in its coherent gain and 3
        /// dB shape factor, reusing a cached result when the alpha was seen before.
        /// </summary>
        protected void GenerateFdomWindows()
        {
            // determine the gaussian window growth
            if (_windowGauss != null && _windowGauss.Alpha == _spec.windowAlphaGauss)
            {
                return;
            }

            GaussianWindow windowGauss;
            // On a miss, the cache hands back its next round-robin slot, whose contents are
            // overwritten below.
            bool windowAlreadyExists = _windowCache.GetWindow(_spec.windowAlphaGauss, out windowGauss);

            if (windowAlreadyExists)
            {
                _windowGauss = windowGauss;
                _spec.coherentGainGauss = windowGauss.Gain;
                _spec.winShapeFactorGauss = windowGauss.WindowShapeFactor;
            }
            else
            {
                // Fills the slot's 256-point array: Create_Line initialises the vector, then the
                // Kaiser window routine is applied with alpha·π.
                var window = windowGauss.Data;
                _dsp.SetData(window);
                _dsp.InPlaceData = null;
                _dsp.Points = window.Length;
                _dsp.Delta = 1.0;
                _dsp.IsComplex = false;
                _dsp.Create_Line(0, (1.0));

                _dsp.Inplace_WindowKaiser(_spec.windowAlphaGauss * Math.PI, WindowCorrType.CC_ONE_P_ZERO);
                var mean = new DspVector();
                mean.Stat_Mean(_dsp);
                // Coherent gain is the mean of the window samples.
                windowGauss.Gain = _spec.coherentGainGauss = (double)mean.Data.GetValue(0);
                // Measures the 3 dB width in window bins, which becomes the shape factor. The
                // slot's Fdom gets the normalised spectrum.
                EstimateBwNdB(window, 3.0, out _spec.winShapeFactorGauss, windowGauss.Fdom);
                windowGauss.WindowShapeFactor = _spec.winShapeFactorGauss;
                windowGauss.Alpha = _spec.windowAlphaGauss;
                _windowGauss = windowGauss;

                // The flat-top window does not depend on alpha, so it is built only once, when its
                // gain is still 0. This happens on a Gaussian cache miss.
                if (_spec.coherentGainFlat == 0d)
                {
                    // flattop uses a fixed window rather than an alpha
                    _dsp.SetData(_windowFlat);
                    _dsp.InPlaceData = null;
                    _dsp.Points = _windowFlat.Length;
                    _dsp.Delta = 1.0;
                    _dsp.IsComplex = false;
                    _dsp.Create_Line(0, (1.0));

                    _dsp.Inplace_Window(WindowType.FlatTop, WindowCorrType.CC_ONE_P_ZERO);
                    mean.Stat_Mean(_dsp);
                    _spec.coherentGainFlat = (double)mean.Data.GetValue(0);

                    EstimateBwNdB(_windowFlat, 3.0, out _spec.winShapeFactorFlat, _fdomFlat);
                }
                mean.Dispose();
            }


        }

        /// <summary>
        /// Finds the full width where the power spectrum falls ndB below its peak. The window is
        /// zero-padded to 16384 points and the first crossing is interpolated linearly. The DSP
        /// vector works on _estimateBuffer, so the result is read back from there.
        /// </summary>
        private void EstimateBwNdB(double[] win, double ndB, out double bwInWindowBins, double[] shapeVec)
        {
            var len = win.Length;

            // For 3 dB the power threshold is 10^-0.3, about 0.501.
            var magsquLev = Math.Pow(10.0,(ndB / -10.0));
            // Converts padded FFT bins back to bins of the window's own length. For a 256-point
            // window one padded bin is 1/64 of a window bin.
            var windowBinsPerBin = len / 16384d; //bins to windowBins approximation
            _dsp.SetData(_estimateBuffer);
            _dsp.InPlaceData = null;
            _dsp.IsComplex = false;
            _dsp.Points = win.Length;

            for (var x = 0; x < win.Length; x++)
            {
                _estimateBuffer[x] = (float)win[x];
            }

            _dsp.Inplace_RealToComplex();

            _dsp.Inplace_ZeroPad2(16384, ZeroPadType.PAD_UPPER);
            _dsp.Inplace_FFT(DirectionType.Forward);

            _dsp.Inplace_MagnitudeSquared();
            NormalizeToPeak(_dsp);

            int edge = 0;

            // Scans upward from bin 0 and stops at the first bin below the threshold.
            for (int i = 0; i < 16384; i++)
            {
                if (_estimateBuffer[i] < magsquLev)
                {
                    edge = i;
                    break;
                }
            }

            if (edge != 0)

            {
                var lowerLev = _estimateBuffer[edge - 1];
                var upperLev = _estimateBuffer[edge];
                // Example: 0.6 at bin 115 and 0.4 at 116 give frac 0.495, edge 115.495. Doubling
                // for both sides and dividing by 64 gives about 3.61 window bins.
                var frac = (lowerLev - magsquLev) / (lowerLev - upperLev);
                var lowerEdge = edge - 1.0;
                var upperEdge = (double)edge;
                var edgePoint = lowerEdge + (upperEdge - lowerEdge) * frac;
                bwInWindowBins = windowBinsPerBin * (2 * edgePoint);
            }
            else
            {
                bwInWindowBins = 0;
                // No crossing was found within the 16384 bins, or bin 0 was already below the
                // level. The shape factor cannot be measured.
                throw new ApplicationException("estBw() ERROR, cannot find magsquLev");
            }
            if (shapeVec != null)
            {
                // Rescales so the DC bin is exactly 1 before copying the shape out.
                if (_estimateBuffer[0] != 1.0)
                {
                    _dsp.Inplace_Scale(1.0 / (_estimateBuffer[0]));
                }

                var shapeLength = shapeVec.Length;

                // Copies the first shapeLength bins, 257 for the buffers used here. A longer
                // target is left untouched.
                if (shapeLength <= 16384)
                {
                    for (var i = 0; i < shapeLength; i++)
                    {
                        shapeVec[i] = _estimateBuffer[i];
                    }
                }
            }
        }

        /// <summary>
        /// Builds the RBW window's power spectrum into the spec's freqDomainWindow. Compact and
        /// ReleaseResources clear the stored length to force a rebuild here.
        /// </summary>
        protected void GenerateRbwWindow(RbwShape newShape)
        {
            // The buffer holds fftLength complex values. It is rebuilt only when the length, the
            // RBW shape or the Gaussian alpha changes.
            var size = _spec.fftLength * 2;
            if (_spec.freqDomainWindowLength == size && newShape == _spec.rbwShape
                && _rbwWindowAlpha == _spec.windowAlphaGauss)
                return;
            _rbwWindowAlpha = _spec.windowAlphaGauss;
            _spec.freqDomainWindow = Util.Allocate(_spec.freqDomainWindow, size);
            _spec.freqDomainWindowLength = size;
            _dsp.SetData(_spec.freqDomainWindow);
            // The vector operates directly on the spec buffer, so the spec's window is the final
            // result.
            _dsp.InPlaceData = _spec.freqDomainWindow;
            _dsp.IsComplex = false;
            _dsp.Points = size/2;
            _dsp.Create_Line(0, 1);
            // Shape and gain are stored on the spec before ApplyRbwWindow reads them.
            _spec.coherentGain = newShape == RbwShape.Flattop ? _spec.coherentGainFlat : _spec.coherentGainGauss;
            _spec.rbwShape = newShape;
            _spec.ApplyRbwWindow(_dsp, false);

            // After the window is applied to fftLength real points, the real data is converted to
            // complex, transformed and turned into magnitude squared.
            _dsp.Inplace_RealToComplex();
            _dsp.Inplace_FFT(DirectionType.Forward);
            _dsp.Inplace_MagnitudeSquared();
        }

        /// <summary>
        /// Scales a vector so its largest value becomes 1. The scratch result vector is typed to
        /// match the data, either double or float.
        /// </summary>
        private static void NormalizeToPeak(DspVector dsp)
        {
            var temp = new DspVector();
            if (dsp.Data != null)
            {
                if (dsp.Data.GetType() == typeof(double[]))
                {
                    temp.SetData(new double[1]);
                }

                if (dsp.Data.GetType() == typeof(float[]))
                {
                    temp.SetData(new float[1]);
                }
            }

            temp.Stat_Max(dsp);
            var max = Convert.ToDouble(temp.Data.GetValue(0));

            // Data already peaking at exactly 1 is left unscaled.
            if (max != 1.0)
            {
                dsp.Inplace_Scale(1.0 / max);
            }

            temp.Dispose();
        }

        #endregion



        #region  public properties and propetry helpers--------------------------------------

        /// <summary>
        /// Value captured by the last Configure call.
        /// </summary>
        public int FftPerSpan
        {
            get { return (_totalChunks); }
        }

        /// <summary>
        /// Read by LimitFFTsPerSpan, SetupIfBwDependents and CalculateSampleRate. When set, chunks
        /// are not added; the RBW is doubled instead.
        /// </summary>
        public bool ForceSingleChunk
        {
            get { return (_spec.forceSingleChunk); }
            set { _spec.forceSingleChunk = value; }
        }

        public double SampleRate
        {
            get { return _spec.sampleRate; }
        }

        public double PrefiltBW
        {
            get { return _spec.prefiltBw; }
        }

        public double IFBW
        {
            get { return _spec.ifBw; }
        }

        /// <summary>
        /// Sets the user's forced flag. The working flag that CalculateSampleRate may enable is
        /// copied from it at each ConfigureSegment.
        /// </summary>
        public bool EnableArbitrarySampling
        {
            get { return _forceArbitrarySampling; }
            set { _forceArbitrarySampling = value; }
        }

        public double HadsActualIFBW
        {
            get { return _hadsActualIFBW; }
        }

        public int InpLength
        {
            get { return (_spec.inpLength); }
        }

        // the max input length can be reduced, but never above the capacity
        public int _maxInpLength
        {
            get => _maxInpLengthInternal;
            // Example: with capacity 280,000, setting 1,000,000 stores 280,000.
            set => _maxInpLengthInternal = Math.Min(value, _maxInpLengthCapacity);
        }

        public int MaxInpLengthCapacity
        {
            get => _maxInpLengthCapacity; 
        }

        public double Acqtime
        {
            get { return (_spec.acquisitionTime); }
        }

        public bool Uncal
        {
            get { return (_spec.uncal); }
        }

        /// <summary>
        /// Replacing the spec does not add it to the segment list or bind the buffers to it.
        /// </summary>
        public FftSweepSpec Spec
        {
            get { return (_spec); }
            set { _spec = value; }
        }


        /// <summary>
        /// Starts at 1 from the constructor, and PrepareResources may add one after Dispose.
        /// </summary>
        public int NumSegments
        {
            get { return (_specList.Count); }
        }


        public bool DoLEBleedthru
        {
            get { return _spec.doLEBleedthru; }
            set { _spec.doLEBleedthru = value; }
        }

        public bool DoREBleedthru
        {
            get { return _spec.doREBleedthru; }
            set { _spec.doREBleedthru = value; }
        }

        public bool DoPeakOverwrite
        {
            get { return _spec.doPeakOverwrite; }
            set { _spec.doPeakOverwrite = value; }
        }

        public bool DoWindowedIqCopy
        {
            get { return _spec.doWindowedIqCopy; }
            set { _spec.doWindowedIqCopy = value; }
        }

        /// <summary>
        /// Queries the platform each time rather than using the value cached by Configure.
        /// </summary>
        public double MaxChunkSize
        {
            get { return (_platform.GetMaxIFBW()); }
        }

        private bool FftManualSweepTimeEnabled
        {
            get
            {
                return _allowFftManualSweepTime;
            }
        }

        /// <summary>
        /// Trace levels for the "FftDirective" switch govern the uncal and output-limit messages.
        /// </summary>
        private static TraceSwitch _debug = new TraceSwitch("FftDirective", "FftDirective");

        public static double DIAGMaxAlpha = -999;
        public static double DIAGMinAlpha = 999;
        #endregion

        /// <summary>
        /// One cached window: 256 time samples, a 257-point spectrum, and its gain, alpha and shape
        /// factor.
        /// </summary>
        internal class GaussianWindow
        {
            private double[] _window;
            private double[] _fdom;
            private double _gain;
            private double _windowAlpha;
            private double _winShapeFactor; 

            public GaussianWindow(int size)
            {
                _window = new double[size];
                _fdom = new double[size + 1];
                // Negative infinity marks an unused slot, so a lookup by a real alpha never
                // matches it.
                _gain = Double.NegativeInfinity;
                _windowAlpha = Double.NegativeInfinity;
            }
            public double[] Data { get => _window; }
            public double[] Fdom { get => _fdom; }
            public double Alpha { get => _windowAlpha; set => _windowAlpha = value; }
            public double Gain { get => _gain; set => _gain = value; }

            public double WindowShapeFactor { get => _winShapeFactor; set => _winShapeFactor = value; }
        }

        /// <summary>
        /// Fixed set of window slots with a rotating replacement index.
        /// </summary>
        internal class WindowCache
        {
            private List<GaussianWindow> _coll;
            private int _workingIndex;
            public WindowCache(int size)
            {
                _coll = new List<GaussianWindow>();
                for(var i=0;i<size;i++)
                {
                    _coll.Add(new GaussianWindow(256));
                }
                _workingIndex = 0;
            }


            /// <summary>
            /// Alphas are matched by exact equality. On a miss the caller gets the slot at the
            /// current index to fill, and the index advances and wraps. With 4 slots, the fifth new
            /// alpha overwrites the first.
            /// </summary>
            public bool GetWindow(double alpha, out GaussianWindow window)
            {
                foreach (var w in _coll)
                {
                    if(w.Alpha == alpha)
                    {
                        window = w;
                        return (true);
                    }
                }
                window = _coll[_workingIndex];
                _workingIndex ++;
                if (_workingIndex >= _coll.Count)
                    _workingIndex = 0;
                return (false);
            }
        }



    }
}
