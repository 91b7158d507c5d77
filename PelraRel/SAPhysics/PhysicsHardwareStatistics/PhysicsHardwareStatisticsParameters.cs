using System;
using System.Text;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsHardwareStatistics
{

	/// <summary>
	/// Summary description for PhysicsHardwareStatistics.
	/// </summary>
	[Serializable()]
	public class PhysicsHardwareStatisticsParameters : PhysicsParameters, IPhysicsHardwareStatisticsParams, ISerializable
	{
		#region Fields

		/// <summary>
		/// Self-reference returned by PhysicsHardwareStatisticsParams. GetObjectData does not write
		/// it, so the serialization constructor and Clone have to restore it.
		/// </summary>
		protected IPhysicsHardwareStatisticsParams m_PhysicsHardwareStatisticsParams;


		protected HardwareStatsAction m_Mode;


		protected ResetHardwareStats m_Defaults;


		#endregion

		#region Properties
		public IPhysicsHardwareStatisticsParams PhysicsHardwareStatisticsParams
		{
			get
			{
				return m_PhysicsHardwareStatisticsParams;
			}
		}


		public virtual HardwareStatsAction Mode
		{
			get
			{
				return m_Mode;
			}
			set
			{
				m_Mode = value;
			}
		}

		public virtual ResetHardwareStats Defaults
		{
			get
			{
				return m_Defaults;
			}
			set
			{
				m_Defaults = value;
			}
		}

		#endregion

		#region Operators
		public static bool operator==(PhysicsHardwareStatisticsParameters obj1, PhysicsHardwareStatisticsParameters obj2)
		{
			return Equals(obj1,obj2);
		}

		public static bool operator!=(PhysicsHardwareStatisticsParameters obj1, PhysicsHardwareStatisticsParameters obj2)
		{
			return (!(obj1==obj2));
		}

		/// <summary>
		/// Hides object.Equals(object, object) so that the operators reach this version. Two nulls
		/// are equal. When both arguments are of this type, the instance Equals decides; otherwise
		/// the first argument's own Equals decides and throws if it is null. The null test compares
		/// object references, so it never re-enters operator==.
		/// </summary>
		public static new bool Equals(object o, object o2)
		{
			if (o==null)
				return o2==null;
			else if (o is PhysicsHardwareStatisticsParameters && o2 is PhysicsHardwareStatisticsParameters)
				return ((PhysicsHardwareStatisticsParameters)o).Equals((PhysicsHardwareStatisticsParameters)o2);
			else
				return o.Equals(o2);
		}

		#endregion

		#region Methods
		public override bool Equals(object obj)
		{

			PhysicsHardwareStatisticsParameters t = obj as PhysicsHardwareStatisticsParameters;

			if(obj == null)
				return false;
    
			if (!(obj is PhysicsHardwareStatisticsParameters)) 
                return false ;
			
			Boolean bEqual = true ;

              
			// Both fields are value types, so the comparison needs no null guard. Both must match.
			bEqual &= (Mode == t.Mode) ;

			bEqual &= (Defaults == t.Defaults) ;

    
			return (bEqual);
		}

		public override int GetHashCode()
		{
			int hashCode = 0;


			// XOR of the two enum hashes. If both use int values, Mode 2 with Defaults 3 gives 2 ^
			// 3 = 1, while equal values for both fields give 0.
			hashCode ^= Mode.GetHashCode();

			hashCode ^= Defaults.GetHashCode();

    
			return (hashCode);
		}

		/// <summary>
		/// Property names are matched case-sensitively. An unknown name changes nothing. Enum.Parse
		/// throws on a value that names no member of the target enum.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
        {
			if (String.Compare(name,"Mode")==0)
				Mode = (HardwareStatsAction)Enum.Parse(typeof(HardwareStatsAction),val);

			else if (String.Compare(name,"Defaults")==0)
				Defaults = (ResetHardwareStats)Enum.Parse(typeof(ResetHardwareStats),val);

        }

		public override string ToString()
        {
			
			StringBuilder strb = new StringBuilder();
			strb.AppendLine("Mode=" + Mode.ToString());

			strb.AppendLine("Defaults=" + Defaults.ToString());

            return strb.ToString();
        }

		//the object this function is called from should not be clobberd by changes in the cloned object.
		public override object Clone()
		{
			PhysicsHardwareStatisticsParameters x = (this.MemberwiseClone() as PhysicsHardwareStatisticsParameters);
			// MemberwiseClone already copies both enum fields by value. Only the self-reference
			// still points at the source, so it is re-pointed at the copy.
			x.m_PhysicsHardwareStatisticsParams = x;
			return x;
		} 

		#endregion

		#region Constructor/Destructor

		public PhysicsHardwareStatisticsParameters() : base()
		{
			m_PhysicsHardwareStatisticsParams = this;

		}

		#endregion

		#region ISerializable members
        /// <summary>
        /// Create PhysicsHardwareStatisticsParameters from SerializationInfo 
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public PhysicsHardwareStatisticsParameters(SerializationInfo info, StreamingContext context):base(info,context)
		{                        
            m_PhysicsHardwareStatisticsParams = this;
			// These keys must match the ones written in GetObjectData exactly; renaming either
			// side breaks reading data that was already saved.
			m_Mode = (HardwareStatsAction) info.GetValue("PhysicsHardwareStatisticsParameters+m_Mode", typeof(HardwareStatsAction));
			m_Defaults = (ResetHardwareStats) info.GetValue("PhysicsHardwareStatisticsParameters+m_Defaults", typeof(ResetHardwareStats));

		}

		/// <summary>
		/// Called by .net serialization service.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The class lists ISerializable itself, so serialization calls this hiding method
			// instead of the base one. The base data is written first, then this type's fields
			// under keys prefixed with the class name.
			base.GetObjectData(info, context);
			info.AddValue("PhysicsHardwareStatisticsParameters+m_Mode", m_Mode);
			info.AddValue("PhysicsHardwareStatisticsParameters+m_Defaults", m_Defaults);

		}
		#endregion

    }
}
