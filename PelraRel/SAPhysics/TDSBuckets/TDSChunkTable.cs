/*
 * Holds one row of a TDS chunk table as a serializable value object: an Index plus RBW, bins per
 * RBW, FFT size and three enum-type settings in raw form. Every value starts at zero, and the band
 * lock starts empty. Equality and hashing cover all seven fields, Clone copies them by
 * MemberwiseClone, and ToString and ParsePropertyFromString use the same names.
 */
using System;
using System.Globalization;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.TDSBuckets
{
    /// <summary>
    /// The class ITDSChunkTableInterface1 asks to be made from it: the table form of a TDS chunk,
    /// with the enum settings held as their number (TDSEngineSelection, EMIRBWType) or name
    /// (RFPreselBandLock). ToString writes one "name=value" line per value and
    /// ParsePropertyFromString reads one such pair back.
    /// </summary>
    [Serializable]
    public class TDSChunkTable : ITDSChunkTableInterface1, ICloneable
    {
        /// <summary>
        /// The enum-type settings are plain ints or a string here, so any number or text is stored
        /// and round-trips, whether or not it matches a defined member.
        /// </summary>
        private int m_Index = 0;
        private double m_RBW = 0;
        private int m_NumberOfBinsPerRBW = 0;
        private int m_FFTSize = 0;
        private int m_TDSEngineSelection = 0;
        private string m_RFPreselBandLock = "";
        private int m_EMIRBWType = 0;

        public TDSChunkTable()
        {
        }

        public int Index { get { return m_Index; } set { m_Index = value; } }
        public double RBW { get { return m_RBW; } set { m_RBW = value; } }
        public int NumberOfBinsPerRBW { get { return m_NumberOfBinsPerRBW; } set { m_NumberOfBinsPerRBW = value; } }
        public int FFTSize { get { return m_FFTSize; } set { m_FFTSize = value; } }
        public int TDSEngineSelection { get { return m_TDSEngineSelection; } set { m_TDSEngineSelection = value; } }
        public string RFPreselBandLock { get { return m_RFPreselBandLock; } set { m_RFPreselBandLock = value; } }
        public int EMIRBWType { get { return m_EMIRBWType; } set { m_EMIRBWType = value; } }

        public object Clone()
        {
            // The only reference field is the string, which is immutable, so the shallow copy
            // behaves as an independent one.
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            TDSChunkTable other = obj as TDSChunkTable;
            if (other == null)
                return false;
            // The band lock is compared with string ==, which is ordinal and case-sensitive and
            // treats two nulls as equal.
            return m_Index == other.m_Index
                && m_RBW == other.m_RBW
                && m_NumberOfBinsPerRBW == other.m_NumberOfBinsPerRBW
                && m_FFTSize == other.m_FFTSize
                && m_TDSEngineSelection == other.m_TDSEngineSelection
                && m_RFPreselBandLock == other.m_RFPreselBandLock
                && m_EMIRBWType == other.m_EMIRBWType;
        }

        public override int GetHashCode()
        {
            int hash = 0;
            hash = hash * 31 + m_Index.GetHashCode();
            hash = hash * 31 + m_RBW.GetHashCode();
            hash = hash * 31 + m_NumberOfBinsPerRBW.GetHashCode();
            hash = hash * 31 + m_FFTSize.GetHashCode();
            hash = hash * 31 + m_TDSEngineSelection.GetHashCode();
            // A null band lock adds 0 instead of calling GetHashCode, which would throw on null.
            // The other fields fold in the same order Equals checks them, so equal rows hash
            // alike. For example, Index 2 leaves hash at 2, and RBW is then folded in as 2*31 plus
            // its hash.
            hash = hash * 31 + (m_RFPreselBandLock == null ? 0 : m_RFPreselBandLock.GetHashCode());
            hash = hash * 31 + m_EMIRBWType.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Index=" + m_Index.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("RBW=" + m_RBW.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("NumberOfBinsPerRBW=" + m_NumberOfBinsPerRBW.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("FFTSize=" + m_FFTSize.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("TDSEngineSelection=" + m_TDSEngineSelection.ToString(CultureInfo.InvariantCulture));
            // The string is written unescaped. A null band lock writes the same line as an empty
            // one and parses back as empty, not null. Text containing a line break would spill
            // onto a second line.
            sb.AppendLine("RFPreselBandLock=" + m_RFPreselBandLock);
            sb.AppendLine("EMIRBWType=" + m_EMIRBWType.ToString(CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        /// <summary>
        /// Sets the named setting from its ToString text. Unknown names are ignored.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            switch (name)
            {
                // Unknown or null names are ignored. Number text that fails to parse throws and
                // leaves the field as it was, while the band lock takes any text as given.
                case "Index": m_Index = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "RBW": m_RBW = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "NumberOfBinsPerRBW": m_NumberOfBinsPerRBW = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "FFTSize": m_FFTSize = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "TDSEngineSelection": m_TDSEngineSelection = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "RFPreselBandLock": m_RFPreselBandLock = val; break;
                case "EMIRBWType": m_EMIRBWType = int.Parse(val, CultureInfo.InvariantCulture); break;
            }
        }
    }
}
