/*
 * Builds a power-ranging request that owns a PowerRangingParameters object in the inherited
 * m_Parameters and exposes each setting as a property that reads and writes that object. Complete
 * event subscriptions are forwarded to the algorithm under the parameters' Guid. PreviewSettings
 * asks the algorithm what a run would give using a clone of the current settings. ToString and
 * ParsePropertyFromString form a text round trip: ToString writes one Name=value line per setting
 * with comma-separated array elements, and ParsePropertyFromString takes one name with its value
 * text and assigns the matching property.
 */
using System;
using System.Text;
using System.Globalization;
using PelraRel.Physics;
using PelraRel.SAPhysics.PowerAcquisition;

namespace PelraRel.SAPhysics.PowerRanging
{
    public class PowerRangingRequest : PhysicsRequest, IPowerRangingRequest4
    {
        #region Private data fields
        /// <summary>
        /// Guards the Complete add and remove accessors so concurrent subscriptions reach the
        /// algorithm one at a time.
        /// </summary>
        private object m_eventLock = new object();
        public bool notifyFlag = false;
        #endregion

        #region Ctor

        public PowerRangingRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // The parameters must exist before their Guid is read below, and Algorithm is set so
            // the parameters refer to the same algorithm as the request.
            m_Parameters = new PowerRangingParameters();
            m_Parameters.Algorithm = m_algorithm;
            // Loss data and signal inputs start null, which ToString writes as no ExternalLossData
            // entry and an empty SignalInput value.
            PhysicsParameters.ExternalLossData = null;
            PhysicsParameters.SignalInput= null;

            // The client event support is keyed by the same Guid that the Complete accessors pass
            // to the algorithm, and it is typed to CompleteEventArgs.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }
        #endregion

        #region PhysicsParameters
        public PowerRangingParameters PhysicsParameters
        {
            // The as cast yields null if m_Parameters holds another type, in which case every
            // forwarding property below throws NullReferenceException.
            get { return m_Parameters as PowerRangingParameters; }
        }

        public CompleteEventArgs PreviewSettings()
        {
            // A clone is passed rather than the live parameters, and the reply is cast with as, so
            // this returns null when the algorithm answers with something other than
            // CompleteEventArgs.
            return m_algorithm.PreviewSettings((IPhysicsParameters)m_Parameters.Clone() as PhysicsParameters) as
                CompleteEventArgs;
        }

        #endregion

        #region IPowerRanging Members

        /// <summary>
        /// None of these properties holds state of its own; each value lives in PhysicsParameters,
        /// so ToString and parsing see whatever was set either here or on the parameters directly.
        /// </summary>
        public PowerRangingMode[] RangingMode
        {
            get { return PhysicsParameters.RangingMode; }
            set { PhysicsParameters.RangingMode = value; }
        }

        public double[] PeakPower
        {
            get { return PhysicsParameters.PeakPower; }
            set { PhysicsParameters.PeakPower = value; }
        }

        public double[] PeakToAveragePowerRatio
        {
            get { return PhysicsParameters.PeakToAveragePowerRatio; }
            set { PhysicsParameters.PeakToAveragePowerRatio = value; }
        }

        public double[] MixerLevelOffset
        {
            get { return PhysicsParameters.MixerLevelOffset; }
            set { PhysicsParameters.MixerLevelOffset = value; }
        }

        public double[] CenterFrequency
        {
            get { return PhysicsParameters.CenterFrequency; }
            set { PhysicsParameters.CenterFrequency = value; }
        }

        public int NumAcquisitions
        {
            get { return PhysicsParameters.NumAcquisitions; }
            set { PhysicsParameters.NumAcquisitions = value; }
        }

        public double[] FrontEndGain
        {
            get { return PhysicsParameters.FrontEndGain; }
            set { PhysicsParameters.FrontEndGain = value; }
        }

        public LossData[] ExternalLossData
        {
            get { return PhysicsParameters.ExternalLossData; }
            set
            {
                // The setter only replaces the stored reference; nothing is validated or copied
                // here.
                PhysicsParameters.ExternalLossData = value;
            }
        }

        public SignalInput[] SignalInput
        {
            get { return PhysicsParameters.SignalInput; }
            set
            {
                PhysicsParameters.SignalInput = value;
            }
        }

        #endregion

        #region IPowerRangingEvents Members

