using System;
using System.Diagnostics;
using PelraRel.NativeMemory.Arrays;

namespace Antic
{
    /// <summary>
    /// Interpolates an FFT bin sweep to form a final swept result
    /// </summary>
    [Serializable]
    public class FftInterpolator
    {
        /// <summary>
        /// Create a new FIR interpolator that uses a Fir Iir combination
        /// </summary>
        /// <remarks>First FftPerSpan of this FIR interpolator must be 1</remarks>
        public FftInterpolator(FftDetectorPolicy detectorPolicy)
        {
            _chunkM = 1;
            _spec = null;

            _chunkCenterBucketIndex = 0;
            _chunkRightBucketIndex = 0;
            _partialPeak = 0;
            _runningAvg = 0;
            _detPolicy = detectorPolicy;

            m_debug = new TraceSwitch(m_name, m_name);
            if (m_debug.Level < TraceLevel.Error)
                m_debug.Level = TraceLevel.Error;
        }

        /// <summary>
        /// Name of this class
        /// </summary>
        public static readonly string m_name = "FftInterpolator";

        /// <summary>
        /// Setup interpolator for new sweep
        /// </summary>
        /// <param name="spec">Sweep attributes (specifications)</param>
        /// <param name="firstSegment">When doing Rosenfell peaks, this is the first segment of the trace being swept</param>
        /// <param name="lastSegment">When doing Rosenfell peaks, this is the last segment of th etrace being swept</param>
        public void NewSweepSetup(FftSweepSpec spec, bool firstSegment = true, bool lastSegment = true)
        {

            _spec = spec;

            _workingIndex = 0;
            _lastBucketGenerated = -1;
            _partialPeak = 0;
            _runningAvg = 0;
            // NoPartialPeak marks "nothing carried over". _partialPit starts at 999 rather than
            // that marker.
            _partialPeak = NoPartialPeak;
            _partialPit = 999;
            _previousDone = true;

            // m_linBins uses the spec's working buffer, and is resized by Interpolate when
            // averaging needs it.
            m_linBins = spec.binsWorking;

            _firstSegment = firstSegment;
            _lastSegment = lastSegment;
        }


