/*
 * Holds one flatness alignment result in eight public fields, builds it from a
 * DoublyFlatnessCalTable record through an implicit conversion, and sorts rows by band and then by
 * center frequency.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{   
    public class DoublyFlatnessCalRow : IComparable
    {
        public double AlignmentTime;
        public double CenterFreq;
        public double DeltaCenter;
        public double CenterGain;
        public double DeltaPeak;
        public double PeakGain;
        public double Ripple;
        public int Band;

        public DoublyFlatnessCalRow(double time, double centerFreq, double deltaCenter, double centerGain, double deltaPeak, double peakGain, double ripple, int band)
        {
            AlignmentTime = time;
            CenterFreq = centerFreq;
            DeltaCenter = deltaCenter;
            CenterGain = centerGain;
            DeltaPeak = deltaPeak;
            PeakGain = peakGain;
            Ripple = ripple;
            Band = band;
        }

        /// <summary>
        /// Copies all eight fields of the table record by position, so a query result can be
        /// assigned straight to a row variable.
        /// </summary>
        public static implicit operator DoublyFlatnessCalRow(DoublyFlatnessCalTable inVal)
        {
            return new DoublyFlatnessCalRow(inVal.AlignmentTime, inVal.CenterFreq, inVal.DeltaCenter, inVal.CenterGain, inVal.DeltaPeak, inVal.PeakGain, inVal.Ripple,inVal.Band);
        }

        /// <summary>
        /// Example: a row with Band 1 and CenterFreq 5e9 sorts before one with Band 2 and
        /// CenterFreq 1e9, because Band is compared first and CenterFreq only breaks ties.
        /// </summary>
        public int CompareTo(object obj)
        {
            // Exact type check, so an instance of a derived type falls through to the
            // ArgumentException.
            if (obj.GetType() == typeof (DoublyFlatnessCalRow))
            {
                DoublyFlatnessCalRow r = obj as DoublyFlatnessCalRow;
                if (Band != r.Band)
                {
                    return Band.CompareTo(r.Band);
                }

                return CenterFreq.CompareTo(r.CenterFreq);
            }
            throw new ArgumentException("Object is not a YtfAlignResult");
        }
    }
}
