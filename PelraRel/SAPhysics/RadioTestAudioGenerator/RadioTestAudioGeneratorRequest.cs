/*
 * Holds the settings for an audio test-signal generator request, and the values reported back when
 * it completes. RadioTestAudioGeneratorRequest creates a RadioTestAudioGeneratorParameters object
 * in its constructor and keeps every setting there. Each public property reads or writes that
 * object directly. PreviewSettings passes a clone of the parameters to the algorithm. Complete
 * subscriptions are forwarded to the algorithm under the parameters' Guid. CompleteEventArgs
 * carries a sample interval and actual amplitude and frequency values, set through its set
 * methods, and round-trips them through .NET serialization under fixed key names.
 */
namespace PelraRel.SAPhysics.RadioTestAudioGenerator
{
    using System;
    using PelraRel.Physics;

    using System.Runtime.Serialization;


    /// <summary>
    /// Event data whose four doubles are written only through the set methods and read through
    /// read-only properties; each stays 0 until set.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        /// <summary>
        /// Points at the instance itself after either constructor, or null when deserialization
        /// failed, so a null value marks an incomplete read.
        /// </summary>
        private ICompleteEventArgs m_CompleteEventArgs01;

        public ICompleteEventArgs CompleteEventArgs01
        {
            get
            {
                return m_CompleteEventArgs01;
            }
        }

        private double m_SampleInterval;
        public double SampleInterval
        {
            get { return m_SampleInterval; }
        }

        public void setSampleInterval(double arg)
        {
            m_SampleInterval = arg;
        }
        private double m_ActualAmplitude;
        public double ActualAmplitude
        {
            get { return m_ActualAmplitude; }
        }

        public void setActualAmplitude(double arg)
        {
            m_ActualAmplitude = arg;
        }
        private double m_ActualFrequency;
        public double ActualFrequency
        {
            get { return m_ActualFrequency; }
        }

        public void setActualFrequency(double arg)
        {
            m_ActualFrequency = arg;
        }
        private double m_ActualFrequency2;
        public double ActualFrequency2
        {
            get { return m_ActualFrequency2; }
        }

        public void setActualFrequency2(double arg)
        {
            m_ActualFrequency2 = arg;
        }

        public CompleteEventArgs()
        {
             m_CompleteEventArgs01 = this;
        }
        /// <summary>
        /// Deserialization constructor that reads the four values under the same keys GetObjectData
        /// writes. If any read throws, for example on a missing key, values read before it are
        /// kept, the rest stay 0, and CompleteEventArgs01 becomes null.
        /// </summary>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base (info, context)
        {
            try
            {
                m_CompleteEventArgs01 = this;
                m_SampleInterval = (double)info.GetValue("CompleteEventArgs+m_SampleInterval", typeof(double));
                m_ActualAmplitude = (double)info.GetValue("CompleteEventArgs+m_ActualAmplitude", typeof(double));
                m_ActualFrequency = (double)info.GetValue("CompleteEventArgs+m_ActualFrequency", typeof(double));
                m_ActualFrequency2 = (double)info.GetValue("CompleteEventArgs+m_ActualFrequency2", typeof(double));
            }
            catch
            {
                m_CompleteEventArgs01 = null;
            }
        }

