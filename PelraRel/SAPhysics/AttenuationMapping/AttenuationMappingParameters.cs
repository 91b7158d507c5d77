/*
 * Holds an attenuation value and a front-end setup object, with value equality, a hash, a clone,
 * binary serialization and a line-based text form. ToString flattens the setup's own 'Name=value'
 * text onto one line by swapping '=', new lines and ',' for '&', '|' and '%'.
 * ParsePropertyFromString undoes this and hands each recovered name and value to the setup's own
 * parser. Both serialized keys are required.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using System.Text;
using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.AttenuationMapping
{
	/// <summary>
	/// Summary description for AttenuationMappingParameters.
	/// </summary>
	[Serializable]
	public class AttenuationMappingParameters : PhysicsParameters, IAttenuationMappingParams, ISerializable
	{
		#region Public Properties

		/// <summary>
		/// Points back at this object; both constructors set it and Clone redirects it to the copy.
		/// </summary>
		protected IAttenuationMappingParams m_AttenuationMappingParams = null;
		public IAttenuationMappingParams AttenuationMappingParams
		{
			get{ return m_AttenuationMappingParams; }
		}

		protected double m_Attenuation;
		public virtual double Attenuation
		{
			get{ return m_Attenuation; }
			set{ m_Attenuation = value; }
		}

		protected AttenuationFrontEndSetup m_FrontEndSetup;
		public virtual AttenuationFrontEndSetup FrontEndSetup
		{
			get
			{
				return m_FrontEndSetup;
			}
			set
			{
				m_FrontEndSetup = value;
			}
		}

		#endregion 

		#region Interface Implementations

		// Equals implementation for ==,!=. 
		public static bool operator == (AttenuationMappingParameters obj1, AttenuationMappingParameters obj2)
		{
			return (AttenuationMappingParameters.Equals(obj1, obj2));
		}

		public static bool operator != (AttenuationMappingParameters  obj1, AttenuationMappingParameters obj2)
		{
			return !(obj1 == obj2);
		}
	
		public static bool Equals(Object o, Object o2)
		{
			if (o == null) 
				return (o2 == null);
			else if ((o is AttenuationMappingParameters) && (o2 is AttenuationMappingParameters))
				return ((AttenuationMappingParameters)o).Equals((AttenuationMappingParameters)o2);
			else
				return o.Equals(o2);
		}

		public override bool Equals(Object obj)
		{
			AttenuationMappingParameters p = obj as AttenuationMappingParameters;
			if (obj == null)
				return false;
            else if (!(obj is AttenuationMappingParameters))
				return false;
			else
			{
				bool retval = true;

				// Attenuation compares with ==; FrontEndSetup matches when both are null or when
				// its Equals says so.
				retval &= this.Attenuation == p.Attenuation;
				if (this.FrontEndSetup != null)
				{
					retval &= this.FrontEndSetup.Equals(p.FrontEndSetup);
				}
				else
				{
					retval &= (p.FrontEndSetup == null);
				}
				return retval;
			}
		}

		public override int GetHashCode()
		{
			// Hashes the same two properties Equals compares; a null FrontEndSetup adds nothing.
			int retval = 0;
			retval = retval ^ (Attenuation.GetHashCode());
			if (this.FrontEndSetup != null)
				retval = retval ^ (this.FrontEndSetup.GetHashCode());
			return retval;
		}
		
		public override void ParsePropertyFromString(string name, string val)
		{
			//this is to make it work in the same as the other objects in the
			//SA project
			if (String.Compare(name,"Attenuation") == 0)
			{
				
				Attenuation = double.Parse(val);
			}
			else if (String.Compare(name, "FrontEndSetup") == 0)
			{
				// A fresh setup replaces any existing one, so properties missing from the text
				// keep the new instance's defaults.
				this.FrontEndSetup = new AttenuationFrontEndSetup();
				string[] pieces = val.Split('|');
				foreach (string s in pieces)
				{
					// The greedy name group runs to the last '&', so 'A&3%5' gives name 'A' and
					// value '3%5', restored to '3,5'. A piece without '&', such as an empty one,
					// doesn't match and is skipped.
					Regex regex = new Regex("(?<name>.+)&(?<value>.*)", RegexOptions.IgnoreCase);
					Match match;

					match = regex.Match(s);
					if (match.Success)
					{
						string name2 = match.Result("${name}");
						string val2 = match.Result("${value}").Replace("%",",");

                        FrontEndSetup.ParsePropertyFromString(name2, val2);
					}

				}
			}
		}
		
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();			
			sb.AppendLine("Attenuation=" + Attenuation);

			// A null setup writes an empty value. The parser turns it into a new default setup,
			// since the empty string splits into one unmatched piece.
			if (this.FrontEndSetup == null)
				sb.AppendLine("FrontEndSetup=");
			else
				sb.AppendLine("FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=","&").Replace(Environment.NewLine, "|").Replace(",","%"));

			return sb.ToString();
		}

		public override object Clone()
		{
			// Shallow copy first; the self-reference is then pointed at the copy and FrontEndSetup
			// is cloned so the two don't share it.
			AttenuationMappingParameters rhs = base.MemberwiseClone() as AttenuationMappingParameters;
			rhs.m_AttenuationMappingParams = rhs;
			if (this.FrontEndSetup != null)
				rhs.FrontEndSetup = this.FrontEndSetup.Clone() as AttenuationFrontEndSetup;
			return rhs;
		}


		#endregion

		#region Serialization

		public AttenuationMappingParameters()
		{
			m_AttenuationMappingParams = this;
		}

		public AttenuationMappingParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info,context)
		{
			m_AttenuationMappingParams = this;

			// Neither key has a fallback; GetValue throws if either is missing.
			m_Attenuation = (double)info.GetValue("AttenuationMappingParameters+m_Attenuation", typeof(double));
			m_FrontEndSetup = (AttenuationFrontEndSetup)info.GetValue("AttenuationMappingParameters+m_FrontEndSetup", typeof(AttenuationFrontEndSetup));
		}

		/// <summary>
		/// Hides the base method with new, and listing ISerializable again maps the interface to
		/// it. Base keys go first to match the base(info,context) constructor.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// must call parent serialization function if this is derived from
			// a class that implements ISerializable
			base.GetObjectData(info,context);

			info.AddValue("AttenuationMappingParameters+m_Attenuation", m_Attenuation);
			info.AddValue("AttenuationMappingParameters+m_FrontEndSetup", m_FrontEndSetup);				
		}

		#endregion
	}
}
