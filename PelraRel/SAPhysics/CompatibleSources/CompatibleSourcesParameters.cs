using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text;

using PelraRel.Physics;
using PelraRel.SAPhysics;


namespace PelraRel.SAPhysics.CompatibleSources
{
	/// <summary>
	/// CompatibleSourcesParameters defines properties of request for verifying whether two sources are compatible
	/// </summary>
	[Serializable]
	public class CompatibleSourcesParameters : PhysicsParameters, ICompatibleSourcesParams2, ICompatibleSourcesParams, ISerializable
	{
		/// <summary>
		/// The interface fields point at this object itself. The accessor properties below expose
		/// it through each interface.
		/// </summary>
		protected ICompatibleSourcesParams m_CompatibleSourcesParams;
		protected CompatibleSourcesRequestType m_RequestType;
		protected string m_VisaAddress;
		protected ICompatibleSourcesParams2 m_CompatibleSourcesParams2;
		protected bool m_RestoreSource;

		/// <summary>
		/// CompatibleSourcesParameters Constructor
		/// </summary>
		public CompatibleSourcesParameters()
			{
				// Both interface views refer to this instance. CompatibleSourcesParams2 becomes
				// null only when deserializing a stream that lacks RestoreSource.
				m_CompatibleSourcesParams = this;

				m_CompatibleSourcesParams2 = this;
			}
		
		/// <summary>
		/// Deserialize constructor
		/// </summary>
		/// <param name="info">Deserialization information</param>
		/// <param name="context">Streaming context</param>
		public CompatibleSourcesParameters(SerializationInfo info, StreamingContext context)
			:  base (info, context)
		{
			m_CompatibleSourcesParams = this;
			
			// These two keys are required. If either is missing, GetValue throws and
			// deserialization fails.
			m_RequestType = (CompatibleSourcesRequestType)info.GetValue ("CompatibleSourcesParameters+m_RequestType", typeof (CompatibleSourcesRequestType));
			m_VisaAddress = (string)info.GetValue ("CompatibleSourcesParameters+m_VisaAddress", typeof (string));
		
			// RestoreSource is optional in the stream. If it is absent, the second interface is
			// reported as null so callers can tell, and RestoreSource takes true rather than the
			// bool default false.
			try
			{
				m_RestoreSource = (bool)info.GetValue ("CompatibleSourcesParameters+m_RestoreSource", typeof (bool));
				m_CompatibleSourcesParams2 = this;
			}
			catch
			{
				m_CompatibleSourcesParams2 = null;
				m_RestoreSource = true;
			}
		}
		
		/// <summary> 
		/// CompatibleSourcesParams interface
		/// </summary>
		public ICompatibleSourcesParams CompatibleSourcesParams
			{ get { return m_CompatibleSourcesParams; } }
		
		/// <summary> 
		/// RequestType property
		/// </summary>
		public virtual CompatibleSourcesRequestType RequestType
			{ 
				set { m_RequestType = value; }
				get { return m_RequestType; }
			}

		/// <summary> 
		/// VisaAddress property
		/// </summary>
		public virtual string VisaAddress
			{ 
				set { m_VisaAddress = value; }
				get { return m_VisaAddress; }
			}
		
		/// <summary> 
		/// CompatibleSourcesParams2 interface
		/// </summary>
		public ICompatibleSourcesParams2 CompatibleSourcesParams2
			{ get { return m_CompatibleSourcesParams2; } }
			
		/// <summary> 
		/// RestoreSource property
		/// </summary>
		public virtual bool RestoreSource
			{ 
				set { m_RestoreSource = value; }
				get { return m_RestoreSource; }
			}

		/// <summary> 
		/// Gets hash code of CompatibleSourcesParameters object
		/// </summary>
		/// <returns>Hash code</returns>		
		public override int GetHashCode ()
			{
				// XOR of the same three fields that Equals compares; a null VisaAddress adds
				// nothing. For example, a RequestType with value 2, a null address and
				// RestoreSource true (hash 1) give 2 ^ 1 = 3.
				int hashCode = 0;
		
				hashCode ^= RequestType.GetHashCode();
				if (VisaAddress != null)
				{
					hashCode ^= VisaAddress.GetHashCode();
				}

				hashCode ^= RestoreSource.GetHashCode();

				return hashCode;
			}
		
		/// <summary>
		/// Tests if two CompatibleSourcesParameters objects are equal
		/// </summary>
		/// <param name="obj1">CompatibleSourcesParameters object</param>
		/// <param name="obj2">CompatibleSourcesParameters object</param>
		/// <returns>true if objects are equal and false if not</returns>
		public static bool operator == (CompatibleSourcesParameters obj1, CompatibleSourcesParameters obj2)
			{ return Equals (obj1, obj2); }
		
