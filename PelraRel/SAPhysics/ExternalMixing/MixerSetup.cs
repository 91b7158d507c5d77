/*
 * Holds one external mixer setup: eight-slot per-band arrays plus scalar limits, band table IDs
 * and IF settings, with value equality and a text form. The copy constructor, which Clone uses,
 * copies every array, and Clear resets the values in place. Equals compares everything except the
 * shadow arrays, and GetHashCode mixes a subset of the compared fields. ToString and Parse make a
 * text round trip that leaves out the shadows, AuxIFFrequency and IFPath.
 */
using System;
using System.Globalization;
using System.Text;

namespace PelraRel.SAPhysics.ExternalMixing
{
    /// <summary>
    /// Setup of an external mixer: which mixer (MixerID) and, per LO band, the harmonic, the LO
    /// doubler and the frequency limits the synthesizer builds its band tables from. LOBandID and
    /// LOBandSigID name the band tables built for this setup; the shadow arrays remember the
    /// harmonic and doubler arrays those tables were built from, so SetupArraysChanged tells when
    /// they no longer match.
    /// </summary>
    [Serializable]
    public class MixerSetup : ICloneable
    {
        /// <summary>Number of band slots every array holds.</summary>
        protected const int BandSlots = 8;

        /// <summary>
        /// The defaults describe no mixer: NONE, zero bands, zero band values and the IF input
        /// path, the same values Clear restores. Each array starts with BandSlots entries, but
        /// setters and Parse can replace it with one of another length.
        /// </summary>
        protected MixerSelection m_MixerID = MixerSelection.NONE;
        protected int m_NumBands;
        protected int[] m_Harmonic = new int[BandSlots];
        protected bool[] m_LODoubler = new bool[BandSlots];
        /// <summary>
        /// Within this class only SetupArraysChanged, the copy constructor and Clear touch the
        /// shadows; Equals, ToString and Parse leave them out.
        /// </summary>
        protected int[] m_HarmonicShadow = new int[BandSlots];
        protected bool[] m_LODoublerShadow = new bool[BandSlots];
        protected double[] m_MinFreq = new double[BandSlots];
        protected double[] m_MaxFreq = new double[BandSlots];
        protected double[] m_CutoffMinFreq = new double[BandSlots];
        protected double[] m_CutoffMaxFreq = new double[BandSlots];
        protected double[] m_LpfMinLoFreq = new double[BandSlots];
        protected double[] m_LpfMaxLoFreq = new double[BandSlots];
        protected double m_ClipMinFreq;
        protected double m_ClipMaxFreq;
        protected Guid m_LOBandID = Guid.Empty;
        protected Guid m_LOBandSigID = Guid.Empty;
        protected double m_MixerBias;
        protected double m_AuxIFFrequency;
        protected HADS.ExternalMixerIFPath m_IFPath = HADS.ExternalMixerIFPath.IFInput;

        public MixerSetup()
        {
        }

        /// <summary>
        /// Copies every value of setup; the arrays are copied, not shared.
        /// </summary>
        public MixerSetup(MixerSetup setup)
        {
            // A null setup leaves the new object with the field defaults instead of throwing.
            if (setup == null)
                return;
            m_MixerID = setup.m_MixerID;
            m_NumBands = setup.m_NumBands;
            // Array.Clone gives a new array of the same length. Its elements are value types, so
            // the copy and the source change independently.
            m_Harmonic = (int[])setup.m_Harmonic.Clone();
            m_LODoubler = (bool[])setup.m_LODoubler.Clone();
            m_HarmonicShadow = (int[])setup.m_HarmonicShadow.Clone();
            m_LODoublerShadow = (bool[])setup.m_LODoublerShadow.Clone();
            m_MinFreq = (double[])setup.m_MinFreq.Clone();
            m_MaxFreq = (double[])setup.m_MaxFreq.Clone();
            m_CutoffMinFreq = (double[])setup.m_CutoffMinFreq.Clone();
            m_CutoffMaxFreq = (double[])setup.m_CutoffMaxFreq.Clone();
            m_LpfMinLoFreq = (double[])setup.m_LpfMinLoFreq.Clone();
            m_LpfMaxLoFreq = (double[])setup.m_LpfMaxLoFreq.Clone();
            m_ClipMinFreq = setup.m_ClipMinFreq;
            m_ClipMaxFreq = setup.m_ClipMaxFreq;
            m_LOBandID = setup.m_LOBandID;
            m_LOBandSigID = setup.m_LOBandSigID;
            m_MixerBias = setup.m_MixerBias;
            m_AuxIFFrequency = setup.m_AuxIFFrequency;
            m_IFPath = setup.m_IFPath;
        }

