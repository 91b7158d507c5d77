/*
 * Holds the settings for one audio acquisition: input channel and its configuration, data format,
 * data source location and its type, coupling, peak range, acquisition time, point count,
 * amplitude scaling and external impedance. It carries those settings through value equality, a
 * Name=value text form and binary serialization. Both constructors and Clone point
 * m_AudioAcquisitionParams at the instance itself, so AudioAcquisitionParams returns the object it
 * is read from. ToString writes each setting under the same name that ParsePropertyFromString
 * matches. The serialization constructor and GetObjectData use one set of prefixed keys, and each
 * defers to the base class first.
 */
using System;
using System.ComponentModel;
using PelraRel.Physics;
using PelraRel.Physics.DataSource;
using System.Runtime.Serialization;
using System.ComponentModel.Design;
using System.Resources;

namespace PelraRel.SAPhysics.AudioAcquisition
{
	/// <summary>
	/// Summary description for AudioAcquisitionParameters.
	/// </summary>
	[ Serializable() ]
	public class AudioAcquisitionParameters : PhysicsParameters, IAudioAcquisitionParams, ISerializable
	{
		/// <summary>
		/// Self-reference set by both constructors and repointed by Clone; it is never compared,
		/// hashed, written out or read back.
		/// </summary>
		protected IAudioAcquisitionParams	m_AudioAcquisitionParams;
		protected InputChannel				m_InputChannel;
		protected InputChannelConfig		m_InputChannelConfig;
		protected DataFormat				m_DataFormat;
		/// <summary>
		/// Null means no location: the parser turns an empty value into null, and ToString writes
		/// null as an empty value, so both states come back as null.
		/// </summary>
		protected String					m_DataSourceLocation;
		protected LocationType				m_DataSourceLocationType;
		protected	bool					m_DCCoupled;
		protected	double					m_PeakRange;
		protected double					m_AcquisitionTime;
		protected int						m_AcquisitionPoints;
		protected	double					m_AmplitudeScaling;
		protected	double					m_ExternalImpedance;

		public IAudioAcquisitionParams		AudioAcquisitionParams	{ get { return m_AudioAcquisitionParams; }}				
		public virtual InputChannel			InputChannel			{ get { return m_InputChannel;			} set{m_InputChannel = value;}}
		public virtual InputChannelConfig	InputChannelConfig		{ get { return m_InputChannelConfig;	} set{m_InputChannelConfig = value;}}
		public virtual DataFormat			DataFormat				{ get { return m_DataFormat;			} set{m_DataFormat = value;}}												
		/// <summary>
		/// CategoryAttribute groups this and DataSourceLocationType under DataSource in a property
		/// grid.
		/// </summary>
		[Category( "DataSource" )]
		public virtual String				DataSourceLocation		{ get { return m_DataSourceLocation;		} set{m_DataSourceLocation = value;}}
		[Category( "DataSource" )]
		public virtual LocationType			DataSourceLocationType	{ get { return m_DataSourceLocationType;	} set{m_DataSourceLocationType = value;}}
		public virtual bool				DCCoupled				{ get { return m_DCCoupled;					} set{m_DCCoupled = value ; }}
		public virtual double				PeakRange				{ get { return m_PeakRange;					} set{ m_PeakRange = value ; }}
		public virtual double 				AcquisitionTime			{ get { return m_AcquisitionTime; }				set{ m_AcquisitionTime = value ;}}
		public virtual int				AcquisitionPoints		{ get { return m_AcquisitionPoints;			} set{m_AcquisitionPoints = value ;}}
		public virtual double				AmplitudeScaling		{ get { return m_AmplitudeScaling; }				set{m_AmplitudeScaling = value ;}}
		public virtual double				ExternalImpedance		{ get { return m_ExternalImpedance; }			set{ m_ExternalImpedance = value;}}

		#region Methods
		/// <summary>
		/// Routes to the static Equals below, so two nulls are equal and a single null makes the
		/// result false.
		/// </summary>
		public static bool operator==( AudioAcquisitionParameters obj1, AudioAcquisitionParameters obj2 )
		{
			return Equals(obj1, obj2);
		}
		public static bool operator!=( AudioAcquisitionParameters obj1, AudioAcquisitionParameters obj2 )
		{
			return !( obj1 == obj2 );
		}
		/// <summary>
		/// Declared new to hide object.Equals(object, object), so unqualified Equals(a, b) calls in
		/// this class resolve here; when both arguments are this type the instance comparison runs,
		/// otherwise o's own Equals decides.
		/// </summary>
		public static new bool Equals(object o, object o2)
		{
			if(o == null)
				return o2 == null;

			if(o is AudioAcquisitionParameters && o2 is AudioAcquisitionParameters)
				return ((AudioAcquisitionParameters)o).Equals((AudioAcquisitionParameters)o2);
			else
				return o.Equals(o2);
		}

