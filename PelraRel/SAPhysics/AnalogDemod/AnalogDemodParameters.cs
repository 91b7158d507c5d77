/*
 * Holds the settings for an AM/FM/PM demodulation measurement as get/set properties, and gives
 * them value equality, a hash, a text form with a matching parser, a clone and binary
 * serialization. The four interface-typed fields each point back at the object itself. The
 * constructors set them and Clone redirects them to the copy. Deserialization leaves one null when
 * the stream lacks that interface level's keys, and that group's properties then hold defaults.
 * ToString writes 'Name=value' lines, and ParsePropertyFromString takes one name and value at a
 * time. GetObjectData and the serialization constructor must agree on every key string.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Runtime.Serialization;
using PelraRel;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;

namespace PelraRel.SAPhysics.AnalogDemod
{
	/// <summary>AM/FM/PM Demod Params
	/// Summary description for AnalogDemodParameters.
	/// </summary>
	[Serializable]
	public class AnalogDemodParameters : PhysicsParameters, IAnalogDemodParams4, IAnalogDemodParams3, IAnalogDemodParams2, IAnalogDemodParams, ISerializable
	{
		#region Public Properties

		/// <summary>
		/// Self-reference exposed through AnalogDemodParams; both constructors set it to this.
		/// </summary>
		protected IAnalogDemodParams m_AnalogDemodParams = null;
		public IAnalogDemodParams AnalogDemodParams
		{
			get{ return m_AnalogDemodParams; }
		}

		protected DemodType m_DemodType;
		public virtual DemodType DemodType
		{
			get{ return m_DemodType; }
			set{ m_DemodType = value; }
		}
		protected DemodState m_DemodState;
		public virtual DemodState DemodState
		{
			get{ return m_DemodState; }
			set{ m_DemodState = value; }
		}
		protected double m_DemodTime;
		public virtual double DemodTime
		{
			get{ return m_DemodTime; }
			set{ m_DemodTime = value; }
		}
		protected bool m_DeEmphasisEnable;
		public virtual bool DeEmphasisEnable
		{
			get{ return m_DeEmphasisEnable; }
			set{ m_DeEmphasisEnable = value; }
		}
		protected double m_DeEmphasis;
		public virtual double DeEmphasis
		{
			get{ return m_DeEmphasis; }
			set{ m_DeEmphasis = value; }
		}
		protected double m_ResolutionBW;
		public virtual double ResolutionBW
		{
			get{ return m_ResolutionBW; }
			set{ m_ResolutionBW = value; }
		}
		protected double m_CenterFrequency;
		public virtual double CenterFrequency
		{
			get{ return m_CenterFrequency; }
			set{ m_CenterFrequency = value; }
		}
		protected bool m_AudioEnable;
		public virtual bool AudioEnable
		{
			get{ return m_AudioEnable; }
			set{ m_AudioEnable = value; }
		}
		protected HPF m_HPF;
		public virtual HPF HPF
		{
			get{ return m_HPF; }
			set{ m_HPF = value; }
		}
		protected LPF m_LPF;
		public virtual LPF LPF
		{
			get{ return m_LPF; }
			set{ m_LPF = value; }
		}

		/// <summary>
		/// Points at this unless deserialization found no FilterShape key, in which case it stays
		/// null.
		/// </summary>
		protected IAnalogDemodParams2 m_AnalogDemodParams2 = null;
		public IAnalogDemodParams2 AnalogDemodParams2
		{
			get{ return m_AnalogDemodParams2; }
		}

		protected RBWType m_FilterShape;
		public virtual RBWType FilterShape
		{
			get{ return m_FilterShape; }
			set{ m_FilterShape = value; }
		}

		/// <summary>
		/// Points at this unless deserialization failed to read the SignalInput, MixerSetup and
		/// UseRFPreselector keys.
		/// </summary>
		protected IAnalogDemodParams3 m_AnalogDemodParams3 = null;
		public IAnalogDemodParams3 AnalogDemodParams3
		{
			get{ return m_AnalogDemodParams3; }
		}

		protected SignalInput m_SignalInput;
		public virtual SignalInput SignalInput
		{
			get{ return m_SignalInput; }
			set{ m_SignalInput = value; }
		}

		protected MixerSetup m_MixerSetup;
		[Category("ExternalMixing")]
		public virtual MixerSetup MixerSetup
		{
			get{ return m_MixerSetup; }
			set{ m_MixerSetup = value; }
		}

		protected bool m_UseRFPreselector;
		public virtual bool UseRFPreselector
		{
			get{ return m_UseRFPreselector; }
			set{ m_UseRFPreselector = value; }
		}

		/// <summary>
		/// Points at this unless deserialization found no ScaleFactor key.
		/// </summary>
		protected IAnalogDemodParams4 m_AnalogDemodParams4 = null;
		public IAnalogDemodParams4 AnalogDemodParams4
		{
			get{ return m_AnalogDemodParams4; }
		}

		protected double m_ScaleFactor;
		public virtual double ScaleFactor
		{
			get{ return m_ScaleFactor; }
			set{ m_ScaleFactor = value; }
		}

		#endregion 

		#region Interface Implementations

		// Equals implementation for ==,!=. 
		public static bool operator == (AnalogDemodParameters obj1, AnalogDemodParameters obj2)
		{
			// Both arguments reach the static Equals typed as Object, so its null checks compare
			// references and don't re-enter this operator; two nulls are equal.
			return (AnalogDemodParameters.Equals(obj1, obj2));
		}

		public static bool operator != (AnalogDemodParameters  obj1, AnalogDemodParameters obj2)
		{
			return !(obj1 == obj2);
		}
	
		/// <summary>
		/// Hides object.Equals(object, object). A null first argument matches only a null second.
		/// Two AnalogDemodParameters go to the instance Equals, and anything else uses the first
		/// argument's own Equals.
		/// </summary>
		public static bool Equals(Object o, Object o2)
		{
			if (o == null) 
				return (o2 == null);
			else if ((o is AnalogDemodParameters) && (o2 is AnalogDemodParameters))
				return ((AnalogDemodParameters)o).Equals((AnalogDemodParameters)o2);
			else
				return o.Equals(o2);
		}

		public override bool Equals(Object obj)
		{
			AnalogDemodParameters p = obj as AnalogDemodParameters;
			if (obj == null)
				return false;
            else if (!(obj is AnalogDemodParameters))
				return false;
			else
			{
				// Every settable property is compared, but the four self-reference fields are not,
				// so a deserialized object with a null level field can still equal one built by
				// the default constructor.
				bool retval = true;

				retval &= this.DemodType == p.DemodType;		
				retval &= this.DemodState == p.DemodState;		
				retval &= this.DemodTime == p.DemodTime;		
				retval &= this.DeEmphasisEnable == p.DeEmphasisEnable;		
				retval &= this.DeEmphasis == p.DeEmphasis;		
				retval &= this.ResolutionBW == p.ResolutionBW;		
				retval &= this.CenterFrequency == p.CenterFrequency;		
				retval &= this.AudioEnable == p.AudioEnable;		
				retval &= this.HPF == p.HPF;		
				retval &= this.LPF == p.LPF;		
				retval &= this.FilterShape == p.FilterShape;		
				retval &= this.SignalInput == p.SignalInput;
				// A null MixerSetup equals only a null one; otherwise MixerSetup.Equals decides.
				if (this.MixerSetup != null)
					retval &= this.MixerSetup.Equals(p.MixerSetup);
				else
					retval &= p.MixerSetup == null;
				retval &= this.UseRFPreselector == p.UseRFPreselector;
				retval &= this.ScaleFactor == p.ScaleFactor;
				return retval;
			}
		}

		public override int GetHashCode()
		{
			// XOR of the same properties Equals compares, so equal objects hash alike; a null
			// MixerSetup adds nothing to the hash.
			int retval = 0;
			retval = retval ^ (DemodType.GetHashCode());
			retval = retval ^ (DemodState.GetHashCode());
			retval = retval ^ (DemodTime.GetHashCode());
			retval = retval ^ (DeEmphasisEnable.GetHashCode());
			retval = retval ^ (DeEmphasis.GetHashCode());
			retval = retval ^ (ResolutionBW.GetHashCode());
			retval = retval ^ (CenterFrequency.GetHashCode());
			retval = retval ^ (AudioEnable.GetHashCode());
			retval = retval ^ (HPF.GetHashCode());
			retval = retval ^ (LPF.GetHashCode());
			retval = retval ^ (FilterShape.GetHashCode());
			retval = retval ^ (SignalInput.GetHashCode());
			if (this.MixerSetup != null)
				retval = retval ^ (this.MixerSetup.GetHashCode());
			retval = retval ^ (UseRFPreselector.GetHashCode());
			retval = retval ^ (ScaleFactor.GetHashCode());
			return retval;
		}
		
		public override void ParsePropertyFromString(string name, string val)
		{
			//this is to make it work in the same as the other objects in the
			//SA project
			if (String.Compare(name,"DemodType") == 0)
			{
				this.DemodType = (DemodType)Enum.Parse(typeof(DemodType),val);
			}
			else if (String.Compare(name,"DemodState") == 0)
			{
				this.DemodState = (DemodState)Enum.Parse(typeof(DemodState),val);
			}
			else if (String.Compare(name,"DemodTime") == 0)
			{
				DemodTime = double.Parse(val);
			}
			else if (String.Compare(name,"DeEmphasisEnable") == 0)
			{
				DeEmphasisEnable = bool.Parse(val);
			}
			else if (String.Compare(name,"DeEmphasis") == 0)
			{
				DeEmphasis = double.Parse(val);
			}
			else if (String.Compare(name,"ResolutionBW") == 0)
			{
				ResolutionBW = double.Parse(val);
			}
			else if (String.Compare(name,"CenterFrequency") == 0)
			{
				CenterFrequency = double.Parse(val);
			}
			else if (String.Compare(name,"AudioEnable") == 0)
			{
				AudioEnable = bool.Parse(val);
			}
			else if (String.Compare(name,"HPF") == 0)
			{
				this.HPF = (HPF)Enum.Parse(typeof(HPF),val);
			}
			else if (String.Compare(name,"LPF") == 0)
			{
				this.LPF = (LPF)Enum.Parse(typeof(LPF),val);
			}
			else if (String.Compare(name,"FilterShape") == 0)
			{
				FilterShape = (RBWType)Enum.Parse(typeof(RBWType),val);
			}
			else if (String.Compare(name,"SignalInput") == 0)
			{
				SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput),val);
			}
			else if (String.Compare(name,"MixerSetup") == 0)
			{
				// ToString writes this value with '=', new lines and ',' swapped for '&', '|' and
				// '%'; building the object from it is left to MixerSetup.Parse.
				MixerSetup = MixerSetup.Parse(val);
			}
			else if (String.Compare(name,"UseRFPreselector") == 0)
			{
				UseRFPreselector = bool.Parse(val);
			}
			else if (String.Compare(name,"ScaleFactor") == 0)
			{
				ScaleFactor = double.Parse(val);
			}
		}
		
		public override string ToString()
		{
			// Each property goes on its own 'Name=value' line, ended by AppendLine with
			// Environment.NewLine.
			StringBuilder sb = new StringBuilder();			
			sb.AppendLine("DemodType=" + this.DemodType);
			sb.AppendLine("DemodState=" + this.DemodState);
			sb.AppendLine("DemodTime=" + DemodTime);
			sb.AppendLine("DeEmphasisEnable=" + DeEmphasisEnable);
			sb.AppendLine("DeEmphasis=" + DeEmphasis);
			sb.AppendLine("ResolutionBW=" + ResolutionBW);
			sb.AppendLine("CenterFrequency=" + CenterFrequency);
			sb.AppendLine("AudioEnable=" + AudioEnable);
			sb.AppendLine("HPF=" + this.HPF);
			sb.AppendLine("LPF=" + this.LPF);
			sb.AppendLine("FilterShape=" + FilterShape);
			sb.AppendLine("SignalInput=" + SignalInput);

			// The nested text is flattened to one line: 'A=1,2' then 'B=3' becomes 'A&1%2|B&3', so
			// the first '=' stays the only separator. A null MixerSetup writes an empty value.
			if (this.MixerSetup == null)
				sb.AppendLine("MixerSetup=");
			else
				sb.AppendLine("MixerSetup=" + this.MixerSetup.ToString().Replace("=","&").Replace(Environment.NewLine, "|").Replace(",","%"));

			sb.AppendLine("UseRFPreselector=" + UseRFPreselector);
			sb.AppendLine("ScaleFactor=" + ScaleFactor);

			return sb.ToString();
		}

		public override object Clone()
		{
			// MemberwiseClone copies fields shallowly, so the self-reference fields would still
			// point at the source. Each is redirected to the copy, keeping null where the source
			// had null.
			AnalogDemodParameters rhs = base.MemberwiseClone() as AnalogDemodParameters;
			rhs.m_AnalogDemodParams = m_AnalogDemodParams == null ? null : rhs;
			rhs.m_AnalogDemodParams2 = m_AnalogDemodParams2 == null ? null : rhs;
			rhs.m_AnalogDemodParams3 = m_AnalogDemodParams3 == null ? null : rhs;
			rhs.m_AnalogDemodParams4 = m_AnalogDemodParams4 == null ? null : rhs;
			// MixerSetup is cloned so the copy doesn't share it; a null one stays null from the
			// shallow copy.
			if (this.MixerSetup != null)
				rhs.MixerSetup = this.MixerSetup.Clone() as MixerSetup;
			return rhs;
		}


		#endregion

		#region Serialization

		/// <summary>
		/// Marks all four interface levels as present by pointing each at this.
		/// </summary>
		public AnalogDemodParameters()
		{
			m_AnalogDemodParams = this;
			m_AnalogDemodParams2 = this;
			m_AnalogDemodParams3 = this;
			m_AnalogDemodParams4 = this;
		}

		public AnalogDemodParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info,context)
		{
			// The base reads its own keys first. The ten keys below have no fallback, and GetValue
			// throws if one is missing, so AnalogDemodParams is always set.
			m_AnalogDemodParams = this;

			m_DemodType = (DemodType)info.GetValue("AnalogDemodParameters+m_DemodType", typeof(DemodType));
			m_DemodState = (DemodState)info.GetValue("AnalogDemodParameters+m_DemodState", typeof(DemodState));
			m_DemodTime = (double)info.GetValue("AnalogDemodParameters+m_DemodTime", typeof(double));
			m_DeEmphasisEnable = (bool)info.GetValue("AnalogDemodParameters+m_DeEmphasisEnable", typeof(bool));
			m_DeEmphasis = (double)info.GetValue("AnalogDemodParameters+m_DeEmphasis", typeof(double));
			m_ResolutionBW = (double)info.GetValue("AnalogDemodParameters+m_ResolutionBW", typeof(double));
			m_CenterFrequency = (double)info.GetValue("AnalogDemodParameters+m_CenterFrequency", typeof(double));
			m_AudioEnable = (bool)info.GetValue("AnalogDemodParameters+m_AudioEnable", typeof(bool));
			m_HPF = (HPF)info.GetValue("AnalogDemodParameters+m_HPF", typeof(HPF));
			m_LPF = (LPF)info.GetValue("AnalogDemodParameters+m_LPF", typeof(LPF));

            // Figuring out if this is an old version stream or a new version string.
            try
            {
                // FilterShape is the only IAnalogDemodParams2 key; if reading it throws,
                // AnalogDemodParams2 stays null and the shape falls back to FlatTop.
                m_FilterShape = (RBWType)info.GetValue("AnalogDemodParameters+m_FilterShape", typeof(RBWType));
                m_AnalogDemodParams2 = this;
            }
            catch
            {
                m_AnalogDemodParams2 = null;
                m_FilterShape = RBWType.FlatTop;
            }

            try
            {
                // These three keys succeed or fall back together. A failure on any of them resets
                // all three to FpMainRf, a new MixerSetup and false, even the ones already read.
                m_SignalInput = (SignalInput)info.GetValue("AnalogDemodParameters+m_SignalInput", typeof(SignalInput));
                m_MixerSetup = (MixerSetup)info.GetValue("AnalogDemodParameters+m_MixerSetup", typeof(MixerSetup));
                m_UseRFPreselector = (bool)info.GetValue("AnalogDemodParameters+m_UseRFPreselector", typeof(bool));
                m_AnalogDemodParams3 = this;
            }
            catch
            {
                m_AnalogDemodParams3 = null;
                m_SignalInput = SignalInput.FpMainRf;
                m_MixerSetup = new MixerSetup();
                m_UseRFPreselector = false;
            }

            try
            {
                // ScaleFactor defaults to 1.0 when missing. Each group is tried on its own, so a
                // stream with ScaleFactor but no FilterShape still sets AnalogDemodParams4.
                m_ScaleFactor = (double)info.GetValue("AnalogDemodParameters+m_ScaleFactor", typeof(double));
                m_AnalogDemodParams4 = this;
            }
            catch
            {
                m_AnalogDemodParams4 = null;
                m_ScaleFactor = 1.0;
            }
		}

		/// <summary>
		/// Declared with new rather than override. Because the class lists ISerializable again, the
		/// interface maps to this method, so the formatter calls it. The base writes its keys
		/// first, and the base(info,context) constructor reads them back.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// must call parent serialization function if this is derived from
			// a class that implements ISerializable
			base.GetObjectData(info,context);

			// These ten keys are always written, matching the ones the constructor reads without a
			// fallback.
			info.AddValue("AnalogDemodParameters+m_DemodType", m_DemodType);
			info.AddValue("AnalogDemodParameters+m_DemodState", m_DemodState);
			info.AddValue("AnalogDemodParameters+m_DemodTime", m_DemodTime);
			info.AddValue("AnalogDemodParameters+m_DeEmphasisEnable", m_DeEmphasisEnable);
			info.AddValue("AnalogDemodParameters+m_DeEmphasis", m_DeEmphasis);
			info.AddValue("AnalogDemodParameters+m_ResolutionBW", m_ResolutionBW);
			info.AddValue("AnalogDemodParameters+m_CenterFrequency", m_CenterFrequency);
			info.AddValue("AnalogDemodParameters+m_AudioEnable", m_AudioEnable);
			info.AddValue("AnalogDemodParameters+m_HPF", m_HPF);
			info.AddValue("AnalogDemodParameters+m_LPF", m_LPF);

            // serialize m_FilterShape if supported
            if (m_InterfaceChecker.TypeInterfaceSupported("IAnalogDemodParams2"))
            {
                // Each later group is written only when m_InterfaceChecker.TypeInterfaceSupported
                // returns true for its interface name. A group left out is read back with its
                // defaults by the constructor's catch blocks.
                info.AddValue("AnalogDemodParameters+m_FilterShape", m_FilterShape);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IAnalogDemodParams3"))
            {
                info.AddValue("AnalogDemodParameters+m_SignalInput", m_SignalInput);
                info.AddValue("AnalogDemodParameters+m_MixerSetup", m_MixerSetup);
                info.AddValue("AnalogDemodParameters+m_UseRFPreselector", m_UseRFPreselector);
            }

            if (m_InterfaceChecker.TypeInterfaceSupported("IAnalogDemodParams4"))
            {
                info.AddValue("AnalogDemodParameters+m_ScaleFactor", m_ScaleFactor);
            }
		}

		#endregion
	}
}
