/*
 * Event arguments for a finished FEC self-test, carrying a pass/fail flag on top of the base
 * physics result. Outside code can only read the flag, and SetIsTestFail sets it. It is serialized
 * under a fixed key after the base class data.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.FECSelfTest
{
    [Serializable]
    public class CompleteEventArgs: PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        /// <summary>
        /// Set to this instance in both constructors and not serialized.
        /// </summary>
        private ICompleteEventArgs m_CompleteEventArgs1;
        public ICompleteEventArgs CompleteEventArgs1
        {
            get { return m_CompleteEventArgs1; }
        }

        private bool m_IsTestFail;
        public bool IsTestFail
        {
            get { return m_IsTestFail; }
        }

        public void SetIsTestFail(bool arg)
        {
            m_IsTestFail = arg;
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
            // The key must match GetObjectData; if it is absent, GetValue throws a
            // SerializationException.
            m_IsTestFail = (bool)info.GetValue("CompleteEventArgs+m_IsTestFail", typeof(bool));
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_IsTestFail", m_IsTestFail);
        }
        #endregion
    }
}
