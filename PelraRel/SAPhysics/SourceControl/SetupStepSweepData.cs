/*
 * Holds the settings of one source sweep step as plain get/set properties with no validation: RF
 * output state, start and stop frequency and amplitude, point count, sweep type and trigger
 * options. Equals, GetHashCode and the == and != operators all work from these ten values, so two
 * separate instances with the same settings count as equal. Clone and the serialization
 * constructor both reset the self-reference the interface exposes, and GetObjectData writes the
 * ten keys that the serialization constructor reads back.
 */
using System;
using System.Text;
using PelraRel.Physics;
using System.Runtime.Serialization;
	
namespace PelraRel.SAPhysics.SourceControl
{
	/// <summary>
	/// ExpandableObjectConverter lets a property grid show this object as an expandable node with
	/// its properties listed beneath it.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class SetupStepSweepData : ISetupStepSweepData, ISerializable, ICloneable
	{
		/// <summary>
		/// Always points at the instance that holds it; it is set in each constructor and in Clone,
		/// and it is never serialized.
		/// </summary>
		private ISetupStepSweepData m_SetupStepSweepData1;
		/// <summary>
		/// Every other setting starts at its type's default value, which is zero for the numbers.
		/// </summary>
		protected bool m_RfOutputOn = false;
		protected double m_FrequencyStart;
		protected double m_FrequencyStop;
		protected double m_AmplitudeStart;
		protected double m_AmplitudeStop;
		protected int m_NumberPoints;
		protected SourceFrequencySweepType m_FrequencySweepType;
		protected SourceTriggerSource m_TriggerSource;
		private TriggerSlope m_TriggerSlope;
		protected TriggerOutPolarity m_TriggerOutPolarity;

		public SetupStepSweepData()
		{
			m_SetupStepSweepData1 = this;
		}
		
		#region ISetupStepSweepData members

		/// <summary>
		/// Returns this same instance, seen through the interface.
		/// </summary>
		public ISetupStepSweepData SetupStepSweepData1
		{
			get{ return m_SetupStepSweepData1;}
		}

		public bool RfOutputOn
		{
			get{ return m_RfOutputOn; }
			set{ m_RfOutputOn = value; }
		}

		
		public double FrequencyStart
		{
			get{ return m_FrequencyStart; }
			set{ m_FrequencyStart = value;}
		}
	
		public double FrequencyStop
		{
			get{ return m_FrequencyStop; }
			set{ m_FrequencyStop = value;}
		}
	
		
		public double AmplitudeStart
		{
			get{ return m_AmplitudeStart; }
			set{ m_AmplitudeStart = value;}
		}
	
		public double AmplitudeStop
		{
			get{ return m_AmplitudeStop; }
			set{ m_AmplitudeStop = value;}
		}

		public int NumberPoints
		{
			get{ return m_NumberPoints; }
			set{ m_NumberPoints = value; }
		}


		public SourceFrequencySweepType FrequencySweepType
		{
			get{ return m_FrequencySweepType; }
			set{ m_FrequencySweepType = value;}
		}

		public SourceTriggerSource TriggerSource
		{
			get{ return m_TriggerSource; }
			set{ m_TriggerSource = value;}
		}
		public TriggerSlope TriggerSlope
		{
			get{ return m_TriggerSlope; }
			set{ m_TriggerSlope = value;}
		}

		public TriggerOutPolarity TriggerOutPolarity
		{
			get{ return m_TriggerOutPolarity; }
			set{ m_TriggerOutPolarity = value;}
		}

		#region Object override methods
		/// <summary>
		/// Goes through the static Equals so that a null operand is handled without calling an
		/// instance method on null.
		/// </summary>
		public static bool operator==( SetupStepSweepData obj1, SetupStepSweepData obj2 )
		{
			return SetupStepSweepData.Equals( obj1, obj2 );
		}

		public static bool operator!=( SetupStepSweepData obj1, SetupStepSweepData obj2 )
		{
			return !(obj1==obj2);
		}

		/// <summary>
		/// Hides object.Equals(object, object) for calls made on this type, so that comparing two
		/// SetupStepSweepData values uses the field-by-field instance Equals.
		/// </summary>
		public static bool Equals( object o, object o2 )
		{
			// A null first argument equals only a null second argument, so null == null is true
			// and null == x is false.
			if( o==null )return o2==null;
			if( o is SetupStepSweepData && o2 is SetupStepSweepData )
				return ((SetupStepSweepData)o).Equals((SetupStepSweepData)o2);
			// Here o is not null but at least one argument is another type, so the check falls
			// back to o's own Equals.
			return o.Equals( o2 );
		}
		#endregion

		#region Object override methods
		public override bool Equals( object obj )
		{		
			SetupStepSweepData paramData = obj as SetupStepSweepData;

			// obj has static type object here, so this is a reference comparison and does not call
			// the overloaded operator.
			if( obj == null )return false;

			if( !(obj is SetupStepSweepData ))return false;

			// Each field check is ANDed in, so one differing setting makes the result false; every
			// field is still compared.
			bool equal = true;
			equal &= this.RfOutputOn == paramData.RfOutputOn;
			equal &= this.FrequencyStart == paramData.FrequencyStart;
			equal &= this.FrequencyStop == paramData.FrequencyStop;
			equal &= this.AmplitudeStart == paramData.AmplitudeStart;
			equal &= this.AmplitudeStop == paramData.AmplitudeStop;
			equal &= this.NumberPoints == paramData.NumberPoints;
			equal &= this.FrequencySweepType == paramData.FrequencySweepType;
			equal &= this.TriggerSource == paramData.TriggerSource;
			equal &= this.TriggerSlope == paramData.TriggerSlope;
			equal &= this.TriggerOutPolarity == paramData.TriggerOutPolarity;
			
			return equal;
		}

		/// <summary>
		/// XOR of the same ten values that Equals compares, so equal objects get equal hash codes,
		/// and the field order does not change the result.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = 0;
			unchecked
			{
				hashCode ^= RfOutputOn.GetHashCode();
				hashCode ^= FrequencyStart.GetHashCode();
				hashCode ^= FrequencyStop.GetHashCode();
				hashCode ^= AmplitudeStart.GetHashCode();
				hashCode ^= AmplitudeStop.GetHashCode();
				hashCode ^= NumberPoints.GetHashCode();
				hashCode ^= FrequencySweepType.GetHashCode();
				hashCode ^= TriggerSource.GetHashCode();
				hashCode ^= TriggerSlope.GetHashCode();
				hashCode ^= TriggerOutPolarity.GetHashCode();
			}
			return hashCode;
		}
		
