/*
 * Holds a hardware statistics request as physics parameters: a Mode action and a Defaults reset
 * setting. It also gives value equality, hashing, name/value parsing, text output, cloning and
 * custom serialization. Each constructor and Clone set the object's self-reference. Equality and
 * hashing use only Mode and Defaults.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using PelraRel.Physics;


namespace PelraRel.SAPhysics.LogicalHardwareAccess
{

	/// <summary>
	/// Summary description for LogicalHardwareAccess.
	/// </summary>
	[Serializable()]
	public class LogicalHardwareAccessParameters : PhysicsParameters, ILogicalHardwareAccessParams, ISerializable
	{
		#region Fields

		protected ILogicalHardwareAccessParams m_LogicalHardwareAccessParams;


		protected CommandEnum m_Command;

		protected string m_LogicalHardwareName;


		#endregion

		#region Properties
		public ILogicalHardwareAccessParams LogicalHardwareAccessParams
		{
			get
			{
				return m_LogicalHardwareAccessParams;
			}
		}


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

		public virtual string LogicalHardwareName
		{
			get
			{
				return m_LogicalHardwareName;
			}
			set
			{
				m_LogicalHardwareName = value;
			}
		}
		#endregion

		#region Operators
		public static bool operator==(LogicalHardwareAccessParameters obj1, LogicalHardwareAccessParameters obj2)
		{
			return Equals(obj1,obj2);
		}

		public static bool operator!=(LogicalHardwareAccessParameters obj1, LogicalHardwareAccessParameters obj2)
		{
			return (!(obj1==obj2));
		}

		public static new bool Equals(object o, object o2)
		{
			if (o==null)
				return o2==null;
			else if (o is LogicalHardwareAccessParameters && o2 is LogicalHardwareAccessParameters)
				return ((LogicalHardwareAccessParameters)o).Equals((LogicalHardwareAccessParameters)o2);
			else
				return o.Equals(o2);
		}

		#endregion

		#region Methods
		public override bool Equals(object obj)
		{

			LogicalHardwareAccessParameters t = obj as LogicalHardwareAccessParameters;

			if(obj == null)
				return false;
    
			if (!(obj is LogicalHardwareAccessParameters)) 
                return false ;
			
			Boolean bEqual = true ;

              
			bEqual &= (Command == t.Command) ;
            
			if(LogicalHardwareName != null || t.LogicalHardwareName != null)
				bEqual &= (LogicalHardwareName == t.LogicalHardwareName) ;

    
			return (bEqual);
		}

		public override int GetHashCode()
		{
			int hashCode = 0;


			hashCode ^= Command.GetHashCode();

			if(LogicalHardwareName != null)
				hashCode ^= LogicalHardwareName.GetHashCode();

    
			return (hashCode);
		}

		public override void ParsePropertyFromString(string name, string val)
        {
			if (String.Compare(name,"Command")==0)
				Command = (CommandEnum)Enum.Parse(typeof(CommandEnum),val);

			else if (String.Compare(name,"LogicalHardwareName")==0)
				LogicalHardwareName = val;

        }

		public override string ToString()
        {
			
			StringBuilder strb = new StringBuilder();
			strb.Append("Command=" + Command.ToString() + Environment.NewLine);

			if (LogicalHardwareName == null)
				strb.Append("LogicalHardwareName=" + Environment.NewLine);
			else
				strb.Append("LogicalHardwareName=" + LogicalHardwareName.ToString() + Environment.NewLine);

            return strb.ToString();
        }

		//the object this function is called from should not be clobberd by changes in the cloned object.
		public override object Clone()
		{
			LogicalHardwareAccessParameters x = (this.MemberwiseClone() as LogicalHardwareAccessParameters);
			x.m_LogicalHardwareAccessParams = x;
			if (x.LogicalHardwareName != null)
				x.LogicalHardwareName = (LogicalHardwareName.Clone() as string);
			return x;
		} 

		#endregion

		#region Constructor/Destructor

		public LogicalHardwareAccessParameters() : base()
		{
			m_LogicalHardwareAccessParams = this;

		}

		#endregion

		#region ISerializable members

        /// <summary>
        /// Create LogicalHardwareAccessParameters from SerializationInfo 
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        public LogicalHardwareAccessParameters(SerializationInfo info, StreamingContext context):base(info,context)
		{                        
            m_LogicalHardwareAccessParams = this;
			m_Command = (CommandEnum) info.GetValue("LogicalHardwareAccessParameters+m_Command", typeof(CommandEnum));
			m_LogicalHardwareName = (string) info.GetValue("LogicalHardwareAccessParameters+m_LogicalHardwareName", typeof(string));

		}

		/// <summary>
		/// Called by .net serialization service.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("LogicalHardwareAccessParameters+m_Command", m_Command);
			info.AddValue("LogicalHardwareAccessParameters+m_LogicalHardwareName", m_LogicalHardwareName);

		}
		#endregion


    }
}
