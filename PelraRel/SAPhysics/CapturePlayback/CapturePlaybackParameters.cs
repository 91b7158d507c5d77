using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Text;

using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.DataMarshalling;


namespace PelraRel.SAPhysics.CapturePlayback
{
	/// <summary>
	/// CapturePlaybackParameters defines properties of request for data capturing and playback 
	/// </summary>
	[Serializable]
	public class CapturePlaybackParameters : PhysicsParameters, ICapturePlaybackParams3, ICapturePlaybackParams2, ICapturePlaybackParams, ISerializable
	{
		protected ICapturePlaybackParams m_CapturePlaybackParams;
		protected Guid m_CaptureID;
		protected string m_CaptureName;
		protected DataFormatEnum m_DataFormat;
		protected OperationEnum m_Operation;
		protected int m_Channel;
		protected long m_Offset;
		protected long m_Length;
		protected Guid m_ResourceHandle;
		protected ICapturePlaybackParams2 m_CapturePlaybackParams2;
		protected DataMarshallingObject m_DataMarshallingObject;
		protected ICapturePlaybackParams3 m_CapturePlaybackParams3;
		protected bool m_UsePortInSharedMemoryMap;

		/// <summary>
		/// CapturePlaybackParameters Constructor
		/// </summary>
		public CapturePlaybackParameters()
			{
				// All three interface views refer to this instance. The second and third become
				// null only when deserializing a stream that lacks their fields.
				m_CapturePlaybackParams = this;
				
				m_CapturePlaybackParams2 = this;
				
				m_CapturePlaybackParams3 = this;
			}
		
		/// <summary>
		/// Deserialize constructor
		/// </summary>
		/// <param name="info">Deserialization information</param>
		/// <param name="context">Streaming context</param>
		public CapturePlaybackParameters(SerializationInfo info, StreamingContext context)
			:  base (info, context)
		{
			// These eight keys are required. If any is missing, GetValue throws and
			// deserialization fails.
			m_CaptureID = (Guid)info.GetValue ("CapturePlaybackParameters+m_CaptureID", typeof (Guid));
			m_CaptureName = (string)info.GetValue ("CapturePlaybackParameters+m_CaptureName", typeof (string));
			m_DataFormat = (DataFormatEnum)info.GetValue ("CapturePlaybackParameters+m_DataFormat", typeof (DataFormatEnum));
			m_Operation = (OperationEnum)info.GetValue ("CapturePlaybackParameters+m_Operation", typeof (OperationEnum));
			m_Channel = (int)info.GetValue ("CapturePlaybackParameters+m_Channel", typeof (int));
			m_Offset = (long)info.GetValue ("CapturePlaybackParameters+m_Offset", typeof (long));
			m_Length = (long)info.GetValue ("CapturePlaybackParameters+m_Length", typeof (long));
			m_ResourceHandle = (Guid)info.GetValue ("CapturePlaybackParameters+m_ResourceHandle", typeof (Guid));
			
			m_CapturePlaybackParams = this;
			
			// The marshalling object is optional in the stream. If it is absent,
			// CapturePlaybackParams2 is null so callers can tell, and a new default
			// DataMarshallingObject is used instead of null.
			try
			{
				m_DataMarshallingObject = (DataMarshallingObject)info.GetValue ("CapturePlaybackParameters+m_DataMarshallingObject", typeof (DataMarshallingObject));
				m_CapturePlaybackParams2 = this;
			}
			catch
			{
				m_CapturePlaybackParams2 = null;
				m_DataMarshallingObject = new DataMarshallingObject ();
			}

			// UsePortInSharedMemoryMap is optional too. If it is absent, it keeps the bool default
			// false and CapturePlaybackParams3 is null. This block runs independently of the
			// previous one, so the second interface can be present while the third is not.
			try
			{
				m_UsePortInSharedMemoryMap = (bool)info.GetValue ("CapturePlaybackParameters+m_UsePortInSharedMemoryMap", typeof (bool));
				m_CapturePlaybackParams3 = this;
			}
			catch
			{
				m_CapturePlaybackParams3 = null;
			}
		}
		
