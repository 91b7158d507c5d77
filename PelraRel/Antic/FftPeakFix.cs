/*
 * Corrects detector buckets around located spectral peaks. Each signal lock pairs a fractional FFT
 * bin with an amplitude, and Process maps its position into bucket coordinates before the chosen
 * detector routine overwrites nearby buckets. Execute picks the routine and stores the bins,
 * buckets, trace and offset in fields, and Process adds per-lock positions to those fields; the
 * routine reads them all, so these calls share state and cannot overlap. The sample and peak
 * routines fit a parabola through the left neighbour bin, the peak and the right neighbour bin.
 * NewSweepSetup must run first, to set the sweep spec and clear the per-trace record of buckets
 * already holding a peak.
 */
using System;
using System.Collections.Generic;
using PelraRel.NativeMemory.Arrays;

namespace Antic
{
    [Serializable]
    public class FftPeakFix
    {
        /// <summary>
        /// Fractional bin position of the lock being processed.
        /// </summary>
        private double _binNo;
        private double _nbuck;
        /// <summary>
        /// Fractional bucket positions of the peak (_npk) and of the left and right neighbour bins
        /// (_nl, _nr), all computed in Process.
        /// </summary>
        private double _npk;
        private double _siglockAmpl;
        private double _nl;
        private double _nr;
        private int _chunk;
        private int _firstBuck;
        private int _lastBuck;
        /// <summary>
        /// Detector routine chosen by Execute and run once for each lock that lands on the row.
        /// </summary>
        private Action _action;
        private SingleArray _bins;

        private int _traceNum;

        private DoubleArray _buckets;
        private int _bucketsLen;

        /// <summary>
        /// Per trace and per bucket, whether a peak amplitude has been placed this sweep; once it
        /// has, later locks in that bucket must exceed the stored value.
        /// </summary>
        private bool[][] _peakWritten;
        private FftSweepSpec _spec;
        /// <summary>
        /// Added to every bucket index before writing, so fit bucket 0 maps to
        /// _buckets[_fillOffset].
        /// </summary>
        private int _fillOffset;
        private FftDetectorPolicy _detPolicy;

        public FftPeakFix()
        {
            // Starts with one row of 1001 flags, so the size check in NewSweepSetup has a row to
            // read.
            _peakWritten = new bool[1][];
            _peakWritten[0] = new bool[1001];
        }

        public void NewSweepSetup(FftSweepSpec spec, int simultaneousTraces, bool overlap = false)
        {
            var tempPk = default(bool[]);
            // With overlap, each trace's last-bucket flag is read with the previous spec's bucket
            // count before _spec is replaced, then carried into bucket 0 of the new sweep.
            if (overlap)
            {
                tempPk = new bool[simultaneousTraces];
                for (int i = 0; i < simultaneousTraces; i++)
                    tempPk[i] = _peakWritten[i][_spec.nbuckets - 1];
            }
            _spec = spec;
            // Only the first row's length is compared; rows are reallocated when the trace or
            // bucket count changes, otherwise reused and cleared below.
            if (_peakWritten.Length != simultaneousTraces || _peakWritten[0].Length != _spec.nbuckets)
            {
                _peakWritten = new bool[simultaneousTraces][];
                for (int i = 0; i < simultaneousTraces; i++)
                {
                    _peakWritten[i] = new bool[spec.nbuckets];
                }
            }
            for (int i = 0; i < simultaneousTraces; i++)
                for (int j = 0; j < spec.nbuckets; j++)
                    _peakWritten[i][j] = false;
            if (tempPk != null)
                for (int i = 0; i < simultaneousTraces; i++)
                    _peakWritten[i][0] = tempPk[i];
        }

        public void Execute(SingleArray bins, DoubleArray destBuckets, int destBucketsLen, Detector det, List<Tuple<float, float>> siglocks, int chunk, int traceNum, FftDetectorPolicy policy, int offset = 0)
        {
            var detector = det;
            // Average falls back to Sample when the policy disallows it; when allowed, Average has
            // no routine and Execute returns without touching the buckets.
            if (detector == Detector.Average && !policy.UseAverage)
                detector = Detector.Sample;
            _action = null;
            switch (detector)
            {
                case Detector.Sample:
                    _action = SampleOverwrite;
                    break;
                case Detector.Rosenfell:
                    _action = RosenfellOverwrite;
                    break;
                case Detector.Peak:
                    _action = PeakOverwrite;
                    break;
                case Detector.Average:
                    break;
                default:
                    break;
            }
            if (_action == null)  return;

            _bins = bins;
            _buckets = destBuckets;
            _bucketsLen = destBucketsLen;
            _traceNum = traceNum;
            _chunk = chunk;
            _fillOffset = offset;
            _detPolicy = policy;
            // Locks are handled in list order, so later locks see the buckets and flags written by
            // earlier ones.
            siglocks.ForEach(Process);
        }

