/*
 * Carries the settings of a FastBurstCount request and treats them as a value: a tuned frequency,
 * a front end setup, a burst trigger level, burst and packet counts, and a frequency reference
 * with its external frequency. Equality and hashing run over all seven fields. ToString writes one
 * Name=value line per field, which ParsePropertyFromString reads back for all but the front end
 * setup. Clone gives the copy its own setup when the setup can be cloned. Serialization writes and
 * reads the seven fields under class-prefixed keys, and a self link set by each constructor and
 * Clone makes the object its own IFastBurstCountParams.
 */
using System;
using System.Globalization;
using System.Text;
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.FastBurstCount
{
    /// <summary>
    /// Parameters of a FastBurstCount request: the tuned frequency, the front end setup, the burst
    /// trigger and counts, and the frequency reference.
    /// </summary>
    [Serializable]
    public class FastBurstCountParameters : PhysicsParameters, IFastBurstCountParams, ISerializable
    {
        /// <summary>
        /// Self link to this instance. It is never serialized and is reset after deserializing and
        /// after cloning.
        /// </summary>
        protected IFastBurstCountParams m_FastBurstCountParams;
        public IFastBurstCountParams FastBurstCountParams { get { return m_FastBurstCountParams; } }

        #region Instance Data Members
        protected double m_CenterFrequency; public virtual double CenterFrequency { get { return m_CenterFrequency; } set { m_CenterFrequency = value; } }
        protected IFrontEndSetup m_FrontEndSetup; public virtual IFrontEndSetup FrontEndSetup { get { return m_FrontEndSetup; } set { m_FrontEndSetup = value; } }
        protected double m_BurstTriggerLevel; public virtual double BurstTriggerLevel { get { return m_BurstTriggerLevel; } set { m_BurstTriggerLevel = value; } }
        protected int m_NumberOfBursts; public virtual int NumberOfBursts { get { return m_NumberOfBursts; } set { m_NumberOfBursts = value; } }
        protected int m_MaxPacketsPerBurst; public virtual int MaxPacketsPerBurst { get { return m_MaxPacketsPerBurst; } set { m_MaxPacketsPerBurst = value; } }
        protected FrequencyReferenceType m_FrequencyReferenceSource; public virtual FrequencyReferenceType FrequencyReferenceSource { get { return m_FrequencyReferenceSource; } set { m_FrequencyReferenceSource = value; } }
        /// <summary>
        /// Stored, compared and serialized whatever FrequencyReferenceSource holds; nothing in this
        /// class ties the two fields together.
        /// </summary>
        protected double m_ExternalReferenceFrequency; public virtual double ExternalReferenceFrequency { get { return m_ExternalReferenceFrequency; } set { m_ExternalReferenceFrequency = value; } }
        #endregion

        public static bool operator ==(FastBurstCountParameters obj1, FastBurstCountParameters obj2)
        {
            // Compares values through the static Equals, and != is its negation.
            return FastBurstCountParameters.Equals(obj1, obj2);
        }

        public static bool operator !=(FastBurstCountParameters obj1, FastBurstCountParameters obj2)
        {
            return !(obj1 == obj2);
        }

        public static new bool Equals(object o, object o2)
        {
            // Null equals only null. A non-null first argument with a null second ends in the
            // instance Equals, which returns false.
            if (o == null)
                return o2 == null;
            else if (o is FastBurstCountParameters && o2 is FastBurstCountParameters)
                return ((FastBurstCountParameters)o).Equals((FastBurstCountParameters)o2);
            else
                return o.Equals(o2);
        }

        public override bool Equals(object obj)
        {
            FastBurstCountParameters other = obj as FastBurstCountParameters;
            if (other == null)
                return false;
            // object.Equals boxes each double and uses Double.Equals, so two NaN frequencies count
            // as equal here, unlike with ==. Front end setups compare through their own Equals.
            return object.Equals(m_CenterFrequency, other.m_CenterFrequency)
                && object.Equals(m_FrontEndSetup, other.m_FrontEndSetup)
                && object.Equals(m_BurstTriggerLevel, other.m_BurstTriggerLevel)
                && object.Equals(m_NumberOfBursts, other.m_NumberOfBursts)
                && object.Equals(m_MaxPacketsPerBurst, other.m_MaxPacketsPerBurst)
                && object.Equals(m_FrequencyReferenceSource, other.m_FrequencyReferenceSource)
                && object.Equals(m_ExternalReferenceFrequency, other.m_ExternalReferenceFrequency);
        }

        public override int GetHashCode()
        {
            int hashCode = 0;
            // Fields are combined by XOR, so equal fields always give equal hashes. Ints hash to
            // themselves, so counts of 3 and 5 add 3^5 = 6 whichever way round they are stored;
            // such collisions only slow lookups.
            hashCode ^= m_CenterFrequency.GetHashCode();
            if (m_FrontEndSetup != null)
                hashCode ^= m_FrontEndSetup.GetHashCode();
            hashCode ^= m_BurstTriggerLevel.GetHashCode();
            hashCode ^= m_NumberOfBursts.GetHashCode();
            hashCode ^= m_MaxPacketsPerBurst.GetHashCode();
            hashCode ^= m_FrequencyReferenceSource.GetHashCode();
            hashCode ^= m_ExternalReferenceFrequency.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The "R" format with the invariant culture writes a double so that double.Parse with
            // the same culture returns the same value on any locale. For example, 2.4E9 prints as
            // 2400000000 and parses back to 2.4E9.
            sb.Append("CenterFrequency=" + m_CenterFrequency.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            // The setup is written by its own ToString and has no parse case, so this line does
            // not round-trip.
            sb.Append("FrontEndSetup=" + (m_FrontEndSetup == null ? "null" : m_FrontEndSetup.ToString()) + Environment.NewLine);
            sb.Append("BurstTriggerLevel=" + m_BurstTriggerLevel.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            sb.Append("NumberOfBursts=" + m_NumberOfBursts.ToString() + Environment.NewLine);
            sb.Append("MaxPacketsPerBurst=" + m_MaxPacketsPerBurst.ToString() + Environment.NewLine);
            sb.Append("FrequencyReferenceSource=" + m_FrequencyReferenceSource.ToString() + Environment.NewLine);
            sb.Append("ExternalReferenceFrequency=" + m_ExternalReferenceFrequency.ToString("R", CultureInfo.InvariantCulture) + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Sets a plain (number, flag, text or enum) setting from its ToString text; other names are ignored.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Each case reverses one ToString line, using the same invariant culture so a decimal
            // point is read as such. Bad text throws FormatException or OverflowException; for
            // example, NumberOfBursts "3000000000" overflows an int. Unknown names, FrontEndSetup
            // among them, change nothing.
            switch (name)
            {
                case "CenterFrequency": m_CenterFrequency = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "BurstTriggerLevel": m_BurstTriggerLevel = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "NumberOfBursts": m_NumberOfBursts = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "MaxPacketsPerBurst": m_MaxPacketsPerBurst = int.Parse(val, CultureInfo.InvariantCulture); break;
                case "FrequencyReferenceSource": m_FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val); break;
                case "ExternalReferenceFrequency": m_ExternalReferenceFrequency = double.Parse(val, CultureInfo.InvariantCulture); break;
            }
        }

        public override object Clone()
        {
            FastBurstCountParameters copy = base.Clone() as FastBurstCountParameters;
            // Copies the setup only when it implements ICloneable; otherwise the copy keeps
            // whatever base.Clone put in the field.
            if (copy.m_FrontEndSetup is ICloneable)
                copy.m_FrontEndSetup = (IFrontEndSetup)((ICloneable)copy.m_FrontEndSetup).Clone();
            // Repoints the self link so FastBurstCountParams on the copy returns the copy.
            copy.m_FastBurstCountParams = copy;
            return copy;
        }

        public FastBurstCountParameters()
        {
            m_FastBurstCountParams = this;
        }

        public FastBurstCountParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_FastBurstCountParams = this;
            // Each read must use the key and type GetObjectData wrote, because GetValue throws
            // SerializationException on a missing key. A new field therefore has to be added on
            // both sides.
            m_CenterFrequency = (double)info.GetValue("FastBurstCountParameters+m_CenterFrequency", typeof(double));
            // Whatever class implements the setup is stored and restored as itself, and is cast
            // back to the interface here.
            m_FrontEndSetup = (IFrontEndSetup)info.GetValue("FastBurstCountParameters+m_FrontEndSetup", typeof(IFrontEndSetup));
            m_BurstTriggerLevel = (double)info.GetValue("FastBurstCountParameters+m_BurstTriggerLevel", typeof(double));
            m_NumberOfBursts = (int)info.GetValue("FastBurstCountParameters+m_NumberOfBursts", typeof(int));
            m_MaxPacketsPerBurst = (int)info.GetValue("FastBurstCountParameters+m_MaxPacketsPerBurst", typeof(int));
            m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("FastBurstCountParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
            m_ExternalReferenceFrequency = (double)info.GetValue("FastBurstCountParameters+m_ExternalReferenceFrequency", typeof(double));
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The class-name prefix keeps these keys apart from the base class's entries in the
            // same SerializationInfo.
            info.AddValue("FastBurstCountParameters+m_CenterFrequency", m_CenterFrequency);
            info.AddValue("FastBurstCountParameters+m_FrontEndSetup", m_FrontEndSetup);
            info.AddValue("FastBurstCountParameters+m_BurstTriggerLevel", m_BurstTriggerLevel);
            info.AddValue("FastBurstCountParameters+m_NumberOfBursts", m_NumberOfBursts);
            info.AddValue("FastBurstCountParameters+m_MaxPacketsPerBurst", m_MaxPacketsPerBurst);
            info.AddValue("FastBurstCountParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
            info.AddValue("FastBurstCountParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
        }
    }
}
