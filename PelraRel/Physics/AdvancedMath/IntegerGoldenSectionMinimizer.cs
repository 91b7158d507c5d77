using System;
using System.Collections.Generic;

namespace PelraRel.Physics.AdvancedMath
{
    /// <summary>
    /// Obtains a minimum value of a one dimensional objective function by the method of golden section search.
    /// </summary>
    public class IntegerGoldenSectionMinimizer
    {
        /// <summary>
        /// 2 - phi = 1/phi^2 ≈ 0.382, the fraction of an interval to step in from an end; e.g.
        /// bounds 0..100 give a first interior point of floor(38.2) = 38.
        /// </summary>
        private readonly double GoldenSectionFraction = 2f -  (1f + System.Math.Sqrt(5f))/2f;

        /// <summary>
        /// Stays null when caching is off; IsSearchDone only considers a sweep when this is
        /// non-null, and GetValue bypasses it.
        /// </summary>
        private Dictionary<int, double> m_ResultCache;
        private int m_MaxIterations;
        private bool m_Abort;
        /// <summary>
        /// Starts at double.MaxValue and is not reset between calls, so MinValue and MinPosition
        /// keep the best value over every Minimize call on this instance.
        /// </summary>
        private double m_minValue;
        private int m_minPosition;

        /// <summary>
        /// Gets the minimal value of the last successful minimization.
        /// </summary>
        public double MinValue { get { return m_minValue; } }

        /// <summary>
        /// Gets the minimal position of the last successful minimization.
        /// </summary>
        public int MinPosition { get { return m_minPosition; } }

        /// <summary>
        /// Gets or sets a boolean member that stops the minimization progress. Setting abort to true will cause the
        /// minimization algorithm to stop as soon as the current function evaluation has finished.
        /// </summary>
        public bool Abort
        {
            get { return m_Abort; }
            set { m_Abort = value; }
        }

        /// <summary>
        /// Constructor initializes the member variables and allocates memory.
        /// </summary>
        /// <param name="cacheResults">If true the cost function values will be cached for intermediate steps,
        /// default value is false.
        /// There are a maximum of three steps as a score tree is traversed. <see cref="Minimize"/></param>
        /// <param name="maxIterations">Maximal number of tree traversals for the search.</param>
        public IntegerGoldenSectionMinimizer(bool cacheResults, int maxIterations)
        {
            if (cacheResults)
                m_ResultCache = new Dictionary<int, double>();

            m_minValue = double.MaxValue;
            m_MaxIterations = maxIterations;
        }

        /// <summary>
        /// Optimizes a one dimensional parameter search within certain bounds on a given function by a golden section search.
        /// </summary>
        /// <param name="objectiveFunction">Cost function to be evaluated at the points to search.</param>
        /// <param name="lowerBound">Lower bound of the search range.</param>
        /// <param name="upperBound">Upper bound of the search range.</param>
        /// <returns>True if the minimization succeeds.</returns>
        /// <remarks>Cost function should have its optimum defined as the minimum.
        /// The bounds define the search range in which the function will be evaluated if the search fails.</remarks>
        /// <example>
        /// for (int i = lowerbound; i &lt; upperbound;i++)
        /// {
        ///     result[i] = CostFunction(i);
        /// }
        /// 
        /// minimum = result.Minimum();
        /// </example>
        /// Reference algorithm from stackoverflow
        /// (http://stackoverflow.com/questions/12637947/golden-section-search-in-c-sharp)
        public bool Minimize(Func<int, double> objectiveFunction, int lowerBound, int upperBound)
        {
            int numIterations = 0;

            int midpoint;
             
            // Initial guess
            midpoint = (int)(System.Math.Floor((upperBound - lowerBound) * GoldenSectionFraction + lowerBound));

            // Cleared at the start of each call, so an abort set before calling has no effect;
            // only one set while the loop runs stops it.
            m_Abort = false;
            while (true)
            {
                if (m_Abort) // abort when asked for (for instance by another thread)
                    return false;

                // Update search point
                int x = NextSearchPoint(lowerBound, midpoint, upperBound);

                // Checked before any evaluation in this pass, so a range of width 3 or less ends
                // without evaluating x or the current interior point; a range that narrow from
                // the start has had no evaluation yet and is swept instead.
                var searchResult = IsSearchDone(lowerBound, midpoint, upperBound, x);
                if(searchResult == SearchState.finishedSearch && numIterations > 0)
                {
                    return true;
                }
                else if(searchResult != SearchState.continueSearch)
                {
                    // Evaluates every point in the remaining range, both bounds included; with
                    // caching on, only the untested ones call the function, and GetValue records
                    // the minimum.
                    for (int i = lowerBound; i <= upperBound; i++)
                        GetValue(objectiveFunction, i);

                    return true;
                }
                

                // Assume local minimum, then bracket in on the search point
                if (IsMinimumInNewSearchBracket(objectiveFunction, midpoint, x))
                {
                    // take the larger subinterval for new search
                    if (IsUpperBracketLarger(lowerBound, midpoint, upperBound))
                    {
                        // The new point lies in the larger upper part and beat the old interior
                        // point, so the old interior point becomes the lower bound.
                        lowerBound = midpoint;
                        midpoint = x;
                    }
                    else
                    {
                        upperBound = midpoint;
                        midpoint = x;
                    }
                }
                else
                {
                    // The new point did not improve on the interior point, so the interval shrinks
                    // toward the interior point on the side x was taken from.
                    if (IsUpperBracketLarger(lowerBound, midpoint, upperBound))
                        upperBound = x;
                    else
                        lowerBound = x;

                }
                
                // Post-increment compares the old count, so up to maxIterations + 1 passes run
                // before giving up and returning false.
                if (numIterations++ >= m_MaxIterations)
                    break;
            }
            return false;
        }

