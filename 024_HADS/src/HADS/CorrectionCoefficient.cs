using System;


namespace HADS
{
    /// <summary>
    /// One flatness correction point: a frequency, the correction at it and the RF band it
    /// was measured in. Points order by band first and by frequency within a band, so the
    /// two points at a band break (same frequency, two bands) keep their band order.
    /// </summary>
    public class CorrectionCoefficient : IComparable<CorrectionCoefficient>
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

        public override string ToString()
        {
            return string.Format("{0} Hz, {1} dB, band {2}", Frequency, Correction, Band);
        }
    }
}
