/*
 * Holds the settings of an external mixer request, an IF type and a MixerSetup object, and treats
 * them as a value. Equality, hashing and ToString all run over the same two fields. Clone gives
 * the copy its own setup when the setup can be cloned. GetObjectData and the deserializing
 * constructor write and read both fields under fixed keys. The object also stands as its own
 * IMixerSetupParams through MixerSetupParams, a link that each constructor and Clone set to the
 * instance at hand.
 */
using System;
using System.Globalization;
using System.Text;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalMixing
{
    /// <summary>
    /// Parameters of a MixerSetup request: the IF path to use and the external mixer setup.
    /// </summary>
    [Serializable]
    public class MixerSetupParameters : PhysicsParameters, IMixerSetupParams, ISerializable
    {
        /// <summary>
        /// Always the instance itself. GetObjectData does not write it, so the deserializing
        /// constructor has to set it again.
        /// </summary>
        protected IMixerSetupParams m_MixerSetupParams;
        public IMixerSetupParams MixerSetupParams { get { return m_MixerSetupParams; } }

        #region Instance Data Members
        protected PelraRel.Physics.IFTypes m_IFType; public virtual PelraRel.Physics.IFTypes IFType { get { return m_IFType; } set { m_IFType = value; } }
        protected MixerSetup m_MixerSetup; public virtual MixerSetup MixerSetup { get { return m_MixerSetup; } set { m_MixerSetup = value; } }
        #endregion

        public static bool operator ==(MixerSetupParameters obj1, MixerSetupParameters obj2)
        {
            // Goes through the static Equals rather than comparing references, so two distinct
            // objects with equal fields are ==, and null == null is true.
            return MixerSetupParameters.Equals(obj1, obj2);
        }

        public static bool operator !=(MixerSetupParameters obj1, MixerSetupParameters obj2)
        {
            return !(obj1 == obj2);
        }

        public static new bool Equals(object o, object o2)
        {
            // A null first argument equals only another null. A non-null first argument with a
            // null second falls through to the instance Equals, which returns false.
            if (o == null)
                return o2 == null;
            else if (o is MixerSetupParameters && o2 is MixerSetupParameters)
                return ((MixerSetupParameters)o).Equals((MixerSetupParameters)o2);
            else
                return o.Equals(o2);
        }

        public override bool Equals(object obj)
        {
            MixerSetupParameters other = obj as MixerSetupParameters;
            if (other == null)
                return false;
            return object.Equals(m_IFType, other.m_IFType)
                && object.Equals(m_MixerSetup, other.m_MixerSetup);
        }

        public override int GetHashCode()
        {
            int hashCode = 0;
            // Every field that Equals compares is folded in by XOR, so equal objects hash alike. A
            // null setup leaves the hash as the IF type's hash alone.
            hashCode ^= m_IFType.GetHashCode();
            if (m_MixerSetup != null)
                hashCode ^= m_MixerSetup.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("IFType=" + m_IFType.ToString() + Environment.NewLine);
            sb.Append("MixerSetup=" + (m_MixerSetup == null ? "null" : m_MixerSetup.ToString()) + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Sets a plain (number, flag, text or enum) setting from its ToString text; other names are ignored.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Only IFType can be set from text. MixerSetup is an object with no parse case, so its
            // name falls through and changes nothing. Enum.Parse throws on a name the enum does
            // not define.
            switch (name)
            {
                case "IFType": m_IFType = (PelraRel.Physics.IFTypes)Enum.Parse(typeof(PelraRel.Physics.IFTypes), val); break;
            }
        }

        public override object Clone()
        {
            MixerSetupParameters copy = base.Clone() as MixerSetupParameters;
            // The setup is copied only when it implements ICloneable; otherwise the copy keeps
            // whatever base.Clone put in the field.
            if (copy.m_MixerSetup is ICloneable)
                copy.m_MixerSetup = (MixerSetup)((ICloneable)copy.m_MixerSetup).Clone();
            // Makes MixerSetupParams on the copy return the copy and not the object it was cloned
            // from.
            copy.m_MixerSetupParams = copy;
            return copy;
        }

        public MixerSetupParameters()
        {
            m_MixerSetupParams = this;
        }

        public MixerSetupParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_MixerSetupParams = this;
            // Reads the same keys GetObjectData writes. If a key changes on one side only,
            // GetValue throws SerializationException when the other side reads it.
            m_IFType = (PelraRel.Physics.IFTypes)info.GetValue("MixerSetupParameters+m_IFType", typeof(PelraRel.Physics.IFTypes));
            m_MixerSetup = (MixerSetup)info.GetValue("MixerSetupParameters+m_MixerSetup", typeof(MixerSetup));
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Keys carry the class name and a plus sign, so they stay apart from any entries the
            // base class writes into the same SerializationInfo.
            info.AddValue("MixerSetupParameters+m_IFType", m_IFType);
            info.AddValue("MixerSetupParameters+m_MixerSetup", m_MixerSetup);
        }
    }
}
