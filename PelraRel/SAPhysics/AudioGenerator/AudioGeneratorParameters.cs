/*
 * Holds the settings of an audio generator request and gives them value semantics and a text form.
 * Equality compares the seven plain settings by value and the generator list through
 * object.Equals, and GetHashCode XORs the same fields so equal objects hash alike. ToString writes
 * one "Name=value" line per setting, with doubles in round-trip invariant form, so
 * ParsePropertyFromString can read the plain settings back; the generator list is written but not
 * parsed. Serialization stores each field under an "AudioGeneratorParameters+" key that the
 * serialization constructor reads back, and every construction path and Clone point
 * AudioGeneratorParams at the instance itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AudioGenerator
{
    /// <summary>
    /// Parameters of an AudioGenerator request: play mode, output channel and wiring, gain and data
    /// range, chunk size, load impedance, and the list of tone generators.
    /// </summary>
    [Serializable]
    public class AudioGeneratorParameters : PhysicsParameters, IAudioGeneratorParams, ISerializable
    {
        /// <summary>
        /// Self-reference: both constructors and Clone set it to the instance that holds it, so
        /// AudioGeneratorParams hands out this same object through the interface.
        /// </summary>
        protected IAudioGeneratorParams m_AudioGeneratorParams;
        public IAudioGeneratorParams AudioGeneratorParams { get { return m_AudioGeneratorParams; } }

        #region Instance Data Members
        /// <summary>
        /// Each setting is a plain field behind a virtual property; the setters do no checking, so
        /// any value, such as a negative chunk size or a null generator list, is stored as given.
        /// </summary>
        protected PlayMode m_PlayMode; public virtual PlayMode PlayMode { get { return m_PlayMode; } set { m_PlayMode = value; } }
        protected OutputChannel m_OutputChannel; public virtual OutputChannel OutputChannel { get { return m_OutputChannel; } set { m_OutputChannel = value; } }
        protected OutputConfig m_OutputConfig; public virtual OutputConfig OutputConfig { get { return m_OutputConfig; } set { m_OutputConfig = value; } }
        protected double m_MasterGain; public virtual double MasterGain { get { return m_MasterGain; } set { m_MasterGain = value; } }
        protected double m_MaxDataRange; public virtual double MaxDataRange { get { return m_MaxDataRange; } set { m_MaxDataRange = value; } }
        protected int m_SimChunkSize; public virtual int SimChunkSize { get { return m_SimChunkSize; } set { m_SimChunkSize = value; } }
        protected double m_ExternalImpedance; public virtual double ExternalImpedance { get { return m_ExternalImpedance; } set { m_ExternalImpedance = value; } }
        /// <summary>
        /// The setter keeps the caller's list itself rather than a copy, so later changes made
        /// through that list show up here.
        /// </summary>
        protected List<AFGenParams> m_Generators; public virtual List<AFGenParams> Generators { get { return m_Generators; } set { m_Generators = value; } }
        #endregion

        /// <summary>
        /// Routes == to the static Equals below, so two nulls compare equal and a null against a
        /// non-null does not.
        /// </summary>
        public static bool operator ==(AudioGeneratorParameters obj1, AudioGeneratorParameters obj2)
        {
            return AudioGeneratorParameters.Equals(obj1, obj2);
        }

        public static bool operator !=(AudioGeneratorParameters obj1, AudioGeneratorParameters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Both parameters are typed object, so the == null and o2 == null tests compare references
        /// and do not call back into the operator above. Two instances of this type go to the
        /// instance Equals; anything else falls to o.Equals(o2).
        /// </summary>
        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return o2 == null;
            else if (o is AudioGeneratorParameters && o2 is AudioGeneratorParameters)
                return ((AudioGeneratorParameters)o).Equals((AudioGeneratorParameters)o2);
            else
                return o.Equals(o2);
        }

        public override bool Equals(object obj)
        {
            AudioGeneratorParameters other = obj as AudioGeneratorParameters;
            // other == null goes through the operator: for a non-null other it ends in
            // other.Equals(null), whose own null test becomes operator==(null, null), which is
            // true, so that inner call returns false and this test is false without endless
            // recursion.
            if (other == null)
                return false;
            // object.Equals boxes the numbers and enums and compares them by value; for the
            // generator list it holds when both are null or when List.Equals holds, which for
            // List<T> is reference identity.
            return object.Equals(m_PlayMode, other.m_PlayMode)
                && object.Equals(m_OutputChannel, other.m_OutputChannel)
                && object.Equals(m_OutputConfig, other.m_OutputConfig)
                && object.Equals(m_MasterGain, other.m_MasterGain)
                && object.Equals(m_MaxDataRange, other.m_MaxDataRange)
                && object.Equals(m_SimChunkSize, other.m_SimChunkSize)
                && object.Equals(m_ExternalImpedance, other.m_ExternalImpedance)
                && object.Equals(m_Generators, other.m_Generators);
        }

        public override int GetHashCode()
        {
            // XOR of the fields' hashes, so fields Equals treats as equal give equal codes and a
            // null list adds nothing. XOR ignores order: MasterGain 1.0 with MaxDataRange 2.0
            // hashes the same as 2.0 with 1.0.
            int hashCode = 0;
            hashCode ^= m_PlayMode.GetHashCode();
            hashCode ^= m_OutputChannel.GetHashCode();
            hashCode ^= m_OutputConfig.GetHashCode();
            hashCode ^= m_MasterGain.GetHashCode();
            hashCode ^= m_MaxDataRange.GetHashCode();
            hashCode ^= m_SimChunkSize.GetHashCode();
            hashCode ^= m_ExternalImpedance.GetHashCode();
            if (m_Generators != null)
                hashCode ^= m_Generators.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Enums print their names, which Enum.Parse in ParsePropertyFromString turns back into
            // the same value.
            sb.Append("PlayMode=" + m_PlayMode.ToString() + Environment.NewLine);
            sb.Append("OutputChannel=" + m_OutputChannel.ToString() + Environment.NewLine);
            sb.Append("OutputConfig=" + m_OutputConfig.ToString() + Environment.NewLine);
            // "R" with the invariant culture writes text that double.Parse with the same culture
            // maps back to the identical value, with '.' as the decimal point on every machine.
            sb.Append("MasterGain=" + m_MasterGain.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            sb.Append("MaxDataRange=" + m_MaxDataRange.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            sb.Append("SimChunkSize=" + m_SimChunkSize.ToString() + Environment.NewLine);
            sb.Append("ExternalImpedance=" + m_ExternalImpedance.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            // List<T> does not override ToString, so this shows the list's type name, not its
            // entries; ParsePropertyFromString has no case for Generators.
            sb.Append("Generators=" + (m_Generators == null ? "null" : m_Generators.ToString()) + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Sets a plain (number, flag, text or enum) setting from its ToString text; other names are ignored.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names are matched case-sensitively against those ToString writes. Text that fails to
            // parse throws and leaves the field as it was. Invariant doubles treat ',' as a group
            // separator, so "MasterGain" with "0,5" sets 5, not 0.5.
            switch (name)
            {
                case "PlayMode": m_PlayMode = (PlayMode)Enum.Parse(typeof(PlayMode), val); break;
                case "OutputChannel": m_OutputChannel = (OutputChannel)Enum.Parse(typeof(OutputChannel), val); break;
                case "OutputConfig": m_OutputConfig = (OutputConfig)Enum.Parse(typeof(OutputConfig), val); break;
                case "MasterGain": m_MasterGain = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "MaxDataRange": m_MaxDataRange = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "SimChunkSize": m_SimChunkSize = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "ExternalImpedance": m_ExternalImpedance = double.Parse(val, CultureInfo.InvariantCulture); break;
            }
        }

        public override object Clone()
        {
            // base.Clone does the copying; the following assignment repoints the copy's
            // self-reference so its AudioGeneratorParams returns the copy, whatever base.Clone
            // left in that field.
            AudioGeneratorParameters copy = base.Clone() as AudioGeneratorParameters;
            copy.m_AudioGeneratorParams = copy;
            return copy;
        }

        /// <summary>
        /// Sets only the self-reference; numbers start at 0, enums at their zero value and the
        /// generator list at null.
        /// </summary>
        public AudioGeneratorParameters()
        {
            m_AudioGeneratorParams = this;
        }

        /// <summary>
        /// Reads each field under the same key GetObjectData writes; a key that is missing from
        /// info makes GetValue throw SerializationException. The self-reference is not among the
        /// stored keys, so it is set here.
        /// </summary>
        public AudioGeneratorParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_AudioGeneratorParams = this;
            m_PlayMode = (PlayMode)info.GetValue("AudioGeneratorParameters+m_PlayMode", typeof(PlayMode));
            m_OutputChannel = (OutputChannel)info.GetValue("AudioGeneratorParameters+m_OutputChannel", typeof(OutputChannel));
            m_OutputConfig = (OutputConfig)info.GetValue("AudioGeneratorParameters+m_OutputConfig", typeof(OutputConfig));
            m_MasterGain = (double)info.GetValue("AudioGeneratorParameters+m_MasterGain", typeof(double));
            m_MaxDataRange = (double)info.GetValue("AudioGeneratorParameters+m_MaxDataRange", typeof(double));
            m_SimChunkSize = (int)info.GetValue("AudioGeneratorParameters+m_SimChunkSize", typeof(int));
            m_ExternalImpedance = (double)info.GetValue("AudioGeneratorParameters+m_ExternalImpedance", typeof(double));
            m_Generators = (List<AFGenParams>)info.GetValue("AudioGeneratorParameters+m_Generators", typeof(List<AFGenParams>));
        }

        /// <summary>
        /// Writes the base data first, then this type's fields under keys prefixed with the class
        /// name; a key renamed here needs the same change in the serialization constructor, or data
        /// written before can no longer be read.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("AudioGeneratorParameters+m_PlayMode", m_PlayMode);
            info.AddValue("AudioGeneratorParameters+m_OutputChannel", m_OutputChannel);
            info.AddValue("AudioGeneratorParameters+m_OutputConfig", m_OutputConfig);
            info.AddValue("AudioGeneratorParameters+m_MasterGain", m_MasterGain);
            info.AddValue("AudioGeneratorParameters+m_MaxDataRange", m_MaxDataRange);
            info.AddValue("AudioGeneratorParameters+m_SimChunkSize", m_SimChunkSize);
            info.AddValue("AudioGeneratorParameters+m_ExternalImpedance", m_ExternalImpedance);
            info.AddValue("AudioGeneratorParameters+m_Generators", m_Generators);
        }
    }
}
