using System;
using System.Runtime.Serialization;

namespace PelraRel.Physics
{
	/// <summary>
	/// PhsyicsResult event arguments.
	/// </summary>
	[Serializable()]
	public class PhysicsResultEventArgs : EventArgs, ISerializable, IEventClientTracking
	{
		/// <summary>
		/// Constructs base Physics event arguments.
		/// </summary>
		public PhysicsResultEventArgs() : base()
		{
			m_resultInformation = new PhysicsInformation[0];
            // The assembly-qualified name contains "Version=", so the Version parser pulls the
            // version out of it.
            m_Version = new Version(this.GetType().AssemblyQualifiedName);
            m_RequestID = Guid.Empty;
		}

        /// <summary>
        /// The version of the server.
        /// </summary>
        public IVersion Version
        {
            get
            {
                return m_Version;
            }
        }

		/// <summary>
		/// Collection of PhysicsInformations
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public PhysicsInformation[] ResultInformation
		{
			get
			{
				return m_resultInformation;  
			}
		}

		/// <summary>
		/// Sets the result information
		/// </summary>
		/// <param name="info">
		/// An array of PhysicsInformation objects
		/// </param>
		public void setInformation(PhysicsInformation[] info)
		{
			m_resultInformation = info;
		}

		/// <summary>
		/// unique ID of the original request
		/// </summary>
		public Guid RequestID
		{
			get
			{
				return m_RequestID;
			}
		}

		/// <summary>
		/// Sets the request ID
		/// </summary>
		/// <param name="arg"></param>
		public void SetRequestID(Guid arg)
		{
			m_RequestID = arg;
		}

        /// <summary>
        /// A class with information about the event listeners and sender.  To be used for tracking/debugging
        /// and for reconnect support.
        /// </summary>
        public ClientEventSupport EventClient
        {
            get
            {
                return m_EventClient;
            }
        }

        /// <summary>
        /// Client event support setter
        /// </summary>
        /// <param name="arg"></param>
        public void SetEventClient(ClientEventSupport arg)
        {
            m_EventClient = arg;
        }

		#region ISerializable

		/// <summary>
		/// Deserializes base Physics event arguments.
		/// </summary>
		/// <param name="info">All information about the serialized object.</param>
		/// <param name="context">All context the serialized object but is not part of it.</param>
		public PhysicsResultEventArgs(SerializationInfo info, StreamingContext context) : base()
		{
			m_resultInformation = (PhysicsInformation[])info.GetValue("PhysicsResultEventArgs+m_resultInformation", typeof(PhysicsInformation[]));
            m_Version = (Version)info.GetValue("PhysicsResultEventArgs+m_Version", typeof(Version));
			try
			{
				// A stream without a request ID deserializes to Guid.Empty instead of failing.
				m_RequestID = (Guid)info.GetValue("PhysicsResultEventArgs+m_RequestID", typeof(Guid));
			}
			catch
			{
				m_RequestID = Guid.Empty;
			}
		}
        
		/// <summary>
		/// Serialize all information necessary to reconstruct these base Physics event arguments
		/// later. Necessary for serialization/deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context )
		{
			// The key strings must match the deserializing constructor exactly. The event client
			// is not serialized, so it is null on the receiving side.
			info.AddValue("PhysicsResultEventArgs+m_resultInformation", this.m_resultInformation);
            info.AddValue("PhysicsResultEventArgs+m_Version", this.m_Version);
			info.AddValue("PhysicsResultEventArgs+m_RequestID", this.m_RequestID);
		}

		#endregion


		#region member variables
        PhysicsInformation[] m_resultInformation;
		Guid m_RequestID;
        Version m_Version;
        [NonSerialized]
        private ClientEventSupport m_EventClient;
		#endregion
	}
}
