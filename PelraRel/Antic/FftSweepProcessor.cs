using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using PelraRel.NativeMemory.Arrays;
using PelraRel.SA.BackusDsp;
using PelraRel.SA.VeldedorMath;

namespace Antic
{
    /*
     * Processes FFTs into traces.
     *
     * CONCEPT: FFT Interpolation is Separate.
     * 
     * The FftInterpolator class handles interpolation, as required for RBW consistency
     * vs resolution of trace.
     */
    [Serializable]
    public class FftSweepProcessor : IDisposable
    {
        public static readonly string _name = "FftSweepProcessor";
        private int _totalProcessed;
        private int _lastChunkValid;
        private float[] _windowedCopy;
        [NonSerialized]
        private VeldedorDspVector _dsp;
        [NonSerialized]
        private DspVector _dsp2;
        [NonSerialized]
        private TraceSwitch _debug;

        private int _chunkM = 1;
        private int _curAvg = 1;
        private int _NAvg = 1;

        private List<Tuple<float, float>> _siglocks;
        // The siglocks for the previous sweep; used for reverse dropout suppression.
        private List<Tuple<float, float>> _lastSiglocks;

        private FftInterpolator[] _interp;
        private FftDetectorPolicy[] _detPolicy;

        private FftSweepSpec _spec;
        private FftPeakFix _peakFixer;
        private FftBleedthru _bleedthru;
        private ISiglockFactory _siglockFactory;

        private FftSweepResults _results;

        /// <summary>
        /// FFT output from FftManager. Pointed to FftSweepSpec.bins.
        /// Always interpolated (or decimated) to NFFT size.
        /// </summary>
        /// <remarks>Points to FftSweepspec.bins</remarks>
        private SingleArray _incBins;
        /// <summary>
        /// Intermediate FFT bins. Points to FftSweepSpec.bins2.
        /// </summary>
        /// <remarks>Points to FftSweepSpec.bins2</remarks>
        private SingleArray _bins;
        /// <summary>
        /// Binned FFT output. Pointed to FftSweepSpec.binsWorking.
        /// </summary>
        private SingleArray _binsWorking;

        private SingleArray _1k1;
        private SingleArray _1k2;

        private const bool _enableFftTimeInterp = true;

        /// <summary>
        /// This maintains snapshots of FFT bins.
        /// </summary>
        /// <remarks>Points to FftSweepSpec.binsForFftTimeInterp</remarks>
        private SingleArray _binsForFftTimeInterp;

        /// <summary>
        /// The Capacity of _binsForFftTimeInterp.
        /// </summary>
        private const int _maxNumFftsForTimeInterp = 1000;

        /// <summary>
        /// The actual number of snapshots of FFT bins that _binsForFftTimeInterp can maintain.
        /// </summary>
        private int _capacityNumFftsForTimeInterp;

        /// <summary>
        /// Temporal variable to save the snapshot of FFT bins.
        /// </summary>
        private int _numFftsSavedForTimeInterp;

        /// <summary>
        /// Upsample rate of time inteprolation.
        /// </summary>
        private const int _interpUpsample = 5;

        /// <summary>
        /// Bin index as 0, 1, 2,
        /// </summary>
        private SingleArray _timeInterpX;

        /// <summary>
        /// Bin index that is upsampled at a rate of _interpUpsample.
        /// </summary>
        private SingleArray _timeInterpXUpsampled;

        private int _offset;
        private bool _isDefaultPolicy;

        public FftSweepProcessor(bool allowFftManualSweepTime = false, FftDetectorPolicy[] detectorPolicies = null)
        {
            // With no policies given, three defaults are made and each is set up per detector in
            // Setup. Supplied policies are left as given, and at least three are required because
            // the interpolator loop indexes three.
            if (detectorPolicies == null)
            {
                // This is how modules have to call the constructor
                _isDefaultPolicy = true;
                detectorPolicies = new FftDetectorPolicy[3];
                for (int i = 0; i < 3; i++)
                {
                    detectorPolicies[i] = new FftDetectorPolicy();
                }
            }

            _detPolicy = detectorPolicies;

            _allowFftManualSweepTime = allowFftManualSweepTime;

            _interp = new FftInterpolator[3];
            for (int i = 0; i < _interp.Length; i++)
            {
                _interp[i] = new FftInterpolator(_detPolicy[i]);
            }

            _siglocks = new List<Tuple<float, float>>();
            _lastSiglocks = new List<Tuple<float, float>>();
            _dsp = new VeldedorDspVector();
            _dsp2 = new DspVector();

            _peakFixer = new FftPeakFix();
            _bleedthru = new FftBleedthru();
            _siglockFactory = new SiglockFactory();

            _windowedCopy = new float[1];

            _debug = new TraceSwitch(_name, _name);
        }

