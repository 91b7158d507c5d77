/*
 * Holds one step's signal generator settings and gives them value semantics and a text form. Clone
 * copies the three arrays so a copy can be edited apart from the original; Equals compares those
 * arrays by content, and GetHashCode leaves them out so equal objects still hash alike. ToString
 * and ParsePropertyFromString share names and formats (invariant culture, round-trip doubles,
 * comma-joined arrays), so each line ToString writes can be fed back to set that field again. The
 * Algorithm link is kept out of serialization, equality, hashing and the text form.
 */
using System;
using System.Globalization;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CRFSPlay
{
    /// <summary>
    /// The class ITimeStepDataInterface8 (with ITimeStepDataInterface to ITimeStepDataInterface7 below
    /// it) asks to be made from it: one time step of a signal generator playback, its waveform, output,
    /// triggers and routing. Starting values are the interfaces' RequestInitString values. ToString
    /// writes one "name=value" line per setting (arrays comma-separated, "null" when unset) and
    /// ParsePropertyFromString reads one such pair back.
    /// </summary>
    [Serializable]
    public class TimeStepData : ITimeStepDataInterface8, ICloneable
    {
        /// <summary>
        /// Starts empty, not null, so a fresh entry writes "ID=" and hashes a real string; a null
        /// set later through ID also writes "ID=", and that reads back as "", not null.
        /// </summary>
        private string m_ID = "";
        private double m_Amplitude;
        private double m_Frequency;
        /// <summary>
        /// The only constructor sets nothing, so these initializers are the sole starting values;
        /// fields without one start at 0, false or the enum's zero value.
        /// </summary>
        private CRFSWaveformType m_WaveformType = CRFSWaveformType.CW;
        private QUAVIRIXSourceRFIO m_RFPath = QUAVIRIXSourceRFIO.RFO_1;
        private CRFSModulationType m_ModulationType = CRFSModulationType.QAM;
        private double m_ModulationDepth;
        private double m_ModulationRate;
        private double m_Deviation;
        private double m_Duration;
        private int m_PlayCount;
        private bool m_RFBlankDuringTransition;
        /// <summary>
        /// Output starts on; it is the only flag that starts true.
        /// </summary>
        private bool m_RFOutputOn = true;
        private CRFSTriggerSource m_TriggerSource = CRFSTriggerSource.Free;
        private CRFSTriggerOutput m_TriggerOut = CRFSTriggerOutput.None;
        private CRFSTriggerOutSelection m_TriggerOutSelection = CRFSTriggerOutSelection.BeginningOfStep;
        private CRFSPlaybackMode m_PlaybackMode = CRFSPlaybackMode.Continuous;
        private double m_SampleRate;
        private double m_FrequencyOffset;
        private double m_RMS;
        private double m_RuntimeScaling;
        private byte m_PulseRouting;
        private byte m_ALCHoldRouting;
        private byte m_UserDefinedDataMarkRouting;
        private ushort m_MarkerPolarity;
        /// <summary>
        /// Arrays start empty rather than null, so ToString writes the name with nothing after '=',
        /// which ParsePropertyFromString reads back as an empty array, and two fresh entries
        /// compare equal through SequenceEqual.
        /// </summary>
        private bool[] m_ExternalTxOutOn = new bool[0];
        private double[] m_ExternalTxAmpCorrection = new double[0];
        private ExternalSignalInput m_ExternalInputHint = ExternalSignalInput.RFInputOutputOff;
        private double m_NoiseBW;
        private double m_NoiseRatio;
        /// <summary>
        /// These explicit zeros and false match what the other numeric fields and flags get by
        /// default.
        /// </summary>
        private double m_IqDelay = 0.0;
        private double m_IqGain = 0.0;
        private bool m_IqAdjust = false;
        private CRFSTriggerOutput m_PXITriggerOut = CRFSTriggerOutput.None;
        private CRFSTriggerOutSelection m_PXITriggerOutSelection = CRFSTriggerOutSelection.BeginningOfStep;
        private byte m_PXIDataMarkRouting;
        private int m_PXITriggerIndex;
        private double m_ImageShiftCustom = 0.0;
        private CRFSTriggerOutput m_Trigger2Out = CRFSTriggerOutput.None;
        private CRFSTriggerOutSelection m_Trigger2OutSelection = CRFSTriggerOutSelection.BeginningOfStep;
        private byte m_UserDefinedDataMarkRoutingForTrig2;
        private string[] m_ExtAmpCorIDs = new string[0];
        private CRFSTriggerOutput m_Trigger3Out = CRFSTriggerOutput.None;
        /// <summary>
        /// Unlike TriggerOutSelection and Trigger2OutSelection, which start at BeginningOfStep, the
        /// third trigger's selection starts at Ignore.
        /// </summary>
        private CRFSTriggerOutSelection m_Trigger3OutSelection = CRFSTriggerOutSelection.Ignore;
        private byte m_UserDefinedDataMarkRoutingForTrig3;

        /// <summary>
        /// Not written by serialization, so a deserialized entry has no Algorithm until one is set
        /// again. Clone copies the reference, and Equals, GetHashCode and ToString ignore it.
        /// </summary>
        [NonSerialized]
        private IPhysicsAlgorithm m_Algorithm;

        /// <summary>The algorithm of the parameters this entry belongs to; set before the parameters are written.</summary>
        public IPhysicsAlgorithm Algorithm
        {
            get { return m_Algorithm; }
            set { m_Algorithm = value; }
        }

        /// <summary>
        /// Does nothing: all starting values come from the field initializers.
        /// </summary>
        public TimeStepData()
        {
        }

        /// <summary>
        /// Setters store the value as given with no range checks.
        /// </summary>
        public string ID { get { return m_ID; } set { m_ID = value; } }
        public double Amplitude { get { return m_Amplitude; } set { m_Amplitude = value; } }
        public double Frequency { get { return m_Frequency; } set { m_Frequency = value; } }
        public CRFSWaveformType WaveformType { get { return m_WaveformType; } set { m_WaveformType = value; } }
        public QUAVIRIXSourceRFIO RFPath { get { return m_RFPath; } set { m_RFPath = value; } }
        public CRFSModulationType ModulationType { get { return m_ModulationType; } set { m_ModulationType = value; } }
        public double ModulationDepth { get { return m_ModulationDepth; } set { m_ModulationDepth = value; } }
        public double ModulationRate { get { return m_ModulationRate; } set { m_ModulationRate = value; } }
        public double Deviation { get { return m_Deviation; } set { m_Deviation = value; } }
        public double Duration { get { return m_Duration; } set { m_Duration = value; } }
        public int PlayCount { get { return m_PlayCount; } set { m_PlayCount = value; } }
        public bool RFBlankDuringTransition { get { return m_RFBlankDuringTransition; } set { m_RFBlankDuringTransition = value; } }
        public bool RFOutputOn { get { return m_RFOutputOn; } set { m_RFOutputOn = value; } }
        public CRFSTriggerSource TriggerSource { get { return m_TriggerSource; } set { m_TriggerSource = value; } }
        public CRFSTriggerOutput TriggerOut { get { return m_TriggerOut; } set { m_TriggerOut = value; } }
        public CRFSTriggerOutSelection TriggerOutSelection { get { return m_TriggerOutSelection; } set { m_TriggerOutSelection = value; } }
        public CRFSPlaybackMode PlaybackMode { get { return m_PlaybackMode; } set { m_PlaybackMode = value; } }
        public double SampleRate { get { return m_SampleRate; } set { m_SampleRate = value; } }
        public double FrequencyOffset { get { return m_FrequencyOffset; } set { m_FrequencyOffset = value; } }
        public double RMS { get { return m_RMS; } set { m_RMS = value; } }
        public double RuntimeScaling { get { return m_RuntimeScaling; } set { m_RuntimeScaling = value; } }
        public byte PulseRouting { get { return m_PulseRouting; } set { m_PulseRouting = value; } }
        public byte ALCHoldRouting { get { return m_ALCHoldRouting; } set { m_ALCHoldRouting = value; } }
        public byte UserDefinedDataMarkRouting { get { return m_UserDefinedDataMarkRouting; } set { m_UserDefinedDataMarkRouting = value; } }
        public ushort MarkerPolarity { get { return m_MarkerPolarity; } set { m_MarkerPolarity = value; } }
        /// <summary>
        /// Array setters keep the caller's array itself, so changing its elements afterwards
        /// changes this entry and its Equals result; Clone gives an independent copy. A null array
        /// is accepted and is written as "null".
        /// </summary>
        public bool[] ExternalTxOutOn { get { return m_ExternalTxOutOn; } set { m_ExternalTxOutOn = value; } }
        public double[] ExternalTxAmpCorrection { get { return m_ExternalTxAmpCorrection; } set { m_ExternalTxAmpCorrection = value; } }
        public ExternalSignalInput ExternalInputHint { get { return m_ExternalInputHint; } set { m_ExternalInputHint = value; } }
        public double NoiseBW { get { return m_NoiseBW; } set { m_NoiseBW = value; } }
        public double NoiseRatio { get { return m_NoiseRatio; } set { m_NoiseRatio = value; } }
        public double IqDelay { get { return m_IqDelay; } set { m_IqDelay = value; } }
        public double IqGain { get { return m_IqGain; } set { m_IqGain = value; } }
        public bool IqAdjust { get { return m_IqAdjust; } set { m_IqAdjust = value; } }
        public CRFSTriggerOutput PXITriggerOut { get { return m_PXITriggerOut; } set { m_PXITriggerOut = value; } }
        public CRFSTriggerOutSelection PXITriggerOutSelection { get { return m_PXITriggerOutSelection; } set { m_PXITriggerOutSelection = value; } }
        public byte PXIDataMarkRouting { get { return m_PXIDataMarkRouting; } set { m_PXIDataMarkRouting = value; } }
        public int PXITriggerIndex { get { return m_PXITriggerIndex; } set { m_PXITriggerIndex = value; } }
        public double ImageShiftCustom { get { return m_ImageShiftCustom; } set { m_ImageShiftCustom = value; } }
        public CRFSTriggerOutput Trigger2Out { get { return m_Trigger2Out; } set { m_Trigger2Out = value; } }
        public CRFSTriggerOutSelection Trigger2OutSelection { get { return m_Trigger2OutSelection; } set { m_Trigger2OutSelection = value; } }
        public byte UserDefinedDataMarkRoutingForTrig2 { get { return m_UserDefinedDataMarkRoutingForTrig2; } set { m_UserDefinedDataMarkRoutingForTrig2 = value; } }
        public string[] ExtAmpCorIDs { get { return m_ExtAmpCorIDs; } set { m_ExtAmpCorIDs = value; } }
        public CRFSTriggerOutput Trigger3Out { get { return m_Trigger3Out; } set { m_Trigger3Out = value; } }
        public CRFSTriggerOutSelection Trigger3OutSelection { get { return m_Trigger3OutSelection; } set { m_Trigger3OutSelection = value; } }
        public byte UserDefinedDataMarkRoutingForTrig3 { get { return m_UserDefinedDataMarkRoutingForTrig3; } set { m_UserDefinedDataMarkRoutingForTrig3 = value; } }

        /// <summary>
        /// Returns a copy that shares no array with this entry, so element changes on either side
        /// stay apart.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field, including the Algorithm reference; each array is
            // then cloned. Strings are immutable, so a shallow clone of the string array is
            // enough.
            TimeStepData copy = (TimeStepData)MemberwiseClone();
            // A null array stays null in the copy, since MemberwiseClone already copied the null.
            if (m_ExternalTxOutOn != null)
                copy.m_ExternalTxOutOn = (bool[])m_ExternalTxOutOn.Clone();
            if (m_ExternalTxAmpCorrection != null)
                copy.m_ExternalTxAmpCorrection = (double[])m_ExternalTxAmpCorrection.Clone();
            if (m_ExtAmpCorIDs != null)
                copy.m_ExtAmpCorIDs = (string[])m_ExtAmpCorIDs.Clone();
            return copy;
        }

        public override bool Equals(object obj)
        {
            // The as test also accepts subclass instances; any other type, or null, gives false.
            TimeStepData other = obj as TimeStepData;
            if (other == null)
                return false;
            // Compares every field except Algorithm, numbers with ==. Each array counts as equal
            // when both references are the same, which covers both null, or when both are non-null
            // with the same length and the same elements in order: {true} and {true,false} differ,
            // and a null array differs from an empty one.
            return m_ID == other.m_ID
                && m_Amplitude == other.m_Amplitude
                && m_Frequency == other.m_Frequency
                && m_WaveformType == other.m_WaveformType
                && m_RFPath == other.m_RFPath
                && m_ModulationType == other.m_ModulationType
                && m_ModulationDepth == other.m_ModulationDepth
                && m_ModulationRate == other.m_ModulationRate
                && m_Deviation == other.m_Deviation
                && m_Duration == other.m_Duration
                && m_PlayCount == other.m_PlayCount
                && m_RFBlankDuringTransition == other.m_RFBlankDuringTransition
                && m_RFOutputOn == other.m_RFOutputOn
                && m_TriggerSource == other.m_TriggerSource
                && m_TriggerOut == other.m_TriggerOut
                && m_TriggerOutSelection == other.m_TriggerOutSelection
                && m_PlaybackMode == other.m_PlaybackMode
                && m_SampleRate == other.m_SampleRate
                && m_FrequencyOffset == other.m_FrequencyOffset
                && m_RMS == other.m_RMS
                && m_RuntimeScaling == other.m_RuntimeScaling
                && m_PulseRouting == other.m_PulseRouting
                && m_ALCHoldRouting == other.m_ALCHoldRouting
                && m_UserDefinedDataMarkRouting == other.m_UserDefinedDataMarkRouting
                && m_MarkerPolarity == other.m_MarkerPolarity
                && (m_ExternalTxOutOn == other.m_ExternalTxOutOn || (m_ExternalTxOutOn != null && other.m_ExternalTxOutOn != null && System.Linq.Enumerable.SequenceEqual(m_ExternalTxOutOn, other.m_ExternalTxOutOn)))
                && (m_ExternalTxAmpCorrection == other.m_ExternalTxAmpCorrection || (m_ExternalTxAmpCorrection != null && other.m_ExternalTxAmpCorrection != null && System.Linq.Enumerable.SequenceEqual(m_ExternalTxAmpCorrection, other.m_ExternalTxAmpCorrection)))
                && m_ExternalInputHint == other.m_ExternalInputHint
                && m_NoiseBW == other.m_NoiseBW
                && m_NoiseRatio == other.m_NoiseRatio
                && m_IqDelay == other.m_IqDelay
                && m_IqGain == other.m_IqGain
                && m_IqAdjust == other.m_IqAdjust
                && m_PXITriggerOut == other.m_PXITriggerOut
                && m_PXITriggerOutSelection == other.m_PXITriggerOutSelection
                && m_PXIDataMarkRouting == other.m_PXIDataMarkRouting
                && m_PXITriggerIndex == other.m_PXITriggerIndex
                && m_ImageShiftCustom == other.m_ImageShiftCustom
                && m_Trigger2Out == other.m_Trigger2Out
                && m_Trigger2OutSelection == other.m_Trigger2OutSelection
                && m_UserDefinedDataMarkRoutingForTrig2 == other.m_UserDefinedDataMarkRoutingForTrig2
                && (m_ExtAmpCorIDs == other.m_ExtAmpCorIDs || (m_ExtAmpCorIDs != null && other.m_ExtAmpCorIDs != null && System.Linq.Enumerable.SequenceEqual(m_ExtAmpCorIDs, other.m_ExtAmpCorIDs)))
                && m_Trigger3Out == other.m_Trigger3Out
                && m_Trigger3OutSelection == other.m_Trigger3OutSelection
                && m_UserDefinedDataMarkRoutingForTrig3 == other.m_UserDefinedDataMarkRoutingForTrig3;
        }

        public override int GetHashCode()
        {
            // Folds each field in as hash * 31 + field hash, so field order matters; the int
            // arithmetic wraps in the default unchecked context. The three arrays are left out
            // because Equals compares them by content while an array's own GetHashCode goes by
            // reference, which would give equal entries different codes. A null ID counts as 0.
            int hash = 0;
            hash = hash * 31 + (m_ID == null ? 0 : m_ID.GetHashCode());
            hash = hash * 31 + m_Amplitude.GetHashCode();
            hash = hash * 31 + m_Frequency.GetHashCode();
            hash = hash * 31 + m_WaveformType.GetHashCode();
            hash = hash * 31 + m_RFPath.GetHashCode();
            hash = hash * 31 + m_ModulationType.GetHashCode();
            hash = hash * 31 + m_ModulationDepth.GetHashCode();
            hash = hash * 31 + m_ModulationRate.GetHashCode();
            hash = hash * 31 + m_Deviation.GetHashCode();
            hash = hash * 31 + m_Duration.GetHashCode();
            hash = hash * 31 + m_PlayCount.GetHashCode();
            hash = hash * 31 + m_RFBlankDuringTransition.GetHashCode();
            hash = hash * 31 + m_RFOutputOn.GetHashCode();
            hash = hash * 31 + m_TriggerSource.GetHashCode();
            hash = hash * 31 + m_TriggerOut.GetHashCode();
            hash = hash * 31 + m_TriggerOutSelection.GetHashCode();
            hash = hash * 31 + m_PlaybackMode.GetHashCode();
            hash = hash * 31 + m_SampleRate.GetHashCode();
            hash = hash * 31 + m_FrequencyOffset.GetHashCode();
            hash = hash * 31 + m_RMS.GetHashCode();
            hash = hash * 31 + m_RuntimeScaling.GetHashCode();
            hash = hash * 31 + m_PulseRouting.GetHashCode();
            hash = hash * 31 + m_ALCHoldRouting.GetHashCode();
            hash = hash * 31 + m_UserDefinedDataMarkRouting.GetHashCode();
            hash = hash * 31 + m_MarkerPolarity.GetHashCode();
            hash = hash * 31 + m_ExternalInputHint.GetHashCode();
            hash = hash * 31 + m_NoiseBW.GetHashCode();
            hash = hash * 31 + m_NoiseRatio.GetHashCode();
            hash = hash * 31 + m_IqDelay.GetHashCode();
            hash = hash * 31 + m_IqGain.GetHashCode();
            hash = hash * 31 + m_IqAdjust.GetHashCode();
            hash = hash * 31 + m_PXITriggerOut.GetHashCode();
            hash = hash * 31 + m_PXITriggerOutSelection.GetHashCode();
            hash = hash * 31 + m_PXIDataMarkRouting.GetHashCode();
            hash = hash * 31 + m_PXITriggerIndex.GetHashCode();
            hash = hash * 31 + m_ImageShiftCustom.GetHashCode();
            hash = hash * 31 + m_Trigger2Out.GetHashCode();
            hash = hash * 31 + m_Trigger2OutSelection.GetHashCode();
            hash = hash * 31 + m_UserDefinedDataMarkRoutingForTrig2.GetHashCode();
            hash = hash * 31 + m_Trigger3Out.GetHashCode();
            hash = hash * 31 + m_Trigger3OutSelection.GetHashCode();
            hash = hash * 31 + m_UserDefinedDataMarkRoutingForTrig3.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            // AppendLine ends each line with Environment.NewLine, giving one "Name=value" line per
            // field in declaration order; ID and the ID list are written without escaping.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ID=" + m_ID);
            // "R" with the invariant culture writes the shortest text that double.Parse maps back
            // to the same value, e.g. 2.4e9 prints as 2400000000, whatever the machine's decimal
            // separator.
            sb.AppendLine("Amplitude=" + m_Amplitude.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("Frequency=" + m_Frequency.ToString("R", CultureInfo.InvariantCulture));
            // Enums print their names; a value with no name prints as its number, which Enum.Parse
            // also accepts, so both read back.
            sb.AppendLine("WaveformType=" + m_WaveformType.ToString());
            sb.AppendLine("RFPath=" + m_RFPath.ToString());
            sb.AppendLine("ModulationType=" + m_ModulationType.ToString());
            sb.AppendLine("ModulationDepth=" + m_ModulationDepth.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("ModulationRate=" + m_ModulationRate.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("Deviation=" + m_Deviation.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("Duration=" + m_Duration.ToString("R", CultureInfo.InvariantCulture));
            // Integer types use the invariant culture too, so the digits read back with int.Parse,
            // byte.Parse or ushort.Parse in the same culture.
            sb.AppendLine("PlayCount=" + m_PlayCount.ToString(CultureInfo.InvariantCulture));
            // bool.ToString gives "True" or "False", which bool.Parse reads back.
            sb.AppendLine("RFBlankDuringTransition=" + m_RFBlankDuringTransition.ToString());
            sb.AppendLine("RFOutputOn=" + m_RFOutputOn.ToString());
            sb.AppendLine("TriggerSource=" + m_TriggerSource.ToString());
            sb.AppendLine("TriggerOut=" + m_TriggerOut.ToString());
            sb.AppendLine("TriggerOutSelection=" + m_TriggerOutSelection.ToString());
            sb.AppendLine("PlaybackMode=" + m_PlaybackMode.ToString());
            sb.AppendLine("SampleRate=" + m_SampleRate.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("FrequencyOffset=" + m_FrequencyOffset.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("RMS=" + m_RMS.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("RuntimeScaling=" + m_RuntimeScaling.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("PulseRouting=" + m_PulseRouting.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("ALCHoldRouting=" + m_ALCHoldRouting.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("UserDefinedDataMarkRouting=" + m_UserDefinedDataMarkRouting.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("MarkerPolarity=" + m_MarkerPolarity.ToString(CultureInfo.InvariantCulture));
            // Arrays are joined with commas and null writes as "null": {true,false} gives
            // "ExternalTxOutOn=True,False" and an empty array gives "ExternalTxOutOn=".
            sb.AppendLine("ExternalTxOutOn=" + (m_ExternalTxOutOn == null ? "null" : string.Join(",", Array.ConvertAll(m_ExternalTxOutOn, v => v.ToString()))));
            // Each element uses the same round-trip invariant form as the single doubles, e.g.
            // {1.5,-2} gives "1.5,-2".
            sb.AppendLine("ExternalTxAmpCorrection=" + (m_ExternalTxAmpCorrection == null ? "null" : string.Join(",", Array.ConvertAll(m_ExternalTxAmpCorrection, v => v.ToString("R", CultureInfo.InvariantCulture)))));
            sb.AppendLine("ExternalInputHint=" + m_ExternalInputHint.ToString());
            sb.AppendLine("NoiseBW=" + m_NoiseBW.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("NoiseRatio=" + m_NoiseRatio.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("IqDelay=" + m_IqDelay.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("IqGain=" + m_IqGain.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("IqAdjust=" + m_IqAdjust.ToString());
            sb.AppendLine("PXITriggerOut=" + m_PXITriggerOut.ToString());
            sb.AppendLine("PXITriggerOutSelection=" + m_PXITriggerOutSelection.ToString());
            sb.AppendLine("PXIDataMarkRouting=" + m_PXIDataMarkRouting.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("PXITriggerIndex=" + m_PXITriggerIndex.ToString(CultureInfo.InvariantCulture));
            sb.AppendLine("ImageShiftCustom=" + m_ImageShiftCustom.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("Trigger2Out=" + m_Trigger2Out.ToString());
            sb.AppendLine("Trigger2OutSelection=" + m_Trigger2OutSelection.ToString());
            sb.AppendLine("UserDefinedDataMarkRoutingForTrig2=" + m_UserDefinedDataMarkRoutingForTrig2.ToString(CultureInfo.InvariantCulture));
            // IDs are joined as they are, and ParsePropertyFromString splits at every comma in the
            // value.
            sb.AppendLine("ExtAmpCorIDs=" + (m_ExtAmpCorIDs == null ? "null" : string.Join(",", Array.ConvertAll(m_ExtAmpCorIDs, v => v))));
            sb.AppendLine("Trigger3Out=" + m_Trigger3Out.ToString());
            sb.AppendLine("Trigger3OutSelection=" + m_Trigger3OutSelection.ToString());
            sb.AppendLine("UserDefinedDataMarkRoutingForTrig3=" + m_UserDefinedDataMarkRoutingForTrig3.ToString(CultureInfo.InvariantCulture));
            return sb.ToString();
        }

        /// <summary>
        /// Sets the named setting from its ToString text. Unknown names are ignored.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            // Names are matched case-sensitively against those ToString writes. Text that fails to
            // parse throws (FormatException, or OverflowException for an integer out of range)
            // before the assignment, so the field keeps its old value.
            switch (name)
            {
                // The text is taken as is, so "ID=" from ToString gives "" and never null.
                case "ID": m_ID = val; break;
                // The invariant culture reads '.' as the decimal point and ',' as a group
                // separator, so "0,5" parses as 5, not 0.5.
                case "Amplitude": m_Amplitude = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Frequency": m_Frequency = double.Parse(val, CultureInfo.InvariantCulture); break;
                // Enum.Parse here is case-sensitive and throws ArgumentException for a name the
                // enum does not define.
                case "WaveformType": m_WaveformType = (CRFSWaveformType)Enum.Parse(typeof(CRFSWaveformType), val); break;
                case "RFPath": m_RFPath = (QUAVIRIXSourceRFIO)Enum.Parse(typeof(QUAVIRIXSourceRFIO), val); break;
                case "ModulationType": m_ModulationType = (CRFSModulationType)Enum.Parse(typeof(CRFSModulationType), val); break;
                case "ModulationDepth": m_ModulationDepth = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "ModulationRate": m_ModulationRate = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Deviation": m_Deviation = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Duration": m_Duration = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "PlayCount": m_PlayCount = int.Parse(val, CultureInfo.InvariantCulture); break;
                // bool.Parse ignores case and surrounding white space, so "true" and " True " both
                // give true.
                case "RFBlankDuringTransition": m_RFBlankDuringTransition = bool.Parse(val); break;
                case "RFOutputOn": m_RFOutputOn = bool.Parse(val); break;
                case "TriggerSource": m_TriggerSource = (CRFSTriggerSource)Enum.Parse(typeof(CRFSTriggerSource), val); break;
                case "TriggerOut": m_TriggerOut = (CRFSTriggerOutput)Enum.Parse(typeof(CRFSTriggerOutput), val); break;
                case "TriggerOutSelection": m_TriggerOutSelection = (CRFSTriggerOutSelection)Enum.Parse(typeof(CRFSTriggerOutSelection), val); break;
                case "PlaybackMode": m_PlaybackMode = (CRFSPlaybackMode)Enum.Parse(typeof(CRFSPlaybackMode), val); break;
                case "SampleRate": m_SampleRate = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "FrequencyOffset": m_FrequencyOffset = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "RMS": m_RMS = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "RuntimeScaling": m_RuntimeScaling = double.Parse(val, CultureInfo.InvariantCulture); break;
                // byte.Parse accepts 0 to 255; "256" throws OverflowException.
                case "PulseRouting": m_PulseRouting = byte.Parse(val, CultureInfo.InvariantCulture); break;
                case "ALCHoldRouting": m_ALCHoldRouting = byte.Parse(val, CultureInfo.InvariantCulture); break;
                case "UserDefinedDataMarkRouting": m_UserDefinedDataMarkRouting = byte.Parse(val, CultureInfo.InvariantCulture); break;
                // ushort.Parse accepts 0 to 65535.
                case "MarkerPolarity": m_MarkerPolarity = ushort.Parse(val, CultureInfo.InvariantCulture); break;
                // "null" gives a null array, empty text an empty one, and anything else is split
                // at commas with each piece parsed: "True,False" gives {true,false}. A piece that
                // is not a bool, such as the empty one in "True,", throws and leaves the old
                // array.
                case "ExternalTxOutOn": m_ExternalTxOutOn = (val == "null" ? null : val.Length == 0 ? new bool[0] : Array.ConvertAll(val.Split(','), s => bool.Parse(s))); break;
                // Same three cases, each piece parsed as an invariant double: "1.5,-2" gives
                // {1.5,-2.0}.
                case "ExternalTxAmpCorrection": m_ExternalTxAmpCorrection = (val == "null" ? null : val.Length == 0 ? new double[0] : Array.ConvertAll(val.Split(','), s => double.Parse(s, CultureInfo.InvariantCulture))); break;
                case "ExternalInputHint": m_ExternalInputHint = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val); break;
                case "NoiseBW": m_NoiseBW = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "NoiseRatio": m_NoiseRatio = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "IqDelay": m_IqDelay = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "IqGain": m_IqGain = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "IqAdjust": m_IqAdjust = bool.Parse(val); break;
                case "PXITriggerOut": m_PXITriggerOut = (CRFSTriggerOutput)Enum.Parse(typeof(CRFSTriggerOutput), val); break;
                case "PXITriggerOutSelection": m_PXITriggerOutSelection = (CRFSTriggerOutSelection)Enum.Parse(typeof(CRFSTriggerOutSelection), val); break;
                case "PXIDataMarkRouting": m_PXIDataMarkRouting = byte.Parse(val, CultureInfo.InvariantCulture); break;
                // Read with the invariant culture, matching the form ToString writes.
                case "PXITriggerIndex": m_PXITriggerIndex = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "ImageShiftCustom": m_ImageShiftCustom = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Trigger2Out": m_Trigger2Out = (CRFSTriggerOutput)Enum.Parse(typeof(CRFSTriggerOutput), val); break;
                case "Trigger2OutSelection": m_Trigger2OutSelection = (CRFSTriggerOutSelection)Enum.Parse(typeof(CRFSTriggerOutSelection), val); break;
                case "UserDefinedDataMarkRoutingForTrig2": m_UserDefinedDataMarkRoutingForTrig2 = byte.Parse(val, CultureInfo.InvariantCulture); break;
                // Pieces are kept as text, so "a,,b" gives three entries with an empty middle one,
                // and a whole value of "null" gives a null array rather than one entry with that
                // text.
                case "ExtAmpCorIDs": m_ExtAmpCorIDs = (val == "null" ? null : val.Length == 0 ? new string[0] : Array.ConvertAll(val.Split(','), s => s)); break;
                case "Trigger3Out": m_Trigger3Out = (CRFSTriggerOutput)Enum.Parse(typeof(CRFSTriggerOutput), val); break;
                case "Trigger3OutSelection": m_Trigger3OutSelection = (CRFSTriggerOutSelection)Enum.Parse(typeof(CRFSTriggerOutSelection), val); break;
                // The last name ToString writes; a name with no case here falls through the switch
                // and changes nothing.
                case "UserDefinedDataMarkRoutingForTrig3": m_UserDefinedDataMarkRoutingForTrig3 = byte.Parse(val, CultureInfo.InvariantCulture); break;
            }
        }
    }
}
