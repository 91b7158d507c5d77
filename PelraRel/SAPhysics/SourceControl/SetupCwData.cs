using System;
using System.Runtime.Serialization;
using System.Text;
using System.ComponentModel;

namespace PelraRel.SAPhysics.SourceControl
{
	#region Setup_CW
	/// <summary>
	/// Serializable class that holds parameters one needs to serialize in a config file in order to
	/// restore the SetupCw data structure on a later connect.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SetupCwData:ISetupCwData,ISerializable,ICloneable
	{
		#region Private members
		/// <summary>
		/// Points back at this instance so callers can reach it through ISetupCwData. Every
		/// constructor must set it.
		/// </summary>
		private ISetupCwData m_SetupCwData1;

		#endregion Private members

		public SetupCwData()
		{
			m_SetupCwData1 =this;
		}

		#region query properties
		public ISetupCwData SetupCwData1
		{
			get
			{
				return m_SetupCwData1;
			}
		}
		#endregion query properties

		#region class properties
		#region Source
		#region private members
		/// <summary>
		/// The private member holds the value of the source RfOn property
		/// </summary>
		protected bool m_RfOutputOn=false;

		/// <summary>
		/// The private member holds the value of the Presset property
		/// </summary>
		protected bool m_Preset=true;

		/// <summary>
		/// The private member holds the value of the Frequency property
		/// </summary>
		protected double m_Frequency;

		/// <summary>
		/// The private member holds the value of the Amplitude property
		/// </summary>
		protected double m_Amplitude;

		#endregion private member
		/// <summary>
		/// The property sets and returns the source RfOn flag
		/// </summary>
		public bool RfOutputOn
		{
			get{return m_RfOutputOn;}
			set{m_RfOutputOn=value;}
		}

		/// <summary>
		/// The property sets and returns the source Preset flag
		/// </summary>
		public bool Preset
		{
			get{return m_Preset;}
			set{m_Preset=value;}
		}

		/// <summary>
		/// The property sets and returns the source Frequency value
		/// </summary>
		public double Frequency
		{
			get{return m_Frequency;}
			set{m_Frequency=value;}
		}

		/// <summary>
		/// The property sets and returns the source Amplitude value
		/// </summary>
		public double Amplitude
		{
			get{return m_Amplitude;}
			set{m_Amplitude=value;}
		}

		#endregion Source
		#endregion class properties

		#region Object's Equals, Hashcode and ToStrings method overrides
			#region Equals
			/// <summary>
			/// Used to compare objects of this type
			/// </summary>
			/// <param name="obj1"></param>
			/// <param name="obj2"></param>
			/// <returns></returns>
			public static bool operator == (SetupCwData obj1, SetupCwData obj2)
			{
				// Object.Equals checks identity and nulls before calling the Equals override, so
				// == never throws when either side is null.
				return  Object.Equals(obj1, obj2);
			}

			/// <summary>
			/// Used to compare objects of this type
			/// </summary>
			/// <param name="obj1"></param>
			/// <param name="obj2"></param>
			/// <returns></returns>
			public static bool operator != (SetupCwData obj1, SetupCwData obj2)
			{
				return !(obj1 == obj2);
			}

			/// <summary>
			/// Used to compare objects of this type
			/// </summary>
			/// <param name="o"></param>
			/// <param name="o2"></param>
			/// <returns></returns>
			public static new bool Equals(object o,object o2)
			{
				// A non-null o with a null o2 falls through to o.Equals(null), which returns
				// false.
				if (o == null)
					return o2 == null;
				else if(o is SetupCwData && o2 is SetupCwData)
					return ((SetupCwData)o).Equals((SetupCwData)o2);
				else
					return o.Equals(o2);
			}

			/// <summary>
			/// Used for value comparison.
			/// </summary>
			/// <param name="obj"></param>
			/// <returns></returns>
			public override bool Equals(object obj)
			{
				// We can compare with a value
				SetupCwData rhs = obj as SetupCwData;

				if (obj == null)
					return false;
				
				if (!(obj is SetupCwData))
					return false;

				// Frequency and Amplitude are compared with exact ==, so values that differ only
				// by rounding are unequal and NaN never matches itself.
				bool bEquals = true;
				bEquals &= (this.RfOutputOn == rhs.RfOutputOn);
				bEquals &= (this.Preset == rhs.Preset);
				bEquals &= (this.Frequency == rhs.Frequency);
				bEquals &= (this.Amplitude == rhs.Amplitude);
				return bEquals;
			}
			#endregion Equals
			#region hashcode
			/// <summary>
			/// Returns the hashcode of this object.
			/// </summary>
			/// <returns></returns>
			public override int GetHashCode()
			{
				// Values and reference, use xor 
				int hashCode = 0;

				// Compare value based properties.
				hashCode ^= (this.RfOutputOn.GetHashCode());
				// Must use the same four properties as Equals so that equal objects hash alike.
				// The xor of two true flags (1 ^ 1) gives 0, the same as two false flags.
				hashCode ^= (this.Preset.GetHashCode());
				hashCode ^= (this.Frequency.GetHashCode());
				hashCode ^= (this.Amplitude.GetHashCode());

				return hashCode;
			}
			#endregion  hashcode

			#region tostring
			/// <summary>
			/// Overriden ToString method
			/// </summary>
			/// <returns></returns>
			public override string ToString() 
			{
				String strDelimiter = "=";
				StringBuilder builder = new StringBuilder();
				builder.Append("RfOutputOn" + strDelimiter + this.RfOutputOn.ToString() +System.Environment.NewLine);
				builder.Append("Preset" + strDelimiter + this.Preset.ToString() +System.Environment.NewLine);
				builder.Append("Frequency" + strDelimiter + this.Frequency.ToString() +System.Environment.NewLine);
				builder.Append("Amplitude" + strDelimiter + this.Amplitude.ToString() +System.Environment.NewLine);
				return builder.ToString();
			}
			#endregion tostring
		#endregion Object's Equals, Hashcode and ToStrings method overrides

        #region ICloneable Members

        /// <summary>
        /// All data fields are value types, so the copy's settings can change without affecting
        /// this object.
        /// </summary>
        public object Clone()
        {
            SetupCwData copy = (SetupCwData)MemberwiseClone();
            copy.m_SetupCwData1 = copy;
            return copy;
        }

        #endregion

        #region Serialization
        public SetupCwData(SerializationInfo info, StreamingContext context)
        {
            // The formatter calls this constructor instead of the default one, so the
            // back-reference is set here too.
            m_SetupCwData1 = this;
            m_RfOutputOn = info.GetBoolean("SetupCwData+m_RfOutputOn");
            m_Preset = info.GetBoolean("SetupCwData+m_Preset");
            m_Frequency = info.GetDouble("SetupCwData+m_Frequency");
            // Keys must match GetObjectData exactly, including this one without the m_ prefix.
            // Renaming any key stops saved config files from loading.
            m_Amplitude = info.GetDouble("SetupCwData+Amplitude");
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SetupCwData+m_RfOutputOn", m_RfOutputOn);
            info.AddValue("SetupCwData+m_Preset", m_Preset);
            info.AddValue("SetupCwData+m_Frequency", m_Frequency);
            info.AddValue("SetupCwData+Amplitude", Amplitude);
        }
        #endregion Serialization
	}
	#endregion Setup_CW
}
