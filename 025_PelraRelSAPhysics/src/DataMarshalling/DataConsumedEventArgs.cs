using System;
using System.Runtime.Serialization;
using System.Runtime.Remoting;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.DataMarshalling
{
    /// <summary>
    /// Event interface type for SpectrumMeas consume data event operations
    /// </summary>
    [Serializable]
    public class DataConsumedEventArgs : PhysicsResultEventArgs, IDataConsumedEventArgs, ISerializable
    {
        private IDataConsumedEventArgs m_DataConsumedEventArgs1;
        private int m_LatestAcqAvailable;
        private bool m_AdcOverrange;

        #region Constructors

        public DataConsumedEventArgs()
        {
            // The interface view simply points back at this instance.
            m_DataConsumedEventArgs1 = this;
        }

        public DataConsumedEventArgs(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
            // After deserialization the self-reference is restored here, because it is not part of
            // the serialized data.
            m_DataConsumedEventArgs1 = this;
        }

        /// <summary>
        /// Only base state is written, so LatestAcqAvailable and AdcOverrange do not survive
        /// serialization and come back as 0 and false.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion

        public IDataConsumedEventArgs DataConsumedEventArgs1
        {
            get { return(m_DataConsumedEventArgs1); }
        }
        
        public int LatestAcqAvailable
        {
            get
            {
                return(m_LatestAcqAvailable);
            }
        }

        public void SetLatestAcqAvailable(int arg)
        {
            m_LatestAcqAvailable = arg;
        }

        public bool AdcOverrange
        {
            get
            {
                return(m_AdcOverrange);
            }
        }

        public void SetAdcOverrange(bool arg)
        {
            m_AdcOverrange = arg;
        }
    }
}