        /// <summary>
        /// Interpolate and process using FFT bin results
        /// </summary>
        /// <param name="inBins">Input FFT bins </param>
        /// <param name="dest">Processed output bins(to be created)</param>
        /// <param name="destLength">Size of output bin array</param>
        /// <param name="detector">Detector type (peak or average)</param>
        /// <param name="averageType">IF detector is average, do voltage averaging, power averaging, or log(power) averaging</param>
        /// <param name="destOffset">Offset into the destination from which to read/saving processed traces</param>
        /// <returns>Size of destination array filled</returns>
        /// <remarks>LastBucketGenerated() gives the same answer</remarks>
        public int Interpolate(SingleArray inBins, DoubleArray dest, int destLength, Detector detector, int chunkM,
            AverageType averageType, int destOffset = 0)
        {
            Validate(inBins.Length >= _spec.fftLength, "bin array too small");
            Validate(dest.Length >= _spec.nbuckets, "destination array too small");
            _chunkM = chunkM;

            // Center bucket for the current chunk
            // This will be the center of the rightmost bucket if the FFt associated with this chunk stops in the middle of a bucket
            // Ex for nbDetBuckets=10, chunkM=1 G_chunkCenterBucketIndex=_chunkM * 10 - 0.5 = 4.5
            // in general, for nbDetBuckets!=10, chunk1 will be 0.5 * _nbDetBuckets - 0.5

            _chunkCenterBucketIndex = _spec.bucketsPerFft * (_chunkM - 0.5) - 0.5;
            _chunkRightBucketIndex = _spec.bucketsPerFft * _chunkM - 0.5;

            if (detector == Detector.Average && (averageType == AverageType.Power || averageType == AverageType.Voltage))
            {
                if (m_linBins.Length != inBins.Length)
                    m_linBins.Resize(inBins.Length);
            }

            // Each call continues after the last bucket completed by earlier chunks. nstop is at
            // least nstart and never beyond the final bucket.
            int nstart = _lastBucketGenerated + 1;
            int nstop = Math.Max(nstart, (int)Math.Ceiling(_chunkRightBucketIndex));
            nstop = Math.Min(nstop, _spec.nbuckets - 1);

            if (m_debug.TraceInfo)
            {
                Debug.WriteLine(detector + " interpolating from " + nstart + " to " + nstop, m_name);
            }
            // The final chunk of the span must fill every remaining bucket, even those past its
            // computed right edge.
            if (_chunkM == _spec.fftPerSpan)
            {
                // last chunk should also top off all its remaining buckets
                // but, last chunk should never generate into a bucket beyond the _nbDetBuckets, 
                // Could happen that _nbDetBuckets=8 (i.e. bucket size = 50 kHz), while _overSample is 2001 
                // then buckets are times 4.95 kHz per chunk for 9901+ Hz chunk, 
                // so, its possible all remaining _nbDetBuckets are not covered
                nstop = _spec.nbuckets - 1;
            }
            switch (detector)
            {
                case Detector.Average:
                    DetectorAverage(inBins, dest, nstart, nstop, averageType, destOffset);
                    break;
                case Detector.Peak:
                    DetectorPeak(inBins, dest, nstart, nstop, true, destOffset);
                    break;
                case Detector.Pit:
                    DetectorPeak(inBins, dest, nstart, nstop, false, destOffset);
                    break;
                case Detector.Sample:
                    DetectorSample(inBins, dest, nstart, nstop, destOffset);
                    break;
                case Detector.Rosenfell:
                    DetectorRosenfell(inBins, dest, nstart, nstop, destOffset);
                    break;
                default:
                    Validate(false, "Unknown detector in FFTInterpolator: " + Convert.ToString(detector));
                    break;
            }

            if (m_debug.TraceInfo)
            {
                Trace.WriteLine("Last bucket generated = " + _lastBucketGenerated, m_name);
            }
            if (_chunkM == _spec.fftPerSpan)
            {
                Debug.Assert(_previousDone, "Last chunk didn't write last bucket");
            }

            // This returns the count of buckets completed so far, not only those written in this
            // call.
            return _lastBucketGenerated + 1;
        }

        /// <summary>
        /// Get array value with "bounds check", but actually just read from the first or last element
        /// of the array when error occurs
        /// </summary>
        /// <param name="array">Array from which to read</param>
        /// <param name="size">Actual size of the array</param>
        /// <param name="desiredIndex">Desired index, possible if outside array bounds</param>
        /// <returns>Value from corrected array index</returns>
        private static float GuardedGetValue(SingleArray array, int size, int desiredIndex)
        {
            // Out-of-range indices read the nearest end element instead of throwing.
            if (desiredIndex < 0)
                desiredIndex = 0;
            else if (desiredIndex >= size)
                desiredIndex = size - 1;

            return array[desiredIndex];
        }

        /// <summary>
        /// Return the bin index for the center of a detector bucket
        /// </summary>
        /// <param name="N">Bin number</param>
        /// <returns>Bin index value</returns>
        private double BucketCenterBinIndex(int N)
        {
            return _spec.imid + _spec.binsPerBucket * (N - _chunkCenterBucketIndex);
        }

        private double BucketLeftEdgeBinIndex(int N)
        {
            return _spec.imid + _spec.binsPerBucket * (N - 0.5 - _chunkCenterBucketIndex);
        }

        private double BucketRightEdgeBinIndex(int N)
        {
            return _spec.imid + _spec.binsPerBucket * (N + 0.5 - _chunkCenterBucketIndex);
        }

        private void CalcIminImax(double nbegin, double nend, out int imin, out int imax)
        {
            double im = _spec.imid;
            double n = nbegin;
            double nb = Math.Max(1, _spec.nbuckets - 1);
            double span = _spec.span;

            double petr = span / (_spec.binWidth * (double)nb);
            double m = (0.5 - _chunkM) * _spec.bucketsPerFft;

            // Converts bucket positions nbegin..nend in the sweep into FFT bin indices around imid
            // for the current chunk. petr is bins per bucket derived from span/binWidth, and m
            // shifts to this chunk's centre. imin is rounded up and imax down so only bins fully
            // inside are taken, and both are then clamped to [0, fftLength-1].
            imin = (int)Math.Ceiling(im + petr * (m + n));
            imax = (int)(im + petr * (m + nend));

            // An empty range collapses to the single bin imax rather than producing imin > imax.
            if (imin > imax)
                imin = imax;
            if (imin >= _spec.fftLength)
                imin = _spec.fftLength - 1;
            if (imin < 0)
                imin = 0;
            if (imax >= _spec.fftLength)
                imax = _spec.fftLength - 1;
        }