        /// <summary>
        /// Places the next point 0.382 of the way into the larger subinterval, measured from the
        /// interior point; e.g. lower 0, mid 38, upper 100 gives floor(38 + 0.382 * 62) = 61.
        /// </summary>
        private int NextSearchPoint(double lower, double midpoint, double upper)
        {
            // if upper subinterval is larger, search there.
            if (IsUpperBracketLarger(lower, midpoint, upper))
                return (int)(System.Math.Floor(midpoint + GoldenSectionFraction * (upper - midpoint)));
            else // search lower 
                return (int)(System.Math.Floor(midpoint - GoldenSectionFraction * (midpoint - lower)));
        }

        private bool IsUpperBracketLarger(double lower, double midpoint, double upper)
        {
            return (upper - midpoint) > (midpoint - lower);
        }

        private enum SearchState { continueSearch, finishedSearch, sweepEnd}

        private SearchState IsSearchDone(int lower, int midpoint, int upper, double x)
        {
            // Absolute value, so swapped bounds are measured by width too.
            int diff = System.Math.Abs(upper - lower);
            if (diff <= 3)
                return SearchState.finishedSearch;

            // The tree has been expanded below 6 items below
            if (diff <= 6 && m_ResultCache != null)
            {
                int untestedCount = 0;
                // Counts the untested integers in [lower, upper], both ends included, so a width
                // of 6 can leave up to 7 points.
                for (int i = lower; i <= upper; i++)
                {
                    if (!m_ResultCache.ContainsKey(i))
                        ++untestedCount;
                }

                if (untestedCount == 0)
                    return SearchState.finishedSearch;

                // With at most two untested points left, a full sweep costs little more than
                // further bracketing and finds the exact minimum in the range.
                if (untestedCount <= 2)
                    return SearchState.sweepEnd; // Number or evaluations will not be much higher by sweep and function will quickly be covered.
            }

            return SearchState.continueSearch;
        }

        private bool IsMinimumInNewSearchBracket(Func<int, double> f, int midpoint, int x)
        {
            // A tie keeps the current interior point, so the interval shrinks away from x.
            return this.GetValue(f, x) < this.GetValue(f, midpoint);
        }

        private double GetValue(Func<int, double> f, int x)
        {
            double result;
            if (m_ResultCache != null)
            {
                if (m_ResultCache.TryGetValue(x, out result))
                    return result;

                result = f.Invoke(x);
                m_ResultCache[x] = result;
            }
            else
            {
                result = f.Invoke(x);
            }

            // Every evaluation, cached or not, updates the running minimum; a cache hit returns
            // early, since that value was already compared when it was first computed.
            if (result < m_minValue)
            {
                m_minValue = result;
                m_minPosition = x;
            }

            return result;
        }
    }
}
