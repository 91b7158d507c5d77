/*
 * Carries the outcome of an external AmpCor setup run as event arguments, adding a hashtable of
 * AmpCorInfos to the base physics result. Serialization is custom. The deserializing constructor
 * lets the base class restore its own state first, then reads the table under the same key that
 * GetObjectData writes.
 */
using System;
using System.Runtime.Serialization;
using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
    [Serializable]
    public class CompleteEventArgs: PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        /// <summary>
        /// Both constructors point this back at the instance itself. It is never written to the
        /// stream, so deserialization sets it again instead of reading it.
        /// </summary>
        private ICompleteEventArgs m_CompleteEventArgs1;
        public ICompleteEventArgs CompleteEventArgs1
        {
            get { return m_CompleteEventArgs1; }
        }

        private Hashtable m_AmpCorInfos;
        public Hashtable AmpCorInfos
        {
            get { return m_AmpCorInfos; }
            set { m_AmpCorInfos = value; }
        }

        #region ICompleteEventArgs ISerializable Members
        public CompleteEventArgs()
        {
            m_CompleteEventArgs1 = this;
        }

        public CompleteEventArgs(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
            m_CompleteEventArgs1 = this;
            // The key must match the one used in GetObjectData exactly. If the name is missing,
            // GetValue throws a SerializationException.
            m_AmpCorInfos = (Hashtable)info.GetValue("CompleteEventArgs+m_AmpCorInfos", typeof(Hashtable));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_AmpCorInfos", m_AmpCorInfos);
        }
        #endregion
    }
}
