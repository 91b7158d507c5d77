namespace PelraRel.SAPhysics.FrequencyCount
{
	/// <summary>
	/// Physics result event arguments.
	/// </summary>
	[System.Serializable]
	public class CompleteEventArgs :
		PelraRel.Physics.PhysicsResultEventArgs
		, PelraRel.SAPhysics.FrequencyCount.ICompleteEventArgs1
		, PelraRel.SAPhysics.FrequencyCount.ICompleteEventArgs
		, System.Runtime.Serialization.ISerializable
	{
		#region Private Read/Write Data Members
		/// <summary>
		/// Set if this instance is of version ‘1’.
		/// </summary>
		private PelraRel.SAPhysics.FrequencyCount.ICompleteEventArgs m_CompleteEventArgs1;
		/// <summary>
		/// Set if this instance is of version ‘2’.
		/// </summary>
		private PelraRel.SAPhysics.FrequencyCount.ICompleteEventArgs1 m_CompleteEventArgs2;
		/// <summary>
		/// A measured frequency.
		/// </summary>
		private double m_MeasuredFrequency;
		/// <summary>
		/// An optional time of the trigger.
		/// </summary>
		private string m_TriggerTime;
		/// <summary>
		/// If <see cref="true"/>, an external switch box is being used.
		/// </summary>
		private bool m_ExternalSwitchBoxUsed;
		#endregion

		#region R/O Properties & Public Services
		/// <summary>
		/// <see cref="PelraRel.SAPhysics.FrequencyCount.ICompleteEventArgs"/>
		/// information.
		/// </summary>
		public PelraRel.SAPhysics.FrequencyCount.ICompleteEventArgs
			CompleteEventArgs1
		{
			get
			{
				return m_CompleteEventArgs1;
			}
		}
		/// <summary>
		/// <see cref="PelraRel.SAPhysics.FrequencyCount.ICompleteEventArgs1"/>
		/// information.
		/// </summary>
		public PelraRel.SAPhysics.FrequencyCount.ICompleteEventArgs1
			CompleteEventArgs2
		{
			get
			{
				return m_CompleteEventArgs2;
			}
		}
		/// <summary>
		/// A measured frequency.
		/// </summary>
		public double MeasuredFrequency
		{
			get
			{
				return m_MeasuredFrequency;
			}
		}
		/// <summary>
		/// An optional time of the trigger.
		/// </summary>
		public string TriggerTime
		{
			get
			{
				return m_TriggerTime;
			}
		}
		/// <summary>
		/// <see cref="m_MeasuredFrequency"/> accessor.
		/// </summary>
		/// <param name="arg">The new <see cref="m_MeasuredFrequency"/>.
		/// </param>
		public void SetMeasuredFrequency(double arg)
		{
			m_MeasuredFrequency = arg;
		}
		/// <summary>
		/// <see cref="m_TriggerTime"/> accessor.
		/// </summary>
		/// <param name="arg">The new <see cref="m_TriggerTime"/>.
		/// </param>
		public void SetTriggerTime(string arg)
		{
			m_TriggerTime = arg;
		}
		/// <summary>
		/// If <see cref="true"/>, an external switch box is being used.
		/// </summary>
		public bool ExternalSwitchBoxUsed
		{
			get
			{
				return m_ExternalSwitchBoxUsed;
			}
		}
		/// <summary>
		/// <see cref="m_ExternalSwitchBoxUsed"/> accessor.
		/// </summary>
		/// <param name="arg">See <see cref="ExternalSwitchBoxUsed"/>.
		/// </param>
		public void SetExternalSwitchBoxUsed(bool arg)
		{
			m_ExternalSwitchBoxUsed = arg;
		}
		#endregion

		#region Constructors & Destructor
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CompleteEventArgs()
		{
			// A constructed instance always reports both versions by pointing both members at
			// itself.
			m_CompleteEventArgs1 = this;
			m_CompleteEventArgs2 = this;
		}
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">Deserialization data.</param>
		/// <param name="context">Deserialization context.</param>
		public CompleteEventArgs(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// Every deserialized instance supports version ‘1’; only version ‘2’ depends on the
			// switch box entry below.
			m_CompleteEventArgs1 = this;
			m_MeasuredFrequency =
				info.GetDouble("CompleteEventArgs+m_MeasuredFrequency");
			// A null trigger time is stored and restored as null.
			m_TriggerTime =
				info.GetString("CompleteEventArgs+m_TriggerTime");
			try
			{
				// Data written without this entry throws here, so it is read last, after the
				// fields every version holds.
				m_ExternalSwitchBoxUsed =
					info.GetBoolean("CompleteEventArgs+m_ExternalSwitchBoxUsed");
				m_CompleteEventArgs2 = this;
			}
			catch
			{
				// Data lacking the switch box entry yields a version ‘1’ instance:
				// CompleteEventArgs2 is null and the flag reads false.
				m_CompleteEventArgs2 = null;
				m_ExternalSwitchBoxUsed = false;
			}
		}
		#endregion
		#region Public Member Functions
		/// <summary>
		/// Returns information needed for serialization.
		/// </summary>
		/// <param name="info">Serialization data.</param>
		/// <param name="context">Serialization context.</param>
		public void GetObjectData(
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context)
		{
			// Base data goes first; the "CompleteEventArgs+" prefix keeps these keys apart from
			// base class keys.
			base.GetObjectData(info, context);
			info.AddValue(
				"CompleteEventArgs+m_MeasuredFrequency",
				m_MeasuredFrequency);
			info.AddValue(
				"CompleteEventArgs+m_TriggerTime",
				m_TriggerTime);
			// Readers that catch a missing entry treat its absence as version ‘1’, so renaming
			// this key downgrades data.
			info.AddValue(
				"CompleteEventArgs+m_ExternalSwitchBoxUsed",
				m_ExternalSwitchBoxUsed);
		}
		#endregion
	}
}
