// Stand-in for the instruments reached over VISA: a SCPI message instrument held in memory.
// A setting command "HEADER value" stores the value under the header; the query "HEADER?"
// answers it. Fixed answers (identity, options, limits such as "FREQ? MAX") are given when the
// instrument is attached. "*RST" clears the settings, "*CLS" the error queue, "*SAV n"/"*RCL n"
// save and recall the settings, "*OPC?" answers 1, "SYST:ERR?" pops the error queue
// ("+0,\"No error\"" when empty), "*ESR?" answers and clears the standard event status register
// (an error -1xx sets bit 5, -2xx bit 4, -3xx bit 3, -4xx bit 2). A query with no answer queues
// error -113 and the read times out. The operation status registers (STAT:OPER:COND?,
// STAT:OPER?) read 0, an idle and settled instrument, unless SetAnswer gives other values.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Ivi.Visa.Interop
{
    public class SimulatedInstrument
    {
        private static readonly Dictionary<string, SimulatedInstrument> sm_Bus =
            new Dictionary<string, SimulatedInstrument>(StringComparer.OrdinalIgnoreCase);

        private readonly Dictionary<string, string> m_Answers = new Dictionary<string, string>();
        private Dictionary<string, string> m_Settings = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, string>> m_Saved = new Dictionary<string, Dictionary<string, string>>();
        private readonly Queue<string> m_Errors = new Queue<string>();
        private readonly Queue<string> m_Output = new Queue<string>();
        private readonly List<string> m_Log = new List<string>();
        private int m_EventStatus;
        private readonly Dictionary<string, string> m_Rejected = new Dictionary<string, string>();

        public SimulatedInstrument(string address, string identity, string options)
        {
            Address = address;
            m_Answers["*IDN?"] = identity;
            m_Answers["*OPT?"] = options;
            m_Answers["STAT:OPER:COND?"] = "0";
            m_Answers["STAT:OPER?"] = "0";
            Remote = false;
        }

        public string Address { get; private set; }

        /// <summary>True while a session has sent commands; a go-to-local clears it.</summary>
        public bool Remote { get; internal set; }

        /// <summary>Every command written to the instrument, in order.</summary>
        public IList<string> Commands { get { return m_Log; } }

        /// <summary>Places the instrument on the stand-in bus at its address.</summary>
        public static SimulatedInstrument Attach(string address, string identity, string options)
        {
            SimulatedInstrument instrument = new SimulatedInstrument(address, identity, options);
            lock (sm_Bus) { sm_Bus[address] = instrument; }
            return instrument;
        }

        public static void Detach(string address)
        {
            lock (sm_Bus) { sm_Bus.Remove(address); }
        }

        internal static SimulatedInstrument Find(string address)
        {
            lock (sm_Bus)
            {
                SimulatedInstrument instrument;
                return sm_Bus.TryGetValue(address, out instrument) ? instrument : null;
            }
        }

        internal static List<string> Addresses()
        {
            lock (sm_Bus) { return new List<string>(sm_Bus.Keys); }
        }

        /// <summary>Fixed answer to a query, e.g. SetAnswer("FREQ? MAX", "3.2E9").</summary>
        public void SetAnswer(string query, string answer)
        {
            m_Answers[Normalize(query)] = answer;
        }

        /// <summary>Queues an instrument error ("code,\"message\"") as SYST:ERR? reports it.</summary>
        public void QueueError(int code, string message)
        {
            m_Errors.Enqueue(code.ToString(CultureInfo.InvariantCulture) + ",\"" + message + "\"");
            if (code <= -100 && code > -500)
            {
                m_EventStatus |= 32 >> ((-code / 100) - 1);
            }
        }

        /// <summary>
        /// Makes the instrument refuse a setting command: writing the header queues the error
        /// ("code,\"message\"") instead of storing the value, as for an out-of-range value.
        /// </summary>
        public void Reject(string header, int code, string message)
        {
            m_Rejected[Normalize(header)] = code.ToString(CultureInfo.InvariantCulture) + "|" + message;
        }

        /// <summary>Current value of a setting ("FREQ", "OUTP", ...), null when never set.</summary>
        public string Setting(string header)
        {
            string value;
            return m_Settings.TryGetValue(Normalize(header), out value) ? value : null;
        }

        private static string Normalize(string text)
        {
            string[] parts = text.Trim().ToUpperInvariant().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            return string.Join(" ", parts);
        }

        internal void Write(string data)
        {
            Remote = true;
            foreach (string raw in data.Split(new[] { ';', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string command = Normalize(raw);
                if (command.Length == 0)
                {
                    continue;
                }
                m_Log.Add(command);
                int space = command.IndexOf(' ');
                string header = space < 0 ? command : command.Substring(0, space);
                string argument = space < 0 ? string.Empty : command.Substring(space + 1);

                if (header.EndsWith("?"))
                {
                    Query(command, header.TrimEnd('?'));
                }
                else if (header == "*RST")
                {
                    m_Settings.Clear();
                }
                else if (header == "*CLS")
                {
                    m_Errors.Clear();
                    m_EventStatus = 0;
                }
                else if (header == "*SAV")
                {
                    m_Saved[argument] = new Dictionary<string, string>(m_Settings);
                }
                else if (header == "*RCL")
                {
                    Dictionary<string, string> saved;
                    if (m_Saved.TryGetValue(argument, out saved))
                    {
                        m_Settings = new Dictionary<string, string>(saved);
                    }
                    else
                    {
                        QueueError(-222, "Data out of range");
                    }
                }
                else if (m_Rejected.ContainsKey(header))
                {
                    string[] error = m_Rejected[header].Split(new[] { '|' }, 2);
                    QueueError(int.Parse(error[0], CultureInfo.InvariantCulture), error[1]);
                }
                else
                {
                    m_Settings[header] = argument;
                }
            }
        }

        private void Query(string command, string header)
        {
            string answer;
            if (header == "*OPC")
            {
                m_Output.Enqueue("1");
            }
            else if (header == "*ESR")
            {
                m_Output.Enqueue(m_EventStatus.ToString(CultureInfo.InvariantCulture));
                m_EventStatus = 0;
            }
            else if (header == "SYST:ERR" || header == "SYSTEM:ERROR")
            {
                m_Output.Enqueue(m_Errors.Count > 0 ? m_Errors.Dequeue() : "+0,\"No error\"");
            }
            else if (m_Answers.TryGetValue(command, out answer) || m_Settings.TryGetValue(header, out answer))
            {
                m_Output.Enqueue(answer);
            }
            else
            {
                QueueError(-113, "Undefined header");
            }
        }

        /// <summary>Next reply; null when the instrument has nothing to send (the read times out).</summary>
        internal string Read()
        {
            return m_Output.Count > 0 ? m_Output.Dequeue() : null;
        }

        internal void GoToLocal()
        {
            Remote = false;
        }
    }
}
