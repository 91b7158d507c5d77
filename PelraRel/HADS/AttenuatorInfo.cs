using System;
using System.Collections;
using System.Collections.Generic;
using PelraRel.Physics;


namespace HADS
{
    /// <summary>
    /// What one input attenuator offers: its range in dB, either a fixed step or a list of
    /// allowed values, whether it can be bypassed, the frequency range it serves and the signal
    /// inputs whose path can bypass it. HashTable holds the same values keyed by property name
    /// for the capability report.
    /// </summary>
    public class AttenuatorInfo
    {
        private readonly Hashtable m_HashTable = new Hashtable();

        public AttenuatorInfo(string name, double minAtten, double maxAtten, double step, bool bypassPresent,
                              double minFreq, double maxFreq, List<SignalInput> bypassInputs)
            : this(name, minAtten, maxAtten, step, null, bypassPresent, minFreq, maxFreq, bypassInputs)
        {
        }

        public AttenuatorInfo(string name, double minAtten, double maxAtten, List<double> options, bool bypassPresent,
                              double minFreq, double maxFreq, List<SignalInput> bypassInputs)
            : this(name, minAtten, maxAtten, 0.0, options, bypassPresent, minFreq, maxFreq, bypassInputs)
        {
        }

        private AttenuatorInfo(string name, double minAtten, double maxAtten, double step, List<double> options,
                               bool bypassPresent, double minFreq, double maxFreq, List<SignalInput> bypassInputs)
        {
            Name = name;
            MinAtten = minAtten;
            MaxAtten = maxAtten;
            Step = step;
            Options = (options == null) ? null : options.AsReadOnly();
            BypassPresent = bypassPresent;
            MinFreq = minFreq;
            MaxFreq = maxFreq;
            BypassInputs = (bypassInputs == null) ? new List<SignalInput>().AsReadOnly() : bypassInputs.AsReadOnly();

            m_HashTable["Name"] = Name;
            m_HashTable["MinAtten"] = MinAtten;
            m_HashTable["MaxAtten"] = MaxAtten;
            if (Options == null)
                m_HashTable["Step"] = Step;
            else
                m_HashTable["Options"] = options.ToArray();
            m_HashTable["BypassPresent"] = BypassPresent;
            m_HashTable["MinFreq"] = MinFreq;
            m_HashTable["MaxFreq"] = MaxFreq;
            m_HashTable["BypassInputs"] = bypassInputs == null ? new SignalInput[0] : bypassInputs.ToArray();
        }

        public string Name { get; private set; }
        public double MinAtten { get; private set; }
        public double MaxAtten { get; private set; }

        /// <summary>
        /// The step in dB; 0 when the attenuator takes only the values in Options.
        /// </summary>
        public double Step { get; private set; }

        /// <summary>
        /// The allowed values in dB, or null when any step of Step is allowed.
        /// </summary>
        public IList<double> Options { get; private set; }

        public bool BypassPresent { get; private set; }
        public double MinFreq { get; private set; }
        public double MaxFreq { get; private set; }
        public IList<SignalInput> BypassInputs { get; private set; }

        public Hashtable HashTable
        {
            get { return m_HashTable; }
        }
    }
}
