using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PelraRel.Physics;

namespace HADS

{
    /// <summary>
    /// Wraps a band lock enum and classifies it by substrings of its member name, so renaming an
    /// enum member changes which categories it belongs to.
    /// </summary>
    public class RFPreselectorBand
    {
        RFPresel_BandLockEnum m_BandEnum;

        bool m_IsRadiatedBand;
        bool m_IsConductedBand;
        bool m_IsBypassBand;
        bool m_IsWidebandFreqBand;
        /// <summary>
        /// These flags are fixed at construction from the static sets and never change afterwards.
        /// </summary>
        bool m_Is1GBand;

        // These bands may be used alot, so cache the string local to the object
        private string m_ToStringCache = null;

        /*****************************************************************************************/

        private static HashSet<RFPresel_BandLockEnum> m_ConductedBands;
        private static HashSet<RFPresel_BandLockEnum> m_RadiatedBands;
        private static HashSet<RFPresel_BandLockEnum> m_BypassBands;
        private static HashSet<RFPresel_BandLockEnum> m_WidebandFreqBands;
        private static HashSet<RFPresel_BandLockEnum> m_1GBands;
        // A band value may carry several member names (aliases); its first declared name is the one
        // that classifies it and that ToString gives.
        private static Dictionary<RFPresel_BandLockEnum, string> m_BandNames;

        /*****************************************************************************************/
        /// <summary>
        /// Gets the enumerated value.
        /// </summary>
        /// <value>The enumerated value.</value>
        /*****************************************************************************************/
        public RFPresel_BandLockEnum EnumeratedValue
        {
            get { return m_BandEnum; }
        }

        /*****************************************************************************************/
        /// <summary>
        /// Gets a value indicating whether this instance is conducted band.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is conducted band; otherwise, <c>false</c>.
        /// </value>
        /*****************************************************************************************/
        public bool IsConductedBand
        {
            get { return m_IsConductedBand; }
        }

        /*****************************************************************************************/
        /// <summary>
        /// Gets a value indicating whether this instance is radiated band.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is radiated band; otherwise, <c>false</c>.
        /// </value>
        /*****************************************************************************************/
        public bool IsRadiatedBand
        {
            get { return m_IsRadiatedBand; }
        }

        /*****************************************************************************************/
        /// <summary>
        /// Gets a value indicating whether this instance is bypass band.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is bypass band; otherwise, <c>false</c>.
        /// </value>
        /*****************************************************************************************/
        public bool IsBypassBand
        {
            get { return m_IsBypassBand; }
        }

        /*****************************************************************************************/
        /// <summary>
        /// Gets a value indicating whether this instance is wideband frequency band.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is wideband frequency band; otherwise, <c>false</c>.
        /// </value>
        /*****************************************************************************************/
        public bool IsWidebandFreqBand
        {
            get { return m_IsWidebandFreqBand; }
        }

        /*****************************************************************************************/
        /// <summary>
        /// Gets a value indicating whether this instance is 1G band.
        /// </summary>
        /// <value><c>true</c> if this instance is 1G band; otherwise, <c>false</c>.</value>
        /*****************************************************************************************/
        public bool Is1GBand
        {
            get { return m_Is1GBand; }
        }

        /*****************************************************************************************/
        static RFPreselectorBand()
        {
            Type enumType = typeof(RFPresel_BandLockEnum);

            m_ConductedBands = new HashSet<RFPresel_BandLockEnum>();
            m_RadiatedBands = new HashSet<RFPresel_BandLockEnum>();
            m_BypassBands = new HashSet<RFPresel_BandLockEnum>();
            m_WidebandFreqBands = new HashSet<RFPresel_BandLockEnum>();
            m_1GBands = new HashSet<RFPresel_BandLockEnum>();
            m_BandNames = new Dictionary<RFPresel_BandLockEnum, string>();

            // Built once per process; a member name may match several substrings and then sits in
            // several sets, e.g. a name with both "Conducted" and "1G".
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                RFPresel_BandLockEnum e = (RFPresel_BandLockEnum)field.GetValue(null);
                if (m_BandNames.ContainsKey(e))
                    continue;
                string value = field.Name;
                m_BandNames.Add(e, value);
                if (value.Contains("Conducted"))
                {
                    m_ConductedBands.Add(e);
                }
                if (value.Contains("Radiated"))
                {
                    m_RadiatedBands.Add(e);
                }
                if (value.Contains("Bypass"))
                {
                    m_BypassBands.Add(e);
                }
                if (value.Contains("WidebandFreq"))
                {
                    m_WidebandFreqBands.Add(e);
                }
                // Matches any name containing "1G", so names such as "11G" or "1GHz" would also
                // count.
                if (value.Contains("1G"))
                {
                    m_1GBands.Add(e);
                }
            }
        }

