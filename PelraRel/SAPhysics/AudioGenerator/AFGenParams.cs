/*
 * Holds the settings of one audio generator entry and gives them value semantics. Clone, Equals
 * and the text form cover the seven settings, while the Algorithm link is neither serialized nor
 * compared. ToString writes numbers in the invariant culture with the round-trip "R" format, so
 * passing each name and value back to ParsePropertyFromString restores the same numbers whatever
 * the machine's culture.
 */
using System;
using System.Globalization;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AudioGenerator
{
    /// <summary>
    /// The class IAFGenParamsInterface asks to be made from it: one tone (or file/arbitrary data)
    /// generator of an audio output. Starting values are the interface's RequestInitString values.
    /// ToString writes one "name=value" line per setting (ArbData as comma-separated samples, "null" when unset) and
    /// ParsePropertyFromString reads one such pair back.
    /// </summary>
    [Serializable]
    public class AFGenParams : IAFGenParamsInterface, ICloneable
    {
        /// <summary>
        /// Duration starts at -1 and amplitude at 1; the other numbers start at 0 and the file name
        /// is empty.
        /// </summary>
        private double m_Duration = -1;
        private double m_StartDelay = 0.0;
        private double m_Amplitude = 1.0;
        private double m_Frequency;
        private string m_FileName = "";
        private AfGenType m_AfGenType;
        private float[] m_ArbData;

        /// <summary>
        /// Not serialized, so a deserialized copy has no algorithm until it is set again.
        /// </summary>
        [NonSerialized]
        private IPhysicsAlgorithm m_Algorithm;

        /// <summary>The algorithm of the parameters this entry belongs to; set before the parameters are written.</summary>
        public IPhysicsAlgorithm Algorithm
        {
            get { return m_Algorithm; }
            set { m_Algorithm = value; }
        }

        public AFGenParams()
        {
        }

        public double Duration { get { return m_Duration; } set { m_Duration = value; } }
        public double StartDelay { get { return m_StartDelay; } set { m_StartDelay = value; } }
        public double Amplitude { get { return m_Amplitude; } set { m_Amplitude = value; } }
        public double Frequency { get { return m_Frequency; } set { m_Frequency = value; } }
        public string FileName { get { return m_FileName; } set { m_FileName = value; } }
        public AfGenType AfGenType { get { return m_AfGenType; } set { m_AfGenType = value; } }
        public float[] ArbData { get { return m_ArbData; } set { m_ArbData = value; } }

        public object Clone()
        {
            // MemberwiseClone shares the Algorithm reference. The sample array is copied, so
            // changing the copy's samples leaves this object's samples alone.
            AFGenParams copy = (AFGenParams)MemberwiseClone();
            if (m_ArbData != null)
                copy.m_ArbData = (float[])m_ArbData.Clone();
            return copy;
        }

        public override bool Equals(object obj)
        {
            AFGenParams other = obj as AFGenParams;
            if (other == null)
                return false;
            // ArbData matches when both are the same reference (including both null) or both hold
            // the same samples in order; null against an empty array does not match.
            return m_Duration == other.m_Duration
                && m_StartDelay == other.m_StartDelay
                && m_Amplitude == other.m_Amplitude
                && m_Frequency == other.m_Frequency
                && m_FileName == other.m_FileName
                && m_AfGenType == other.m_AfGenType
                && (m_ArbData == other.m_ArbData || (m_ArbData != null && other.m_ArbData != null && System.Linq.Enumerable.SequenceEqual(m_ArbData, other.m_ArbData)));
        }

        /// <summary>
        /// ArbData is left out of the hash. Equal objects still hash alike, because Equals compares
        /// ArbData only in addition to the fields hashed here.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;
            hash = hash * 31 + m_Duration.GetHashCode();
            hash = hash * 31 + m_StartDelay.GetHashCode();
            hash = hash * 31 + m_Amplitude.GetHashCode();
            hash = hash * 31 + m_Frequency.GetHashCode();
            hash = hash * 31 + (m_FileName == null ? 0 : m_FileName.GetHashCode());
            hash = hash * 31 + m_AfGenType.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Duration=" + m_Duration.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("StartDelay=" + m_StartDelay.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("Amplitude=" + m_Amplitude.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("Frequency=" + m_Frequency.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("FileName=" + m_FileName);
            sb.AppendLine("AfGenType=" + m_AfGenType.ToString());
            // Example: samples {0.5, -1} are written as "ArbData=0.5,-1", an empty array writes
            // "ArbData=" and null writes "ArbData=null". ParsePropertyFromString tells these three
            // apart.
            sb.AppendLine("ArbData=" + (m_ArbData == null ? "null" : string.Join(",", Array.ConvertAll(m_ArbData, v => v.ToString("R", CultureInfo.InvariantCulture)))));
            return sb.ToString();
        }

        /// <summary>
        /// Sets the named setting from its ToString text. Unknown names are ignored.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            switch (name)
            {
                // double.Parse throws FormatException on bad text; settings parsed by earlier
                // calls stay as they were set.
                case "Duration": m_Duration = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "StartDelay": m_StartDelay = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Amplitude": m_Amplitude = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Frequency": m_Frequency = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "FileName": m_FileName = val; break;
                case "AfGenType": m_AfGenType = (AfGenType)Enum.Parse(typeof(AfGenType), val); break;
                // "null" gives no array, empty text gives an empty array, and anything else gives
                // one float per comma-separated item, so "0.5,-1" becomes {0.5f, -1f}.
                case "ArbData": m_ArbData = (val == "null" ? null : val.Length == 0 ? new float[0] : Array.ConvertAll(val.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture))); break;
            }
        }
    }
}
