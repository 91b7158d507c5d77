using System;
using System.Text;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.PowerRanging
{
	/// <summary>
	/// This class describes manual AutoPowerRanging frontend configuration
	/// </summary>
	[Serializable()]
	public class ManualFrontEndSetup : IFrontEndSetup, ISerializable, ICloneable
	{
		private double m_Frequency;
		private double m_InputPower;
		private double m_MaxFrequency;
		private double m_MinFrequency;
		private double m_MixerLevelOffset;
		private double m_NominalMixerLevelOffset;
		private double m_NominalPower;
		private double m_FrontEndGain;
		private PowerRangingMode m_RangingMode;

		#region Seriailzation

		/// <summary> Constructor </summary>
		public ManualFrontEndSetup()
		{
		}

		/// <summary> Serialization constructor </summary>
		public ManualFrontEndSetup(SerializationInfo info, StreamingContext context)
		{
			// All nine keys are required. Unlike the modular setup there is no fallback, so a
			// missing key throws SerializationException. Key names must match GetObjectData
			// exactly.
			this.m_Frequency = info.GetDouble("ManualFrontEndSetup+" + "Frequency");
			this.m_InputPower = info.GetDouble("ManualFrontEndSetup+" + "InputPower");
			this.m_MaxFrequency = info.GetDouble("ManualFrontEndSetup+" + "MaxFrequency");
			this.m_MinFrequency = info.GetDouble("ManualFrontEndSetup+" + "MinFrequency");
			this.m_MixerLevelOffset = info.GetDouble("ManualFrontEndSetup+" + "MixerLevelOffset");
			this.m_NominalMixerLevelOffset = info.GetDouble("ManualFrontEndSetup+" + "NominalMixerLevelOffset");
			this.m_NominalPower = info.GetDouble("ManualFrontEndSetup+" + "NominalPower");
			this.m_FrontEndGain = info.GetDouble("ManualFrontEndSetup+" + "FrontEndGain");
			this.m_RangingMode = (PowerRangingMode)info.GetValue("ManualFrontEndSetup+" + "RangingMode", typeof(PowerRangingMode));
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
		override public double NominalPower         { get { return m_NominalPower; } }
		/// <summary> Getter for FrontEndGain </summary>
		public double FrontEndGain                  { get { return m_FrontEndGain; } }
		/// <summary> Getter for RangingMode </summary>
		override public PowerRangingMode RangingMode  { get { return m_RangingMode; } }

		#endregion Properties

		#region ICloneable implementation

		/// <summary> Clone routine </summary>
		public object Clone()
		{
			// Every field is a value type, so this shallow copy shares nothing with the original.
			return this.MemberwiseClone();
		}

		#endregion ICloneable implementation

		#region Overrides

		/// <summary> Equality test </summary>
		public override bool Equals(object obj)
		{
			ManualFrontEndSetup setup = obj as ManualFrontEndSetup;

			// The && chain stops at the first mismatch, so a null or different-type argument is
			// rejected before any field is read. Doubles compare exactly, with no tolerance. A
			// subclass instance passes the type test.
			return (setup != null)
				&& (this.Frequency == setup.Frequency)
				&& (this.InputPower == setup.InputPower)
				&& (this.MaxFrequency == setup.MaxFrequency)
				&& (this.MinFrequency == setup.MinFrequency)
				&& (this.MixerLevelOffset == setup.MixerLevelOffset)
				&& (this.NominalMixerLevelOffset == setup.NominalMixerLevelOffset)
				&& (this.NominalPower == setup.NominalPower)
				&& (this.FrontEndGain == setup.FrontEndGain)
				&& (this.RangingMode == setup.RangingMode);
		}

		/// <summary> Hash code generator </summary>
		public override int GetHashCode()
		{
			// Uses the same nine properties as Equals, so equal setups always produce the same
			// hash.
			return this.Frequency.GetHashCode()
				^ this.InputPower.GetHashCode()
				^ this.MaxFrequency.GetHashCode()
				^ this.MinFrequency.GetHashCode()
				^ this.MixerLevelOffset.GetHashCode()
				^ this.NominalMixerLevelOffset.GetHashCode()
				^ this.NominalPower.GetHashCode()
				^ this.FrontEndGain.GetHashCode()
				^ this.RangingMode.GetHashCode();
		}

		#endregion Overrides

		/// <summary> Serializes object </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These key names must stay identical to the ones the serialization constructor reads.
			// Renaming a key or the class prefix stops previously stored data from loading.
			info.AddValue("ManualFrontEndSetup+" + "Frequency", this.Frequency);
			info.AddValue("ManualFrontEndSetup+" + "InputPower", this.InputPower);
			info.AddValue("ManualFrontEndSetup+" + "MaxFrequency", this.MaxFrequency);
			info.AddValue("ManualFrontEndSetup+" + "MinFrequency", this.MinFrequency);
			info.AddValue("ManualFrontEndSetup+" + "MixerLevelOffset", this.MixerLevelOffset);
			info.AddValue("ManualFrontEndSetup+" + "NominalMixerLevelOffset", this.NominalMixerLevelOffset);
			info.AddValue("ManualFrontEndSetup+" + "NominalPower", this.NominalPower);
			info.AddValue("ManualFrontEndSetup+" + "FrontEndGain", this.FrontEndGain);
			info.AddValue("ManualFrontEndSetup+" + "RangingMode", this.RangingMode);
		}

		/// <summary> Parse from string </summary>
		public override void ParsePropertyFromString(string name, string value)
		{
			// better use reflection to do this... but that would not be CF compliant.
			if("Frequency" == name)
			{
				// Unknown names, including the Type line written by ToString, are ignored. A bad
				// number throws FormatException and the field keeps its old value, while values
				// set by earlier calls stay set.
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
			else if("FrontEndGain" == name)
			{
				this.m_FrontEndGain = double.Parse(value);
			}
			else if("RangingMode" == name)
			{
				// Enum.Parse is case-sensitive. It also accepts a numeric string, including one
				// that matches no named member.
				this.m_RangingMode = (PowerRangingMode)(Enum.Parse(typeof(PowerRangingMode), value));
			}
		}
		#region Setters (why this?)

		/// <summary> Setter for frequency </summary>
		public void SetFrequency(double value)
		{
			// No validation is done: any value, including NaN or a MinFrequency above
			// MaxFrequency, is stored as given.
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

		/// <summary> Setter for nominal mixer level offset </summary>
		public void SetNominalMixerLevelOffset(double value)
		{
			this.m_NominalMixerLevelOffset = value;
		}

		/// <summary> Setter for nominal power level </summary>
		public void SetNominalPower(double value)
		{
			this.m_NominalPower = value;
		}

		/// <summary> Setter for gain </summary>
		public void SetFrontEndGain(double value)
		{
			this.m_FrontEndGain = value;
		}

		/// <summary> Setter for ranging mode </summary>
		public void SetRangingMode(PowerRangingMode value)
		{
			this.m_RangingMode = value;
		}
		#endregion Setters

		/// <summary> Converts setup to string </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();

			// Each name below matches a ParsePropertyFromString branch, so the lines can be fed
			// back one at a time. Numbers are written in the current culture and must be read
			// under the same one.
			sb.AppendLine("Type=" + this.Type);
			sb.AppendLine("Frequency=" + this.Frequency.ToString());
			sb.AppendLine("InputPower=" + this.InputPower.ToString());
			sb.AppendLine("MaxFrequency=" + this.MaxFrequency.ToString());
			sb.AppendLine("MinFrequency=" + this.MinFrequency.ToString());
			sb.AppendLine("MixerLevelOffset=" + this.MixerLevelOffset.ToString());
			sb.AppendLine("NominalMixerLevelOffset=" + this.NominalMixerLevelOffset.ToString());
			sb.AppendLine("NominalPower=" + this.NominalPower.ToString());
			sb.AppendLine("FrontEndGain=" + this.FrontEndGain.ToString());
			sb.AppendLine("RangingMode=" + this.RangingMode.ToString());

			return sb.ToString();
		}
	}
}