        /// <summary>
        /// Return the bin number near a peak
        /// </summary>
        /// <param name="bins">Bins from FFT</param>
        /// <param name="imin">Start looking in dest</param>
        /// <param name="imax">Stop looking in dest</param>
        /// <param name="posPeak">True if positive peak</param>
        /// <returns>Bin number of peak</returns>
        private int FindPeakInBins(SingleArray bins, int imin, int imax, bool posPeak)
        {
            if (imin < 0)
            {
                imin = 0;
            }
            if (imax >= _spec.fftLength)
            {
                imax = _spec.fftLength - 1;
            }

            double val = bins[imin];
            int offset = 0;
            imin += offset;
            imax += offset;
            int i, idx = imin;

            if (posPeak)
            {
                for (i = imin + 1; i <= imax; i++)
                {
                    if (bins[i] <= val)
                        continue;
                    idx = i;
                    val = bins[i];
                }
            }
            else
            {
                for (i = imin + 1; i <= imax; i++)
                {
                    if (bins[i] >= val)
                        continue;
                    idx = i;
                    val = bins[i];
                }
            }
            return idx - offset;
        }

        /// <summary>
        /// Sample the buckets
        /// </summary>
        /// <param name="bins">Bins from which to sample</param>
        /// <param name="dest">Destination of bins</param>
        /// <param name="nstart">Index from which to begin filling</param>
        /// <param name="nstop">Index at which to stop filling</param>
        /// <param name="destOffset">Offset into destination</param>
        private void DetectorSample(SingleArray bins, DoubleArray dest, int nstart, int nstop, int destOffset = 0)
        {
            const int offset = 0;
            int maxBinIndex = _spec.fftLength + offset;

            int n;
            for (n = nstart; n <= nstop; n++)
            {
                // Bin center at center of detector bucket
                double flocalIdx = BucketCenterBinIndex(n);

                if (flocalIdx > _spec.iupper)
                {
                    return;
                }

                // Correct for buildup in chunked into time order: upper chunks first
                int localIdx = (int)flocalIdx + offset;

                // Use valid bin
                if (localIdx >= maxBinIndex)
                    localIdx = maxBinIndex - 1;
                else if (localIdx < offset)
                    localIdx = offset;

                // Fractional bucket location
                float frac = (float)(flocalIdx - Math.Floor(flocalIdx));

                // Four points about the sample we're about to interpolate
                int imin = localIdx - 1;
                int imax = localIdx + 1;
                int ib2 = localIdx + 2;

                if (imin < offset)
                {
                    imin = offset;
                }
                if (imax >= maxBinIndex)
                {
                    imax = maxBinIndex - 1;
                }
                if (ib2 >= maxBinIndex)
                {
                    ib2 = maxBinIndex - 1;
                }

                // Parabolic interpolation vs bin number
                float y0 = bins[localIdx];
                // A cubic through bins localIdx-1 .. localIdx+2 is evaluated at the fractional
                // offset frac. Indices are clamped to the array, so at the edges the neighbours
                // repeat end bins.
                float d1 = (bins[imax] - bins[imin]) / 2;
                float d2 = (d1 + 2 * y0 + (bins[ib2] - bins[localIdx]) / 2 - 2 * bins[imax]);
                float d3 = bins[imax] - d2 - d1 - y0;

                // Evaluate Horner form of 3rd order poly
                float frac2 = frac * frac;
                float frac3 = frac2 * frac;

                float result = d2 * frac3 + d3 * frac2 + d1 * frac + y0;

                // result is power in watts
                dest[destOffset + n] = result;

                _lastBucketGenerated = n;

                if (AnticDebug.Instance.Interpolator.TraceInfo)
                {
                    AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs()
                    {
                        Bucket = destOffset + n,
                        NewValue = dest[destOffset + n],
                        PreviousValue = -1000,
                        Stage = "Interpolator",
                        ChangedBy = "DetectorSample",
                        BinMin = imin,
                        BinMax = ib2
                    });
                }
            }
        }