        /// <summary>Number of band slots the per-band arrays hold.</summary>
        public int MaxBands
        {
            // Taken from the harmonic array, so it is BandSlots (8) unless Harmonic was assigned
            // or parsed with another length. NumBands is separate and is not checked against it.
            get { return m_Harmonic.Length; }
        }

        public virtual MixerSelection MixerID
        {
            get { return m_MixerID; }
            set { m_MixerID = value; }
        }

        public virtual int NumBands
        {
            get { return m_NumBands; }
            set { m_NumBands = value; }
        }

        /// <summary>
        /// The setter stores the caller's array itself, not a copy, so later edits to that array
        /// change this setup.
        /// </summary>
        public virtual int[] Harmonic
        {
            get { return m_Harmonic; }
            set { m_Harmonic = value; }
        }

        public virtual bool[] LODoubler
        {
            get { return m_LODoubler; }
            set { m_LODoubler = value; }
        }

        public virtual double[] MinFreq
        {
            get { return m_MinFreq; }
            set { m_MinFreq = value; }
        }

        public virtual double[] MaxFreq
        {
            get { return m_MaxFreq; }
            set { m_MaxFreq = value; }
        }

        public double[] CutoffMinFreq
        {
            get { return m_CutoffMinFreq; }
            set { m_CutoffMinFreq = value; }
        }

        public double[] CutoffMaxFreq
        {
            get { return m_CutoffMaxFreq; }
            set { m_CutoffMaxFreq = value; }
        }

        public double[] LpfMinLoFreq
        {
            get { return m_LpfMinLoFreq; }
            set { m_LpfMinLoFreq = value; }
        }

        public double[] LpfMaxLoFreq
        {
            get { return m_LpfMaxLoFreq; }
            set { m_LpfMaxLoFreq = value; }
        }

        public virtual double ClipMinFreq
        {
            get { return m_ClipMinFreq; }
            set { m_ClipMinFreq = value; }
        }

        public virtual double ClipMaxFreq
        {
            get { return m_ClipMaxFreq; }
            set { m_ClipMaxFreq = value; }
        }

        public virtual Guid LOBandID
        {
            get { return m_LOBandID; }
            set { m_LOBandID = value; }
        }

        public virtual Guid LOBandSigID
        {
            get { return m_LOBandSigID; }
            set { m_LOBandSigID = value; }
        }

        public virtual double MixerBias
        {
            get { return m_MixerBias; }
            set { m_MixerBias = value; }
        }

        /// <summary>IF frequency of the aux IF path (may be entered negative).</summary>
        public virtual double AuxIFFrequency
        {
            get { return m_AuxIFFrequency; }
            set { m_AuxIFFrequency = value; }
        }

        /// <summary>IF path of the mixer: the IF input (default), the aux IF path or the dual conversion path.</summary>
        public virtual HADS.ExternalMixerIFPath IFPath
        {
            get { return m_IFPath; }
            set { m_IFPath = value; }
        }