		/// <summary> 
		/// CapturePlaybackParams interface
		/// </summary>
		public ICapturePlaybackParams CapturePlaybackParams
			{ get { return m_CapturePlaybackParams; } }
		
		/// <summary> 
		/// CaptureID property
		/// </summary>
		public virtual Guid CaptureID
			{ 
				set { m_CaptureID = value; }
				get { return m_CaptureID; }
			}
		/// <summary> 
		/// CaptureName property
		/// </summary>
		public virtual string CaptureName
			{ 
				set { m_CaptureName = value; }
				get { return m_CaptureName; }
			}
		/// <summary> 
		/// DataFormat property
		/// </summary>
		public virtual DataFormatEnum DataFormat
			{ 
				set { m_DataFormat = value; }
				get { return m_DataFormat; }
			}
		/// <summary> 
		/// Operation property
		/// </summary>
		public virtual OperationEnum Operation
			{ 
				set { m_Operation = value; }
				get { return m_Operation; }
			}
		/// <summary> 
		/// Channel property
		/// </summary>
		public virtual int Channel
			{ 
				set { m_Channel = value; }
				get { return m_Channel; }
			}
		/// <summary> 
		/// Offset property
		/// </summary>
		public virtual long Offset
			{ 
				set { m_Offset = value; }
				get { return m_Offset; }
			}
		/// <summary> 
		/// Length property
		/// </summary>
		public virtual long Length
			{ 
				set { m_Length = value; }
				get { return m_Length; }
			}
		/// <summary> 
		/// ResourceHandle property
		/// </summary>
		public virtual Guid ResourceHandle
			{ 
				set { m_ResourceHandle = value; }
				get { return m_ResourceHandle; }
			}

		/// <summary> 
		/// CapturePlaybackParams2 interface
		/// </summary>
		public ICapturePlaybackParams2 CapturePlaybackParams2
			{ get { return m_CapturePlaybackParams2; } }
		/// <summary> 
		/// DataMarshallingObject property
		/// </summary>
		public virtual DataMarshallingObject DataMarshallingObject
			{ 
				set { m_DataMarshallingObject = value; }
				get { return m_DataMarshallingObject; }
			}

		/// <summary> 
		/// CapturePlaybackParams3 interface
		/// </summary>
		public ICapturePlaybackParams3 CapturePlaybackParams3
			{ get { return m_CapturePlaybackParams3; } }

		/// <summary> 
		/// UsePortInSharedMemoryMap property
		/// </summary>
		public virtual bool UsePortInSharedMemoryMap
			{ 
				set { m_UsePortInSharedMemoryMap = value; }
				get { return m_UsePortInSharedMemoryMap; }
			}

		/// <summary> 
		/// Gets hash code of CapturePlaybackParameters object
		/// </summary>
		/// <returns>Hash code</returns>		
		public override int GetHashCode ()
			{
				// XOR of the fields that Equals compares; DataMarshallingObject takes part in
				// neither. A long hashes as its low 32 bits XOR its high 32 bits, so an Offset of
				// 0x100000002 contributes 1 ^ 2 = 3. Equal Offset and Length values cancel each
				// other out.
				int hashCode = 0;
		
				hashCode ^= CaptureID.GetHashCode();
				if (CaptureName != null)
				{
					hashCode ^= CaptureName.GetHashCode();
				}
				hashCode ^= DataFormat.GetHashCode();
				hashCode ^= Operation.GetHashCode();
				hashCode ^= Channel.GetHashCode();
				hashCode ^= Offset.GetHashCode();
				hashCode ^= Length.GetHashCode();
				hashCode ^= ResourceHandle.GetHashCode();
				hashCode ^= UsePortInSharedMemoryMap.GetHashCode();

				return hashCode;
			}
		
		/// <summary>
		/// Tests if two CapturePlaybackParameters objects are equal
		/// </summary>
		/// <param name="obj1">CapturePlaybackParameters object</param>
		/// <param name="obj2">CapturePlaybackParameters object</param>
		/// <returns>true if objects are equal and false if not</returns>
		public static bool operator == (CapturePlaybackParameters obj1, CapturePlaybackParameters obj2)
			{ return Equals (obj1, obj2); }
		
