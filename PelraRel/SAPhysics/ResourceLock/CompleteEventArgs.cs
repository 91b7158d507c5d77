using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ResourceLock
{
    /// <summary>
    /// Complete event args for AcquireLockedRFIO algorithm.
    /// </summary>
    [Serializable()]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        #region ICompleteEventArgsMembers

        private ICompleteEventArgs m_CompleteEventArgs1;
        /// <summary>
        /// Points to this same instance, set in both constructors.
        /// </summary>
        public ICompleteEventArgs CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }

        /// <summary>
        /// Property used to keep track of the Guid assigned to any resources acquired.
        /// </summary>
        private Guid m_ResourcesAcquiredHandle;
        public Guid ResourcesAcquiredHandle
        {
            get { return m_ResourcesAcquiredHandle; }
        }

        /// <summary>
        /// Sets the backing variable m_ResourcesAcquiredHandle.
        /// </summary>
        /// <param name="arg">New value for ResourcesAcquiredHandle.</param>
        public void SetResourcesAcquiredHandle(Guid arg)
        {
            // Replaces the handle outright. Guid is a value type, so the argument's value is
            // copied in.
            this.m_ResourcesAcquiredHandle = arg;
        }

        /// <summary>
        /// A Dictionary in which the keys are lists of ResourcesToAcquire and the values
        /// are the Guids assigned to those resources.
        /// </summary>
        private Dictionary<List<ResourcesToAcquireEnum>, Guid> m_ResourcesReleased;
        /// <summary>
        /// The dictionary keys are List instances, so lookups compare the lists by reference rather
        /// than by contents.
        /// </summary>
        public Dictionary<List<ResourcesToAcquireEnum>, Guid> ResourcesReleased
        {
            get { return m_ResourcesReleased; }
        }

        /// <summary>
        /// Sets m_ResourcesReleased
        /// </summary>
        /// <param name="arg">New value of ResourcesReleased.</param>
        public void SetResourcesReleased(Dictionary<List<ResourcesToAcquireEnum>, Guid> arg)
        {
            // Stores the caller's dictionary rather than a copy.
            this.m_ResourcesReleased = arg;
        }

        /// <summary>
        /// A list of resources that were being acquired at the time an attempt
        /// was made to acquire other resources.
        /// </summary>
        private List<ResourcesToAcquireEnum> m_FailedToAcquire;
        public List<ResourcesToAcquireEnum> FailedToAcquire
        {
            get { return m_FailedToAcquire; }
        }

        /// <summary>
        /// Sets m_FailedToAcquire
        /// </summary>
        /// <param name="arg">New value of FailedToAcquire.</param>
        public void SetFailedToAcquire(List<ResourcesToAcquireEnum> arg)
        {
            this.m_FailedToAcquire = arg;
        }

        /// <summary>
        /// A list of resources that are being released but had not been acquired.
        /// </summary>
        private List<Guid> m_FailedToRelease;
        public List<Guid> FailedToRelease
        {
            get { return m_FailedToRelease; }
        }

        /// <summary>
        /// Sets m_FailedToRelease.
        /// </summary>
        /// <param name="arg">New value of FailedToRelease.</param>
        public void SetFailedToRelease(List<Guid> arg)
        {
            this.m_FailedToRelease = arg;
        }

        private bool m_SuccessfulAcquire;
        public bool SuccessfulAcquire
        {
            get { return m_SuccessfulAcquire; }
        }

        public void SetSuccessfulAcquire(bool arg)
        {
            m_SuccessfulAcquire = arg;
        }

        private bool m_SuccessfulRelease;
        public bool SuccessfulRelease
        {
            get { return m_SuccessfulRelease; }
        }

        public void SetSuccessfulRelease(bool arg)
        {
            m_SuccessfulRelease = arg;
        }

        #endregion

        public CompleteEventArgs()
        {
            m_CompleteEventArgs1 = this;
        }

        #region ISerializable Members

        /// <summary>
        /// Serializable class constructor
        /// </summary>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Deserialization skips the default constructor, so the self-reference has to be
            // restored here.
            m_CompleteEventArgs1 = this;

            // The key ends in "m_ResourcesAcquired" rather than the field's name. GetObjectData
            // writes the same key, and both must stay identical for stored data to remain
            // readable.
            m_ResourcesAcquiredHandle = (Guid)info.GetValue("CompleteEventArgs+m_ResourcesAcquired", typeof(Guid));
            // Each value is read back under exactly the key it was written with. GetValue throws
            // if a key is absent from the data.
            m_ResourcesReleased = (Dictionary<List<ResourcesToAcquireEnum>, Guid>)info.GetValue("CompleteEventArgs+m_ResourcesReleased", typeof(Dictionary<List<ResourcesToAcquireEnum>, Guid>));
            m_FailedToAcquire = (List<ResourcesToAcquireEnum>)info.GetValue("CompleteEventArgs+m_FailedToAcquire", typeof(List<ResourcesToAcquireEnum>));
            m_FailedToRelease = (List<Guid>)info.GetValue("CompleteEventArgs+m_FailedToRelease", typeof(List<Guid>));
            m_SuccessfulAcquire = (bool)info.GetValue("CompleteEventArgs+m_SuccessfulAcquire", typeof(bool));
            m_SuccessfulRelease = (bool)info.GetValue("CompleteEventArgs+m_SuccessfulRelease", typeof(bool));
        }

        /// <summary>
        /// Serialization method
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Writes under the same key the constructor reads, which differs from the field name.
            info.AddValue("CompleteEventArgs+m_ResourcesAcquired", m_ResourcesAcquiredHandle);
            info.AddValue("CompleteEventArgs+m_ResourcesReleased", m_ResourcesReleased);
            info.AddValue("CompleteEventArgs+m_FailedToAcquire", m_FailedToAcquire);
            info.AddValue("CompleteEventArgs+m_FailedToRelease", m_FailedToRelease);
            info.AddValue("CompleteEventArgs+m_SuccessfulAcquire", m_SuccessfulAcquire);
            info.AddValue("CompleteEventArgs+m_SuccessfulRelease", m_SuccessfulRelease);
        }

        #endregion
    }
}
