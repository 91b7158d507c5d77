/*
 * Holds one set of external amplitude-correction setup values: an ID, a description, frequency,
 * amplitude and phase arrays, a GUID and a request mode. The values are exposed through plain
 * properties and two interface views, and both views point back at the same instance. The class
 * can be saved and restored through ISerializable, and it can be compared, hashed, cloned and
 * turned to and from "Name=value" text. The Phase value and the second interface view may be
 * absent after deserialization, so code that reads them must allow for null.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Globalization;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
	/// <summary>
	/// Physical parameters for ExternalAmpCorSetup
	/// </summary>
	[Serializable]
	public class ExternalAmpCorSetupParameters : PhysicsParameters, IExternalAmpCorSetupParams2, ISerializable
	{
		#region Construction and Serialization		
		public ExternalAmpCorSetupParameters() 
		{
			// A new instance exposes both interface views as itself. Its fields start at their
			// defaults: null strings and arrays, Guid.Empty and the enum's zero value.
			m_ExternalAmpCorSetupParams = this;
			m_ExternalAmpCorSetupParams2 = this;
		}
			
		#region Serialization

		/// <summary>
		/// This is the deserialization constructor required by ISerializable
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext context</param>
		public ExternalAmpCorSetupParameters( SerializationInfo info, StreamingContext context ) 
			: base( info, context )
		{
			// base interfaces have to be set manually
			m_ExternalAmpCorSetupParams = this;

			// restore properties
			m_ID = (string)info.GetValue( "ExternalAmpCorSetupParameters+m_ID", typeof( string ) );
			// Each key read here must match the key written in GetObjectData, or GetValue throws
			// and deserialization fails.
			m_Description = (string)info.GetValue( "ExternalAmpCorSetupParameters+m_Description", typeof( string ) );
			m_Frequency = (double[])info.GetValue( "ExternalAmpCorSetupParameters+m_Frequency", typeof( double[] ) );
			m_Amplitude = (double[])info.GetValue( "ExternalAmpCorSetupParameters+m_Amplitude", typeof( double[] ) );
			m_GUID = (Guid)info.GetValue( "ExternalAmpCorSetupParameters+m_GUID", typeof( System.Guid ) );
			m_RequestMode = (ExtAmpCorRequestMode)info.GetValue( "ExternalAmpCorSetupParameters+m_RequestMode", typeof( ExtAmpCorRequestMode ) );

			// SerializationInfo.GetValue throws when the key is missing, so this try block lets
			// data without a phase entry still load.
			try 
			{
				// added in V36.0
				m_Phase = (double[])info.GetValue( "ExternalAmpCorSetupParameters+m_Phase", typeof( double[] ) );
				m_ExternalAmpCorSetupParams2 = this;
			}
			catch
			{
				// Without a stored phase, the second interface view is cleared, so
				// ExternalAmpCorSetupParams2 returns null for this instance.
				m_ExternalAmpCorSetupParams2 = null;
				m_Phase = null;
			}


		}

		/// <summary>
		/// Required by ISerializable
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext context</param>
		public new void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// save chain
			base.GetObjectData( info, context );

			// store properties
			info.AddValue( "ExternalAmpCorSetupParameters+m_ID", m_ID );
			// Each entry is written after the base chain's entries under a class-prefixed key, and
			// the deserialization constructor reads the same keys back.
			info.AddValue( "ExternalAmpCorSetupParameters+m_Description", m_Description );
			info.AddValue( "ExternalAmpCorSetupParameters+m_Frequency", m_Frequency );
			info.AddValue( "ExternalAmpCorSetupParameters+m_Amplitude", m_Amplitude );
			info.AddValue( "ExternalAmpCorSetupParameters+m_GUID", m_GUID );
			info.AddValue( "ExternalAmpCorSetupParameters+m_RequestMode", m_RequestMode );

			// The phase entry is written only when the checker reports IExternalAmpCorSetupParams2
			// as supported. Otherwise the stream has no phase entry, and the catch path in the
			// constructor handles that.
			if( m_InterfaceChecker.TypeInterfaceSupported( "IExternalAmpCorSetupParams2" ) )
			{
				// added in V36
				info.AddValue( "ExternalAmpCorSetupParameters+m_Phase", m_Phase );
			}

		}
		#endregion	// Serialization
        #endregion  // Construction and Serialization

		#region Physical Parameter Storage

		// Interface Pointers
		protected IExternalAmpCorSetupParams m_ExternalAmpCorSetupParams;

		// Properties
		protected string m_ID;
		protected string m_Description;
		/// <summary>
		/// The Frequency, Amplitude and Phase arrays are held by reference. The getters and setters
		/// hand out and store the caller's array itself; only Clone makes independent copies.
		/// </summary>
		protected double[] m_Frequency;
		protected double[] m_Amplitude;
		protected System.Guid m_GUID;
		protected ExtAmpCorRequestMode m_RequestMode;

		// added in V36.0
		protected IExternalAmpCorSetupParams2 m_ExternalAmpCorSetupParams2;
		/// <summary>
		/// This is null after loading data that has no phase entry; Equals, GetHashCode, ToString
		/// and Clone all accept null here.
		/// </summary>
		protected double[] m_Phase;


        #endregion // Physical Parameter Storage

		#region Physical Parameter Interface Access

		/// <summary>
		/// Interface for ExternalAmpCorSetupParams
		/// </summary>
		public IExternalAmpCorSetupParams ExternalAmpCorSetupParams
		{
			get 
			{
				return m_ExternalAmpCorSetupParams;
			}
		} // ExternalAmpCorSetupParams

		/// <summary>
		/// Access to ID
		/// </summary>
		public virtual string ID
		{
			get 
			{				
				return m_ID;				
			}
			set
			{
				m_ID = value;				
			}
		} // ID

		/// <summary>
		/// Access to Description
		/// </summary>
		public virtual string Description
		{
			get 
			{				
				return m_Description;				
			}
			set
			{
				m_Description = value;				
			}
		} // Description

		/// <summary>
		/// Access to Frequency
		/// </summary>
		public virtual double[] Frequency
		{
			get 
			{				
				return m_Frequency;				
			}
			set
			{
				m_Frequency = value;				
			}
		} // Frequency

		/// <summary>
		/// Access to Amplitude
		/// </summary>
		public virtual double[] Amplitude
		{
			get 
			{				
				return m_Amplitude;				
			}
			set
			{
				m_Amplitude = value;				
			}
		} // Amplitude

		/// <summary>
		/// Access to GUID
		/// </summary>
		public virtual System.Guid GUID
		{
			get 
			{				
				return m_GUID;				
			}
			set
			{
				m_GUID = value;				
			}
		} // GUID

		/// <summary>
		/// Access to RequestMode
		/// </summary>
		public virtual ExtAmpCorRequestMode RequestMode
		{
			get 
			{				
				return m_RequestMode;				
			}
			set
			{
				m_RequestMode = value;				
			}
		} // RequestMode

		/// <summary>
		/// Interface for ExternalAmpCorSetupParams2
		/// </summary>
		public IExternalAmpCorSetupParams2 ExternalAmpCorSetupParams2
		{
			get 
			{
				// This returns null when the instance was deserialized without a phase entry, so
				// callers must check before use.
				return m_ExternalAmpCorSetupParams2;
			}
		} // ExternalAmpCorSetupParams2

		/// <summary>
		/// Access to Phase
		/// </summary>
		public virtual double[] Phase
		{
			get 
			{				
				return m_Phase;				
			}
			set
			{
				m_Phase = value;				
			}
		} // Phase
		#endregion //Physical Parameter Interface Access

		#region Generic Physics Parameter Interface Implementation

		/// <summary>
		/// Check two physics objects for equality
		/// </summary>
		/// <param name="obj1">ExternalAmpCorSetupParameters obj1</param>
		/// <param name="obj2">ExternalAmpCorSetupParameters obj2</param>
		/// <returns>bool</returns>
		public static bool operator == (ExternalAmpCorSetupParameters obj1, ExternalAmpCorSetupParameters obj2)
		{
			// The work goes to the static Equals, so comparing against null, or two nulls, does
			// not throw.
			return ExternalAmpCorSetupParameters.Equals(obj1, obj2);
		}

		/// <summary>
		/// Check two physics objects for inequality
		/// </summary>
		/// <param name="obj1">ExternalAmpCorSetupParameters obj1</param>
		/// <param name="obj2">ExternalAmpCorSetupParameters obj2</param>
		/// <returns>bool</returns>
		public static bool operator != (ExternalAmpCorSetupParameters obj1, ExternalAmpCorSetupParameters obj2)
		{
			return !(obj1==obj2);
		}

		/// <summary>
		/// Check two physics objects for equality
		/// </summary>
		/// <param name="o">object obj1</param>
		/// <param name="o2">object obj2</param>
		/// <returns>bool</returns>
		public new static bool Equals( object o, object o2 )
		{
			// Two nulls are equal; a null and a non-null are not.
			if( o == null )
				return (o2 == null);
			
			// When both values are this type, the field-by-field instance comparison is used. Any
			// other pairing falls back to o's own Equals.
			if( (o is ExternalAmpCorSetupParameters) && (o2 is ExternalAmpCorSetupParameters) )
				return ((ExternalAmpCorSetupParameters)o).Equals((ExternalAmpCorSetupParameters)o2);

			return o.Equals( o2 );
		}

		/// <summary>
		/// Check two physics objects for equality
		/// </summary>
		/// <param name="obj">object obj</param>
		/// <returns>bool</returns>
		public override bool Equals(object obj)
		{
			if(obj == null)
				return(false);

			if(!(obj is ExternalAmpCorSetupParameters))
				return(false);
			
			// The interface pointers are not compared; only the property values count.
			bool   Equals = true;
			ExternalAmpCorSetupParameters dobj = (ExternalAmpCorSetupParameters)obj;
				
			Equals = Equals && (this.ID == dobj.ID);
			Equals = Equals && (this.Description == dobj.Description);
			// For each array, exactly one null makes the objects unequal, and differing lengths
			// also make them unequal. With equal lengths, the elements are compared pairwise with
			// ==.
			if ((this.Frequency == null && (dobj.Frequency != null))
				|| (this.Frequency != null && (dobj.Frequency == null)))
			{
				return false;
			}
			else if ((this.Frequency != null && (dobj.Frequency != null)) &&
				(this.Frequency.Length != dobj.Frequency.Length))
				return false;
			else
			{
				if (this.Frequency != null) 
				{
					for (int i=0; i<this.Frequency.Length; i+=1)
					{
						Equals = Equals && (this.Frequency[i] == dobj.Frequency[i]);
					}
				}
			}
			if ((this.Amplitude == null && (dobj.Amplitude != null))
				|| (this.Amplitude != null && (dobj.Amplitude == null)))
			{
				return false;
			}
			else if ((this.Amplitude != null && (dobj.Amplitude != null)) &&
				(this.Amplitude.Length != dobj.Amplitude.Length))
				return false;
			else
			{
				if (this.Amplitude != null) 
				{
					for (int i=0; i<this.Amplitude.Length; i+=1)
					{
						Equals = Equals && (this.Amplitude[i] == dobj.Amplitude[i]);
					}
				}
			}
			// The ordering of checks matters: a null/length mismatch in any array returns false at
			// once, while scalar mismatches are only accumulated into Equals.
			Equals = Equals && (this.GUID == dobj.GUID);
			Equals = Equals && (this.RequestMode == dobj.RequestMode);
			if ((this.Phase == null && (dobj.Phase != null))
				|| (this.Phase != null && (dobj.Phase == null)))
			{
				return false;
			}
			else if ((this.Phase != null && (dobj.Phase != null)) &&
				(this.Phase.Length != dobj.Phase.Length))
				return false;
			else
			{
				if (this.Phase != null) 
				{
					for (int i=0; i<this.Phase.Length; i+=1)
					{
						Equals = Equals && (this.Phase[i] == dobj.Phase[i]);
					}
				}
			}
			return Equals;
		} // Equals

		/// <summary>
		/// Calculate HashCode
		/// </summary>
		/// <returns>Hashcode</returns>
		public override int GetHashCode() 
		{ 
			// Every non-null field and each array element is folded in with XOR, so element order
			// does not affect the result. Equal values cancel in pairs: Frequency {2.0, 2.0}
			// contributes 0. Objects that Equals calls equal have the same field values, so they
			// also get the same hash.
			int code=0;

			if (this.ID != null)
			{
				code ^= ID.GetHashCode();
			}
			if (this.Description != null)
			{
				code ^= Description.GetHashCode();
			}
			if (this.Frequency != null)
			{
				for(int i=0; i<this.Frequency.Length; i+=1)
				{
					code ^= Frequency[i].GetHashCode();
				}
			}
			if (this.Amplitude != null)
			{
				for(int i=0; i<this.Amplitude.Length; i+=1)
				{
					code ^= Amplitude[i].GetHashCode();
				}
			}
			code ^= GUID.GetHashCode();
			code ^= RequestMode.GetHashCode();
			if (this.Phase != null)
			{
				for(int i=0; i<this.Phase.Length; i+=1)
				{
					code ^= Phase[i].GetHashCode();
				}
			}
			return code;
		} // GetHashCode

		/// <summary>
		/// Parse a property from a string
		/// </summary>
		/// <param name="name">Name</param>
		/// <param name="val">Value</param>
		public override void ParsePropertyFromString(string name, string val) 
		{            
			// Names are matched with a case-sensitive string.Compare, and a name that matches no
			// property is silently ignored.
			if(string.Compare(name, "ID") == 0)
			{
				// An empty value stores null. This mirrors ToString, which writes a null string as
				// an empty value.
				if(val == null || val.Length == 0)
				{
					this.ID = null;
				}
				else
				{
					this.ID = val;
				}
				
			}
			else if(string.Compare(name, "Description") == 0)
			{
				if(val == null || val.Length == 0)
				{
					this.Description = null;
				}
				else
				{
					this.Description = val;
				}
				
			}
			else if(string.Compare(name, "Frequency") == 0)
			{
				// A value that is empty or only whitespace sets the array to null.
				if (val.Trim() == String.Empty)
				{
					Frequency = null;
				}
				else 
				{
					 string[] arr = val.Split(',');

					// An existing array of the same length is reused and overwritten in place, so
					// any caller holding a reference to it sees the new values. A length change
					// allocates a new array instead.
					if ((this.Frequency == null) ||
						(this.Frequency.Length != arr.Length))
					{
						this.Frequency = new double[arr.Length];
					}

					for (int i=0; i<this.Frequency.Length; i+=1)
					{
						// Parsing uses the invariant culture, so "1.5,2,3" gives {1.5, 2.0, 3.0}
						// whatever the thread culture is. An element that is not a number throws
						// FormatException partway through, leaving earlier elements already
						// written.
						Frequency[i] = double.Parse(arr[i], CultureInfo.InvariantCulture);
					}
				}
				
			}
			else if(string.Compare(name, "Amplitude") == 0)
			{
				if (val.Trim() == String.Empty)
				{
					Amplitude = null;
				}
				else 
				{
					 string[] arr = val.Split(',');

					if ((this.Amplitude == null) ||
						(this.Amplitude.Length != arr.Length))
					{
						this.Amplitude = new double[arr.Length];
					}

					for (int i=0; i<this.Amplitude.Length; i+=1)
					{
						Amplitude[i] = double.Parse(arr[i], CultureInfo.InvariantCulture);
					}
				}
				
			}
			else if(string.Compare(name, "GUID") == 0)
			{
				// This accepts any format the Guid string constructor takes, including the "D"
				// form that ToString produces.
				this.GUID = new System.Guid(val);
				
			}
			else if(string.Compare(name, "RequestMode") == 0)
			{
				// Enum.Parse here is case-sensitive and accepts either a member name or a numeric
				// string.
				this.RequestMode = (ExtAmpCorRequestMode)Enum.Parse( typeof(ExtAmpCorRequestMode), val);
				
			}
			else if(string.Compare(name, "Phase") == 0)
			{
				if (val.Trim() == String.Empty)
				{
					Phase = null;
				}
				else 
				{
					 string[] arr = val.Split(',');

					if ((this.Phase == null) ||
						(this.Phase.Length != arr.Length))
					{
						this.Phase = new double[arr.Length];
					}

					for (int i=0; i<this.Phase.Length; i+=1)
					{
						Phase[i] = double.Parse(arr[i], CultureInfo.InvariantCulture);
					}
				}
				
			}
		} // ParsePropertyFromString

		/// <summary>
		/// Convert to a string
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			// This writes one "Name=value" line per property, in a format that
			// ParsePropertyFromString reads back.
			StringBuilder builder = new StringBuilder();
			if (this.ID == null)
			{
				builder.AppendLine("ID=");
			}
			else
			{
				builder.AppendLine("ID=" + ID);
			}
			if (this.Description == null)
			{
				builder.AppendLine("Description=");
			}
			else
			{
				builder.AppendLine("Description=" + Description);
			}
			// A null array is written as an empty value. An empty array also prints "Frequency=",
			// which parses back as null rather than as an empty array.
			if (this.Frequency == null)
			{
				builder.AppendLine("Frequency=");
			}
			else
			{
				builder.Append("Frequency=");
				for (int i=0; i<this.Frequency.Length; i+=1)
				{
					// Elements are joined with commas in the invariant culture, so {1.5, 2}
					// becomes "Frequency=1.5,2".
					builder.Append( (i>0?",":"") + Frequency[i].ToString(CultureInfo.InvariantCulture));
				}
				builder.AppendLine("");
			}
			if (this.Amplitude == null)
			{
				builder.AppendLine("Amplitude=");
			}
			else
			{
				builder.Append("Amplitude=");
				for (int i=0; i<this.Amplitude.Length; i+=1)
				{
					builder.Append( (i>0?",":"") + Amplitude[i].ToString(CultureInfo.InvariantCulture));
				}
				builder.AppendLine("");
			}
			// The GUID prints in its default hyphenated form and RequestMode prints as its enum
			// name, both of which the parser accepts.
			builder.AppendLine("GUID=" + GUID.ToString());
			builder.AppendLine("RequestMode=" + RequestMode.ToString());
			if (this.Phase == null)
			{
				builder.AppendLine("Phase=");
			}
			else
			{
				builder.Append("Phase=");
				for (int i=0; i<this.Phase.Length; i+=1)
				{
					builder.Append( (i>0?",":"") + Phase[i].ToString(CultureInfo.InvariantCulture));
				}
				builder.AppendLine("");
			}
			return(builder.ToString());
		} // ToString

		/// <summary>
		/// Clone object
		/// </summary>
		/// <returns>Clone</returns>
		public override object Clone()
		{
			// MemberwiseClone copies every field, including the interface pointers and array
			// references, which still refer to the original at this point.
			ExternalAmpCorSetupParameters result = base.MemberwiseClone() as ExternalAmpCorSetupParameters;
			// The interface views are redirected to the clone so that it does not expose the
			// original. A null second view stays null, so the clone matches a source that lacks
			// phase data.
			result.m_ExternalAmpCorSetupParams = result;
			result.m_ExternalAmpCorSetupParams2 = (this.m_ExternalAmpCorSetupParams2 == null) ? null : result;
			if (this.ID != null)
				result.ID = this.ID.Clone() as string;
			if (this.Description != null)
				result.Description = this.Description.Clone() as string;
			if (this.Frequency != null) 
			{
				// New arrays are allocated and filled, so later in-place changes to the original's
				// arrays (for example by ParsePropertyFromString) do not reach the clone.
				result.Frequency = new double[this.Frequency.Length];
				Array.Copy(this.Frequency, result.Frequency, this.Frequency.Length);
			}
			if (this.Amplitude != null) 
			{
				result.Amplitude = new double[this.Amplitude.Length];
				Array.Copy(this.Amplitude, result.Amplitude, this.Amplitude.Length);
			}
			if (this.Phase != null) 
			{
				result.Phase = new double[this.Phase.Length];
				Array.Copy(this.Phase, result.Phase, this.Phase.Length);
			}
            return result;
		} // Clone

		#endregion // Generic Physics Parameter Interface Implementation

	} // class ExternalAmpCorSetupParameters
}