        ///
        /// Preparations of FFT memory/object resources
        ///
        public virtual void PrepareResources()
        {
            // The 1024-float work arrays are handed to _dsp in Setup, so this must run before
            // Setup.
            _1k1 = Util.Allocate(_1k1, 1024);
            _1k2 = Util.Allocate(_1k2, 1024);
            if (FftManualSweepTimeEnabled)
            {
                _timeInterpX = Util.Allocate(_timeInterpX, _maxNumFftsForTimeInterp);
                // Allocation only reserves capacity. Resizing to 0 lets the Resize helpers fill x
                // values incrementally from index 0.
                ResizeTimeInterpX(0);
                _timeInterpXUpsampled = Util.Allocate(_timeInterpXUpsampled,
                    (_maxNumFftsForTimeInterp - 1) * _interpUpsample + 1);
                ResizeTimeInterpXUpsampled(0);
            }
        }

        public virtual void ReleaseResources()
        {
            Util.Release(ref _1k1);
            Util.Release(ref _1k2);
            Util.Release(ref _timeInterpX);
            Util.Release(ref _timeInterpXUpsampled);
        }

#region Diagnostics
        public List<Tuple<float, float>> DIAGSiglocks
        {
            get { return _lastSiglocks; }
        }

        public float[] DIAGBins
        {
            get
            {
                var n = new float[_bins.Length];
                NativeArray.CopyTo(_bins, n);
                return n;
            }
        }

        public float[] DIAGWindowedIq
        {
            get { return _windowedCopy; }
        }
#endregion

        public void Setup(UserConfig userConfig, FftSweepSpec spec, FftSweepResults results, int offset = 0)
        {
            _spec = spec;
            _bins = spec.bins;
            _incBins = spec.bins2;
            _binsWorking = spec.binsWorking;
            _results = results;
            _NAvg = _spec.averagePasses;
            _totalProcessed = 0;
            _lastChunkValid = 0;

            // Trace results setup

            _results.NumTraces = userConfig.NumDetectors;
            _results[0].DetectorMode = userConfig.Detector1;
            _results[0].AverageType = userConfig.VbwAverageType;
            if (_isDefaultPolicy)
                _detPolicy[0].Setup(userConfig, userConfig.Detector1, spec);

            if (userConfig.NumDetectors > 1)
            {
                _results[1].DetectorMode = userConfig.Detector2;
                _results[1].AverageType = userConfig.VbwAverageType;
                if (_isDefaultPolicy)
                    _detPolicy[1].Setup(userConfig, userConfig.Detector2, spec);
            }

            if (userConfig.NumDetectors > 2)
            {
                _results[2].DetectorMode = userConfig.Detector3;
                _results[2].AverageType = userConfig.VbwAverageType;
                if (_isDefaultPolicy)
                    _detPolicy[2].Setup(userConfig, userConfig.Detector3, spec);
            }

            _results.SetTraceSize(userConfig.DataAmount);
            _results.SetValidPoints(offset);

            // Sweep Setup
            //  - offset 0: First data packet of sweep. Perform leading zero cleanup
            //  - final:    Last data packet of sweep. Perform trailing zero cleanup
            bool isFirst = (offset == 0);
            // This is the last packet when this chunk's buckets reach the end of the trace.
            bool isLast = (offset + spec.nbuckets >= results.NumPoints);

            _offset = offset;

            _peakFixer.NewSweepSetup(spec, _results.NumTraces, offset > 0);
            for (int i = 0; i < _results.NumTraces; i++)
            {
                _interp[i].NewSweepSetup(spec, isFirst, isLast);
            }

            _bleedthru.Configure(spec, _offset);

            // Chunk Setup

            int maxLen = spec.fftLength*2;
            // Sized for interleaved complex data of the full FFT length, since the FFT runs in
            // place in these buffers.
            _bins.Resize(maxLen);
            _incBins?.Resize(maxLen);

            _binsForFftTimeInterp = spec.binsForFftTimeInterp;

            _dsp.SetArrays(_1k1, _1k2);
        }

        bool _disposed = false;

