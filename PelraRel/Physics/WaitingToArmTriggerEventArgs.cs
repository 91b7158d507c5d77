using System;
using System.Runtime.Serialization;

namespace PelraRel.Physics
{
    
    /// <summary>
    /// WaitingToArmTrigger event arguments.
    /// </summary>
    [Serializable()]
    public class WaitingToArmTriggerEventArgs : EventArgs, ISerializable
    {
        /// <summary>
        /// Constructs WaitingToArmTrigger event arguments.
        /// </summary>
        public WaitingToArmTriggerEventArgs() : base()
        {
            m_WaitingToArmTriggerState = false;
        }

        /// <summary>
        /// Constructs WaitingToArmTrigger event arguments.
        /// </summary>
        public WaitingToArmTriggerEventArgs(bool waitingToArmTriggerState)
        {
            m_WaitingToArmTriggerState = waitingToArmTriggerState;
        }

        /// <summary>
        /// The state of the wait for trigger operation.
        /// </summary>
        public bool WaitingToArmTriggerState
        {
            get
            {
                return m_WaitingToArmTriggerState;
            }
            set 
            {
                m_WaitingToArmTriggerState = value;
            }
        }

        #region ISerializable

        /// <summary>
        /// Deserializes WaitingToArmTrigger event arguments.
        /// </summary>
        /// <param name="info">All information about the serialized object.</param>
        /// <param name="context">All context the serialized object but is not part of it.</param>
        public WaitingToArmTriggerEventArgs(SerializationInfo info, StreamingContext context)
        {
            // The key must match the one in GetObjectData exactly; renaming either side breaks
            // deserialization between client and server.
            m_WaitingToArmTriggerState = info.GetBoolean("WaitingToArmTriggerEventArgs+m_WaitingToArmTriggerState");
        }
        
        /// <summary>
        /// Serialize all information necessary to reconstruct these WaitingToArmTrigger event arguments
        /// later. Necessary for remoting/serialization/deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only this boolean crosses the wire, so anything else added to the class must also be
            // added here and in the deserializing constructor.
            info.AddValue("WaitingToArmTriggerEventArgs+m_WaitingToArmTriggerState", this.m_WaitingToArmTriggerState);
        }
        
        #endregion

        #region member variables
        bool m_WaitingToArmTriggerState;
        #endregion
    }
}
