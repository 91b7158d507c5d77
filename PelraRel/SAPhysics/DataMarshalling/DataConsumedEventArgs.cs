/*
 * Adds two acquisition results to the physics result event arguments: the latest available
 * acquisition count and an ADC over-range flag. Both also survive serialization. The deserializing
 * constructor and GetObjectData use identical key strings, so the keys must change together. The
 * properties are read-only, so values are written through the Set methods.
 */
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
        /// <summary>
        /// Always the instance itself, assigned in both constructors, so DataConsumedEventArgs1
        /// returns this object typed as its interface.
        /// </summary>
        private IDataConsumedEventArgs m_DataConsumedEventArgs1;
        private int m_LatestAcqAvailable;
        private bool m_AdcOverrange;

        #region Constructors

        public DataConsumedEventArgs()
        {
            m_DataConsumedEventArgs1 = this;
        }

        public DataConsumedEventArgs(SerializationInfo info, StreamingContext context)
            :base(info, context)
        {
            m_DataConsumedEventArgs1 = this;
            // If a key is absent, the exception is swallowed and the fields keep their defaults of
            // 0 and false. A missing first key also skips reading the second.
            try
            {
                m_LatestAcqAvailable = info.GetInt32("DataConsumedEventArgs+m_LatestAcqAvailable");
                m_AdcOverrange = info.GetBoolean("DataConsumedEventArgs+m_AdcOverrange");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the base state together with LatestAcqAvailable and AdcOverrange.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The class lists ISerializable again, so the formatter's interface call reaches this
            // hiding method and not the base one.
            base.GetObjectData(info, context);
            info.AddValue("DataConsumedEventArgs+m_LatestAcqAvailable", m_LatestAcqAvailable);
            info.AddValue("DataConsumedEventArgs+m_AdcOverrange", m_AdcOverrange);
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