        public void Dispose()
        {
            if (_disposed)
                return;

            _dsp?.Dispose();
            _dsp2?.Dispose();

            _interp = null;
            _siglocks = null;
            _lastSiglocks = null;
            _dsp = null;
            _dsp2 = null;
            _peakFixer = null;
            _bleedthru = null;
            _siglockFactory = null;
            _windowedCopy = null;
            _debug = null;
            
            _disposed = true;
        }

        /// <summary>
        /// Execute the final process for each chunk of IQ samples.
        /// </summary>
        /// <param name="iq">IQ sample</param>
        /// <param name="offset">A beginning of IQ sample</param>
        /// <param name="length">The number of IQ sample</param>
        /// <param name="chunk">The number of current chunk in 'a span'</param>
        /// <param name="avgNum">The number of current average period</param>
        /// <param name="stopThreshold">A signal threshold used to stop the sweeping</param>
        /// <param name="specInvert">A flag of spectrum inversion</param>
        /// <returns>True, if it succeeds.</returns>
        public bool Execute(float[] iq, int offset, int length, int chunk, int avgNum, double stopThreshold, bool specInvert = false)
        {
            var ret = true;
            try
            {
                ret = InternalExecute(iq, offset, length, chunk, avgNum, stopThreshold, specInvert);
            }
            catch (Exception ex)
            {
                //When a trace size is not matched on Host control App, try the app in the exception-disabled mode with DEBUG mode
                if (_debug.Level >= TraceLevel.Error)
                {
                    // At Error trace level a failure asserts and Execute returns false. Otherwise
                    // the exception propagates.
                    System.Diagnostics.Debug.Assert(false, "FFT Processing Failed", $"Original code location: {ex.StackTrace}");
                    ret = false;
                }
                else
                {
                    throw;
                }
            }

            return ret;
        }

        /// <summary>
        /// Execute the final process for each chunk of IQ samples.
        /// </summary>
        /// <param name="iq">IQ sample with the length of #iqLength+(#extra leading IQ data)+(#extra trailing IQ data).</param>
        /// <param name="chunk">The number of current chunk in 'a span'</param>
        /// <param name="avgNum">The number of current average period</param>
        public bool Execute(float[] iq, int chunk, int avgNum, double stopThreshold)
        {
            return Execute(iq, 0, iq.Length, chunk, avgNum, stopThreshold, false);
        }

        private readonly bool _allowFftManualSweepTime = false;
        protected bool InternalExecute(float[] iq, int offset, int length, int chunk, int avgNum, double stopThreshold, bool specInvert)
        {
            var numtraces = _results.NumTraces;

            _curAvg = avgNum;

            _chunkM = chunk; // Chunk ID within IQ (0 to FftPerSpan or FftPerLegacy)
            _lastChunkValid = _totalProcessed;

            // -- Calculations common to both LEGACY and CUBE --

            SamplesToBins(iq, offset, length, specInvert);

            // Normally just VBW average.

            var binsToProcess = _incBins ?? _bins;
            // double.MinValue disables the early stop. Otherwise the sweep is abandoned (false is
            // returned) when no bin in this chunk reaches the threshold, before any averaging
            // alters the held bins.
            if (stopThreshold != double.MinValue)
            {
                var peak = float.MinValue;
                for (int i = 0; i < _spec.fftLength; i++)
                {
                    peak = Math.Max(peak, binsToProcess[i]);
                }
                if (peak < stopThreshold)
                    return false;
            }
            // Multiple passes per chunk with manual sweep time are handled according to trace 0's
            // detector only. Other traces share that processed _bins.
            if (FftManualSweepTimeEnabled && _spec.averagePasses > 1)
            {
                var detMode = _results[0].DetectorMode;
                switch (detMode)
                {
                    case Detector.Sample:
                        PickupMiddleResult();
                        break;
                    case Detector.Peak:
                    case Detector.Pit:
                    case Detector.Rosenfell:
                        PeakHeldAccumulate();
                        break;
                    default:
                        Debug.Assert(detMode == Detector.Average, detMode + " is not supported when performing multiple FFTs for a chunk.");
                        VBWAverage();
                        break;
                }
            }
            else
            {
                VBWAverage();
            }

            // Interpolation and the post-fixes run only on the last pass, once _bins holds the
            // fully averaged or held spectrum.
            if (_curAvg == _NAvg)
            {
                int numValid = 0;
                FindSiglocks();

                // Results section

                for (int i = 0; i < numtraces; i++)
                {
                    var dest = _results[i];
                    numValid = _interp[i].Interpolate(_bins, dest.Y, _results.NumPoints, dest.DetectorMode, _chunkM, dest.AverageType, _offset);
                    // Right-edge bleedthrough comes before peak correction and left-edge
                    // bleedthrough after it. Each step writes dest.Y, so reordering them changes
                    // the trace.
                    RightEdgeBleedthru(dest);
                    ApplyPeaks(dest, i);
                    LeftEdgeBleedthru(dest);

                    // The final chunk, or a sweep without left-edge bleedthrough, can trust every
                    // interpolated point. Otherwise only the count from the previous call is
                    // reported.
                    if (chunk == _spec.fftPerSpan || !_spec.doLEBleedthru)
                    {
                        dest.NumValidPoints = _offset + numValid;
                    }
                    else
                    {
                        // Edge bleedthrough can cause sporadic points to appear later in the trace than modeled, so we
                        // must use the last known "safe" point up to which we know all points on the sweep are valid.
                        dest.NumValidPoints = _offset + _lastChunkValid;
                    }
                }

                _results.NumValid = _results[0].NumValidPoints;
                _totalProcessed = numValid;

                // Save siglocks for RE bleedthru next sweep
                var oldSiglocks = _lastSiglocks;
                _lastSiglocks = _siglocks;
                _siglocks = oldSiglocks;
            }

            return true;
        }

