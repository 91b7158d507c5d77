/*
 * Carries an array of CompatibleSource results and round-trips it with the same
 * base-plus-keyed-field serialization scheme, while CompleteEventArgs1 returns the instance
 * itself.
 */
using System;
using System.Runtime.Serialization;

using PelraRel.Physics;
using PelraRel.SAPhysics;

namespace PelraRel.SAPhysics.CompatibleSources
{
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        private ICompleteEventArgs m_CompleteEventArgs1;
        public ICompleteEventArgs CompleteEventArgs1
        {
            get { return m_CompleteEventArgs1; }
        } 

        /// <summary>
        /// Protected, so derived classes can assign it directly; otherwise only
        /// SetCompatibleSources sets it, and it stays null until that call.
        /// </summary>
        protected CompatibleSource[] m_CompatibleSources;
        public CompatibleSource[] CompatibleSources
        {
            get { return m_CompatibleSources; }
        }

        public void SetCompatibleSources(CompatibleSource[] compatibleSources)
		{
			m_CompatibleSources = compatibleSources;
		}
        
        public CompleteEventArgs()
        {
            m_CompleteEventArgs1 = this;
        }

        // Deserialize from remoting
        public CompleteEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_CompleteEventArgs1 = this;
            m_CompatibleSources = (CompatibleSource[])info.GetValue("CompleteEventArgs+m_CompatibleSources", typeof(CompatibleSource[]));
        }

        // Serialize to remoting
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Hides the base method, but because the class re-lists ISerializable, interface calls
            // reach this one; the key must match the one read in the deserializing constructor.
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_CompatibleSources", m_CompatibleSources);
        }
    }
}
