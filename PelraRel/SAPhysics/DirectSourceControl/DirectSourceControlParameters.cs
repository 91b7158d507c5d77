/*
 * Holds the settings of one direct source control request (the chosen source, the request type and
 * the CW, step sweep, list sweep and comb setups) and gives them value behaviour. Equals,
 * GetHashCode and ToString each walk the same six fields. Clone deep-copies each setup that can be
 * cloned. The ISerializable constructor reads back the keys GetObjectData writes.
 * m_DirectSourceControlParams1 refers to the instance itself, and Clone re-points it at the copy.
 */
using System;
using System.Globalization;
using System.Text;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.DirectSourceControl
{
    /// <summary>
    /// Parameters of a DirectSourceControl request: the source, the kind of request and the CW,
    /// step sweep, list sweep and comb setups it carries.
    /// </summary>
    [Serializable]
    public class DirectSourceControlParameters : PhysicsParameters, IDirectSourceControlParams1, IDirectSourceControlParams, ISerializable
    {
        /// <summary>
        /// Both constructors set this to this, and Clone sets it to the copy, so
        /// DirectSourceControlParams1 hands out the owning instance under its
        /// IDirectSourceControlParams1 view.
        /// </summary>
        protected IDirectSourceControlParams1 m_DirectSourceControlParams1;
        public IDirectSourceControlParams1 DirectSourceControlParams1 { get { return m_DirectSourceControlParams1; } }

        #region Instance Data Members
        /// <summary>
        /// Each setting is a protected field behind a virtual property. Equals, GetHashCode, Clone
        /// and serialization read the fields directly, so they bypass any property a subclass
        /// overrides.
        /// </summary>
        protected PelraRel.SAPhysics.CompatibleSource m_SelectedSource; public virtual PelraRel.SAPhysics.CompatibleSource SelectedSource { get { return m_SelectedSource; } set { m_SelectedSource = value; } }
        protected PelraRel.Physics.DirectSourceControlRequestType m_RequestType; public virtual PelraRel.Physics.DirectSourceControlRequestType RequestType { get { return m_RequestType; } set { m_RequestType = value; } }
        protected PelraRel.SAPhysics.SourceControl.SetupCwData m_SetupCwData; public virtual PelraRel.SAPhysics.SourceControl.SetupCwData SetupCwData { get { return m_SetupCwData; } set { m_SetupCwData = value; } }
        protected PelraRel.SAPhysics.SourceControl.SetupStepSweepData m_SetupStepSweepData; public virtual PelraRel.SAPhysics.SourceControl.SetupStepSweepData SetupStepSweepData { get { return m_SetupStepSweepData; } set { m_SetupStepSweepData = value; } }
        protected PelraRel.SAPhysics.SourceControl.SetupListSweepData m_SetupListSweepData; public virtual PelraRel.SAPhysics.SourceControl.SetupListSweepData SetupListSweepData { get { return m_SetupListSweepData; } set { m_SetupListSweepData = value; } }
        protected SetupCombData m_SetupCombData; public virtual SetupCombData SetupCombData { get { return m_SetupCombData; } set { m_SetupCombData = value; } }
        #endregion

        /// <summary>
        /// Routes through the static Equals below: two null references compare equal, and null
        /// against an instance compares unequal without throwing.
        /// </summary>
        public static bool operator ==(DirectSourceControlParameters obj1, DirectSourceControlParameters obj2)
        {
            return DirectSourceControlParameters.Equals(obj1, obj2);
        }

        public static bool operator !=(DirectSourceControlParameters obj1, DirectSourceControlParameters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Hides object.Equals(object, object). A null o equals only a null o2. Two
        /// DirectSourceControlParameters go to the field-by-field instance Equals, and any other
        /// pair falls back to o.Equals(o2).
        /// </summary>
        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return o2 == null;
            else if (o is DirectSourceControlParameters && o2 is DirectSourceControlParameters)
                return ((DirectSourceControlParameters)o).Equals((DirectSourceControlParameters)o2);
            else
                return o.Equals(o2);
        }

        /// <summary>
        /// Compares the six settings by value. object.Equals treats two null setups as equal and
        /// otherwise uses each setup's own Equals, so SetupCombData is compared field by field. The
        /// self reference is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            DirectSourceControlParameters other = obj as DirectSourceControlParameters;
            if (other == null)
                return false;
            return object.Equals(m_SelectedSource, other.m_SelectedSource)
                && object.Equals(m_RequestType, other.m_RequestType)
                && object.Equals(m_SetupCwData, other.m_SetupCwData)
                && object.Equals(m_SetupStepSweepData, other.m_SetupStepSweepData)
                && object.Equals(m_SetupListSweepData, other.m_SetupListSweepData)
                && object.Equals(m_SetupCombData, other.m_SetupCombData);
        }

        /// <summary>
        /// XORs the field hashes and skips null setups, so it covers the same fields as Equals and
        /// equal objects hash alike. RequestType is an enum value, so it is always folded in.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            if (m_SelectedSource != null)
                hashCode ^= m_SelectedSource.GetHashCode();
            hashCode ^= m_RequestType.GetHashCode();
            if (m_SetupCwData != null)
                hashCode ^= m_SetupCwData.GetHashCode();
            if (m_SetupStepSweepData != null)
                hashCode ^= m_SetupStepSweepData.GetHashCode();
            if (m_SetupListSweepData != null)
                hashCode ^= m_SetupListSweepData.GetHashCode();
            if (m_SetupCombData != null)
                hashCode ^= m_SetupCombData.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Writes each setting on its own Name=value line. A null setup prints as null, and a
        /// nested setup's ToString may itself span several lines.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("SelectedSource=" + (m_SelectedSource == null ? "null" : m_SelectedSource.ToString()) + Environment.NewLine);
            sb.Append("RequestType=" + m_RequestType.ToString() + Environment.NewLine);
            sb.Append("SetupCwData=" + (m_SetupCwData == null ? "null" : m_SetupCwData.ToString()) + Environment.NewLine);
            sb.Append("SetupStepSweepData=" + (m_SetupStepSweepData == null ? "null" : m_SetupStepSweepData.ToString()) + Environment.NewLine);
            sb.Append("SetupListSweepData=" + (m_SetupListSweepData == null ? "null" : m_SetupListSweepData.ToString()) + Environment.NewLine);
            sb.Append("SetupCombData=" + (m_SetupCombData == null ? "null" : m_SetupCombData.ToString()) + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Sets a plain (number, flag, text or enum) setting from its ToString text; other names are ignored.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Only RequestType is handled here. Enum.Parse is case-sensitive, accepts a member
            // name or a number, and throws on text that matches neither, leaving the field
            // unchanged.
            switch (name)
            {
                case "RequestType": m_RequestType = (PelraRel.Physics.DirectSourceControlRequestType)Enum.Parse(typeof(PelraRel.Physics.DirectSourceControlRequestType), val); break;
            }
        }

        public override object Clone()
        {
            // Each setup that implements ICloneable is replaced by its own clone, so the copy does
            // not share it. A null setup fails the is-test and stays null; a setup that is not
            // ICloneable is kept as base.Clone left it.
            DirectSourceControlParameters copy = base.Clone() as DirectSourceControlParameters;
            if (copy.m_SelectedSource is ICloneable)
                copy.m_SelectedSource = (PelraRel.SAPhysics.CompatibleSource)((ICloneable)copy.m_SelectedSource).Clone();
            if (copy.m_SetupCwData is ICloneable)
                copy.m_SetupCwData = (PelraRel.SAPhysics.SourceControl.SetupCwData)((ICloneable)copy.m_SetupCwData).Clone();
            if (copy.m_SetupStepSweepData is ICloneable)
                copy.m_SetupStepSweepData = (PelraRel.SAPhysics.SourceControl.SetupStepSweepData)((ICloneable)copy.m_SetupStepSweepData).Clone();
            if (copy.m_SetupListSweepData is ICloneable)
                copy.m_SetupListSweepData = (PelraRel.SAPhysics.SourceControl.SetupListSweepData)((ICloneable)copy.m_SetupListSweepData).Clone();
            if (copy.m_SetupCombData is ICloneable)
                copy.m_SetupCombData = (SetupCombData)((ICloneable)copy.m_SetupCombData).Clone();
            // Makes DirectSourceControlParams1 on the copy return the copy, just as the
            // constructors arrange for new instances.
            copy.m_DirectSourceControlParams1 = copy;
            return copy;
        }

        public DirectSourceControlParameters()
        {
            // The self reference is set before anything else, so it is in place for every instance
            // built by this constructor.
            m_DirectSourceControlParams1 = this;
        }

        /// <summary>
        /// info.GetValue throws when a key is missing, so these keys and the ones in GetObjectData
        /// must change together.
        /// </summary>
        public DirectSourceControlParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The self reference is not written by GetObjectData, so it is restored here rather
            // than read.
            m_DirectSourceControlParams1 = this;
            m_SelectedSource = (PelraRel.SAPhysics.CompatibleSource)info.GetValue("DirectSourceControlParameters+m_SelectedSource", typeof(PelraRel.SAPhysics.CompatibleSource));
            m_RequestType = (PelraRel.Physics.DirectSourceControlRequestType)info.GetValue("DirectSourceControlParameters+m_RequestType", typeof(PelraRel.Physics.DirectSourceControlRequestType));
            m_SetupCwData = (PelraRel.SAPhysics.SourceControl.SetupCwData)info.GetValue("DirectSourceControlParameters+m_SetupCwData", typeof(PelraRel.SAPhysics.SourceControl.SetupCwData));
            m_SetupStepSweepData = (PelraRel.SAPhysics.SourceControl.SetupStepSweepData)info.GetValue("DirectSourceControlParameters+m_SetupStepSweepData", typeof(PelraRel.SAPhysics.SourceControl.SetupStepSweepData));
            m_SetupListSweepData = (PelraRel.SAPhysics.SourceControl.SetupListSweepData)info.GetValue("DirectSourceControlParameters+m_SetupListSweepData", typeof(PelraRel.SAPhysics.SourceControl.SetupListSweepData));
            m_SetupCombData = (SetupCombData)info.GetValue("DirectSourceControlParameters+m_SetupCombData", typeof(SetupCombData));
        }

        /// <summary>
        /// Writes the base class data first, then one entry per setting under a key prefixed with
        /// the class name, which is the set the deserialization constructor reads.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("DirectSourceControlParameters+m_SelectedSource", m_SelectedSource);
            info.AddValue("DirectSourceControlParameters+m_RequestType", m_RequestType);
            info.AddValue("DirectSourceControlParameters+m_SetupCwData", m_SetupCwData);
            info.AddValue("DirectSourceControlParameters+m_SetupStepSweepData", m_SetupStepSweepData);
            info.AddValue("DirectSourceControlParameters+m_SetupListSweepData", m_SetupListSweepData);
            info.AddValue("DirectSourceControlParameters+m_SetupCombData", m_SetupCombData);
        }
    }
}
