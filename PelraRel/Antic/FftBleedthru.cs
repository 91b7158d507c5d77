/*
 * Raises display buckets next to strong signals that sit just inside a chunk edge, using the
 * window's frequency-domain response as the fall-off into the neighbouring chunk. Configure must
 * run first: it keeps the sweep spec and finds how far from a peak, in FFT bins, the window stays
 * above -60 dB. RightEdge looks at the last entry of its list and LeftEdge at the first; each
 * returns early unless that entry lies within EdgeThreshold bins inside the edge and its -60 dB
 * reach crosses it. They then walk buckets outward, right edge upward and left edge downward,
 * raising every bucket that lies below the signal level plus the window gain. The walk stops at
 * the first bucket after the start that is not raised, and each raise is reported through
 * AnticDebug when its trace is on.
 */
using System;
using System.Diagnostics;
using PelraRel.NativeMemory.Arrays;

namespace Antic
{
	/// <summary>
	/// Describes one write to a bucket, raised by the edge walks below only when the BleedThru
	/// trace is at info level.
	/// </summary>
	public class BucketChangedEventArgs : EventArgs
	{
		public int Bucket { get; set; }
		public double NewValue { get; set; }
		public double PreviousValue { get; set; }
		public String Stage {get;set;}
		public String ChangedBy { get; set; }
		public int BinMin { get; set; }
		public int BinMax { get; set; }
	}

	[Serializable]
	public class FftBleedthru
	{
		/// <summary>
		/// Largest gap in bins between a signal and the chunk edge that still gets edge handling;
		/// for example, a signal at bin 1000 with iupper 1005 has a gap of 5 and is handled.
		/// </summary>
		const double EdgeThreshold = 7.32;

		/// <summary>
		/// This field is static, so each new instance replaces the switch that all instances share.
		/// </summary>
		static TraceSwitch m_debug;

		FftSweepSpec m_spec;
		/// <summary>
		/// Distance in FFT bins from a peak to where the window gain falls to -60 dB; set by
		/// Configure.
		/// </summary>
		double m_maxLossBinIndex;
		/// <summary>
		/// Added to every bucket index before the buckets array is read or written.
		/// </summary>
		int _offset;

		public FftBleedthru()
		{
			m_debug = new TraceSwitch("FftBleedthru", "FFTBleedthru");
		}

		public void Configure(FftSweepSpec spec, int offset = 0)
		{
			m_spec = spec;

			// Finds the first window bin below -60 dB, then steps back so maxLoss is the last bin
			// still above it; if none falls below, the loop ends at fftLength/2.
			int maxLoss;
			for ( maxLoss = 0; maxLoss < m_spec.fftLength/2; maxLoss++ )
			{
				double loss = 10*Math.Log10(m_spec.freqDomainWindow[maxLoss]);
				if (loss < -60.0)
				{
					maxLoss--;
					break;
				}
			}

			// If the very first window bin is already below -60 dB, the step back gives -1, which
			// is clamped here.
			if (maxLoss < 0) maxLoss = 0;

			// Interpolates linearly to where the window crosses 1e-6 (-60 dB): values 2e-6 and
			// 0.5e-6 give (1e-6)/(1.5e-6) ≈ 0.667.
			double fraction = (m_spec.freqDomainWindow[maxLoss] - 1e-6)/
				(m_spec.freqDomainWindow[maxLoss] - m_spec.freqDomainWindow[maxLoss + 1]);

			// Converts window bins to FFT bins, e.g. (3 + 0.667) × 4 binsPerWinBin ≈ 14.67.
			m_maxLossBinIndex = (maxLoss + fraction)*m_spec.binsPerWinBin;

			_offset = offset;
		}

