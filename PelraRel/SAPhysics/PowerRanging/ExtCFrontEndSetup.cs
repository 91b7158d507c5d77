/*
 * Holds the settings of an external front end: ranging mode, one centre frequency, input and
 * nominal power, two switch flags and a gain value. Values come in through the hashtable
 * constructor, the copy constructor, ISerializable deserialization or ParsePropertyFromString.
 * They go out through GetObjectData and ToString. ToString writes each field as "m_Name=value",
 * the names ParsePropertyFromString accepts, so the text form can be read back one property at a
 * time. Equals and GetHashCode use the same seven fields, and Clone goes through the copy
 * constructor.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.Serialization;




namespace PelraRel.SAPhysics.PowerRanging
{
	/// <summary>
	/// Main class to configure front ends.
	/// </summary>
	/// <remarks>External Front End connected directly to CW AM</remarks>
	[Serializable()]
	public class ExtCFrontEndSetup : IFrontEndSetup, ISerializable, ICloneable
	{
		#region Filelds

		/// <summary>
		/// Every member below copies, serializes, compares, hashes and prints these seven fields,
		/// so a new field must be added to each of them or copies and round trips will drop it.
		/// </summary>
		private PowerRangingMode m_RangingMode;
		private double           m_InputPower;
		private double           m_CenterFrequency;
		private double           m_NominalPower;
		private bool             m_UseExternalSwitchbox;
		private bool             m_ExternalRxPreampOn;
		private double           m_AutoFeGain;

		#endregion

		#region Constructors

		/// <summary> Default constructor </summary>
		public ExtCFrontEndSetup() { }

		/// <summary> Copy constructor </summary>
		public ExtCFrontEndSetup(ExtCFrontEndSetup other)
		{
			this.m_RangingMode           = other.m_RangingMode;
			this.m_CenterFrequency       = other.m_CenterFrequency;
			this.m_InputPower           = other.m_InputPower;
			this.m_NominalPower          = other.m_NominalPower;
			this.m_UseExternalSwitchbox  = other.m_UseExternalSwitchbox;
			this.m_ExternalRxPreampOn    = other.m_ExternalRxPreampOn;
			this.m_AutoFeGain            = other.m_AutoFeGain;
		}

		/// <summary> Parameter based constructor </summary>
		public ExtCFrontEndSetup(Hashtable parameters)
		{
			// Each key must be present and hold exactly the cast type. A missing key gives null
			// and the unboxing cast throws, and a boxed int under a double key throws too. The
			// input power is read from the "PeakPower" key.
			this.m_RangingMode          = (PowerRangingMode)parameters["RangingMode"];
			this.m_CenterFrequency      = (double)parameters["CenterFrequency"];
			this.m_InputPower          = (double)parameters["PeakPower"];
			this.m_NominalPower         = (double)parameters["NominalPower"];
			this.m_UseExternalSwitchbox = (bool)parameters["UseExternalSwitchBox"];
			this.m_ExternalRxPreampOn   = (bool)parameters["ExternalRxPreampOn"];
			this.m_AutoFeGain           = (double)parameters["AutoFeGain"];
		}

		/// <summary> ISerializable constructor </summary>
		public ExtCFrontEndSetup(SerializationInfo info, StreamingContext context)
		{
			// Each key is the class name, a plus sign and the field name. The keys must match
			// GetObjectData exactly, and any missing key throws during deserialization.
			this.m_RangingMode           = (PowerRangingMode)info.GetValue("ExtCFrontEndSetup+" + "m_RangingMode", typeof(PowerRangingMode));
			this.m_CenterFrequency       = (double)info.GetValue("ExtCFrontEndSetup+" +  "m_CenterFrequency", typeof(double));
			this.m_InputPower           = (double)info.GetValue("ExtCFrontEndSetup+" +  "m_InputPower", typeof(double));
			this.m_NominalPower          = (double)info.GetValue("ExtCFrontEndSetup+" +  "m_NominalPower", typeof(double));
			this.m_UseExternalSwitchbox  = (bool)info.GetValue("ExtCFrontEndSetup+" +  "m_UseExternalSwitchbox", typeof(bool));
			this.m_ExternalRxPreampOn    = (bool)info.GetValue("ExtCFrontEndSetup+" +  "m_ExternalRxPreampOn", typeof(bool));
			this.m_AutoFeGain            = (double)info.GetValue("ExtCFrontEndSetup+" +  "m_AutoFeGain", typeof(double));
		}

		#endregion

		#region ISerializable implementation

		/// <summary> Serialization method </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("ExtCFrontEndSetup+" + "m_RangingMode", this.m_RangingMode);
			info.AddValue("ExtCFrontEndSetup+" + "m_CenterFrequency", this.m_CenterFrequency);
			info.AddValue("ExtCFrontEndSetup+" + "m_InputPower", this.m_InputPower);
			info.AddValue("ExtCFrontEndSetup+" + "m_NominalPower", this.m_NominalPower);
			info.AddValue("ExtCFrontEndSetup+" + "m_UseExternalSwitchbox", this.m_UseExternalSwitchbox);
			info.AddValue("ExtCFrontEndSetup+" + "m_ExternalRxPreampOn", this.m_ExternalRxPreampOn);
			info.AddValue("ExtCFrontEndSetup+" + "m_AutoFeGain", this.m_AutoFeGain);
		}

		#endregion ISerializable implementation

		#region IFrontEndSetup implementation

		public override PowerRangingMode RangingMode    { get { return m_RangingMode; } }
		public override double Frequency
		{
			get { return m_CenterFrequency; }
		}
		public override double InputPower            { get { return m_InputPower; } }
		/// <summary>
		/// The frequency range is a single point, since minimum and maximum both return the centre
		/// frequency; a centre of 1e9 gives a range from 1e9 to 1e9.
		/// </summary>
		public override double MinFrequency          { get { return m_CenterFrequency; } }
		public override double MaxFrequency          { get { return m_CenterFrequency; } }
		public override double NominalPower          { get { return m_NominalPower; } }
		/// <summary>
		/// This front end keeps no mixer level offset, so the nominal offset is always 0.
		/// </summary>
		public override double NominalMixerLevelOffset { get { return 0.0; } }

		/// <summary> String conversion </summary>
		public override string ToString()
		{
			// The output starts with the base class text, then adds one line per field in the form
			// ParsePropertyFromString reads.
			StringBuilder sb = new StringBuilder(base.ToString());

			sb.AppendLine("m_RangingMode=" + this.RangingMode.ToString());
			sb.AppendLine("m_InputPower=" + this.m_InputPower.ToString());
			sb.AppendLine("m_CenterFrequency=" + this.m_CenterFrequency.ToString());
			sb.AppendLine("m_NominalPower=" + this.m_NominalPower.ToString());
			sb.AppendLine("m_UseExternalSwitchbox=" + this.m_UseExternalSwitchbox.ToString());
			sb.AppendLine("m_ExternalRxPreampOn=" + this.m_ExternalRxPreampOn.ToString());
			sb.AppendLine("m_AutoFeGain=" + this.m_AutoFeGain.ToString());

			return sb.ToString();
		}

		#endregion IFrontEndSetup implementation

		#region Overrides

		/// <summary> Equals method </summary>
		public override bool Equals(object obj)
		{
			// The cast gives null both for a null argument and for another type; either check
			// below stops the field reads on a null setup.
			ExtCFrontEndSetup setup = obj as ExtCFrontEndSetup;
			if(obj == null)
				return false;
			if((obj is ExtCFrontEndSetup) == false)
				return false;
			bool ret = true;
			// Doubles are compared exactly, so 0.1+0.2 and 0.3 count as different.
			ret &= (this.m_RangingMode == setup.m_RangingMode);
			ret &= (this.m_InputPower == setup.m_InputPower);
			ret &= (this.m_CenterFrequency == setup.m_CenterFrequency);
			ret &= (this.m_NominalPower == setup.m_NominalPower);
			ret &= (this.m_UseExternalSwitchbox == setup.m_UseExternalSwitchbox);
			ret &= (this.m_ExternalRxPreampOn == setup.m_ExternalRxPreampOn);
			ret &= (this.m_AutoFeGain == setup.m_AutoFeGain);

			return ret;
		}
		public override int GetHashCode()
		{
			int val = 0;
			// XOR over the same seven fields as Equals keeps equal setups on equal hashes; two
			// true flags cancel, since 1 ^ 1 = 0.
			val ^= this.m_RangingMode.GetHashCode();
			val ^= this.m_InputPower.GetHashCode();
			val ^= this.m_CenterFrequency.GetHashCode();
			val ^= this.m_NominalPower.GetHashCode();
			val ^= this.m_UseExternalSwitchbox.GetHashCode();
			val ^= this.m_ExternalRxPreampOn.GetHashCode();
			val ^= this.m_AutoFeGain.GetHashCode();
			return val;
		}

		public override void ParsePropertyFromString(string name, string value)
		{
			// Names carry the m_ prefix, matching ToString, and unknown names are ignored. Parse
			// errors propagate and leave the field unchanged. double.Parse follows the current
			// culture, so "1,5" reads differently depending on locale.
			if(name == "m_RangingMode")
                        {
							m_RangingMode = (PowerRangingMode)(Enum.Parse(typeof(PowerRangingMode),value));
			}
			else if(name == "m_InputPower")
			{
				m_InputPower = double.Parse(value);
			}
			else if(name == "m_CenterFrequency")
			{
				m_CenterFrequency = double.Parse(value);
			}
			else if(name == "m_NominalPower")
			{
				m_NominalPower = double.Parse(value);
			}
			else if(name == "m_UseExternalSwitchbox")
			{
				m_UseExternalSwitchbox = bool.Parse(value);
			}
			else if(name == "m_ExternalRxPreampOn")
			{
				m_ExternalRxPreampOn = bool.Parse(value);
			}
			else if(name == "m_AutoFeGain")
			{
				m_AutoFeGain = double.Parse(value);
			}
		}
		#endregion Overrides

		#region ICloneable Members

		/// <summary> Clone method </summary>
		public object Clone()
		{
			// The copy constructor copies all seven value-type fields, so the clone shares no
			// state with the original.
			return new ExtCFrontEndSetup(this);
		}

		#endregion
	}
}
