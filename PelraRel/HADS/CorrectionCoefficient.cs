using System;


namespace HADS
{
    /// <summary>
    /// One flatness correction point: a frequency, the correction at it and the RF band it
    /// was measured in. Points order by band first and by frequency within a band, so the
    /// two points at a band break (same frequency, two bands) keep their band order.
    /// </summary>
    public class CorrectionCoefficient : IComparable<CorrectionCoefficient>, IEquatable<CorrectionCoefficient>
    {
        public double Frequency { get; set; }

        public double Correction { get; set; }

        public int Band { get; set; }

        public CorrectionCoefficient(double frequency, double correction, int band)
        {
            Frequency = frequency;
            Correction = correction;
            Band = band;
        }

        /// <summary>
        /// A search point: the correction is left 0.
        /// </summary>
        public CorrectionCoefficient(double frequency, int band)
            : this(frequency, 0.0, band)
        {
        }

        public CorrectionCoefficient(CorrectionCoefficient other)
            : this(other.Frequency, other.Correction, other.Band)
        {
        }

        public int CompareTo(CorrectionCoefficient other)
        {
            if (other == null)
                return 1;
            int result = Band.CompareTo(other.Band);
            if (result == 0)
                result = Frequency.CompareTo(other.Frequency);
            return result;
        }

        /// <summary>
        /// Two coefficients are equal when they stand at the same band and frequency (CompareTo
        /// gives 0); the correction value is not compared.
        /// </summary>
        public bool Equals(CorrectionCoefficient other)
        {
            return other != null && Band == other.Band && Frequency == other.Frequency;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CorrectionCoefficient);
        }

        public override int GetHashCode()
        {
            return Band.GetHashCode() ^ Frequency.GetHashCode();
        }

        /// <summary>
        /// Compares by band and frequency, as Equals does (for Union and Distinct).
        /// </summary>
        public static readonly System.Collections.Generic.IEqualityComparer<CorrectionCoefficient> EqualityComparer =
            System.Collections.Generic.EqualityComparer<CorrectionCoefficient>.Default;

        // Order as CompareTo: by band, then frequency.
        public static bool operator <(CorrectionCoefficient a, CorrectionCoefficient b)
        {
            return a.CompareTo(b) < 0;
        }

        public static bool operator >(CorrectionCoefficient a, CorrectionCoefficient b)
        {
            return a.CompareTo(b) > 0;
        }

        public static bool operator <=(CorrectionCoefficient a, CorrectionCoefficient b)
        {
            return a.CompareTo(b) <= 0;
        }

        public static bool operator >=(CorrectionCoefficient a, CorrectionCoefficient b)
        {
            return a.CompareTo(b) >= 0;
        }

        public override string ToString()
        {
            return string.Format("{0} Hz, {1} dB, band {2}", Frequency, Correction, Band);
        }
    }
}