        private void SamplesToBins(float[] iq, int offset, int length, bool specInvert)
        {
            // This is the value X in a dBm-dB sense.
            // Generally 1.0 or 0.25, but can vary based on windowing, zero padding, etc.
            double value = 1.0;

            // Samples are interleaved I/Q floats, so inpLength samples occupy twice as many
            // floats.
            var fftSampleLength = _spec.inpLength*2;

            Debug.Assert(length >= fftSampleLength);

            var dest = _incBins ?? _bins;

            var realLength = Math.Min(fftSampleLength, length);
            NativeArray.CopyFrom(dest, iq, offset, 0, realLength, false);
            // Short input is padded with zeros up to the full FFT input length.
            for (var ii = realLength; ii < fftSampleLength; ++ii)
            {
                dest[ii] = 0;
            }

            _dsp.SetData(dest);
            _dsp.InPlaceData = dest;

            _dsp.IsComplex = _spec.iqCapture;
            _dsp.Delta = 1.0/_spec.sampleRate;

            // Operate on raw number of samples (never more than INP_LENGTH)
            // Note even though we apply to INP_LENGTH, we may be in complex mode, so we must
            // use the length parameters, not those of the waveform itself.
            _dsp.Points = _spec.inpLength;

            // Windowing

            _spec.ApplyRbwWindow(_dsp, true);
            // value collects the linear gain corrections. Dividing by it in Inplace_Decibels
            // restores the power lost to windowing.
            value *= _spec.coherentGain;

            if (_spec.doWindowedIqCopy)
            {
                _windowedCopy = Util.SingleArrayToManagedArray(dest);
            }

            // Zero Pad (0 consumed if none specified)
            if (_spec.fftLength > _spec.inpLength)
            {
                // Note we can't do it in place because the procedure doesn't know how to copy into the
                // correct dest.
                _dsp.Inplace_ZeroPad2(_spec.fftLength, ZeroPadType.MirrorSignal);
            }

            // A real capture puts half its power in the mirrored negative frequencies, so the
            // correction is halved as well.
            if (!_spec.iqCapture)
            {
                value *= 0.5;
            }

            // FFT
            _dsp.Inplace_FFT(DirectionType.Forward);
            _dsp.Inplace_MagnitudeSquared(true);
            // 10·log10 of |X|² scaled by 1/value gives power in dB.
            _dsp.Inplace_Decibels(10, 1.0/value, 10);

            if (specInvert)
            {
                // Raw inversion (do not undo by complement)
                _dsp.Inplace_Reverse();
            }
        }

        private void VBWAverage()
        {
            if (_incBins == null)
            {
                // Do nothing
                return;
            }

            // Skip process and swap buffers
            if (_NAvg == 1 && _curAvg == 1)
            {
                var swp = _bins;
                _bins = _incBins;
                _incBins = swp;
                return;
            }

            var avgType = _results[0].AverageType;
            VbwAverageCore(_incBins, _bins, _spec.fftLength, _curAvg, avgType);

            // Averaging happened in linear units. The last pass converts back to dB (10· or
            // 20·log10) so that later steps see dB. LogPower was never converted, so it stays in
            // dB.
            if (_curAvg == _NAvg && avgType != AverageType.LogPower)
            {
                // Convert output to dB representation everywhere beyond above point
                _dsp.SetData(_bins);
                _dsp.InPlaceData = _bins;
                _dsp.Points = _spec.fftLength;
                _dsp.Inplace_Decibels(AverageToScale(avgType));
            }
        }