        /// <summary>
        /// True when the harmonic or LO doubler arrays differ from the ones the band tables were
        /// last built from (saved in the shadow arrays).
        /// </summary>
        public bool SetupArraysChanged()
        {
            // Indexes the doubler array and both shadow arrays with the same index, so they need
            // at least as many entries as Harmonic. Example: harmonics {2,4,...} against shadows
            // {2,6,...} return true at slot 1.
            for (int i = 0; i < MaxBands; i++)
            {
                if (m_Harmonic[i] != m_HarmonicShadow[i] || m_LODoubler[i] != m_LODoublerShadow[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Back to no mixer: every band value, both band table IDs and the shadows are cleared.
        /// </summary>
        public void Clear()
        {
            m_MixerID = MixerSelection.NONE;
            m_NumBands = 0;
            // Array.Clear zeroes each array in place and keeps its length, so callers still
            // holding an array reference see the cleared values.
            Array.Clear(m_Harmonic, 0, m_Harmonic.Length);
            Array.Clear(m_LODoubler, 0, m_LODoubler.Length);
            Array.Clear(m_HarmonicShadow, 0, m_HarmonicShadow.Length);
            Array.Clear(m_LODoublerShadow, 0, m_LODoublerShadow.Length);
            Array.Clear(m_MinFreq, 0, m_MinFreq.Length);
            Array.Clear(m_MaxFreq, 0, m_MaxFreq.Length);
            Array.Clear(m_CutoffMinFreq, 0, m_CutoffMinFreq.Length);
            Array.Clear(m_CutoffMaxFreq, 0, m_CutoffMaxFreq.Length);
            Array.Clear(m_LpfMinLoFreq, 0, m_LpfMinLoFreq.Length);
            Array.Clear(m_LpfMaxLoFreq, 0, m_LpfMaxLoFreq.Length);
            m_ClipMinFreq = 0.0;
            m_ClipMaxFreq = 0.0;
            m_LOBandID = Guid.Empty;
            m_LOBandSigID = Guid.Empty;
            m_MixerBias = 0.0;
            m_AuxIFFrequency = 0.0;
            m_IFPath = HADS.ExternalMixerIFPath.IFInput;
        }

        /// <summary>
        /// Goes through the copy constructor, so unless a subclass overrides this method, the
        /// result is a plain MixerSetup with its own arrays.
        /// </summary>
        public virtual object Clone()
        {
            return new MixerSetup(this);
        }

        public override bool Equals(object obj)
        {
            MixerSetup other = obj as MixerSetup;
            if (other == null)
                return false;
            // The shadow arrays are not compared, so setups that differ only in their shadows are
            // equal.
            return m_MixerID == other.m_MixerID
                && m_NumBands == other.m_NumBands
                && SameArray(m_Harmonic, other.m_Harmonic)
                && SameArray(m_LODoubler, other.m_LODoubler)
                && SameArray(m_MinFreq, other.m_MinFreq)
                && SameArray(m_MaxFreq, other.m_MaxFreq)
                && SameArray(m_CutoffMinFreq, other.m_CutoffMinFreq)
                && SameArray(m_CutoffMaxFreq, other.m_CutoffMaxFreq)
                && SameArray(m_LpfMinLoFreq, other.m_LpfMinLoFreq)
                && SameArray(m_LpfMaxLoFreq, other.m_LpfMaxLoFreq)
                && m_ClipMinFreq == other.m_ClipMinFreq
                && m_ClipMaxFreq == other.m_ClipMaxFreq
                && m_LOBandID == other.m_LOBandID
                && m_LOBandSigID == other.m_LOBandSigID
                && m_MixerBias == other.m_MixerBias
                && m_AuxIFFrequency == other.m_AuxIFFrequency
                && m_IFPath == other.m_IFPath;
        }

        public override int GetHashCode()
        {
            // Uses only MixerID, NumBands, the harmonics, the clip limits and LOBandID, all of
            // which Equals compares, so equal setups hash alike. Example: NONE (0) with NumBands 1
            // starts at 0 ^ 1 = 1. A first harmonic of 3 gives 1 * 31 + 3 = 34, and a second of 0
            // gives 1054. Overflow wraps in the default unchecked context.
            int hash = m_MixerID.GetHashCode() ^ m_NumBands;
            for (int i = 0; i < m_Harmonic.Length; i++)
                hash = hash * 31 + m_Harmonic[i];
            return hash ^ m_ClipMinFreq.GetHashCode() ^ m_ClipMaxFreq.GetHashCode() ^ m_LOBandID.GetHashCode();
        }

        private static bool SameArray<T>(T[] a, T[] b)
        {
            // Two null arrays are equal, and null against an array is not. Otherwise the lengths
            // must match and each element must be Equal; double.Equals treats NaN as equal to NaN,
            // unlike ==.
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                if (!a[i].Equals(b[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// One "name=value" line per setting; array values are comma separated. Parse reads back
        /// this text after the request escaping ('=' as '&amp;', new line as '|', ',' as '%').
        /// </summary>
        public override string ToString()
        {
            // Scalar doubles use the round-trip R format in invariant culture, so Parse reads the
            // same values whatever the machine culture. AuxIFFrequency and IFPath are not written,
            // so a parsed setup keeps their defaults.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("MixerID=" + m_MixerID.ToString());
            sb.AppendLine("NumBands=" + m_NumBands.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("Harmonic=" + Join(m_Harmonic));
            sb.AppendLine("LODoubler=" + Join(m_LODoubler));
            sb.AppendLine("MinFreq=" + Join(m_MinFreq));
            sb.AppendLine("MaxFreq=" + Join(m_MaxFreq));
            sb.AppendLine("CutoffMinFreq=" + Join(m_CutoffMinFreq));
            sb.AppendLine("CutoffMaxFreq=" + Join(m_CutoffMaxFreq));
            sb.AppendLine("LpfMinLoFreq=" + Join(m_LpfMinLoFreq));
            sb.AppendLine("LpfMaxLoFreq=" + Join(m_LpfMaxLoFreq));
            sb.AppendLine("ClipMinFreq=" + m_ClipMinFreq.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("ClipMaxFreq=" + m_ClipMaxFreq.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("LOBandID=" + m_LOBandID.ToString());
            sb.AppendLine("LOBandSigID=" + m_LOBandSigID.ToString());
            sb.AppendLine("MixerBias=" + m_MixerBias.ToString("R", CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        private static string Join<T>(T[] values)
        {
            // Convert.ToString with invariant culture writes numbers with a '.' decimal point and
            // bools as True or False, the forms Parse reads. Example: {2, 4, 0} becomes "2,4,0".
            string[] parts = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
                parts[i] = Convert.ToString(values[i], CultureInfo.InvariantCulture);
            return String.Join(",", parts);
        }

        /// <summary>
        /// Builds a setup from the escaped form of ToString that requests write
        /// ("name&amp;value" items separated by '|', commas in values as '%'). Unknown names are
        /// skipped; an empty text gives a new setup.
        /// </summary>
        public static MixerSetup Parse(string val)
        {
            MixerSetup setup = new MixerSetup();
            if (String.IsNullOrEmpty(val))
                return setup;
            // Each '|' item is one setting. An item without '&', such as an empty one after a
            // trailing '|', is skipped.
            foreach (string item in val.Split('|'))
            {
                // The last '&' splits the name from the value, so a value containing '&' would be
                // cut short.
                int sep = item.LastIndexOf('&');
                if (sep < 0)
                    continue;
                string name = item.Substring(0, sep);
                // Array values arrive as '%'-separated parts, and scalar settings take the first
                // part. Example: "Harmonic&2%4%0" gives Harmonic {2, 4, 0}, a three-slot array
                // that also makes MaxBands 3.
                string[] values = item.Substring(sep + 1).Split('%');
                string value = values[0];
                switch (name)
                {
                    // Enum.Parse, int.Parse, double.Parse and new Guid throw on malformed text,
                    // and nothing here catches it, so one bad item fails the whole Parse.
                    case "MixerID": setup.m_MixerID = (MixerSelection)Enum.Parse(typeof(MixerSelection), value); break;
                    case "NumBands": setup.m_NumBands = int.Parse(value, CultureInfo.InvariantCulture); break;
                    case "Harmonic": setup.m_Harmonic = Array.ConvertAll(values, s => int.Parse(s, CultureInfo.InvariantCulture)); break;
                    case "LODoubler": setup.m_LODoubler = Array.ConvertAll(values, bool.Parse); break;
                    case "MinFreq": setup.m_MinFreq = ParseDoubles(values); break;
                    case "MaxFreq": setup.m_MaxFreq = ParseDoubles(values); break;
                    case "CutoffMinFreq": setup.m_CutoffMinFreq = ParseDoubles(values); break;
                    case "CutoffMaxFreq": setup.m_CutoffMaxFreq = ParseDoubles(values); break;
                    case "LpfMinLoFreq": setup.m_LpfMinLoFreq = ParseDoubles(values); break;
                    case "LpfMaxLoFreq": setup.m_LpfMaxLoFreq = ParseDoubles(values); break;
                    case "ClipMinFreq": setup.m_ClipMinFreq = double.Parse(value, CultureInfo.InvariantCulture); break;
                    case "ClipMaxFreq": setup.m_ClipMaxFreq = double.Parse(value, CultureInfo.InvariantCulture); break;
                    case "LOBandID": setup.m_LOBandID = new Guid(value); break;
                    case "LOBandSigID": setup.m_LOBandSigID = new Guid(value); break;
                    case "MixerBias": setup.m_MixerBias = double.Parse(value, CultureInfo.InvariantCulture); break;
                }
            }
            return setup;
        }

        /// <summary>
        /// Every part must parse in invariant culture; an empty part throws FormatException.
        /// </summary>
        private static double[] ParseDoubles(string[] values)
        {
            return Array.ConvertAll(values, s => double.Parse(s, CultureInfo.InvariantCulture));
        }
    }
}
