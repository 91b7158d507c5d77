/*
 * Holds probe setup values as five arrays plus one Guid, and gives them value semantics: equality
 * and hashing compare array contents element by element, and Clone gives the copy its own arrays.
 * A text form of Name=value lines is written by ToString and read back one property at a time by
 * ParsePropertyFromString. Binary serialization goes through ISerializable, storing each field
 * under a class-prefixed key on top of the base state. Both constructors point ProbeSetupParams at
 * the instance itself, and Clone repoints it at the copy.
 */
namespace PelraRel.SAPhysics.ProbeSetup
{
	using System;
	using System.Runtime.Serialization;
	using System.Globalization;
	using PelraRel.Physics;


	[Serializable]
	public class ProbeSetupParameters : PhysicsParameters, IProbeSetupParams, ISerializable
	{
		#region IProbeSetupParams properties

		/// <summary>
		/// Self-reference behind ProbeSetupParams; both constructors set it to this and Clone
		/// resets it on the copy, so a clone does not point back at its source.
		/// </summary>
		protected IProbeSetupParams			m_ProbeSetupParams;

		public IProbeSetupParams			ProbeSetupParams
		{
			get { return m_ProbeSetupParams;}
		}

		/// <summary>
		/// The array setters store the caller's reference without copying, so later writes to that
		/// array show up in this object; Clone is what yields independent arrays.
		/// </summary>
		protected double[]					m_Attenuation;
		public virtual double[] Attenuation
		{
			get{ return m_Attenuation;}
			set{ m_Attenuation = value;}
		}

		protected ProbeCouplingEnum[]		m_Coupling;
		public virtual ProbeCouplingEnum[] Coupling
		{
			get{ return m_Coupling;}
			set{ m_Coupling = value;}
		}

		protected double[]					m_Offset;
		public virtual double[] Offset
		{
			get{ return m_Offset;}
			set{ m_Offset = value;}
		}

		protected bool[]					m_SetupProbe;
		public virtual bool[] SetupProbe
		{
			get{ return m_SetupProbe;}
			set{ m_SetupProbe = value;}
		}

		protected bool[]					m_ClearCalibratioData;
		public virtual bool[] ClearCalibratioData
		{
			get{ return m_ClearCalibratioData;}
			set{ m_ClearCalibratioData = value;}
		}

		protected Guid						m_ResourceHandle;
		public virtual Guid					ResourceHandle
		{
			get{ return m_ResourceHandle;}
			set{ m_ResourceHandle = value;}
		}

		#endregion

		#region Equality

		/// <summary>
		/// Goes through the static Equals below, so two null references are equal, and a null
		/// compared with an instance is false without reaching the override.
		/// </summary>
		public static bool operator	== (ProbeSetupParameters obj1, ProbeSetupParameters obj2)
		{
			return Equals(obj1, obj2);
		}
		