		/// <summary>
		/// Builds one "Name=value" line per setting, in declaration order, and a newline follows
		/// each line including the last; values use the current culture's formatting.
		/// </summary>
		public override string ToString()
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append( "RfOutputOn=" + RfOutputOn.ToString() + System.Environment.NewLine );
			buffer.Append( "FrequencyStart=" + FrequencyStart.ToString() + System.Environment.NewLine );
			buffer.Append( "FrequencyStop=" + FrequencyStop.ToString() + System.Environment.NewLine );
			buffer.Append( "AmplitudeStart=" + AmplitudeStart.ToString() + System.Environment.NewLine );
			buffer.Append( "AmplitudeStop=" + AmplitudeStop.ToString() + System.Environment.NewLine );
			buffer.Append( "NumberPoints=" + NumberPoints.ToString() + System.Environment.NewLine );
			buffer.Append( "FrequencySweepType=" + FrequencySweepType.ToString() + System.Environment.NewLine );
			buffer.Append( "TriggerSource=" + TriggerSource.ToString() + System.Environment.NewLine );
			buffer.Append( "TriggerSlope=" + TriggerSlope.ToString() + System.Environment.NewLine );
			buffer.Append( "TriggerOutPolarity=" + TriggerOutPolarity.ToString() + System.Environment.NewLine );
			return buffer.ToString();
		}
		#endregion
		#endregion

		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone copies all the setting fields, but it also copies the self-reference,
		/// which would still point at the original.
		/// </summary>
		public object Clone()
		{
			SetupStepSweepData clone = (SetupStepSweepData)this.MemberwiseClone();
			// Points the copy's self-reference at the copy, so SetupStepSweepData1 on the clone
			// returns the clone.
			clone.m_SetupStepSweepData1 = clone;
			return clone;
		}
		#endregion

		#region Serialization
		/// <summary>
		/// Deserialization constructor; each key must match the string used in GetObjectData
		/// exactly, or that Get call throws.
		/// </summary>
		public SetupStepSweepData( SerializationInfo info, StreamingContext context )
		{
			// The self-reference is not stored, so it is rebuilt here the same way as in the
			// default constructor.
			m_SetupStepSweepData1 = this;
			this.m_RfOutputOn = info.GetBoolean( "SetupStepSweepData+m_RfOutputOn" );
			this.m_FrequencyStart = info.GetDouble("SetupStepSweepData+m_FrequencyStart");
			this.m_FrequencyStop = info.GetDouble("SetupStepSweepData+m_FrequencyStop");
			this.m_AmplitudeStart = info.GetDouble("SetupStepSweepData+m_AmplitudeStart");
			this.m_AmplitudeStop = info.GetDouble("SetupStepSweepData+m_AmplitudeStop");
			this.m_NumberPoints = info.GetInt32("SetupStepSweepData+m_NumberPoints");
			// Stored enum values come back as integers and are cast to their types; this one is
			// read as an unsigned 32-bit value, the others as signed.
			this.m_FrequencySweepType = (SourceFrequencySweepType)info.GetUInt32("SetupStepSweepData+m_FrequencySweepType");
			this.m_TriggerSource = (SourceTriggerSource) info.GetInt32("SetupStepSweepData+m_TriggerSource");
			this.m_TriggerSlope = (TriggerSlope)info.GetInt32("SetupStepSweepData+m_TriggerSlope");
			this.m_TriggerOutPolarity = (TriggerOutPolarity)info.GetInt32("SetupStepSweepData+m_TriggerOutPolarity");
		}

		/// <summary>
		/// Writes each setting under a "SetupStepSweepData+" prefixed key; adding a field means
		/// adding it here, in the deserialization constructor, and in Equals, GetHashCode and
		/// ToString.
		/// </summary>
		public void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AddValue( "SetupStepSweepData+m_RfOutputOn", this.m_RfOutputOn );
			info.AddValue( "SetupStepSweepData+m_FrequencyStart", this.m_FrequencyStart );
			info.AddValue( "SetupStepSweepData+m_FrequencyStop", this.m_FrequencyStop );
			info.AddValue( "SetupStepSweepData+m_AmplitudeStart", this.m_AmplitudeStart );
			info.AddValue( "SetupStepSweepData+m_AmplitudeStop", this.m_AmplitudeStop );
			info.AddValue( "SetupStepSweepData+m_NumberPoints", this.m_NumberPoints );							
			info.AddValue( "SetupStepSweepData+m_FrequencySweepType", this.m_FrequencySweepType);								
			info.AddValue( "SetupStepSweepData+m_TriggerSource", this.m_TriggerSource );							
			info.AddValue( "SetupStepSweepData+m_TriggerSlope", this.m_TriggerSlope );							
			info.AddValue( "SetupStepSweepData+m_TriggerOutPolarity", this.m_TriggerOutPolarity );			
		}
		#endregion
	}
}
