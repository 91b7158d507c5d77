/*
 * Carries the outcome of an Arb memory configure operation: bytes written, free bytes left,
 * deleted IDs, a map of current memory content and an error flag. Each value has a read-only
 * property and a public Set method, so whoever produces the result fills it in after construction.
 * The serialization constructor and GetObjectData store these fields under matching string keys on
 * top of what the base class writes, so the two must change together.
 */
using System;
using System.Runtime.Serialization;

using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.CRFSArbMemoryConfigure;

namespace PelraRel.SAPhysics.CRFSArbMemoryConfigure
{
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        private ICompleteEventArgs m_CompleteEventArgs1;
        /// <summary>
        /// Returns the instance itself as an ICompleteEventArgs, since both constructors set it to
        /// this.
        /// </summary>
        public ICompleteEventArgs CompleteEventArgs1
        {
            get { return m_CompleteEventArgs1; }
        } 
        
        private ulong m_BytesWrittenToArbMemory;
        public ulong BytesWrittenToArbMemory
        {
            get { return m_BytesWrittenToArbMemory; }
        }
		public void SetBytesWrittenToArbMemory(ulong arg)
		{
			m_BytesWrittenToArbMemory = arg;
		}
        
        private ulong m_FreeBytesInArbMemory;
        public ulong FreeBytesInArbMemory
        {
            get { return m_FreeBytesInArbMemory; }
        }
		public void SetFreeBytesInArbMemory(ulong arg)
		{
			m_FreeBytesInArbMemory = arg;
		}
        
        private String[] m_DeletedIDs;
        public String[] DeletedIDs
        {
            get { return m_DeletedIDs; }
        }
		public void SetDeletedIDs(String[] arg)
		{
			m_DeletedIDs = arg;
		}
        
        /// <summary>
        /// Holds whatever dictionary reference SetCurrentMemoryContent receives, keyed by ID string
        /// with a ulong value per entry.
        /// </summary>
        private Dictionary<String, ulong> m_CurrentMemoryContent;
        public Dictionary<String, ulong> CurrentMemoryContent
        {
            get { return m_CurrentMemoryContent; }
        }
		public void SetCurrentMemoryContent(Dictionary<String, ulong> arg)
		{
			m_CurrentMemoryContent = arg;
		}
        
        private bool m_Error;
        public bool Error
        {
            get { return m_Error; }
        }
		public void SetError(bool arg)
		{
			m_Error = arg;
		}
        
        /// <summary>
        /// A new instance reports zero bytes, no deleted IDs, no content map and no error until the
        /// Set methods are called.
        /// </summary>
        public CompleteEventArgs()
        {
            m_CompleteEventArgs1 = this;
            m_BytesWrittenToArbMemory = 0;
            m_FreeBytesInArbMemory = 0;
            m_DeletedIDs = null;
            m_CurrentMemoryContent = null;
            m_Error = false;
        }

		// Deserialize from remoting
		public CompleteEventArgs(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
            m_CompleteEventArgs1 = this;
            // Each key must match the one written in GetObjectData exactly; GetValue throws
            // SerializationException when a key is absent.
            m_BytesWrittenToArbMemory = (ulong)info.GetValue("CompleteEventArgs+m_BytesWrittenToArbMemory", typeof(ulong));
            m_FreeBytesInArbMemory = (ulong)info.GetValue("CompleteEventArgs+m_FreeBytesInArbMemory", typeof(ulong));
            m_DeletedIDs = (String[])info.GetValue("CompleteEventArgs+m_DeletedIDs", typeof(String[]));
            m_CurrentMemoryContent = (Dictionary<String, ulong>)info.GetValue("CompleteEventArgs+m_CurrentMemoryContent", typeof(Dictionary<String, ulong>));
            m_Error = (bool)info.GetValue("CompleteEventArgs+m_Error", typeof(bool));
		}

		// Serialize to remoting
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Declared new, yet this class lists ISerializable again, so calls through that
			// interface map to this method. Base data is written first so that the base
			// constructor call during deserialization can read it back.
			base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_BytesWrittenToArbMemory", m_BytesWrittenToArbMemory);
            info.AddValue("CompleteEventArgs+m_FreeBytesInArbMemory", m_FreeBytesInArbMemory);
            info.AddValue("CompleteEventArgs+m_DeletedIDs", m_DeletedIDs);
            info.AddValue("CompleteEventArgs+m_CurrentMemoryContent", m_CurrentMemoryContent);
            info.AddValue("CompleteEventArgs+m_Error", m_Error);
		}
	}
}
