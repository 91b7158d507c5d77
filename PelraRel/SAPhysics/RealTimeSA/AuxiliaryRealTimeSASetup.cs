/*
 * Holds the settings of the auxiliary real time measurement and lets them be copied, compared and
 * turned into text and back. The algorithm reference is kept out of serialization, equality,
 * hashing and text, so two setups with different algorithms but equal settings are equal. ToString
 * and ParsePropertyFromString are paired, so every line ToString writes can be read back by the
 * parser.
 */
using System;
using System.Globalization;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// The class IAuxiliaryRealTimeSAInterface1 asks to be made from it: the settings of the
    /// auxiliary real time measurement run beside the main one. Starting values are the
    /// interface's RequestInitString values. ToString writes one "name=value" line per setting and
    /// ParsePropertyFromString reads one such pair back.
    /// </summary>
    [Serializable]
    public class AuxiliaryRealTimeSASetup : IAuxiliaryRealTimeSAInterface1, ICloneable
    {
        /// <summary>
        /// Zero is ActiveResults.None, so no result is active until flags are set.
        /// </summary>
        private ActiveResults m_ActiveResults = 0;
        private double m_IFBW = 1.0e6;
        private DetectorMode m_DetectorMode = DetectorMode.Peak;
        private uint m_SpectrogramOffset = 0;
        private DetectorMode m_PowerTraceDetectorMode = DetectorMode.Peak;
        private uint m_PowerVsTimeOffset = 0;
        private string m_CaptureName = "";
        private Guid m_CaptureID = Guid.Empty;
        /// <summary>
        /// Not serialized, so a deserialized setup has a null Algorithm until it is set again.
        /// </summary>
        [NonSerialized]
        private IPhysicsAlgorithm m_Algorithm;

        public AuxiliaryRealTimeSASetup()
        {
        }

        /// <summary>The algorithm of the parameters this setup belongs to.</summary>
        public IPhysicsAlgorithm Algorithm
        {
            get { return m_Algorithm; }
            set { m_Algorithm = value; }
        }

        public ActiveResults ActiveResults { get { return m_ActiveResults; } set { m_ActiveResults = value; } }
        public double IFBW { get { return m_IFBW; } set { m_IFBW = value; } }
        public DetectorMode DetectorMode { get { return m_DetectorMode; } set { m_DetectorMode = value; } }
        public uint SpectrogramOffset { get { return m_SpectrogramOffset; } set { m_SpectrogramOffset = value; } }
        public DetectorMode PowerTraceDetectorMode { get { return m_PowerTraceDetectorMode; } set { m_PowerTraceDetectorMode = value; } }
        public uint PowerVsTimeOffset { get { return m_PowerVsTimeOffset; } set { m_PowerVsTimeOffset = value; } }
        public string CaptureName { get { return m_CaptureName; } set { m_CaptureName = value; } }
        public Guid CaptureID { get { return m_CaptureID; } set { m_CaptureID = value; } }

        public object Clone()
        {
            // Every field except the algorithm is a value or an immutable string, so the copy is
            // independent; the copy and the original refer to the same algorithm.
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            AuxiliaryRealTimeSASetup other = obj as AuxiliaryRealTimeSASetup;
            if (other == null)
                return false;
            // String == compares CaptureName ordinally and by value; the algorithm is not
            // compared.
            return m_ActiveResults == other.m_ActiveResults
                && m_IFBW == other.m_IFBW
                && m_DetectorMode == other.m_DetectorMode
                && m_SpectrogramOffset == other.m_SpectrogramOffset
                && m_PowerTraceDetectorMode == other.m_PowerTraceDetectorMode
                && m_PowerVsTimeOffset == other.m_PowerVsTimeOffset
                && m_CaptureName == other.m_CaptureName
                && m_CaptureID == other.m_CaptureID;
        }

        public override int GetHashCode()
        {
            // Shifting the detector modes by 8 and 16 keeps two equal modes from cancelling: a
            // value v below 256 lands in different bits as v << 8 and v << 16. CaptureName is left
            // out, which only makes setups that differ by name alone share a hash.
            return m_ActiveResults.GetHashCode() ^ m_IFBW.GetHashCode() ^ ((int)m_DetectorMode << 8)
                ^ (int)m_SpectrogramOffset ^ ((int)m_PowerTraceDetectorMode << 16) ^ (int)m_PowerVsTimeOffset
                ^ m_CaptureID.GetHashCode();
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A flags value writes its names joined by ", ": 34 (Spectrum 2 plus FFT 32) writes
            // "Spectrum, FFT", and zero writes "None".
            sb.AppendLine("ActiveResults=" + m_ActiveResults.ToString());
            sb.AppendLine("IFBW=" + m_IFBW.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("DetectorMode=" + m_DetectorMode.ToString());
            sb.AppendLine("SpectrogramOffset=" + m_SpectrogramOffset.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("PowerTraceDetectorMode=" + m_PowerTraceDetectorMode.ToString());
            sb.AppendLine("PowerVsTimeOffset=" + m_PowerVsTimeOffset.ToString(CultureInfo.InvariantCulture));
            // Written as it stands, so an empty name gives a line ending right after "=".
            sb.AppendLine("CaptureName=" + m_CaptureName);
            sb.AppendLine("CaptureID=" + m_CaptureID.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Sets the named setting from its ToString text. Unknown names are ignored.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            switch (name)
            {
                // Enum.Parse reads back the comma-separated flag names ToString wrote, so
                // "Spectrum, FFT" gives 34 again.
                case "ActiveResults": m_ActiveResults = (ActiveResults)Enum.Parse(typeof(ActiveResults), val); break;
                case "IFBW": m_IFBW = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "DetectorMode": m_DetectorMode = (DetectorMode)Enum.Parse(typeof(DetectorMode), val); break;
                // uint.Parse throws on negative, non-numeric or too-large text.
                case "SpectrogramOffset": m_SpectrogramOffset = uint.Parse(val, CultureInfo.InvariantCulture); break;
                case "PowerTraceDetectorMode": m_PowerTraceDetectorMode = (DetectorMode)Enum.Parse(typeof(DetectorMode), val); break;
                case "PowerVsTimeOffset": m_PowerVsTimeOffset = uint.Parse(val, CultureInfo.InvariantCulture); break;
                case "CaptureName": m_CaptureName = val; break;
                // new Guid reads the hyphenated form Guid.ToString writes; other text throws
                // FormatException.
                case "CaptureID": m_CaptureID = new Guid(val); break;
            }
        }
    }
}
