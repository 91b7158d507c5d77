/*
 * Holds a modular front-end configuration: working frequency and span, input and nominal power,
 * mixer level offsets, peak-to-average ratio, ranging mode, external attenuation and a list of
 * correction IDs. Values are set one at a time through the Set methods or ParsePropertyFromString,
 * and they travel through ISerializable and ToString; the IDs travel as one comma-separated line.
 * Data without the attenuation and ID keys still deserializes, using defaults. Equals and
 * GetHashCode cover every field, comparing the IDs element by element. Clone is shallow, so a
 * clone and its original share one ID array.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.PowerRanging
{
	/// <summary>
	/// Class describes common AutoPowerRanging front end configuration for custom PA or ACP front end ranging
	/// </summary>
	[Serializable()]
	public class ModularFrontEndSetup : IFrontEndSetup, ISerializable, ICloneable
	{
		private double m_Frequency;
		private double m_InputPower;
		private double m_MaxFrequency;
		private double m_MinFrequency;
		private double m_MixerLevelOffset;
		private double m_NominalMixerLevelOffset;
		private double m_NominalPower;
		private double m_PeakToAveragePowerRatio;
		private PowerRangingMode m_RangingMode;
		private double           m_ExternalAtten;
		/// <summary>
		/// This is the only reference field. It may be null, and entries inside it may be null
		/// where the text form had an empty ID.
		/// </summary>
		private string[] m_ExtAmpCorIDs;

		#region Seriailzation

		/// <summary> Constructor </summary>
		public ModularFrontEndSetup()
		{
		}

		/// <summary> Serialization constructor </summary>
		public ModularFrontEndSetup(SerializationInfo info, StreamingContext context)
		{
			// Each key is the class name, a plus sign and the property name, as written by
			// GetObjectData. These nine keys are required and throw if absent.
			this.m_Frequency = info.GetDouble("ModularFrontEndSetup+" + "Frequency");
			this.m_InputPower = info.GetDouble("ModularFrontEndSetup+" + "InputPower");
			this.m_MaxFrequency = info.GetDouble("ModularFrontEndSetup+" + "MaxFrequency");
			this.m_MinFrequency = info.GetDouble("ModularFrontEndSetup+" + "MinFrequency");
			this.m_MixerLevelOffset = info.GetDouble("ModularFrontEndSetup+" + "MixerLevelOffset");
			this.m_NominalMixerLevelOffset = info.GetDouble("ModularFrontEndSetup+" + "NominalMixerLevelOffset");
			this.m_NominalPower = info.GetDouble("ModularFrontEndSetup+" + "NominalPower");
			this.m_PeakToAveragePowerRatio = info.GetDouble("ModularFrontEndSetup+" + "PeakToAveragePowerRatio");
			this.m_RangingMode = (PowerRangingMode)info.GetValue("ModularFrontEndSetup+" + "RangingMode", typeof(PowerRangingMode));
			// The last two keys are optional. If either is absent, GetValue throws and both fields
			// fall back to 0.0 and null, which also discards an attenuation that was read before a
			// missing ID list.
			try
			{
				m_ExternalAtten = info.GetDouble("ModularFrontEndSetup+" + "ExternalAtten");
				m_ExtAmpCorIDs = (string[]) info.GetValue("ModularFrontEndSetup+" + "ExtAmpCorIDs", typeof(string[]));
			}
			catch
			{
				m_ExternalAtten = 0.0;
				m_ExtAmpCorIDs = null;
			}
		}

		#endregion Seriailzation
		#region Properties

		/// <summary> Getter for Frequency </summary>
		public override double Frequency            { get { return m_Frequency; } }
		/// <summary> Getter for InputPower </summary>
		public override double InputPower           { get { return m_InputPower; } }
		/// <summary> Getter for MaxFrequency </summary>
		public override double MaxFrequency         { get { return m_MaxFrequency; } }
		/// <summary> Getter for MinFrequency </summary>
		public override double MinFrequency         { get { return m_MinFrequency; } }
		/// <summary> Getter for MixerLevelOffset </summary>
		public double MixerLevelOffset              { get { return m_MixerLevelOffset; } }
		/// <summary> Getter for NominalMixerLevelOffset </summary>
		public override double NominalMixerLevelOffset { get { return m_NominalMixerLevelOffset; } }
		/// <summary> Getter for NominalPower </summary>
		public override double NominalPower         { get { return m_NominalPower; } }
		/// <summary> Getter for PeakToAveragePowerRatio </summary>
		public double PeakToAveragePowerRatio       { get { return m_PeakToAveragePowerRatio; } }
		/// <summary> Getter for RangingMode </summary>
		public override PowerRangingMode RangingMode { get { return m_RangingMode; } }
		/// <summary> Getter for ExternalAtten </summary>
		public double ExternalAtten                 { get { return m_ExternalAtten; } }
		/// <summary> Getter for ExtAmpCorIDs </summary>
		public string[] ExtAmpCorIDs                { get { return m_ExtAmpCorIDs; } }
		#endregion Properties

		#region ICloneable implementation

		/// <summary> Clone routine </summary>
		public object Clone()
		{
			// MemberwiseClone copies the array reference, not its contents. In-place edits to the
			// IDs then show in both objects, such as those ParsePropertyFromString makes when the
			// count is unchanged.
			return this.MemberwiseClone();
		}

		#endregion ICloneable implementation

		#region Overrides

		/// <summary> Equality test </summary>
		public override bool Equals(object obj)
		{
			ModularFrontEndSetup setup = obj as ModularFrontEndSetup;

			// The ten scalar fields are compared with exact double and enum equality; any
			// difference returns false before the ID arrays are looked at.
			bool ret = (setup != null)
				&& (this.Frequency == setup.Frequency)
				&& (this.InputPower == setup.InputPower)
				&& (this.MaxFrequency == setup.MaxFrequency)
				&& (this.MinFrequency == setup.MinFrequency)
				&& (this.MixerLevelOffset == setup.MixerLevelOffset)
				&& (this.NominalMixerLevelOffset == setup.NominalMixerLevelOffset)
				&& (this.NominalPower == setup.NominalPower)
				&& (this.PeakToAveragePowerRatio == setup.PeakToAveragePowerRatio)
				&& (this.RangingMode == setup.RangingMode)
				&& (this.ExternalAtten==setup.ExternalAtten);

			if(!ret)
				return false;
			// A null array matches only another null array, so null against an empty array is
			// unequal. When both are null, the checks below are skipped and true is returned.
			if(((this.m_ExtAmpCorIDs == null) && (setup.m_ExtAmpCorIDs == null)) == false)
			{
				if(this.m_ExtAmpCorIDs == null)
					return false;
				if(setup.m_ExtAmpCorIDs == null)
					return false;
			}
			// The lengths must match before the loop reads the other array at the same indexes.
			if(this.m_ExtAmpCorIDs != null)
			{
				if(this.m_ExtAmpCorIDs.Length != setup.m_ExtAmpCorIDs.Length)
					return false;
			}
			
			// Strings compare by value, and a null entry equals only a null entry; {"A", null}
			// equals {"A", null} but not {"A", ""}.
			if(this.m_ExtAmpCorIDs != null)
				for(int i=0; i<this.m_ExtAmpCorIDs.Length; ++i)
					ret &= (this.m_ExtAmpCorIDs[i] == setup.m_ExtAmpCorIDs[i]);

			return ret;
		}

		/// <summary> Hash code generator </summary>
		public override int GetHashCode()
		{
			// The ten scalar fields of Equals are combined with XOR.
			int hash = this.Frequency.GetHashCode()
				^ this.InputPower.GetHashCode()
				^ this.MaxFrequency.GetHashCode()
				^ this.MinFrequency.GetHashCode()
				^ this.MixerLevelOffset.GetHashCode()
				^ this.NominalMixerLevelOffset.GetHashCode()
				^ this.NominalPower.GetHashCode()
				^ this.PeakToAveragePowerRatio.GetHashCode()
				^ this.RangingMode.GetHashCode()
				^ this.ExternalAtten.GetHashCode();
			// Each non-null ID is XORed in, so order doesn't matter and a repeated ID cancels
			// itself. {"X","X"} adds nothing and hashes like a null or empty list; equal setups
			// still get equal hashes.
			if(this.ExtAmpCorIDs != null)
				for(int j=0; j<m_ExtAmpCorIDs.Length; ++j)
					if(m_ExtAmpCorIDs[j] != null)
						hash ^= m_ExtAmpCorIDs[j].GetHashCode();
			return hash;
		}

		#endregion Overrides

		/// <summary> Serializes object </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ModularFrontEndSetup+" + "Frequency", this.Frequency);
			info.AddValue("ModularFrontEndSetup+" + "InputPower", this.InputPower);
			info.AddValue("ModularFrontEndSetup+" + "MaxFrequency", this.MaxFrequency);
			info.AddValue("ModularFrontEndSetup+" + "MinFrequency", this.MinFrequency);
			info.AddValue("ModularFrontEndSetup+" + "MixerLevelOffset", this.MixerLevelOffset);
			info.AddValue("ModularFrontEndSetup+" + "NominalMixerLevelOffset", this.NominalMixerLevelOffset);
			info.AddValue("ModularFrontEndSetup+" + "NominalPower", this.NominalPower);
			info.AddValue("ModularFrontEndSetup+" + "PeakToAveragePowerRatio", this.PeakToAveragePowerRatio);
			info.AddValue("ModularFrontEndSetup+" + "RangingMode", this.RangingMode);
			info.AddValue("ModularFrontEndSetup+" + "ExternalAtten", this.ExternalAtten);
			// The array is stored as one value and may be null; the serialization constructor
			// reads it back as string[].
			info.AddValue("ModularFrontEndSetup+" + "ExtAmpCorIDs", this.ExtAmpCorIDs);
		}

		/// <summary> Parse from string </summary>
		public override void ParsePropertyFromString(string name, string value)
		{
			// better use reflection to do this... but that would not be CF compliant.
			if("Frequency" == name)
			{
				// Names are matched exactly and unknown names are ignored. double.Parse follows
				// the current culture and throws on bad text, leaving the field unchanged.
				this.m_Frequency = System.Double.Parse(value);
			}
			else if("InputPower" == name)
			{
					this.m_InputPower = double.Parse(value);
			}
			else if("MaxFrequency" == name)
			{
					this.m_MaxFrequency = double.Parse(value);
			}
			else if("MinFrequency" == name)
			{
					this.m_MinFrequency = double.Parse(value);
			}
			else if("MixerLevelOffset" == name)
			{
					this.m_MixerLevelOffset = double.Parse(value);
			}
			else if("NominalMixerLevelOffset" == name)
			{
					this.m_NominalMixerLevelOffset = double.Parse(value);
			}
			else if("NominalPower" == name)
			{
					this.m_NominalPower = double.Parse(value);
			}
			else if("PeakToAveragePowerRatio" == name)
			{
				this.m_PeakToAveragePowerRatio = double.Parse(value);
			}
			else if("RangingMode" == name)
			{
				this.m_RangingMode = (PowerRangingMode)(Enum.Parse(typeof(PowerRangingMode), value));
			}
			else if("ExternalAtten"==name)
			{
				m_ExternalAtten=double.Parse(value);
			}
			else if ("ExtAmpCorIDs" == name)
			{
                // Blank or whitespace-only text clears the list. ToString writes exactly this for
                // both a null and a zero-length array, so a zero-length array reads back as null.
                if (value.Trim() == string.Empty)
                {
                    m_ExtAmpCorIDs = null;
                }
                else
                {
                    // Entries are split on commas without trimming, so "A, B" keeps the leading
                    // space in " B".
                    string[] strTotalIDs=value.Split(',');
                    // The existing array is reused when the count matches and overwritten in
                    // place, so any clone or caller holding the same array sees the new IDs.
                    if (this.m_ExtAmpCorIDs == null || this.m_ExtAmpCorIDs.Length!=strTotalIDs.Length)
                    {
                        m_ExtAmpCorIDs = new string[strTotalIDs.Length];
                    }
                    for (int i = 0; i < this.m_ExtAmpCorIDs.Length; ++i)
                    {   
                        // Split gives empty strings, not nulls, for adjacent commas; each empty
                        // entry becomes null, so "A,,B" yields {"A", null, "B"}.
                        if (null == strTotalIDs[i] || strTotalIDs[i].Length == 0)
                        {
                            m_ExtAmpCorIDs[i] = null;
                        }
                        else
                        {
                            m_ExtAmpCorIDs[i] = strTotalIDs[i];
                        }
                    }
                }
			}
		}

		#region Setters (why this?)

		/// <summary> Setter for frequency </summary>
		public void SetFrequency(double value)
		{
			this.m_Frequency = value;
		}

		/// <summary> Setter for input level </summary>
		public void SetInputPower(double value)
		{
			this.m_InputPower = value;
		}

		/// <summary> Setter for max frequency </summary>
		public void SetMaxFrequency(double value)
		{
			this.m_MaxFrequency = value;
		}

		/// <summary> Setter for min frequency </summary>
		public void SetMinFrequency(double value)
		{
			this.m_MinFrequency = value;
		}

		/// <summary> Setter for mixer level offset </summary>
		public void SetMixerLevelOffset(double value)
		{
			this.m_MixerLevelOffset = value;
		}

		/// <summary> Setter for nominal mixerlevel offset </summary>
		public void SetNominalMixerLevelOffset(double value)
		{
			this.m_NominalMixerLevelOffset = value;
		}

		/// <summary> Setter for nominal power level </summary>
		public void SetNominalPower(double value)
		{
			this.m_NominalPower = value;
		}

		/// <summary> Setter for peak to average power ratio </summary>
		public void SetPeakToAveragePowerRatio(double value)
		{
			this.m_PeakToAveragePowerRatio = value;
		}

		/// <summary> Setter for ranging mode </summary>
		public void SetRangingMode(PowerRangingMode value)
		{
			this.m_RangingMode = value;
		}
		/// <summary> Setter for external attenuation </summary>
		public void SetExternalAtten(double value)
		{
			m_ExternalAtten = value;
		}
		/// <summary> Setter for ExtAmpCorIDs </summary>
		public void SetExtAmpCorIDs(string[] value)
		{
			// The caller's array is stored itself, not copied. Later edits to it by the caller
			// change this setup and its Equals and GetHashCode results.
			this.m_ExtAmpCorIDs = value;
		}

		#endregion Setters

		/// <summary> Converts setup to string </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			sb.AppendLine("Type=" + Type);
			sb.AppendLine("Frequency=" + this.Frequency.ToString());
			sb.AppendLine("InputPower=" + this.InputPower.ToString());
			sb.AppendLine("MaxFrequency=" + this.MaxFrequency.ToString());
			sb.AppendLine("MinFrequency=" + this.MinFrequency.ToString());
			sb.AppendLine("MixerLevelOffset=" + this.MixerLevelOffset.ToString());
			sb.AppendLine("NominalMixerLevelOffset=" + this.NominalMixerLevelOffset.ToString());
			sb.AppendLine("NominalPower=" + this.NominalPower.ToString());
			sb.AppendLine("PeakToAveragePowerRatio=" + this.PeakToAveragePowerRatio.ToString());
			sb.AppendLine("RangingMode=" + this.RangingMode.ToString());
			sb.AppendLine("ExternalAtten=" + this.ExternalAtten.ToString());
			// The IDs are joined with commas and null entries print as nothing. {"A", null, "B"}
			// prints as A,,B, which ParsePropertyFromString turns back into the same array.
			if(m_ExtAmpCorIDs != null)
			{
				sb.Append("ExtAmpCorIDs=");
				for(int i=0; i<this.ExtAmpCorIDs.Length; ++i)
					sb.Append(((i>0)?",":"") + m_ExtAmpCorIDs[i]);
				sb.AppendLine("");
			}
			else
			{
				sb.AppendLine("ExtAmpCorIDs=");
			}
			return sb.ToString();
		}
	}
}