        private void Process(Tuple<float, float> siglock)
        {
            _binNo = siglock.Item1;
            double lowerDelta = _spec.ilower - _binNo;
            double upperDelta = _binNo - _spec.iupper;
            // Locks more than one bin outside [ilower, iupper] are skipped.
            if (lowerDelta > 1 || upperDelta > 1)
                return;
            _nbuck = _bucketsLen;
            double nbm1 = Math.Max(1, (_nbuck - 1));
            double imid = _spec.imid;
            double fftPerSpan = _spec.fftPerSpan;
            double binWidth = _spec.binWidth;
            double nchunk = _chunk - 0.5;
            double span = _spec.span;
            // Example: 101 buckets, chunk 1, fftPerSpan 1, span 1000, binWidth 10, imid 50, binNo
            // 52.3 give -0.5 + 101*0.5 + 100/1000*2.3*10 = -0.5 + 50.5 + 2.3 = 52.3.
            _npk = -0.5 + ((_nbuck * (double)nchunk) / fftPerSpan + nbm1 / span * (_binNo - imid) * binWidth);
            // floor(binNo - 0.1) and floor(binNo + 1.1) pick integer neighbour bins at least 0.1
            // bin from the peak; binNo 52.0 gives 51 and 53, so the three fit points never share
            // an x.
            _nl = -0.5 + ((_nbuck * (double)nchunk) / fftPerSpan + nbm1 / span * (Math.Floor(_binNo - 0.1) - imid) * binWidth);
            _nr = -0.5 + ((_nbuck * (double)nchunk) / fftPerSpan + nbm1 / span * (Math.Floor(_binNo + 1.1) - imid) * binWidth);
            // Ceiling on the left and truncation on the right keep the span between the
            // neighbours; spans wholly off the row are dropped and partial ones clamped.
            _firstBuck = (int)Math.Ceiling(_nl);
            _lastBuck = (int)_nr;
            if ((_firstBuck >= _bucketsLen || _lastBuck < 0) || (_nl < 0 && _nr < 0))
                return;
            if (_lastBuck >= _bucketsLen)
                _lastBuck = _bucketsLen - 1;
            if (_firstBuck < 0)
                _firstBuck = 0;
            _siglockAmpl = siglock.Item2;
            _action();
        }

        public void SampleOverwrite()
        {
            double a, b, c;
            var ok = GetParabolicParms(out a, out b, out c);
            if (!ok)
            return;
            for (int j = _firstBuck; j <= _lastBuck; j++)
            {
                // Evaluates the parabola at each integer bucket position, overwriting every bucket
                // between the neighbours, the peak bucket included.
                var v = a * j * j + b * j + c;
                var index = j + _fillOffset;
                if (AnticDebug.Instance.PeakFix.TraceInfo) { AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs { Bucket = index, NewValue = v, PreviousValue = _buckets[index], Stage = "PeakFix", ChangedBy = "SampleOverwrite" }); }
                _buckets[index] = v;
            }

        }