		public static bool operator	!= (ProbeSetupParameters obj1, ProbeSetupParameters obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// If o is this type and o2 is null or some other type, the last branch calls the override,
		/// which returns false; a non-null o of another type decides by its own Equals.
		/// </summary>
		public static bool Equals(object o, object o2)
		{//cannot use object.Equals since it calles o.Equals(o2) and
			//that might be different than o2.Equals(o)
			if (o == null)
				return o2 == null;
			else if (o is ProbeSetupParameters && o2 is ProbeSetupParameters)
				return ((ProbeSetupParameters) o).Equals((ProbeSetupParameters) o2);
			else
				return o.Equals(o2);
		}

		
		public override bool Equals(object obj)
		{
			// val is null when obj is another type; the two checks below return before val is
			// used.
			ProbeSetupParameters			val = obj as ProbeSetupParameters;
			if (obj == null)
				return false;
			if (!(obj is ProbeSetupParameters))
				return false;

			// A null or length mismatch returns false at once, while element differences only
			// clear ret and scanning goes on. For example, Attenuation {1,2} against {1,3} sets
			// ret false at index 1, and the result stays false whatever follows.
			bool							ret = true;
			#region IProbeSetupParams properties

			//Attenuation
			if (((Attenuation == null && val.Attenuation != null) || (Attenuation != null && val.Attenuation == null)))
				return false;
			else if ((Attenuation != null && !(Attenuation.Length == val.Attenuation.Length)))
				return false;
			else
				if (Attenuation != null)
				{
					// Elements are compared with ==, so doubles must match exactly.
					for (int i0=0; i0<Attenuation.Length; i0++)
					{ret &= Attenuation[i0] == val.Attenuation[i0];}
				}
			//Coupling
			if (((Coupling == null && val.Coupling != null) || (Coupling != null && val.Coupling == null)))
				return false;
			else if ((Coupling != null && !(Coupling.Length == val.Coupling.Length)))
				return false;
			else
				if (Coupling != null)
				{
					for (int i0=0; i0<Coupling.Length; i0++)
					{ret &= Coupling[i0] == val.Coupling[i0];}
				}
			//Offset
			if (((Offset == null && val.Offset != null) || (Offset != null && val.Offset == null)))
				return false;
			else if ((Offset != null && !(Offset.Length == val.Offset.Length)))
				return false;
			else
				if (Offset != null)
				{
					for (int i0=0; i0<Offset.Length; i0++)
					{ret &= Offset[i0] == val.Offset[i0];}
				}
			//SetupProbe
			if (((SetupProbe == null && val.SetupProbe != null) || (SetupProbe != null && val.SetupProbe == null)))
				return false;
			else if ((SetupProbe != null && !(SetupProbe.Length == val.SetupProbe.Length)))
				return false;
			else
				if (SetupProbe != null)
				{
					for (int i0=0; i0<SetupProbe.Length; i0++)
					{ret &= SetupProbe[i0] == val.SetupProbe[i0];}
				}
			//ClearCalibratioData
			if (((ClearCalibratioData == null && val.ClearCalibratioData != null) || (ClearCalibratioData != null && val.ClearCalibratioData == null)))
				return false;
			else if ((ClearCalibratioData != null && !(ClearCalibratioData.Length == val.ClearCalibratioData.Length)))
				return false;
			else
				if (ClearCalibratioData != null)
				{
					for (int i0=0; i0<ClearCalibratioData.Length; i0++)
					{ret &= ClearCalibratioData[i0] == val.ClearCalibratioData[i0];}
				}
			// Guid is a value type, so this compares the handle's value.
			ret &= ResourceHandle == val.ResourceHandle;
			#endregion
			return ret;
		}

		/// <summary>
		/// Each non-null array folds its element hashes in order as retVal*31 ^ h. Starting from 0,
		/// Attenuation {a,b} gives h(a), then h(a)*31 ^ h(b). Null arrays add nothing, and the Guid
		/// is xored in last. Objects that Equals calls equal have the same elements in the same
		/// order, so they hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			int			retVal = 0;
			#region IProbeSetupParams properties

			if (Attenuation != null)
				for (int i0=0; i0<Attenuation.Length; i0++)		retVal = retVal * 31 ^ Attenuation[i0].GetHashCode();
			if (Coupling != null)
				for (int i0=0; i0<Coupling.Length; i0++)		retVal = retVal * 31 ^ Coupling[i0].GetHashCode();
			if (Offset != null)
				for (int i0=0; i0<Offset.Length; i0++)		retVal = retVal * 31 ^ Offset[i0].GetHashCode();
			if (SetupProbe != null)
				for (int i0=0; i0<SetupProbe.Length; i0++)		retVal = retVal * 31 ^ SetupProbe[i0].GetHashCode();
			if (ClearCalibratioData != null)
				for (int i0=0; i0<ClearCalibratioData.Length; i0++)		retVal = retVal * 31 ^ ClearCalibratioData[i0].GetHashCode();
			retVal ^= ResourceHandle.GetHashCode();
			#endregion
			return retVal;
		}

		#endregion

		#region ConverterToString

