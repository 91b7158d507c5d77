/*
 * Holds a frequency mask trigger's settings as plain fields behind get/set properties and gives
 * the class value behaviour. Clone copies the four point arrays so a copy can be edited alone,
 * Equals compares every setting with arrays by content, and GetHashCode mixes only the scalar
 * settings. ToString and ParsePropertyFromString form a text round trip that writes numbers with
 * the invariant culture and doubles in round-trip format, so values read back exactly on any
 * locale. The Algorithm reference is the only field left out of serialization, equality and text.
 */
using System;
using System.Globalization;
using System.Text;
using PelraRel.Physics;
using PelraRel.SAPhysics.RealTimeSA;

namespace PelraRel.SAPhysics.FrequencyMaskTrigger
{
    /// <summary>
    /// The class IFrequencyMaskTriggerSetup2 asks to be made from it: the mask shape, the trigger
    /// criterion and the FFT window the mask is judged with. Starting values are the interface's
    /// RequestInitString values. ToString writes one "name=value" line per setting (arrays comma
    /// separated) and ParsePropertyFromString reads one such pair back.
    /// </summary>
    [Serializable]
    public class FrequencyMaskTriggerSetup : IFrequencyMaskTriggerSetup2, ICloneable
    {
        private int m_Size = 0;
        private int m_Offset = 0;
        private TriggerCriteriaEnum m_TriggerCriteria = TriggerCriteriaEnum.Enter;
        private TriggerMaskEnum m_TriggerMask = TriggerMaskEnum.Upper;
        /// <summary>
        /// ToString writes null point arrays as empty values, and ParsePropertyFromString turns
        /// empty values back into null.
        /// </summary>
        private double[] m_UpperFrequencyPoints = null;
        private double[] m_UpperAmplitudePoints = null;
        private double[] m_LowerFrequencyPoints = null;
        private double[] m_LowerAmplitudePoints = null;
        private FFTWindowType m_FFTWindow = FFTWindowType.Kaiser;
        private int m_FFTWindowLength = 1024;
        /// <summary>
        /// NonSerialized keeps m_Algorithm out of serialized data, so a deserialized copy has a
        /// null Algorithm until one is assigned. Clone, by contrast, shares the same reference.
        /// </summary>
        [NonSerialized]
        private IPhysicsAlgorithm m_Algorithm;

        public FrequencyMaskTriggerSetup()
        {
        }

        /// <summary>The algorithm of the parameters this setup belongs to.</summary>
        public IPhysicsAlgorithm Algorithm
        {
            get { return m_Algorithm; }
            set { m_Algorithm = value; }
        }

        public int Size { get { return m_Size; } set { m_Size = value; } }
        public int Offset { get { return m_Offset; } set { m_Offset = value; } }
        public TriggerCriteriaEnum TriggerCriteria { get { return m_TriggerCriteria; } set { m_TriggerCriteria = value; } }
        public TriggerMaskEnum TriggerMask { get { return m_TriggerMask; } set { m_TriggerMask = value; } }
        public double[] UpperFrequencyPoints { get { return m_UpperFrequencyPoints; } set { m_UpperFrequencyPoints = value; } }
        public double[] UpperAmplitudePoints { get { return m_UpperAmplitudePoints; } set { m_UpperAmplitudePoints = value; } }
        public double[] LowerFrequencyPoints { get { return m_LowerFrequencyPoints; } set { m_LowerFrequencyPoints = value; } }
        public double[] LowerAmplitudePoints { get { return m_LowerAmplitudePoints; } set { m_LowerAmplitudePoints = value; } }
        public FFTWindowType FFTWindow { get { return m_FFTWindow; } set { m_FFTWindow = value; } }
        public int FFTWindowLength { get { return m_FFTWindowLength; } set { m_FFTWindowLength = value; } }

        public object Clone()
        {
            // MemberwiseClone copies the scalars and the Algorithm reference. The arrays are then
            // replaced with copies, so editing the copy's points leaves this object's points
            // unchanged.
            FrequencyMaskTriggerSetup copy = (FrequencyMaskTriggerSetup)MemberwiseClone();
            copy.m_UpperFrequencyPoints = CopyOf(m_UpperFrequencyPoints);
            copy.m_UpperAmplitudePoints = CopyOf(m_UpperAmplitudePoints);
            copy.m_LowerFrequencyPoints = CopyOf(m_LowerFrequencyPoints);
            copy.m_LowerAmplitudePoints = CopyOf(m_LowerAmplitudePoints);
            return copy;
        }

        private static double[] CopyOf(double[] a)
        {
            // A shallow array Clone is a full copy here because the elements are doubles; null
            // stays null.
            return a == null ? null : (double[])a.Clone();
        }

