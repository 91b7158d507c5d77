/*
 * Holds the settings for configuring arbitrary-waveform memory: an ID, marker and waveform byte
 * arrays, a list of sequence records, a sample count, a data type, an operation, a resource handle
 * and a sample rate. Equals and GetHashCode work on the values these fields hold, so byte arrays
 * are compared element by element and sequence records field by field. ParsePropertyFromString
 * fills fields from name/value text, ToString writes name=value lines, and Clone makes a deep
 * copy. The sample rate is serialized only when the algorithm reports that the server type
 * supports ICRFSArbMemoryConfigureParams2. When a stream lacks it, the deserialization constructor
 * sets the second interface view to null.
 */
namespace PelraRel.SAPhysics.CRFSArbMemoryConfigure
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using System.Text;
	using PelraRel.SAPhysics;
	
	/// <summary>
	/// Physics parameters for CRFSArbMemoryConfigure.
	/// </summary>
	[Serializable]
	public class CRFSArbMemoryConfigureParameters : PelraRel.Physics.PhysicsParameters, ICRFSArbMemoryConfigureParams2, ICRFSArbMemoryConfigureParams, ISerializable
	{
		/// <summary>
		/// CRFSArbMemoryConfigureParams
		/// </summary>
		protected ICRFSArbMemoryConfigureParams m_CRFSArbMemoryConfigureParams;
		/// <summary>
		/// ID
		/// </summary>
		protected string m_ID;
		/// <summary>
		/// MarkerData
		/// </summary>
		protected byte[] m_MarkerData;
		/// <summary>
		/// WaveformData
		/// </summary>
		protected byte[] m_WaveformData;
		/// <summary>
		/// SequenceData
		/// </summary>
		protected List<SequenceRecord> m_SequenceData;
		/// <summary>
		/// NumberOfSamples
		/// </summary>
		protected ulong m_NumberOfSamples;
		/// <summary>
		/// DataType
		/// </summary>
		protected DataType m_DataType;
		/// <summary>
		/// Operation
		/// </summary>
		protected Operation m_Operation;
		/// <summary>
		/// ResourceHandle
		/// </summary>
		protected Guid m_ResourceHandle;
		/// <summary>
		/// CRFSArbMemoryConfigureParams2
		/// </summary>
		protected ICRFSArbMemoryConfigureParams2 m_CRFSArbMemoryConfigureParams2;
		/// <summary>
		/// SampleRate
		/// </summary>
		protected double m_SampleRate;
		
		/// <summary>
		/// Returns CRFSArbMemoryConfigureParams.
		/// </summary>
		public ICRFSArbMemoryConfigureParams CRFSArbMemoryConfigureParams
		{
			// Both constructors and Clone point this at the instance itself, so the interface view
			// and the object are the same instance.
			get { return m_CRFSArbMemoryConfigureParams; }
		}
		/// <summary>
		/// Returns ID.
		/// </summary>
		public virtual string ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}
		/// <summary>
		/// Returns MarkerData.
		/// </summary>
		public virtual byte[] MarkerData
		{
			get { return m_MarkerData; }
			set { m_MarkerData = value; }
		}
		/// <summary>
		/// Returns WaveformData.
		/// </summary>
		public virtual byte[] WaveformData
		{
			get { return m_WaveformData; }
			set { m_WaveformData = value; }
		}
		/// <summary>
		/// Returns SequenceData.
		/// </summary>
		public virtual List<SequenceRecord> SequenceData
		{
			get { return m_SequenceData; }
			set { m_SequenceData = value; }
		}
		/// <summary>
		/// Returns NumberOfSamples.
		/// </summary>
		public virtual ulong NumberOfSamples
		{
			get { return m_NumberOfSamples; }
			set { m_NumberOfSamples = value; }
		}
		/// <summary>
		/// Returns DataType.
		/// </summary>
		public virtual DataType DataType
		{
			get { return m_DataType; }
			set { m_DataType = value; }
		}
		/// <summary>
		/// Returns Operation.
		/// </summary>
		public virtual Operation Operation
		{
			get { return m_Operation; }
			set { m_Operation = value; }
		}
		/// <summary>
		/// Returns ResourceHandle.
		/// </summary>
		public virtual Guid ResourceHandle
		{
			get { return m_ResourceHandle; }
			set { m_ResourceHandle = value; }
		}
		/// <summary>
		/// Returns CRFSArbMemoryConfigureParams2.
		/// </summary>
		public ICRFSArbMemoryConfigureParams2 CRFSArbMemoryConfigureParams2
		{
			// Null after deserializing data that carried no sample rate, so a caller can test it
			// to learn whether SampleRate was actually received.
			get { return m_CRFSArbMemoryConfigureParams2; }
		}
		/// <summary>
		/// Returns SampleRate.
		/// </summary>
		public virtual double SampleRate
		{
			get { return m_SampleRate; }
			set { m_SampleRate = value; }
		}
		
		/// <summary>
		/// Tests equality.
		/// </summary>
		public static bool operator == (CRFSArbMemoryConfigureParameters obj1, CRFSArbMemoryConfigureParameters obj2)
		{
			// Goes through the static Equals below, which handles a null on either side, so ==
			// works even when obj1 is null.
			return Equals(obj1, obj2);
		}
		
		/// <summary>
		/// Tests inequality.
		/// </summary>
		public static bool operator != (CRFSArbMemoryConfigureParameters obj1, CRFSArbMemoryConfigureParameters obj2)
		{
			return (!(obj1 == obj2));
		}
		
		/// <summary>
		/// Tests equality of two parameter objects.
		/// </summary>
		public static bool Equals(object o, object o2)
		{
			// Two nulls are equal, and a null compared with a non-null is not. A non-null o of
			// another type falls back to its own Equals, which for this type returns false on null
			// or unrelated arguments.
			if (o == null)
				return (o2 == null);
			else if ((o is CRFSArbMemoryConfigureParameters) && (o2 is CRFSArbMemoryConfigureParameters))
				return ((CRFSArbMemoryConfigureParameters)o).Equals((CRFSArbMemoryConfigureParameters)o2);
			else
				return o.Equals(o2);
		}
		
		/// <summary>
		/// Tests for equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			CRFSArbMemoryConfigureParameters otherObj = obj as CRFSArbMemoryConfigureParameters;
			// Tests obj rather than otherObj, but the type test that follows ensures otherObj is
			// non-null before any field is read.
			if (obj == null) return false;
			
			if (!(obj is CRFSArbMemoryConfigureParameters)) return false;
			
			// Each field comparison is folded into rc with &=, so one mismatch makes the result
			// false while the later checks still run. The method returns early only when exactly
			// one array is null or the two byte arrays differ in length.
			bool rc = true;
			rc &= ID == otherObj.ID;
			// A null array matches only another null. Otherwise the lengths must match and every
			// byte is compared, so {1,2} against {1,3} sets rc false at index 1.
			if ((MarkerData == null && otherObj.MarkerData != null) ||
				(MarkerData != null && otherObj.MarkerData == null))
			{
				return false;
			}
			else if (MarkerData != null && MarkerData.Length != otherObj.MarkerData.Length) return false;
			else if (MarkerData != null)
			{
				for (int i = 0; i < MarkerData.Length; i ++)
				{
					rc &= MarkerData[i] == otherObj.MarkerData[i];
				}
			}
			if ((WaveformData == null && otherObj.WaveformData != null) ||
				(WaveformData != null && otherObj.WaveformData == null))
			{
				return false;
			}
			else if (WaveformData != null && WaveformData.Length != otherObj.WaveformData.Length) return false;
			else if (WaveformData != null)
			{
				for (int i = 0; i < WaveformData.Length; i ++)
				{
					rc &= WaveformData[i] == otherObj.WaveformData[i];
				}
			}
			// If either list is null, they are equal only when both are null. Lists with equal
			// counts are compared record by record in order on all six fields. Lists with
			// different counts are unequal.
			if (SequenceData == null || otherObj.SequenceData == null)
			{
				rc &= SequenceData == otherObj.SequenceData;
			}
			else if ((SequenceData.Count == otherObj.SequenceData.Count))
			{
				IEnumerator<SequenceRecord> it1 = SequenceData.GetEnumerator();
				IEnumerator<SequenceRecord> it2 = otherObj.SequenceData.GetEnumerator();
				// Because the counts were checked equal, both enumerators run out on the same
				// step.
				while (it1.MoveNext() && it2.MoveNext())
				{
					rc &= it1.Current.ID == it2.Current.ID;
					rc &= it1.Current.Repetitions == it2.Current.Repetitions;
					rc &= it1.Current.Marker1Enabled == it2.Current.Marker1Enabled;
					rc &= it1.Current.Marker2Enabled == it2.Current.Marker2Enabled;
					rc &= it1.Current.Marker3Enabled == it2.Current.Marker3Enabled;
					rc &= it1.Current.Marker4Enabled == it2.Current.Marker4Enabled;
				}
			}
			else
			{
				rc = false;
			}
			rc &= NumberOfSamples == otherObj.NumberOfSamples;
			rc &= (this.DataType == otherObj.DataType);
			rc &= (this.Operation == otherObj.Operation);
			rc &= ResourceHandle == otherObj.ResourceHandle;
			// The sample rates must match exactly, with no tolerance.
			rc &= SampleRate == otherObj.SampleRate;
			
			return rc;
		}
		
		/// <summary>
		/// Returns Hashcode.
		/// </summary>
		public override int GetHashCode()
		{
			// Folds every field compared by Equals into rc with XOR, so equal objects always get
			// equal hashes. Repeated values cancel in pairs, so a byte array {5,5} adds the same
			// as an empty one.
			int rc = 0;
			if (!(ID == null))
			{
				rc ^= ID.GetHashCode();
			}
			if (MarkerData != null)
			{
				for (int i = 0; i < MarkerData.Length; i ++)
				{
					rc ^= MarkerData[i].GetHashCode();
				}
			}
			if (WaveformData != null)
			{
				for (int i = 0; i < WaveformData.Length; i ++)
				{
					rc ^= WaveformData[i].GetHashCode();
				}
			}
			if (SequenceData != null)
			{
				foreach (SequenceRecord item1 in SequenceData)
				{
					if (!(item1.ID == null))
					{
						rc ^= item1.ID.GetHashCode();
					}
					rc ^= item1.Repetitions.GetHashCode();
					rc ^= item1.Marker1Enabled.GetHashCode();
					rc ^= item1.Marker2Enabled.GetHashCode();
					rc ^= item1.Marker3Enabled.GetHashCode();
					rc ^= item1.Marker4Enabled.GetHashCode();
				}
			}
			rc ^= NumberOfSamples.GetHashCode();
			rc ^= (this.DataType.GetHashCode());
			rc ^= (this.Operation.GetHashCode());
			rc ^= ResourceHandle.GetHashCode();
			rc ^= SampleRate.GetHashCode();
			return rc;
		}
		
		/// <summary>
		/// Parse parameter from string. If PelraRel.Basics.Control.ParametersControlForm is referenced, this method is called by ParametersControlForm.SendParameters(). You can ignore this method if the object will not be used in ParametersControlForm.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			// Names are matched case-sensitively, and unmatched names such as SequenceData are
			// ignored. The remaining fields use ulong.Parse, Enum.Parse on member names, the Guid
			// string constructor and double.Parse, and each of these throws on malformed text.
			if (string.Compare(name, "ID") == 0)
			{
				// Null or empty text clears ID rather than storing an empty string.
				if (val == null || val.Length == 0) ID = null;
				else this.ID = val;
			}
			else if (string.Compare(name, "MarkerData") == 0)
			{
				// Blank text sets the array to null. Otherwise the text is split on commas, so "1,
				// 2,255" becomes {1,2,255}, and a value outside 0 to 255 throws. An existing array
				// of the same length is overwritten in place, so anyone holding that array sees
				// the new bytes.
				if (val.Trim() == String.Empty) this.MarkerData = null;
				else
				{
					string [] elems = val.Split(new char[]{','});
					if ((this.MarkerData == null) || this.MarkerData.Length != elems.Length) this.MarkerData = new byte[elems.Length];
					for (int i = 0; i < this.MarkerData.Length; ++ i)
					{
						this.MarkerData[i] = byte.Parse(elems[i]);
					}
				}
			}
			else if (string.Compare(name, "WaveformData") == 0)
			{
				// Same rules as MarkerData: blank text gives null, otherwise comma-separated
				// bytes, reusing the array when the count matches.
				if (val.Trim() == String.Empty) this.WaveformData = null;
				else
				{
					string [] elems = val.Split(new char[]{','});
					if ((this.WaveformData == null) || this.WaveformData.Length != elems.Length) this.WaveformData = new byte[elems.Length];
					for (int i = 0; i < this.WaveformData.Length; ++ i)
					{
						this.WaveformData[i] = byte.Parse(elems[i]);
					}
				}
			}
			else if (string.Compare(name, "NumberOfSamples") == 0) this.NumberOfSamples = ulong.Parse(val);
			else if (string.Compare(name, "DataType") == 0) this.DataType = (DataType)Enum.Parse(typeof(DataType), val);
			else if (string.Compare(name, "Operation") == 0) this.Operation = (Operation)Enum.Parse(typeof(Operation), val);
			else if (string.Compare(name, "ResourceHandle") == 0) this.ResourceHandle = new Guid(val);
			else if (string.Compare(name, "SampleRate") == 0) this.SampleRate = double.Parse(val);
		}
		
		/// <summary>
		/// Returns the string representation of this parameters object.
		/// </summary>
		public override string ToString()
		{
			StringBuilder b = new StringBuilder();
			// Writes one name=value line per field. A null string or array gives an empty value,
			// which ParsePropertyFromString reads back as null for ID and the arrays.
			if (ID == null) b.AppendLine("ID=");
			else b.AppendLine("ID="+ID);
			if (MarkerData == null) b.AppendLine("MarkerData=");
			else
			{
				// The bytes are joined with commas and no spaces, the same format
				// ParsePropertyFromString splits.
				b.Append("MarkerData=");
				for (int i = 0; i < MarkerData.Length; i ++)
				{
					b.Append((i > 0 ? "," : "") + MarkerData[i].ToString());
				}
				b.AppendLine("");
			}
			if (WaveformData == null) b.AppendLine("WaveformData=");
			else
			{
				b.Append("WaveformData=");
				for (int i = 0; i < WaveformData.Length; i ++)
				{
					b.Append((i > 0 ? "," : "") + WaveformData[i].ToString());
				}
				b.AppendLine("");
			}
			bool first = true;
			b.Append("SequenceData=");
			if (SequenceData != null)
			{
				foreach (SequenceRecord elem in SequenceData)
				{
					if (!first) b.Append(","); else first = false;
				}
			}
			b.AppendLine("");
			b.AppendLine("NumberOfSamples="+NumberOfSamples.ToString());
			b.AppendLine("DataType="+this.DataType.ToString());
			b.AppendLine("Operation="+this.Operation.ToString());
			b.AppendLine("ResourceHandle="+ResourceHandle.ToString());
			// double.ToString follows the current culture, so the decimal separator can differ
			// between machines.
			b.AppendLine("SampleRate="+SampleRate.ToString());
			return b.ToString();
		}
		
		/// <summary>
		/// Clones this object.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone shares every reference with the original, so the steps that follow
			// replace them. The self-references are pointed at the copy, and the second view is
			// set only if the original had one, so a null stays null. The arrays are copied and
			// the sequence records rebuilt, so editing the clone leaves the original unchanged.
			CRFSArbMemoryConfigureParameters rc = MemberwiseClone() as CRFSArbMemoryConfigureParameters;
			rc.m_CRFSArbMemoryConfigureParams = rc;
			if (m_CRFSArbMemoryConfigureParams2 != null) rc.m_CRFSArbMemoryConfigureParams2 = rc;
			if (ID != null) rc.ID = ID.Clone() as string;
			if (MarkerData != null)
			{
				rc.MarkerData = new byte[MarkerData.Length];
				Array.Copy(MarkerData, rc.MarkerData, MarkerData.Length);
			}
			if (WaveformData != null)
			{
				rc.WaveformData = new byte[WaveformData.Length];
				Array.Copy(WaveformData, rc.WaveformData, WaveformData.Length);
			}
			if (SequenceData != null)
			{
				rc.SequenceData = new List<SequenceRecord>();
				foreach (SequenceRecord elem in SequenceData)
				{
					SequenceRecord newObj = new SequenceRecord();
					if (elem.ID != null) newObj.ID = elem.ID.Clone() as string;
					newObj.Repetitions = elem.Repetitions;
					newObj.Marker1Enabled = elem.Marker1Enabled;
					newObj.Marker2Enabled = elem.Marker2Enabled;
					newObj.Marker3Enabled = elem.Marker3Enabled;
					newObj.Marker4Enabled = elem.Marker4Enabled;
					rc.SequenceData.Add(newObj);
				}
			}
			return rc;
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public CRFSArbMemoryConfigureParameters()
		{
			// A freshly built object always exposes both interface views.
			m_CRFSArbMemoryConfigureParams = this;
			m_CRFSArbMemoryConfigureParams2 = this;
		}
		
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		public CRFSArbMemoryConfigureParameters(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Each field is read under its prefixed key, and these keys must stay identical to
			// those written in GetObjectData.
			m_CRFSArbMemoryConfigureParams = this;
			m_ID = (string)info.GetValue("CRFSArbMemoryConfigureParameters+m_ID", typeof(string));
			m_MarkerData = (byte[])info.GetValue("CRFSArbMemoryConfigureParameters+m_MarkerData", typeof(byte[]));
			m_WaveformData = (byte[])info.GetValue("CRFSArbMemoryConfigureParameters+m_WaveformData", typeof(byte[]));
			m_SequenceData = (List<SequenceRecord>)info.GetValue("CRFSArbMemoryConfigureParameters+m_SequenceData", typeof(List<SequenceRecord>));
			m_NumberOfSamples = (ulong)info.GetValue("CRFSArbMemoryConfigureParameters+m_NumberOfSamples", typeof(ulong));
			m_DataType = (DataType)info.GetValue("CRFSArbMemoryConfigureParameters+m_DataType", typeof(DataType));
			m_Operation = (Operation)info.GetValue("CRFSArbMemoryConfigureParameters+m_Operation", typeof(Operation));
			m_ResourceHandle = (Guid)info.GetValue("CRFSArbMemoryConfigureParameters+m_ResourceHandle", typeof(Guid));
			// The sample rate key may be absent from the stream, because GetObjectData skips it
			// for servers without the second interface. GetValue then throws, and the catch marks
			// the second view as unavailable and sets the rate to 0.
			try
			{
				m_SampleRate = (double)info.GetValue("CRFSArbMemoryConfigureParameters+m_SampleRate", typeof(double));
				m_CRFSArbMemoryConfigureParams2 = this;
			}
			catch
			{
				m_CRFSArbMemoryConfigureParams2 = null;
				m_SampleRate = 0d;
			}
		}
		
		/// <summary>
		/// Serializes this object; the sample rate is written only if the server supports ICRFSArbMemoryConfigureParams2.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// When an Algorithm is set, the server type name is built by replacing the client
			// version text in this type's assembly-qualified name with the server's major and
			// minor numbers plus ".0.0". With no Algorithm, serverTypeName stays null and is never
			// used.
			string clientVersion = ClientVersion.ToString();
			string serverVersion;
			string serverTypeName = null;
			if (Algorithm != null)
			{
				serverVersion = Algorithm.ServerVersion.Major.ToString() + "." + Algorithm.ServerVersion.Minor.ToString() + ".0.0";
				serverTypeName = base.GetType().AssemblyQualifiedName.Replace(clientVersion, serverVersion);
			}
			// The base class writes its own values first; this class then adds its values under
			// keys prefixed with the class name.
			base.GetObjectData(info, context);
			info.AddValue("CRFSArbMemoryConfigureParameters+m_ID", m_ID);
			info.AddValue("CRFSArbMemoryConfigureParameters+m_MarkerData", m_MarkerData);
			info.AddValue("CRFSArbMemoryConfigureParameters+m_WaveformData", m_WaveformData);
			info.AddValue("CRFSArbMemoryConfigureParameters+m_SequenceData", m_SequenceData);
			info.AddValue("CRFSArbMemoryConfigureParameters+m_NumberOfSamples", m_NumberOfSamples);
			info.AddValue("CRFSArbMemoryConfigureParameters+m_DataType", m_DataType);
			info.AddValue("CRFSArbMemoryConfigureParameters+m_Operation", m_Operation);
			info.AddValue("CRFSArbMemoryConfigureParameters+m_ResourceHandle", m_ResourceHandle);
			// With no Algorithm the sample rate is always written. Otherwise it is written only if
			// the server type supports the second interface, and the deserialization constructor
			// expects this conditional write.
			if (Algorithm == null || Algorithm.TypeInterfaceSupported(serverTypeName, "ICRFSArbMemoryConfigureParams2"))
			{
				info.AddValue("CRFSArbMemoryConfigureParameters+m_SampleRate", m_SampleRate);
			}
		}
	}
}
