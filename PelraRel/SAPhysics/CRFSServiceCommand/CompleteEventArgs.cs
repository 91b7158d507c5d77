using System;


namespace PelraRel.SAPhysics.CRFSServiceCommand
{
	/// <summary>
	/// Serialized fields are stored under keys prefixed "CompleteEventArgs+" so they do not collide
	/// with the base class's keys. The keys must stay identical in GetObjectData and the
	/// serialization constructor.
	/// </summary>
	[Serializable]
	public class CompleteEventArgs :  PelraRel.Physics.PhysicsResultEventArgs, ICompleteEventArgs, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Always points to this same instance. It is not serialized and is reassigned in both
		/// constructors.
		/// </summary>
		private ICompleteEventArgs m_CompleteEventArgs1;
		private System.Collections.Hashtable m_CalFileMap;
		private int m_CalTableSize;
		private double m_IQValue;
		private double m_AbusValue;
		private int m_Attenuation;
	
		/// <summary>
		/// unnecessary but forces all custom classes to have a resulteventargs member
		/// </summary>
		public ICompleteEventArgs CompleteEventArgs1
		{
			get {return m_CompleteEventArgs1;}
		}
		/// <summary>
		/// hashtable of cal file names, the key is the frequency of center of the span
		/// the cal file start frequency delta will be set to the frequency of the key and the service command
		/// setPreselectorCalFile will be called for each file that is in the list
		/// hashtable member
		/// </summary>
		public System.Collections.Hashtable CalFileMap
		{
			get { return m_CalFileMap; }
		}
		/// <summary>
		/// Stores the caller's table by reference, not as a copy.
		/// </summary>
		public void SetCalFileMap(System.Collections.Hashtable arg)
		{
			m_CalFileMap = arg;
		}
		/// <summary>
		/// size of the cal tables
		/// </summary>
		public int CalTableSize
		{
			get { return m_CalTableSize; }
		}
		public void SetCalTableSize(int arg)
		{
			m_CalTableSize = arg;
		}
		/// <summary>
		/// I/Q Value
		/// </summary>
		public double IQValue
		{
			get { return m_IQValue;}
		}
		public void SetIQValue(double arg)
		{
			m_IQValue = arg;
		}
		/// <summary>
		/// Abus Value
		/// </summary>
		public double AbusValue
		{
			get { return m_AbusValue;}
		}
		public void SetAbusValue(double arg)
		{
			m_AbusValue = arg;
		}
		/// <summary>
		/// MCS Attenuation
		/// </summary>
		public int Attenuation
		{
			get{return m_Attenuation;}
		}
		public void SetAttenuation(int arg)
		{
			m_Attenuation = arg;
		}
		public CompleteEventArgs()
		{
			m_CompleteEventArgs1 = this;
		}

#region Serialization implementation

		/// <summary>
		/// serialization constructor
		/// </summary>
		public CompleteEventArgs( System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context ) 
			: base( info, context )
		{
			m_CompleteEventArgs1 = this;
			// Throws SerializationException if a key is absent, so data written before a field was
			// added cannot be read.
			m_CalFileMap = (System.Collections.Hashtable)info.GetValue("CompleteEventArgs+m_CalFileMap", typeof(System.Collections.Hashtable));
			m_CalTableSize = (int)info.GetValue("CompleteEventArgs+m_CalTableSize", typeof(int));
			m_IQValue = (double)info.GetValue("CompleteEventArgs+m_IQValue", typeof(double));
			m_AbusValue = (double)info.GetValue("CompleteEventArgs+m_AbusValue", typeof(double));
			m_Attenuation = (int)info.GetValue("CompleteEventArgs+m_Attenuation", typeof(int));
		}

		public void GetObjectData( 
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			// The base data must be written too, because the serialization constructor chains to
			// base(info, context).
			base.GetObjectData(info, context);
			info.AddValue("CompleteEventArgs+m_CalFileMap", m_CalFileMap);
			info.AddValue("CompleteEventArgs+m_CalTableSize", m_CalTableSize);
			info.AddValue("CompleteEventArgs+m_IQValue", m_IQValue);
			info.AddValue("CompleteEventArgs+m_AbusValue", m_AbusValue);
			info.AddValue("CompleteEventArgs+m_Attenuation", m_Attenuation);
		}
#endregion
	}
}
