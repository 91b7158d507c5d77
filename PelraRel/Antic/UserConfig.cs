/*
 * Describes a requested sweep that runs from CenterFrequency − Span/2 to CenterFrequency + Span/2,
 * plus its resolution, averaging, detector and FFT settings, with defaults set in the constructor.
 */
using System;

namespace Antic
{
	[Serializable]
	public class UserConfig : ICloneable
	{
		public double CenterFrequency { get; set; }
		public double Span { get; set; }
		public double ResolutionBW { get; set; }
		public RbwShape RbwShape { get; set; }
		public double Vbw { get; set; }
		public AverageType VbwAverageType { get; set; }
		/// <summary>
		/// SegmentBuilder keeps a single segment when this is 1, and otherwise spaces points
		/// Span/(DataAmount − 1) apart.
		/// </summary>
		public int DataAmount { get; set; }
		public double FftWidth { get; set; }

		/// <summary>
		/// The Orchestrator sets up the second and third detector policies only when this exceeds 1
		/// and 2.
		/// </summary>
		public int NumDetectors { get; set; }

		public Detector Detector1 { get; set; }
		public Detector Detector2 { get; set; }
		public Detector Detector3 { get; set; }

		public bool ForcedTimeActive { get; set; }
		public double ForcedTime { get; set; }

		public double FftOverlapRatio { get; set; }

		public bool DoBleedthrough { get; set; }

		public bool FftPeakFixes { get; set; }

		public UserConfig()
		{
			ForcedTimeActive = false;
			NumDetectors = 1;
			RbwShape = RbwShape.Gaussian;
			VbwAverageType = AverageType.LogPower;
			FftWidth = 100e9;
			FftOverlapRatio = 0;
			DoBleedthrough = true;
			FftPeakFixes = true;
		}

		public object Clone()
		{
			// Returns a new instance holding every property, so SegmentBuilder can change
			// CenterFrequency, Span and DataAmount per segment without altering the caller's
			// configuration.
			return new UserConfig
			{
				CenterFrequency = CenterFrequency,
				Span = Span,
				ResolutionBW = ResolutionBW,
				RbwShape = RbwShape,
				Vbw = Vbw,
				VbwAverageType = VbwAverageType,
				DataAmount = DataAmount,
				FftWidth = FftWidth,
				NumDetectors = NumDetectors,
				Detector1 = Detector1,
				Detector2 = Detector2,
				Detector3 = Detector3,
				ForcedTimeActive = ForcedTimeActive,
				ForcedTime = ForcedTime,
				FftOverlapRatio = FftOverlapRatio,
				DoBleedthrough = DoBleedthrough,
				FftPeakFixes = FftPeakFixes
			};
		}
	}
}
