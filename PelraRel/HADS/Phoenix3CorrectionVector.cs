/*
 * Holds one correction record keyed by harmonic and RF frequency, carrying lists of double pairs
 * and per-key pair lists that callers fill. Records sort by absolute harmonic first, then by RF
 * frequency, and the nested comparer orders pairs by their first item alone.
 */
using System;
using System.Collections.Generic;

namespace HADS
{
    public class Phoenix3CorrectionVector : IComparable<Phoenix3CorrectionVector>
    {
        public Phoenix3CorrectionVector() { }
        public Phoenix3CorrectionVector(int harmonic, double rfFrequency)
        {
            RfFrequency = rfFrequency;
            Harmonic = harmonic;
        }

        public double RfFrequency { get; set; }
        public int Harmonic { get; set; }
        public double LOVoltageTarget { get; set; }

        public List<Tuple<double, double>> RawCorrections { get; set; }
        public List<Tuple<double, double>> RawPositiveMixCorrections { get; set; }
        public List<Tuple<double, double>> PhaseCorrections { get; set; }
        public List<Tuple<double, double>> PositiveMixPhaseCorrections { get; set; }
        public double DualConvPathRfCorrection { get; set; }
        public double DualConvPathRfPosMixCorrection { get; set; }

        public Dictionary<int, List<Tuple<double,double>>> Corrections { get; set; }
        public Dictionary<int, List<Tuple<double,double>>> PositiveMixCorrections { get; set; }

        public List<Tuple<double, double>> AuxIfCorrections { get; set; }

        public List<Tuple<double, double>> AuxIfPhaseCorrections { get; set; }

        public class FrequencyTupleComparer : IComparer<Tuple<double, double>>
        {
            /// <summary>
            /// Only Item1 is compared, so two pairs with equal first items but different second
            /// items compare as equal.
            /// </summary>
            public int Compare(Tuple<double, double> x, Tuple<double, double> y) => x.Item1.CompareTo(y.Item1);
        }

        /// <summary>
        /// One shared instance for callers to pass to a sort or binary search over pair lists.
        /// </summary>
        public static FrequencyTupleComparer TupleComparer = new FrequencyTupleComparer();

        public int CompareTo(Phoenix3CorrectionVector other)
        {
            // The sign of the harmonic is ignored: -2 and 2 tie here and fall through to
            // frequency, while -3 sorts after 2 because 3 > 2.
            if (Math.Abs(other.Harmonic) != Math.Abs(Harmonic))
                return Math.Abs(Harmonic).CompareTo(Math.Abs(other.Harmonic));

            // Same harmonic, sort out increasing frequency...
            return RfFrequency.CompareTo(other.RfFrequency);
        }
    }
}