		/// <summary>
		/// Equal when all eleven settings match; they are read through virtual properties, so a
		/// derived override changes what gets compared. Doubles use ==, so a NaN setting never
		/// matches, not even on the same instance.
		/// </summary>
		public override bool Equals(Object obj)
		{
			// If parameter is null return false.
			if (obj == null)
			{
				return false;
			}

			// If parameter cannot be cast to AudioAcquisitionParameters return false.
			AudioAcquisitionParameters p = obj as AudioAcquisitionParameters;
			// Casting to object keeps this a plain reference test instead of going through the
			// overloaded operator and back into Equals.
			if ((System.Object)p == null)
			{
				return false;
			}

			// Return true if the fields match:
			if (!(obj is AudioAcquisitionParameters))
				return false;
			bool result = true;
			result &= InputChannel	== p.InputChannel;
			result &= InputChannelConfig	== p.InputChannelConfig;
			result &= DataFormat == p.DataFormat;

			// String == compares text, so two distinct location strings with the same characters
			// match, and two nulls match.
			result &= DataSourceLocation	== p.DataSourceLocation;
			result &= DataSourceLocationType == p.DataSourceLocationType;
			result &= DCCoupled == p.DCCoupled;
			result &= PeakRange == p.PeakRange;
			result &= AcquisitionTime == p.AcquisitionTime;
			result &= AcquisitionPoints == p.AcquisitionPoints;
			result &= AmplitudeScaling == p.AmplitudeScaling;
			result &= ExternalImpedance	== p.ExternalImpedance;
			return result; 
		}

		/// <summary>
		/// XOR of each setting's hash, so equal instances hash alike, and a null location
		/// contributes nothing. The settings are mutable, so changing one while the instance is a
		/// dictionary key or set member leaves it unfindable. Example: with PeakRange and
		/// AmplitudeScaling both 2.0, their identical hashes cancel to zero.
		/// </summary>
		public override int GetHashCode()
		{
			int retVal = 0;

			retVal ^= InputChannel.GetHashCode();
			retVal ^= InputChannelConfig.GetHashCode();
			retVal ^= DataFormat.GetHashCode();

			if(DataSourceLocation != null)
				retVal ^= DataSourceLocation.GetHashCode();

			retVal ^= DataSourceLocationType.GetHashCode();

			retVal ^= DCCoupled.GetHashCode();
			retVal ^= PeakRange.GetHashCode();
			retVal ^= AcquisitionTime.GetHashCode();
			retVal ^= AcquisitionPoints.GetHashCode();
			retVal ^= AmplitudeScaling.GetHashCode();
			retVal ^= ExternalImpedance.GetHashCode();

			return retVal;
		}

