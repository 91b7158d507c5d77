/*
 * Decides, from the user settings, the chosen detector and the sweep segments, whether true-peak,
 * Rosenfell or average processing is turned on. Each test is run per segment, and a flag is set
 * when any segment passes. Setup must be called before the properties are read; both overloads do
 * the same work, for a list or a single segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Antic
{
	public class FftDetectorPolicy
	{
	    public bool UsePeak { get; private set; }
		public bool UseRosenfell { get; private set; }
		public bool UseAverage { get; private set; }
	    public int FirstPeak { get; private set; }
        public int Buckets { get; private set; }

		private static bool UseTruePeak(FftSweepSpec spec)
		{
			// Example: 3.5 bins per bucket gives true; exactly 3.0 gives false.
			return spec.binsPerBucket > 3.0;
		}

		private static bool UseTrueRosenfell( UserConfig fullSweep, FftSweepSpec spec )
		{
			// True unless the rbw reaches 0.355 × span per data point, or there is only one point;
			// span 1e6 over 1001 points gives about 354.6, so an rbw of 300 passes.
			return
				!(spec.rbw >= 0.355*fullSweep.Span/fullSweep.DataAmount) &&
					!(fullSweep.DataAmount == 1);
		}

		private static bool UseTrueAverage(FftSweepSpec spec)
		{
			return spec.binsPerBucket > 1.0;
		}

		private static int CalcFirstPeak(int buckets)
		{
			// Remainder 3 on division by 4 gives 1: 7 buckets give 1 and 8 give 0.
			return (buckets%4 == 3) ? 1 : 0;
		}


		public void Setup(UserConfig config, Detector detector, IList<FftSweepSpec> segments)
		{
			SetupSegmentDetector(config, detector, segments);
            FirstPeak = CalcFirstPeak(config.DataAmount);
            Buckets = config.DataAmount;
		}

		public void Setup(UserConfig config, Detector detector, FftSweepSpec segment)
		{
            SetupSegmentDetector(config, detector, new[] { segment });
            FirstPeak = CalcFirstPeak(config.DataAmount);
            Buckets = config.DataAmount;
		}

        private void SetupSegmentDetector(UserConfig sweep, Detector det, IList<FftSweepSpec> segmentSpecs)
		{
			int ns = segmentSpecs.Count;
			bool[] usePeak = new bool[ns];
			bool[] useRosenfell = new bool[ns];
			bool[] useAverage = new bool[ns];
			int ii = 0;
			foreach (FftSweepSpec spec in segmentSpecs)
			{
				usePeak[ii] = UseTruePeak(spec);
				useRosenfell[ii] = UseTrueRosenfell(sweep, spec);
				useAverage[ii] = UseTrueAverage(spec);

				ii++;
			}

			// Cleared first so that a repeated Setup does not keep flags from an earlier call.
			UseRosenfell = false;
			UseAverage = false;
			UsePeak = false;

			switch (det)
			{
				case Detector.Peak:
				// Pit uses the same rule as Peak.
				case Detector.Pit:
					UsePeak = usePeak.Any(s => s);
					break;
				case Detector.Rosenfell:
					if (useRosenfell.Any(s => s))
					{
						UseRosenfell = true;
					}
					else if (usePeak.Any(s => s))
					{
						UsePeak = true;
					}
					break;
				case Detector.Average:
					UseAverage = useAverage.Any(s => s);
					break;
				// Sample, and any detector not listed here, leaves all three flags false.
				case Detector.Sample:
					break;
			}
		}
	}
}
