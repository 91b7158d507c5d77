using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Antic
{
	/// <summary>
	/// A factory class for segmenting a portion of band into a series of smaller 
	/// bands for FFT intervals based on the filter segmentation of the hardware.
	/// </summary>
	public class FftSegmentFactory
	{
		#region debug

		private static readonly TraceSwitch m_debug = new TraceSwitch("FftSegmentFactory", "FFT Segment Factory");
		private const string m_name = "FftSegmentFactory";

		#endregion

		/// <summary>
		/// Given a center frequency and span determine what the optimal segments are based on the provided filter bands.
		/// </summary>
		/// <param name="hwBands">The list bands in the hardware to use to create the FFT segments.</param>
		/// <param name="cf">Center frequency of the swept range.</param>
		/// <param name="span">Total span of the swept range.</param>
		/// <param name="destList">The list to store the segments in.</param>
		public static void CalculateSegments(List<FilterSegment> hwBands, double cf, double span, List<FilterSegment> destList)
		{
			//	calculate the half-way point so we don't have to do divops alot 
			var halfSpan = span / 2.0;
			// bot and top are the edges of the requested sweep.
			var bot = cf - halfSpan;
			var top = cf + halfSpan;

			// Only checks, in debug builds, that each band's Stop equals the next band's Start;
			// release builds accept gaps.
			VerifyValidBandList(hwBands);

			// With no bands, or a sweep starting above the last band, the whole range becomes one
			// segment with unlimited width.
			if (hwBands == null || hwBands.Count == 0 || bot > hwBands[hwBands.Count - 1].Stop)
			{
				SetEntry(destList, 0, bot, top, Double.MaxValue);

				//	always make sure the list is clean
				CompressList(destList, 0);
				return;
			}

			/*
			 * position is the current frequency, used to iterate through the allocation algo without having to use
			 * the start/stop values of the UserConfig, which will remain static.
			 */
			double position;
			int index = 0, i = 0;
			// Any part of the sweep below the first band gets its own segment with unlimited
			// width.
			if (bot < hwBands[0].Start)
			{
				position = Math.Min(hwBands[0].Start, top);
				SetEntry(destList, 0, bot, position, Double.MaxValue);
				index++;
			}
			else
			{
				// If no band contains bot, i runs to Count and the loop below adds no band
				// segments.
				for (; i < hwBands.Count; i++)
				{
					//	search for the intial frequency of the sweep so that botML 
					//	isn't required to span more bands than it should
					if (hwBands[i].Contains(bot))
						break;
				}
				position = bot;
			}

			//	start determining segments
			while (i < hwBands.Count && position < top)
			{
				var hwB = hwBands[i];
				position = Math.Min(top, hwB.Stop);
				var start = Math.Max(bot, hwB.Start);
				var dist = position - start;
				// Width is limited both by the band's MaxWidth and by how much of the band the
				// sweep actually covers.
				var bw = Math.Min(hwB.MaxWidth, dist);
				SetEntry(destList, index, start, position, bw);
				index++;
				i++;
			}

			//	add on the end of the last band
			if (position < top)
			{
				SetEntry(destList, index, position, top, Double.MaxValue);
				index++;
			}

			//	always make sure the list is clean
			CompressList(destList, index - 1);
		}

		/// <summary>
		/// Null entries are skipped and a null list is accepted.
		/// </summary>
		private static void VerifyValidBandList(List<FilterSegment> bands)
		{
			if (bands == null)
				return;

			var e = bands.GetEnumerator();
			FilterSegment prev = null;
			while (e.MoveNext())
			{
				if (prev != null && e.Current != null)
				{
					Debug.Assert(prev.Stop == e.Current.Start);
				}
				prev = e.Current;
			}
		}

		private static void SetEntry(List<FilterSegment> segments, int indexToSet, double start, double stop, double bw)
		{
			if (m_debug.TraceVerbose)
			{
				// The width is logged multiplied by sqrt(2); the stored value is not scaled.
				Debug.WriteLine(String.Format("Creating FFT Segment {0} - {1} : {2}", start, stop, bw * Math.Sqrt(2)), m_name);
			}

			// Grows the list as needed so existing entries are reused in place instead of
			// replaced.
			while (segments.Count <= indexToSet)
			{
				segments.Add(new FilterSegment());
			}
			var seg = segments[indexToSet];
			seg.Start = start;
			seg.Stop = stop;
			seg.MaxWidth = bw;
		}

		private static void CompressList(List<FilterSegment> segments, int lastUsedIndex)
		{
			// Removes stale entries left from an earlier, longer result; a lastUsedIndex of -1
			// clears the list.
			var toRemove = segments.Count - lastUsedIndex - 1;
			if (toRemove <= 0)
				return;

			segments.RemoveRange(lastUsedIndex + 1, toRemove);
		}
	}
}