        /// <summary>
        /// Declared with new to hide the base method. Because the class lists ISerializable again,
        /// calls through that interface reach this method. It stores the base data first, then the
        /// four values under keys prefixed with the class name.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("CompleteEventArgs+m_SampleInterval", m_SampleInterval);
            info.AddValue("CompleteEventArgs+m_ActualAmplitude", m_ActualAmplitude);
            info.AddValue("CompleteEventArgs+m_ActualFrequency", m_ActualFrequency);
            info.AddValue("CompleteEventArgs+m_ActualFrequency2", m_ActualFrequency2);
        }
    }

    /// <summary>
    /// The request for RadioTestAudioGenerator.
    /// </summary>
    public class RadioTestAudioGeneratorRequest : PhysicsRequest, IRadioTestAudioGeneratorRequest
    {
        public bool notifyFlag;

        /// <summary>
        /// Gets the physics parameters for this request.
        /// </summary>
        public RadioTestAudioGeneratorParameters PhysicsParameters
        {
            // Yields null if m_Parameters is not a RadioTestAudioGeneratorParameters; the
            // constructor assigns one, and every property below relies on it staying that type.
            get { return m_Parameters as RadioTestAudioGeneratorParameters; }
        }

        /// <summary>
        /// Allows preview of the values to be set.
        /// </summary>
        /// <returns>The event args indicating what will be set.</returns>
        public CompleteEventArgs PreviewSettings()
        {
            // The algorithm receives the result of Clone, not the request's own parameter object.
            // The result is cast with as, so any other return type gives null.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        /// <summary>
        /// Create the request using the given algorithm.
        /// </summary>
        /// <param name="algorithm">Algorithm to use when Perform is called.</param>
        public RadioTestAudioGeneratorRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // The parameters must exist before any property below is set and before their Guid is
            // read for the event client.
            m_Parameters = new RadioTestAudioGeneratorParameters();
            m_Parameters.Algorithm = m_algorithm;

            // set some initial conditions
            this.PhysicsParameters.SampleRate = 10000;
            this.PhysicsParameters.OutputChannel = OutputChannel.AudioOutput1;
            this.PhysicsParameters.OutputType = OutputType.Differential;
            this.PhysicsParameters.OutputOn = false;
            this.PhysicsParameters.OutputImpedance = OutputImpedance.Impedance50Ohm;
            this.PhysicsParameters.Amplitude = 5;
            this.PhysicsParameters.Frequency = 100;
            this.PhysicsParameters.FrequencySine2 = 100;
            this.PhysicsParameters.AmplitudeRatio = 100;
            this.PhysicsParameters.Waveform = WaveformType.Sine;
            this.PhysicsParameters.ResourceHandle = Guid.Empty;

            // Created last because it needs the Guid of the parameter object built above, the same
            // Guid that Complete uses when registering handlers.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }

        /// <summary>
        /// Each property from here on passes straight through to PhysicsParameters with no checks
        /// of its own, so any range rules are those of the parameters object.
        /// </summary>
        public double SampleRate
        {
            get { return this.PhysicsParameters.SampleRate; }
            set {  this.PhysicsParameters.SampleRate = value; }
        }

        public OutputChannel OutputChannel
        {
            get { return this.PhysicsParameters.OutputChannel; }
            set { this.PhysicsParameters.OutputChannel = value; }
        }

        public OutputType OutputType
        {
            get { return this.PhysicsParameters.OutputType; }
            set { this.PhysicsParameters.OutputType = value; }
        }

        public bool OutputOn
        {
            get { return this.PhysicsParameters.OutputOn; }
            set { this.PhysicsParameters.OutputOn = value; }
        }

        public OutputImpedance OutputImpedance
        {
            get { return this.PhysicsParameters.OutputImpedance; }
            set { this.PhysicsParameters.OutputImpedance = value; }
        }

        public double Amplitude
        {
            get { return this.PhysicsParameters.Amplitude; }
            set { this.PhysicsParameters.Amplitude = value; }
        }

        public double Frequency
        {
            get { return this.PhysicsParameters.Frequency; }
            set { this.PhysicsParameters.Frequency = value; }
        }

        public double FrequencySine2
        {
            get { return this.PhysicsParameters.FrequencySine2; }
            set { this.PhysicsParameters.FrequencySine2 = value; }
        }

        public double AmplitudeRatio
        {
            get { return this.PhysicsParameters.AmplitudeRatio; }
            set { this.PhysicsParameters.AmplitudeRatio = value; }
        }

        public WaveformType Waveform
        {
            get { return this.PhysicsParameters.Waveform; }
            set { this.PhysicsParameters.Waveform = value; }
        }

        public Guid ResourceHandle
        {
            get { return this.PhysicsParameters.ResourceHandle; }
            set { this.PhysicsParameters.ResourceHandle = value; }
        }

        /// <summary>
        /// Serializes adding and removing Complete handlers on this request.
        /// </summary>
        private Object m_eventLock = new Object();

        /// <summary>
        /// CompleteEventDelegate
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                
                System.Threading.Monitor.Enter(this.m_eventLock);
                // If the algorithm does not implement the events interface, the handler is simply
                // not registered and no error is raised.
                IRadioTestAudioGeneratorEventsAlgorithm algorithm = this.m_algorithm as IRadioTestAudioGeneratorEventsAlgorithm;
                if (algorithm != null)
                {
                    // Registers the handler under the parameters' Guid; remove passes the same
                    // Guid so the algorithm can match the pair.
                    algorithm.AddCompleteEventHandler(value, this.PhysicsParameters.Guid);
                
                }
                
                System.Threading.Monitor.Exit(this.m_eventLock);
            }

            remove
            {
                
                System.Threading.Monitor.Enter(this.m_eventLock);
                IRadioTestAudioGeneratorEventsAlgorithm algorithm = this.m_algorithm as IRadioTestAudioGeneratorEventsAlgorithm;
                if (algorithm != null)
                {
                    algorithm.RemoveCompleteEventHandler(value, this.PhysicsParameters.Guid);
                
                }
                
                System.Threading.Monitor.Exit(this.m_eventLock);
            }
        }

        /// <summary>
        /// Writes one Name=value line per setting, using the same names ParsePropertyFromString
        /// accepts; with the defaults it yields lines such as "Amplitude=5" and "Waveform=Sine".
        /// Numbers are formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("SampleRate=" + SampleRate.ToString());
            builder.AppendLine("OutputChannel=" + OutputChannel.ToString());
            builder.AppendLine("OutputType=" + OutputType.ToString());
            builder.AppendLine("OutputOn=" + OutputOn.ToString());
            builder.AppendLine("OutputImpedance=" + OutputImpedance.ToString());
            builder.AppendLine("Amplitude=" + Amplitude.ToString());
            builder.AppendLine("Frequency=" + Frequency.ToString());
            builder.AppendLine("FrequencySine2=" + FrequencySine2.ToString());
            builder.AppendLine("AmplitudeRatio=" + AmplitudeRatio.ToString());
            builder.AppendLine("Waveform=" + Waveform.ToString());
            builder.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
            return builder.ToString();
        }

        /// <summary>
        /// Sets one property from its text form. Names are compared case-sensitively, and an
        /// unknown name is ignored. Parse errors are not caught, so bad text throws, such as a
        /// FormatException from Double.Parse. Example: ("Frequency", "250") sets Frequency to 250.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            if (String.Compare(name, "SampleRate") == 0)
            {
                // Double.Parse reads with the current culture, the same culture ToString writes
                // with.
                SampleRate = Double.Parse(val);
            }
            else if (String.Compare(name, "OutputChannel") == 0)
            {
                // Enum.Parse accepts a member name or its numeric value, and is case-sensitive in
                // this overload.
                OutputChannel = (OutputChannel)Enum.Parse(typeof(OutputChannel), val);
            }
            else if (String.Compare(name, "OutputType") == 0)
            {
                OutputType = (OutputType)Enum.Parse(typeof(OutputType), val);
            }
            else if (String.Compare(name, "OutputOn") == 0)
            {
                OutputOn = Boolean.Parse(val);
            }
            else if (String.Compare(name, "OutputImpedance") == 0)
            {
                OutputImpedance = (OutputImpedance)Enum.Parse(typeof(OutputImpedance), val);
            }
            else if (String.Compare(name, "Amplitude") == 0)
            {
                Amplitude = Double.Parse(val);
            }
            else if (String.Compare(name, "Frequency") == 0)
            {
                Frequency = Double.Parse(val);
            }
            else if (String.Compare(name, "FrequencySine2") == 0)
            {
                FrequencySine2 = Double.Parse(val);
            }
            else if (String.Compare(name, "AmplitudeRatio") == 0)
            {
                AmplitudeRatio = Double.Parse(val);
            }
            else if (String.Compare(name, "Waveform") == 0)
            {
                Waveform = (WaveformType)Enum.Parse(typeof(WaveformType), val);
            }
            else if (String.Compare(name, "ResourceHandle") == 0)
            {
                // The Guid constructor throws FormatException for text that is not in a Guid
                // format.
                ResourceHandle = new Guid(val);
            }
        }
    }
}
