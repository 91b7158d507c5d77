/*
 * Carries the result of a latch access request: two hashtables, one of latch values and one of
 * lock states, added to the result information that the base class holds. The tables are filled
 * after construction through SetValues and SetLockStates and read through the Values and
 * LockStates properties. Custom serialization stores both tables under fixed key strings, so the
 * serialization constructor and GetObjectData must use the same keys.
 */
using PelraRel.Physics;
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace PelraRel.SAPhysics.LatchAccess
{
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        #region constructors
        /// <summary>
        /// Both this constructor and the serialization constructor point the ICompleteEventArgs
        /// field at the instance itself, so CompleteEventArgs1 returns this object after either
        /// one.
        /// </summary>
        public CompleteEventArgs() { m_CompleteEventArgs1 = this; }
        private ICompleteEventArgs m_CompleteEventArgs1;
        public ICompleteEventArgs CompleteEventArgs1
        {
            get { return m_CompleteEventArgs1; }
        }
        #endregion

 
        #region Member Variables
        private Hashtable m_Values;
        private Hashtable m_LockStates;
        #endregion

        #region Properties
        public Hashtable Values
        {
            get { return m_Values; }
        }
        public Hashtable LockStates
        {
            get { return m_LockStates; }
        }
        #endregion

        #region Sets
        public void SetValues(Hashtable arg)
        {
            this.m_Values = arg;
        }
        public void SetLockStates(Hashtable arg)
        {
            this.m_LockStates = arg;
        }
        #endregion


        #region serialization
        public CompleteEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_CompleteEventArgs1 = this;
            // These key strings must match the ones written in GetObjectData; if a key is missing
            // from the stream, GetValue throws a SerializationException.
            m_Values = (Hashtable)info.GetValue("CompleteEventArgs+m_Values", typeof(Hashtable));
            m_LockStates = (Hashtable)info.GetValue("CompleteEventArgs+m_LockStates", typeof(Hashtable));

        }
        
        /// <summary>
        /// The new modifier hides the base method, so a call through a base-class reference reaches
        /// the base version. Because the class lists ISerializable itself, calls made through that
        /// interface map to this method.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_Values", m_Values);
            info.AddValue("CompleteEventArgs+m_LockStates", m_LockStates);
        }
        #endregion
    }
}