		public void RightEdge(System.Collections.Generic.List<Tuple<float, float>> prevSiglocks, DoubleArray buckets, int bucketsLen, 
			Detector det, int chunkNum )
		{
			if (prevSiglocks.Count == 0) return;

			Tuple<float, float> right = prevSiglocks[prevSiglocks.Count - 1];
			double iupper = m_spec.iupper;
			double firstBin = right.Item1;
			double diff = iupper - firstBin;
			// Skips signals more than EdgeThreshold bins below the upper edge, or already past it.
			if (diff > EdgeThreshold ||
				firstBin > iupper) return;

			// Example: a signal at bin 1000 with reach 14.67 extends to 1014.67, past an iupper of
			// 1005, so the walk goes ahead.
			double firstPossibleBleedthru = firstBin + m_maxLossBinIndex;
			if (firstPossibleBleedthru < iupper) return;

			if (det == Detector.Average) return;

			Debug.WriteLineIf(m_debug.TraceVerbose, "Doing RE bleedthru");

			// Integer bucket where this chunk starts, with the first chunk mapped to 0: 1000
			// buckets, 4 FFTs per span and chunkNum 3 give 500.
			int startBucket = m_spec.nbuckets * (chunkNum - 1) / m_spec.fftPerSpan;
			if (startBucket >= bucketsLen)
				return;

			bool donebucket = false;
			double detectorOffset = 0.0;
			// The bucket centre is b + 0.5; Peak and Rosenfell move the point to the bucket's
			// lower edge, nearest the signal, and Pit moves it to the far edge.
			if (det == Detector.Peak || det == Detector.Rosenfell)
				detectorOffset = -0.5;
			else if (det == Detector.Pit)
				detectorOffset = 0.5;

			double nbuckets = m_spec.nbuckets;
			double nfft = m_spec.fftPerSpan;
			double thisFft = chunkNum;
			double binsPerBucket = m_spec.span/(m_spec.binWidth*(nbuckets - 1));
			// Same chunk start as startBucket but without truncation, so fractional starts are
			// kept.
			double firstBinLastBucket = (thisFft - 1)*nbuckets/nfft;

			double firstBinRightMinusfirstBinLeft = m_spec.iupper - firstBin;
			int b = startBucket;
			do
			{
				double idxNoOffset = 0.5 + b + detectorOffset;
				// Bins from the signal to the evaluation point: the gap up to iupper plus the bins
				// from the chunk start to the point.
				double c = firstBinRightMinusfirstBinLeft + binsPerBucket*(idxNoOffset - firstBinLastBucket);
				double d =  c / m_spec.binsPerWinBin;
				double loss = m_spec.WindowGainAtOffset(d);
				double piecewiseEval = right.Item2 + loss;

				int intidx = b + _offset;
				// Buckets are only ever raised, never lowered.
				if ( piecewiseEval > buckets[intidx])
				{
					if ( AnticDebug.Instance.BleedThru.TraceInfo )
					{
						AnticDebug.Instance.OnBucketChanged( new BucketChangedEventArgs {
							Bucket = intidx,
							NewValue = piecewiseEval,
							PreviousValue = buckets[intidx],
							Stage = "BleedThru",
							ChangedBy = "RightEdge"
						});
					}

					buckets[intidx] = piecewiseEval;
				}
				else
				{
					// The start bucket may stay unchanged without ending the walk; after it, the
					// first bucket not raised stops it.
					if (b != startBucket)
						donebucket = true;
				}
				b++;
			}
				while (!donebucket && b < bucketsLen);
		}

		public void LeftEdge( System.Collections.Generic.List<Tuple<float, float>> siglocks, DoubleArray buckets, int bucketsLen, 
			Detector det, int chunkNum )
		{
			if (siglocks.Count == 0) return;

			Tuple<float, float> left = siglocks[0];
			double ilower = m_spec.ilower;
			double firstBin = left.Item1;
			double diff = firstBin - ilower;
			// Mirror of the right-edge test, measured up from the lower edge.
			if (diff > EdgeThreshold ||
				firstBin < ilower) return;

			double firstPossibleBleedthru = firstBin - m_maxLossBinIndex;
			if (firstPossibleBleedthru > ilower) return;

			if (det == Detector.Average) return;

			Debug.WriteLineIf(m_debug.TraceVerbose, "Doing LE bleedthru");

			// The first chunk starts at bucket 0 and has nothing to its left, so it returns.
			int startBucket = m_spec.nbuckets * (chunkNum - 1) / m_spec.fftPerSpan;
			if (startBucket <= 0)
				return;

			bool donebucket = false;
			double detectorOffset = 0.0;
			// Walking downward, +0.5 puts Peak and Rosenfell on the bucket's upper edge, nearest
			// the signal.
			if (det == Detector.Peak || det == Detector.Rosenfell)
				detectorOffset = 0.5;
			else if (det == Detector.Pit)
				detectorOffset = -0.5;

			double nbuckets = m_spec.nbuckets;
			double nfft = m_spec.fftPerSpan;
			double thisFft = chunkNum;
			double binsPerBucket = m_spec.span/(m_spec.binWidth*(nbuckets - 1));
			double firstBinLastBucket = (thisFft - 1)*nbuckets/nfft;

			double firstBinRightMinusFirstBinLeft = firstBin - m_spec.ilower;

			int b = startBucket;
			do
			{
				double idxNoOffset = 0.5 + b + detectorOffset;
				// The gap down to ilower plus the bins from the evaluation point back to the chunk
				// start.
				double c = firstBinRightMinusFirstBinLeft + binsPerBucket*(firstBinLastBucket - idxNoOffset);
				double d = c / m_spec.binsPerWinBin;
				double loss = m_spec.WindowGainAtOffset(d);

				double piecewiseEval = left.Item2 + loss;

				int intidx = _offset + b;
				if  ( piecewiseEval > buckets[intidx])
				{
					if ( AnticDebug.Instance.BleedThru.TraceInfo )
					{
						AnticDebug.Instance.OnBucketChanged( new BucketChangedEventArgs {
							Bucket = intidx,
							NewValue = piecewiseEval,
							PreviousValue = buckets[intidx],
							Stage = "BleedThru",
							ChangedBy = "LeftEdge"
						});
					}

					buckets[intidx] = piecewiseEval;
				}
				else
				{
					if (b != startBucket)
						donebucket = true;
				}
				// Walks down to bucket 0 at most.
				b--;
			}
				while (!donebucket && b >= 0);
		}
	}
}
