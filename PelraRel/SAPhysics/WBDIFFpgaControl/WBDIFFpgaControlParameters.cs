/*
 * Holds the settings for a WBDIF/FPGA control operation: a command, an FPGA number, file and image
 * names, an FPGA name and an FPGA instance. Three accessor fields expose the object through three
 * interface versions; after deserialization the second and third are null when the stream lacked
 * the Fpga or FpgaInstance entry. Properties can be set by name from text through
 * ParsePropertyFromString, and ToString prints them in a matching Name=value form. When
 * serializing, Fpga and FpgaInstance are written only if there is no Algorithm or the Algorithm
 * reports that the server-side type supports the interface version that carries them.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.WBDIFFpgaControl
{
	/// <summary>
	/// WBDIF/FPGA Control Physics
	/// </summary>
	[Serializable]
	public class WBDIFFpgaControlParameters : PhysicsParameters
					, IWBDIFFpgaControlParams3, IWBDIFFpgaControlParams2, IWBDIFFpgaControlParams, ISerializable
	{
		#region Constructor
		public WBDIFFpgaControlParameters()
		{
			// Points all three accessors at this object; the deserializing constructor and Clone
			// may set the second and third differently.
			m_WBDIFFpgaControlParams = this;
			m_WBDIFFpgaControlParams2 = this;
			m_WBDIFFpgaControlParams3 = this;
		}
		#endregion

		#region Properties
		protected IWBDIFFpgaControlParams m_WBDIFFpgaControlParams;
		/// <summary>
		/// Accessor for the IWBDIFFpgaControlParams interface
		/// </summary>
		public IWBDIFFpgaControlParams WBDIFFpgaControlParams
		{
			get { return m_WBDIFFpgaControlParams; }
		}

		/// <summary>
		/// Protected member for Command property
		/// </summary>
		protected CommandEnum m_Command;
		/// <summary>
		/// The Command Property
		/// </summary>
		public virtual CommandEnum Command
		{
			get
			{
				return m_Command;
			}
			set
			{
				m_Command = value;
			}
		}

		/// <summary>
		/// Protected member for FpgaNumber property
		/// </summary>
		protected int m_FpgaNumber;
		/// <summary>
		/// The FpgaNumber Property
		/// </summary>
		public virtual int FpgaNumber
		{
			get
			{
				return m_FpgaNumber;
			}
			set
			{
				m_FpgaNumber = value;
			}
		}

		/// <summary>
		/// Protected member for FileName property
		/// </summary>
		protected string m_FileName;
		/// <summary>
		/// The FileName Property
		/// </summary>
		public virtual string FileName
		{
			get
			{
				return m_FileName;
			}
			set
			{
				m_FileName = value;
			}
		}

		/// <summary>
		/// Protected member for ImageName property
		/// </summary>
		protected string m_ImageName;
		/// <summary>
		/// The ImageName Property
		/// </summary>
		public virtual string ImageName
		{
			get
			{
				return m_ImageName;
			}
			set
			{
				m_ImageName = value;
			}
		}

		/// <summary>
		/// Null only after deserializing a stream without an Fpga entry; Clone keeps it null in the
		/// copy.
		/// </summary>
		protected IWBDIFFpgaControlParams2 m_WBDIFFpgaControlParams2;
		/// <summary>
		/// Accessor for the IWBDIFFpgaControlParams2 interface
		/// </summary>
		public IWBDIFFpgaControlParams2 WBDIFFpgaControlParams2
		{
			get { return m_WBDIFFpgaControlParams2; }
		}

		/// <summary>
		/// Protected member for Fpga property
		/// </summary>
		protected FpgaName m_Fpga;
		/// <summary>
		/// The Fpga Property
		/// </summary>
		public virtual FpgaName Fpga
		{
			get
			{
				return m_Fpga;
			}
			set
			{
				m_Fpga = value;
			}
		}

		/// <summary>
		/// Null only after deserializing a stream without an FpgaInstance entry; Clone keeps it
		/// null in the copy.
		/// </summary>
		protected IWBDIFFpgaControlParams3 m_WBDIFFpgaControlParams3;
		/// <summary>
		/// Accessor for the IWBDIFFpgaControlParams3 interface
		/// </summary>
		public IWBDIFFpgaControlParams3 WBDIFFpgaControlParams3
		{
			get { return m_WBDIFFpgaControlParams3; }
		}

		/// <summary>
		/// Protected member for FpgaInstance property
		/// </summary>
		protected int m_FpgaInstance;
		/// <summary>
		/// The FpgaInstance Property
		/// </summary>
		public virtual int FpgaInstance
		{
			get
			{
				return m_FpgaInstance;
			}
			set
			{
				m_FpgaInstance = value;
			}
		}
		#endregion

		#region operators
		public static bool operator == (WBDIFFpgaControlParameters obj1, WBDIFFpgaControlParameters obj2)
		{
			return Equals(obj1, obj2);
		}

		public static bool operator != (WBDIFFpgaControlParameters obj1, WBDIFFpgaControlParameters obj2)
		{
			return !(obj1 == obj2);
		}
		#endregion
		#region static Equals
		/// <summary>
		/// Two nulls compare equal and a null first argument against a non-null second gives false;
		/// otherwise the first argument's Equals decides.
		/// </summary>
		public static bool Equals(object o, object o2)
		{
			if( o == null )
				return(o2 == null);
			if( (o is WBDIFFpgaControlParameters) && (o2 is WBDIFFpgaControlParameters) ) 
				return( ((WBDIFFpgaControlParameters)o).Equals((WBDIFFpgaControlParameters)o2) );
			return(o.Equals(o2));
		}
		#endregion
		#region Equals Method
		public override bool Equals(object obj)
		{
			WBDIFFpgaControlParameters obj2 = obj as WBDIFFpgaControlParameters;
			if (obj == null)
				return false;
			if (!(obj is WBDIFFpgaControlParameters))
				return false;
			// Compares only the six fields declared in this class; state held by PhysicsParameters
			// takes no part.
			bool rc = true;
			rc &= this.Command == obj2.Command;
			rc &= this.FpgaNumber == obj2.FpgaNumber;
			rc &= this.FileName == obj2.FileName;
			rc &= this.ImageName == obj2.ImageName;
			rc &= this.Fpga == obj2.Fpga;
			rc &= this.FpgaInstance == obj2.FpgaInstance;
			return rc;
		}
		#endregion
		#region Hash Code
		public override int GetHashCode()
		{
			// Value fields are always mixed in, and the two strings only when non-null, so objects
			// that Equals accepts hash alike.
			int hashcode = 0;
			hashcode ^= this.Command.GetHashCode();
			hashcode ^= this.FpgaNumber.GetHashCode();
			if (this.FileName != null)
				hashcode ^= this.FileName.GetHashCode();
			if (this.ImageName != null)
				hashcode ^= this.ImageName.GetHashCode();
			hashcode ^= this.Fpga.GetHashCode();
			hashcode ^= this.FpgaInstance.GetHashCode();
			return hashcode;
		}
		#endregion

		#region ParseStrings
		/// <summary>
		/// Names match exactly and case-sensitively, and an unrecognized name is ignored without
		/// error; Enum.Parse and int.Parse throw on text they cannot read, such as "abc" for
		/// FpgaNumber.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			if (string.Compare(name, "Command") == 0)
			{
				Command = (CommandEnum)Enum.Parse(typeof(CommandEnum), val);
			}
			else if (string.Compare(name, "FpgaNumber") == 0)
			{
				FpgaNumber = int.Parse(val);
			}
			else if (string.Compare(name, "FileName") == 0)
			{
				// Empty text maps to null so the bare "FileName=" line that ToString prints for a
				// null name parses back to null.
				if (val == null || val.Length == 0)
				{
					FileName = null;
				}
				else
				{
					FileName = val;
				}
			}
			else if (string.Compare(name, "ImageName") == 0)
			{
				if (val == null || val.Length == 0)
				{
					ImageName = null;
				}
				else
				{
					ImageName = val;
				}
			}
            else if (string.Compare(name, "Fpga") == 0)
            {
                Fpga = (FpgaName)Enum.Parse(typeof(FpgaName), val);
            }
			else if(string.Compare(name, "FpgaInstance") == 0)
			{
				FpgaInstance = int.Parse(val);
			}
		}
		#endregion

		#region ToString
		/// <summary>
		/// Prints one Name=value line per property, using the names ParsePropertyFromString
		/// accepts; null strings print as nothing after the equals sign.
		/// </summary>
		public override string ToString()
		{
			StringBuilder strBldr = new StringBuilder();
			strBldr.AppendLine( "Command=" + Command.ToString() );
			strBldr.AppendLine( "FpgaNumber=" + FpgaNumber.ToString() );
			if (FileName == null)
			{
				strBldr.AppendLine( "FileName=");
			}
			else
			{
				strBldr.AppendLine( "FileName=" + FileName);
			}

			if(ImageName == null)
			{
				strBldr.AppendLine( "ImageName=");
			}
			else
			{
				strBldr.AppendLine( "ImageName=" + ImageName);
			}

			strBldr.AppendLine( "Fpga=" + Fpga.ToString() );
			strBldr.AppendLine( "FpgaInstance=" + FpgaInstance.ToString() );

			return( strBldr.ToString() );
		}
		#endregion

		#region ICloneable members
		public override object Clone()
		{
			// MemberwiseClone copies accessor fields that still point at this object, so each is
			// redirected to the copy; the second and third stay null when they are null here,
			// keeping the version markers.
			WBDIFFpgaControlParameters parms = base.MemberwiseClone() as WBDIFFpgaControlParameters;
			parms.m_WBDIFFpgaControlParams = parms;
			if (m_WBDIFFpgaControlParams2 != null) parms.m_WBDIFFpgaControlParams2 = parms;
			if (m_WBDIFFpgaControlParams3 != null) parms.m_WBDIFFpgaControlParams3 = parms;
			if(FileName != null) 
				parms.FileName = FileName.Clone() as string;
			if(ImageName != null) 
				parms.ImageName = ImageName.Clone() as string;
			return( parms );
		}
		#endregion

		#region Serialization
		/// <summary>
		/// PhysicsParameters state is read by the base constructor before the fields below.
		/// </summary>
		public WBDIFFpgaControlParameters(SerializationInfo info, StreamingContext context) : base(info,context)
		{
			m_WBDIFFpgaControlParams = this;

			m_Command = (CommandEnum)info.GetValue("WBDIFFpgaControlParameters+m_Command", typeof(CommandEnum));

			m_FpgaNumber = (int)info.GetValue("WBDIFFpgaControlParameters+m_FpgaNumber", typeof(int));
	
			m_FileName = (string)info.GetValue("WBDIFFpgaControlParameters+m_FileName", typeof(string));
			
			m_ImageName = (string)info.GetValue("WBDIFFpgaControlParameters+m_ImageName", typeof(string));

			// A stream without an Fpga entry makes GetValue throw; the fallback sets Fpga to WBDIF
			// and clears the version-2 accessor.
			try
			{
				m_Fpga = (FpgaName)info.GetValue("WBDIFFpgaControlParameters+m_Fpga", typeof(FpgaName));
				m_WBDIFFpgaControlParams2 = this;
			}
			catch
			{
				m_WBDIFFpgaControlParams2 = null;
				m_Fpga = FpgaName.WBDIF;
			}

			// A stream without an FpgaInstance entry falls back to 0 and clears the version-3
			// accessor.
			try
			{
				m_FpgaInstance = (int)info.GetValue("WBDIFFpgaControlParameters+m_FpgaInstance", typeof(int));
				m_WBDIFFpgaControlParams3 = this;
			}
			catch
			{
				m_WBDIFFpgaControlParams3 = null;
				m_FpgaInstance = 0;
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// This section is added so that we can serialize an old client paramter object to
			// a new client object.
			string oldClientVersion = this.ClientVersion.ToString();
			string newClientVersion = null;
			string transformedName = null;
			if(this.Algorithm != null)
			{
				newClientVersion = this.Algorithm.ServerVersion.Major + "." + this.Algorithm.ServerVersion.Minor + ".0.0";
				transformedName = this.GetType().AssemblyQualifiedName.Replace(oldClientVersion, newClientVersion);
			}

			// PhysicsParameters writes its own state here, which its deserializing constructor
			// reads back.
			base.GetObjectData( info, context );
	
			info.AddValue("WBDIFFpgaControlParameters+m_Command", m_Command);
	
			info.AddValue("WBDIFFpgaControlParameters+m_FpgaNumber", m_FpgaNumber);
	
			info.AddValue("WBDIFFpgaControlParameters+m_FileName", m_FileName);
	
			info.AddValue("WBDIFFpgaControlParameters+m_ImageName", m_ImageName);

			// Fpga is written only when there is no Algorithm or the Algorithm reports that the
			// transformed type supports IWBDIFFpgaControlParams2; when left out, the deserializing
			// constructor above falls back to WBDIF.
			if (this.Algorithm == null || this.Algorithm.TypeInterfaceSupported(transformedName, "IWBDIFFpgaControlParams2"))
			{
				info.AddValue("WBDIFFpgaControlParameters+m_Fpga", m_Fpga);
			}

			// FpgaInstance follows the same rule for IWBDIFFpgaControlParams3, and a reader like
			// the constructor above falls back to 0 when it is left out.
			if(this.Algorithm == null || this.Algorithm.TypeInterfaceSupported(transformedName, "IWBDIFFpgaControlParams3") )
			{
				info.AddValue("WBDIFFpgaControlParameters+m_FpgaInstance", m_FpgaInstance);
			}
		}
		#endregion // Serialization
	}
}
