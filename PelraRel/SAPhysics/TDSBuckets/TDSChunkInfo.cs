/*
 * Holds the FFT, filter and preselector settings of one TDS chunk as a serializable value object.
 * Equality and hashing cover all 18 fields, and Clone copies them by MemberwiseClone. ToString and
 * ParsePropertyFromString share the same names and invariant-culture formats, so splitting each
 * ToString line at its first '=' and passing both parts back restores the object. No setter checks
 * its value or adjusts another, so keeping the settings consistent is left to the caller.
 */
using System;
using System.Globalization;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.TDSBuckets
{
    /// <summary>
    /// The class ITDSChunkInfoInterface2 (with ITDSChunkInfoInterface1 and ITDSChunkInfoInterface below
    /// it) asks to be made from it: the FFT and filter setup of one TDS chunk. Starting values are
    /// the interfaces' RequestInitString values. ToString writes one "name=value" line per setting
    /// and ParsePropertyFromString reads one such pair back.
    /// </summary>
    [Serializable]
    public class TDSChunkInfo : ITDSChunkInfoInterface2, ICloneable
    {
        /// <summary>
        /// The defaults describe a 1024-point FFT whose usable bins span the full range 0 to 1023.
        /// Changing FFTSize through its setter leaves FirstUsableBin and LastUsableBin as they are.
        /// </summary>
        private double m_CenterFrequency = 500e6;
        private int m_FFTSize = 1024;
        private TDSEngine m_TDSEngineSelection = TDSEngine.TDSEngine0;
        private int m_NumberOfBinsPerRBW = 4;
        private int m_FirstUsableBin = 0;
        private int m_LastUsableBin = 1023;
        private int m_ResultFirstBin = 0;
        private double m_RBW = 120000;
        private double m_IFPreFilterBW = 22e6;
        private bool m_UseIFPrefilter = true;
        private RFPresel_BandLockEnum m_RFPresel_BandLock = RFPresel_BandLockEnum.None;
        private bool m_UseRFPreselector = false;
        private IFTypes m_IFType = IFTypes.WideBandIF;
        private EMIRBWTypes m_EMIRBWType = EMIRBWTypes.Gaussian6dB;
        private double m_IFGain = 0.0;
        private double m_FractionalBinsPerRBW = 0;
        private RFPresel_Filter_Selection m_RFPresel_FilterSelection = RFPresel_Filter_Selection.Normal;
        private bool m_BiasQPDOn = false;

        public TDSChunkInfo()
        {
        }

        /// <summary>
        /// Each property reads or writes its field directly, with no range check. A negative size,
        /// a bin past FFTSize, or a LastUsableBin below FirstUsableBin is stored as given.
        /// </summary>
        public double CenterFrequency { get { return m_CenterFrequency; } set { m_CenterFrequency = value; } }
        public int FFTSize { get { return m_FFTSize; } set { m_FFTSize = value; } }
        public TDSEngine TDSEngineSelection { get { return m_TDSEngineSelection; } set { m_TDSEngineSelection = value; } }
        public int NumberOfBinsPerRBW { get { return m_NumberOfBinsPerRBW; } set { m_NumberOfBinsPerRBW = value; } }
        public int FirstUsableBin { get { return m_FirstUsableBin; } set { m_FirstUsableBin = value; } }
        public int LastUsableBin { get { return m_LastUsableBin; } set { m_LastUsableBin = value; } }
        public int ResultFirstBin { get { return m_ResultFirstBin; } set { m_ResultFirstBin = value; } }
        public double RBW { get { return m_RBW; } set { m_RBW = value; } }
        public double IFPreFilterBW { get { return m_IFPreFilterBW; } set { m_IFPreFilterBW = value; } }
        public bool UseIFPrefilter { get { return m_UseIFPrefilter; } set { m_UseIFPrefilter = value; } }
        public RFPresel_BandLockEnum RFPresel_BandLock { get { return m_RFPresel_BandLock; } set { m_RFPresel_BandLock = value; } }
        public bool UseRFPreselector { get { return m_UseRFPreselector; } set { m_UseRFPreselector = value; } }
        public IFTypes IFType { get { return m_IFType; } set { m_IFType = value; } }
        public EMIRBWTypes EMIRBWType { get { return m_EMIRBWType; } set { m_EMIRBWType = value; } }
        public double IFGain { get { return m_IFGain; } set { m_IFGain = value; } }
        public double FractionalBinsPerRBW { get { return m_FractionalBinsPerRBW; } set { m_FractionalBinsPerRBW = value; } }
        public RFPresel_Filter_Selection RFPresel_FilterSelection { get { return m_RFPresel_FilterSelection; } set { m_RFPresel_FilterSelection = value; } }
        public bool BiasQPDOn { get { return m_BiasQPDOn; } set { m_BiasQPDOn = value; } }

        /// <summary>
        /// Every field is a number, bool or enum, so the shallow MemberwiseClone is already a fully
        /// independent copy. The result comes back as object, and callers cast it to TDSChunkInfo.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            // The as cast gives null both for null and for any other type, and both cases return
            // false. A subclass instance passes the cast and is compared on these fields only.
            TDSChunkInfo other = obj as TDSChunkInfo;
            if (other == null)
                return false;
            // The doubles are compared with exact ==, with no tolerance. A NaN in any double field
            // therefore makes the object unequal even to itself.
            return m_CenterFrequency == other.m_CenterFrequency
                && m_FFTSize == other.m_FFTSize
                && m_TDSEngineSelection == other.m_TDSEngineSelection
                && m_NumberOfBinsPerRBW == other.m_NumberOfBinsPerRBW
                && m_FirstUsableBin == other.m_FirstUsableBin
                && m_LastUsableBin == other.m_LastUsableBin
                && m_ResultFirstBin == other.m_ResultFirstBin
                && m_RBW == other.m_RBW
                && m_IFPreFilterBW == other.m_IFPreFilterBW
                && m_UseIFPrefilter == other.m_UseIFPrefilter
                && m_RFPresel_BandLock == other.m_RFPresel_BandLock
                && m_UseRFPreselector == other.m_UseRFPreselector
                && m_IFType == other.m_IFType
                && m_EMIRBWType == other.m_EMIRBWType
                && m_IFGain == other.m_IFGain
                && m_FractionalBinsPerRBW == other.m_FractionalBinsPerRBW
                && m_RFPresel_FilterSelection == other.m_RFPresel_FilterSelection
                && m_BiasQPDOn == other.m_BiasQPDOn;
        }

        public override int GetHashCode()
        {
            // Folds the same 18 fields that Equals compares, in the same order, so equal objects
            // hash alike. The multiply-by-31 steps wrap silently on overflow in the default
            // unchecked context. Example: with hash h after CenterFrequency, an FFTSize of 1024
            // gives h*31 + 1024, since an int hashes to itself.
            int hash = 0;
            hash = hash * 31 + m_CenterFrequency.GetHashCode();
            hash = hash * 31 + m_FFTSize.GetHashCode();
            hash = hash * 31 + m_TDSEngineSelection.GetHashCode();
            hash = hash * 31 + m_NumberOfBinsPerRBW.GetHashCode();
            hash = hash * 31 + m_FirstUsableBin.GetHashCode();
            hash = hash * 31 + m_LastUsableBin.GetHashCode();
            hash = hash * 31 + m_ResultFirstBin.GetHashCode();
            hash = hash * 31 + m_RBW.GetHashCode();
            hash = hash * 31 + m_IFPreFilterBW.GetHashCode();
            hash = hash * 31 + m_UseIFPrefilter.GetHashCode();
            hash = hash * 31 + m_RFPresel_BandLock.GetHashCode();
            hash = hash * 31 + m_UseRFPreselector.GetHashCode();
            hash = hash * 31 + m_IFType.GetHashCode();
            hash = hash * 31 + m_EMIRBWType.GetHashCode();
            hash = hash * 31 + m_IFGain.GetHashCode();
            hash = hash * 31 + m_FractionalBinsPerRBW.GetHashCode();
            hash = hash * 31 + m_RFPresel_FilterSelection.GetHashCode();
            hash = hash * 31 + m_BiasQPDOn.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            // Doubles use the round-trip "R" format with invariant culture, so parsing gives back
            // the same value under any locale. For example, the default CenterFrequency writes as
            // CenterFrequency=500000000. Enums and bools write their names, such as
            // TDSEngineSelection=TDSEngine0 and UseIFPrefilter=True. AppendLine ends each line
            // with Environment.NewLine.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("CenterFrequency=" + m_CenterFrequency.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("FFTSize=" + m_FFTSize.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("TDSEngineSelection=" + m_TDSEngineSelection.ToString());
            sb.AppendLine("NumberOfBinsPerRBW=" + m_NumberOfBinsPerRBW.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("FirstUsableBin=" + m_FirstUsableBin.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("LastUsableBin=" + m_LastUsableBin.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("ResultFirstBin=" + m_ResultFirstBin.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("RBW=" + m_RBW.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("IFPreFilterBW=" + m_IFPreFilterBW.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("UseIFPrefilter=" + m_UseIFPrefilter.ToString());
            sb.AppendLine("RFPresel_BandLock=" + m_RFPresel_BandLock.ToString());
            sb.AppendLine("UseRFPreselector=" + m_UseRFPreselector.ToString());
            sb.AppendLine("IFType=" + m_IFType.ToString());
            sb.AppendLine("EMIRBWType=" + m_EMIRBWType.ToString());
            sb.AppendLine("IFGain=" + m_IFGain.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("FractionalBinsPerRBW=" + m_FractionalBinsPerRBW.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("RFPresel_FilterSelection=" + m_RFPresel_FilterSelection.ToString());
            sb.AppendLine("BiasQPDOn=" + m_BiasQPDOn.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Sets the named setting from its ToString text. Unknown names are ignored.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            // Takes the name and value already split. A name that matches no case, including null,
            // changes nothing. Each call sets one field only, so restoring a whole object needs
            // one call per ToString line, and fields not named keep their current values.
            switch (name)
            {
                // double.Parse and int.Parse with invariant culture throw FormatException on bad
                // text and OverflowException on out-of-range numbers, and the field keeps its old
                // value. A null val throws ArgumentNullException.
                case "CenterFrequency": m_CenterFrequency = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "FFTSize": m_FFTSize = int.Parse(val, CultureInfo.InvariantCulture); break;
                // Enum.Parse accepts the member name that ToString writes, case-sensitively. It
                // also accepts a numeric string, which it casts even when no member has that
                // value.
                case "TDSEngineSelection": m_TDSEngineSelection = (TDSEngine)Enum.Parse(typeof(TDSEngine), val); break;
                case "NumberOfBinsPerRBW": m_NumberOfBinsPerRBW = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "FirstUsableBin": m_FirstUsableBin = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "LastUsableBin": m_LastUsableBin = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "ResultFirstBin": m_ResultFirstBin = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "RBW": m_RBW = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "IFPreFilterBW": m_IFPreFilterBW = double.Parse(val, CultureInfo.InvariantCulture); break;
                // bool.Parse accepts True or False in any letter case, with surrounding white
                // space; any other text throws FormatException.
                case "UseIFPrefilter": m_UseIFPrefilter = bool.Parse(val); break;
                case "RFPresel_BandLock": m_RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum), val); break;
                case "UseRFPreselector": m_UseRFPreselector = bool.Parse(val); break;
                case "IFType": m_IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val); break;
                case "EMIRBWType": m_EMIRBWType = (EMIRBWTypes)Enum.Parse(typeof(EMIRBWTypes), val); break;
                case "IFGain": m_IFGain = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "FractionalBinsPerRBW": m_FractionalBinsPerRBW = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "RFPresel_FilterSelection": m_RFPresel_FilterSelection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val); break;
                case "BiasQPDOn": m_BiasQPDOn = bool.Parse(val); break;
            }
        }
    }
}
