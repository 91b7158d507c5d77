using System;
using System.Runtime.Serialization;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsHardwareStatistics
{
	/// <summary>
	/// Contains the resulting information from the PhysicsHardwareStatistics
	/// </summary>
	[Serializable]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
    {
		#region Member data

		/// <summary>
		/// Member data describing complete eventargs object
		/// </summary>
		ICompleteEventArgs m_CompleteEventArgs1;

        /// <summary>
        /// Member data describing value read from acquisition card
        /// </summary>
        private System.Collections.ArrayList m_OutputData;

      
        /// <summary>
        /// Index 0 holds the low extreme and index 1 the high one. The field stays null until
        /// SetTemperatureExtremes is called.
        /// </summary>
        private double[] m_TemperatureExtremes;

		#endregion

		#region Properties

		/// <summary>
		/// Complete eventargs object
		/// </summary>
		public ICompleteEventArgs CompleteEventArgs1
		{
			get
			{	
				// Always returns this same instance. Both constructors set it, so it is never
				// written to the serialized data.
				return m_CompleteEventArgs1;
			}
		}

        /// <summary>
        /// Property to get results.
        /// </summary>
        public System.Collections.ArrayList OutputData
        {
            get
            {
                return m_OutputData;
            }
        }

		public double GetHighTemperatureExtreme
		{
			get
			{
				// Needs an array of at least two elements. A null or shorter array makes this
				// getter throw.
				return m_TemperatureExtremes[1];
			}
		}

		public double GetLowTemperatureExtreme
		{
			get
			{
				return m_TemperatureExtremes[0];
			}
		}
		#endregion
		
		/// <summary>
        /// Sets value access for numerical results from retrieval.
        /// </summary>
        /// <param name="arg">Data set</param>
        public void SetOutputData(System.Collections.ArrayList arg)
        {
            m_OutputData = arg;
        }

		public void SetTemperatureExtremes(double[] arg)
		{
			// Keeps the caller's array reference, so later changes to that array show through both
			// getters.
			m_TemperatureExtremes = arg;
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public CompleteEventArgs()
		{
			// Reference for filters
			m_CompleteEventArgs1 = this;
		}

		/// <summary>
		/// Serialization constructor
		/// </summary>
		public CompleteEventArgs( SerializationInfo info, StreamingContext context ) : base(info, context)
		{
			// Reference for filters
			m_CompleteEventArgs1 = this;

			//Restore any values
            m_OutputData = (System.Collections.ArrayList)info.GetValue("CompleteEventArgs+m_OutputData", typeof(System.Collections.ArrayList));

			// Each key must match the one written in GetObjectData exactly. A key missing from the
			// stream makes GetValue throw.
			m_TemperatureExtremes = (double[]) info.GetValue("CompleteEventArgs+m_TemperatureExtremes", typeof(double[]));
		}

		/// <summary>
		/// Serialization method
		/// </summary>
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData(info, context);

			//Save any values
            info.AddValue("CompleteEventArgs+m_OutputData", m_OutputData);

			info.AddValue("CompleteEventArgs+m_TemperatureExtremes", m_TemperatureExtremes);
		}
	}
}
