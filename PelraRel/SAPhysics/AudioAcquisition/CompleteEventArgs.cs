using System;
using System.Runtime.Serialization;
using PelraRel.Physics;




namespace PelraRel.SAPhysics.AudioAcquisition
{
    /// <summary>
    /// CompleteEventArgs serializable class
    /// </summary>
    [Serializable()]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
        #region Interface methods

        /// <summary>
        /// Returns the CompleteEventArgs01 interface.
        /// </summary>
        public ICompleteEventArgs CompleteEventArgs01
        {
            get { return m_CompleteEventArgs01; }
        }

		/// <summary>
		/// Gets the value of the ActualSampleRate property. 
		/// </summary>
		public double ActualSampleRate
		{
            get { return m_ActualSampleRate; }
		}

		/// <summary>
		/// Sets the ActualSampleRate property 
		/// </summary>
		public void SetActualSampleRate(double arg)
		{
            m_ActualSampleRate = arg;
        }

		/// <summary>
		/// Gets the value of the ActualHwRange property. 
		/// </summary>
		public double ActualHwRange
		{
            get { return m_ActualHwRange; }
		}

		/// <summary>
		/// Sets the ActualHwRange property 
		/// </summary>
		public void SetActualHwRange(double arg)
		{
            m_ActualHwRange = arg;
        }

		/// <summary>
		/// Gets the value of the DataFormat property. 
		/// </summary>
		public DataFormat DataFormat
		{
            get { return m_DataFormat; }
		}

		/// <summary>
		/// Sets the DataFormat property 
		/// </summary>
		public void SetDataFormat(DataFormat arg)
		{
            m_DataFormat = arg;
        }

		/// <summary>
		/// Gets the value of the Data property. 
		/// </summary>
		public double[] Data
		{
            get { return m_Data; }
		}

		/// <summary>
		/// Sets the Data property 
		/// </summary>
		public void SetData(double[] arg)
		{
            m_Data = arg;
        }

		/// <summary>
		/// Gets the value of the DataFloat1 property. 
		/// </summary>
		public float[] DataFloat1
		{
            get { return m_DataFloat1; }
		}

		/// <summary>
		/// Sets the DataFloat1 property 
		/// </summary>
		public void SetDataFloat1(float[] arg)
		{
            m_DataFloat1 = arg;
        }

		/// <summary>
		/// Gets the value of the AcquisitionPoints property. 
		/// </summary>
		public int AcquisitionPoints
		{
            get { return m_AcquisitionPoints; }
		}

		/// <summary>
		/// Sets the AcquisitionPoints property 
		/// </summary>
		public void SetAcquisitionPoints(int arg)
		{
            m_AcquisitionPoints = arg;
        }


        #endregion

        #region Properties

        #region Property Storage

        private ICompleteEventArgs m_CompleteEventArgs01;

        private double m_ActualSampleRate;

        private double m_ActualHwRange;

        private DataFormat m_DataFormat;

        private double[] m_Data;

        private float[] m_DataFloat1;

        private int m_AcquisitionPoints;
        #endregion


        #endregion


        #region Life Cycle

        /// <summary>
        /// CompleteEventArgs01 always refers to this instance after normal construction.
        /// </summary>
        public CompleteEventArgs()
        {
            this.m_CompleteEventArgs01 = this;
        }


        #endregion

        #region Constructor and GetObjectData used in serialization
        /// <summary>
        /// CompleteEventArgs constructor used in the serialization process
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // If any field is missing or has the wrong type, the rest keep their defaults and
            // CompleteEventArgs01 becomes null. Callers can check it for null to detect a partial
            // result.
            try
            {
                this.m_CompleteEventArgs01 = this;

                // Key strings must match those written in GetObjectData exactly, or
                // deserialization falls into the catch.
                this.m_ActualSampleRate = (double)info.GetValue("CompleteEventArgs+m_ActualSampleRate", typeof(double));

                this.m_ActualHwRange = (double)info.GetValue("CompleteEventArgs+m_ActualHwRange", typeof(double));

                this.m_DataFormat = (DataFormat)info.GetValue("CompleteEventArgs+m_DataFormat", typeof(DataFormat));

                this.m_Data = (double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));

                this.m_DataFloat1 = (float[])info.GetValue("CompleteEventArgs+m_DataFloat1", typeof(float[]));

                this.m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
            }
            catch (Exception)
            {
                this.m_CompleteEventArgs01 = null;
            }
        }

        /// <summary>
        /// CompleteEventArgs 'GetObjectData' used in the serialization process
        /// </summary>
        /// <param name="info">serialization info</param>
        /// <param name="context">streaming context</param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Both Data and DataFloat1 are always written, even when DataFormat means only one is
            // filled; a null array is stored as null.
            info.AddValue("CompleteEventArgs+m_ActualSampleRate", this.m_ActualSampleRate);

            info.AddValue("CompleteEventArgs+m_ActualHwRange", this.m_ActualHwRange);

            info.AddValue("CompleteEventArgs+m_DataFormat", this.m_DataFormat);

            info.AddValue("CompleteEventArgs+m_Data", this.m_Data);

            info.AddValue("CompleteEventArgs+m_DataFloat1", this.m_DataFloat1);

            info.AddValue("CompleteEventArgs+m_AcquisitionPoints", this.m_AcquisitionPoints);
        }
        #endregion


    }
}
