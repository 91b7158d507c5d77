/*
 * Keeps an ordered list of ClientSideBuffer objects that callers add to, remove from and read by
 * index, plus a DataConsumed event that FireDataConsumed raises with this object as sender.
 * Failures in the list operations reach the caller as exceptions rather than as a false result.
 * Custom serialization stores both the buffer list and the subscriber delegate under fixed keys,
 * while Clone copies each buffer through its own Clone and leaves the copy with no subscribers.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace PelraRel.SAPhysics.DataMarshalling
{
    /// <summary>
    /// DataMarshallingObject - machinery to pass data to and from physics host to SA Server.
    /// </summary>

    [Serializable]
    public class DataMarshallingObject : IDataMarshallingObject, System.Runtime.Serialization.ISerializable, ICloneable
    {
        /// <summary>
        /// Position in this list is the index used by RemoveBuffer and GetBuffer, so removing one
        /// entry shifts later ones down: with three buffers, removing index 0 makes the former
        /// index 2 become index 1.
        /// </summary>
        private List<ClientSideBuffer> m_ClientBuffers;

        //DataConsumedEvent
        private event DataConsumedEventHandler m_DataConsumedEvent;
        public event DataConsumedEventHandler DataConsumed
        {
            // Subscribing and unsubscribing lock on this instance, but FireDataConsumed reads the
            // field without taking that lock.
            add { lock (this) { m_DataConsumedEvent += value; } }
            remove { lock (this) { m_DataConsumedEvent -= value; } }
        }

        public DataMarshallingObject()
        {
            m_ClientBuffers = new List<ClientSideBuffer>();
        }

        public List<ClientSideBuffer> ClientBuffers
        {
            get { return m_ClientBuffers; }
            // The assigned value is ignored, yet the getter returns the live list itself, so
            // callers can still change its contents directly.
            set { } //no action since this is readonly
        }

        public bool AddBuffer(ClientSideBuffer clientBuffer)
        {
            bool operationSuccessful = false;
            try
            {
                m_ClientBuffers.Add(clientBuffer);
                operationSuccessful = true;
            }
            catch (Exception except)
            {
                // Any failure is rethrown as a plain Exception whose message is the original
                // exception's text, so this method returns true whenever it returns at all.
                throw new Exception(except.ToString());
            }
            return operationSuccessful;
        }        

        public bool RemoveBuffer(int whichOne)
        {
            bool operationSuccessful = false;
            try
            {
                // An index outside the list makes RemoveAt throw, and that exception is wrapped as
                // above.
                m_ClientBuffers.RemoveAt(whichOne);
                operationSuccessful = true;
            }
            catch (Exception except)
            {
                throw new Exception(except.ToString());
            }
            return operationSuccessful;
        }

        public void ClearBuffers()
        {
            m_ClientBuffers.Clear();
        }

        public ClientSideBuffer GetBuffer(int whichOne)
        {
            ClientSideBuffer buffer = null;
            try
            {
                // An out-of-range index makes the indexer throw, and the caller receives the
                // wrapped exception, never a null buffer.
                buffer = m_ClientBuffers[whichOne];
            }
            catch (Exception except)
            {
                throw new Exception(except.ToString());
            }
            return buffer;         
        }
     
        //ISerializable

        public DataMarshallingObject(System.Runtime.Serialization.SerializationInfo info,
                System.Runtime.Serialization.StreamingContext context)
        {
            // This key must match the one written in GetObjectData.
            m_ClientBuffers = (List<ClientSideBuffer>)info.GetValue("DataMarshallingObject+m_ClientBuffers",
                typeof(List<ClientSideBuffer>));

            // DataConsumedEvent may not be found.. this isn't a big
            // deal as long as the listeners re-register
            try
            {
                // If this entry cannot be read, the catch below leaves the event with no
                // subscribers.
                m_DataConsumedEvent = (DataConsumedEventHandler)info.GetValue(
                    "DataMarshallingObject+m_DataConsumedEvent",
                    typeof(DataConsumedEventHandler));
            }
            catch (Exception)
            {
                m_DataConsumedEvent = null;
            }
        }

        public void GetObjectData(
               System.Runtime.Serialization.SerializationInfo info,
               System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("DataMarshallingObject+m_ClientBuffers", m_ClientBuffers);
            // When nobody has subscribed, a null delegate is stored.
            info.AddValue("DataMarshallingObject+m_DataConsumedEvent", m_DataConsumedEvent);
        }
        
        //ICloneable

        public Object Clone()
        {
            // The fresh object starts with no DataConsumed subscribers, and only the buffers are
            // carried over.
            DataMarshallingObject clone = new DataMarshallingObject();

            List<ClientSideBuffer> clonedClientBuffers = new List<ClientSideBuffer>();
            for (int i = 0; i < m_ClientBuffers.Count; i++)
                clonedClientBuffers.Add(m_ClientBuffers[i].Clone() as ClientSideBuffer);
            clone.m_ClientBuffers = clonedClientBuffers;                

            return clone;
        }

        //ToString
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();            
            for (int i = 0; i < m_ClientBuffers.Count; i++)
                stringBuilder.AppendLine(m_ClientBuffers[i].ToString());
            // Each buffer's text takes one line, and Trim drops the final line break; an empty
            // list gives an empty string.
            return stringBuilder.ToString().Trim();
        }

        //Fire on DataConsumedEvent
        public void FireDataConsumed(object e)
        {
            // The null check skips the call when there are no subscribers.
            if (m_DataConsumedEvent != null)
                m_DataConsumedEvent(this, e);
        } 
    }
}