        public override bool Equals(object obj)
        {
            FrequencyMaskTriggerSetup other = obj as FrequencyMaskTriggerSetup;
            if (other == null)
                return false;
            // Algorithm is not compared, so two setups with the same settings are equal whatever
            // algorithm they belong to.
            return m_Size == other.m_Size
                && m_Offset == other.m_Offset
                && m_TriggerCriteria == other.m_TriggerCriteria
                && m_TriggerMask == other.m_TriggerMask
                && SameArray(m_UpperFrequencyPoints, other.m_UpperFrequencyPoints)
                && SameArray(m_UpperAmplitudePoints, other.m_UpperAmplitudePoints)
                && SameArray(m_LowerFrequencyPoints, other.m_LowerFrequencyPoints)
                && SameArray(m_LowerAmplitudePoints, other.m_LowerAmplitudePoints)
                && m_FFTWindow == other.m_FFTWindow
                && m_FFTWindowLength == other.m_FFTWindowLength;
        }

        private static bool SameArray(double[] a, double[] b)
        {
            // Two nulls are equal but null and an empty array are not; for example, null against
            // new double[0] returns false.
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
            {
                // Plain != on doubles treats NaN as unequal to itself, so an array holding NaN
                // never equals any array, its own copy included.
                if (a[i] != b[i])
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Leaving the arrays out keeps the hash consistent with Equals, since equal setups
            // have equal scalars. For example, Size 5 and Offset 1 give 5 ^ 256 = 261 before the
            // enum terms and FFTWindowLength are XORed in.
            return m_Size ^ (m_Offset << 8) ^ ((int)m_TriggerCriteria << 16) ^ ((int)m_TriggerMask << 20)
                ^ ((int)m_FFTWindow << 24) ^ m_FFTWindowLength;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The invariant culture keeps the text independent of the machine's locale, matching
            // the invariant parse in ParsePropertyFromString.
            sb.AppendLine("Size=" + m_Size.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("Offset=" + m_Offset.ToString(CultureInfo.InvariantCulture));
            // Enum ToString writes the member name, which Enum.Parse reads back; that Enum.Parse
            // call is case-sensitive.
            sb.AppendLine("TriggerCriteria=" + m_TriggerCriteria.ToString());
            sb.AppendLine("TriggerMask=" + m_TriggerMask.ToString());
            sb.AppendLine("UpperFrequencyPoints=" + Join(m_UpperFrequencyPoints));
            sb.AppendLine("UpperAmplitudePoints=" + Join(m_UpperAmplitudePoints));
            sb.AppendLine("LowerFrequencyPoints=" + Join(m_LowerFrequencyPoints));
            sb.AppendLine("LowerAmplitudePoints=" + Join(m_LowerAmplitudePoints));
            sb.AppendLine("FFTWindow=" + m_FFTWindow.ToString());
            sb.AppendLine("FFTWindowLength=" + m_FFTWindowLength.ToString(CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        private static string Join(double[] values)
        {
            if (values == null)
                return "";
            string[] parts = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
                parts[i] = values[i].ToString("R", CultureInfo.InvariantCulture);
            return String.Join(",", parts);
        }

        private static double[] Split(string val)
        {
            if (String.IsNullOrEmpty(val))
                return null;
            // Each comma-separated piece must parse as a double; an empty piece, as in "1,,2",
            // makes double.Parse throw FormatException.
            return Array.ConvertAll(val.Split(','), s => double.Parse(s, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Sets the named setting from its ToString text. Unknown names are ignored; an empty
        /// array value gives null.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            // Names are matched case-sensitively. A value that fails int.Parse or Enum.Parse
            // throws before the field is assigned, leaving the old value in place.
            switch (name)
            {
                case "Size": m_Size = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "Offset": m_Offset = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "TriggerCriteria": m_TriggerCriteria = (TriggerCriteriaEnum)Enum.Parse(typeof(TriggerCriteriaEnum), val); break;
                case "TriggerMask": m_TriggerMask = (TriggerMaskEnum)Enum.Parse(typeof(TriggerMaskEnum), val); break;
                case "UpperFrequencyPoints": m_UpperFrequencyPoints = Split(val); break;
                case "UpperAmplitudePoints": m_UpperAmplitudePoints = Split(val); break;
                case "LowerFrequencyPoints": m_LowerFrequencyPoints = Split(val); break;
                case "LowerAmplitudePoints": m_LowerAmplitudePoints = Split(val); break;
                case "FFTWindow": m_FFTWindow = (FFTWindowType)Enum.Parse(typeof(FFTWindowType), val); break;
                case "FFTWindowLength": m_FFTWindowLength = int.Parse(val, CultureInfo.InvariantCulture); break;
            }
        }
    }
}
