using System;
using System.Collections.Generic;
using System.Linq;


namespace HADS
{
    /// <summary>
    /// Defines lose coupling between consumer and any representation of a collection of correction amplitude pairs.
    /// </summary>
    public class CorrectionPoints : IEnumerable<CorrectionPointEnumerator>
    {
        private IList<CorrectionCoefficient> m_Points;
        private Dictionary<int, Tuple<CorrectionCoefficient, CorrectionCoefficient>> m_BandEdges;

        /// <summary>
        /// Initializes a new instance of the <see cref="CorrectionPoints"/> class.
        /// </summary>
        /// <param name="points">A list of correction coefficients.</param>
        /// <param name="useDeepCopy">True to copy each correction coefficient.</param>
        public CorrectionPoints(IList<CorrectionCoefficient> points, bool useDeepCopy = false)
        {
            if (!useDeepCopy)
            {
                // Without a deep copy the caller's list is shared, so edits made through
                // CorrectionPointEnumerator setters change the caller's coefficients.
                this.m_Points = points ?? throw new ArgumentException("Arguments must be non-null");
            }
            else
            {
                // A null list throws ArgumentNullException from Select before the ?? test is
                // reached, and ToList never returns null.
                this.m_Points = points.Select(c => new CorrectionCoefficient(c)).ToList() ?? throw new ArgumentException("Arguments must be non-null");
            }

            this.m_BandEdges = new Dictionary<int, Tuple<CorrectionCoefficient, CorrectionCoefficient>>();
            // The band edges assume the points of one band are contiguous; if a band reappears
            // later in the list, its later run overwrites the earlier edges. For example, with
            // bands 1,1,2,1 the edges of band 1 become the last point alone.
            int currentBand = -1;
            CorrectionCoefficient beginBand = null;
            for (int i = 0; i < m_Points.Count; i++)
            {
                if (currentBand == -1)
                {
                    beginBand = m_Points[i];
                    currentBand = m_Points[i].Band;
                }

                // A run ends at the last point or when the next point's band differs; the first
                // and last points of the run are stored as the band edges.
                if (i + 1 >= m_Points.Count || m_Points[i + 1].Band != currentBand)
                {
                    CorrectionCoefficient endBand = m_Points[i];
                    m_BandEdges[currentBand] = new Tuple<CorrectionCoefficient, CorrectionCoefficient>(beginBand, endBand);
                    currentBand = -1;
                }
            }
        }

        /// <summary>
        /// Gets the frequency.
        /// </summary>
        /// <value>The frequency.</value>
        public IList<double> Frequency => this.m_Points.Select(e => e.Frequency).ToList();

        /// <summary>
        /// Gets the Amplitude.
        /// </summary>
        /// <value>The Amplitude.</value>
        public IList<double> Amplitude => this.m_Points.Select(e => e.Correction).ToList();

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        public IEnumerator<CorrectionPointEnumerator> GetEnumerator()
        {
            for (int i = 0; i < this.m_Points.Count; i++)
            {
                yield return new CorrectionPointEnumerator(this.m_Points, i);
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Each item is a new enumerator positioned at index i; callers use it as a cursor onto
            // the shared points, not for MoveNext.
            for (int i = 0; i < this.m_Points.Count; i++)
            {
                yield return new CorrectionPointEnumerator(this.m_Points, i);
            }
        }

        /// <summary>
        /// Checks if correction point is outside limits.
        /// </summary>
        /// <param name="relative">The relative correction coefficient.</param>
        /// <param name="limit">The limit correction coefficient (if a limit exists outside of the relative).</param>
        /// <returns>True if the correction point is outside limits, otherwise false.</returns>
        public bool CheckCorrectionPointOutsideLimits(CorrectionCoefficient relative, out CorrectionCoefficient limit)
        {
            limit = null;

            // Points are compared only with the edges of their own band, using the first and last
            // points of that band's run, which assumes frequencies rise within the band.
            int b = relative.Band;
            if (m_BandEdges.ContainsKey(b))
            {
                var edges = m_BandEdges[b];

                if (relative.Frequency < edges.Item1.Frequency)
                {
                    limit = edges.Item1;
                    return true;
                }
                else if (relative.Frequency > edges.Item2.Frequency)
                {
                    limit = edges.Item2;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // A band with no points counts as outside, with limit left null, so callers have
                // to handle a null limit even when the result is true.
                return true;
            }
        }
    }
}
