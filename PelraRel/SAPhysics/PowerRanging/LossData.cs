/*
 * Holds the loss settings outside the instrument and lets them be copied, compared and turned into
 * text and back. Clone gives a copy whose arrays are new, so changing one object's arrays leaves
 * the other unchanged. ToString and ParsePropertyFromString form a pair: the text after "name=" on
 * any line ToString writes, passed back with that name, restores the setting.
 */
using System;
using System.Globalization;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerRanging
{
    /// <summary>
    /// The class ILossDataInterface1 asks to be made from it: the loss outside the instrument, as a
    /// fixed attenuation, external amplifier correction IDs and external comb calibration corrections.
    /// ToString writes one "name=value" line per setting (arrays comma-separated, "null" when unset)
    /// and ParsePropertyFromString reads one such pair back.
    /// </summary>
    [Serializable]
    public class LossData : ILossDataInterface1, ICloneable
    {
        private double m_ExternalAtten;
        private string[] m_ExtAmpCorIDs;
        /// <summary>
        /// Stays null until set or parsed; null and an empty array are kept apart by Equals,
        /// ToString and the parser.
        /// </summary>
        private Guid[] m_ExternalCombCalibrationCorrections = null;

        public LossData()
        {
        }

        public double ExternalAtten { get { return m_ExternalAtten; } set { m_ExternalAtten = value; } }
        public string[] ExtAmpCorIDs { get { return m_ExtAmpCorIDs; } set { m_ExtAmpCorIDs = value; } }
        public Guid[] ExternalCombCalibrationCorrections { get { return m_ExternalCombCalibrationCorrections; } set { m_ExternalCombCalibrationCorrections = value; } }

        public object Clone()
        {
            // MemberwiseClone alone would leave both objects sharing the same arrays; string
            // elements are immutable and Guid elements are values, so copying the arrays
            // themselves is enough.
            LossData copy = (LossData)MemberwiseClone();
            if (m_ExtAmpCorIDs != null)
                copy.m_ExtAmpCorIDs = (string[])m_ExtAmpCorIDs.Clone();
            if (m_ExternalCombCalibrationCorrections != null)
                copy.m_ExternalCombCalibrationCorrections = (Guid[])m_ExternalCombCalibrationCorrections.Clone();
            return copy;
        }

        public override bool Equals(object obj)
        {
            LossData other = obj as LossData;
            if (other == null)
                return false;
            // Two arrays match when they are the same reference (this includes both null) or both
            // are non-null with equal elements in order, so a null array never equals an empty
            // one.
            return m_ExternalAtten == other.m_ExternalAtten
                && (m_ExtAmpCorIDs == other.m_ExtAmpCorIDs || (m_ExtAmpCorIDs != null && other.m_ExtAmpCorIDs != null && System.Linq.Enumerable.SequenceEqual(m_ExtAmpCorIDs, other.m_ExtAmpCorIDs)))
                && (m_ExternalCombCalibrationCorrections == other.m_ExternalCombCalibrationCorrections || (m_ExternalCombCalibrationCorrections != null && other.m_ExternalCombCalibrationCorrections != null && System.Linq.Enumerable.SequenceEqual(m_ExternalCombCalibrationCorrections, other.m_ExternalCombCalibrationCorrections)));
        }

        public override int GetHashCode()
        {
            int hash = 0;
            // Only the attenuation feeds the hash; objects that Equals calls equal always share
            // it, and objects that differ only in their arrays collide.
            hash = hash * 31 + m_ExternalAtten.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ExternalAtten=" + m_ExternalAtten.ToString("R", CultureInfo.InvariantCulture));
            // An empty array writes nothing after "=", and an unset one writes the word null; for
            // IDs "a" and "b" the line is "ExtAmpCorIDs=a,b".
            sb.AppendLine("ExtAmpCorIDs=" + (m_ExtAmpCorIDs == null ? "null" : string.Join(",", Array.ConvertAll(m_ExtAmpCorIDs, v => v))));
            sb.AppendLine("ExternalCombCalibrationCorrections=" + (m_ExternalCombCalibrationCorrections == null ? "null" : string.Join(",", Array.ConvertAll(m_ExternalCombCalibrationCorrections, v => v.ToString()))));
            return sb.ToString();
        }

        /// <summary>
        /// Sets the named setting from its ToString text. Unknown names are ignored.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            switch (name)
            {
                // The "R" format written by ToString round-trips the double exactly; text that is
                // not a number throws FormatException.
                case "ExternalAtten": m_ExternalAtten = double.Parse(val, CultureInfo.InvariantCulture); break;
                // Text "null" gives null, empty text gives an empty array, and anything else is
                // split at each comma, so "a,b" gives two IDs.
                case "ExtAmpCorIDs": m_ExtAmpCorIDs = (val == "null" ? null : val.Length == 0 ? new string[0] : Array.ConvertAll(val.Split(','), s => s)); break;
                case "ExternalCombCalibrationCorrections": m_ExternalCombCalibrationCorrections = (val == "null" ? null : val.Length == 0 ? new Guid[0] : Array.ConvertAll(val.Split(','), s => new Guid(s))); break;
            }
        }
    }
}