		/// <summary>
		/// Sets one property from the text ToString writes after "Name=". The name must match
		/// case-sensitively, and any name not listed here is ignored.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			if (string.Compare(name, "Attenuation") == 0)
			{
				// Empty text sets the array to null, matching what ToString writes for a null
				// array.
				if (val == string.Empty)
				{    Attenuation = null;    }
				else
				{
					// For "1.5,2", Split gives two items. An existing array of length 2 is reused
					// and anything else is replaced. Parsing uses the invariant culture, as
					// ToString does, so the decimal point never becomes a comma that would split
					// one value in two.
					string[]		items = val.Split(new char[]{','});
					if (Attenuation == null || !(Attenuation.Length == items.Length))
					{    Attenuation = new double[items.Length];    }
					for (int i0=0; i0<Attenuation.Length; i0++)
					{    Attenuation[i0] = double.Parse(items[i0], CultureInfo.InvariantCulture);    }
				}
			}
			else if (string.Compare(name, "Coupling") == 0)
			{
				if (val == string.Empty)
				{    Coupling = null;    }
				else
				{
					string[]		items = val.Split(new char[]{','});
					if (Coupling == null || !(Coupling.Length == items.Length))
					{    Coupling = new ProbeCouplingEnum[items.Length];    }
					for (int i0=0; i0<Coupling.Length; i0++)
					{    Coupling[i0] = (ProbeCouplingEnum) Enum.Parse(typeof(ProbeCouplingEnum), items[i0]);    }
				}
			}
			else if (string.Compare(name, "Offset") == 0)
			{
				if (val == string.Empty)
				{    Offset = null;    }
				else
				{
					string[]		items = val.Split(new char[]{','});
					if (Offset == null || !(Offset.Length == items.Length))
					{    Offset = new double[items.Length];    }
					for (int i0=0; i0<Offset.Length; i0++)
					{    Offset[i0] = double.Parse(items[i0], CultureInfo.InvariantCulture);    }
				}
			}
			else if (string.Compare(name, "SetupProbe") == 0)
			{
				if (val == string.Empty)
				{    SetupProbe = null;    }
				else
				{
					string[]		items = val.Split(new char[]{','});
					if (SetupProbe == null || !(SetupProbe.Length == items.Length))
					{    SetupProbe = new bool[items.Length];    }
					for (int i0=0; i0<SetupProbe.Length; i0++)
					{    SetupProbe[i0] = bool.Parse(items[i0]);    }
				}
			}
			else if (string.Compare(name, "ClearCalibratioData") == 0)
			{
				if (val == string.Empty)
				{    ClearCalibratioData = null;    }
				else
				{
					string[]		items = val.Split(new char[]{','});
					if (ClearCalibratioData == null || !(ClearCalibratioData.Length == items.Length))
					{    ClearCalibratioData = new bool[items.Length];    }
					for (int i0=0; i0<ClearCalibratioData.Length; i0++)
					{    ClearCalibratioData[i0] = bool.Parse(items[i0]);    }
				}
			}
			else if (string.Compare(name, "ResourceHandle") == 0)
			{    ResourceHandle = new Guid(val);    }
		}

		/// <summary>
		/// Writes one line per property in a fixed order, each as "Name=" followed by the items
		/// joined with commas. A null array leaves the part after '=' empty. For example,
		/// Attenuation {1.5, 2} becomes "Attenuation=1.5,2".
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder	retVal = new System.Text.StringBuilder();
			#region IProbeSetupParams properties

