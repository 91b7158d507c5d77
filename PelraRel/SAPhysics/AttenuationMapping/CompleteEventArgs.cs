using System;
using System.Runtime.Serialization;
using PelraRel.Physics;




namespace PelraRel.SAPhysics.AttenuationMapping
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
            // Null only after a deserialization that failed partway; otherwise it is this
            // instance.
            get { return m_CompleteEventArgs01; }
        }

		/// <summary>
		/// Gets the value of the Success property. 
		/// </summary>
		public bool Success
		{
            get { return m_Success; }
		}

		/// <summary>
		/// Sets the Success property 
		/// </summary>
		public void SetSuccess(bool arg)
		{
            m_Success = arg;
        }

		/// <summary>
		/// Gets the value of the Result property. 
		/// </summary>
		public PelraRel.SAPhysics.PowerRanging.AttenuationFrontEndSetup Result
		{
            get { return m_Result; }
		}

		/// <summary>
		/// Sets the Result property 
		/// </summary>
		public void SetResult(PelraRel.SAPhysics.PowerRanging.AttenuationFrontEndSetup arg)
		{
            m_Result = arg;
        }


        #endregion

        #region Properties

        #region Property Storage

        private ICompleteEventArgs m_CompleteEventArgs01;

        private bool m_Success;

        private PelraRel.SAPhysics.PowerRanging.AttenuationFrontEndSetup m_Result;
        #endregion


        #endregion


        #region Life Cycle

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
            // Failure to read either field keeps the defaults (Success false, Result null) and
            // sets CompleteEventArgs01 to null.
            try
            {
                this.m_CompleteEventArgs01 = this;

                // Keys must match those in GetObjectData.
                this.m_Success = (bool)info.GetValue("CompleteEventArgs+m_Success", typeof(bool));

                this.m_Result = (PelraRel.SAPhysics.PowerRanging.AttenuationFrontEndSetup)info.GetValue("CompleteEventArgs+m_Result", typeof(PelraRel.SAPhysics.PowerRanging.AttenuationFrontEndSetup));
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

            info.AddValue("CompleteEventArgs+m_Success", this.m_Success);

            info.AddValue("CompleteEventArgs+m_Result", this.m_Result);
        }
        #endregion


    }
}
