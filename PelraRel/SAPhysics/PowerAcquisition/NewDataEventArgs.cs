/*
 * Carries one batch of acquired data to event subscribers: up to three double series, up to three
 * float series, a bucket count and an ADC over-range flag. Producers fill it through the Set
 * methods and consumers read the matching read-only properties. Nothing here checks that the
 * series agree in length with each other or with the bucket count. For serialization, every field
 * is written under a class-prefixed key, and the deserializing constructor reads each one back,
 * marking the instance incomplete if any read fails.
 */
using System;
using PelraRel.Physics;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.PowerAcquisition
{
    [Serializable]
    public class NewDataEventArgs : PhysicsResultEventArgs, INewDataEventArgs1, ISerializable
    {
        #region Private data fields
        /// <summary>
        /// Self-reference set by both constructors and cleared to null only when reading this
        /// class's serialized fields throws; a null value marks an instance whose data fields may
        /// be partly left at their defaults.
        /// </summary>
        private INewDataEventArgs1 m_NewDataEventArgs1;
        /// <summary>
        /// All six arrays start null and stay so unless their Set method is called, so consumers
        /// must treat a null series as absent.
        /// </summary>
        private double[] m_Data1 = null;
        private double[] m_Data2 = null;
        private double[] m_Data3 = null;
        private float[] m_Data1Float = null;
        private float[] m_Data2Float = null;
        private float[] m_Data3Float = null;
        private int m_NumberOfBuckets = 0;
        private bool m_ADCOverRange = false;
        #endregion

        #region Public Properties
        public INewDataEventArgs1 NewDataEventArgs1
        {
            get { return m_NewDataEventArgs1; }
        }

        public double[] Data1
        {
            get { return m_Data1; }
        }

        public void SetData1(double[] arg)
        {
            // Stores the caller's array reference rather than a copy, so later changes the caller
            // makes to that array show through Data1; the other five array setters behave the same
            // way.
            m_Data1 = arg;
        }

        public double[] Data2
        {
            get { return m_Data2; }
        }

        public void SetData2(double[] arg)
        {
            m_Data2 = arg;
        }

        public double[] Data3
        {
            get { return m_Data3; }
        }

        public void SetData3(double[] arg)
        {
            m_Data3 = arg;
        }

        public float[] Data1Float
        {
            get { return m_Data1Float; }
        }

        public void SetData1Float(float[] arg)
        {
            m_Data1Float = arg;
        }

        public float[] Data2Float
        {
            get { return m_Data2Float; }
        }

        public void SetData2Float(float[] arg)
        {
            m_Data2Float = arg;
        }

        public float[] Data3Float
        {
            get { return m_Data3Float; }
        }

        public void SetData3Float(float[] arg)
        {
            m_Data3Float = arg;
        }

        public int NumberOfBuckets
        {
            get { return m_NumberOfBuckets; }
        }

        public void SetNumberOfBuckets(int arg)
        {
            m_NumberOfBuckets = arg;
        }

        public bool ADCOverRange
        {
            get { return m_ADCOverRange; }
        }

        public void SetADCOverRange(bool arg)
        {
            m_ADCOverRange = arg;
        }

        #endregion

        #region Constructors
        public NewDataEventArgs()
        {
            m_NewDataEventArgs1 = this;
        }

        public NewDataEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            try
            {
                m_NewDataEventArgs1 = this;
                // Reads follow the same order as the writes in GetObjectData; a missing key or
                // wrong type throws into the catch, leaving the fields read so far set and the
                // rest at their defaults.
                m_Data1 = (double[])info.GetValue("NewDataEventArgs+m_Data1", typeof(double[]));
                m_Data2 = (double[])info.GetValue("NewDataEventArgs+m_Data2", typeof(double[]));
                m_Data3 = (double[])info.GetValue("NewDataEventArgs+m_Data3", typeof(double[]));
                m_Data1Float = (float[])info.GetValue("NewDataEventArgs+m_Data1Float", typeof(float[]));
                m_Data2Float = (float[])info.GetValue("NewDataEventArgs+m_Data2Float", typeof(float[]));
                m_Data3Float = (float[])info.GetValue("NewDataEventArgs+m_Data3Float", typeof(float[]));
                m_NumberOfBuckets = (int)info.GetValue("NewDataEventArgs+m_NumberOfBuckets", typeof(int));
                m_ADCOverRange = (bool)info.GetValue("NewDataEventArgs+m_ADCOverRange", typeof(bool));
            }
            catch
            {
                // If serialization fails, the arg we went in on this class is dirty.
                // ignore the fields in this subclass.
                m_NewDataEventArgs1 = null;
            }
        }
        #endregion

        #region ISerializable implementation
        // Serialize the class
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // ISerializable is listed again on this class, so the interface call reaches this
            // method; calling the base here is what keeps the inherited result fields in the
            // stream.
            base.GetObjectData(info, context);
            info.AddValue("NewDataEventArgs+m_Data1", m_Data1);
            info.AddValue("NewDataEventArgs+m_Data2", m_Data2);
            info.AddValue("NewDataEventArgs+m_Data3", m_Data3);
            info.AddValue("NewDataEventArgs+m_Data1Float", m_Data1Float);
            info.AddValue("NewDataEventArgs+m_Data2Float", m_Data2Float);
            info.AddValue("NewDataEventArgs+m_Data3Float", m_Data3Float);
            info.AddValue("NewDataEventArgs+m_NumberOfBuckets", m_NumberOfBuckets);
            info.AddValue("NewDataEventArgs+m_ADCOverRange", m_ADCOverRange);
        }
        #endregion
    }
}
