/*
 * Holds one DDS spur calibration entry: low and high DDS frequency limits, the DDS and clock
 * harmonic numbers, and an avoid flag. Rows are equal when all five fields match, and the hash
 * combines those same five fields. An implicit conversion builds a row by copying the same-named
 * members of a DDSStandardSpurDataCalTable.
 */
using System;


using MySql.Data.MySqlClient;
using MySql.Data.Types;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class DDSStandardSpurDataCalRow : IEquatable<object>
    {
        public double SpurLoLimitDdsFreq = 0.0;
        public double SpurHiLimitDdsFreq = 0.0;
        public int SpurDdsHarm = 0;
        public int SpurClkHarm = 0;
        public int AvoidXOnly = 0;

        public DDSStandardSpurDataCalRow() { }

        public DDSStandardSpurDataCalRow(double spurLoLimitDdsFreq, double spurHiLimitDdsFreq, int spurDdsHarm, int spurClkHarm, int avoidXOnly)
        {
            SpurLoLimitDdsFreq = spurLoLimitDdsFreq;
            SpurHiLimitDdsFreq = spurHiLimitDdsFreq;
            SpurDdsHarm = spurDdsHarm;
            SpurClkHarm = spurClkHarm;
            AvoidXOnly = avoidXOnly; 
        }

        /// <summary>
        /// The five values are copied member by member, so a null inVal throws
        /// NullReferenceException on the first member access.
        /// </summary>
        public static implicit operator DDSStandardSpurDataCalRow(DDSStandardSpurDataCalTable inVal)
        {
            return new DDSStandardSpurDataCalRow(inVal.SpurLoLimitDdsFreq, inVal.SpurHiLimitDdsFreq,
                                                                inVal.SpurDdsHarm, inVal.SpurClkHarm, inVal.AvoidXOnly);
        }

        #region Equality
        public override bool Equals(object obj)
        {
            // The `is` test alone rejects null and any other type, so only rows of this class or a
            // subclass can compare equal.
            if (obj == null || !(obj is DDSStandardSpurDataCalRow))
                return false;

            DDSStandardSpurDataCalRow other = (DDSStandardSpurDataCalRow)obj;
            // The doubles are compared with ==, so limits must match exactly, and a row holding
            // NaN limits is not equal even to itself.
            if ((SpurLoLimitDdsFreq == other.SpurLoLimitDdsFreq)
             && (SpurHiLimitDdsFreq == other.SpurHiLimitDdsFreq)
             && (SpurDdsHarm == other.SpurDdsHarm)
             && (SpurClkHarm == other.SpurClkHarm)
             && (AvoidXOnly == other.AvoidXOnly)
               )
                return true;
            else
                return false;
        }

        public override int GetHashCode()
        {
            // ^ is exclusive or
            int hash = 0;
            // XOR is order independent, so swapped harmonics hash alike: int hashes equal the
            // value, so SpurDdsHarm 2 with SpurClkHarm 3 gives 2^3 = 1, the same as 3 with 2.
            hash ^= SpurLoLimitDdsFreq.GetHashCode();
            hash ^= SpurHiLimitDdsFreq.GetHashCode();
            hash ^= SpurDdsHarm.GetHashCode();
            hash ^= SpurClkHarm.GetHashCode();
            hash ^= AvoidXOnly.GetHashCode();
            return hash;
        }
        #endregion
    }
}
