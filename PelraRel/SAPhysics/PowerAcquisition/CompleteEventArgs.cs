/*
 * Extends the new-data event arguments with three acquisition results: the point count, the actual
 * acquisition time and the actual bandwidth. Each result is written through a Set method and read
 * through a read-only property. Custom serialization stores these results under class-prefixed
 * keys after the base class has stored its own.
 */
using System;
using SA = PelraRel.SA;
using PelraRel.Physics;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.PowerAcquisition
{
    [Serializable]
    public class CompleteEventArgs : NewDataEventArgs, ICompleteEventArgs1, ISerializable
    {
        #region Private data fields
        /// <summary>
        /// Set to this by both constructors, but the deserializing constructor clears it to null
        /// when any of its three values cannot be read, so callers can test it to tell a complete
        /// copy from a partial one.
        /// </summary>
        private ICompleteEventArgs1 m_CompleteEventArgs1;
        private int m_AcquisitionPoints = 0;
        private double m_ActualAcquisitionTime = 0;
        private double m_ActualAcquisitionBW = 0;
        #endregion

        #region Public Properties
        public ICompleteEventArgs1 CompleteEventArgs1
        {
            get { return m_CompleteEventArgs1; }
        }

        public int AcquisitionPoints
        {
            get { return m_AcquisitionPoints; }
        }

        public void SetAcquisitionPoints(int arg)
        {
            m_AcquisitionPoints = arg;
        }

        public double ActualAcquisitionTime
        {
            get { return m_ActualAcquisitionTime; }
        }

        public void SetActualAcquisitionTime(double arg)
        {
            m_ActualAcquisitionTime = arg;
        }

        public double ActualAcquisitionBW
        {
            get { return m_ActualAcquisitionBW; }
        }

        public void SetActualAcquisitionBW(double arg)
        {
            m_ActualAcquisitionBW = arg;
        }
        #endregion

        #region Constructor
        public CompleteEventArgs()
        {
            m_CompleteEventArgs1 = this;
        }

        public CompleteEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            try
            {
                m_CompleteEventArgs1 = this;
                // Values are read in order: if the time key is missing, the point count is already
                // set, time and bandwidth keep their zero defaults, and the catch clears the
                // self-reference.
                m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
                m_ActualAcquisitionTime = (double)info.GetValue("CompleteEventArgs+m_ActualAcquisitionTime", typeof(double));
                m_ActualAcquisitionBW = (double)info.GetValue("CompleteEventArgs+m_ActualAcquisitionBW", typeof(double));
            }
            catch
            {
                // If serialization fails, the arg we went in on this class is dirty.
                // ignore the fields in this subclass.
                m_CompleteEventArgs1 = null;
            }
        }
        #endregion

        #region ISerializable implementation
        // Serialize the class
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Because this class lists ISerializable again, the interface call lands on this
            // method rather than the base one, so this call is what keeps the inherited values in
            // the stream.
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);
            info.AddValue("CompleteEventArgs+m_ActualAcquisitionTime", m_ActualAcquisitionTime);
            info.AddValue("CompleteEventArgs+m_ActualAcquisitionBW", m_ActualAcquisitionBW);
        }
        #endregion
    }
}