        private static double AverageToScale(AverageType avgType)
        {
            // Any type other than Power or Voltage maps to 0, which means the values are averaged
            // directly without a linear round trip.
            double ret = 0.0;

            if (avgType == AverageType.Power)
            {
                ret = 10;
            }
            else if (avgType == AverageType.Voltage)
            {
                ret = 20;
            }

            return ret;
        }

        private void VbwAverageCore(SingleArray srcSeg, SingleArray destSeg, int amount, int K, AverageType avgType)
        {
            var scale = AverageToScale(avgType);

            // Convert to power for averages (only if needed)
            _dsp.SetData(srcSeg);
            // Converts dB to linear before averaging: dB / scale then 10^x, so with Power (scale
            // 10) -20 dB becomes 0.01. When scale is 0 (LogPower or any other type) values are
            // averaged as they arrive, still in dB.
            _dsp.InPlaceData = srcSeg;
            _dsp.Points = amount;
            _dsp.IsComplex = false;

            _dsp2.SetData(destSeg);
            _dsp2.Points = amount;
            _dsp2.IsComplex = false;

            if (scale != 0)
            {
                _dsp.Inplace_Scale(1.0 / scale);
                _dsp.Inplace_Exp10();
            }

            // For K == 1 the destination is overwritten, not averaged, so the first pass of each
            // averaging run discards whatever the destination held before.
            if (K == 1)
            {
                _dsp2.Misc_Copy(_dsp);
            }
            else
                _dsp2.Binary_AverageAdd(_dsp, _dsp2, 1.0/K);
        }

        private void PickupMiddleResult()
        {
            if (_incBins == null) return;

            if (_curAvg == 1 && _NAvg == 1)
                NativeArray.CopyFrom(_bins, _incBins);
            else
            {
                // Centres a window of numVbwAvgsBeforeDetector passes on the middle pass, clamped
                // to 1.._NAvg. With _NAvg=9 and 3 averages this is start=4, end=6. With _NAvg=4
                // and 3 averages it is start=1, end=3.
                int start = Math.Max((_NAvg + 1) / 2 - ((_spec.numVbwAvgsBeforeDetector - 1) / 2), 1);
                int end = Math.Min((_NAvg + 1) / 2 + ((_spec.numVbwAvgsBeforeDetector - 1) / 2), _NAvg);
                // One-based position of the current pass inside the window. Passes outside it
                // leave _bins untouched, so only the middle passes shape the Sample result.
                int curAvgToUse = _curAvg - start + 1;
                int avgRange = end - start + 1;
                var avgType = _results[0].AverageType;
                if (curAvgToUse >= 1 && curAvgToUse <= avgRange)
                    VbwAverageCore(_incBins, _bins, _spec.fftLength, curAvgToUse, avgType);

                // The window is back in dB only once its last pass is averaged. After that, later
                // passes fall outside the window and change nothing.
                if (curAvgToUse == avgRange && avgType != AverageType.LogPower)
                {
                    _dsp.SetData(_bins);
                    _dsp.InPlaceData = _bins;
                    _dsp.Points = _spec.fftLength;
                    _dsp.Inplace_Decibels(AverageToScale(avgType));
                }
            }
        }

