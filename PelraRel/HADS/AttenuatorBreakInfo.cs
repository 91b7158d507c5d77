/*
 * Holds a start value, a stop value and an integer priority; Clone returns a shallow copy made by
 * MemberwiseClone.
 */
using System;
using System.Xml.XPath;

namespace HADS
{
    public class AttenuatorBreakInfo : ICloneable
    {
        public enum ABInfoData
        {
            StartField = 0,
            StopField,
            PriorityField,
            /// <summary>
            /// Equals 3, the count of fields listed above.
            /// </summary>
            ElementCount
        }
        public double Start;

        public double Stop;
        public int Priority;



        public System.Object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