        /// <summary>
		/// Tests if two CapturePlaybackParameters objects are not equal
		/// </summary>
		/// <param name="obj1">CapturePlaybackParameters object</param>
		/// <param name="obj2">CapturePlaybackParameters object</param>
		/// <returns>true if objects are not equal and false if equal</returns>
		public static bool operator != (CapturePlaybackParameters obj1, CapturePlaybackParameters obj2)
			{ return ! (obj1 == obj2); }
		
		/// <summary>
		/// Tests if two CapturePlaybackParameters objects are equal
		/// </summary>
		/// <param name="o">first CapturePlaybackParameters object</param>
		/// <param name="o2">second CapturePlaybackParameters object</param>
		/// <returns>true if objects are equal and false if not</returns>
		public static new bool Equals (object o, object o2)
			{
				// o and o2 are typed object here, so == null is a reference test and does not
				// re-enter the overloaded operator. A null o equals only a null o2.
				if (o == null)
					return o2 == null;
				else if (o is CapturePlaybackParameters && o2 is CapturePlaybackParameters)
					return ((CapturePlaybackParameters)o).Equals ((CapturePlaybackParameters)o2);
				else
					return o.Equals (o2);
			}

		/// <summary>
		/// Returns true if given object obj is equal to this CapturePlaybackParameters object 
		/// </summary>
		/// <param name="obj">object to test</param>
		/// <returns>true if given object obj is equal to this CapturePlaybackParameters object</returns>
		
		// override object.Equals
		public override bool Equals (object obj)
			{
				// obj2 is null whenever obj is not this type, so both checks must stay ahead of
				// the field comparisons.
				CapturePlaybackParameters obj2 = obj as CapturePlaybackParameters;
				
				if (obj == null)
					return false;
				
				if (!(obj is CapturePlaybackParameters))
					return false;
				
				bool retVal = true;
				
				// Any field added to this list must also be added to GetHashCode, or equal objects
				// could hash differently.
				retVal &= CaptureID == obj2.CaptureID;
				retVal &= CaptureName == obj2.CaptureName;
				retVal &= DataFormat == obj2.DataFormat;
				retVal &= Operation == obj2.Operation;
				retVal &= Channel == obj2.Channel;
				retVal &= Offset == obj2.Offset;
				retVal &= Length == obj2.Length;
				retVal &= ResourceHandle == obj2.ResourceHandle;
				retVal &= UsePortInSharedMemoryMap == obj2.UsePortInSharedMemoryMap;
				
				return retVal;
			}
		
		/// <summary>
		/// Returns String representation to this object
		/// </summary>
		/// <returns>String representation to this object</returns>		
		public override string ToString ()
			{
				StringBuilder sb = new StringBuilder ();
				
				// Guids print in their default hyphenated form, which new Guid reads back in
				// ParsePropertyFromString. The marshalling object is not printed, so it cannot
				// round-trip through this text.
				sb.AppendLine ("CaptureID="+CaptureID.ToString ());
				// A null name prints as an empty value, which parses back to null.
				if(CaptureName == null)
				{
					sb.AppendLine("CaptureName=");
				}
				else
				{
					sb.AppendLine("CaptureName="+CaptureName);
				}

				sb.AppendLine("DataFormat="+DataFormat.ToString());
				sb.AppendLine("Operation="+Operation.ToString());
				sb.AppendLine("Channel="+Channel.ToString());
				sb.AppendLine("Offset="+Offset.ToString());
				sb.AppendLine("Length="+Length.ToString());
				sb.AppendLine("ResourceHandle="+ResourceHandle.ToString ());
				sb.AppendLine("UsePortInSharedMemoryMap="+UsePortInSharedMemoryMap.ToString());

				return sb.ToString();
			}
			
