using System;
using System.Runtime.Serialization;

using PelraRel.Physics;
using System.Collections;

namespace PelraRel.SAPhysics.AssemblyUpdate
{
    // Event data passed by Physics when an assembly update command is complete.
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        #region Variables and Properties

        // Private data member variables.
        private ICompleteEventArgs m_CompleteEventArgs1;
        private ArrayList m_TargetAssemblies;       // Physics will pass a list of compatible target assemblies.
        private CommandEnum m_CommandExecuted;

        // Constructors
        public CompleteEventArgs()
            : base()
        {
            // The interface view is this same object; the deserializing constructor must set it
            // too, since it is not written to the stream.
            this.m_CompleteEventArgs1 = this;
        }
        
        // Public properties.
        public ICompleteEventArgs CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }
        public ArrayList TargetAssemblies { get { return m_TargetAssemblies; } set { m_TargetAssemblies = value; } }
        public CommandEnum CommandExecuted { get { return m_CommandExecuted; } set { m_CommandExecuted = value; } }

        #endregion


        #region Additional Constructors

        /// <summary>
        /// The following constructor is only called when the objects are deserialized.
        /// </summary>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Not stored in the stream, so it is re-pointed at this object on every
            // deserialization.
            this.m_CompleteEventArgs1 = this;

            // Key strings must match GetObjectData exactly; renaming either side breaks reading of
            // data written before.
            m_TargetAssemblies = (ArrayList)info.GetValue("CompleteEventArgs+m_TargetAssemblies", typeof(ArrayList));
            m_CommandExecuted = (CommandEnum)info.GetValue("CompleteEventArgs+m_CommandExecuted", typeof(CommandEnum));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes its own fields first; the deserializing constructor reads them
            // back through base(info, context).
            base.GetObjectData(info, context);

            info.AddValue("CompleteEventArgs+m_TargetAssemblies", m_TargetAssemblies);
            info.AddValue("CompleteEventArgs+m_CommandExecuted", m_CommandExecuted);
        }

        #endregion

    }

}