			if (Attenuation == null)
			{    retVal.Append("Attenuation=" + Environment.NewLine);    }
			else
			{
				retVal.Append("Attenuation=");
				for (int i0=0; i0<Attenuation.Length; i0++)		retVal.Append(((i0 > 0) ? "," : "") + Attenuation[i0].ToString(CultureInfo.InvariantCulture));
				retVal.Append(Environment.NewLine);
			}
			if (Coupling == null)
			{    retVal.Append("Coupling=" + Environment.NewLine);    }
			else
			{
				retVal.Append("Coupling=");
				for (int i0=0; i0<Coupling.Length; i0++)		retVal.Append(((i0 > 0) ? "," : "") + Coupling[i0]);
				retVal.Append(Environment.NewLine);
			}
			if (Offset == null)
			{    retVal.Append("Offset=" + Environment.NewLine);    }
			else
			{
				retVal.Append("Offset=");
				for (int i0=0; i0<Offset.Length; i0++)		retVal.Append(((i0 > 0) ? "," : "") + Offset[i0].ToString(CultureInfo.InvariantCulture));
				retVal.Append(Environment.NewLine);
			}
			if (SetupProbe == null)
			{    retVal.Append("SetupProbe=" + Environment.NewLine);    }
			else
			{
				retVal.Append("SetupProbe=");
				for (int i0=0; i0<SetupProbe.Length; i0++)		retVal.Append(((i0 > 0) ? "," : "") + SetupProbe[i0]);
				retVal.Append(Environment.NewLine);
			}
			if (ClearCalibratioData == null)
			{    retVal.Append("ClearCalibratioData=" + Environment.NewLine);    }
			else
			{
				retVal.Append("ClearCalibratioData=");
				for (int i0=0; i0<ClearCalibratioData.Length; i0++)		retVal.Append(((i0 > 0) ? "," : "") + ClearCalibratioData[i0]);
				retVal.Append(Environment.NewLine);
			}
			// The default Guid format, which the Guid(string) constructor in
			// ParsePropertyFromString reads back.
			retVal.Append("ResourceHandle=" + ResourceHandle.ToString() + Environment.NewLine);
			#endregion
			return retVal.ToString();
		}

		#endregion

		#region Clone

		/// <summary>
		/// MemberwiseClone copies the array references, so each non-null array is then replaced
		/// with a fresh copy of the same length. ResourceHandle is a value type and is already
		/// copied.
		/// </summary>
		public override object Clone()
		{
			ProbeSetupParameters		val = MemberwiseClone() as ProbeSetupParameters;
			// Without this, the clone's ProbeSetupParams would still return the original object.
			val.m_ProbeSetupParams = val;
			// val.Attenuation still holds the source's reference at this point, so this tests
			// whether the source array is null.
			if (val.Attenuation != null)
			{
				//Attenuation
				val.Attenuation = new double[Attenuation.Length];
				Array.Copy(Attenuation, val.Attenuation, Attenuation.Length);
			}
			if (val.Coupling != null)
			{
				//Coupling
				val.Coupling = new ProbeCouplingEnum[Coupling.Length];
				Array.Copy(Coupling, val.Coupling, Coupling.Length);
			}
			if (val.Offset != null)
			{
				//Offset
				val.Offset = new double[Offset.Length];
				Array.Copy(Offset, val.Offset, Offset.Length);
			}
			if (val.SetupProbe != null)
			{
				//SetupProbe
				val.SetupProbe = new bool[SetupProbe.Length];
				Array.Copy(SetupProbe, val.SetupProbe, SetupProbe.Length);
			}
			if (val.ClearCalibratioData != null)
			{
				//ClearCalibratioData
				val.ClearCalibratioData = new bool[ClearCalibratioData.Length];
				Array.Copy(ClearCalibratioData, val.ClearCalibratioData, ClearCalibratioData.Length);
			}
			return val;
		}

		#endregion

		#region Constructor

		/// <summary>
		/// After base construction, the self-reference is set so that ProbeSetupParams is never
		/// left unset on a new instance.
		/// </summary>
		public ProbeSetupParameters() : base()
		{
			m_ProbeSetupParams = this;
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Reads back the keys that GetObjectData writes. The key strings must stay the same on
		/// both sides, or GetValue throws SerializationException for the missing entry.
		/// </summary>
		public ProbeSetupParameters(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			m_ProbeSetupParams = this;
			m_Attenuation = (double[]) info.GetValue("ProbeSetupParameters+m_Attenuation", typeof (double[]));
			m_Coupling = (ProbeCouplingEnum[]) info.GetValue("ProbeSetupParameters+m_Coupling", typeof (ProbeCouplingEnum[]));
			m_Offset = (double[]) info.GetValue("ProbeSetupParameters+m_Offset", typeof (double[]));
			m_SetupProbe = (bool[]) info.GetValue("ProbeSetupParameters+m_SetupProbe", typeof (bool[]));
			m_ClearCalibratioData = (bool[]) info.GetValue("ProbeSetupParameters+m_ClearCalibratioData", typeof (bool[]));
			m_ResourceHandle = (Guid) info.GetValue("ProbeSetupParameters+m_ResourceHandle", typeof (Guid));
		}

		/// <summary>
		/// Lets the base add its state first, then stores the six fields under keys prefixed with
		/// the class name, matching what the deserialization constructor reads.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{    base.GetObjectData(info, context);
			info.AddValue("ProbeSetupParameters+m_Attenuation", m_Attenuation);
			info.AddValue("ProbeSetupParameters+m_Coupling", m_Coupling);
			info.AddValue("ProbeSetupParameters+m_Offset", m_Offset);
			info.AddValue("ProbeSetupParameters+m_SetupProbe", m_SetupProbe);
			info.AddValue("ProbeSetupParameters+m_ClearCalibratioData", m_ClearCalibratioData);
			info.AddValue("ProbeSetupParameters+m_ResourceHandle", m_ResourceHandle);
		}

		#endregion
	}
}