        public void PeakOverwrite()
        {
            double a, b, c;
            var ok = GetParabolicParms(out a, out b, out c);
            if (!ok)
                return;

            // m is the bucket nearest the peak: 52 for _npk 52.3, 53 for 52.7.
            var m = (int)(_npk + 0.5);
            var write = false;
            var length = _peakWritten[_traceNum].Length;
            var destBucketM = m + _fillOffset;
            if (m >= 0 && m < length)
            {
                if (!_peakWritten[_traceNum][m])
                {
                    // On the first write into this bucket, the amplitude replaces the bucket value
                    // if it is no more than 1 below it; the flag is set either way.
                    if (_siglockAmpl >= (_buckets[destBucketM] - 1))
                    {
                        if (AnticDebug.Instance.PeakFix.TraceInfo) { AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs { Bucket = destBucketM, NewValue = _siglockAmpl, PreviousValue = _buckets[destBucketM], Stage = "PeakFix", ChangedBy = "PeakOverwrite (no peak)" }); }
                        _buckets[destBucketM] = _siglockAmpl;
                        write = true;
                    }
                    _peakWritten[_traceNum][m] = true;
                }
                else
                {
                    // Once the bucket is flagged, only a larger amplitude replaces it.
                    if (_siglockAmpl > _buckets[destBucketM])
                    {
                        if (AnticDebug.Instance.PeakFix.TraceInfo) { AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs { Bucket = destBucketM, NewValue = _siglockAmpl, PreviousValue = _buckets[destBucketM], Stage = "PeakFix", ChangedBy = "PeakOverwrite (peak already present)" }); }
                        _buckets[destBucketM] = _siglockAmpl;
                        write = true;
                    }
                }
            }

            // Neighbour buckets are reshaped only when the peak bucket was actually written.
            if (!write)
                return;

            // The left side runs from _firstBuck to floor(_npk - 0.5) and takes the parabola at
            // each bucket's right edge j + 0.5, the edge nearer the peak; for _npk 52.3 it ends at
            // 51, leaving bucket 52 to the peak value.
            var mm = (int)Math.Floor(_npk - 0.5);
            if (mm >= _bucketsLen)
                mm = _bucketsLen - 1;
            for (int j = _firstBuck; j <=  mm; j++)
            {
                var vj = j + 0.5;
                var v = a * vj * vj + b * vj + c;

                var destBucketJ = _fillOffset + j;
                if (AnticDebug.Instance.PeakFix.TraceInfo) { AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs { Bucket = destBucketJ, NewValue = v, PreviousValue = _buckets[destBucketJ], Stage = "PeakFix", ChangedBy = "PeakOverwrite (apply fit, left)" }); }
                _buckets[destBucketJ] = v;
            }
            // The right side starts at (int)(_npk + 1.5), which is 53 for _npk 52.3, and uses each
            // bucket's left edge j - 0.5.
            var k = (int)(_npk + 1.5);
            if (k < 0)
                k = 0;
            for (int j = k; j <= _lastBuck; j++)
            {
                var vj = j - 0.5;
                var v = a * vj * vj + b * vj + c;
                var destBucketJ = _fillOffset + j;
                if (AnticDebug.Instance.PeakFix.TraceInfo) { AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs { Bucket = destBucketJ, NewValue = v, PreviousValue = _buckets[destBucketJ], Stage = "PeakFix", ChangedBy = "PeakOverwrite (apply fit, right)" }); }
                _buckets[destBucketJ] = v;
            }
        }

        public void RosenfellOverwrite()
        {
            // With Rosenfell disabled in the policy, the peak routine runs instead.
            if (!_detPolicy.UseRosenfell) { PeakOverwrite(); return; }
            var m = (int)(_npk + 0.5);
            int step;
            // inc becomes m or m + 1 so that inc + step + _fillOffset is even, where step is 1
            // only when the policy's bucket count is 3 mod 4; with offset 0 and step 0, m 52 stays
            // 52 and m 53 moves to 54.
            if (_detPolicy.Buckets % 4 == 3) step = 1; else step = 0;
            var parity = ((m + step + _fillOffset) & 1) == 1;
            var inc = m;
            if (parity) inc++;
            // Clamping keeps inc inside the row when m is odd-shifted past the last bucket. A
            // negative inc lies left of the row and is skipped, as in PeakOverwrite.
            inc = Math.Min(_peakWritten[_traceNum].Length - 1, inc);
            if (inc < 0)
                return;
            var destBucketInc = inc + _fillOffset;
            // Same first-write rule as PeakOverwrite, but nothing is fitted and neighbour buckets
            // stay untouched.
            if (!_peakWritten[_traceNum][inc])
            {
                if (_siglockAmpl >= (_buckets[destBucketInc] - 1))
                {
                    if (AnticDebug.Instance.PeakFix.TraceInfo) { AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs { Bucket = destBucketInc, NewValue = _siglockAmpl, PreviousValue = _buckets[destBucketInc], Stage = "PeakFix", ChangedBy = "RosenfellOverwrite (no peak before)" }); }
                    _buckets[destBucketInc] = _siglockAmpl;
                }
                _peakWritten[_traceNum][inc] = true;
            }
            else {
                // After the first write, the bucket keeps the larger of its value and the
                // amplitude.
                if (AnticDebug.Instance.PeakFix.TraceInfo) { AnticDebug.Instance.OnBucketChanged(new BucketChangedEventArgs { Bucket = destBucketInc, NewValue = Math.Max(_buckets[destBucketInc], _siglockAmpl), PreviousValue = _buckets[destBucketInc], Stage = "PeakFix", ChangedBy = "RosenfellOverwrite (peak before)" }); }
                _buckets[destBucketInc] = Math.Max(_buckets[destBucketInc], _siglockAmpl);
            }

        }

        private bool GetParabolicParms(out double a, out double b, out double c)
        {
            // These are the same neighbour bins used for _nl and _nr in Process.
            var nlm = (int)Math.Floor(_binNo - 0.1);
            var nrp = (int)Math.Floor(_binNo + 1.1);

            double yl = _bins[nlm];
            double yp = _siglockAmpl;
            double yr = _bins[nrp];
            double xl = _nl;
            double xr = _nr;
            double xp = _npk;

            double xl2 = xl * xl;
            double xp2 = xp * xp;
            double xr2 = xr * xr;

            // Fits y = a x² + b x + c through (_nl, left bin), (_npk, lock amplitude) and (_nr,
            // right bin), all in bucket coordinates; denom is zero only when two x positions
            // coincide, and then the outputs are infinite and false is returned.
            double denom = xl * (xp2 - xr2) + xp * (xr2 - xl2) + xr * (xl2 - xp2);
            if (denom == 0)
            {
                c = b = a = double.PositiveInfinity;
                return false;
            }

            // b by Cramer's rule, divided by the same determinant.
            b = (yl * (xp2 - xr2) + yp * (xr2 - xl2) + yr * (xl2 - xp2)) / denom;
            // Also from Cramer's rule, over the same nonzero denom.
            a = (yl * (xr - xp) + yp * (xl - xr) + yr * (xp - xl)) / denom;
            // c comes from back-substitution through the peak point, so the parabola passes
            // exactly through the lock amplitude at _npk.
            c = yp - a * xp2 - b * xp;
            return true;
        }
    }
}