        private void PeakHeldAccumulate()
        {
            if (_incBins == null) return;
            if (_curAvg == 1 && _NAvg == 1)
                NativeArray.CopyFrom(_bins, _incBins);
            else if (_curAvg == 1)
            {
                SetupPeakHold();

                if (_spec.numVbwAvgsBeforeDetector > 1)
                {
                    var avgType = _results[0].AverageType;
                    // Cycles 1..numVbwAvgsBeforeDetector, so every group of that many passes
                    // starts a fresh average in _binsWorking. With 3 averages, passes 1..7 map to
                    // 1,2,3,1,2,3,1.
                    var curAvgToUse = ((_curAvg - 1) % _spec.numVbwAvgsBeforeDetector) + 1;
                    VbwAverageCore(_incBins, _binsWorking, _spec.fftLength, curAvgToUse, avgType);
                }
                else
                {
                    NativeArray.CopyFrom(_bins, _incBins);
                    ExecutePeakHold(_incBins);
                }
            }
            else
            {
                if (_spec.numVbwAvgsBeforeDetector > 1)
                {
                    var avgType = _results[0].AverageType;
                    var curAvgToUse = ((_curAvg - 1) % _spec.numVbwAvgsBeforeDetector) + 1;
                    VbwAverageCore(_incBins, _binsWorking, _spec.fftLength, curAvgToUse, avgType);
                    // A group is complete when it reaches its full count. The final pass also
                    // closes a partial group, so the trailing group is never lost.
                    if (curAvgToUse >= _spec.numVbwAvgsBeforeDetector || _curAvg >= _NAvg)
                    {

                        if (avgType != AverageType.LogPower)
                        {
                            _dsp.SetData(_binsWorking);
                            _dsp.InPlaceData = _binsWorking;
                            _dsp.Points = _spec.fftLength;
                            _dsp.Inplace_Decibels(AverageToScale(avgType));
                        }
                        // The first completed group seeds _bins, so the peak/pit hold below
                        // compares against real data rather than what _bins held before.
                        if (_curAvg == _spec.numVbwAvgsBeforeDetector)
                        {
                            NativeArray.CopyFrom(_bins, _binsWorking);
                        }
                        ExecutePeakHold(_binsWorking);
                    }
                }
                else
                {
                    ExecutePeakHold(_incBins);
                }
            }
        }

        private void SetupPeakHold()
        {
            // The ring holds as many whole FFTs as the shared buffer allows, up to 1000. The
            // spline path needs at least 4 points, hence the assert.
            _capacityNumFftsForTimeInterp = Math.Min(_maxNumFftsForTimeInterp, (_binsForFftTimeInterp.Length / _spec.fftLength));
            Debug.Assert(_capacityNumFftsForTimeInterp >= FftSweepSpec.minNumFftsForTimeInterp,
                $"_capacityNumFftsForTimeInterp({_capacityNumFftsForTimeInterp}) must be >= {FftSweepSpec.minNumFftsForTimeInterp}");
            _binsForFftTimeInterp.Resize(_capacityNumFftsForTimeInterp*_spec.fftLength);
            _numFftsSavedForTimeInterp = 0;
        }

