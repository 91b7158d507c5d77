using System;
using System.Runtime.Serialization;

namespace PelraRel.Physics
{

	/// <summary>
	/// WaitForTrigger event arguments.
	/// </summary>
	[Serializable()]
    public class WaitForTriggerEventArgs : EventArgs, ISerializable
	{
		/// <summary>
		/// Constructs WaitForTrigger event arguments.
		/// </summary>
		public WaitForTriggerEventArgs() : base()
		{
			m_WaitForTriggerState = false;
		}

        /// <summary>
        /// Constructs WaitForTrigger event arguments.
        /// </summary>
		public WaitForTriggerEventArgs(bool waitForTriggerState)
		{
			m_WaitForTriggerState = waitForTriggerState;
		}

		/// <summary>
		/// The state of the wait for trigger operation.
		/// </summary>
		public bool WaitForTriggerState
		{
			get
			{
				return m_WaitForTriggerState;
			}
			set 
			{
				m_WaitForTriggerState = value;
			}
		}

		#region ISerializable

		/// <summary>
		/// Deserializes WaitForTrigger event arguments.
		/// </summary>
		/// <param name="info">All information about the serialized object.</param>
		/// <param name="context">All context the serialized object but is not part of it.</param>
		public WaitForTriggerEventArgs(SerializationInfo info, StreamingContext context)
		{
			// The key must match the one written in GetObjectData; a missing key throws.
			m_WaitForTriggerState = info.GetBoolean("WaitForTriggerEventArgs+m_WaitForTriggerState");
		}
        
		/// <summary>
		/// Serialize all information necessary to reconstruct these WaitForTrigger event arguments
		/// later. Necessary for remoting/serialization/deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The only state sent across remoting is this one boolean.
			info.AddValue("WaitForTriggerEventArgs+m_WaitForTriggerState", this.m_WaitForTriggerState);
		}
        
		#endregion

		#region member variables
		bool m_WaitForTriggerState;
		#endregion
	}
}
