using System;
using System.Collections.Generic;
using System.Linq;

namespace HADS
{
    /// <summary>
    /// An enumerator for CorrectionPoints
    /// </summary>
    public class CorrectionPointEnumerator : System.Collections.IEnumerator
    {
        private IList<CorrectionCoefficient> m_Points;
        private int m_CurrentIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="CorrectionPointEnumerator"/> class.
        /// </summary>
        /// <param name="points">The correction coefficients.</param>
        /// <param name="currentIndex">Index of the current.</param>
        public CorrectionPointEnumerator(IList<CorrectionCoefficient> points, int currentIndex)
        {
            // The message mentions a length that is not checked here; only null is rejected.
            if (points == null)
            {
                throw new ArgumentException("Arguments must be non-null and have the same length");
            }

            // An empty list always throws here, since no index is valid.
            if (currentIndex < 0 || currentIndex >= points.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            this.m_Points = points;
            this.m_CurrentIndex = currentIndex;
        }

        /// <summary>
        /// Gets or sets the frequency.
        /// </summary>
        /// <value>The frequency.</value>
        public double Frequency
        {
            get { return m_Points[m_CurrentIndex].Frequency; }
            set { m_Points[m_CurrentIndex].Frequency = value; }
        }

        /// <summary>
        /// Gets or sets the amplitude.
        /// </summary>
        /// <value>The amplitude.</value>
        public double Amplitude
        {
            get { return m_Points[m_CurrentIndex].Correction; }
            set { m_Points[m_CurrentIndex].Correction = value; }
        }

        /// <summary>
        /// Gets the band.
        /// </summary>
        public int Band => m_Points[m_CurrentIndex].Band;

        /// <summary>
        /// Gets a value indicating whether this instance is first.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is first; otherwise, <c>false</c>.
        /// </value>
        public bool IsFirst
        {
            get { return this.m_CurrentIndex == 0; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is the first of its band.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is the first of its band; otherwise, <c>false</c>.
        /// </value>
        public bool IsFirstOfBand
        {
            // Short-circuit evaluation keeps index - 1 from being read when the cursor is at index
            // 0.
            get { return this.IsFirst || this.m_Points[m_CurrentIndex - 1].Band != this.m_Points[m_CurrentIndex].Band; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is last.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is last; otherwise, <c>false</c>.
        /// </value>
        public bool IsLast
        {
            get { return this.m_CurrentIndex == this.m_Points.Count - 1; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is the last of its band.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is the last of its band; otherwise, <c>false</c>.
        /// </value>
        public bool IsLastOfBand
        {
            // Short-circuit evaluation keeps index + 1 from being read past the end.
            get { return this.IsLast || this.m_Points[m_CurrentIndex + 1].Band != this.m_Points[m_CurrentIndex].Band; }
        }

        /// <summary>
        /// Ampitudes at. Interpolates between the amplitude at the current index and the amplitude at the index before.
        /// </summary>
        /// <param name="freq">The frequency.</param>
        /// <returns>The interpolated amplitude.</returns>
        /// <exception cref="ArgumentOutOfRangeException">If the current index is the first one or freq is greater than the frequency at the current index.</exception>
        public double AmplitudeAt(double freq)
        {
            // Interpolation runs between the previous point and the current one; freq below the
            // previous point is not rejected and extrapolates linearly.
            if (this.m_CurrentIndex == 0 || freq > m_Points[m_CurrentIndex].Frequency)
            {
                throw new ArgumentOutOfRangeException();
            }

            // Equal frequencies at both points would divide by zero below, so the current
            // correction is returned directly.
            if (m_Points[m_CurrentIndex].Frequency == m_Points[m_CurrentIndex - 1].Frequency)
            {
                return m_Points[m_CurrentIndex].Correction;
            }

            double fullRange = m_Points[m_CurrentIndex].Frequency - m_Points[m_CurrentIndex - 1].Frequency;
            double givenRange = freq - m_Points[m_CurrentIndex - 1].Frequency;
            double ratio = givenRange / fullRange;
            // Linear interpolation: points (1 GHz, 2 dB) and (3 GHz, 4 dB) at freq 2 GHz give
            // ratio 0.5 and 3 dB.
            return m_Points[m_CurrentIndex - 1].Correction * (1 - ratio) + m_Points[m_CurrentIndex].Correction * ratio;
        }

        /// <summary>
        /// Sets the enumerator to the first element in the collection.
        /// </summary>
        public void Reset()
        {
            // Reset moves to index 0, the first element, not to before it as the IEnumerator
            // contract has it, so a following MoveNext skips the first point.
            m_CurrentIndex = 0;
        }

        /// <summary>
        /// Advances the enumerator to the next element of the collection.
        /// </summary>
        /// <returns>
        /// Returns true if moved, otherwise false.
        /// </returns>
        public bool MoveNext()
        {
            // The cursor never passes the last index, so Current and the properties stay valid
            // after MoveNext returns false.
            if (this.m_CurrentIndex < this.m_Points.Count - 1)
            {
                this.m_CurrentIndex++;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the current.
        /// </summary>
        public object Current
        {
            // Current is the enumerator itself, so advancing it also changes whatever a caller
            // still holds from an earlier Current.
            get { return this; }
        }

        public CorrectionCoefficient CoefficientPiece => this.m_Points[m_CurrentIndex];

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString() => string.Format("Index:{0} Freq:{1} Band:{2} Correction:{3}", m_CurrentIndex, Frequency, Band, Amplitude);
    }
}