        private void ExecutePeakHold(SingleArray srcBin)
        {
            // Appends this FFT as row _numFftsSavedForTimeInterp of a row-major [time][bin] block,
            // fftLength floats per row.
            NativeArray.CopyFrom(_binsForFftTimeInterp, srcBin, 0, _numFftsSavedForTimeInterp * _spec.fftLength,
                _spec.fftLength, false);
            _numFftsSavedForTimeInterp++;

            // The stored passes are resolved when the buffer fills or when the last pass arrives,
            // so a sweep never ends with unprocessed passes.
            if (_numFftsSavedForTimeInterp >= _capacityNumFftsForTimeInterp || _curAvg >= _NAvg)
            {
                // Pit is the only minimum-holding mode. Peak and Rosenfell hold maxima, and only
                // maxima may use the spline path.
                bool isPositivePeak = _results[0].DetectorMode != Detector.Pit;
                // A clamped cubic spline needs at least 4 time samples. With fewer, plain max/min
                // holding is used instead.
                if (isPositivePeak && _numFftsSavedForTimeInterp >= FftSweepSpec.minNumFftsForTimeInterp)
                {
                    // Modeled upon VELDEDOR's advanced FFT specification.

                    ResizeTimeInterpX(_numFftsSavedForTimeInterp);
                    using (var x = new DspVector(_timeInterpX))
                    using (var yValue = new DspVector(new float[_numFftsSavedForTimeInterp]))
                    using (var yResult = new DspVector(new float[_numFftsSavedForTimeInterp]))
                    {
                        // Upsampled x runs 0, 0.2, 0.4 … up to n-1. For n=4 that is (4-1)*5+1 = 16
                        // points, which lands exactly on every original sample.
                        ResizeTimeInterpXUpsampled((_numFftsSavedForTimeInterp - 1) * _interpUpsample + 1);
                        using (var xUpsampled = new DspVector(_timeInterpXUpsampled))
                        using (var yUpsampled = new DspVector(new float[(_numFftsSavedForTimeInterp - 1) * _interpUpsample + 1]))
                        using (var yUpsampledMax = new DspVector(new float[1]))
                        {
                            for (int fftBin = 0; fftBin < _spec.fftLength; fftBin++)
                            {
                                for (int timeIndex = 0; timeIndex < _numFftsSavedForTimeInterp; timeIndex++)
                                {
                                    ((float[]) yValue.Data)[timeIndex] =
                                        _binsForFftTimeInterp[timeIndex*_spec.fftLength + fftBin];
                                }

                                // Second derivatives are taken per bin over time with zero end
                                // slopes. Misc_Interpolate then uses them to evaluate the curve on
                                // the fine grid.
                                yResult.Binary_CubicSpline2D(x, yValue, 0.0f, 0.0f, CubicSplineType.Clamped,
                                    CubicSplineType.Clamped);
                                yUpsampled.Misc_Interpolate(xUpsampled, x, yValue, yResult, InterpType.Cubic);

                                // The spline can overshoot its samples, so the held value may sit
                                // above any measured pass. InterpolationDebug flags cases where
                                // the overshoot exceeds 5 dB.
                                yUpsampledMax.Stat_Max(yUpsampled);
                                var val = ((float[]) yUpsampledMax.Data)[0];
                                // Only raises _bins, so the hold accumulates across every flush in
                                // the sweep.
                                if (_bins[fftBin] < val)
                                {
                                    _bins[fftBin] = val;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Simple peak hold
                    if (isPositivePeak)
                    {
                        for (int fftBin = 0; fftBin < _spec.fftLength; fftBin++)
                        {
                            float maxVal = float.MinValue;
                            for (int timeIndex = 0; timeIndex < _numFftsSavedForTimeInterp; timeIndex++)
                            {
                                if (maxVal < _binsForFftTimeInterp[timeIndex*_spec.fftLength + fftBin])
                                {
                                    maxVal = _binsForFftTimeInterp[timeIndex*_spec.fftLength + fftBin];
                                }
                            }
                            if (_bins[fftBin] < maxVal)
                            {
                                _bins[fftBin] = maxVal;
                            }
                        }
                    }
                    else
                    {
                        for (int fftBin = 0; fftBin < _spec.fftLength; fftBin++)
                        {
                            float minVal = float.MaxValue;
                            for (int timeIndex = 0; timeIndex < _numFftsSavedForTimeInterp; timeIndex++)
                            {
                                if (minVal > _binsForFftTimeInterp[timeIndex*_spec.fftLength + fftBin])
                                {
                                    minVal = _binsForFftTimeInterp[timeIndex*_spec.fftLength + fftBin];
                                }
                            }
                            // Pit only lowers _bins, mirroring the peak case.
                            if (_bins[fftBin] > minVal)
                            {
                                _bins[fftBin] = minVal;
                            }
                        }
                    }
                }

                // Shift by 1-FFT
                NativeArray.CopyFrom(_binsForFftTimeInterp, _binsForFftTimeInterp,
                    (_numFftsSavedForTimeInterp - 1) * _spec.fftLength, 0, _spec.fftLength, false);
                _numFftsSavedForTimeInterp = 1;
            }
        }

        private void ResizeTimeInterpX(int newSize)
        {
            var previousSize = _timeInterpX.Length;
            _timeInterpX.Resize(newSize);
            for (int ii = previousSize; ii < newSize; ++ii)
            {
                // Entries are only appended past the previous length, so x[i] = i is built once
                // and reused. A shrink followed by a grow rewrites the same values.
                _timeInterpX.At(ii, ii);
            }
        }

        private void ResizeTimeInterpXUpsampled(int newSize)
        {
            var previousSize = _timeInterpXUpsampled.Length;
            _timeInterpXUpsampled.Resize(newSize);
            float perUpsample = 1.0f/_interpUpsample;
            for (int ii = previousSize; ii < newSize; ++ii)
            {
                // x[i] = i / 5, so every fifth upsampled point coincides with an original time
                // index.
                _timeInterpXUpsampled.At(ii, ii*perUpsample);
            }
        }

        [Conditional("DEBUG")]
        private void InterpolationDebug(int curAvg, int binIndex, DspVector x, DspVector y, DspVector y2d,
            DspVector xUpsampled, DspVector yUpsampled, DspVector yUpsampledMax)
        {
            var yPeak = new DspVector(new float[1]);
            yPeak.Stat_Max(y);

            var tempPeak = ((float[]) yPeak.Data)[0];
            var maxPeak = ((float[]) yUpsampledMax.Data)[0];
            // Only spline overshoots larger than 5 dB above the largest raw sample are dumped, as
            // a MATLAB script for plotting.
            if (maxPeak > tempPeak + 5.0f)
            {
                StringBuilder sb = new StringBuilder();
                string s = null;
                sb.Append("curAvg=").Append(curAvg).Append(";").Append(Environment.NewLine);
                sb.Append("binIndex=").Append(binIndex).Append(";").Append(Environment.NewLine);
                DspVectorToMatlabString(x, ref s); sb.Append("x=").Append(s).Append(";").Append(Environment.NewLine);
                DspVectorToMatlabString(y, ref s); sb.Append("y=").Append(s).Append(";").Append(Environment.NewLine);
                DspVectorToMatlabString(y2d, ref s); sb.Append("y2d=").Append(s).Append(";").Append(Environment.NewLine);
                DspVectorToMatlabString(xUpsampled, ref s); sb.Append("xUpsampled=").Append(s).Append(";").Append(Environment.NewLine);
                DspVectorToMatlabString(yUpsampled, ref s); sb.Append("yUpsampled=").Append(s).Append(";").Append(Environment.NewLine);
                DspVectorToMatlabString(yUpsampledMax, ref s); sb.Append("yUpsampledMax=").Append(s).Append(";").Append(Environment.NewLine);
                sb.Append("plot(x, y, 'o green', xUpsampled, yUpsampled, 'blue');").Append(Environment.NewLine);
                sb.Append("grid on;").Append(Environment.NewLine);

                using (var outFile = new System.IO.StreamWriter(@"C:\temp\FFT_time_wise_peak_interp.m", false))
                {
                    outFile.WriteLine(sb.ToString());
                }
            }
        }

        [Conditional("DEBUG")]
        private void DspVectorToMatlabString(DspVector v, ref string s)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            for (int ii = 0; ii < v.Count; ++ii)
            {
                if (ii > 0)
                {
                    sb.Append(",");
                }
                if (v.ArraySegmentFloat != null)
                {
                    sb.Append(v.ArraySegmentFloat[ii]);
                }
                else
                {
                    sb.Append(((float[])v.Data)[ii]);
                }
            }
            sb.Append("]");
            s = sb.ToString();
        }

        /// <summary>
        /// Discover all siglocks/obstructions based on currenet bins from FFT.
        /// </summary>
        private void FindSiglocks()
        {
            // Recalculate siglocksByPoint array only if:
            //      peakoverwrite is enabled OR 
            //      left edge bleedthru is enabled OR
            //      right edge bleedthru is enabled

            // History note: This optimization only matters for FFT spans, where it can skip this step.
            // The break-even point is about twice the RBW - the cost by scaling with freq means eventually
            // skipping this step is worth it vs the cost of opt starting/stopping.
            if (!(_spec.doLEBleedthru | _spec.doPeakOverwrite | _spec.doREBleedthru) ||
                _spec.rbwShape != RbwShape.Gaussian)
            {
                _siglocks.Clear();
                return;
            }

            // Siglocks are taken from the final _bins, after averaging or holding, and are shared
            // by all traces.
            _siglockFactory.GenerateSiglocks(_bins, _spec, _siglocks);
        }

        private void ApplyPeaks(SimpleSpec dest, int traceIndex)
        {
            if (!_spec.doPeakOverwrite || _spec.rbwShape != RbwShape.Gaussian)
                return;

            _peakFixer.Execute(_bins, dest.Y, _spec.nbuckets, dest.DetectorMode, _siglocks, _chunkM, traceIndex,
                _detPolicy[traceIndex], _offset);
        }

        private void LeftEdgeBleedthru(SimpleSpec dest)
        {
            // Edge bleedthrough is applied only for FFT-shaped RBW, and never on chunk 1.
            if (!(_spec.rbwShape == RbwShape.Gaussian && _chunkM != 1) || !_spec.doLEBleedthru)
            {
                return;
            }

            _bleedthru.LeftEdge(_siglocks, dest.Y, _spec.nbuckets, dest.DetectorMode, _chunkM);
        }

        private void RightEdgeBleedthru(SimpleSpec dest)
        {
            if (!(_spec.rbwShape == RbwShape.Gaussian && _chunkM != 1) || !_spec.doREBleedthru)
            {
                return;
            }

            // Right-edge bleedthrough uses the previous sweep's siglocks, which the swap at the
            // end of InternalExecute preserves.
            _bleedthru.RightEdge(_lastSiglocks, dest.Y, _spec.nbuckets, dest.DetectorMode, _chunkM);
        }

        private bool FftManualSweepTimeEnabled
        {
            get { return _allowFftManualSweepTime; }
        }
    }
}
