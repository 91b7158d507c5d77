/*
 * Holds the three settings of an assembly update request and gives them value semantics: equality,
 * hashing and the text form all use Command, DataFileName and TargetLocation. Serialization writes
 * and reads the same three under fixed keys. Other code reaches the settings through
 * IAssemblyUpdateParams, and AssemblyUpdateParams returns the object itself for that.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AssemblyUpdate
{
    /// <summary>
    /// Parameters of an AssemblyUpdate request: the command, the update data file and the target
    /// assembly it is meant for.
    /// </summary>
    [Serializable]
    public class AssemblyUpdateParameters : PhysicsParameters, IAssemblyUpdateParams, ISerializable
    {
        /// <summary>
        /// Both constructors set this to the object itself, so it is never null after construction.
        /// </summary>
        protected IAssemblyUpdateParams m_AssemblyUpdateParams;
        public IAssemblyUpdateParams AssemblyUpdateParams { get { return m_AssemblyUpdateParams; } }

        #region Instance Data Members
        protected CommandEnum m_Command; public virtual CommandEnum Command { get { return m_Command; } set { m_Command = value; } }
        protected string m_DataFileName; public virtual string DataFileName { get { return m_DataFileName; } set { m_DataFileName = value; } }
        protected TargetAssembly m_TargetLocation; public virtual TargetAssembly TargetLocation { get { return m_TargetLocation; } set { m_TargetLocation = value; } }
        #endregion

        /// <summary>
        /// Goes through the static Equals, so two null references compare equal and a null against
        /// an instance does not.
        /// </summary>
        public static bool operator ==(AssemblyUpdateParameters obj1, AssemblyUpdateParameters obj2)
        {
            return AssemblyUpdateParameters.Equals(obj1, obj2);
        }

        public static bool operator !=(AssemblyUpdateParameters obj1, AssemblyUpdateParameters obj2)
        {
            return !(obj1 == obj2);
        }

        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return o2 == null;
            else if (o is AssemblyUpdateParameters && o2 is AssemblyUpdateParameters)
                return ((AssemblyUpdateParameters)o).Equals((AssemblyUpdateParameters)o2);
            else
                return o.Equals(o2);
        }

        /// <summary>
        /// TargetLocation is compared with object.Equals: two nulls match, and otherwise
        /// TargetAssembly's own Equals decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            AssemblyUpdateParameters other = obj as AssemblyUpdateParameters;
            if (other == null)
                return false;
            return Command == other.Command
                && DataFileName == other.DataFileName
                && object.Equals(TargetLocation, other.TargetLocation);
        }

        /// <summary>
        /// Uses the same three members as Equals, so equal parameters hash alike; a null member
        /// adds nothing to the XOR.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = Command.GetHashCode();
            if (DataFileName != null)
                hashCode ^= DataFileName.GetHashCode();
            if (TargetLocation != null)
                hashCode ^= TargetLocation.GetHashCode();
            return hashCode;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Command=" + Command.ToString() + Environment.NewLine);
            sb.Append("DataFileName=" + (DataFileName == null ? "null" : DataFileName) + Environment.NewLine);
            sb.Append("TargetLocation=" + (TargetLocation == null ? "null" : TargetLocation.ToString()) + Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Reads back only Command and DataFileName; other names, TargetLocation among them, are
        /// ignored. Enum.Parse throws on text that names no CommandEnum member.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            if (name == "Command")
                Command = (CommandEnum)Enum.Parse(typeof(CommandEnum), val);
            else if (name == "DataFileName")
                DataFileName = val;
        }

        public AssemblyUpdateParameters()
        {
            m_AssemblyUpdateParams = this;
        }

        public AssemblyUpdateParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_AssemblyUpdateParams = this;
            // These keys must stay the same as the ones GetObjectData writes, or saved parameters
            // can no longer be read.
            m_Command = (CommandEnum)info.GetValue("AssemblyUpdateParameters+m_Command", typeof(CommandEnum));
            m_DataFileName = (string)info.GetValue("AssemblyUpdateParameters+m_DataFileName", typeof(string));
            m_TargetLocation = (TargetAssembly)info.GetValue("AssemblyUpdateParameters+m_TargetLocation", typeof(TargetAssembly));
        }

        /// <summary>
        /// Writes the base data first, then the three settings under their prefixed keys.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("AssemblyUpdateParameters+m_Command", m_Command);
            info.AddValue("AssemblyUpdateParameters+m_DataFileName", m_DataFileName);
            info.AddValue("AssemblyUpdateParameters+m_TargetLocation", m_TargetLocation);
        }
    }
}
