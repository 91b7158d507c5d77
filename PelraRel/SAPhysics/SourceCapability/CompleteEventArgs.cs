/*
 * Carries a signal source's capability report from a completed request: frequency and amplitude
 * limits with their resolutions, which sweep modes and triggers it supports, and the point limits
 * of step and list sweeps. The algorithm fills each value through its Set method before the event
 * is raised, and readers see only the getters. For transport, GetObjectData writes the base fields
 * and then every value under a key prefixed with the class name. The deserialization constructor
 * reads the same keys back after the base constructor has restored its own fields.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SourceCapability
{
	/// <summary>
	/// The attribute and the ISerializable constructor work together. The keys written in
	/// GetObjectData and read in the deserialization constructor must stay identical, so a new
	/// field has to be added in both places.
	/// </summary>
	[Serializable]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
	{
		/// <summary>
		/// This holds a self-reference exposed as the ICompleteEventArgs view; it is reset in both
		/// constructors.
		/// </summary>
		private ICompleteEventArgs m_CompleteEventArgs1;
		/// <summary>
		/// Returns the instance itself typed as ICompleteEventArgs, so after either constructor
		/// runs it is not null.
		/// </summary>
		public ICompleteEventArgs CompleteEventArgs1 { get { return m_CompleteEventArgs1; } }
		private double m_FrequencyMinimum;
		public double FrequencyMinimum { get { return m_FrequencyMinimum; } }
		private double m_FrequencyMaximum;
		public double FrequencyMaximum { get { return m_FrequencyMaximum; } }
		private double m_FrequencyResolution;
		public double FrequencyResolution { get { return m_FrequencyResolution; } }
		private double m_AmplitudeMinimum;
		public double AmplitudeMinimum { get { return m_AmplitudeMinimum; } }
		private double m_AmplitudeMaximum;
		public double AmplitudeMaximum { get { return m_AmplitudeMaximum; } }
		private double m_AmplitudeResolution;
		public double AmplitudeResolution { get { return m_AmplitudeResolution; } }
		private bool m_StepSweepCapable;
		public bool StepSweepCapable { get { return m_StepSweepCapable; } }
		private int m_StepSweepPointsMaximum;
		public int StepSweepPointsMaximum { get { return m_StepSweepPointsMaximum; } }
		private bool m_StepSweepLogCapable;
		public bool StepSweepLogCapable { get { return m_StepSweepLogCapable; } }
		private bool m_SweepReverseCapable;
		public bool SweepReverseCapable { get { return m_SweepReverseCapable; } }
		private bool m_ListSweepCapable;
		public bool ListSweepCapable { get { return m_ListSweepCapable; } }
		private int m_ListSweepPointsMaximum;
		public int ListSweepPointsMaximum { get { return m_ListSweepPointsMaximum; } }
		private bool m_BusTriggerCapable;
		public bool BusTriggerCapable { get { return m_BusTriggerCapable; } }
		private bool m_ExtTriggerCapable;
		public bool ExtTriggerCapable { get { return m_ExtTriggerCapable; } }

		/// <summary>
		/// Each setter stores its argument unchecked, so keeping each minimum at or below its
		/// maximum is up to the caller.
		/// </summary>
		public void SetFrequencyMinimum(double arg)
		{m_FrequencyMinimum=arg;}
		public void SetFrequencyMaximum(double arg)
		{m_FrequencyMaximum=arg;}
		public void SetFrequencyResolution(double arg)
		{m_FrequencyResolution=arg;}
		public void SetAmplitudeMinimum(double arg)
		{m_AmplitudeMinimum=arg;}
		public void SetAmplitudeMaximum(double arg)
		{m_AmplitudeMaximum=arg;}
		public void SetAmplitudeResolution(double arg)
		{m_AmplitudeResolution=arg;}
		public void SetStepSweepCapable(bool arg)
		{m_StepSweepCapable=arg;}
		/// <summary>
		/// Both point maximums are ints and are read back with GetInt32; changing their type means
		/// changing the matching Get call in the deserialization constructor too.
		/// </summary>
		public void SetStepSweepPointsMaximum(int arg)
		{m_StepSweepPointsMaximum=arg;}
		public void SetStepSweepLogCapable(bool arg)
		{m_StepSweepLogCapable=arg;}
		public void SetSweepReverseCapable(bool arg)
		{m_SweepReverseCapable=arg;}
		public void SetListSweepCapable(bool arg)
		{m_ListSweepCapable=arg;}
		public void SetListSweepPointsMaximum(int arg)
		{m_ListSweepPointsMaximum=arg;}
		public void SetBusTriggerCapable(bool arg)
		{m_BusTriggerCapable=arg;}
		public void SetExtTriggerCapable(bool arg)
		{m_ExtTriggerCapable=arg;}

		/// <summary>
		/// Every capability value starts at its default (0 or false) until the algorithm calls the
		/// matching setter.
		/// </summary>
		public CompleteEventArgs()
		{
			m_CompleteEventArgs1 = this;
		}
	
	/// <summary>
	/// Deserialization constructor
	/// </summary>
	public CompleteEventArgs(SerializationInfo info, StreamingContext context)
		: base(info,context)
	{
		// The self-reference is not serialized, so it is restored here.
		m_CompleteEventArgs1 = this;
		// Each Get call throws a SerializationException if its key is absent. Unlike the streaming
		// event args there is no catch here, so a stream lacking any one of these values fails the
		// whole deserialization instead of leaving a default.
		m_FrequencyMinimum = info.GetDouble(
			"CompleteEventArgs+m_FrequencyMinimum");
		m_FrequencyMaximum = info.GetDouble(
			"CompleteEventArgs+m_FrequencyMaximum");
		m_FrequencyResolution = info.GetDouble(
			"CompleteEventArgs+m_FrequencyResolution");
		m_AmplitudeMinimum = info.GetDouble(
			"CompleteEventArgs+m_AmplitudeMinimum");
		m_AmplitudeMaximum = info.GetDouble(
			"CompleteEventArgs+m_AmplitudeMaximum");
		m_AmplitudeResolution = info.GetDouble(
			"CompleteEventArgs+m_AmplitudeResolution");
		m_StepSweepCapable = info.GetBoolean(
			"CompleteEventArgs+m_StepSweepCapable");
		m_StepSweepPointsMaximum = info.GetInt32(
			"CompleteEventArgs+m_StepSweepPointsMaximum");
		m_StepSweepLogCapable = info.GetBoolean(
			"CompleteEventArgs+m_StepSweepLogCapable");
		m_SweepReverseCapable = info.GetBoolean(
			"CompleteEventArgs+m_SweepReverseCapable");
		m_ListSweepCapable = info.GetBoolean(
			"CompleteEventArgs+m_ListSweepCapable");
		m_ListSweepPointsMaximum = info.GetInt32(
			"CompleteEventArgs+m_ListSweepPointsMaximum");
		m_BusTriggerCapable = info.GetBoolean(
			"CompleteEventArgs+m_BusTriggerCapable");
		m_ExtTriggerCapable = info.GetBoolean(
			"CompleteEventArgs+m_ExtTriggerCapable");
	}
	
	#region Serialization
	/// <summary>
	/// Serialization overload
	/// </summary>
	public new void GetObjectData(SerializationInfo info,
		StreamingContext context)
	{
		// Calling the base keeps its fields in the same SerializationInfo, which the base(info,
		// context) constructor reads back. The class-name prefix keeps the keys below from
		// clashing with the base's keys.
		base.GetObjectData(info,context);
		// Each key string here must match the one in the deserialization constructor character for
		// character. For example, renaming "CompleteEventArgs+m_FrequencyMinimum" on one side only
		// makes reading FrequencyMinimum throw.
		info.AddValue("CompleteEventArgs+m_FrequencyMinimum",m_FrequencyMinimum);
		info.AddValue("CompleteEventArgs+m_FrequencyMaximum",m_FrequencyMaximum);
		info.AddValue("CompleteEventArgs+m_FrequencyResolution",m_FrequencyResolution);
		info.AddValue("CompleteEventArgs+m_AmplitudeMinimum",m_AmplitudeMinimum);
		info.AddValue("CompleteEventArgs+m_AmplitudeMaximum",m_AmplitudeMaximum);
		info.AddValue("CompleteEventArgs+m_AmplitudeResolution",m_AmplitudeResolution);
		info.AddValue("CompleteEventArgs+m_StepSweepCapable",m_StepSweepCapable);
		info.AddValue("CompleteEventArgs+m_StepSweepPointsMaximum",m_StepSweepPointsMaximum);
		info.AddValue("CompleteEventArgs+m_StepSweepLogCapable",m_StepSweepLogCapable);
		info.AddValue("CompleteEventArgs+m_SweepReverseCapable",m_SweepReverseCapable);
		info.AddValue("CompleteEventArgs+m_ListSweepCapable",m_ListSweepCapable);
		info.AddValue("CompleteEventArgs+m_ListSweepPointsMaximum",m_ListSweepPointsMaximum);
		info.AddValue("CompleteEventArgs+m_BusTriggerCapable",m_BusTriggerCapable);
		info.AddValue("CompleteEventArgs+m_ExtTriggerCapable",m_ExtTriggerCapable);
	}
	#endregion
	}
}
