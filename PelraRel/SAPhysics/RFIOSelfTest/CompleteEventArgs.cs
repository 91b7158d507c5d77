/*
 * Result arguments for a completed RFIO self-test. They hold a pass/fail flag and a result string,
 * expose the object itself through two interface-typed properties, and write both values to
 * serialization data.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RFIOSelfTest
{
	[Serializable]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs1,ICompleteEventArgs, ISerializable
	{
		private ICompleteEventArgs m_CompleteEventArgs1;
		public ICompleteEventArgs CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }
		private bool m_IsTestFail;
		public bool IsTestFail { get { return m_IsTestFail; } }
		public void SetIsTestFail(bool arg)
		{m_IsTestFail = arg;}
		private ICompleteEventArgs1 m_CompleteEventArgs2;
		public ICompleteEventArgs1 CompleteEventArgs2 { get { return m_CompleteEventArgs2; } }
		private string m_TestResultString;
		public string TestResultString { get { return m_TestResultString; } }
		public void SetTestResultString(string arg)
		{m_TestResultString = arg;}

		public CompleteEventArgs()
		{
			m_CompleteEventArgs1 = this;
			m_CompleteEventArgs2 = this;
		}
	
	/// <summary>
	/// Deserialization constructor
	/// </summary>
	public CompleteEventArgs(SerializationInfo info, StreamingContext context)
		: base(info,context)
	{
		m_CompleteEventArgs1 = this;
		m_IsTestFail = (bool)info.GetValue(
			"CompleteEventArgs+m_IsTestFail",typeof(bool));
		// Data without the result-string entry still deserializes: GetValue throws, and the catch
		// leaves CompleteEventArgs2 null and the string empty. The flag is read outside the try,
		// so a missing flag entry still fails.
		try
		{
			m_TestResultString = (string)info.GetValue(
			"CompleteEventArgs+m_TestResultString",typeof(string));
			m_CompleteEventArgs2 = this;
		}
		catch
		{
			m_CompleteEventArgs2 = null;
			m_TestResultString = "";
		}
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
		// A null string is stored as null and read back as null, with CompleteEventArgs2 still
		// set.
		info.AddValue("CompleteEventArgs+m_TestResultString",m_TestResultString);
	}
	#endregion
	}
}
