using System;
using System.Text;
using PelraRel.Physics;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.SourceCapability
{
    /// <summary>
    /// Source capability parameters parameters for CRFS
    /// </summary>
    [Serializable]
    public class SourceCapabilityParameters : PhysicsParameters, ISourceCapabilityParams, ISerializable
    {
        #region Members
        /// <summary>
        /// Interface needed by m_SourceCapability
        /// </summary>
        protected ISourceCapabilityParams m_SourceCapabilityParams;

        /// <summary>
        /// Source Selected
        /// </summary>
        protected CompatibleSource m_SelectedSource;
        #endregion

        #region Properties
        /// <summary>
        /// Get corresponding the interface parameters
        /// </summary>
        public ISourceCapabilityParams SourceCapabilityParams
        {
            // Returns this instance itself, as set in both constructors.
            get { return m_SourceCapabilityParams; }
        }

        /// <summary>
        /// Selected Source
        /// </summary>
        public virtual CompatibleSource SelectedSource
        {
            get { return m_SelectedSource; }
            set
            {
                m_SelectedSource = value;
            }
        }
        #endregion

        #region Operators
        #endregion

        #region Methods
        /// <summary>
        /// Equal operator
        /// </summary>
        public static bool operator == (SourceCapabilityParameters obj1, SourceCapabilityParameters obj2)
        {
            // This resolves to the static Equals below, so two nulls compare equal and a null
            // operand throws nothing.
            return Equals(obj1, obj2);
        }

        /// <summary>
        /// Not equal operator
        /// </summary>
        public static bool operator != (SourceCapabilityParameters obj1, SourceCapabilityParameters obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Compares two objects by value, also when either of them is null
        /// </summary>
        public static new bool Equals(object o, object o2)
        {
            // The operands are typed as object here, so this check compares references and does
            // not call the overloaded operator again.
            if (o == null)
                return o2 == null;
            else if ((o is SourceCapabilityParameters) && (o2 is SourceCapabilityParameters))
                return ((SourceCapabilityParameters)o).Equals((SourceCapabilityParameters)o2);
            else
            return o.Equals(o2);
        }

        /// <summary>
        /// Compare 2 objects
        /// </summary>
        public override bool Equals(object obj)
        {
            SourceCapabilityParameters parameters = obj as SourceCapabilityParameters;
            if (obj == null)
                return false;
            if (!(obj is SourceCapabilityParameters))
                return false;
            bool equal = true;
            if (this.SelectedSource != null)
                equal &= (this.SelectedSource == parameters.SelectedSource);
            else
                equal &= ((object)parameters.SelectedSource == null);
            return equal;
        }

        /// <summary>
        /// Gets hash code of array
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is zero when no source is selected and otherwise the selected source's own
            // hash.
            int hashCode = 0;
            if (this.SelectedSource != null)
                hashCode ^= this.SelectedSource.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Returns in a string all properties
        /// </summary>
        /// <returns>Textual representation of all properties</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A missing source prints as the literal text "null".
            if (this.SelectedSource == null)
                sb.Append("SelectedSource=null" + Environment.NewLine);
            else
                sb.Append("SelectedSource=" + this.SelectedSource.ToString() + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Clone function to create a real copy of the object
        /// </summary>
        /// <returns>New Copy of the object</returns>
        public override object Clone()
        {
            // MemberwiseClone shares SelectedSource with this instance. Cloning it keeps edits to
            // the clone's source away from the original. If Clone returns another type, the "as"
            // cast leaves the copy with no source.
            SourceCapabilityParameters copy = base.MemberwiseClone() as SourceCapabilityParameters;

            if (copy.SelectedSource != null)
                copy.SelectedSource = copy.SelectedSource.Clone() as CompatibleSource;
            
            return copy;
        }

        /// <summary>
        /// Constructor default
        /// </summary>
        public SourceCapabilityParameters()
        {
            this.m_SourceCapabilityParams = this;
        }

        /// <summary>
        /// Constructor is required for serialization
        /// </summary>
        /// <param name="info">Serialization Info of object</param>
        /// <param name="context">Serialization Context</param>
        public SourceCapabilityParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.m_SourceCapabilityParams = this;
            // The key must match the one written in GetObjectData. A missing key makes GetValue
            // throw.
            this.m_SelectedSource = (CompatibleSource)info.GetValue("SourceCapabilityParameters+m_SelectedSource", typeof(CompatibleSource));
        }

        /// <summary>
        /// Serialiation of the active object
        /// </summary>
        /// <param name="info">Serialization Info of the object</param>
        /// <param name="context">Serialization Context</param>
        new public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The class lists ISerializable itself, so the formatter calls this method even though
            // it hides the base one. The base fields are stored before this class's key.
            base.GetObjectData(info, context);
            info.AddValue("SourceCapabilityParameters+m_SelectedSource", this.m_SelectedSource);
        }
        #endregion

        #region Events
        #endregion
    }
}
