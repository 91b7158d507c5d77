/*
 * Describes a source instrument by manufacturer, model, source type, VISA interface types, VISA
 * address, serial number, options and a save-state flag, all read-only once constructed. Every
 * constructor points the three interface accessors back at the object itself. Equality and hashing
 * go through a static Equals used by both operators. GetObjectData writes each field under a
 * "CompatibleSource+" name, and the deserializing constructor reads them back. When a stream lacks
 * the Options or SaveState entry, that constructor sets the matching accessor to null so callers
 * can tell which interface versions the stream carried.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics
{
	/// <summary>
	/// Spectrum Analyzer Compatible Source Physics
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[XmlRoot(IsNullable=false, Namespace="")]
	public class CompatibleSource : ICompatibleSource3, ICompatibleSource2, ICompatibleSource, ISerializable, ICloneable
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CompatibleSource()
		{
			// Each accessor field points back at this object, so CompatibleSource1, 2 and 3 hand
			// out the same instance through each interface version; only the deserializing
			// constructor can leave the second or third null.
			m_CompatibleSource1 = this;
			m_CompatibleSource2 = this;
			m_CompatibleSource3 = this;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CompatibleSource( string manufacturer, string model, 
			string sourceType,
			VisaInterfaceType[] visaInterfaceTypes )
		{
			m_CompatibleSource1 = this;
			m_CompatibleSource2 = this;
			m_CompatibleSource3 = this;

			// This overload leaves VisaAddress and SerialNumber null and SaveState false.
			m_Manufacturer = manufacturer;
			m_Model = model;
			m_SourceType = sourceType;
			m_VisaInterfaceTypes = visaInterfaceTypes;
			m_Options = null;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CompatibleSource( string manufacturer, string model, 
			string sourceType,
			string visaAddress, string serialNumber )
		{
			m_CompatibleSource1 = this;
			m_CompatibleSource2 = this;
			m_CompatibleSource3 = this;

			// VisaInterfaceTypes stays null here; GetObjectData writes a count of 0 for it, so a
			// serialize and deserialize round trip returns an empty array instead of null.
			m_Manufacturer = manufacturer;
			m_Model = model;
			m_SourceType = sourceType;
			m_VisaAddress = visaAddress;
			m_SerialNumber = serialNumber;
			m_Options = null;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CompatibleSource( string manufacturer, string model, 
			string sourceType, VisaInterfaceType[] visaInterfaceTypes,
			string visaAddress, 
			string serialNumber )
		{
			m_CompatibleSource1 = this;
			m_CompatibleSource2 = this;
			m_CompatibleSource3 = this;

			m_Manufacturer = manufacturer;
			m_Model = model;
			m_SourceType = sourceType;
			m_VisaInterfaceTypes = visaInterfaceTypes;
			m_VisaAddress = visaAddress;
			m_SerialNumber = serialNumber;
			m_Options = null;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CompatibleSource( string manufacturer, string model, 
			string sourceType, VisaInterfaceType[] visaInterfaceTypes,
			string visaAddress, 
			string serialNumber, string options )
		{
			m_CompatibleSource1 = this;
			m_CompatibleSource2 = this;
			m_CompatibleSource3 = this;

			m_Manufacturer = manufacturer;
			m_Model = model;
			m_SourceType = sourceType;
			m_VisaInterfaceTypes = visaInterfaceTypes;
			m_VisaAddress = visaAddress;
			m_SerialNumber = serialNumber;
			m_Options = options;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CompatibleSource( string manufacturer, string model, 
			string sourceType, VisaInterfaceType[] visaInterfaceTypes,
			string visaAddress, 
			string serialNumber, string options, bool saveState )
		{
			m_CompatibleSource1 = this;
			m_CompatibleSource2 = this;
			m_CompatibleSource3 = this;

			// Only this overload sets SaveState; every other constructor leaves it false.
			m_Manufacturer = manufacturer;
			m_Model = model;
			m_SourceType = sourceType;
			m_VisaInterfaceTypes = visaInterfaceTypes;
			m_VisaAddress = visaAddress;
			m_SerialNumber = serialNumber;
			m_Options = options;
			m_SaveState = saveState;
		}

		#region Properties
		private ICompatibleSource m_CompatibleSource1;
		public ICompatibleSource CompatibleSource1
		{
			get { return m_CompatibleSource1; }
		}

		/// <summary>
		/// Null only when the object was deserialized from a stream without an Options entry, which
		/// lets callers test whether the ICompatibleSource2 members were present.
		/// </summary>
		private ICompatibleSource2 m_CompatibleSource2;
		public ICompatibleSource2 CompatibleSource2
		{
			get { return m_CompatibleSource2; }
		}

		/// <summary>
		/// Null only when the object was deserialized from a stream without a SaveState entry.
		/// </summary>
		private ICompatibleSource3 m_CompatibleSource3;
		public ICompatibleSource3 CompatibleSource3
		{
			get { return m_CompatibleSource3; }
		}

		/// <summary>
		/// Protected member for Manufacturer property
		/// </summary>
		protected string m_Manufacturer;
		/// <summary>
		/// The Manufacturer Property
		/// </summary>
		public string Manufacturer
		{
			get { return m_Manufacturer; }
		}

		/// <summary>
		/// Protected member for Model property
		/// </summary>
		protected string m_Model;
		/// <summary>
		/// The Model Property
		/// </summary>
		public string Model
		{
			get { return m_Model; }
		}

		/// <summary>
		/// Protected member for SourceType property
		/// </summary>
		protected string m_SourceType;
		/// <summary>
		/// The SourceType Property
		/// </summary>
		public string SourceType
		{
			get { return m_SourceType; }
		}

		/// <summary>
		/// Protected member for VisaInterfaceTypes property
		/// </summary>
		protected VisaInterfaceType[] m_VisaInterfaceTypes;
		/// <summary>
		/// The VisaInterfaceTypes Property
		/// </summary>
		public VisaInterfaceType[] VisaInterfaceTypes
		{
			get { return m_VisaInterfaceTypes; }
		}

		/// <summary>
		/// Protected member for VisaAddress property
		/// </summary>
		protected string m_VisaAddress;
		/// <summary>
		/// The VisaAddress Property
		/// </summary>
		public string VisaAddress
		{
			get { return m_VisaAddress; }
		}
		
		/// <summary>
		/// Protected member for SerialNumber property
		/// </summary>
		protected string m_SerialNumber;
		/// <summary>
		/// The SerialNumber Property
		/// </summary>
		public string SerialNumber
		{
			get { return m_SerialNumber; }
		}

		/// <summary>
		/// Protected member for Options property
		/// </summary>
		protected string m_Options;
		/// <summary>
		/// The Options Property
		/// </summary>
		public string Options
		{
			get { return m_Options; }
		}

		/// <summary>
		/// Protected member for SaveState property
		/// </summary>
		protected bool m_SaveState;
		/// <summary>
		/// The SaveState Property
		/// </summary>
		public bool SaveState
		{
			get { return m_SaveState; }
		}
		#endregion

		#region operators
		public static bool operator == (CompatibleSource obj1, CompatibleSource obj2)
				{
					// Delegates to the static Equals so a null on either side is handled before
					// any member access.
					return Equals(obj1, obj2);
				}

		public static bool operator != (CompatibleSource obj1, CompatibleSource obj2)
				{
					return !(obj1 == obj2);
				}
		#endregion
		#region static Equals
		/// <summary>
		/// Two nulls compare equal and a null first argument against a non-null second gives false;
		/// a non-null first argument that is not a CompatibleSource decides through its own Equals.
		/// </summary>
		public static bool Equals(object o, object o2)
				{
					if( o == null )
						return(o2 == null);
					if( (o is CompatibleSource) && (o2 is CompatibleSource) ) 
						return( ((CompatibleSource)o).Equals((CompatibleSource)o2) );
					return(o.Equals(o2));
				}
		#endregion

		#region Equals Method
		public override bool Equals(object obj)
				{
					CompatibleSource obj2 = obj as CompatibleSource;
					if (obj == null)
						return false;
					if (!(obj is CompatibleSource))
						return false;
					// Compares Manufacturer, Model, SourceType, VisaAddress, SerialNumber, Options
					// and SaveState; VisaInterfaceTypes takes no part, so two sources differing
					// only in interface types compare equal.
					bool rc = true;
					rc &= this.Manufacturer == obj2.Manufacturer;
					rc &= this.Model == obj2.Model;
					rc &= this.SourceType == obj2.SourceType;
					rc &= this.VisaAddress == obj2.VisaAddress;
					rc &= this.SerialNumber == obj2.SerialNumber;
					rc &= this.Options == obj2.Options;
					rc &= this.SaveState == obj2.SaveState;
					return rc;
				}
		#endregion
		#region Hash Code
		public override int GetHashCode()
				{
					// XORs the hash of each field that Equals compares, skipping null strings, so
					// equal objects hash alike; with all strings null and SaveState false the
					// result is 0, since false hashes to 0.
					int hashcode = 0;
					if (this.Manufacturer != null)
						hashcode ^= this.Manufacturer.GetHashCode();
					if (this.Model != null)
						hashcode ^= this.Model.GetHashCode();
					if (this.SourceType != null)
						hashcode ^= this.SourceType.GetHashCode();
					if (this.VisaAddress != null)
						hashcode ^= this.VisaAddress.GetHashCode();
					if (this.SerialNumber != null)
						hashcode ^= this.SerialNumber.GetHashCode();
					if (this.Options != null)
						hashcode ^= this.Options.GetHashCode();
					hashcode ^= this.SaveState.GetHashCode();
					return hashcode;
				}
		#endregion

		#region Serialization
		public CompatibleSource(SerializationInfo info, StreamingContext context)
		{
			m_CompatibleSource1 = this;

			// Names must match those written by GetObjectData; a missing Manufacturer, Model,
			// SourceType, count, element, VisaAddress or SerialNumber entry makes GetValue throw
			// and deserialization fails.
			m_Manufacturer = (string)info.GetValue("CompatibleSource+m_Manufacturer", typeof(string));

			m_Model = (string)info.GetValue("CompatibleSource+m_Model", typeof(string));

			m_SourceType = (string)info.GetValue("CompatibleSource+m_SourceType", typeof(string));

			// The array is stored as a count plus one entry per index, for example a count of 2
			// followed by entries ending in "m_VisaInterfaceTypes0" and "m_VisaInterfaceTypes1".
			int count = info.GetInt32("CompatibleSource+m_VisaInterfaceTypesCount");
			m_VisaInterfaceTypes = new VisaInterfaceType[count];

			for(int i = 0; i < count; i++)
			{
				m_VisaInterfaceTypes[i] = (VisaInterfaceType)info.GetValue("CompatibleSource+m_VisaInterfaceTypes" + i, 
					typeof(VisaInterfaceType));
			}

			m_VisaAddress = (string)info.GetValue("CompatibleSource+m_VisaAddress", typeof(string));

			m_SerialNumber = (string)info.GetValue("CompatibleSource+m_SerialNumber", typeof(string));

			// A stream without an Options entry makes GetValue throw; the catch leaves Options
			// null and CompatibleSource2 null as the marker for that layout.
			try 
			{
				m_Options = (string)info.GetValue("CompatibleSource+m_Options", typeof(string));
				m_CompatibleSource2 = this;
			}
			catch
			{
				m_CompatibleSource2 = null;
				m_Options = null;
			}

			// Streams without a SaveState entry leave SaveState false and CompatibleSource3 null.
			try 
			{
				m_SaveState = info.GetBoolean("CompatibleSource+m_SaveState");
				m_CompatibleSource3 = this;
			}
			catch
			{
				m_CompatibleSource3 = null;
				m_SaveState = false;
			}
		}

		/// <summary>
		/// Writes every field, Options and SaveState included, so a stream written here restores
		/// all three accessors when read back.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("CompatibleSource+m_Manufacturer", m_Manufacturer);
	
			info.AddValue("CompatibleSource+m_Model", m_Model);
	
			info.AddValue("CompatibleSource+m_SourceType", m_SourceType);
	
			// A null array is written as count 0 with no element entries.
			int count = (m_VisaInterfaceTypes == null) ? 0 : m_VisaInterfaceTypes.Length;
			info.AddValue("CompatibleSource+m_VisaInterfaceTypesCount", count);
			for(int i = 0; i < count; i++)
			{
				info.AddValue("CompatibleSource+m_VisaInterfaceTypes" + i, m_VisaInterfaceTypes[i]);
			}
			info.AddValue("CompatibleSource+m_VisaAddress", m_VisaAddress);
	
			info.AddValue("CompatibleSource+m_SerialNumber", m_SerialNumber);

			info.AddValue("CompatibleSource+m_Options", m_Options);

			info.AddValue("CompatibleSource+m_SaveState", m_SaveState);
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Returns a shallow copy: the interface-types array and the strings are shared with this
		/// object, and the three accessor fields keep the references they held.
		/// </summary>
		public object Clone()
		{
			return( this.MemberwiseClone() );
		}
		#endregion

	}
}
