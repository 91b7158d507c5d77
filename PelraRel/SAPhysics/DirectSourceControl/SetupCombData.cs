/*
 * Holds one comb setup (preset flag, RF output switch, center frequency, tone spacing and tone
 * count) as a plain value object. Equals and GetHashCode cover all five settings. ToString writes
 * one line per setting, and ParsePropertyFromString takes a name and value pair back.
 * GetObjectData and the serialization constructor carry the same five values under matching keys,
 * and Clone is a memberwise copy.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using System.ComponentModel;

namespace PelraRel.SAPhysics.DirectSourceControl
{
	/// <summary>
	/// Serializable comb setup (ISetupCombData1): a comb of NumberOfTones tones ToneSpacing apart
	/// around CenterFrequency. Compared by value, so a driver can skip a setup that did not change.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SetupCombData : ISetupCombData1, ISerializable, ICloneable
	{
		/// <summary>
		/// A new setup asks for preset with the RF output off; the deserialization constructor
		/// overwrites both.
		/// </summary>
		protected bool m_Preset = true;

		protected bool m_RfOutputOn = false;

		protected double m_CenterFrequency;

		protected double m_ToneSpacing;

		protected int m_NumberOfTones;

		public SetupCombData()
		{
		}

		public bool Preset
		{
			get { return m_Preset; }
			set { m_Preset = value; }
		}

		public bool RfOutputOn
		{
			get { return m_RfOutputOn; }
			set { m_RfOutputOn = value; }
		}

		public double CenterFrequency
		{
			get { return m_CenterFrequency; }
			set { m_CenterFrequency = value; }
		}

		public double ToneSpacing
		{
			get { return m_ToneSpacing; }
			set { m_ToneSpacing = value; }
		}

		public int NumberOfTones
		{
			get { return m_NumberOfTones; }
			set { m_NumberOfTones = value; }
		}

		/// <summary>
		/// Object.Equals returns true for two nulls and false for one null before calling Equals,
		/// so == does not throw on null operands.
		/// </summary>
		public static bool operator ==(SetupCombData obj1, SetupCombData obj2)
		{
			return Object.Equals(obj1, obj2);
		}

		public static bool operator !=(SetupCombData obj1, SetupCombData obj2)
		{
			return !(obj1 == obj2);
		}

		public override bool Equals(object obj)
		{
			SetupCombData rhs = obj as SetupCombData;
			// The cast to object makes this a reference null test instead of going through the
			// overloaded == above.
			if ((object)rhs == null)
				return false;

			bool bEquals = true;
			bEquals &= (this.Preset == rhs.Preset);
			bEquals &= (this.RfOutputOn == rhs.RfOutputOn);
			// Frequencies are compared with exact double equality, so 1.0e9 and 1.0e9 + 1.0 count
			// as different setups.
			bEquals &= (this.CenterFrequency == rhs.CenterFrequency);
			bEquals &= (this.ToneSpacing == rhs.ToneSpacing);
			bEquals &= (this.NumberOfTones == rhs.NumberOfTones);
			return bEquals;
		}

		public override int GetHashCode()
		{
			int hashCode = 0;
			// XOR of the five field hashes, so equal setups give equal hashes. For example, with
			// Preset true (hash 1) and every other value false or zero, the result is 1.
			hashCode ^= (this.Preset.GetHashCode());
			hashCode ^= (this.RfOutputOn.GetHashCode());
			hashCode ^= (this.CenterFrequency.GetHashCode());
			hashCode ^= (this.ToneSpacing.GetHashCode());
			hashCode ^= (this.NumberOfTones.GetHashCode());
			return hashCode;
		}

		/// <summary>
		/// One "Name=value" line per property, the form ParsePropertyFromString reads back.
		/// </summary>
		public override string ToString()
		{
			// Values are formatted in the current culture, as ParsePropertyFromString parses them.
			// Text written under one culture may not parse under another, for instance one that
			// uses a decimal comma.
			String strDelimiter = "=";
			StringBuilder builder = new StringBuilder();
			builder.Append("Preset" + strDelimiter + this.Preset.ToString() + System.Environment.NewLine);
			builder.Append("RfOutputOn" + strDelimiter + this.RfOutputOn.ToString() + System.Environment.NewLine);
			builder.Append("CenterFrequency" + strDelimiter + this.CenterFrequency.ToString() + System.Environment.NewLine);
			builder.Append("ToneSpacing" + strDelimiter + this.ToneSpacing.ToString() + System.Environment.NewLine);
			builder.Append("NumberOfTones" + strDelimiter + this.NumberOfTones.ToString() + System.Environment.NewLine);
			return builder.ToString();
		}

		/// <summary>
		/// Sets the property named by name from its text form; unknown names are ignored.
		/// </summary>
		public void ParsePropertyFromString(string name, string val)
		{
			// Names must match exactly, including case. A value that does not parse throws from
			// bool.Parse, double.Parse or int.Parse and leaves the property unchanged.
			if (String.Compare(name, "Preset") == 0)
				this.Preset = bool.Parse(val);
			else if (String.Compare(name, "RfOutputOn") == 0)
				this.RfOutputOn = bool.Parse(val);
			else if (String.Compare(name, "CenterFrequency") == 0)
				this.CenterFrequency = double.Parse(val);
			else if (String.Compare(name, "ToneSpacing") == 0)
				this.ToneSpacing = double.Parse(val);
			else if (String.Compare(name, "NumberOfTones") == 0)
				this.NumberOfTones = int.Parse(val);
		}

		public object Clone()
		{
			// Every field is a value type, so the memberwise copy shares nothing with the
			// original.
			return MemberwiseClone();
		}

		public SetupCombData(SerializationInfo info, StreamingContext context)
		{
			// Reads the keys GetObjectData writes; a missing key throws SerializationException.
			m_Preset = info.GetBoolean("SetupCombData+m_Preset");
			m_RfOutputOn = info.GetBoolean("SetupCombData+m_RfOutputOn");
			m_CenterFrequency = info.GetDouble("SetupCombData+m_CenterFrequency");
			m_ToneSpacing = info.GetDouble("SetupCombData+m_ToneSpacing");
			m_NumberOfTones = info.GetInt32("SetupCombData+m_NumberOfTones");
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("SetupCombData+m_Preset", m_Preset);
			info.AddValue("SetupCombData+m_RfOutputOn", m_RfOutputOn);
			info.AddValue("SetupCombData+m_CenterFrequency", m_CenterFrequency);
			info.AddValue("SetupCombData+m_ToneSpacing", m_ToneSpacing);
			info.AddValue("SetupCombData+m_NumberOfTones", m_NumberOfTones);
		}
	}
}
