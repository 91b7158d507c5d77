/*
 * Result arguments for a completed self-test, carrying a pass/fail flag that is written to and
 * read back from serialization data under the key "CompleteEventArgs+m_IsTestFail".
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CRFSSelfTest
{
	[Serializable]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
	{
		private ICompleteEventArgs m_CompleteEventArgs1;
		public ICompleteEventArgs CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }
		private bool m_IsTestFail;
		public bool IsTestFail { get { return m_IsTestFail; } }
		public void SetIsTestFail(bool arg)
		{m_IsTestFail = arg;}

		public CompleteEventArgs()
		{
			// CompleteEventArgs1 exposes the object itself through ICompleteEventArgs, and the
			// deserialization constructor sets it the same way.
			m_CompleteEventArgs1 = this;
		}
	
	/// <summary>
	/// Deserialization constructor
	/// </summary>
	public CompleteEventArgs(SerializationInfo info, StreamingContext context)
		: base(info,context)
	{
		m_CompleteEventArgs1 = this;
		// This key must match the one in GetObjectData, and a missing entry makes GetValue throw.
		m_IsTestFail = (bool)info.GetValue(
			"CompleteEventArgs+m_IsTestFail",typeof(bool));
	}
	
	#region Serialization
	/// <summary>
	/// Serialization overload
	/// </summary>
	public new void GetObjectData(SerializationInfo info,
		StreamingContext context)
	{
		base.GetObjectData(info,context);
		info.AddValue("CompleteEventArgs+m_IsTestFail",m_IsTestFail);
	}
	#endregion
	}
}