		#region Parsing and Serialization Functions
		/// <summary>
		/// Sets the one setting named by name from its text. Names are matched case-sensitively,
		/// and an unmatched name is ignored without error. Enum.Parse is case-sensitive and also
		/// accepts numeric text. Bad enum, bool, int or double text throws rather than leaving the
		/// old value. Numbers are read in the current culture, the same culture ToString writes
		/// them in.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			if(string.Compare(name, "InputChannel") == 0)
				InputChannel = (InputChannel)Enum.Parse(typeof(InputChannel), val);
			else if (string.Compare(name, "InputChannelConfig") == 0)
				InputChannelConfig	 = (InputChannelConfig)Enum.Parse(typeof(InputChannelConfig), val );                        
			else if(string.Compare(name, "DataFormat") == 0)
				this.DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);                        
			else if(string.Compare(name, "DataSourceLocation") == 0)
			{
				// Mirrors the empty DataSourceLocation= line that ToString writes for null.
				if(val == null || val.Length == 0)
				{
					this.DataSourceLocation = null;
				}
				else
				{
					this.DataSourceLocation	= val;
				}
			}
			else if(string.Compare(name, "DataSourceLocationType") == 0)
				DataSourceLocationType = (LocationType)Enum.Parse(typeof(LocationType), val);                        
			else if(string.Compare(name, "DCCoupled") == 0)
				DCCoupled = bool.Parse( val ) ;
			else if (string.Compare(name, "PeakRange") == 0)
				PeakRange = double.Parse(val) ;
			else if (string.Compare(name, "AcquisitionTime") == 0)
				AcquisitionTime = (double.Parse(  val ));
			else if (string.Compare(name, "AcquisitionPoints") == 0)
				AcquisitionPoints = int.Parse( val );
			else if (string.Compare(name, "AmplitudeScaling") == 0)
				AmplitudeScaling = (double.Parse(  val ));
			else if (string.Compare(name, "ExternalImpedance") == 0)
				ExternalImpedance = (double.Parse(  val ));
		}
		/// <summary>
		/// One line per setting, ended by Environment.NewLine; enums are written by name and
		/// doubles in the current culture's default format.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder result 
				= new System.Text.StringBuilder();
			
			result.AppendLine("InputChannel=" + InputChannel.ToString());
			result.AppendLine("InputChannelConfig=" + InputChannelConfig.ToString());
			result.AppendLine("DataFormat=" + DataFormat.ToString());

			// A null location still gets its line, with an empty value.
			if(DataSourceLocation == null)
			{
				result.AppendLine("DataSourceLocation=");
			}
			else
			{
				result.AppendLine("DataSourceLocation=" + DataSourceLocation);
			}
			result.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());

			result.AppendLine("DCCoupled=" + DCCoupled.ToString());
			result.AppendLine("PeakRange=" + PeakRange.ToString());
			result.AppendLine("AcquisitionTime=" + ((double)AcquisitionTime).ToString());
			result.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString());
			result.AppendLine("AmplitudeScaling=" + ((double)AmplitudeScaling).ToString());
			result.AppendLine("ExternalImpedance=" + ((double)ExternalImpedance).ToString());

			return result.ToString();
		}

		public override object Clone()
		{
			// MemberwiseClone copies every field. All but the self-reference are value types or strings.
			AudioAcquisitionParameters params1 = base.MemberwiseClone() as AudioAcquisitionParameters;
			// MemberwiseClone copied the original's self-reference; without repointing it, the
			// copy's AudioAcquisitionParams would return the original.
			params1.m_AudioAcquisitionParams = params1;
			// Goes through the virtual DataSourceLocation setter, so a derived override also runs
			// on the copy.
			if(DataSourceLocation != null)	params1.DataSourceLocation = DataSourceLocation.Clone() as String;
			return params1;
		}
		#endregion


		#endregion

		public AudioAcquisitionParameters()
		{
			// AudioAcquisitionParams must refer to this object from construction on.
			m_AudioAcquisitionParams = this;
		}
		/// <summary>
		/// base(info, context) runs before this body, so the base class restores its own entries
		/// before these are read.
		/// </summary>
		[
			System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)
		]
		public AudioAcquisitionParameters(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The self-reference is not in the serialized data and has to be rebuilt here.
			m_AudioAcquisitionParams = this;

			// Each key must match the one GetObjectData writes exactly; GetValue throws
			// SerializationException when a key is absent.
			m_InputChannel			= (InputChannel)		info.GetValue("AudioAcquisitionParameters+m_InputChannel", typeof(InputChannel));
			m_InputChannelConfig	= (InputChannelConfig)		info.GetValue("AudioAcquisitionParameters+m_InputChannelConfig", typeof(InputChannelConfig));
			m_DataFormat			= (DataFormat)							info.GetValue("AudioAcquisitionParameters+m_DataFormat", typeof(DataFormat));
			m_DataSourceLocation	= (String)								info.GetValue("AudioAcquisitionParameters+m_DataSourceLocation", typeof(String));
			m_DataSourceLocationType
				= (LocationType)		info.GetValue("AudioAcquisitionParameters+m_DataSourceLocationType", typeof(LocationType));
			m_DCCoupled				= ( bool ) info.GetValue("AudioAcquisitionParameters+m_DCCoupled", typeof(bool));
			m_PeakRange				=					( double ) info.GetValue("AudioAcquisitionParameters+m_PeakRange", typeof(double));
			m_AcquisitionTime		=					( double ) info.GetValue("AudioAcquisitionParameters+m_AcquisitionTime", typeof(double));
			m_AcquisitionPoints		=					( int ) info.GetValue("AudioAcquisitionParameters+m_AcquisitionPoints", typeof(int));
			m_AmplitudeScaling		=					( double ) info.GetValue("AudioAcquisitionParameters+m_AmplitudeScaling", typeof(double));
			m_ExternalImpedance		= ( double ) info.GetValue("AudioAcquisitionParameters+m_ExternalImpedance", typeof(double));
		}

		/// <summary>
		/// Declared new rather than override, but the class lists ISerializable itself, so the
		/// interface maps to this method for this type. Base entries are added first, then this
		/// class's prefixed keys.
		/// </summary>
		[
			System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter=true)
		]		
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			info.AddValue("AudioAcquisitionParameters+m_InputChannel", m_InputChannel);
			info.AddValue("AudioAcquisitionParameters+m_InputChannelConfig", m_InputChannelConfig);
			info.AddValue("AudioAcquisitionParameters+m_DataFormat", m_DataFormat);
			info.AddValue("AudioAcquisitionParameters+m_DataSourceLocation", m_DataSourceLocation);
			info.AddValue("AudioAcquisitionParameters+m_DataSourceLocationType", m_DataSourceLocationType);

			info.AddValue("AudioAcquisitionParameters+m_DCCoupled", m_DCCoupled );
			info.AddValue("AudioAcquisitionParameters+m_PeakRange", m_PeakRange );
			info.AddValue("AudioAcquisitionParameters+m_AcquisitionTime", m_AcquisitionTime );
			info.AddValue("AudioAcquisitionParameters+m_AcquisitionPoints", m_AcquisitionPoints );
			info.AddValue("AudioAcquisitionParameters+m_AmplitudeScaling", m_AmplitudeScaling );

			// Any added setting needs a matching AddValue here and a GetValue in the
			// deserialization constructor, or older or newer data fails to load.
			info.AddValue("AudioAcquisitionParameters+m_ExternalImpedance", m_ExternalImpedance );
		}
	}
}
