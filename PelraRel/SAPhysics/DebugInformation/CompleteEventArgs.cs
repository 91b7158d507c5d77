using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.DebugInformation
{
    /// <summary>
    /// The arguments of the Complete event.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PelraRel.Physics.PhysicsResultEventArgs, ICompleteEventArgs, System.Runtime.Serialization.ISerializable
    {
        // Private fields.
        private ICompleteEventArgs m_CompleteEventArgs01;
        /// <summary>
        /// Each of these fields is stored by GetObjectData under a "CompleteEventArgs+" key, and
        /// renaming a key breaks data that was already serialized.
        /// </summary>
        private String m_Family;
        private String m_ModelNumber;
        private string[] m_HWIdentification;
        private String m_HWPath;

        /// <summary>
        /// Gets the ICompleteEventArgs view of this instance.
        /// </summary>
        public ICompleteEventArgs CompleteEventArgs01
        {
            get
            {
                return m_CompleteEventArgs01;
            }
        }

        /// <summary>
        /// Gets the value of the Family.
        /// </summary>
        public String Family
        {
            get
            {
                return m_Family;
            }
        }

        /// <summary>
        /// Sets the value of the Family.
        /// </summary>
        public void SetFamily(String arg)
        {
            m_Family = arg;
        }

        /// <summary>
        /// Gets the value of the ModelNumber.
        /// </summary>
        public String ModelNumber
        {
            get
            {
                return m_ModelNumber;
            }
        }

        /// <summary>
        /// Sets the value of the ModelNumber.
        /// </summary>
        public void SetModelNumber(String arg)
        {
            m_ModelNumber = arg;
        }

        /// <summary>
        /// Gets the value of the HWIdentification.
        /// </summary>
        public string[] HWIdentification
        {
            get
            {
                return m_HWIdentification;
            }
        }

        /// <summary>
        /// Sets the value of the HWIdentification.
        /// </summary>
        public void SetHWIdentification(string[] arg)
        {
            // The array is stored by reference, so later changes made by the caller show through
            // HWIdentification.
            m_HWIdentification = arg;
        }

        /// <summary>
        /// Gets the value of the HWPath.
        /// </summary>
        public String HWPath
        {
            get
            {
                return m_HWPath;
            }
        }

        /// <summary>
        /// Sets the value of the HWPath.
        /// </summary>
        public void SetHWPath(String arg)
        {
            m_HWPath = arg;
        }

        /// <summary>
        /// Public constructor for ICompleteEventArgs when used in any other way than this.
        /// </summary>
        public CompleteEventArgs()
        {
            // CompleteEventArgs01 refers back to this instance. It is null only when
            // deserialization fails.
            m_CompleteEventArgs01 = this;
        }

        /// <summary>
        /// Serialization constructor of the class.
        /// </summary>
        /// <param name="info">The SerializationInfo used by the deserializer.</param>
        /// <param name="context">The StreamingContext used by the deserializer.</param>
        public CompleteEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Any missing or mistyped key lands in the catch, which leaves the fields read so far
            // and nulls CompleteEventArgs01.
            try
            {
                m_CompleteEventArgs01 = this;
                m_Family = (String)info.GetValue("CompleteEventArgs+m_Family", typeof(string));
                m_ModelNumber = (String)info.GetValue("CompleteEventArgs+m_ModelNumber", typeof(string));
                m_HWIdentification = (string[])info.GetValue("CompleteEventArgs+m_HWIdentification", typeof(string[]));
                m_HWPath = (String)info.GetValue("CompleteEventArgs+m_HWPath", typeof(string));
            }
            catch
            {
                // A null CompleteEventArgs01 is the only sign that this instance was only partly
                // restored.
                m_CompleteEventArgs01 = null;
            }
        }

        /// <summary>
        /// Used by the serializer to serialize this class.
        /// </summary>
        /// <param name="info">The SerializationInfo used by the serializer.</param>
        /// <param name="context">The StreamingContext used by the serializer.</param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base data is written first, and the keys must match the ones the serialization
            // constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_Family", m_Family);
            info.AddValue("CompleteEventArgs+m_ModelNumber", m_ModelNumber);
            info.AddValue("CompleteEventArgs+m_HWIdentification", m_HWIdentification);
            info.AddValue("CompleteEventArgs+m_HWPath", m_HWPath);
        }
    }
}