        public event CompleteEventHandler Complete
        {
            add
            {
                // Exit is in a finally block, so an exception from the algorithm call still
                // releases the lock and does not block later add or remove calls.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // If the algorithm does not implement IPowerRangingEventsAlgorithm, the
                    // subscription is silently ignored: no error is raised and the handler is not
                    // kept anywhere in this class.
                    IPowerRangingEventsAlgorithm algorithmEvents = m_algorithm as IPowerRangingEventsAlgorithm;
                    if (algorithmEvents != null)
                    {
                        algorithmEvents.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IPowerRangingEventsAlgorithm algorithmEvents = m_algorithm as IPowerRangingEventsAlgorithm;
                    if (algorithmEvents != null)
                    {
                        // Removal passes the same Guid as add, so a handler is removed under the
                        // key it was added with.
                        algorithmEvents.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        #endregion

        #region SerializableParameters Methods

        public override string ToString()
        {
            // Every setting except ExternalLossData gets its own line even when null. Null and
            // empty arrays both give Name= with nothing after it, which parsing turns back into
            // null. For example, PeakPower {1.5, -3} gives PeakPower=1.5,-3.
            StringBuilder buf = new StringBuilder();

            if (RangingMode == null)
            {
                buf.AppendLine("RangingMode=");
            }
            else
            {
                buf.Append("RangingMode=");
                // Enum values are written by member name so that Enum.Parse can read them back.
                for (int i = 0; i < RangingMode.Length; i++)
                {
                    // Double values below are written and parsed with the invariant culture, so
                    // they round-trip through Double.Parse whatever culture is in effect.
                    buf.Append((i > 0 ? "," : "") + RangingMode[i].ToString());
                }
                buf.AppendLine("");
            }
            if (PeakPower == null)
            {
                buf.AppendLine("PeakPower=");
            }
            else
            {
                buf.Append("PeakPower=");
                for (int i = 0; i < PeakPower.Length; i++)
                {
                    buf.Append((i > 0 ? "," : "") + PeakPower[i].ToString(CultureInfo.InvariantCulture));
                }
                buf.AppendLine("");
            }
            if (PeakToAveragePowerRatio == null)
            {
                buf.AppendLine("PeakToAveragePowerRatio=");
            }
            else
            {
                buf.Append("PeakToAveragePowerRatio=");
                for (int i = 0; i < PeakToAveragePowerRatio.Length; i++)
                {
                    buf.Append((i > 0 ? "," : "") + PeakToAveragePowerRatio[i].ToString(CultureInfo.InvariantCulture));
                }
                buf.AppendLine("");
            }
            if (MixerLevelOffset == null)
            {
                buf.AppendLine("MixerLevelOffset=");
            }
            else
            {
                buf.Append("MixerLevelOffset=");
                for (int i = 0; i < MixerLevelOffset.Length; i++)
                {
                    buf.Append((i > 0 ? "," : "") + MixerLevelOffset[i].ToString(CultureInfo.InvariantCulture));
                }
                buf.AppendLine("");
            }
            if (CenterFrequency == null)
            {
                buf.AppendLine("CenterFrequency=");
            }
            else
            {
                buf.Append("CenterFrequency=");
                for (int i = 0; i < CenterFrequency.Length; i++)
                {
                    buf.Append((i > 0 ? "," : "") + CenterFrequency[i].ToString(CultureInfo.InvariantCulture));
                }
                buf.AppendLine("");
            }
            {
                // NumAcquisitions is an int, so it has no null case and is always written, using
                // the current culture, which int.Parse also uses when reading.
                buf.AppendLine("NumAcquisitions=" + NumAcquisitions.ToString());
            }
            if (FrontEndGain == null)
            {
                buf.AppendLine("FrontEndGain=");
            }
            else
            {
                buf.Append("FrontEndGain=");
                for (int i = 0; i < FrontEndGain.Length; i++)
                {
                    buf.Append((i > 0 ? "," : "") + FrontEndGain[i].ToString(CultureInfo.InvariantCulture));
                }
                buf.AppendLine("");
            }
            // Each LossData is flattened into one comma-separated item by replacing '=' with '&',
            // line breaks with '|' and commas with '%'; for example the text Gain=1,2, a line
            // break, then Unit=dB becomes Gain&1%2|Unit&dB.
            if (ExternalLossData != null)
            {
                // first decides whether a comma goes before an item, so a null element still takes
                // its slot as an empty item between commas.
                bool first = true;
                buf.Append("ExternalLossData=");
                foreach (LossData p in ExternalLossData)
                {
                    if (!first)
                    {
                        buf.Append(",");
                    }
                    else
                    {
                        first = false;
                    }
                    if (p != null)
                    {
                        buf.Append(p.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                    }
                }
            }
            // This line break sits outside the null test: it ends the ExternalLossData line, or,
            // when the list is null, writes an empty line and no ExternalLossData entry at all.
            buf.AppendLine("");
            if (SignalInput == null)
            {
                buf.AppendLine("SignalInput=");
            }
            else
            {
                buf.Append("SignalInput=");
                for (int i = 0; i < SignalInput.Length; i++)
                {
                    // SignalInput elements are written by enum name, matching the Enum.Parse used
                    // when reading.
                    buf.Append((i > 0 ? "," : "") + SignalInput[i].ToString());
                }
                buf.AppendLine("");
            }
            return buf.ToString();
        }

        public override void ParsePropertyFromString(string name, string val)
        {
            // Names are matched case-sensitively and at most one branch runs; a name matching none
            // of them is ignored without error.
            if (String.Compare(name, "RangingMode") == 0)
            {
                // Blank or whitespace-only text means null, mirroring what ToString writes for
                // null or empty arrays.
                if (val.Trim() == String.Empty)
                {
                    RangingMode = null;
                }
                else
                {
                    string[] strValues = val.Split(new char[] { ',' });
                    // An array is allocated only when the current one is null or has a different
                    // element count; otherwise the existing array is overwritten element by
                    // element. Enum.Parse throws on an unknown name, leaving earlier elements
                    // already replaced.
                    if ((RangingMode == null) || (RangingMode.Length != strValues.Length))
                    {
                        RangingMode = new PowerRangingMode[strValues.Length];
                    }
                    // The loop bound is the array's length, which equals strValues.Length after
                    // the check above.
                    for (int i = 0; i < RangingMode.Length; i++)
                    {
                        RangingMode[i] = (PowerRangingMode)Enum.Parse(typeof(PowerRangingMode), strValues[i]);
                    }
                }
            }
            else
                if (String.Compare(name, "PeakPower") == 0)
                {
                    if (val.Trim() == String.Empty)
                    {
                        PeakPower = null;
                    }
                    else
                    {
                        // Example: '1.5,-3' splits into two strings; with PeakPower null, a
                        // double[2] is assigned and filled with 1.5 and -3. Parsing uses the
                        // invariant culture to match ToString, and a malformed element throws
                        // FormatException after earlier elements have been written.
                        string[] strValues = val.Split(new char[] { ',' });
                        if ((PeakPower == null) || (PeakPower.Length != strValues.Length))
                        {
                            PeakPower = new double[strValues.Length];
                        }
                        for (int i = 0; i < PeakPower.Length; i++)
                        {
                            PeakPower[i] = Double.Parse(strValues[i], CultureInfo.InvariantCulture);
                        }
                    }
                }
                else
                    if (String.Compare(name, "PeakToAveragePowerRatio") == 0)
                    {
                        if (val.Trim() == String.Empty)
                        {
                            PeakToAveragePowerRatio = null;
                        }
                        else
                        {
                            string[] strValues = val.Split(new char[] { ',' });
                            if ((PeakToAveragePowerRatio == null) || (PeakToAveragePowerRatio.Length != strValues.Length))
                            {
                                PeakToAveragePowerRatio = new double[strValues.Length];
                            }
                            for (int i = 0; i < PeakToAveragePowerRatio.Length; i++)
                            {
                                PeakToAveragePowerRatio[i] = Double.Parse(strValues[i], CultureInfo.InvariantCulture);
                            }
                        }
                    }
                    else
                        if (String.Compare(name, "MixerLevelOffset") == 0)
                        {
                            if (val.Trim() == String.Empty)
                            {
                                MixerLevelOffset = null;
                            }
                            else
                            {
                                string[] strValues = val.Split(new char[] { ',' });
                                if ((MixerLevelOffset == null) || (MixerLevelOffset.Length != strValues.Length))
                                {
                                    MixerLevelOffset = new double[strValues.Length];
                                }
                                for (int i = 0; i < MixerLevelOffset.Length; i++)
                                {
                                    MixerLevelOffset[i] = Double.Parse(strValues[i], CultureInfo.InvariantCulture);
                                }
                            }
                        }
                        else
                            if (String.Compare(name, "CenterFrequency") == 0)
                            {
                                if (val.Trim() == String.Empty)
                                {
                                    CenterFrequency = null;
                                }
                                else
                                {
                                    string[] strValues = val.Split(new char[] { ',' });
                                    if ((CenterFrequency == null) || (CenterFrequency.Length != strValues.Length))
                                    {
                                        CenterFrequency = new double[strValues.Length];
                                    }
                                    for (int i = 0; i < CenterFrequency.Length; i++)
                                    {
                                        CenterFrequency[i] = Double.Parse(strValues[i], CultureInfo.InvariantCulture);
                                    }
                                }
                            }
                            else
                                if (String.Compare(name, "NumAcquisitions") == 0)
                                {
                                    // Unlike the array settings, an empty or non-numeric value
                                    // throws here instead of meaning null.
                                    NumAcquisitions = int.Parse(val);
                                }
                                else
                                    if (String.Compare(name, "FrontEndGain") == 0)
                                    {
                                        if (val.Trim() == String.Empty)
                                        {
                                            FrontEndGain = null;
                                        }
                                        else
                                        {
                                            string[] strValues = val.Split(new char[] { ',' });
                                            if ((FrontEndGain == null) || (FrontEndGain.Length != strValues.Length))
                                            {
                                                FrontEndGain = new double[strValues.Length];
                                            }
                                            for (int i = 0; i < FrontEndGain.Length; i++)
                                            {
                                                FrontEndGain[i] = Double.Parse(strValues[i], CultureInfo.InvariantCulture);
                                            }
                                        }
                                    }
                                    else
                                        if (String.Compare(name, "ExternalLossData") == 0)
                                        {
                                            if (val.Trim() == String.Empty)
                                            {
                                                ExternalLossData = null;
                                            }
                                            else
                                            {
                                                // Unlike the other arrays, a new LossData array is
                                                // always created, with one slot per comma-separated
                                                // item.
                                                string[] strValues = val.Split(new char[] { ',' });
                                                ExternalLossData = new LossData[strValues.Length];
                                                for (int i = 0; i < strValues.Length; i++)
                                                {
                                                    // An empty item, which ToString writes for a null
                                                    // element, becomes a null entry.
                                                    if ((strValues[i] == null) || (strValues[i].Length == 0))
                                                    {
                                                        ExternalLossData[i] = null;
                                                    }
                                                    else
                                                    {
                                                        LossData p = new LossData();
                                                        // '|' separates the lines that ToString collapsed,
                                                        // each now a name&value pair.
                                                        string[] assignments = strValues[i].Split(new char[] { '|' });

                                                        foreach (string assign in assignments)
                                                        {
                                                            // The greedy name group takes everything up to the
                                                            // last '&', so 'A&B&1' gives name 'A&B' and value
                                                            // '1'. A piece with no '&', such as the empty one
                                                            // after a trailing line break, does not match and is
                                                            // skipped.
                                                            System.Text.RegularExpressions.Regex reg =
                                                                          new System.Text.RegularExpressions.Regex("(?<name>.+)&(?<value>.*)",
                                                                          System.Text.RegularExpressions.RegexOptions.IgnoreCase | // ignore case
                                                                          System.Text.RegularExpressions.RegexOptions.None);

                                                            System.Text.RegularExpressions.Match m = reg.Match(assign);
                                                            if (m.Success)
                                                            {
                                                                string paramName = m.Result("${name}");
                                                                // Only '%' is turned back into ','; the '&' that
                                                                // stood for '=' was consumed by the match.
                                                                string paramVal = m.Result("${value}").Replace("%", ","); //avoid comma
                                                                p.ParsePropertyFromString(paramName, paramVal);
                                                            }
                                                        }
                                                        // A LossData is stored even if none of its pieces
                                                        // matched, leaving it as the parameterless
                                                        // constructor made it.
                                                        ExternalLossData[i] = p;
                                                    }

                                                }
                                            }
                                        }
                                        else
                                            if (String.Compare(name, "SignalInput") == 0)
                                            {
                                                if (val.Trim() == String.Empty)
                                                {
                                                    SignalInput = null;
                                                }
                                                else
                                                {
                                                    string[] strValues = val.Split(new char[] { ',' });
                                                    if ((SignalInput == null) || (SignalInput.Length != strValues.Length))
                                                    {
                                                        // The full type name selects the enum rather than
                                                        // this class's SignalInput property.
                                                        SignalInput = new PelraRel.Physics.SignalInput[strValues.Length];
                                                    }
                                                    for (int i = 0; i < SignalInput.Length; i++)
                                                    {
                                                        // The same reuse-or-allocate rule as the other
                                                        // arrays applies; Enum.Parse throws on a name that
                                                        // is not a SignalInput member.
                                                        SignalInput[i] = (PelraRel.Physics.SignalInput)Enum.Parse(typeof(PelraRel.Physics.SignalInput), strValues[i]);
                                                    }
                                                }
                                            }
        }
        #endregion

    }
}
