/*
 * Holds the values reported when an operation completes: a sample count, a sample interval, the
 * samples as both double and float arrays, an overload flag and the actual input range. The values
 * are filled through the set methods and read through the get-only properties. The class also
 * supports binary serialization: GetObjectData writes each field under a fixed key, and the
 * deserializing constructor lets the base class restore its own state before reading the same keys
 * back.
 */
using System;
using PelraRel.Physics;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.RadioTestAudioAnalyzer
{
	#pragma warning disable 0108
	
	[Serializable()]
	public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs, ISerializable
	{
		/// <summary>
		/// Points at this instance after either constructor runs. The deserializing constructor
		/// sets it to null when reading any value fails, so a null here marks an incomplete object.
		/// Fields read before the failure keep their values, and later ones stay at their defaults.
		/// </summary>
		private ICompleteEventArgs m_CompleteEventArgs01;public ICompleteEventArgs CompleteEventArgs01 {get{return m_CompleteEventArgs01;}}
		private Int32 m_ActualAcquisitionPoints;public Int32 ActualAcquisitionPoints{get{return m_ActualAcquisitionPoints;}}
		public void setActualAcquisitionPoints(Int32 arg){m_ActualAcquisitionPoints = arg;}
		
		private Double m_SampleInterval;public Double SampleInterval{get{return m_SampleInterval;}}
		public void setSampleInterval(Double arg){m_SampleInterval = arg;}
		
		private Double [] m_Data;public Double [] Data{get{return m_Data;}}
		public void setData(Double [] arg){m_Data = arg;}
		
		private float [] m_DataFloat;public float [] DataFloat{get{return m_DataFloat;}}
		public void setDataFloat(float [] arg){m_DataFloat = arg;}
		
		private Boolean m_Overload;public Boolean Overload{get{return m_Overload;}}
		public void setOverload(Boolean arg){m_Overload = arg;}
		
		private Double m_ActualInputRange;public Double ActualInputRange{get{return m_ActualInputRange;}}
		public void setActualInputRange(Double arg){m_ActualInputRange = arg;}
		
		public CompleteEventArgs()
		{
			m_CompleteEventArgs01=this;
		}
				
		public CompleteEventArgs(SerializationInfo info, StreamingContext context)
			:base(info, context)
		{
			try
			{
				m_CompleteEventArgs01 = this;
				// Each key must match, character for character, the one GetObjectData writes. A
				// missing key or a type mismatch throws and lands in the catch below.
				m_ActualAcquisitionPoints = (Int32)info.GetValue("CompleteEventArgs+m_ActualAcquisitionPoints", typeof(Int32));
				m_SampleInterval = (Double)info.GetValue("CompleteEventArgs+m_SampleInterval", typeof(Double));
				m_Data = (Double [])info.GetValue("CompleteEventArgs+m_Data", typeof(Double []));
				m_DataFloat = (float [])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float []));
				m_Overload = (Boolean)info.GetValue("CompleteEventArgs+m_Overload", typeof(Boolean));
				m_ActualInputRange = (Double)info.GetValue("CompleteEventArgs+m_ActualInputRange", typeof(Double));
			}
			catch
			{
				m_CompleteEventArgs01 = null;
			}
		}
		
		/// <summary>
		/// This is declared new rather than override. Because the class lists ISerializable again,
		/// it re-implements the interface, so serializers calling through ISerializable reach this
		/// method. The base state is written first, then this class's fields.
		/// </summary>
		new public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("CompleteEventArgs+m_ActualAcquisitionPoints", m_ActualAcquisitionPoints);
			info.AddValue("CompleteEventArgs+m_SampleInterval", m_SampleInterval);
			info.AddValue("CompleteEventArgs+m_Data", m_Data);
			info.AddValue("CompleteEventArgs+m_DataFloat", m_DataFloat);
			info.AddValue("CompleteEventArgs+m_Overload", m_Overload);
			info.AddValue("CompleteEventArgs+m_ActualInputRange", m_ActualInputRange);
		}
	}
}