        /*****************************************************************************************/
        public RFPreselectorBand()
        {
            // The default instance is Band0 with every flag false, even if the Band0 name would
            // match a category in the static sets.
            m_BandEnum = RFPresel_BandLockEnum.Band0;
            m_IsConductedBand = false;
            m_IsRadiatedBand = false;
            m_IsBypassBand = false;
            m_IsWidebandFreqBand = false;
            m_Is1GBand = false;
        }

        /*****************************************************************************************/
        public RFPreselectorBand(RFPresel_BandLockEnum bandIn)
        {
            m_BandEnum = bandIn;
            m_IsConductedBand = m_ConductedBands.Contains(bandIn);
            m_IsRadiatedBand = m_RadiatedBands.Contains(bandIn);
            m_IsBypassBand = m_BypassBands.Contains(bandIn);
            m_IsWidebandFreqBand = m_WidebandFreqBands.Contains(bandIn);
            m_Is1GBand = m_1GBands.Contains(bandIn);
        }

        #region equals
        /*****************************************************************************************/
        /// <summary>
        /// Compares two bands for equivalence, treating two nulls as equal
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        /*****************************************************************************************/
        public static bool operator ==(RFPreselectorBand b1, RFPreselectorBand b2)
        {
            // Object.Equals is used rather than == to avoid recursing into this operator when
            // checking for null.
            if (Object.Equals(b1, null) && Object.Equals(b2, null))
            {
                return true;
            }

            if (Object.Equals(b1, null) || Object.Equals(b2, null))
            {
                return false;
            }
            return (b1.m_BandEnum == b2.m_BandEnum);
        }  // ==

        /*****************************************************************************************/
        public static bool operator !=(RFPreselectorBand b1, RFPreselectorBand b2)
        {
            if (Object.Equals(b1, null) && Object.Equals(b2, null))
            {
                return false;
            }
            // The last two checks cover exactly one side being null; both non-null falls through
            // to the enum comparison.
            if (Object.Equals(b1, null) && Object.Equals(b2, null) == false)
            {
                return true;
            }
            if (Object.Equals(b1, null) == false && Object.Equals(b2, null))
            {
                return true;
            }

            return (b1.m_BandEnum != b2.m_BandEnum);
        }   // !=

        /*****************************************************************************************/
        public static bool operator ==(RFPreselectorBand b1, RFPresel_BandLockEnum bandEnum)
        {
            // Throws NullReferenceException when b1 is null, unlike the band-to-band operators.
            return (b1.m_BandEnum == bandEnum);
        }   // ==

        /*****************************************************************************************/
        public static bool operator !=(RFPreselectorBand b1, RFPresel_BandLockEnum bandEnum)
        {
            return (b1.m_BandEnum != bandEnum);
        } // !=

        /*****************************************************************************************/
        public override bool Equals(object obj)
        {
            if (obj is RFPreselectorBand)
            {
                // Equality depends only on the band enum, matching GetHashCode, so instances work
                // as dictionary or set keys.
                return (this == ((RFPreselectorBand)obj));
            }
            else
                return false;
        }// Equals
        /*****************************************************************************************/
        public override int GetHashCode()
        {
            return m_BandEnum.GetHashCode();
        } // GetHashCode
        #endregion
        public override string ToString()
        {
            if (m_ToStringCache == null)
            {
                // Cached lazily; safe because m_BandEnum never changes after construction.
                m_BandNames.TryGetValue(m_BandEnum, out m_ToStringCache);
            }
            return m_ToStringCache;
        }

    } // CLASS

}
