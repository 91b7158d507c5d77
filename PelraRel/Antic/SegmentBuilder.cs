using System;
using System.Collections.Generic;
using System.Linq;

namespace Antic
{
	/// <summary>
	/// Uses a user configuration with regards to platform definitions to create sweep segments.
	/// </summary>
	internal class SegmentBuilder
	{
		/// <summary>
		/// Uses the given <paramref name="platform"/> definition to determine the filters that are being used
		/// to construct bands of frequencies that are valid to use. 
		/// </summary>
		/// <param name="platform">Platform definition to use; the bands are taken from <see cref="IPlatform2"/> when it is implemented.</param>
		/// <param name="u"><see cref="UserConfig"/> settings to use to build the bands.</param>
		/// <returns>An array of <see cref="UserConfig"/> and <see cref="FilterSegment"/> tuples that represent the segments that can be 
		/// configured individually to create the sweep for the hardware.</returns>
		internal static Tuple<UserConfig, FilterSegment>[] Create(IPlatform platform, UserConfig u)
		{
			var rv = new List<Tuple<UserConfig, FilterSegment>>();
			// Only hardware bands that overlap the open interval (bot, top) are kept; a band that
			// only touches an edge is dropped.
			var bot = u.CenterFrequency - u.Span / 2.0;
			var top = u.CenterFrequency + u.Span / 2.0;

			//	build the list of bands from the frequency range of the platform that matches the 
			//	filters within part of the Start/Stop frequency of the user
			var plat2 = platform as IPlatform2;
			List<FilterSegment> bands =  plat2?.GetFrequencyBands(u)?.Where(b => bot < b.Stop && top > b.Start).ToList();

			//	if plat2 is null, or it returned null, or it was just empty then we have no info
			//	about the band, so we just create a default tuple
			if (bands == null || bands.Count == 0)
			{
				rv.Add(new Tuple<UserConfig, FilterSegment>(u, null));
			}
			else if (bands.Count == 1 || u.DataAmount == 1)
			{
				//	we only have one segment to make so elements can be created directly
				rv.Add(new Tuple<UserConfig, FilterSegment>(u, bands.First()));
			}
			else
			{
				SegmentBreaker(u, bands, rv);
			}

			return rv.ToArray();
		}

		/// <summary>
		/// Handles the actual creation of the list of segments.
		/// </summary>
		/// <param name="u">The <see cref="UserConfig"/> that defines the entirety of the sweep.</param>
		/// <param name="sweepBands">The list of <see cref="FilterSegment"/>s that will be used to then further break down 
		/// into segments that will contain portions of the filter segments that have a quantity of sweep points that is
		/// a multiple of the number of points in the whole sweep configuration.</param>
		/// <param name="segments">The list to store segeemtns in.</param>
		private static void SegmentBreaker(UserConfig u, List<FilterSegment> sweepBands, List<Tuple<UserConfig, FilterSegment>> segments)
		{
			//	determine the span of each band to see where the algorithm should stop breaking segments
			var maxAmt = Math.Max(1, u.DataAmount - 1);
			var targetWidth = u.Span / maxAmt;

			var bot = u.CenterFrequency - u.Span / 2.0;
			var top = u.CenterFrequency + u.Span / 2.0;

			var cur = bot;
			var count = sweepBands.Count;

			var i = 0;
			while (cur < top && i < count)
			{
				var band = sweepBands[i];
				var terminalBand = i == count - 1;

				var lower = cur;
				var upper = Math.Min(top, band.Stop);
				var bandSpan = upper - lower;
				// amt is the number of points from cur to this band's upper edge, counting both
				// ends.
				var amt = 1 + bandSpan / targetWidth;

				if (!terminalBand)
				{
					var currBw = band.MaxWidth;
					var nextBw = sweepBands[i + 1].MaxWidth;
					// When the next band is narrower, the count is truncated so this segment stops
					// short of the edge and the wider band is not asked to reach into the narrower
					// one.
					if (currBw > nextBw)
						amt = (int)amt;
				}

				var amtRounded = (int)Math.Round(amt, 0);
				// Each segment's span is a whole number of point spacings, so every point falls on
				// the full sweep's grid: amt 4.6 rounds to 5, giving span 40 at spacing 10.
				var spanForThisSegment = targetWidth * (amtRounded - 1);

				// The next segment starts on this one's last point, so neighbours share one point,
				// and Orchestrator.ProcessData trims that point.
				cur = lower + spanForThisSegment;

				//	we are overlapping segments by one only
				var newCfg = (UserConfig)u.Clone();
				// The centre is set so the segment runs from lower to cur.
				newCfg.CenterFrequency = cur - spanForThisSegment / 2.0;
				newCfg.Span = spanForThisSegment;
				newCfg.DataAmount = amtRounded;
				segments.Add(new Tuple<UserConfig, FilterSegment>(newCfg, band));
				i++;
			}
		}
	}
}
