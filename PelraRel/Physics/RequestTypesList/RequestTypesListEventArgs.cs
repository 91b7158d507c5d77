using System;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.Physics.RequestTypesList
{
	/// <summary>
	/// RequestTypesList event arguments.
	/// </summary>
	[Serializable()]
	public class RequestTypesListEventArgs : PhysicsResultEventArgs, ISerializable
	{
		/// <summary>
		/// Constructs RequestTypesList event arguments.
		/// </summary>
		public RequestTypesListEventArgs()
			: base()
		{
			m_requestsList = new string[0];
		}

		/// <summary>
		/// Collection of Strings
		/// </summary>
		public string[] ValidRequestsList
		{
			get
			{
				// An empty list is reported as null, so callers must check for null rather than
				// for length.
				if (m_requestsList.Length != 0) 
					return m_requestsList;
				else 
					return null;
			}
		}

		/// <summary>
		/// Sets collection of Strings
		/// </summary>
		/// <param name="list">collection of Strings</param>
		public void setRequestsList(string[] list)
		{
			m_requestsList = list;
		}

		#region ISerializable
		/// <summary>
		/// Deserializes RequestTypesList event arguments.
		/// </summary>
		/// <param name="info">All information about the serialized object.</param>
		/// <param name="context">All context the serialized object but is not part of it.</param>
		public RequestTypesListEventArgs(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The base constructor reads the shared keys first. The subclass key must match the
			// one in GetObjectData.
			m_requestsList = (string[])info.GetValue("RequestTypesListEventArgs+m_requestsList", typeof(string[]));
		}

		/// <summary>
		/// Serialize all information necessary to reconstruct these RequestTypesList
		/// later. Necessary for serialization/deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base fields are written first, and GetObjectData hides the base method with new.
			base.GetObjectData(info, context);
			info.AddValue("RequestTypesListEventArgs+m_requestsList", this.m_requestsList);
		}

		#endregion

		#region member variables
		string[] m_requestsList;
		#endregion
	}
}
