/*
 * Holds the settings of a RadioTestAudioGenerator request and provides value equality, text
 * conversion, cloning and custom binary serialization for them. Each constructor and Clone point
 * m_RadioTestAudioGeneratorParams at the object itself, so the view the interface property hands
 * out always reads this object's fields. Equals, GetHashCode, ToString and the serialization pair
 * all cover the same eleven fields. Any new field must be added to each of them, and its
 * serialization key must be written and read under the same name.
 */
using System;
using System.Globalization;
using System.Text;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RadioTestAudioGenerator
{
    /// <summary>
    /// Parameters of a RadioTestAudioGenerator request: the resource, sample rate, output channel,
    /// type, state and impedance, and the waveform with its amplitude and frequencies.
    /// </summary>
    [Serializable]
    public class RadioTestAudioGeneratorParameters : PhysicsParameters, IRadioTestAudioGeneratorParams, ISerializable
    {
        /// <summary>
        /// The object seen through its own interface; it is reset in Clone because a copy made from
        /// the original would otherwise still refer to the original.
        /// </summary>
        protected IRadioTestAudioGeneratorParams m_RadioTestAudioGeneratorParams;
        public IRadioTestAudioGeneratorParams RadioTestAudioGeneratorParams { get { return m_RadioTestAudioGeneratorParams; } }

        #region Instance Data Members
        protected Guid m_ResourceHandle; public virtual Guid ResourceHandle { get { return m_ResourceHandle; } set { m_ResourceHandle = value; } }
        protected double m_SampleRate; public virtual double SampleRate { get { return m_SampleRate; } set { m_SampleRate = value; } }
        protected OutputChannel m_OutputChannel; public virtual OutputChannel OutputChannel { get { return m_OutputChannel; } set { m_OutputChannel = value; } }
        protected OutputType m_OutputType; public virtual OutputType OutputType { get { return m_OutputType; } set { m_OutputType = value; } }
        protected bool m_OutputOn; public virtual bool OutputOn { get { return m_OutputOn; } set { m_OutputOn = value; } }
        protected OutputImpedance m_OutputImpedance; public virtual OutputImpedance OutputImpedance { get { return m_OutputImpedance; } set { m_OutputImpedance = value; } }
        protected double m_Amplitude; public virtual double Amplitude { get { return m_Amplitude; } set { m_Amplitude = value; } }
        protected double m_Frequency; public virtual double Frequency { get { return m_Frequency; } set { m_Frequency = value; } }
        protected double m_FrequencySine2; public virtual double FrequencySine2 { get { return m_FrequencySine2; } set { m_FrequencySine2 = value; } }
        protected double m_AmplitudeRatio; public virtual double AmplitudeRatio { get { return m_AmplitudeRatio; } set { m_AmplitudeRatio = value; } }
        protected WaveformType m_Waveform; public virtual WaveformType Waveform { get { return m_Waveform; } set { m_Waveform = value; } }
        #endregion

        /// <summary>
        /// Goes through the static Equals, so two null references compare equal and a null never
        /// equals a non-null one.
        /// </summary>
        public static bool operator ==(RadioTestAudioGeneratorParameters obj1, RadioTestAudioGeneratorParameters obj2)
        {
            return RadioTestAudioGeneratorParameters.Equals(obj1, obj2);
        }

        public static bool operator !=(RadioTestAudioGeneratorParameters obj1, RadioTestAudioGeneratorParameters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Hides object.Equals(object, object). When both arguments are this type, the typed
        /// instance Equals is used. Otherwise o.Equals(o2) is used, and a non-null o against a null
        /// o2 reaches the instance Equals below with null, which returns false.
        /// </summary>
        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return o2 == null;
            else if (o is RadioTestAudioGeneratorParameters && o2 is RadioTestAudioGeneratorParameters)
                return ((RadioTestAudioGeneratorParameters)o).Equals((RadioTestAudioGeneratorParameters)o2);
            else
                return o.Equals(o2);
        }

        public override bool Equals(object obj)
        {
            // The null test below runs through the overloaded == and so through the static Equals,
            // which comes back into this method once with null; changing the static Equals must
            // keep that chain ending.
            RadioTestAudioGeneratorParameters other = obj as RadioTestAudioGeneratorParameters;
            if (other == null)
                return false;
            // object.Equals boxes each value and calls its own Equals, so two NaN doubles count as
            // equal here where == would not; enums compare by value and type.
            return object.Equals(m_ResourceHandle, other.m_ResourceHandle)
                && object.Equals(m_SampleRate, other.m_SampleRate)
                && object.Equals(m_OutputChannel, other.m_OutputChannel)
                && object.Equals(m_OutputType, other.m_OutputType)
                && object.Equals(m_OutputOn, other.m_OutputOn)
                && object.Equals(m_OutputImpedance, other.m_OutputImpedance)
                && object.Equals(m_Amplitude, other.m_Amplitude)
                && object.Equals(m_Frequency, other.m_Frequency)
                && object.Equals(m_FrequencySine2, other.m_FrequencySine2)
                && object.Equals(m_AmplitudeRatio, other.m_AmplitudeRatio)
                && object.Equals(m_Waveform, other.m_Waveform);
        }

        public override int GetHashCode()
        {
            // XOR of every field's hash; two fields with the same value and type cancel, so with
            // Frequency and FrequencySine2 both 1000 their part of the hash is zero.
            int hashCode = 0;
            hashCode ^= m_ResourceHandle.GetHashCode();
            hashCode ^= m_SampleRate.GetHashCode();
            hashCode ^= m_OutputChannel.GetHashCode();
            hashCode ^= m_OutputType.GetHashCode();
            hashCode ^= m_OutputOn.GetHashCode();
            hashCode ^= m_OutputImpedance.GetHashCode();
            hashCode ^= m_Amplitude.GetHashCode();
            hashCode ^= m_Frequency.GetHashCode();
            hashCode ^= m_FrequencySine2.GetHashCode();
            hashCode ^= m_AmplitudeRatio.GetHashCode();
            hashCode ^= m_Waveform.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Each line ends with Environment.NewLine, so the line ending follows the platform the
            // text is made on.
            sb.Append("ResourceHandle=" + (m_ResourceHandle == null ? "null" : m_ResourceHandle.ToString()) + Environment.NewLine);
            // The "R" format with the invariant culture writes a double that double.Parse below
            // reads back to the same value.
            sb.Append("SampleRate=" + m_SampleRate.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            sb.Append("OutputChannel=" + m_OutputChannel.ToString() + Environment.NewLine);
            sb.Append("OutputType=" + m_OutputType.ToString() + Environment.NewLine);
            sb.Append("OutputOn=" + m_OutputOn.ToString() + Environment.NewLine);
            sb.Append("OutputImpedance=" + m_OutputImpedance.ToString() + Environment.NewLine);
            sb.Append("Amplitude=" + m_Amplitude.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            sb.Append("Frequency=" + m_Frequency.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            sb.Append("FrequencySine2=" + m_FrequencySine2.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            sb.Append("AmplitudeRatio=" + m_AmplitudeRatio.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            sb.Append("Waveform=" + m_Waveform.ToString() + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Sets a plain (number, flag, text or enum) setting from its ToString text; other names are ignored.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // ResourceHandle has no case, so its line from ToString leaves the handle unchanged.
            switch (name)
            {
                case "SampleRate": m_SampleRate = double.Parse(val, CultureInfo.InvariantCulture); break;
                // Enum.Parse is case-sensitive here and reads the name ToString wrote, or a
                // number; an unknown name throws ArgumentException.
                case "OutputChannel": m_OutputChannel = (OutputChannel)Enum.Parse(typeof(OutputChannel), val); break;
                case "OutputType": m_OutputType = (OutputType)Enum.Parse(typeof(OutputType), val); break;
                // bool.ToString writes "True" or "False", and bool.Parse accepts either regardless
                // of case.
                case "OutputOn": m_OutputOn = bool.Parse(val); break;
                case "OutputImpedance": m_OutputImpedance = (OutputImpedance)Enum.Parse(typeof(OutputImpedance), val); break;
                case "Amplitude": m_Amplitude = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Frequency": m_Frequency = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "FrequencySine2": m_FrequencySine2 = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "AmplitudeRatio": m_AmplitudeRatio = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "Waveform": m_Waveform = (WaveformType)Enum.Parse(typeof(WaveformType), val); break;
            }
        }

        public override object Clone()
        {
            // The copy's self-view is reset on the next line so that it refers to the copy and not
            // to this object.
            RadioTestAudioGeneratorParameters copy = base.Clone() as RadioTestAudioGeneratorParameters;
            copy.m_RadioTestAudioGeneratorParams = copy;
            return copy;
        }

        public RadioTestAudioGeneratorParameters()
        {
            m_RadioTestAudioGeneratorParams = this;
        }

        /// <summary>
        /// Deserializing constructor. It must read the same keys, with the same types, that
        /// GetObjectData writes. The base constructor runs first and restores the base fields.
        /// </summary>
        public RadioTestAudioGeneratorParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Set before any field is read, so the self-view is in place even though construction
            // goes through this path and not the default constructor.
            m_RadioTestAudioGeneratorParams = this;
            m_ResourceHandle = (Guid)info.GetValue("RadioTestAudioGeneratorParameters+m_ResourceHandle", typeof(Guid));
            m_SampleRate = (double)info.GetValue("RadioTestAudioGeneratorParameters+m_SampleRate", typeof(double));
            m_OutputChannel = (OutputChannel)info.GetValue("RadioTestAudioGeneratorParameters+m_OutputChannel", typeof(OutputChannel));
            m_OutputType = (OutputType)info.GetValue("RadioTestAudioGeneratorParameters+m_OutputType", typeof(OutputType));
            m_OutputOn = (bool)info.GetValue("RadioTestAudioGeneratorParameters+m_OutputOn", typeof(bool));
            m_OutputImpedance = (OutputImpedance)info.GetValue("RadioTestAudioGeneratorParameters+m_OutputImpedance", typeof(OutputImpedance));
            m_Amplitude = (double)info.GetValue("RadioTestAudioGeneratorParameters+m_Amplitude", typeof(double));
            m_Frequency = (double)info.GetValue("RadioTestAudioGeneratorParameters+m_Frequency", typeof(double));
            m_FrequencySine2 = (double)info.GetValue("RadioTestAudioGeneratorParameters+m_FrequencySine2", typeof(double));
            m_AmplitudeRatio = (double)info.GetValue("RadioTestAudioGeneratorParameters+m_AmplitudeRatio", typeof(double));
            m_Waveform = (WaveformType)info.GetValue("RadioTestAudioGeneratorParameters+m_Waveform", typeof(WaveformType));
        }

        /// <summary>
        /// Marked new rather than override, but because the class names ISerializable again in its
        /// base list, the interface's GetObjectData maps to this method; the serializer therefore
        /// calls it, and it calls the base version first.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Each key carries the class name and "+", which keeps it apart from the names the
            // base class adds to the same SerializationInfo, where a duplicate name would throw.
            info.AddValue("RadioTestAudioGeneratorParameters+m_ResourceHandle", m_ResourceHandle);
            info.AddValue("RadioTestAudioGeneratorParameters+m_SampleRate", m_SampleRate);
            info.AddValue("RadioTestAudioGeneratorParameters+m_OutputChannel", m_OutputChannel);
            info.AddValue("RadioTestAudioGeneratorParameters+m_OutputType", m_OutputType);
            info.AddValue("RadioTestAudioGeneratorParameters+m_OutputOn", m_OutputOn);
            info.AddValue("RadioTestAudioGeneratorParameters+m_OutputImpedance", m_OutputImpedance);
            info.AddValue("RadioTestAudioGeneratorParameters+m_Amplitude", m_Amplitude);
            info.AddValue("RadioTestAudioGeneratorParameters+m_Frequency", m_Frequency);
            info.AddValue("RadioTestAudioGeneratorParameters+m_FrequencySine2", m_FrequencySine2);
            info.AddValue("RadioTestAudioGeneratorParameters+m_AmplitudeRatio", m_AmplitudeRatio);
            info.AddValue("RadioTestAudioGeneratorParameters+m_Waveform", m_Waveform);
        }
    }
}