        /// <summary>
		/// Tests if two CompatibleSourcesParameters objects are not equal
		/// </summary>
		/// <param name="obj1">CompatibleSourcesParameters object</param>
		/// <param name="obj2">CompatibleSourcesParameters object</param>
		/// <returns>true if objects are not equal and false if equal</returns>
		public static bool operator != (CompatibleSourcesParameters obj1, CompatibleSourcesParameters obj2)
			{ return ! (obj1 == obj2); }
		
		/// <summary>
		/// Tests if two CompatibleSourcesParameters objects are equal
		/// </summary>
		/// <param name="o">first CompatibleSourcesParameters object</param>
		/// <param name="o2">second CompatibleSourcesParameters object</param>
		/// <returns>true if objects are equal and false if not</returns>
		public static new bool Equals (object o, object o2)
			{
				// o and o2 are typed object here, so == null is a reference test and does not
				// re-enter the overloaded operator. A null o equals only a null o2.
				if (o == null)
					return o2 == null;
				else if (o is CompatibleSourcesParameters && o2 is CompatibleSourcesParameters)
					return ((CompatibleSourcesParameters)o).Equals ((CompatibleSourcesParameters)o2);
				else
					return o.Equals (o2);
			}

		/// <summary>
		/// Returns true if given object obj is equal to this CompatibleSourcesParameters object 
		/// </summary>
		/// <param name="obj">object to test</param>
		/// <returns>true if given object obj is equal to this CompatibleSourcesParameters object</returns>
		
		// override object.Equals
		public override bool Equals (object obj)
			{
				// obj2 is null whenever obj is not this type, so both checks must stay ahead of
				// the field comparisons.
				CompatibleSourcesParameters obj2 = obj as CompatibleSourcesParameters;
				
				if (obj == null)
					return false;
				
				if (!(obj is CompatibleSourcesParameters))
					return false;
				
				bool retVal = true;
				
				retVal &= RequestType == obj2.RequestType;
				retVal &= VisaAddress == obj2.VisaAddress;
				retVal &= RestoreSource == obj2.RestoreSource;
				
				return retVal;
			}
		
		/// <summary>
		/// Returns String representation to this object
		/// </summary>
		/// <returns>String representation to this object</returns>		
		public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				
				sb.AppendLine ("RequestType="+RequestType.ToString ());
				// A null address prints as an empty value. ParsePropertyFromString reads that back
				// as null, so the text round-trips.
				if(VisaAddress == null)
				{
					sb.AppendLine("VisaAddress=");
				}
				else
				{
					sb.AppendLine("VisaAddress="+VisaAddress);
				}

				sb.AppendLine("RestoreSource="+RestoreSource.ToString());
               	
				return sb.ToString();
			}
			
		/// <summary>
		/// Clones CompatibleSourcesParameters object
		/// </summary>
		/// <returns>New CompatibleSourcesParameters</returns>
		public override object Clone()
			{
				CompatibleSourcesParameters clone = MemberwiseClone() as CompatibleSourcesParameters;
				clone.m_CompatibleSourcesParams = clone;
				if (m_CompatibleSourcesParams2 != null)
					clone.m_CompatibleSourcesParams2 = clone;
				
				if (VisaAddress != null)
					clone.VisaAddress = VisaAddress.Clone () as string;
		
				return clone;
			}
			
		/// <summary>
		/// Serialize CompatibleSourcesParameters
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context) 
			{
				// These keys must match the deserialize constructor exactly. RestoreSource is
				// written only when the checker reports the second interface as supported, which
				// matches the optional read.
				base.GetObjectData (info, context);
				
				info.AddValue ("CompatibleSourcesParameters+m_RequestType", m_RequestType);
				info.AddValue ("CompatibleSourcesParameters+m_VisaAddress", m_VisaAddress);

				if (m_InterfaceChecker.TypeInterfaceSupported ("ICompatibleSourcesParams2"))
                {
					info.AddValue ("CompatibleSourcesParameters+m_RestoreSource", m_RestoreSource);
	            }
			}
			
		/// <summary>
		/// Parse parameters from string
		/// </summary>
		/// <param name="name">Parameters name</param>
		/// <param name="val">Parameters value as string</param>
		public override void ParsePropertyFromString(string name, string val)
			{
				// Names are matched case-sensitively, and names other than these three are
				// ignored. Enum.Parse and Boolean.Parse throw on text they cannot parse.
				// Enum.Parse also accepts a numeric value.
				if(String.Compare(name, "RequestType")==0)
				{ 
					RequestType = (CompatibleSourcesRequestType)Enum.Parse(typeof(CompatibleSourcesRequestType), val); 
				}
				else if(String.Compare(name, "VisaAddress")==0)
				{
					if(val == null || val.Length == 0)
					{
						VisaAddress = null;
					}
					else
					{						
						VisaAddress = val; 
					}
				}
				else if (String.Compare(name, "RestoreSource")==0)
				{ 
					RestoreSource = Boolean.Parse(val); 
				}
			}
	}
}
