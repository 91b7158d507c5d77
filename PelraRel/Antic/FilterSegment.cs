using System;
using System.Collections.Generic;
using System.Linq;

namespace Antic
{
	#region Marquee Domain Objects

	/// <summary>
	/// A band within the frequency spectrum that segments it from the rest of the bands. 
	/// </summary>
	[Serializable]
	public class FilterSegment
	{
		/// <summary>
		/// Creates a new instance of that can be modified 
		/// </summary>
		public FilterSegment()
		{
		}

		/// <summary>
		/// Creates a new instance with a starting/ending frequency and a maximum bandwidth usable startWithinRange this band.
		/// </summary>
		/// <param name="start">Starting Frequency</param>
		/// <param name="stop">Ending Frequency</param>
		/// <param name="width">Maximum bandwidth that can be used</param>
		public FilterSegment(double start, double stop, double width)
		{
			// No check is made that start is below stop or that width is positive.
			Start = start;
			Stop = stop;
			MaxWidth = width;
		}

		/// <summary>
		/// Creates a list of <see cref="FilterSegment"/> instances from a list of hardware supplied Tuples.
		/// </summary>
		/// <param name="hwList">List of tuples that need to be converted.</param>
		public static List<FilterSegment> BuildList(List<Tuple<double, double, double>> hwList)
		{
			// A null hardware list gives an empty list; each width is clamped to the band's own
			// span, so (10, 20, 50) becomes MaxWidth 10.
			return hwList == null ? new List<FilterSegment>() : hwList.Select(t => new FilterSegment(t.Item1, t.Item2, Math.Min(t.Item2 - t.Item1, t.Item3))).ToList();
		}

		#region Valid data

		/// <summary>
		/// Starting frequency of the filter
		/// </summary>
		public double Start { get; set; }

		/// <summary>
		/// Ending frequency of the filter
		/// </summary>
		public double Stop { get; set; }

		/// <summary>
		/// Maximum bandwidth that can be represented
		/// </summary>
		public double MaxWidth { get; set; }

		#endregion

		#region utility

		/// <summary>
		/// Finds a filter segment from a list that contains the  starting frequency
		/// </summary>
		/// <param name="testFreq">Starting frequency to find in the list</param>
		/// <param name="collection">List to search</param>
		/// <returns>Filter segment from the list that can be used starting at the given frequency.  <c>NULL</c> if no segment could be used.</returns>
		public static FilterSegment FindOwner(double testFreq, IEnumerable<FilterSegment> collection)
		{
			// Returns the first match, so when a frequency sits on the shared edge of two
			// neighbouring bands the lower band wins.
			return collection.FirstOrDefault(seg => seg.Contains(testFreq));
		}

		/// <summary>
		/// Quick string outputter.
		/// </summary>
		public override string ToString()
		{
			return String.Format("({0},{1}): {2}", Start, Stop, MaxWidth);
		}

		/// <summary>
		/// The frequency representing the center of the band
		/// </summary>
		public double CenterFreq
		{
			get { return (Start + Stop) / 2; }
		}

		/// <summary>
		/// Total span of the filter segment.
		/// </summary>
		public double Span
		{
			get { return Stop - Start; }
		}

		/// <summary>
		/// Checks if the given frequency is within the range this segment represents.
		/// </summary>
		/// <param name="testFreq">Frequency to test</param>
		/// <returns>True if the given frequency is within range</returns>
		public bool Contains(double testFreq)
		{
			// Both ends are inclusive, so adjacent segments overlap at their shared edge.
			return testFreq >= Start && testFreq <= Stop;
		}

		#endregion
	}

	#endregion
}
