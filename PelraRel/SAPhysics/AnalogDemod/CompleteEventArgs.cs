using System;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AnalogDemod
{
	/// <summary>
	/// Summary description for CompleteEventArgs.
	/// </summary>
	[Serializable]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
	{

		/// <summary>
		/// Only the parameterless constructor sets this to the object itself. The deserialization
		/// constructor leaves it null.
		/// </summary>
		private ICompleteEventArgs m_CompleteEventArgs1 = null;

		public CompleteEventArgs()
		{
			m_CompleteEventArgs1 = this;
		}

		public ICompleteEventArgs CompleteEventArgs1
		{
			get{ return m_CompleteEventArgs1; }
		}

		public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info,context)
		{
		}

		/// <summary>
		/// This class adds no fields, so only base class data is written.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// must call parent serialization function if this is derived from
			// a class that implements ISerializable
			base.GetObjectData(info,context);
		}
	}
}