        /// <summary>
        /// Create a sampled power trace
        /// </summary>
        /// <param name="bins">Input: FFT bins</param>
        /// <param name="dest">Output: Send bins</param>
        /// <param name="nstart">Start index in dest</param>
        /// <param name="nstop">Stop index in dest</param>
        /// <param name="posPeak">True if positive peak</param>
        /// <param name="destOffset">Offset into destination</param>
        private void DetectorPeak(SingleArray bins, DoubleArray dest, int nstart, int nstop, bool posPeak, int destOffset = 0)
        {
            int ndim = _spec.fftLength;
            int imin, imax;

            if (_detPolicy.UsePeak)
            {
                for (int n = nstart; n <= nstop; ++n)
                {
                    CalcIminImax(n, n + 1, out imin, out imax);

                    double val;
                    var ok = SingleValuePeak(bins, imin, imax, posPeak, out val, ref _partialPeak);

                    dest[destOffset + n] = val;

                    if (AnticDebug.Instance.Interpolator.TraceInfo)
                    {
                        AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs()
                        {
                            Bucket = destOffset + n,
                            NewValue = dest[destOffset + n],
                            PreviousValue = -1000,
                            Stage = "Interpolator",
                            ChangedBy = "DetectorPeak",
                            BinMin = imin,
                            BinMax = imax
                        });
                    }

                    if (!ok)
                        break;

                    _lastBucketGenerated = n;

                    // After a completed bucket the partial peak is set to a value beyond any data,
                    // so it cannot win the comparison in SingleValuePeak.
                    if (posPeak)
                        _partialPeak = -99999;
                    else
                        _partialPeak = 99999;
                }
                // REC-1,3,4
            }
            else
            {
                // REC-2: peak from sample when not using peak 

                DetectorSample(bins, dest, nstart, nstop, destOffset);

                // When buckets are narrower than about 7 bins per... more precisely, when
                // binsPerBucket is at most 1/7, the sampled trace is kept as is. Otherwise each
                // local extreme bin found by a three-bin test is refined by FindZpeak and written
                // into its bucket if it is more extreme than the sample there.
                if (!(_spec.binsPerBucket > 1.0 / 7.0))
                    return;

                // We do not have detector resolution equal to or better than spectrum
                // resolution.
                // Use peak only if Z peak is a peak from the samples
                // If it is not a peak of samples, don't do it at all

                if (_spec.iupper - _spec.ilower < 2)
                    return;

                Validate((_spec.ilower + 1) <= (_spec.iupper - 1), "ilower and iupper do not indicate enough bins");
                Validate(_spec.ilower + 1 >= 0, "ilower is negative");

                // pnet is the bucket index at this chunk's centre. For example, with nbuckets 100,
                // fftPerSpan 4 and chunkM 1, pnet = 0.5·25 = 12.5. fdif adds the bucket offset of
                // the refined peak from imid.
                double pnet = (_chunkM - 0.5) * _spec.nbuckets / _spec.fftPerSpan;
                for (int i = (int)_spec.ilower; i <= (int)_spec.iupper; ++i)
                {
                    double here = bins[i];
                    double left = GuardedGetValue(bins, ndim, i - 1);
                    double right = GuardedGetValue(bins, ndim, i + 1);

                    bool isExtreme = posPeak ? (here > left && here > right) : (here < left && here < right);
                    if (!isExtreme)
                    {
                        continue;  // not a peak observation
                    }

                    // bin finding zpeak is a local peak
                    // find the peak
                    double peakBin;
                    double z = FindZpeak(bins, i, out peakBin);
                    double fdif = (peakBin - _spec.imid) / _spec.binsPerBucket;
                    int n = (int)(pnet + fdif);

                    // Peaks that map outside the sweep's buckets are ignored.
                    if (n < 0 || n > (_spec.nbuckets - 1))
                        continue;

                    if (posPeak && (z > dest[destOffset + n]))
                    {
                        if (AnticDebug.Instance.Interpolator.TraceInfo)
                        {
                            AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs()
                            {
                                Bucket = destOffset + n,
                                NewValue = z,
                                PreviousValue = dest[destOffset + n],
                                Stage = "Interpolator",
                                ChangedBy = "DetectorPeak(posPeak, after sample)"
                            });
                        }
                        dest[destOffset + n] = z;
                    }

                    if ((!posPeak) && (z < dest[destOffset + n]))
                    {
                        if (AnticDebug.Instance.Interpolator.TraceInfo)
                        {
                            AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs()
                            {
                                Bucket = destOffset + n,
                                NewValue = z,
                                PreviousValue = dest[destOffset + n],
                                Stage = "Interpolator",
                                ChangedBy = "DetectorPeak(!posPeak, after sample)"
                            });
                        }
                        dest[destOffset + n] = z;
                    }
                }
            }
        }

        /// <summary>
        /// Provide average (of power) for detector
        /// Interpolator returns dBm signal power
        /// </summary>
        private void DetectorAverage(SingleArray bins, DoubleArray dest, int nstart, int nstop, AverageType avgType,
                                                                    int destOffset = 0)
        {
            int ndim = _spec.fftLength;

            if (!_detPolicy.UseAverage)
            {
                // REC-5: If not using average, detector type falls back to use of Sample
                DetectorSample(bins, dest, nstart, nstop, destOffset);
                return;
            }

            // Convert to linear arrays
            // Average power or voltages are linear. 
            switch (avgType)
            {
                // Averaging is done in linear units, so the bins are converted first. For example,
                // 10 dBm becomes 10 mW (10^(10/10)). Afterwards bins points at m_linBins, which
                // must hold at least fftLength elements; Interpolate resizes it to inBins.Length
                // for these two types.
                case AverageType.Power:
                    // For power averaging, convert from dBm to watts
                    for (int i = 0; i < ndim; i++)
                        m_linBins[i] = (float)Math.Pow(10, bins[i] / 10);
                    bins = m_linBins;
                    break;
                case AverageType.Voltage:
                    // Voltage uses /20 because dB of a voltage ratio is 20·log10. For example, 20
                    // dBV becomes 10 V.
                    for (int i = 0; i < ndim; i++)
                        // Convert from dBV to volts
                        m_linBins[i] = (float)Math.Pow(10, bins[i] / 20);
                    bins = m_linBins;
                    break;
                case AverageType.LogPower:
                    // Input bins in dBm
                    break;
                default:
                    break;
            }

            // This starts at _workingIndex rather than nstart so that a bucket left open by the
            // previous chunk is finished first.
            for (int n = _workingIndex; n <= nstop; n++)
            {
                double rnl = BucketLeftEdgeBinIndex(n);
                double rnr = BucketRightEdgeBinIndex(n);
                double nb1 = _spec.ilower;
                double nb2 = _spec.iupper;

                // The accumulators are reset only when the bucket's left edge lies inside this
                // chunk's usable bins, or on the first chunk. Otherwise the partial sum carried
                // over from the previous chunk keeps adding up, which is how a bucket straddling
                // two chunks is averaged.
                if (rnl >= nb1 || _chunkM == 1)
                {
                    _runningAvg = 0;
                    _weightCounter = 0;
                }
                else
                {
                    // cross-chunk is in process: the bucket started in the previous chunk
                    Validate(_chunkM > 1, "Expecting previous chunk energy, but this is the first");
                }

                int ir1 = (int)(rnl + 0.5);
                int ir2 = (int)(rnr + 0.5);
                ir1 = Math.Max(ir1, (int)(nb1));
                ir2 = Math.Min(ir2, (int)Math.Ceiling(nb2));

                double parval = 0;
                for (int ir = ir1; ir <= ir2; ir++)
                {
                    // The overlap of bin ir is clipped both to the bucket edges and to the usable
                    // band [ilower, iupper], so bins outside the band contribute zero weight.
                    double xb1 = Math.Max(ir - 0.5, rnl);
                    xb1 = Math.Max(xb1, nb1);
                    xb1 = Math.Min(xb1, nb2);
                    double xb2 = Math.Min(ir + 0.5, rnr);
                    xb2 = Math.Min(xb2, nb2);
                    xb2 = Math.Max(xb2, nb1);
                    // Weight is the overlap width in bins times binsPerBucket. For example, with
                    // binsPerBucket 2, a bin fully inside the bucket (overlap 1.0) gets weight 2,
                    // and one half inside gets weight 1.
                    double pcon = (xb2 - xb1) * _spec.binsPerBucket;

                    parval += pcon * bins[ir];
                    _weightCounter += pcon;
                }

                _runningAvg += parval;

                bool finalChunk = _chunkM == _spec.fftPerSpan;
                // The bucket runs past this chunk's upper usable bin, so it stays open.
                // _workingIndex remembers it, and the next chunk resumes from it with _runningAvg
                // and _weightCounter intact. On the final chunk the bucket is written out anyway
                // with whatever weight it has.
                if (rnr > nb2 && !finalChunk)
                {
                    _workingIndex = n;
                    return;
                }

                // Bucket average is the weighted sum over the weight total, with each bin weighted
                // by the fraction of it lying inside the bucket. If no bin overlapped (ir1 > ir2),
                // both are zero and the result is NaN, which then passes through the log
                // conversion.
                double bucketAvg = (_runningAvg / _weightCounter);
                
                switch (avgType)
                {
                    case AverageType.Power:
                        // The value is converted back to dB with the same factor used on the way
                        // in. LogPower bins were never linearised, so they are stored as the
                        // average directly.
                        dest[destOffset + n] = 10*Math.Log10(bucketAvg);
                        break;
                    case AverageType.Voltage:
                        dest[destOffset + n] = 20*Math.Log10(bucketAvg);
                        break;
                    default:
                        dest[destOffset + n] = bucketAvg;
                        break;
                }

                if (AnticDebug.Instance.Interpolator.TraceInfo)
                {
                    AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs()
                    {
                        Bucket = destOffset + n,
                        NewValue = dest[destOffset + n],
                        PreviousValue = -1000,
                        Stage = "Interpolator",
                        ChangedBy = "DetectorAverage",
                        BinMin = ir1,
                        BinMax = ir2
                    });
                }

                _lastBucketGenerated = n;
            }
            // A normal exit means no bucket is pending, so the accumulators are cleared for the
            // next chunk.
            _workingIndex = _lastBucketGenerated + 1;
            _weightCounter = 0;
            _runningAvg = 0;
        }

        /// <summary>
        /// Do a measurement with a Rosenfell detector
        /// </summary>
        /// <param name="bins">Input: FFT bins</param>
        /// <param name="dest">Output: Send bins</param>
        /// <param name="nstart">Start index in dest</param>
        /// <param name="nstop">Stop index in dest</param>
        /// <param name="destOffset">Offset into destination</param>
        private void DetectorRosenfell(SingleArray bins, DoubleArray dest, int nstart, int nstop, int destOffset = 0)
        {
            if (!_detPolicy.UseRosenfell)
            {
                // REC-7
                // If not using Rosenfell, the detector type falls back to use of positive Peak
                DetectorPeak(bins, dest, nstart, nstop, true, destOffset);
                return;
            }

            // REC-8
            int firstpeak = _detPolicy.FirstPeak;
            for (int n = nstart; n <= nstop; ++n)
            {
                // Peak and pit buckets alternate. Parity includes destOffset so the alternation
                // stays continuous across segments written into the same destination.
                bool mustBePeak = (n + firstpeak + destOffset) % 2 == 0;
                int imin, imax;
                bool ok;

                if (mustBePeak)
                {

                    CalcRosenfellPeakIndexes(firstpeak, n, out imin, out imax);

                    double val;
                    ok = SingleValuePeak(bins,imin, imax, true, out val, ref _partialPeak);
                    // Bucket 0 of a later segment may already hold a peak from the previous
                    // segment. The larger value is kept.
                    if (n == 0 && destOffset > 0 && dest[destOffset + n] > val)
                    {
                        // this can happen if bucket 0 has already been filled in
                        val = dest[destOffset + n];
                    }

                    dest[destOffset + n] = val;

                    if (AnticDebug.Instance.Interpolator.TraceInfo)
                    {
                        AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs()
                        {
                            Bucket = destOffset + n,
                            NewValue = dest[destOffset + n],
                            PreviousValue = -1000,
                            Stage = "Interpolator",
                            ChangedBy = "DetectorRosenfell, shouldBePeak",
                            BinMin = imin,
                            BinMax = imax
                        });
                    }
                }
                else
                {
                    // make sure peaks have been gathered for this bucket
                    // because valleys are examined below
                    // partial peaks might be gathered at this time if
                    // we are not using REC-10
                    double discard;
                    // Before measuring a pit bucket, any peak still pending in _partialPeak is
                    // completed over this bucket's peak range, so the carried peak is not lost
                    // while the pit is taken.
                    if (n < firstpeak || _partialPeak != NoPartialPeak)
                    {
                        // Complete the peak record for index n
                        CalcRosenfellPeakIndexes(firstpeak, n, out imin, out imax);
                        SingleValuePeak(bins, imin, imax, true, out discard, ref _partialPeak);
                    }

                    CalcIminImax(n, n + 1, out imin, out imax);

                    double val;
                    ok = SingleValuePeak(bins,imin, imax, false, out val, ref _partialPit);
                    dest[destOffset + n] = val;

                    if (AnticDebug.Instance.Interpolator.TraceInfo)
                    {
                        AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs()
                        {
                            Bucket = destOffset + n,
                            NewValue = dest[destOffset + n],
                            PreviousValue = -1000,
                            Stage = "Interpolator",
                            ChangedBy = "DetectorRosenfell",
                            BinMin = imin,
                            BinMax = imax
                        });
                    }
                }

                if (ok)
                    _lastBucketGenerated = n;
            }
        }

        private void CalcRosenfellPeakIndexes(int firstPeak, int n, out int imin, out int imax)
        {
            // The first and last peak buckets of the trace widen their search to the trace ends
            // (bucket 0, or n-1.5 up to n). Other peak buckets cover from half a bucket before to
            // half a bucket after their own bucket.
            if (n == firstPeak && _firstSegment)
            {
                CalcIminImax(0, n + 1.5, out imin, out imax);
            }
            else if (n == (_spec.nbuckets - 1) && _lastSegment)
            {
                CalcIminImax(n - 1.5, n, out imin, out imax);
            }
            else
            {
                CalcIminImax(n - 0.5, n + 1.5, out imin, out imax);
            }
        }

        private bool SingleValuePeak(SingleArray bins, int imin, int imax, bool posPeak, out double outBucket, ref double partialPeak)
        {
            int ndim = _spec.fftLength;

            double val = 0;
            // The search is limited to this chunk's usable band [ilower, iupper] as well as [imin,
            // imax].
            int polyStart = Math.Max((int)Math.Floor(_spec.ilower), imin);
            int polyStop = Math.Min((int)Math.Ceiling(_spec.iupper), imax);
            int polyIndex = FindPeakInBins(bins, polyStart, polyStop, posPeak);

            double leftBinValue = GuardedGetValue(bins, ndim, imin);
            double rightBinValue = GuardedGetValue(bins, ndim, imax);
            double leftNeighborValue = GuardedGetValue(bins, ndim, imin - 1);
            double rightNeighborValue = GuardedGetValue(bins, ndim, imax + 1);

            bool valueSet = false;
            if (posPeak)
            {
                // If the extreme lies on the range edge and the neighbour outside is even more
                // extreme, the true peak belongs to the adjacent bucket. The edge bin value is
                // used instead of a parabola that would extrapolate past the bucket.
                if (polyIndex == imin && leftNeighborValue > leftBinValue)
                {
                    val = leftBinValue;
                    valueSet = true;
                }
                else if (polyIndex == imax && rightNeighborValue > rightBinValue)
                {
                    val = rightBinValue;
                    valueSet = true;
                }
            }
            else
            {
                if (polyIndex == imin && leftNeighborValue < leftBinValue)
                {
                    val = leftBinValue;
                    valueSet = true;
                }
                else if (polyIndex == imax && rightNeighborValue < rightBinValue)
                {
                    val = rightBinValue;
                    valueSet = true;
                }
            }

            if (!valueSet)
            {
                double discard;
                val = FindZpeak(bins, polyIndex, out discard);
            }

            // A peak or pit carried from the previous chunk for this bucket wins if it is more
            // extreme than what these bins show.
            if (!partialPeak.Equals(NoPartialPeak))
            {
                if (posPeak && partialPeak > val)
                {
                    val = partialPeak;
                }
                else if (!posPeak && partialPeak < val)
                {
                    val = partialPeak;
                }
            }

            outBucket = val;
            // When the bucket's bin range runs past this chunk's usable upper bin, the bucket is
            // incomplete. The extreme so far is kept in partialPeak for the next chunk, and false
            // is returned so the caller does not count the bucket as generated. On completion
            // partialPeak is reset to NoPartialPeak.
            if (imax > _spec.iupper)
            {
                // The comparison is made against the incoming partialPeak. If it is NoPartialPeak
                // (-200000), any positive-peak value replaces it. For a pit, NoPartialPeak lies
                // below any value, so it is replaced explicitly.
                if (posPeak && partialPeak < val)
                {
                    partialPeak = val;
                }
                else if (!posPeak && (partialPeak > val || partialPeak.Equals(NoPartialPeak)))
                {
                    partialPeak = val;
                }

                return false;
            }
            partialPeak = NoPartialPeak;
            return true;
        }

        private void SafeGetThreeBins(SingleArray bins, int binNumber, out double ydec, out double yipk, out double yinc)
        {
            const int offset = 0;
            int ndim = _spec.fftLength;

            binNumber += offset;
            // At either end of the array the missing neighbour repeats the edge bin, so the three
            // points never index out of range.
            if (binNumber <= offset)
            {
                ydec = bins[offset];
            }
            else
            {
                ydec = bins[binNumber - 1];
            }
            if (binNumber >= (ndim - 1))
            {
                yipk = yinc = bins[ndim - 1];
            }
            else
            {
                yipk = bins[binNumber];
                yinc = bins[binNumber + 1];
            }
        }

        /// <summary>
        /// polynomial interpolation on bucket
        /// special: bucket must be at least two bins wide (2 terms in the polynomial)
        /// if the bucket height > 2 dB extrapolated z peak, use 2 dB extrapolated peak
        /// to avoid overshoots.
        /// </summary>
        private double FindZpeak(SingleArray bins, int binNumber, out double xmax)
        {
            double ydec, yinc, yipk;
            SafeGetThreeBins(bins, binNumber, out ydec, out yipk, out yinc);

            // The second difference of a parabola through three bins. It is zero when the three
            // points are collinear, and then the vertex is taken as the centre bin.
            double second = 2.0 * ydec + 2.0 * yinc - 4.0 * yipk;
            if (second != 0)
            {
                xmax = binNumber + (ydec - yinc) / second;
            }
            else
            {
                xmax = binNumber;
            }

            // The parabolic vertex correction is capped at +2 so an ill-conditioned fit cannot
            // overshoot the centre bin by more than 2 (dB on log data).
            double residue = Math.Min(0.25 * ((xmax - binNumber) * (yinc - ydec)), 2.0);
            return yipk + residue;
        }

        private static void Validate(bool expression, string failMessage)
        {
            if (!expression)
            {
                throw new ApplicationException(failMessage);
            }
        }

        #region Internal Instance variables

        private int _chunkM;
        private FftSweepSpec _spec;
        private FftDetectorPolicy _detPolicy;
        private double _chunkCenterBucketIndex;
        private double _chunkRightBucketIndex;
        private int _workingIndex;
        private int _lastBucketGenerated;
        private double _runningAvg;
        private double _weightCounter;
        private double _partialPeak;
        private double _partialPit;
        private bool _previousDone;
        private bool _firstSegment;
        private bool _lastSegment;
        /// <summary>
        /// The sentinel for "no partial peak" must lie below any bin value. Both the comparisons
        /// and Equals in SingleValuePeak depend on it.
        /// </summary>
        private const double NoPartialPeak = -200000;

        [NonSerialized]
        private TraceSwitch m_debug;

        [NonSerialized]
        private SingleArray m_linBins;
        #endregion
    }
}