		/// <summary>
		/// Clones CapturePlaybackParameters object
		/// </summary>
		/// <returns>New CapturePlaybackParameters</returns>
		public override object Clone()
			{
				// MemberwiseClone copies every field. The marshalling object is then cloned so
				// that the copy does not share it with the original.
				CapturePlaybackParameters clone = MemberwiseClone() as CapturePlaybackParameters;
				clone.m_CapturePlaybackParams = clone;
				if (m_CapturePlaybackParams2 != null) clone.m_CapturePlaybackParams2 = clone;
				if (m_CapturePlaybackParams3 != null) clone.m_CapturePlaybackParams3 = clone;
				
				if (CaptureName != null)
					clone.CaptureName = CaptureName.Clone () as string;
		
				// The cast to object makes this a reference test, bypassing any equality operator
				// that DataMarshallingObject may define.
				if (DataMarshallingObject != null)
					clone.DataMarshallingObject = DataMarshallingObject.Clone () as DataMarshallingObject;

				return clone;
			}
			
		/// <summary>
		/// Serialize CapturePlaybackParameters
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		public void GetObjectData(SerializationInfo info, StreamingContext context) 
			{
				// These keys must match the deserialize constructor exactly. Each optional field
				// is written only when the checker reports its interface as supported, matching
				// the try blocks on read.
				base.GetObjectData (info, context);
				
				info.AddValue ("CapturePlaybackParameters+m_CaptureID", m_CaptureID);
				info.AddValue ("CapturePlaybackParameters+m_CaptureName", m_CaptureName);
				info.AddValue ("CapturePlaybackParameters+m_DataFormat", m_DataFormat);
				info.AddValue ("CapturePlaybackParameters+m_Operation", m_Operation);
				info.AddValue ("CapturePlaybackParameters+m_Channel", m_Channel);
				info.AddValue ("CapturePlaybackParameters+m_Offset", m_Offset);
				info.AddValue ("CapturePlaybackParameters+m_Length", m_Length);
				info.AddValue ("CapturePlaybackParameters+m_ResourceHandle", m_ResourceHandle);

				if (m_InterfaceChecker.TypeInterfaceSupported ("ICapturePlaybackParams2"))
                {
					info.AddValue ("CapturePlaybackParameters+m_DataMarshallingObject", m_DataMarshallingObject);
	            }

				if (m_InterfaceChecker.TypeInterfaceSupported ("ICapturePlaybackParams3"))
                {
					info.AddValue ("CapturePlaybackParameters+m_UsePortInSharedMemoryMap", m_UsePortInSharedMemoryMap);
	            }
			}
			
		/// <summary>
		/// Parse parameters from string
		/// </summary>
		/// <param name="name">Parameters name</param>
		/// <param name="val">Parameters value as string</param>
		public override void ParsePropertyFromString(string name, string val)
			{
				// Names are matched case-sensitively, and unknown names are passed to the base
				// class. Guid, Int32 and Int64 parsing throw FormatException on malformed text.
				// Int32 and Int64 parsing also throw OverflowException on out-of-range values.
				// Enum names are case-sensitive, and numeric text is accepted.
				if(String.Compare(name, "CaptureID")==0)
				{ 
					CaptureID = new Guid (val); 
				}
				else if(String.Compare(name, "CaptureName")==0)
				{
					if(val == null || val.Length == 0)
					{
						CaptureName = null;
					}
					else
					{						
						CaptureName = val; 
					}
				}
				else if (String.Compare(name, "DataFormat")==0)
				{ 
					DataFormat = (DataFormatEnum)Enum.Parse(typeof(DataFormatEnum), val); 
				}
				else if (String.Compare(name, "Operation")==0)
				{ 
					Operation = (OperationEnum)Enum.Parse(typeof(OperationEnum), val); 
				}
				else if (String.Compare(name, "Channel")==0)
				{ 
					// Int32.Parse and Int64.Parse use the current culture's number format.
					Channel = Int32.Parse(val); 
				}
				else if (String.Compare(name, "Offset")==0)
				{ 
					Offset = Int64.Parse(val); 
				}
				else if (String.Compare(name, "Length")==0)
				{ 
					Length = Int64.Parse(val); 
				}
				else if (String.Compare(name, "ResourceHandle")==0)
				{ 
					ResourceHandle = new Guid (val); 
				}
				else if (String.Compare(name, "UsePortInSharedMemoryMap")==0)
				{ 
					UsePortInSharedMemoryMap = Boolean.Parse(val); 
				}
				else
					base.ParsePropertyFromString (name, val);
			}
	}
}
